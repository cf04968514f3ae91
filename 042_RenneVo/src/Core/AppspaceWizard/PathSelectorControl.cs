using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using RenneVo.Core.Hilighting;

namespace RenneVo.Core.AppspaceWizard
{
	/// <summary>
	/// Picks a screen field path in the wizard's window: drag the crosshair onto a field, or define
	/// a zone, which becomes the anchor's path with an alternate rectangle. Paths are built from
	/// the default anchor set by SetAnchorData.
	/// </summary>
	public class PathSelectorControl : UserControl
	{
		readonly HilighterDragControl _field = new HilighterDragControl { Dock = DockStyle.Left, Width = 110 };
		readonly ZoneSelectorControl _zone = new ZoneSelectorControl { Dock = DockStyle.Left, Width = 110 };
		RegWin _regWin;
		IAnchor _anchor;

		public PathSelectorControl()
		{
			Controls.Add(_zone);
			Controls.Add(_field);
			_field.TrackStarted += (s, e) => _regWin.BringToFront();
			_field.TrackQueryShow += FieldTrackQueryShow;
			_field.TrackComplete += FieldTrackComplete;
			_zone.SelectionStarted += (s, e) => _zone.HWnd = _regWin.Window.HWnd;
			_zone.ZoneSelected += ZoneSelected;
		}

		public event EventHandler PathChanged;

		[Browsable(false)]
		public string Path { get; private set; }

		[Browsable(false)]
		public AccessibleRole Role { get; private set; }

		public string FieldLabel
		{
			get { return _field.MessageNormal; }
			set { _field.MessageNormal = value; }
		}

		public string FieldTooltip
		{
			get { return _field.MessageHover; }
			set { _field.MessageHover = value; }
		}

		public string ZoneLabel
		{
			get { return _zone.MessageNormal; }
			set { _zone.MessageNormal = value; }
		}

		public string ZoneTooltip
		{
			get { return _zone.MessageHover; }
			set { _zone.MessageHover = value; }
		}

		public string WaitingLabel
		{
			get { return _zone.MessageDefining; }
			set { _zone.MessageDefining = value; _field.MessageDragging = value; }
		}

		public void Init(RegWin regWin)
		{
			_regWin = regWin;
		}

		public void SetAnchorData(IAnchor[] anchors, IAnchor defaultAnchor)
		{
			_anchor = defaultAnchor;
		}

		/// <summary>
		/// PathChanged is raised only when asked for and the path differs.
		/// </summary>
		public void SetPath(string path, AccessibleRole role, bool raiseEvent)
		{
			bool changed = Path != path;
			Path = path;
			Role = role;
			if (raiseEvent && changed && PathChanged != null)
				PathChanged(this, EventArgs.Empty);
		}

		void FieldTrackQueryShow(object sender, CancelEventArgs e)
		{
			// Only fields of the wizard's window are offered.
			if (!Utility.IsPointOverWindow(_regWin.Window.HWnd, Cursor.Position.X, Cursor.Position.Y, true))
				e.Cancel = true;
		}

		void FieldTrackComplete(object sender, EventArgs e)
		{
			if (_field.DragCancelled || _field.SelectedAccessibleObject == null || _anchor == null)
				return;
			try
			{
				NodeLink nl = NodeLink.Create(_field.SelectedAccessibleObject, _anchor.GetNodeLink(), _anchor.AnchorID, true, _regWin.ResolveAnchor, _regWin);
				SetPath(nl.Path, nl.Role, true);
			}
			catch (Exception exc)
			{
				SlideUpMessageBox.ShowMessageLeft(exc.Message, MessageBoxButtons.OK, "ScreenLink Creation Error");
			}
		}

		void ZoneSelected(object sender, EventArgs e)
		{
			if (_anchor == null)
				return;
			NodeLink anchor = _anchor.GetNodeLink();
			Rectangle loc = anchor.Location;
			Rectangle zone = _zone.Zone;
			NodeLink nl = anchor.AltRect(zone.X - loc.X, zone.Y - loc.Y, zone.Width, zone.Height);
			SetPath(nl.Path, nl.Role, true);
		}
	}
}
