/*
 * Runs a four-page wizard that binds the elements of a data model to a target window and saves the
 * result as a wizard appspace asset. InitCreate or InitUpdate loads the model and builds MapInfo
 * rows, then starts a one-shot timer that reschedules itself on a background thread. UI events
 * such as a window drop, a grid selection or a highlight request only set queued fields. Each
 * timer tick either rescans the window, at most every 1.5 s, or calls ScannerIdle, which marshals
 * to the UI thread and drains those queues in a fixed order. Next and Back move between the
 * Window, Map and Save pages, and Finish turns the collected MapInfos, connectors and window
 * identity into a RegWin with snippets, markers and bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using RenneVo.Extensibility;


using AccessibleObject = RenneVo.AccessibleObject;
using RenneVo.Core;
using RenneVo.Core.Hilighting;
using RenneVo.Core.Properties;

using static RenneVo.Core.Serializers;

namespace RenneVo.Core.AppspaceWizard {
	public partial class AppspaceWizardControl : System.Windows.Forms.UserControl, IConnectorManager, IAppspaceWizard {

		/// <summary>
		/// All installed prototypes, plus the single wizard one and the single standard one picked
		/// out by InitCreate. When several prototypes carry the same flag, the last one found wins.
		/// ProcessQueuedWindow reads these fields, so it needs InitCreate to have run first.
		/// </summary>
		RegWinPrototype[] InstalledPrototypes;
		RegWinPrototype WizardProto;
		RegWinPrototype StandardProto;
		readonly Stopwatch _scanWatch = new Stopwatch();
		/// <summary>
		/// Rows shown in the grid, which leave out elements flagged HideFromWizard. The
		/// availability checks, IsMinimallyMapped, snippet and marker output all look only at this
		/// list.
		/// </summary>
		readonly BindingList<MapInfo> _currentMapInfosEditable = new BindingList<MapInfo>();
		/// <summary>
		/// Every element of the model, hidden ones included. ScannerScan and the binding step of
		/// Finish walk this list, so hidden elements still get a constant or none binding.
		/// </summary>
		readonly BindingList<MapInfo> _currentMapInfosAll = new BindingList<MapInfo>();
		IAppspaceWizardStrings _strings;
		
		XModel _currentXModel;
		Appspace _currentAppspace;
		RegWin _currentRegWin;
		ConnectorCollection _currentConnectors;
		
		/// <summary>
		/// Created once per control with AutoReset off. The handler restarts it after each tick, so
		/// ticks never overlap, and a tick that returns before restarting stops scanning for good.
		/// </summary>
		System.Timers.Timer _scanTimer;
		/// <summary>
		/// The queued fields are set from UI handlers and from ScannerScan, and cleared only by
		/// ScannerIdle once the matching Process method has run on the UI thread.
		/// </summary>
		bool _queuedEnabledRequest;
		bool _queuedHilightRequest;

		RegWinPrototype _currentProto;


		string _templateMessageURL;

		/// <summary>
		/// The window picked by a finished drag. It stays null when the drag was cancelled.
		/// </summary>
		Win32Window _queuedWindow;

		Image _currentImage;
		Rectangle _currentRect;
		/// <summary>
		/// Draws the rectangle around the window under the cursor while the user drags.
		/// </summary>
		readonly HilightManager _hilightManager = new HilightManager(Color.Green, true, 10000d);

		/// <summary>
		/// Handles of the top-level visible windows, captured when a drag starts. TrackQueryShow
		/// uses them to climb from the window under the cursor up to its top-level window.
		/// </summary>
		readonly List<IntPtr> _wins = new List<IntPtr>();
		Win32Window _hilightWindow;
		bool _hovering;

		MapInfo _currentMapInfo;
        /// <summary>
        /// _currentMapInfo is the row the Map page edits, and it is also what the radio handlers
        /// and the constant box write into. _queuedMapInfo is the grid selection that has not been
        /// applied yet.
        /// </summary>
        MapInfo _queuedMapInfo;
		#region Init Methods
		/// <summary>
		/// The tab strip is hidden, so pages change only through code such as Next, Back and
		/// SetEnabled.
		/// </summary>
		public AppspaceWizardControl() {
			InitializeComponent();
			uiTab1.ShowTabs = false;
		}

		public bool HideInitialConstants { get; set; }
		public bool RequiresWizardConnectors { get; set; }

		public RenneVo.Extensibility.IAsset XModelAsset { get; private set; }

		/// <summary>
		/// Picks the wizard and standard prototypes, makes this control the global connector
		/// manager, and starts a NEW session. The model's URL is copied from the asset, because the
		/// XML it is deserialized from does not carry it.
		/// </summary>
		public void InitCreate(RenneVo.Extensibility.IAsset xModelAsset) {
			InstalledPrototypes = RegWinPrototype.GetInstalledRegWinPrototypes();
			foreach (RegWinPrototype rp in InstalledPrototypes) {
				if (rp.IsWizard) {
					WizardProto = rp;
				} else if (rp.IsStandard) {
					StandardProto = rp;
				}
			}
			XModelAsset = xModelAsset;
			GlobalConnector.Manager = this;
			XModel xmodel = Serializers.XModelSerializer.DeserializeFromString(xModelAsset.XML);
			xmodel.URL = xModelAsset.URL;
			InitWindowAndElements("NEW", null, xmodel);
		}
		/// <summary>
		/// The model asset is found through the URI on the first mapping of the first RegWin, so
		/// the saved appspace has to contain at least one of each. The appspace XML is deserialized
		/// a second time for InitWindowAndElements.
		/// </summary>
		public void InitUpdate(RenneVo.Extensibility.IAsset appspaceAsset, RenneVo.Extensibility.IXModelFileProvider provider) {
			GlobalConnector.Manager = this;
			Appspace appspace = Serializers.AppspaceSerializer.DeserializeFromString(appspaceAsset.XML);
			XModelAsset = provider.Open(appspace.RegWins[0].Mappings[0].URI);
			XModel xmodel = Serializers.XModelSerializer.DeserializeFromString(XModelAsset.XML);
			xmodel.URL = XModelAsset.URL;
			InitWindowAndElements("EDIT", Serializers.AppspaceSerializer.DeserializeFromString(appspaceAsset.XML), xmodel);
		}


		string Command { get; set; }

		#endregion


		#region Radio buttons

		XModel CurrentXModel {
			get {
				return _currentXModel;
			}
			// Setting the model clears only the editable list. _currentMapInfosAll is left as it
			// is.
			set {
				_currentMapInfosEditable.Clear();
				_currentXModel = value;
			}
		}

		/// <summary>
		/// Each radio handler underlines its own label and shows the matching page of the hidden
		/// inner tab. When checked, it writes its type into _currentMapInfo, so _currentMapInfo
		/// must already be set before any radio changes. The grid refresh then redraws the row with
		/// its new type.
		/// </summary>
		private void radioScreenField_CheckChanged(object sender, EventArgs e) {
			if (radioScreenField.Checked) {
				pathSelectorControl1.Font = new Font(pathSelectorControl1.Font, FontStyle.Underline);
				uiTabMap.Visible = true;
				uiTabPageScreenField.Selected = radioScreenField.Checked;
				_currentMapInfo.MapType = MapInfo.MapTypes.ScreenField;
                gridEXMap.Refresh();
			} else {
				pathSelectorControl1.Font = new Font(pathSelectorControl1.Font, FontStyle.Regular);
			}
		}

		private void radioConstant_CheckedChanged(object sender, EventArgs e) {
			if (radioConstant.Checked) {
				radioConstant.Font = new Font("Tahoma", 8, FontStyle.Underline);
				uiTabMap.Visible = true;
				uiTabPageConstant.Selected = radioConstant.Checked;
				_currentMapInfo.MapType = MapInfo.MapTypes.Constant;
                gridEXMap.Refresh();
			} else {
				radioConstant.Font = new Font("Tahoma", 8, FontStyle.Regular);
			}
		}

		private void radioNoMapping_CheckedChanged(object sender, EventArgs e) {
			if (radioNoMapping.Checked) {
				radioNoMapping.Font = new Font("Tahoma", 8, FontStyle.Underline);
				uiTabMap.Visible = true;
				uiTabPageNone.Selected = radioNoMapping.Checked;
				_currentMapInfo.MapType = MapInfo.MapTypes.NoMapping;
                gridEXMap.Refresh();
			} else {
				radioNoMapping.Font = new Font("Tahoma", 8, FontStyle.Regular);
			}
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Pages map to 0 = Working, 1 = Window, 2 = Map, 3 = Save. Any other state gives -1.
		/// </summary>
		public int Step {
			get {
				if (uiTabPageWorking.Selected) {
					return 0;
				}
				if (uiTabPageWindow.Selected) {
					return 1;
				}
				if (uiTabPageMap.Selected) {
					return 2;
				}
				if (uiTabPageSave.Selected) {
					return 3;
				}
				return -1;
			}
		}

		/// <summary>
		/// The strings are created on first use, and InitWindowAndElements pulls every label from
		/// them.
		/// </summary>
		public IAppspaceWizardStrings Strings {
			get {
				if (_strings == null) {
					_strings = AppspaceWizardStrings.CreateDefault();
				}
				return _strings;
			}
		}

		public bool IsBackEnabled {
			get {
				return Step != 0;
			}
		}

		/// <summary>
		/// Window needs a captured thumbnail. Map also needs at least one editable row with a type
		/// other than none. Save needs both the screen and application boxes to hold text. The
		/// Working page never enables Next.
		/// </summary>
		public bool IsNextEnabled {
			get {
				if (uiTabPageWindow.Selected) {
					return _currentImage != null;
				} else if (uiTabPageMap.Selected) {
					return _currentImage != null && IsMinimallyMapped();
				} else if (uiTabPageSave.Selected) {
					return (!(string.IsNullOrEmpty(editBoxID.Text) || string.IsNullOrEmpty(editBoxApplication.Text)));
				}

				return false;
			}
		}
		
		/// <summary>
		/// Unlike Next, this returns true on every page whose check passes, the Working page
		/// included.
		/// </summary>
		public bool IsFinishEnabled {
			get {
				if (uiTabPageWindow.Selected && _currentImage == null) {
					return false;
				}

				if (uiTabPageMap.Selected && !(_currentImage != null && IsMinimallyMapped())) {
					return false;
				}

				if (uiTabPageSave.Selected) {
					if ((string.IsNullOrEmpty(editBoxID.Text) || string.IsNullOrEmpty(editBoxApplication.Text))) {
						return false;
					}
				}
				
				return true;
			}
		}

		/// <summary>
		/// Returns early until a RegWin exists, since the timer and UI events can call it before
		/// setup is done.
		/// </summary>
		void SetEnabled() {
			if (_currentRegWin == null) {
				return;//still not set up, so just return
			}

			lock (this) {
				bool regWinIsAvailable = _currentRegWin.IsAvailable;
				
				// The window check turns green when the window is available, or when its scan
				// message mentions Titlebar or Regex. The titlebar check turns green only when the
				// window is available. The not-found label shows only when none of the three
				// holds.
				pictureBoxWindowAvailable.Image = (regWinIsAvailable ||
					_currentRegWin.ScanMessageContains("Titlebar") || 
					_currentRegWin.ScanMessageContains("Regex")) ? Resources.greencheck : Resources.redx;
					
				pictureBoxTitlebarTextAvail.Image = (regWinIsAvailable) ? Resources.greencheck : Resources.redx;
				lblWindowMessage.Visible = !regWinIsAvailable &&
					!_currentRegWin.ScanMessageContains("Titlebar") &&
					!_currentRegWin.ScanMessageContains("Regex");
				uiTabMap.Enabled = regWinIsAvailable;
				panelRadios.Enabled = regWinIsAvailable;

				// Rechecks every editable row against the current window so that the grid images
				// in LoadingRow come out up to date.
				foreach (MapInfo mapInfo in _currentMapInfosEditable) {
					mapInfo.CheckAvailability(_currentRegWin);
				}
				gridEXMap.Refresh();

				screenFieldControl1.Enabled = regWinIsAvailable;
				screenFieldControl1.SetEnabledState();
			}

			// The first call after a load moves the wizard from the Working page to the Window
			// page.
			if (uiTabPageWorking.Selected) {
				uiTabPageWindow.Selected = true;
			}

			FireButtonEnabledChanged();
		}

		bool IsMinimallyMapped() {
			foreach (MapInfo mapInfo in _currentMapInfosEditable) {
				if (mapInfo.MapType != MapInfo.MapTypes.NoMapping) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Linear search by element ID. It returns null when no editable row matches, which is the
		/// case for hidden elements.
		/// </summary>
		MapInfo GetMapInfoByID(string id) {
			foreach (MapInfo mapInfo in _currentMapInfosEditable) {
				if (mapInfo.Element.ID == id) {
					return mapInfo;
				}
			}

			return null;
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Sets every label from Strings, then builds the rows. NEW starts from an empty appspace
		/// and waits for a window drop. EDIT restores the window identity, mappings, image and
		/// markers from the saved appspace. DoEvents lets the loading text paint before the slower
		/// work begins.
		/// </summary>
		private void InitWindowAndElements(string command, Appspace appspace, XModel xmodel) {
			uiTabPageWorking.Selected = true;
			lblWorking.Text = Strings.LoadingLabel;

			lblDescription.Text = Strings.DescriptionLabel;
			lblAction.Text = Strings.ScreenLabel;
			lblApplication.Text = Strings.ApplicationLabel;
			radioConstant.Text = Strings.ConstantLabel;
			radioScreenField.Text = Strings.DragToFieldLabel;
			radioNoMapping.Text = Strings.NoneLabel;
			lblConstantValue.Text = Strings.ConstantLabel;
			lblWindowMessage.Text = Strings.TargetWindowNotFoundLabel;
			lblNoMapping.Text = Strings.NoMappingLabel;
			lblTemplate.Text = Strings.TemplateLabel;
			lblWindow.Text = Strings.WindowLabel;
			lblTitlebarText.Text = Strings.TitlebarTextLabel;
			lblAnalyzing.Text = Strings.AnalyzingLabel;

			pathSelectorControl1.FieldLabel = Strings.CrosshairFieldLabel;
			pathSelectorControl1.FieldTooltip = Strings.CrosshairFieldTooltip;
			pathSelectorControl1.ZoneLabel = Strings.CrosshairZoneLabel;
			pathSelectorControl1.ZoneTooltip = Strings.CrosshairZoneTooltip;
			pathSelectorControl1.WaitingLabel = Strings.WaitingLabel;

			screenFieldControl1.ConnectorLabel = Strings.ConnectorLabel;
			screenFieldControl1.ExtractLabel = Strings.ExtractLabel;
			screenFieldControl1.PasteLabel = Strings.PasteLabel;
			screenFieldControl1.HilightLabel = Strings.HilightLabel;
			screenFieldControl1.TypeLabel = Strings.TypeLabel;
			screenFieldControl1.ParametersLabel = Strings.ParameterLabel;
			screenFieldControl1.TestLabel = Strings.TestLabel;

			Application.DoEvents();

			Command = command;

			CurrentXModel = xmodel;
			
			if (Command == "NEW") {
				pictureBox1.Image = null;
				
				// Every element goes into the full list. An element with an initial constant
				// starts as a constant row, and only elements that are not hidden go into the
				// editable list.
				foreach (XModelElement element in CurrentXModel.XModelElements) {
					MapInfo mapInfo = new MapInfo(element);
					_currentMapInfosAll.Add(mapInfo);
					if (element.HasInitialConstant) {
						mapInfo.MapType = MapInfo.MapTypes.Constant;
						mapInfo.Constant = element.InitialConstant;
					}
					if (!mapInfo.Element.HideFromWizard) {
						_currentMapInfosEditable.Add(mapInfo);
					}
				}
				
				_currentAppspace = new Appspace();
				_currentRegWin = new RegWin();
				_currentAppspace.RegWins.Add(_currentRegWin);
				
				hilighterDragControlWindow.Visible = true;
				panelWindowDetails.Visible = false;
				
				// The null check keeps a second Init call on the same control from adding a second
				// timer and a second Elapsed handler.
				if (_scanTimer == null) {
					_scanTimer = new System.Timers.Timer(100);
					_scanTimer.Elapsed += ScanTimerElapsedHandler;
					_scanTimer.AutoReset = false;
					_scanTimer.Start();
				}
				
				editBoxDescription.Text = Strings.DescriptionDefaultValue;
                
            } else if (Command == "EDIT") {
				// Appspaces not made by the wizard are refused. The return comes before the event
				// hookups at the end, so the child controls stay uninitialized.
				if (!appspace.IsWizard) {
					MessageBox.Show(Strings.CannotRoundtripMessage, Strings.CannotRoundtripTitle);
					return;
				}
                
                CurrentXModel = xmodel;
				
				foreach (XModelElement element in CurrentXModel.XModelElements) {
					MapInfo mapInfo = new MapInfo(element);
					_currentMapInfosAll.Add(mapInfo);
					if (element.HasInitialConstant) {
						mapInfo.MapType = MapInfo.MapTypes.Constant;
						mapInfo.Constant = element.InitialConstant;
					}
					if (!mapInfo.Element.HideFromWizard) {
						_currentMapInfosEditable.Add(mapInfo);
					}
				}
				
				SetConnectors(appspace.Connectors, null);
				
				// Saved bindings are matched back to editable rows by element ID. A snippet
				// binding restores path, role, connector and parameters from the snippet keyed by
				// that ID. A constant binding restores the value, and bindings for hidden elements
				// are skipped.
				foreach (MappingElement mappingElement in appspace.RegWins[0].Mappings[0].MappingElements) {
					MapInfo mapInfo = GetMapInfoByID(mappingElement.ID);
					if (mapInfo != null) {
						if (mappingElement.IsBoundToSnippet) {
							Snippet snippet = appspace.RegWins[0].Snippets.GetByKey(mapInfo.Element.ID);
							mapInfo.MapType = MapInfo.MapTypes.ScreenField;
							mapInfo.Path = snippet.Path;
							mapInfo.Role = snippet.Role;
							mapInfo.Connector = snippet.Connector;
							mapInfo.ConnectorParameters = snippet.ConnectorParameters;
						} else if (mappingElement.IsBoundToConstant) {
							mapInfo.MapType = MapInfo.MapTypes.Constant;
							mapInfo.Constant = mappingElement.GetConstant().Value;
						}
					}
				}
				
				_currentImage = Utility.ImageFromByteArray(appspace.ImageBytes);
				
				_currentAppspace = new Appspace();
                _currentAppspace.TemplateMessage = appspace.TemplateMessage;
                _currentAppspace.TemplateMessageURL = appspace.TemplateMessageURL;
                _currentAppspace.ID = appspace.ID;
                _currentAppspace.Namespace = appspace.Namespace;
				
				_currentRegWin = new RegWin();
				_currentAppspace.RegWins.Add(_currentRegWin);
				_currentRegWin.ProcessName = appspace.RegWins[0].ProcessName;
				_currentRegWin.ProcessNameIncludesRegex = appspace.RegWins[0].ProcessNameIncludesRegex;
				_currentRegWin.ClassName = appspace.RegWins[0].ClassName;
				_currentRegWin.ClassNameIncludesRegex = appspace.RegWins[0].ClassNameIncludesRegex;
				_currentRegWin.TitleBarText = appspace.RegWins[0].TitleBarText;
				_currentRegWin.TitleBarIncludesRegex = appspace.RegWins[0].TitleBarIncludesRegex;
				_currentRegWin.MagicButtonConfig = (MagicButtonConfig)appspace.RegWins[0].MagicButtonConfig.Clone();

                editBoxTitlebarText.Text = DecodeRegex(appspace.RegWins[0].TitleBarText, appspace.RegWins[0].TitleBarIncludesRegex);
                editBoxID.Text = appspace.RegWins[0].ID;
                editBoxApplication.Text = appspace.RegWins[0].Application;
                editBoxTemplate.Text = appspace.WizardTemplate;
                editBoxDescription.Text = appspace.Description;

                this.editBoxProcessName.Text = "Process: " + appspace.RegWins[0].ProcessName + ", Class: " + appspace.RegWins[0].ClassName;
                SetTemplateMessage(_currentAppspace.TemplateMessage, _currentAppspace.TemplateMessageURL);
                cmbCondition.SelectedValue = appspace.RegWins[0].WizardCondition;

				// Markers named "<elementID>Marker" are left out because Finish rebuilds them from
				// the mapped fields. Every other marker is copied and typed as a RegWin condition.
				foreach (Marker marker in appspace.RegWins[0].Markers) {
					if (!IsStandardMarkerID(marker.ID)) {
						_currentRegWin.Markers.Add(new Marker(marker.ID, marker.Description, marker.Path, marker.Role, marker.NodeValidator, MarkerTypes.ConditionForRegWin, marker.Skip, marker.AllowCaching));
					}
				}
				
				// The scan runs before the anchors are read and before Window is checked, so both
				// see the current state of the target.
				_currentRegWin.Scan();
				
				IAnchor defaultAnchor = GetDefaultAnchor();
				IAnchor[] allAnchors = GetAllAnchors();
				pathSelectorControl1.SetAnchorData(allAnchors, defaultAnchor);

				if (_currentRegWin.Window != null) {
					_currentRegWin.BringToFront();
				} else {
					this.lblWindowMessage.Visible = true;
				}
				
				pictureBox1.Image = _currentImage;
				
				hilighterDragControlWindow.Visible = false;
				panelWindowDetails.Visible = true;
				
				if (_scanTimer == null) {
					this._scanTimer = new System.Timers.Timer(100);
					this._scanTimer.Elapsed += this.ScanTimerElapsedHandler;
					this._scanTimer.AutoReset = false;
					this._scanTimer.Start();
				}
			} else {
				throw new Exception("Error, unknown command");
			}

            // This code is shared by both commands, so the child controls work against the RegWin
            // that was built above. The Map page starts on the none view.
            screenFieldControl1.HilightRequested += ScreenFieldControl_HilightRequested;
			screenFieldControl1.Init(_currentRegWin);
			pathSelectorControl1.Init(_currentRegWin);
			
			uiTabPageNone.Selected = true;
		}

		/// <summary>
		/// The main anchor comes first when there is one, and the root anchor of the window is
		/// always last.
		/// </summary>
		IAnchor[] GetAllAnchors() {
			IAnchor anchor = GetMainAnchor();
			if (anchor == null ) {
				return new IAnchor[] { _currentRegWin.GetRootAnchor()};
			}
			return new IAnchor[] { anchor, _currentRegWin.GetRootAnchor() };
		}

		IAnchor GetDefaultAnchor() {
			IAnchor mainAnchor = GetMainAnchor();
			return mainAnchor ?? _currentRegWin.GetRootAnchor();
		}

		/// <summary>
		/// A PageAnchor marker takes priority over a MainAnchor marker. With no markers at all the
		/// result is null, and callers fall back to the root anchor.
		/// </summary>
		IAnchor GetMainAnchor() {
			if (_currentRegWin.Markers.Count == 0) {
				return null;
			}

			if (_currentRegWin.Markers.ContainsKey("PageAnchor")) {
				return _currentRegWin.Markers["PageAnchor"];
			}

			if (_currentRegWin.Markers.ContainsKey("MainAnchor")) {
				return _currentRegWin.Markers["MainAnchor"];
			}
			
			return null;
		}

		/// <summary>
		/// Example: an editable element with ID "Name" makes "NameMarker" a standard marker ID.
		/// </summary>
		bool IsStandardMarkerID(string markerID) {
			foreach (MapInfo mapInfo in _currentMapInfosEditable) {
				if (mapInfo.Element.ID + "Marker" == markerID) {
					return true;
				}
			}
			
			return false;
		}

        void ScreenFieldControl_HilightRequested(object sender, EventArgs e) {
            _queuedHilightRequest = true;
        }
		#endregion

		#region Scanning
		/// <summary>
		/// This handler runs on a timer thread. The first tick only starts the stopwatch. Later
		/// ticks do a full scan once 1500 ms have passed and the drag control is not busy, and
		/// otherwise drain the queued UI work. A tick that scans does not drain the queues.
		/// </summary>
		void ScanTimerElapsedHandler(object sender, ElapsedEventArgs e) {
			_scanTimer.Stop();

			if (this.FindForm() == null || this.FindForm().IsDisposed) {
				return;
			}
			
			if (!_scanWatch.IsRunning) {
				_scanWatch.Start();				
			} else if (!this.hilighterDragControlWindow.IsBusy && (_scanWatch.ElapsedMilliseconds >= (1000 + 500))) {
				ScannerScan();
				_scanWatch.Reset();
			} else {
				ScannerIdle();
			}
			
			_scanTimer.Start();
		}
		
		void ProcessQueuedEnabledRequest() {
			SetEnabled();
		}

		void ProcessQueuedHilight() {
            screenFieldControl1.Hilight();
		}

        /// <summary>
        /// _currentMapInfo is set before the radios change, because their handlers write the type
        /// back into it. A row whose type is none of the three clears all three radios and hides
        /// the inner tab.
        /// </summary>
        void ProcessQueuedMapInfo() {
            _currentMapInfo = _queuedMapInfo;
            pathSelectorControl1.SetPath(_currentMapInfo.Path, _currentMapInfo.Role, false);
            screenFieldControl1.SetMapInfo(_currentMapInfo, _currentConnectors);
            switch (_currentMapInfo.MapType) {
                case MapInfo.MapTypes.ScreenField:
                    this.editBoxConstant.Text = null;
                    radioScreenField.Checked = true;
                    screenFieldControl1.Hilight();
                    break;

                case MapInfo.MapTypes.Constant:
                    this.editBoxConstant.Text = _currentMapInfo.Constant;
                    radioConstant.Checked = true;
                    break;

                case MapInfo.MapTypes.NoMapping:
                    this.editBoxConstant.Text = null;
                    radioNoMapping.Checked = true;
                    break;

                default:
                    radioNoMapping.Checked = false;
                    radioScreenField.Checked = false;
                    radioConstant.Checked = false;
                    uiTabMap.Visible = false;
                    break;
            }
        }

		/// <summary>
		/// Runs on the UI thread after a drop. It brings the window up, waits up to 2000 ms for it
		/// to go idle, and resets all rows, because mappings made for another window do not carry
		/// over.
		/// </summary>
		void ProcessQueuedWindow() {
			if ((_queuedWindow == null) || (_queuedWindow.HWnd == IntPtr.Zero)) {
				return;
			}

			_queuedWindow.BringWindowToTop();
			_queuedWindow.WaitForInputIdle(2000);
			pictureBox1.Image = null;
			lblAnalyzing.Visible = true;
			editBoxTemplate.Text = null;
			editBoxProcessName.Text = null;
			editBoxTitlebarText.Text = null;

			Cursor.Current = Cursors.WaitCursor;
			
			Application.DoEvents();

			_currentProto = null;
			
			DisconnectMapInfos();

			// Each specific prototype, meaning neither standard nor wizard, is cloned and scanned.
			// The first one whose live window has the same handle as the dropped window supplies
			// process, class, button config, connectors and markers. The title is always taken
			// from the dropped window as plain text.
			foreach (RegWinPrototype regWinPrototype in InstalledPrototypes) {
				if (!regWinPrototype.IsStandard && !regWinPrototype.IsWizard) {
					RegWin regWin = (RegWin)regWinPrototype.Appspace.RegWins[0].Clone();
					regWin.Scan();

					if (regWin.IsAvailable) {
						if ((IntPtr)regWin.Window.HWnd == _queuedWindow.HWnd) {
							_currentProto = regWinPrototype;
							
							_currentRegWin.ClearInstanceCaches();

							_currentRegWin.ProcessName = regWin.ProcessName;
							_currentRegWin.ProcessNameIncludesRegex = regWin.ProcessNameIncludesRegex;
							_currentRegWin.ClassName = regWin.ClassName;
							_currentRegWin.ClassNameIncludesRegex = regWin.ClassNameIncludesRegex;
							_currentRegWin.TitleBarText = _queuedWindow.Text;
							_currentRegWin.TitleBarIncludesRegex = false;
							_currentRegWin.MagicButtonConfig = (MagicButtonConfig)regWin.MagicButtonConfig.Clone();
                            
                            SetTemplateMessage(regWinPrototype.Appspace.TemplateMessage, regWinPrototype.Appspace.TemplateMessageURL);
							
                            SetConnectors(regWinPrototype.Appspace.Connectors, (WizardProto == null) ? null : WizardProto.Appspace.Connectors);

							_currentRegWin.Markers.Clear();
							foreach (Marker marker in regWin.Markers) {
								_currentRegWin.Markers.Add((Marker)marker.Clone());
							}
							break;
						}
					}
				}
			}

			// With no matching prototype, the standard one is used, and the identity comes
			// straight from the dropped window with no regex and no markers. If there is no
			// standard prototype either, an exception is thrown.
			if (_currentProto == null) {
				if (StandardProto == null) {
					throw new Exception("No Standard template was found");
				}

                this.lblTemplateMessage.Visible = false;
                this.lnkTemplateMessageURL.Visible = false;

				_currentProto = StandardProto;
				_currentRegWin.ProcessName = _queuedWindow.ProcessName;
				_currentRegWin.ProcessNameIncludesRegex = false;
				_currentRegWin.ClassName = _queuedWindow.ClassName;
				_currentRegWin.ClassNameIncludesRegex = false;
				_currentRegWin.TitleBarText = _queuedWindow.Text;
				_currentRegWin.TitleBarIncludesRegex = false;

				_currentRegWin.Markers.Clear();

				SetConnectors(StandardProto.Appspace.Connectors, (WizardProto == null) ? null : WizardProto.Appspace.Connectors);
			}

			editBoxTemplate.Text = _currentProto.Caption;
			editBoxTitlebarText.Text = _currentRegWin.TitleBarText;
			editBoxProcessName.Text = "Process: " + _currentRegWin.ProcessName + ", Class: " + _currentRegWin.ClassName;
			
			_currentRegWin.Scan();

			// The thumbnail fits inside the picture box. A 64-bit target is watermarked unless
			// IsIE10bit64 reports true, and the drawing changes the image in place.
			_currentImage = GetThumbNail(_queuedWindow.WindowAsBitmap);

			if (_currentRegWin.Is64Bit(true)) {
				if (!_currentRegWin.IsIE10bit64()) {
					AddWatermark("64 \r\nBIT", _currentImage);
				}
			}

			pictureBox1.Image = _currentImage;

			hilighterDragControlWindow.Visible = false;
			panelWindowDetails.Visible = true;

			IAnchor defaultAnchor = GetDefaultAnchor();
			IAnchor[] allAnchors = GetAllAnchors();

			pathSelectorControl1.SetAnchorData(allAnchors, defaultAnchor);

			SetEnabled();

			if (this.FindForm() != null) {
				this.FindForm().Activate();
			}

			lblAnalyzing.Visible = false;
			Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// A URL shows the message as a link and stores the URL for the click handler. A message
        /// without a URL shows as plain blue text. With neither, both are hidden.
        /// </summary>
        void SetTemplateMessage(string templateMessage, string templateMessageURL) {
            if (!string.IsNullOrEmpty(templateMessageURL)) {
                this.lnkTemplateMessageURL.Visible = true;
                this.lnkTemplateMessageURL.Text = templateMessage;
                this.lblTemplateMessage.Visible = false;
                this._templateMessageURL = templateMessageURL;
            } else if (!string.IsNullOrEmpty(templateMessage)) {
                this.lblTemplateMessage.Visible = true;
                this.lblTemplateMessage.Text = templateMessage;
                this.lnkTemplateMessageURL.Visible = false;
            } else {
                this.lblTemplateMessage.Visible = false;
                this.lnkTemplateMessageURL.Visible = false;
            }
        }

        /// <summary>
        /// Draws the text in opaque red, 18 px Arial, centred on the middle of the image. It draws
        /// onto the bitmap passed in and returns that same bitmap.
        /// </summary>
        public Image AddWatermark(string watermarkText, Image bitmap) {
            const int FONT_SIZE = 18;
            

			const string FONT_FAMILY = "Arial";
            const FontStyle FONT_STYLE = System.Drawing.FontStyle.Regular;
            Font watermarkFont = new Font(FONT_FAMILY, FONT_SIZE, FONT_STYLE, GraphicsUnit.Pixel);
			Color color = Color.FromArgb(255, 255, 0, 0);

			Point origin = new Point(bitmap.Width / 2, bitmap.Height / 2);
			SolidBrush brush = new SolidBrush(color);
			Graphics g = Graphics.FromImage(bitmap);
			
			StringFormat stringFormat = new StringFormat();
			
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			g.DrawString(watermarkText, watermarkFont, brush, origin, stringFormat);
			g.Dispose();

			MemoryStream ms = new MemoryStream();
			bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
			ms.Dispose();
			return bitmap;
		}
	
		/// <summary>
		/// Each row goes back to its element's initial constant, or to none, and loses its
		/// connector and path. The grid source is set to null and then back so the grid rebinds.
		/// The first row becomes current.
		/// </summary>
		void DisconnectMapInfos() {
			foreach (MapInfo mapInfo in _currentMapInfosEditable) {
				if (mapInfo.Element.HasInitialConstant) {
					mapInfo.MapType = MapInfo.MapTypes.Constant;
					mapInfo.Constant = mapInfo.Element.InitialConstant;
				} else {
					mapInfo.MapType = MapInfo.MapTypes.NoMapping;
				}
				mapInfo.Connector = null;
				mapInfo.Path = null;
			}
			
			gridEXMap.DataSource = null;
			gridEXMap.DataSource = _currentMapInfosEditable;
			if (gridEXMap.RowCount > 0) {
				gridEXMap.Row = 0;
				_currentMapInfo = _currentMapInfosEditable[0];
			}
		}

		/// <summary>
		/// A new collection is built each time. The wizard prototype's connectors are appended only
		/// when RequiresWizardConnectors is set, and every connector in the result is compiled.
		/// </summary>
		void SetConnectors(ConnectorCollection connectors, ConnectorCollection wizardConnectors) {
			_currentConnectors = new ConnectorCollection();

			foreach (Connector connector in connectors) {
				_currentConnectors.Add(connector);
			}

			if (wizardConnectors != null && RequiresWizardConnectors) {
				foreach (Connector connector in wizardConnectors) {
					_currentConnectors.Add(connector);
				}
			}
			
			foreach (Connector connector in _currentConnectors) {
				connector.Compile();
			}
		}

		/// <summary>
		/// Returns at once when nothing is queued, so idle ticks cost no cross-thread call. Invoke
		/// blocks the timer thread while the queue is handled on the UI thread. The order is
		/// window, then row, then enable, then highlight, so a new window's rows exist before a row
		/// is loaded.
		/// </summary>
		void ScannerIdle() {
			if (_queuedWindow == null && _queuedMapInfo == null && !_queuedEnabledRequest && !_queuedHilightRequest) {
				return;
			}
			
			if (this.InvokeRequired) {
				this.Invoke(new MethodInvoker(ScannerIdle));
				return;
			}
			
			if (_queuedWindow != null) {
				ProcessQueuedWindow();
				_queuedWindow = null;
			}
			
			if (_queuedMapInfo != null) {
				ProcessQueuedMapInfo();
                _queuedMapInfo = null;
            }
			
			if (_queuedEnabledRequest) {
				ProcessQueuedEnabledRequest();
				_queuedEnabledRequest = false;
			}

			if (_queuedHilightRequest) {
				ProcessQueuedHilight();
				_queuedHilightRequest = false;
			}
		}

		/// <summary>
		/// Rescans the window and rechecks rows under the same lock as SetEnabled. The loop stops
		/// at the first row that reports true.
		/// </summary>
		void ScannerScan() {
			lock (this) {
				RegWinScanResult rvr = _currentRegWin.Scan();
				bool scanResult = false;
				foreach (MapInfo mapInfo in _currentMapInfosAll) {
					scanResult = mapInfo.CheckAvailability(_currentRegWin);
					if (scanResult) {
						break;
					}
				}
                // An enable pass is queued only when the window was found or lost, or when some
                // row reported true. Otherwise the UI is left alone.
                if ((rvr != RegWinScanResult.Lost && rvr != RegWinScanResult.Found && !scanResult)) {
                    return;
                }


				_queuedEnabledRequest = true;
			}
		}

		/// <summary>
		/// "(?#regex)" is an inline comment in .NET regex syntax, so a title with this prefix is
		/// still a valid pattern. The prefix check ignores case.
		/// </summary>
		bool IsNativeRegex(string s) {
			return s != null && s.ToLower().StartsWith("(?#regex)");
		}

		bool IsWildcard(string s) {
			return s != null && !IsNativeRegex(s) && s.Contains("*");
		}

        /// <summary>
        /// Reverses EncodeTitlebarText. Example: "^Report.*$" loses the first and last characters
        /// to give "Report.*", is unescaped, and ".*" becomes "*", giving "Report*". Native regex
        /// titles and non-regex titles come back unchanged.
        /// </summary>
        string DecodeRegex(string titleBarText, bool isRegex) {
			if (isRegex) {
				if (IsNativeRegex(titleBarText)) {
					return titleBarText;
				}

				string s = titleBarText;
				s = s.Substring(1);
                s = s.Substring(0, s.Length - 1);
                s = Regex.Unescape(s);
                s = s.Replace(".*", "*");
				return s;
			}
			return titleBarText;
		}

		/// <summary>
		/// A cancelled drag, or a drop with nothing highlighted, plays a sound and restores the
		/// previous picture. The drag control is shown again only if no window was captured yet.
		/// The drop itself is only queued, and the next idle tick processes it.
		/// </summary>
		private void hilighterDragControlWindow_TrackComplete(object sender, EventArgs e) {
			_hilightManager.Hide();

			if (hilighterDragControlWindow.DragCancelled || (_hilightWindow == null)) {
				SoundManager.Current.PlayDoink();
				hilighterDragControlWindow.Visible = (_currentImage == null);
				pictureBox1.Image = _currentImage;
				_hilightWindow = null;
			}

			_queuedWindow = _hilightWindow;
			_hovering = false;
			_hilightWindow = null;
			_currentRect = Rectangle.Empty;

		}

		/// <summary>
		/// Scales the longer side to the picture box and keeps the aspect ratio. Example: an
		/// 800x600 image in a 162x162 box uses ratio 0.2025, so the height becomes (int)121.5 = 121
		/// and the result is 162x121.
		/// </summary>
		Image GetThumbNail(Image img) {
			double iWidth = pictureBox1.Width;
			double iHeight = pictureBox1.Height;
			double width = img.Width;
			double height = img.Height;

			if (width > height) {
				double resizeRatio = iWidth / width; 
				iHeight = (int)(height * resizeRatio);
			} else {
				double resizeRatio = iHeight / height; 
				iWidth = (int)(width * resizeRatio);
			}

			Bitmap thumbNailBMP = new Bitmap((int)iWidth, (int)iHeight, img.PixelFormat);

			Graphics thumbNailGraphic = Graphics.FromImage(thumbNailBMP);

			thumbNailGraphic.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			thumbNailGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			thumbNailGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			Rectangle imageRectangle = new Rectangle(0, 0, (int)iWidth, (int)iHeight);
			thumbNailGraphic.DrawImage(img, imageRectangle);

			return thumbNailBMP;
		}

		public event EventHandler ButtonEnabledChanged;
		#endregion

		/// <summary>
		/// Points over this control are ignored. The window under the cursor is walked up its
		/// parent chain, at most 100 steps, until it reaches a handle captured at drag start. The
		/// highlight moves only when the accessible rectangle is non-empty and has changed.
		/// </summary>
		private void hilighterDragControlWindow_TrackQueryShow(object sender, CancelEventArgs e) {
			if (!Utility.IsPointOverWindow(this.Handle, Cursor.Position.X, Cursor.Position.Y, true)) {
				Win32Window w = new Win32Window(Utility.WindowFromPoint(Cursor.Position));
				for (int i = 0; i < 100; i++) {
					if (w != null && !w.IsNull) { 
						if (_wins.Contains(w.HWnd)) {
							break;
						}
						w = w.Parent;
					}
				}

				if (w != null && !ReferenceEquals(w, _hilightWindow)) {
					AccessibleObject.IAccessibleObject ao = AccessibleObject.GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(w.HWnd);
					if (ao != null) {
						if (ao.accLocation.HasValue) {
							if (ao.accLocation.Value != Rectangle.Empty) {
								Rectangle r = ao.accLocation.Value;
								if (r != _currentRect) {
									_hilightManager.Hilight(r);
									_hilightWindow = w;
									_currentRect = r;
								}
							}
						}
					}
				}
			}
			// Cancel is set on every call, whatever the highlight logic did.
			e.Cancel = true;
		}

		/// <summary>
		/// The drag control hides itself first. DoEvents lets that repaint before the window scan,
		/// so the list of top-level windows is taken from the current screen state.
		/// </summary>
		private void hilighterDragControlWindow_TrackStarted(object sender, EventArgs e) {
			hilighterDragControlWindow.Visible = false;
			Application.DoEvents();
			_wins.Clear();
			foreach (Win32Window w in new Win32WindowScan().ScanForTopLevelVisibleWindows()) {
				_wins.Add(w.HWnd);
			}
		}

		private void uiTab1_SelectedTabChanged(object sender, Janus.Windows.UI.Tab.TabEventArgs e) {
			if (e.Page == uiTabPageMap) {
				gridEXMap.DataSource = _currentMapInfosEditable;
				gridEXMap.Focus();
            } else if (e.Page == this.uiTabPageSave) {
                this.editBoxApplication.Focus();
            } else if (e.Page == uiTabPageWindow) {
				this.toolTip1.ToolTipTitle = Strings.PatternToolTipHeading;
				this.toolTip1.SetToolTip(this.lblPatternHelp, Strings.PatternToolTipText);
			}
		}

		/// <summary>
		/// The drag control lies on top of the picture, so moving onto it also raises MouseLeave.
		/// The bounds check keeps the brightened image until the cursor has really left the
		/// picture.
		/// </summary>
		private void pictureBox1_MouseLeave(object sender, EventArgs e) {
			if (_hovering) {
				if (!this.RectangleToScreen(this.pictureBox1.Bounds).Contains(Cursor.Position)) {
					_hovering = false;
					this.pictureBox1.Image = _currentImage;
					hilighterDragControlWindow.Visible = false;
				}
			}

		}

		/// <summary>
		/// Hovering over a captured picture brightens it and shows the drag control, so the user
		/// can drop a different window.
		/// </summary>
		private void pictureBox1_MouseHover(object sender, EventArgs e) {
			if (pictureBox1.Image != null && !_hovering) {
				_hovering = true;
				this.pictureBox1.Image = Utility.ChangeBrightness((Bitmap)_currentImage, 60);	
				hilighterDragControlWindow.Visible = true;
			}
		}

		/// <summary>
		/// Example: "Report*" becomes "ReportaSTeRiSK", goes through escaping, then becomes
		/// "Report.*" and finally "^Report.*$". The marker word keeps the asterisk from being
		/// escaped.
		/// </summary>
		string EncodeTitlebarText(string text) {
			text = text.Replace("*", "aSTeRiSK");
			text = Regex.Escape(text);
			text = text.Replace("aSTeRiSK", ".*");
			text = "^" + text + "$";
			return text;
		}

		/// <summary>
		/// A title with "*" but no "(?#regex)" prefix is stored as an anchored regex. A title with
		/// the prefix is stored as typed and flagged as regex. Any other title is stored as plain
		/// text.
		/// </summary>
		private void editBoxTitlebarText_TextChanged(object sender, EventArgs e) {
			string s = editBoxTitlebarText.Text;

			if (IsWildcard(s)) {
				s = EncodeTitlebarText(s);
				_currentRegWin.TitleBarIncludesRegex = true;
				_currentRegWin.TitleBarText = s;
			} else if (IsNativeRegex(s)) {
				_currentRegWin.TitleBarIncludesRegex = true;
				_currentRegWin.TitleBarText = s;
			} else {
				_currentRegWin.TitleBarIncludesRegex = false;
				_currentRegWin.TitleBarText = editBoxTitlebarText.Text;
			}
		}

        /// <summary>
        /// Only queues the selected row. ScannerIdle loads it into the editors on a later tick.
        /// </summary>
        private void gridEXMap_SelectionChanged(object sender, EventArgs e) {
            if (gridEXMap.GetRow() == null) {
                return;
            }
            _queuedMapInfo = (MapInfo)gridEXMap.GetRow().DataRow;

            Application.DoEvents();
        }


		/// <summary>
		/// The radios and the field group are disabled while a new path is applied and extracted.
		/// Checking the screen-field radio marks the current row as a screen field before
		/// SetEnabled rechecks availability.
		/// </summary>
		private void pathSelectorControl1_PathChanged(object sender, EventArgs e) {
			panelRadios.Enabled = false;
			uiGroupBoxScreenField.Enabled = false;
            radioScreenField.Checked = true;
			screenFieldControl1.SetPath(pathSelectorControl1.Path, pathSelectorControl1.Role);
			SetEnabled();
			screenFieldControl1.Extract();
			panelRadios.Enabled = true;
			uiGroupBoxScreenField.Enabled = true;
        }

		/// <summary>
		/// The grid layout must contain columns named "ScanImage" and "Element".
		/// </summary>
		private void gridEXMap_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e) {
			e.Row.Cells["ScanImage"].Image = ((MapInfo)e.Row.DataRow).ScanImage;
			e.Row.Cells["Element"].ToolTipText = ((MapInfo)e.Row.DataRow).Tip;
		}

		private void editBoxConstant_TextChanged(object sender, EventArgs e) {
			if (_currentMapInfo != null) {
				_currentMapInfo.Constant = editBoxConstant.Text;
			}
		}


		#region IAppspaceWizard members


		/// <summary>
		/// NEW builds an asset from a serialized empty appspace and gives it an ID from the encoded
		/// application plus the model ID, with a random suffix. An edit keeps the original ID and
		/// namespace. Both then fill in the description, icon, image, connectors and one cloned
		/// RegWin.
		/// </summary>
		public IAsset Finish(string nspace) {
			Application.DoEvents();
			
			if (Command == "NEW") {
				this.AppspaceAsset = new WizardAppspaceAsset();
				Appspace appspace = new Appspace();
				AppspaceAsset.XML = Serializers.AppspaceSerializer.SerializeToString(appspace);

				this.AppspaceAsset.Appspace.ID = this.MakeIDUnique(Utility.SimpleURLEncode(this.editBoxApplication.Text) + Utility.SimpleURLEncode(CurrentXModel.ID));
				this.AppspaceAsset.Name = this.AppspaceAsset.Appspace.ID + ".appspace";
                this.AppspaceAsset.Appspace.Namespace = nspace;
            } else {
				this.AppspaceAsset = new WizardAppspaceAsset();
				AppspaceAsset.Appspace.RegWins.Clear();
                AppspaceAsset.Appspace.Connectors.Clear();
				AppspaceAsset.Appspace.ID = _currentAppspace.ID;
				this.AppspaceAsset.Name = _currentAppspace.ID + ".appspace";
                this.AppspaceAsset.Appspace.Namespace = _currentAppspace.Namespace;
			}

			// The description is read before the RegWin is built, so the same screen and
			// application text goes into both.
			this.AppspaceAsset.Appspace.Description = UpdateDescription(this.editBoxDescription.Text, this.editBoxApplication.Text, this.editBoxID.Text);
			
			AppspaceAsset.Appspace.IconImage = GetIcon(_currentRegWin.Window);
			AppspaceAsset.Appspace.IsWizard = true;
			AppspaceAsset.Appspace.WizardTemplate = this.editBoxTemplate.Text;
			AppspaceAsset.Appspace.ImageBytes = Utility.ImageToByteArray(this.pictureBox1.Image, System.Drawing.Imaging.ImageFormat.Png);
            AppspaceAsset.Appspace.TemplateMessage = this._currentAppspace.TemplateMessage;
            AppspaceAsset.Appspace.TemplateMessageURL = this._currentAppspace.TemplateMessageURL;
            
			foreach (Connector connector in _currentConnectors) {
				AppspaceAsset.Appspace.Connectors.Add(connector);
			}

			// The RegWin ID is the encoded screen text, and the condition is read from the combo
			// box values "None", "Found" or "Visible".
			RegWin regWin = (RegWin)_currentRegWin.Clone(false);
			regWin.ID = Utility.SimpleURLEncode(this.editBoxID.Text);
			regWin.Application = this.editBoxApplication.Text;
			regWin.WizardCondition = (string)cmbCondition.SelectedValue;
			
			AppspaceAsset.Appspace.RegWins.Add(regWin);
			
			foreach (MapInfo mapInfo in _currentMapInfosEditable) {
				if (mapInfo.MapType == MapInfo.MapTypes.ScreenField) {
					Snippet snippet = new Snippet();
					snippet.ID = mapInfo.Element.ID;
					snippet.Description = mapInfo.Element.Description;
					snippet.Connector = mapInfo.Connector;
					// Parameters are saved only when the connector has default parameters. An
					// empty default list stores null.
					snippet.ConnectorParameters = (mapInfo.Connector.GetDefaultParameters().Length == 0 ? null : mapInfo.ConnectorParameters);
					snippet.Path = mapInfo.Path;
					snippet.Role = mapInfo.Role;
					regWin.Snippets.Add(snippet);
				}
			}
			
			// Every condition except "None" gets one marker per screen-field row, with ID
			// "<elementID>Marker" to match IsStandardMarkerID. "Visible" asks the validator to
			// check visibility as well.
			if (regWin.WizardCondition != "None") {
				foreach (MapInfo mapInfo in _currentMapInfosEditable) {
					if (mapInfo.MapType == MapInfo.MapTypes.ScreenField) {
						Marker marker = new Marker();
						marker.ID = mapInfo.Element.ID + "Marker";
						marker.NodeValidator = mapInfo.GetValidator(_currentRegWin, regWin.WizardCondition == "Visible");
						marker.Path = mapInfo.Path;
						marker.Role = mapInfo.Role;
						regWin.Markers.Add(marker);
					}
				}
			}
			
			Mapping mapping = Mapping.FromXModel(CurrentXModel);
			regWin.Mappings.Add(mapping);
			
			// Bindings cover every element, hidden ones included. Screen fields point at the
			// snippet "<RegWin key>/<elementID>", constants wrap their value, and everything else
			// is bound to none.
			foreach (MapInfo mapInfo in _currentMapInfosAll) {
				MappingElement mappingElement = mapping.GetMappingElementByID(mapInfo.Element.ID);
				if (mapInfo.MapType == MapInfo.MapTypes.ScreenField) {
					mappingElement.Binding = new BindingSnippet(regWin.Key + "/" + mapInfo.Element.ID);
				} else if (mapInfo.MapType == MapInfo.MapTypes.Constant) {
					mappingElement.Binding = new BindingConstant(new ConstantExtractorPastor(mapInfo.Constant));
				} else {
					mappingElement.Binding = new BindingNone();
				}
			}
			
			return AppspaceAsset;
		}

        /// <summary>
        /// Any earlier generated sentence is removed, and a fresh one is put in front. Example:
        /// "Notes." with screen "People" and application "CRM" becomes "Integrates screen People of
        /// CRM.  Notes." The "(?#...)" parts are regex comments in the removal pattern and literal
        /// placeholders in the template.
        /// </summary>
        string UpdateDescription(string s, string application, string screen) {
            s = Regex.Replace(s, @"Integrates screen (?#screen).*? of (?#application).*?\.(  |$)", "");
            s = @"Integrates screen (?#screen).* of (?#application).*\." + "  " + s;
            s = s.Replace(@"(?#screen).*", screen);
            s = s.Replace(@"(?#application).*", application);
            s = s.Replace(@"\.", ".");
           
            return s;
        }

		/// <summary>
		/// Adds a random number from 1000 to 9998, since the upper bound of Next is exclusive.
		/// </summary>
		string MakeIDUnique(string id) {
			Random r = new Random();
			int ri = r.Next(1000, 9999);
			return id + ri;
		}
		
		public RenneVo.Core.AppspaceWizard.AppspaceWizardControl.WizardAppspaceAsset AppspaceAsset { get; private set; }
		#endregion
		
		#region Static Methods
		/// <summary>
		/// Returns null when there is no window or the window has no small icon.
		/// </summary>
		static Bitmap GetIcon(Win32Window w) {
			if (w != null) {
				Icon i = w.GetIcon(IconSize.Small);
				if (i != null) {
					return i.ToBitmap();
				}
			}
			
			return null;
		}
		#endregion
		
		#region IConnectorManager Members

		/// <summary>
		/// The wizard exposes the connectors chosen by SetConnectors. Every method that changes
		/// connectors throws NotSupportedException.
		/// </summary>
		public ConnectorCollection GlobalConnectors {
			get {
				return _currentConnectors;
			}
		}

		public Connector ConnectorImport() {
			throw new NotSupportedException();
		}

		public Connector ConnectorImport(string fileName) {
			throw new NotSupportedException();
		}

		public void ConnectorRemove(Connector c) {
			throw new NotSupportedException();
		}

		public void ConnectorRefresh(Connector connector) {
			throw new NotSupportedException();
		}

		public void ConnectorAdd(Connector connector) {
			throw new NotSupportedException();
		}

		#endregion

		private void gridEXMap_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e) {
			_queuedHilightRequest = true;
		}

		private void editBoxApplication_TextChanged(object sender, EventArgs e) {
			FireButtonEnabledChanged();
		}

		/// <summary>
		/// Tells the host to read the Next, Back and Finish states again.
		/// </summary>
		void FireButtonEnabledChanged() {
			if (ButtonEnabledChanged != null) {
				ButtonEnabledChanged(this, EventArgs.Empty);
			}
		}

		#region IAppspaceWizard Members

		public UserControl GetControl() {
			return this;
		}

		#endregion

		#region IAppspaceWizard Members

		/// <summary>
		/// Moves from Window to Map or from Map to Save when allowed. SetEnabled runs whatever
		/// happened, so the host always gets a fresh button state.
		/// </summary>
		public void Next() {
			if (IsNextEnabled) {
				if (uiTabPageWindow.Selected) {
					uiTabPageMap.Selected = true;
                } else if (uiTabPageMap.Selected) {
                    uiTabPageSave.Selected = true;
                } 
			}
			SetEnabled();
		}

		/// <summary>
		/// Moves from Map to Window or from Save to Map. The Working page has no Back step.
		/// </summary>
		public void Back() {
			if (IsBackEnabled) {
				if (uiTabPageMap.Selected) {
					uiTabPageWindow.Selected = true;
				} else if (uiTabPageSave.Selected) {
					uiTabPageMap.Selected = true;
				} 
			}

			SetEnabled();
		}

		#endregion

		private void gridEXMap_MouseMove(object sender, MouseEventArgs e) {
		}

		private void lblPatternHelp_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// Turning Active off and on again re-arms the tooltip each time the pointer enters.
		/// </summary>
		private void lblPatternHelp_MouseEnter(object sender, EventArgs e) {
			toolTip1.Active = false;
	        toolTip1.Active = true;
		}

        private void lnkTemplateMessageURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Browser.Open(_templateMessageURL);
        }

        private void toolTip2_Popup(object sender, PopupEventArgs e) {
            
        }

		/// <summary>
		/// Keeps either XML text or a deserialized appspace. Reading Appspace deserializes the XML
		/// lazily, or creates a fresh appspace with ID "MyAppspace" when there is no XML. After
		/// that, XML is serialized from that object, so changes made through Appspace show up in
		/// it.
		/// </summary>
		public class WizardAppspaceAsset : RenneVo.Extensibility.IAsset {
			Appspace _appspace;
			string _xml;

			public Appspace Appspace {
				get {
					if (_appspace != null) {
						return _appspace;
					}
					if (string.IsNullOrEmpty(XML)) {
						_appspace = new Appspace();
						_appspace.ID = "MyAppspace";
					} else {
						_appspace = Serializers.AppspaceSerializer.DeserializeFromString(XML);
						_appspace.URL = URL;
						_appspace.ResolveCompatibilityIssues();
					}
					return _appspace;
				}
			}

			public string URL { get; set; }

			public string XML {
				get {
					if (_appspace != null) {
						return Serializers.AppspaceSerializer.SerializeToString(_appspace);
					}
					return _xml;
				}
				// Setting XML drops the cached appspace, so the next read of Appspace parses the
				// new text.
				set {
					_appspace = null;
					_xml = value;
				}
			}

			public string Name { get; set; }

			public bool ReadOnly {
				get {
					return false;
				}
			}
		}
	}
}
