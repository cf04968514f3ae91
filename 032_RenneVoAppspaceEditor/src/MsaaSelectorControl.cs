/*
 * Lets a user build an accessibility path inside a registered window: pick an anchor from the
 * combo box, then drag the crosshair onto a target to get a path relative to that anchor, or edit
 * the path by hand in the advanced editor. The combo handler, the drag events and the advanced
 * editor all end in SetPath, which stores the path and role, updates the labels, raises
 * PathChanged when the path string differs, and recomputes which links are enabled. Init supplies
 * the RegWin, fills the combo, restores an existing path and subscribes to availability changes,
 * which revalidate the path on the UI thread; Dispose unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;
using RenneVo.Core.Hilighting;
using RenneVo.AccessibleObject;
using Janus.Windows.UI.CommandBars;

namespace RenneVo.AppspaceEditor
{
	public partial class MsaaSelectorControl : UserControl
	{
		/// <summary>
		/// Shared by the anchor link and the node link, so both highlights go through one manager.
		/// </summary>
		private readonly HilightManager _hilightManager = new HilightManager();
		/// <summary>
		/// Anchors that are this one, or that have it as an ancestor, are left out of the combo
		/// unless the current path names them.
		/// </summary>
		private IAnchor _ignoreAnchor;
		private bool _isAdvancedModified;
		/// <summary>
		/// True from TrackStarted until TrackComplete or CancelSelect.
		/// </summary>
		private bool _isSelecting;
		/// <summary>
		/// Null means no path; picking an anchor alone gives a path of the form "(anchorID)".
		/// </summary>
		private string _path;
		private RegWin _regWin;
		private AccessibleRole _role;
		/// <summary>
		/// Green outline around the anchor while dragging; closed on the drag's first highlight or
		/// at completion, then set to null.
		/// </summary>
		private Hilighter _anchorHilighter;
		private ToolTip toolTip1;
		private Janus.Windows.EditControls.UIComboBox uiComboBoxAnchor;
		private Label lblRole;
		private LinkLabel linkLabelHilightAnchor;
		private LinkLabel linkLabelHilightBasicPath;
		private Panel panelBasic;
		private LinkLabel linkLabelAdvanced;
		private Label lblAltRect;
		private HilighterDragControl hilighterDragControl1;
		

		public MsaaSelectorControl()
		{
			InitializeComponent();

		    SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		
		[Browsable(false)]
		public RegWin RegWin
		{
			get { return _regWin; }
		}

		public bool IsSelecting
		{
			get { return _isSelecting; }
		}
		
		public AccessibleRole Role
		{
			get { return _role; }
		}

		[Browsable(false)]
		public string Path
		{
			get { return _path; }
		}

		public bool IsAdvancedModified
		{
			get { return _isAdvancedModified; }
			set { _isAdvancedModified = value; }
		}

		public void Init(RegWin regWin, string path, AccessibleRole role, IAnchor ignoreAnchor, bool allowTableAnchors)
		{
			_ignoreAnchor = ignoreAnchor;

			_regWin = regWin;
			if (_regWin != null)
			{
				// Removing the handler first keeps repeated Init calls from subscribing it more
				// than once.
				_regWin.AvailabilityChanged -= AvailabilityChangedHandler;
				FillAnchorCombo(path);
				
				if (_regWin != null)
					_regWin.AvailabilityChanged += AvailabilityChangedHandler;
			}
            if (path != null)
            {
                // A path is restored if it resolves, or if the window is unavailable and the path
                // cannot be checked yet; a path that fails on an available window has already been
                // cleared by ConfirmPathValid.
                if (ConfirmPathValid(path, true) || (_regWin != null && !_regWin.IsAvailable))
                {
                    IAnchor a = PathProvider.GetAnchorForPath(path, regWin);
                    if (a != null)
                    {
                        // The anchor is matched to a combo item by display name, not by reference.
                        foreach (Janus.Windows.EditControls.UIComboBoxItem item in uiComboBoxAnchor.Items)
                        {
                            if (((Janus.Windows.EditControls.UIComboBoxItem)item).Text == a.AnchorDisplayName)
                            {
                                uiComboBoxAnchor.SelectedValue = a;
                            }
                        }
                        if (uiComboBoxAnchor.SelectedValue == null)
                        {//if didn't find (may be stuff checked above), add it to the combo and set it as value

                            uiComboBoxAnchor.Items.Add(a.AnchorDisplayName, a);
                            uiComboBoxAnchor.SelectedValue = a;
                        }

                    }
                    // Runs after the combo selection, so the full path replaces whatever the
                    // selection handler set from the anchor alone.
                    SetPath(path, role);
                }
            }

			SetEnabledState();
		}

		private void FillAnchorCombo(string path)
		{
			// Item 0 is a placeholder with a null value; other code treats a null SelectedValue as
			// "no anchor".
			uiComboBoxAnchor.Items.Clear();
			uiComboBoxAnchor.Items.Add(new Janus.Windows.EditControls.UIComboBoxItem("[Select an Anchor]", null));
			uiComboBoxAnchor.Items.Add("Root", _regWin.GetRootAnchor());
			foreach (Marker m in _regWin.Markers)
			{
				// Anchors named in the current path are always listed, even if the ignore-anchor
				// filter would drop them.
				if (path != null && path.Contains("Marker="+m.ID))
				{
					uiComboBoxAnchor.Items.Add(m.AnchorDisplayName, m);
				}
				else if (
					m.Type == MarkerTypes.Anchor && 
					(_ignoreAnchor == null || !m.IsAnchorAncestor(_ignoreAnchor) && m.AnchorID != _ignoreAnchor.AnchorID)||
					m.ID.EndsWith("Anchor", StringComparison.CurrentCultureIgnoreCase)
					)
				{
					uiComboBoxAnchor.Items.Add(m.AnchorDisplayName, m);
				}
			}
			// FindIts have no type check; only the ignore-anchor filter can drop them.
			foreach (FindIt findit in _regWin.FindIts)
				if (path != null && path.Contains("FindIt=" + findit.ID))
				{
					uiComboBoxAnchor.Items.Add(findit.AnchorDisplayName, findit);
				}
				else if (
                    _ignoreAnchor == null || 
					!findit.IsAnchorAncestor(_ignoreAnchor) && 
					findit.AnchorID != _ignoreAnchor.AnchorID)
				{
					uiComboBoxAnchor.Items.Add(findit.AnchorDisplayName, findit);
				}
			// Leaves the placeholder selected, so SelectedValue is null until the caller or user
			// picks an anchor.
			uiComboBoxAnchor.SelectedIndex = 0;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Unsubscribing stops the RegWin from calling into this control after it is disposed.
			if (_regWin != null)
				_regWin.AvailabilityChanged -= AvailabilityChangedHandler;
			
			base.Dispose(disposing);
		}

        /// <summary>
        /// Raised only by SetPath and only when the path string changes; a change of role alone
        /// does not raise it.
        /// </summary>
        public event System.EventHandler PathChanged;

		private void AvailabilityChangedHandler(object sender, EventArgs e)
		{
			// Availability can change off the UI thread, so the call is marshalled before touching
			// controls.
			if (InvokeRequired)
			{
				Invoke(new EventHandler(AvailabilityChangedHandler), new object[] { sender, e });
				return;
			}
			if (_regWin.IsAvailable && _path != null)
			{
                ConfirmPathValid(_path, true);
			}
			SetEnabledState();
		}
		#region HIDE?
		/// <summary>
		/// Returns false without checking when the window is unavailable. When the path does not
		/// resolve, the path is copied to the clipboard, a message is shown unless asked not to or
		/// the path is "(Invalid)", and the combo and path are reset.
		/// </summary>
		private bool ConfirmPathValid(string path, bool showMessage)
		{
			if (_regWin == null || !_regWin.IsAvailable)
				return false;
			if (_regWin.GetNodeLink(path, null, true, null, false) == null)
			{
				try
				{

					// Clipboard access can throw when another process holds it; the failure is
					// ignored so the reset below still happens.
					Clipboard.SetData(DataFormats.StringFormat, path);
				}
				catch
				{}
				if (showMessage && path != "(Invalid)")
				{
					SlideUpMessageBox.ShowMessageLeft("Path is invalid and has been reset.\nBroken path has been copied to clipboard.");
				}
				uiComboBoxAnchor.SelectedIndex = 0;
				SetPath(null, AccessibleRole.None);
				return false;
			}
			return true;
		}
		private void SetEnabledState()
		{
			// Crosshair and anchor highlight need a chosen anchor; node highlight needs a path;
			// advanced editing needs an anchor.
			hilighterDragControl1.Enabled = RegWin != null
				&& RegWin.IsAvailable
				&& uiComboBoxAnchor.SelectedValue != null;
			linkLabelHilightAnchor.Enabled = RegWin != null
				&& RegWin.IsAvailable
				&& uiComboBoxAnchor.SelectedValue != null;
			linkLabelHilightBasicPath.Enabled = RegWin != null 
				&& RegWin.IsAvailable
				&& (Path != null);

			linkLabelAdvanced.Enabled = RegWin != null 
				&& RegWin.IsAvailable
				&& GetAnchor() != null;
		}
       
		private static void ShowException(Exception exc)
		{
			SlideUpMessageBox.ShowMessageLeft(exc.Message + "\r\nUse Advanced Path Editor to create path by hand.", MessageBoxButtons.OK, "ScreenLink Creation Error");
		}
		#endregion


		
		/// <summary>
		/// Cuts at the last "/": "(A)/B/C" gives "(A)/B"; a path with no "/" comes back unchanged.
		/// </summary>
		public static string RemoveLastLevelFromPath(string path)
		{
			for (int i = path.Length - 1; i >= 0; i--)
			{
				if (path.Substring(i, 1) == "/")
				{
					return path.Substring(0, i);
				}
			}
			return path;
		}

		/// <summary>
		/// Takes the text between the first character and the first ")": "(Root)/x" gives pos 5 and
		/// returns "Root".
		/// </summary>
		public static string ParseAnchorFromPath(string path)
		{
			if (path == null)
				return null;
			int pos = path.IndexOf(")");
			if (pos == -1)
				return null;
			return path.Substring(1, pos - 1);
		}

		private void SetPath(string path, AccessibleRole role)
		{
			bool changed = _path != path;
			_path = path;
			_role = role;
			bool hasAlt = NodeLink.PathContainsAltRect(path);
			// linkLabelHilightBasicPath_LinkClicked checks this "*" to decide whether to offer the
			// actual or alternate rectangle.
			lblAltRect.Text = hasAlt ? "*" : "";
			this.toolTip1.SetToolTip(linkLabelHilightBasicPath, hasAlt ? "Path contains alternate rectangle definition.\nTo view the default ScreenLink coordinates, hold down Control key while clicking this link." : "");
			if (path != null)
			{
				lblRole.Text = string.Format("Role={0}", role.ToString().ToUpper());
			}
			else
			{
				lblRole.Text = "Set using Mouse or Advanced Edit";
				this.toolTip1.SetToolTip(lblRole, null);
			}
			if (PathChanged != null && changed)
				PathChanged(this, EventArgs.Empty);
			SetEnabledState();
		}

		/// <summary>
		/// Calling SetPath with the current values restores label text overwritten by
		/// "Selecting..." without raising PathChanged, since the path is unchanged.
		/// </summary>
		public void CancelSelect()
		{
			//reset label text and tooltips
			SetPath(Path, Role);
			_isSelecting = false;
			BringMeToFront();
			SetEnabledState();
			Cursor = Cursors.Default;
		}

		private void lblRole_DoubleClick(object sender, EventArgs e)
		{
			if (Path != null)
				Clipboard.SetDataObject(Path);
		}

		private void uiComboBoxAnchor_SelectedValueChanged(object sender, EventArgs e)
		{
			// The placeholder clears the path; a real anchor gives "(anchorID)" with the role of
			// its node, or None if it has no node.
			if (uiComboBoxAnchor.SelectedValue == null)
			{
				SetPath(null, AccessibleRole.None);
				return;
			}
			IAnchor ia = (IAnchor) uiComboBoxAnchor.SelectedValue;
				

			NodeLink nl = ia.GetNodeLink();
			SetPath("(" + ia.AnchorID + ")", nl != null ? nl.Role : AccessibleRole.None);
			SetEnabledState();
		}

		/// <summary>
		/// Passed to NodeLink.Create as the resolver; only anchors present in the combo resolve,
		/// others give null.
		/// </summary>
		private NodeLink ResolveAnchor(string anchorID)
		{
			foreach (Janus.Windows.EditControls.UIComboBoxItem item in uiComboBoxAnchor.Items)
			{
				IAnchor a = (IAnchor) item.Value;
				if (a != null && a.AnchorID == anchorID)
					return a.GetNodeLink();
			}
			return null;
		}

		private IAnchor GetAnchor()
		{
			return (IAnchor) uiComboBoxAnchor.SelectedValue;
		}

		private void linkLabelHilightAnchor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The link is enabled only with an anchor selected, so GetAnchor is not null here.
			NodeLink nl = GetAnchor().GetNodeLink();
			if (nl != null)
			{
				_hilightManager.Hilight(nl.Location, "Anchor");
			}
		}

		/// <summary>
		/// The two command keys are routed through ShowActualCommandClick to Hilight.
		/// </summary>
		private void PromptToShowActual()
		{
			UIContextMenu uicm = new UIContextMenu();
			uicm.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			uicm.UseThemes = Janus.Windows.UI.InheritableBoolean.True;
			uicm.CommandClick += ShowActualCommandClick;
			uicm.Commands.Add(new Janus.Windows.UI.CommandBars.UICommand("ACTUAL", "Hilight Actual ScreenLink"));
			uicm.Commands.Add(new Janus.Windows.UI.CommandBars.UICommand("ALTERNATE", "Hilight Alternate Rectangle"));
			uicm.Show(new Point(Cursor.Position.X, Cursor.Position.Y + 10));
		}

		private void Hilight(string key)
		{

			try
			{
				// The NodeLink is rebuilt from the path on each click; any failure is shown
				// instead of thrown.
				NodeLink node = NodeLink.Create(Path, ResolveAnchor, true, (IFindItHost)_regWin);
				_regWin.BringToFront();
				// "ACTUAL" highlights LocationActual; any other key highlights Location.
				if (key == "ACTUAL")
				{
					_hilightManager.Hilight(node.LocationActual);
				}
				else
				{
					_hilightManager.Hilight(node.Location);
				}
			}
			catch (Exception exc)
			{
				SlideUpMessageBox.ShowMessageLeft(exc.Message, MessageBoxButtons.OK, "NodeLink creation failure");
			}
		}
			

		private void ShowActualCommandClick(object sender, CommandEventArgs e)
		{
			Hilight(e.Command.Key);
		}


		private void linkLabelHilightBasicPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (lblAltRect.Text=="*")
			{
				PromptToShowActual();
				return;
			}
			Hilight("ALTERNATE");
		}

		private void linkLabelAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// With no path yet, editing starts from the bare anchor "(anchorID)"; a null result
			// leaves the path as it was.
			string path = AdvancedPathForm.EditPath(Path??String.Format("({0})",GetAnchor().AnchorID), RegWin);
			if (path != null)
			{
				NodeLink node = NodeLink.Create(path, ResolveAnchor, true, (IFindItHost)RegWin);
				SetPath(path, node.Role);
			}
		}

		private void hilighterDragControl1_TrackComplete(object sender, EventArgs e)
		{
			_isSelecting = false;
			if (_anchorHilighter != null)
			{
				_anchorHilighter.Close();
				_anchorHilighter = null;
			}
			// A drop on nothing plays a sound and restores the previous path text instead of
			// changing it.
			if (hilighterDragControl1.SelectedAccessibleObject == null)
			{
				SoundManager.Current.PlayDoink();
				SetPath(Path, Role);
				Cursor = Cursors.Default;
				BringMeToFront();
				SetEnabledState();
				return;
			}
			lblRole.Text = "Analyzing...";

			IAnchor anchor = GetAnchor();
			try
			{
				// The new path is built relative to the selected anchor's node; on failure the old
				// path is kept and the error points to the advanced editor.
				NodeLink nl = NodeLink.Create(hilighterDragControl1.SelectedAccessibleObject, anchor.GetNodeLink(), anchor.AnchorID, true, ResolveAnchor, (IFindItHost)_regWin);
				SetPath(nl.Path, nl.Role);
			}
			catch (Exception exc)
			{
				ShowException(exc);
				SetPath(Path, Role);
				BringMeToFront();
			}
			finally
			{
				Cursor = Cursors.Default;
				SetEnabledState();
			}
		}

		private void BringMeToFront()
		{
			Form form = FindForm();
			if (form != null)
				form.BringToFront();
		}

		private void hilighterDragControl1_TrackStarted(object sender, EventArgs e)
		{
			_isSelecting = true;
			lblRole.Text = "Selecting...";
			RegWin.BringToFront();
			ShowAnchorHilight();
			FindForm();
		}

		private void ShowAnchorHilight()
		{
			IAnchor anchor = GetAnchor();
			if (anchor == null)
				return;
			NodeLink anchorNodeLink = anchor.GetNodeLink();
			if (anchorNodeLink == null)
				return;
			// Outline shown so the user can see which region the target must lie within.
			_anchorHilighter = Hilighter.Create(anchorNodeLink.Location, Color.Green, "Anchor: select node within", false, false, 20000d);
		}

		private void hilighterDragControl1_TrackFirstHilight(object sender, EventArgs e)
		{
			if (_anchorHilighter != null)
				_anchorHilighter.Close();
			_anchorHilighter = null;
		}

		private void hilighterDragControl1_TrackQueryShow(object sender, CancelEventArgs e)
		{
			// Cancelling hides the highlight whenever the cursor is outside the registered window.
			if (!Utility.IsPointOverWindow(RegWin.Window.hWnd, Cursor.Position.X, Cursor.Position.Y, true))
				e.Cancel = true;
		}

		private void hilighterDragControl1_TrackConfirm(object sender, CancelEventArgs e)
		{
			if (RegWin != null)
			{
				var window = RegWin.Window;
			}
		}
	}
}
