/*
 * Hosts seven editor controls for one RegWin (window, markers, findits, snippets, clickits,
 * mappings, shortcuts) as tabs of a Janus panel group, and acts as their single front for the
 * hosting form. Assigning RegWin or calling SetData pushes the same RegWin into every child
 * editor, and Clear empties them all. The Is... properties forward selection and move-up or
 * move-down state from the matching child, so callers can enable commands without reaching into
 * the tabs. Tab switches raise TabChanged and refresh the newly shown page, and edits the children
 * report through MadeDirty are re-raised as this control's MadeDirty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using RenneVo.Core;
using RenneVo.DMS;

namespace RenneVo.AppspaceEditor
{
	/// <summary>
	/// User control for working with a RegWin instance.
	/// </summary>
	public class RegWinControl : System.Windows.Forms.UserControl
	{
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Public child editors; each ends up docked to fill its tab, either by the constructor or
		/// by InitializeComponent.
		/// </summary>
		public RwWindowControl RwWindowControl;
		public RwMarkerControl RwMarkerControl;
		public RwSnippetControl RwSnippetControl;
		public RwFindItControl RwFindItControl;
		/// <summary>
		/// Only stored and returned by XmlFileName; nothing in this control reads or writes the
		/// file.
		/// </summary>
		private string _xmlFileName;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		/// <summary>
		/// Tab group holding the seven panels; the Text of its SelectedPanel is what CurrentTabPage
		/// returns.
		/// </summary>
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelMain;
		private Janus.Windows.UI.Dock.UIPanel uiPanelWindow;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelWindowContainer;
		private Janus.Windows.UI.Dock.UIPanel uiPanelMarkers;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelMarkersContainer;
		private Janus.Windows.UI.Dock.UIPanel uiPanelSnippets;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelSnippetsContainer;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelNavLinksContainer;
		private Janus.Windows.UI.Dock.UIPanel uiPanelXModels;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelXModelsContainer;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBoxXModels;
		public RwMappingControl rwMappingControl;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelStorageContainer;
		private Janus.Windows.UI.Dock.UIPanel uiPanelClickIts;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelClickItContainer;
		public RwClickItControl RwClickItControl;
		private Janus.Windows.UI.Dock.UIPanel uiPanelLaunch;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelLaunchContainer;
		public RwShortcutControl RwShortcutControl;
		private Janus.Windows.UI.Dock.UIPanel uiPanelFindIts;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelFindItsContainer;
		/// <summary>
		/// Backing store for RegWin; it stays null until RegWin or SetData is called, and
		/// IsFinditTestPossible depends on it being set.
		/// </summary>
		private RegWin _regWin;
		private Appspace _appspace;

		/// <summary>
		/// Win32 call that maps an accessible object to the handle of the window that holds it,
		/// returning an HRESULT with the handle in hwnd.
		/// </summary>
		[DllImport("oleacc.dll")]
		public static extern int WindowFromAccessibleObject(Accessibility.IAccessible acc,
		                                                    out IntPtr hwnd);

		/// <summary>
		/// Raised from uiPanelMain_SelectedPanelChanged with EventArgs.Empty, before the new page
		/// is refreshed.
		/// </summary>
		public event EventHandler TabChanged;

		//-------------------------------------
		/// <summary>
		/// Get/set what tab page is currently selected. Set to "Window",
		/// "Markers", "Snippets", "Mappings", "ClickIts", "FindIts" or
		/// "Shortcuts". Shows a message if any other value is set.
		/// </summary>
		//-------------------------------------
		public string CurrentTabPage
		{
			get
			{
				// The tab names are the Text values set on each panel in InitializeComponent, so
				// the getter and setter only agree while those texts stay unchanged; for example
				// uiPanelXModels reports Mappings and uiPanelLaunch reports Shortcuts.
				return uiPanelMain.SelectedPanel.Text;
			}
			set
			{
				// Matching is exact and case-sensitive; a name such as window or Mapping falls
				// through to the default branch and leaves the selected tab as it was.
				switch (value)
				{
					case "Window":
						uiPanelWindow.Activate();
						break;
					case "Markers":
						uiPanelMarkers.Activate();
						break;
					case "Snippets":
						uiPanelSnippets.Activate();
						break;
					case "Mappings":
						uiPanelXModels.Activate();
						break;
					case "ClickIts":
						uiPanelClickIts.Activate();
						break;
					case "FindIts":
						uiPanelFindIts.Activate();
						break;
					case "Shortcuts":
						uiPanelLaunch.Activate();
						break;
					default:
						MessageBox.Show("Invalid tab page requested");
						break;
				}
			}
		}

		//-------------------------------------
		/// <summary>
		/// The name of the file where this RegWin's data was loaded from and can be
		/// saved to.
		/// </summary>
		//-------------------------------------
		public string XmlFileName
		{
			get
			{
				return _xmlFileName;
			}
			set
			{
				_xmlFileName = value;
			}
		}

		//-------------------------------------
		/// <summary>
		/// Get/set the RegWin to be associated to the underlying controls.
		/// </summary>
		//-------------------------------------
		[Browsable(false)]
		public RegWin RegWin
		{
			get
			{
				return _regWin;
			}
			set
			{
				// The same RegWin instance is handed to all seven child editors; a null value is
				// passed on unchanged, just as the designer code sets each child's RegWin to null.
				_regWin = value;
				RwWindowControl.RegWin = value;
				RwMarkerControl.RegWin = value;
				RwSnippetControl.RegWin = value;
				rwMappingControl.RegWin = value;
				RwShortcutControl.RegWin = value;
				RwClickItControl.RegWin = value;
				RwFindItControl.RegWin = value;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Returns true if at least one item is selected in the associated snippets
		/// control.
		/// </summary>
		//--------------------------------------
		public bool IsSnippetRowSelected
		{
			get
			{
				return RwSnippetControl.IsRowSelected;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Returns true if at least one item is selected in the associated findit
		/// control.
		/// </summary>
		//--------------------------------------
		public bool IsFindItRowSelected
		{
			get
			{
				return RwFindItControl.IsRowSelected;
			}
		}

		//--------------------------------------
		///<summary>Determines whether this is instance is attached to a good target.</summary>
		//--------------------------------------
		public bool IsFinditTestPossible
		{
			get
			{
				// Dereferences RegWin without a check, so RegWin or SetData must have been called
				// first or this throws a NullReferenceException.
				return RegWin.IsAvailable;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Returns true if at least one item is selected in the associated clickits
		/// control.
		/// </summary>
		//--------------------------------------
		public bool IsClickItRowSelected
		{
			get
			{
				return RwClickItControl.IsRowSelected;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of RwClickItControl.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedClickItMoveUpPossible
		{
			get
			{
				return RwClickItControl.IsMoveUpPossible;
			}
		}
		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of RwClickItControl.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedClickItMoveDownPossible
		{
			get
			{
				return RwClickItControl.IsMoveDownPossible;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of RwFindItControl.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedFindItMoveUpPossible
		{
			get
			{
				return RwFindItControl.IsMoveUpPossible;
			}
		}
		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of RwFindItControl.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedFindItMoveDownPossible
		{
			get
			{
				return RwFindItControl.IsMoveDownPossible;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Returns true if at least one item is selected in the associated shortcut
		/// control.
		/// </summary>
		//--------------------------------------
		public bool IsShortcutRowSelected
		{
			get
			{
				return RwShortcutControl.IsRowSelected;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of RwShortcutControl.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedShortcutMoveUpPossible
		{
			get
			{
				return RwShortcutControl.IsMoveUpPossible;
			}
		}
		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of RwShortcutControl.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedShortcutMoveDownPossible
		{
			get
			{
				return RwShortcutControl.IsMoveDownPossible;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Returns true if at least one item is selected in the associated marker
		/// control.
		/// </summary>
		//--------------------------------------
		public bool IsMarkerRowSelected
		{
			get
			{
				return RwMarkerControl.IsRowSelected;
			}
		}

		/// <summary>
		/// Belongs to the snippet editor alone; this property only passes the value through to
		/// RwSnippetControl.
		/// </summary>
		public IConnectorManager ConnectorManager 
		{
			get { return RwSnippetControl.ConnectorManager;}
			set { RwSnippetControl.ConnectorManager = value; }
		}
		//---------------------------------------
		/// <summary>
		/// Default constructor.
		/// </summary>
		//---------------------------------------
		public RegWinControl()
		{
			// Must run first, because it creates every child control and panel that the code below
			// moves, docks and subscribes to.
			InitializeComponent();

			// InitializeComponent leaves the marker, window, snippet and findit editors outside
			// any panel, so each container is emptied and then given its editor, docked to fill
			// it; the clickit and shortcut editors are already placed by InitializeComponent.
			uiPanelMarkersContainer.Controls.Clear();
			RwMarkerControl.Dock = DockStyle.Fill;
			uiPanelMarkersContainer.Controls.Add(RwMarkerControl);

			uiPanelWindowContainer.Controls.Clear();
			RwWindowControl.Dock = DockStyle.Fill;
			uiPanelWindowContainer.Controls.Add(RwWindowControl);

			uiPanelSnippetsContainer.Controls.Clear();
			RwSnippetControl.Dock = DockStyle.Fill;
			uiPanelSnippetsContainer.Controls.Add(RwSnippetControl);
			
			uiPanelFindItsContainer.Controls.Clear();
			RwFindItControl.Dock = DockStyle.Fill;
			uiPanelFindItsContainer.Controls.Add(RwFindItControl);

			// The mapping editor goes inside the Mappings group box rather than directly into the
			// panel container, so it sits within the group box padding.
			rwMappingControl.Dock = DockStyle.Fill;
			uiGroupBoxXModels.Controls.Add(rwMappingControl);

			// Lets this control take a transparent BackColor, matching the Transparent back colors
			// given to the child editors and group boxes.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// InitializeComponent leaves ClickIts selected; these handlers are attached before the
			// Window tab is chosen below, so a SelectedPanelChanged raised by that choice is
			// already handled.
			uiPanelMain.SelectedPanelChanged += new PanelActionEventHandler(uiPanelMain_SelectedPanelChanged);
			// Each listed editor funnels its MadeDirty into AllControls_MadeDirty, which re-raises
			// it from this control.
			RwMarkerControl.MadeDirty += new EventHandler(AllControls_MadeDirty);
			RwSnippetControl.MadeDirty += new EventHandler(AllControls_MadeDirty);
			RwWindowControl.MadeDirty += new EventHandler(AllControls_MadeDirty);
			RwClickItControl.MadeDirty += new EventHandler(AllControls_MadeDirty);
			RwShortcutControl.MadeDirty += new EventHandler(AllControls_MadeDirty);
			RwFindItControl.MadeDirty += new EventHandler(AllControls_MadeDirty);

			// On creation, show the window definition page
			CurrentTabPage = "Window";
		}

		/// <summary>
		/// Raised with this control as sender whenever one of the subscribed child editors reports
		/// a change.
		/// </summary>
		public event EventHandler MadeDirty;
		//---------------------------------------
		/// <summary>
		/// Passes a RegWin to this instance.
		/// </summary>
		/// <param name="regWin"></param>
		//---------------------------------------
		public void SetData(RegWin regWin)
		{
			// Same effect as assigning the RegWin property, including the hand-off to every child
			// editor.
			RegWin = regWin;
		}

		//---------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		//---------------------------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components holds uiPanelManager1, so disposing it also disposes the panel
				// manager; controls in the Controls tree are disposed by base.Dispose.
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		//---------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		//---------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.RwWindowControl = new RenneVo.AppspaceEditor.RwWindowControl();
			this.RwMarkerControl = new RenneVo.AppspaceEditor.RwMarkerControl();
			this.RwFindItControl = new RenneVo.AppspaceEditor.RwFindItControl();
			this.RwSnippetControl = new RenneVo.AppspaceEditor.RwSnippetControl();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanelMain = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanelWindow = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelWindowContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiPanelMarkers = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelMarkersContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiPanelSnippets = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelSnippetsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiPanelClickIts = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelClickItContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.RwClickItControl = new RenneVo.AppspaceEditor.RwClickItControl();
			this.uiPanelXModels = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelXModelsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiGroupBoxXModels = new Janus.Windows.EditControls.UIGroupBox();
			this.uiPanelLaunch = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelLaunchContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.RwShortcutControl = new RenneVo.AppspaceEditor.RwShortcutControl();
			this.uiPanelStorageContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.rwMappingControl = new RenneVo.AppspaceEditor.RwMappingControl();
			this.uiPanelNavLinksContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.uiPanelFindIts = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelFindItsContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).BeginInit();
			this.uiPanelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelWindow)).BeginInit();
			this.uiPanelWindow.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMarkers)).BeginInit();
			this.uiPanelMarkers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelSnippets)).BeginInit();
			this.uiPanelSnippets.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelClickIts)).BeginInit();
			this.uiPanelClickIts.SuspendLayout();
			this.uiPanelClickItContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelXModels)).BeginInit();
			this.uiPanelXModels.SuspendLayout();
			this.uiPanelXModelsContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxXModels)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelLaunch)).BeginInit();
			this.uiPanelLaunch.SuspendLayout();
			this.uiPanelLaunchContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelFindIts)).BeginInit();
			this.uiPanelFindIts.SuspendLayout();
			this.SuspendLayout();
			// 
			// RwWindowControl
			// 
			this.RwWindowControl.AutoSize = true;
			this.RwWindowControl.BackColor = System.Drawing.Color.Transparent;
			this.RwWindowControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RwWindowControl.Location = new System.Drawing.Point(8, 16);
			this.RwWindowControl.Name = "RwWindowControl";
			this.RwWindowControl.RegWin = null;
			this.RwWindowControl.Size = new System.Drawing.Size(440, 225);
			this.RwWindowControl.TabIndex = 0;
			// 
			// RwMarkerControl
			// 
			this.RwMarkerControl.AutoSize = true;
			this.RwMarkerControl.BackColor = System.Drawing.Color.Transparent;
			this.RwMarkerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RwMarkerControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.RwMarkerControl.Location = new System.Drawing.Point(8, 16);
			this.RwMarkerControl.Name = "RwMarkerControl";
			this.RwMarkerControl.RegWin = null;
			this.RwMarkerControl.Size = new System.Drawing.Size(440, 219);
			this.RwMarkerControl.TabIndex = 0;
			// 
			// RwFindItControl
			// 
			this.RwFindItControl.AutoSize = true;
			this.RwFindItControl.BackColor = System.Drawing.Color.Transparent;
			this.RwFindItControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RwFindItControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.RwFindItControl.Location = new System.Drawing.Point(8, 16);
			this.RwFindItControl.Name = "RwFindItControl";
			this.RwFindItControl.RegWin = null;
			this.RwFindItControl.Size = new System.Drawing.Size(440, 219);
			this.RwFindItControl.TabIndex = 0;
			// 
			// RwSnippetControl
			// 
			this.RwSnippetControl.AutoSize = true;
			this.RwSnippetControl.ConnectorManager = null;
			this.RwSnippetControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RwSnippetControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.RwSnippetControl.Location = new System.Drawing.Point(8, 16);
			this.RwSnippetControl.Name = "RwSnippetControl";
			this.RwSnippetControl.RegWin = null;
			this.RwSnippetControl.Size = new System.Drawing.Size(440, 219);
			this.RwSnippetControl.TabIndex = 0;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Location = new System.Drawing.Point(16, 16);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(344, 304);
			this.uiGroupBox1.TabIndex = 2;
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(250)))), ((int)(((byte)(247)))));
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.CaptionVisible = false;
			this.uiPanelManager1.PanelPadding.Bottom = 8;
			this.uiPanelManager1.PanelPadding.Left = 4;
			this.uiPanelManager1.PanelPadding.Right = 4;
			this.uiPanelManager1.UseThemes = false;
			this.uiPanelMain.Id = new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897");
			this.uiPanelMain.StaticGroup = true;
			this.uiPanelWindow.Id = new System.Guid("fdcd1758-0f2c-4e85-bbba-f02251ee5167");
			this.uiPanelMain.Panels.Add(this.uiPanelWindow);
			this.uiPanelMarkers.Id = new System.Guid("0074ae18-f891-4054-93da-a0adcf0c7274");
			this.uiPanelMain.Panels.Add(this.uiPanelMarkers);
			this.uiPanelFindIts.Id = new System.Guid("135e6543-74f6-4daf-8a9a-0cb5532e0ca8");
			this.uiPanelMain.Panels.Add(this.uiPanelFindIts);
			this.uiPanelSnippets.Id = new System.Guid("36afb77c-5fa7-4c55-b453-a8b94458939b");
			this.uiPanelMain.Panels.Add(this.uiPanelSnippets);
			this.uiPanelClickIts.Id = new System.Guid("fc9f0a2f-c323-4bb9-9cd2-1e95d36f849d");
			this.uiPanelMain.Panels.Add(this.uiPanelClickIts);
			this.uiPanelXModels.Id = new System.Guid("ae5b5d2b-9d0a-41d9-98eb-89f2068acd67");
			this.uiPanelMain.Panels.Add(this.uiPanelXModels);
			this.uiPanelLaunch.Id = new System.Guid("731d1125-8d11-460e-a7cf-5934ca7ebf80");
			this.uiPanelMain.Panels.Add(this.uiPanelLaunch);
			this.uiPanelManager1.Panels.Add(this.uiPanelMain);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(464, 317), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("fdcd1758-0f2c-4e85-bbba-f02251ee5167"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), 107, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("0074ae18-f891-4054-93da-a0adcf0c7274"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), 107, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("135e6543-74f6-4daf-8a9a-0cb5532e0ca8"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("36afb77c-5fa7-4c55-b453-a8b94458939b"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), 107, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("fc9f0a2f-c323-4bb9-9cd2-1e95d36f849d"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("ae5b5d2b-9d0a-41d9-98eb-89f2068acd67"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("731d1125-8d11-460e-a7cf-5934ca7ebf80"), new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), -1, true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("40dc0856-91e0-4efe-91e2-b64f8a547897"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("fdcd1758-0f2c-4e85-bbba-f02251ee5167"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("0074ae18-f891-4054-93da-a0adcf0c7274"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("36afb77c-5fa7-4c55-b453-a8b94458939b"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("8a6cf2eb-972a-48fe-9650-71d844df0311"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("6280efb0-2833-4735-ba99-4aa71f4a431e"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("ae5b5d2b-9d0a-41d9-98eb-89f2068acd67"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("5d785495-d337-45d2-bf8c-fd844371b632"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("fc9f0a2f-c323-4bb9-9cd2-1e95d36f849d"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("7b3c2938-d7e0-4580-95d3-de2ccab52cbd"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("731d1125-8d11-460e-a7cf-5934ca7ebf80"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("70c8f931-dfc6-43c9-9ab0-184f7eb6691d"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			this.uiPanelMain.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.Tab;
			this.uiPanelMain.Location = new System.Drawing.Point(4, 3);
			this.uiPanelMain.Name = "uiPanelMain";
			this.uiPanelMain.SelectedPanel = this.uiPanelClickIts;
			this.uiPanelMain.Size = new System.Drawing.Size(464, 317);
			this.uiPanelMain.TabIndex = 4;
			// 
			// uiPanelWindow
			// 
			this.uiPanelWindow.BorderPanel = Janus.Windows.UI.InheritableBoolean.True;
			this.uiPanelWindow.InnerContainer = this.uiPanelWindowContainer;
			this.uiPanelWindow.Location = new System.Drawing.Point(0, 0);
			this.uiPanelWindow.Name = "uiPanelWindow";
			this.uiPanelWindow.Size = new System.Drawing.Size(464, 298);
			this.uiPanelWindow.TabIndex = 4;
			this.uiPanelWindow.Text = "Window";
			// 
			// uiPanelWindowContainer
			// 
			this.uiPanelWindowContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelWindowContainer.Name = "uiPanelWindowContainer";
			this.uiPanelWindowContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelWindowContainer.TabIndex = 0;
			// 
			// uiPanelMarkers
			// 
			this.uiPanelMarkers.InnerContainer = this.uiPanelMarkersContainer;
			this.uiPanelMarkers.Location = new System.Drawing.Point(0, 0);
			this.uiPanelMarkers.Name = "uiPanelMarkers";
			this.uiPanelMarkers.Size = new System.Drawing.Size(464, 298);
			this.uiPanelMarkers.TabIndex = 4;
			this.uiPanelMarkers.Text = "Markers";
			// 
			// uiPanelMarkersContainer
			// 
			this.uiPanelMarkersContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelMarkersContainer.Name = "uiPanelMarkersContainer";
			this.uiPanelMarkersContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelMarkersContainer.TabIndex = 0;
			// 
			// uiPanelSnippets
			// 
			this.uiPanelSnippets.InnerContainer = this.uiPanelSnippetsContainer;
			this.uiPanelSnippets.Location = new System.Drawing.Point(0, 0);
			this.uiPanelSnippets.Name = "uiPanelSnippets";
			this.uiPanelSnippets.Size = new System.Drawing.Size(464, 298);
			this.uiPanelSnippets.TabIndex = 4;
			this.uiPanelSnippets.Text = "Snippets";
			// 
			// uiPanelSnippetsContainer
			// 
			this.uiPanelSnippetsContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelSnippetsContainer.Name = "uiPanelSnippetsContainer";
			this.uiPanelSnippetsContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelSnippetsContainer.TabIndex = 0;
			// 
			// uiPanelClickIts
			// 
			this.uiPanelClickIts.InnerContainer = this.uiPanelClickItContainer;
			this.uiPanelClickIts.Location = new System.Drawing.Point(0, 0);
			this.uiPanelClickIts.Name = "uiPanelClickIts";
			this.uiPanelClickIts.Size = new System.Drawing.Size(464, 298);
			this.uiPanelClickIts.TabIndex = 4;
			this.uiPanelClickIts.Text = "ClickIts";
			// 
			// uiPanelClickItContainer
			// 
			this.uiPanelClickItContainer.Controls.Add(this.RwClickItControl);
			this.uiPanelClickItContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelClickItContainer.Name = "uiPanelClickItContainer";
			this.uiPanelClickItContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelClickItContainer.TabIndex = 0;
			// 
			// RwClickItControl
			// 
			this.RwClickItControl.AutoSize = true;
			this.RwClickItControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RwClickItControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.RwClickItControl.Location = new System.Drawing.Point(0, 0);
			this.RwClickItControl.Name = "RwClickItControl";
			this.RwClickItControl.RegWin = null;
			this.RwClickItControl.Size = new System.Drawing.Size(462, 297);
			this.RwClickItControl.TabIndex = 0;
			// 
			// uiPanelXModels
			// 
			this.uiPanelXModels.InnerContainer = this.uiPanelXModelsContainer;
			this.uiPanelXModels.InnerContainerFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Solid;
			this.uiPanelXModels.Location = new System.Drawing.Point(0, 0);
			this.uiPanelXModels.Name = "uiPanelXModels";
			this.uiPanelXModels.Size = new System.Drawing.Size(464, 298);
			this.uiPanelXModels.TabIndex = 4;
			this.uiPanelXModels.Text = "Mappings";
			// 
			// uiPanelXModelsContainer
			// 
			this.uiPanelXModelsContainer.Controls.Add(this.uiGroupBoxXModels);
			this.uiPanelXModelsContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelXModelsContainer.Name = "uiPanelXModelsContainer";
			this.uiPanelXModelsContainer.Padding = new System.Windows.Forms.Padding(4, 0, 7, 7);
			this.uiPanelXModelsContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelXModelsContainer.TabIndex = 0;
			// 
			// uiGroupBoxXModels
			// 
			this.uiGroupBoxXModels.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBoxXModels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBoxXModels.Location = new System.Drawing.Point(4, 0);
			this.uiGroupBoxXModels.Name = "uiGroupBoxXModels";
			this.uiGroupBoxXModels.Padding = new System.Windows.Forms.Padding(4, 8, 4, 4);
			this.uiGroupBoxXModels.Size = new System.Drawing.Size(451, 290);
			this.uiGroupBoxXModels.TabIndex = 1;
			this.uiGroupBoxXModels.UseThemes = false;
			this.uiGroupBoxXModels.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// uiPanelLaunch
			// 
			this.uiPanelLaunch.InnerContainer = this.uiPanelLaunchContainer;
			this.uiPanelLaunch.Location = new System.Drawing.Point(0, 0);
			this.uiPanelLaunch.Name = "uiPanelLaunch";
			this.uiPanelLaunch.Size = new System.Drawing.Size(464, 298);
			this.uiPanelLaunch.TabIndex = 4;
			this.uiPanelLaunch.Text = "Shortcuts";
			// 
			// uiPanelLaunchContainer
			// 
			this.uiPanelLaunchContainer.Controls.Add(this.RwShortcutControl);
			this.uiPanelLaunchContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelLaunchContainer.Name = "uiPanelLaunchContainer";
			this.uiPanelLaunchContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelLaunchContainer.TabIndex = 0;
			// 
			// RwShortcutControl
			// 
			this.RwShortcutControl.AutoSize = true;
			this.RwShortcutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RwShortcutControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.RwShortcutControl.Location = new System.Drawing.Point(0, 0);
			this.RwShortcutControl.Name = "RwShortcutControl";
			this.RwShortcutControl.RegWin = null;
			this.RwShortcutControl.Size = new System.Drawing.Size(462, 297);
			this.RwShortcutControl.TabIndex = 0;
			// 
			// uiPanelStorageContainer
			// 
			this.uiPanelStorageContainer.Location = new System.Drawing.Point(0, 0);
			this.uiPanelStorageContainer.Name = "uiPanelStorageContainer";
			this.uiPanelStorageContainer.Size = new System.Drawing.Size(0, 0);
			this.uiPanelStorageContainer.TabIndex = 0;
			// 
			// rwMappingControl
			// 
			this.rwMappingControl.AutoSize = true;
			this.rwMappingControl.CurrentMapping = null;
			this.rwMappingControl.CurrentMappingElement = null;
			this.rwMappingControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.rwMappingControl.Location = new System.Drawing.Point(0, 0);
			this.rwMappingControl.Name = "rwMappingControl";
			this.rwMappingControl.RegWin = null;
			this.rwMappingControl.Size = new System.Drawing.Size(504, 328);
			this.rwMappingControl.TabIndex = 0;
			// 
			// uiPanelNavLinksContainer
			// 
			this.uiPanelNavLinksContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelNavLinksContainer.Name = "uiPanelNavLinksContainer";
			this.uiPanelNavLinksContainer.Size = new System.Drawing.Size(464, 301);
			this.uiPanelNavLinksContainer.TabIndex = 0;
			// 
			// uiPanelFindIts
			// 
			this.uiPanelFindIts.InnerContainer = this.uiPanelFindItsContainer;
			this.uiPanelFindIts.Location = new System.Drawing.Point(0, 0);
			this.uiPanelFindIts.Name = "uiPanelFindIts";
			this.uiPanelFindIts.Size = new System.Drawing.Size(464, 298);
			this.uiPanelFindIts.TabIndex = 4;
			this.uiPanelFindIts.Text = "FindIts";
			// 
			// uiPanelFindItsContainer
			// 
			this.uiPanelFindItsContainer.Location = new System.Drawing.Point(1, 1);
			this.uiPanelFindItsContainer.Name = "uiPanelFindItsContainer";
			this.uiPanelFindItsContainer.Size = new System.Drawing.Size(462, 297);
			this.uiPanelFindItsContainer.TabIndex = 0;
			// 
			// RegWinControl
			// 
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.uiPanelMain);
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "RegWinControl";
			this.Size = new System.Drawing.Size(472, 328);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMain)).EndInit();
			this.uiPanelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelWindow)).EndInit();
			this.uiPanelWindow.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMarkers)).EndInit();
			this.uiPanelMarkers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelSnippets)).EndInit();
			this.uiPanelSnippets.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelClickIts)).EndInit();
			this.uiPanelClickIts.ResumeLayout(false);
			this.uiPanelClickItContainer.ResumeLayout(false);
			this.uiPanelClickItContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelXModels)).EndInit();
			this.uiPanelXModels.ResumeLayout(false);
			this.uiPanelXModelsContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBoxXModels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelLaunch)).EndInit();
			this.uiPanelLaunch.ResumeLayout(false);
			this.uiPanelLaunchContainer.ResumeLayout(false);
			this.uiPanelLaunchContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelFindIts)).EndInit();
			this.uiPanelFindIts.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//---------------------------------------------
		/// <summary>
		/// Raises TabChanged and refreshes the newly selected tab page.
		/// </summary>
		//---------------------------------------------
		private void uiPanelMain_SelectedPanelChanged(object sender, Janus.Windows.UI.Dock.PanelActionEventArgs e)
		{
			// Listeners get TabChanged before the page refresh below, so they can already read
			// CurrentTabPage for the new tab.
			if (TabChanged != null)
				TabChanged(this, EventArgs.Empty);

			// Each comparison reads the panel Text again; Window and ClickIts have no branch, so
			// switching to them refreshes nothing.
			if (CurrentTabPage == "Mappings")
				rwMappingControl.RefreshUI();
			else if (CurrentTabPage == "Shortcuts")
				RwShortcutControl.RefreshUI();
			else if (CurrentTabPage == "Snippets")
				RwSnippetControl.RefreshUI();
			else if (CurrentTabPage == "Markers")
			{
				RwMarkerControl.RefreshUI();
			}
			else if (CurrentTabPage == "FindIts")
				RwFindItControl.RefreshUI();
		}

		//-------------------------------------
		/// <summary>
		/// Get/set the Appspace associated with this control.
		/// </summary>
		//-------------------------------------
		public Appspace Appspace
		{
			get
			{
				// Only stored and returned; unlike RegWin, setting it does not reach any child
				// editor.
				return _appspace;
			}
			set
			{
				_appspace = value;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Wrapper for property with same name in associated marker control.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedMarkerSkipped
		{
			get
			{
				return RwMarkerControl.IsSelectedMarkerSkipped;
			}
		}

		/// <summary>
		/// Forwards the move-up state of the marker editor's selection, like the move-up and
		/// move-down wrappers for the other tabs.
		/// </summary>
		public bool IsSelectedMarkerMoveUpPossible
		{
			get
			{
				return RwMarkerControl.IsMoveUpPossible;
			}
		}
		public bool IsSelectedMarkerMoveDownPossible
		{
			get
			{
				return RwMarkerControl.IsMoveDownPossible;
			}
		}

		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of rwsnippetcontrol.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedSnippetMoveUpPossible
		{
			get
			{
				return RwSnippetControl.IsMoveUpPossible;
			}
		}
		//--------------------------------------
		/// <summary>
		/// Wrapper for corresponding property of rwsnippetcontrol.
		/// </summary>
		//--------------------------------------
		public bool IsSelectedSnippetMoveDownPossible
		{
			get
			{
				return RwSnippetControl.IsMoveDownPossible;
			}
		}

		/// <summary>
		/// Drops the child's sender and event args and re-raises with this control and
		/// EventArgs.Empty, so listeners cannot tell which tab changed.
		/// </summary>
		private void AllControls_MadeDirty(object sender, EventArgs e)
		{
			if (MadeDirty != null)
				MadeDirty(this, EventArgs.Empty);
		}

		/// <summary>
		/// Empties all seven child editors but leaves RegWin, Appspace and XmlFileName as they
		/// were.
		/// </summary>
		public void Clear()
		{
			RwMarkerControl.Clear();
			RwSnippetControl.Clear();
			rwMappingControl.Clear();
			RwWindowControl.Clear();
			RwClickItControl.Clear();
			RwShortcutControl.Clear();
			RwFindItControl.Clear();
		}
	}
}
