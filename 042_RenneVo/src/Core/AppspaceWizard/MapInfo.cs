using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core.Properties;
using RenneVo.Scripting.Connectors;

namespace RenneVo.Core.AppspaceWizard
{
	/// <summary>
	/// One row of the wizard's map page: an XModel element and what it is mapped to (a screen field
	/// with its path and connector, a constant, or nothing).
	/// </summary>
	public class MapInfo
	{
		public enum MapTypes { ScreenField, Constant, NoMapping }

		public MapInfo(XModelElement element)
		{
			Element = element;
			MapType = MapTypes.NoMapping;
		}

		public XModelElement Element { get; private set; }
		public MapTypes MapType { get; set; }
		public string Constant { get; set; }
		public string Path { get; set; }
		public AccessibleRole Role { get; set; }
		public Connector Connector { get; set; }
		public ConnectorParameter[] ConnectorParameters { get; set; }

		/// <summary>
		/// True when the screen field's path resolves in the window at the last check.
		/// </summary>
		public bool IsAvailable { get; private set; }

		/// <summary>
		/// The element as the grid shows it.
		/// </summary>
		public string Caption
		{
			get { return Element.ID; }
		}

		public string Tip
		{
			get { return Element.Description; }
		}

		/// <summary>
		/// The role of the mapped field, for display.
		/// </summary>
		public string Type
		{
			get { return Path == null ? "" : Role.ToString(); }
		}

		/// <summary>
		/// Screen fields show whether they were found; other rows show nothing.
		/// </summary>
		public Image ScanImage
		{
			get
			{
				if (MapType != MapTypes.ScreenField || Path == null)
					return null;
				return IsAvailable ? Resources.greencheck : Resources.redx;
			}
		}

		/// <summary>
		/// Re-checks whether the path resolves in the window and returns true when that changed.
		/// </summary>
		public bool CheckAvailability(RegWin regWin)
		{
			bool available = false;
			if (MapType == MapTypes.ScreenField && Path != null && regWin != null && regWin.IsAvailable)
				available = regWin.GetNodeLink(Path, null, false) != null;
			bool changed = available != IsAvailable;
			IsAvailable = available;
			return changed;
		}

		/// <summary>
		/// The condition a generated marker checks: the field is visible, or merely present.
		/// </summary>
		public NodeValidator GetValidator(RegWin regWin, bool visible)
		{
			return new NodeValidator(visible ? NodeAttribute.Visible : NodeAttribute.Available, NodeComparer.Equals, "True", Rectangle.Empty, null);
		}
	}
}
