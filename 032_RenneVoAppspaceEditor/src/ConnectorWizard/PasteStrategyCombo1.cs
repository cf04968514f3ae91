using System;
using System.Windows.Forms;
using RenneVo.Core;

using RenneVo.Scripting.Connectors;

using RenneVo.AccessibleObject;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// PasteStrategyCombo1 implements an ECS for standard combobox.
	/// It does this by:
	/// 1) popping up the dropdown button
	/// 2) locating the list item
	/// 3) using the accessible select on the list item
	/// 4) popping down the dropdown
	/// </summary>
	public class PasteStrategyCombo1 : PasteStrategyBase
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public PasteStrategyCombo1()
		{
		}

		/// <summary>
		/// Constructor that takes manager reference
		/// </summary>
		/// <param name="manager"></param>
		public PasteStrategyCombo1(ICWizManager manager) : base (manager)
		{
		}

		/// <summary>
		/// Caption for this strategy.
		/// </summary>
		public override string Caption
		{
			get
			{
				return "Find ListItem";
			}
		}

		/// <summary>
		/// Description for this strategy.
		/// </summary>
		public override string Description
		{
			get
			{
				return "This strategy will iterate through all child ListItems, find the pasted value and make that item selected using Select().  This strategy has the side-effect of a visible dropdown occuring at paste time.";
			}
		}

		/// <summary>
		/// Pastes the data by selecting the matching list item.
		/// </summary>
		public override void Paste(string data)
		{
			ScreenLink sl = Manager.NodeLink.CreateScreenLink(Manager.RegWin);
			ScreenLink listItem = null;
			ScreenLink dropDownButton = null;
			// Every child is scanned; when several match, the last list item and the last visible
			// push button win.
			foreach(ScreenLink child in sl.GetAllChildLinks())
			{
				// Names are compared after trimming both sides, and the comparison is
				// case-sensitive.
				if(child.Role == System.Windows.Forms.AccessibleRole.ListItem && child.Name.Trim() == data.Trim()){
					listItem = child;
				}
				if(child.Role == System.Windows.Forms.AccessibleRole.PushButton && child.IsVisible){
					dropDownButton = child;
				}
			}
			// Both lookups are checked before any click, so a failed lookup leaves the target
			// untouched.
			if(listItem==null)
				throw new Exception("ListItem lookup failure.");
			if(dropDownButton==null)
				throw new Exception("Combobutton not found.");
			// The button opens the dropdown, the item is selected, and the same button closes it
			// again; this is the visible dropdown the description warns of.
			dropDownButton.DoDefaultAction();
			listItem.Select(System.Windows.Forms.AccessibleSelection.TakeSelection);
			dropDownButton.DoDefaultAction();
		}
		/// <summary>
		/// Returns the main code for paste
		/// </summary>
		/// <returns></returns>
		public override string GetCode()
		{
			// Unlike the other strategies, the main paste body comes from an embedded template
			// rather than from code here.
			return base.GetCode()	+ ConnectorWizard.GetEmbeddedCodeTemplate("PasteStrategyCombo1.code");
		}
	}
}
