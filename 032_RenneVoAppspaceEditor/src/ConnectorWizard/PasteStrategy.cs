using System.Drawing.Design;
using System.ComponentModel;

using RenneVo.Core;
using RenneVo.DMS;
using RenneVo.Scripting;
using RenneVo.Scripting.Connectors;
using RenneVo.AccessibleObject;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Abstract base class for an ECS on Paste
	/// </summary>
	public abstract class PasteStrategy : CWizItem
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategy() : base()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategy(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Test Button Caption for this strategy.
		/// </summary>
		[Browsable(false)]
		public override string TestCaption
		{
			get
			{
				// Shared by every paste strategy that does not override it; PasteStrategyNone
				// returns null instead.
				return "Test Paste";
			}
		}

		/// <summary>
		/// Pastes the data.
		/// </summary>
		public abstract void Paste(string data);

		/// <summary>
		/// Returns "" since the base class doesn't need any 
		/// ECS supporting methods.
		/// </summary>
		/// <returns></returns>
		public override string GetSupportingMethods()
		{
			// IdentityCWizItem skips empty supporting methods, so a subclass that keeps this
			// result adds nothing to the generated class.
			return "";
		}

	}
}
