/*
 * Hosts a block-programming editor: a WebView2 page shows the block workspace and the screen and
 * element lists, while this form holds the loaded block, appspace and action assets and carries
 * out the requests that reach it through WebviewInterop. At startup the form creates one instance
 * of every exported BlockBase subclass, sends their definitions to the page, and then opens the
 * file named on the command line or starts a new one. Editing methods change the current appspace
 * (screens, anchors, elements, connectors) or the block configurations, then push the whole
 * appspace back to the page through UpdateAppspaceInWebview. Saving turns the page's generated
 * code into a compiled action and writes the block, appspace and action files side by side,
 * keeping secure values out of the block file. Running saves first, executes the action on a
 * background STA thread and reports each block change back to the page on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Text;
using Janus.Windows.UI.CommandBars;
using RenneVo.Core;
using static RenneVo.Core.ActionEngine;
using RenneVo.Core.Scripting;
using RenneVo.Core.Scripting.Actions;
using static RenneVo.Core.Serializers;
using RenneVo.ScriptEditor;
using RenneVo.AppspaceEditor;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using RenneVo.BlockEditor.Blocks;
using RenneVo.BlockEditor.Interop;
using RenneVo.BlockEditor.ScreenDialogs;
using Action = RenneVo.Core.Action;

namespace RenneVo.BlockEditor
{
    public class BlockEditorForm : Form
    {
        /// <summary>
        /// Entry point. It ends at once, without creating a window, when another process with the
        /// same name runs in the same session. Otherwise it shows the form and runs the message
        /// loop, and any exception thrown during startup or by the loop is shown through
        /// ExceptionForm.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            try
            {
                // keep us from having multiple instances of the same program running
                foreach (Process process in Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName))
                {
                    var p2 = Process.GetCurrentProcess();
                    // A process counts only when its Id differs from this one and its session ID
                    // matches. For example, a second launch in the same desktop session returns
                    // here, while a copy running under another session is ignored.
                    if (process.Id != p2.Id && Utility.GetSessionID(process) == Utility.GetSessionID())
                        // allow RenneVo processes in other sessions to run
                        return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                var form = new BlockEditorForm();
                Application.DoEvents();
                Application.Run(form);
            }
            catch (Exception ex)
            {
                ExceptionForm.ShowException(ex);
            }
        }

        private Appspace _currentAppspace;
        /// <summary>
        /// One cache for the editor's appspaces. It is also handed to GlobalConnector.Manager and
        /// to each run's execution parameters, and it is cleared whenever a file is opened or a new
        /// file is started.
        /// </summary>
        private readonly AppspaceCache _appspaceCache = new AppspaceCache();
        private Connector _currentConnector;

        private IContainer components;
        public Microsoft.Web.WebView2.WinForms.WebView2 webView;
        public RenneVo.ScriptEditor.ScriptEditorControl scriptEditorControl1;

        /// <summary>
        /// Save target for the appspace. The appspace actually edited is the one embedded in the
        /// block (CurrentAppspace), and FileSave copies it into this asset just before saving.
        /// </summary>
        public AppspaceAsset CurrentAppspaceAsset { get; set; }

        /// <summary>
        /// Assigning this property runs SetCurrentAppspace, which caches the appspace, resets the
        /// current selections, resolves connectors and refreshes the page.
        /// </summary>
        public Appspace CurrentAppspace
        {
            get { return _currentAppspace; }
            set { SetCurrentAppspace(value); }
        }

        /// <summary>
        /// Assigning this property runs SetCurrentConnector, which first copies any pending script
        /// editor text into the previous connector.
        /// </summary>
        public Connector CurrentConnector
        {
            get { return _currentConnector; }
            set { SetCurrentConnector(value); }
        }

        public RegWin CurrentRegWin { get; set; }
        public Marker CurrentMarker { get; set; }
        public FindIt CurrentFindIt { get; set; }
        public Snippet CurrentSnippet { get; set; }
        public ClickIt CurrentClickIt { get; set; }

        public ActionAsset CurrentActionAsset { get; set; }
        public Action CurrentAction { get; set; }

        public BlockAsset CurrentBlockAsset { get; set; }
        /// <summary>
        /// FileSave reads these static values as the current workspace state. BlocklyCode may hold
        /// XXX{guid}XXX tokens that are replaced by block parameters. ActiveBlockList gives the
        /// GUIDs still present, and AutomationContextConfig and VariablesJSON replace the block's
        /// own copies on each save.
        /// </summary>
        public static string BlocklyCode { get; set; }
        public static string VariablesJSON { get; set; } = "";
        public static List<string> ActiveBlockList { get; set; }
        public static AutomationContextConfig AutomationContextConfig { get; set; }
        /// <summary>
        /// Set to true at the start of RunBlocks, and back to false by FinishActionRunHandler or
        /// when the pre-run save fails.
        /// </summary>
        public static bool IsBlocksRunning { get; set; }

        /// <summary>
        /// Chooses between the full and the 60 percent script editor width in
        /// BlockEditorForm_Resize.
        /// </summary>
        public bool RightPanelHidden;
        public int CurrentScriptControlWidth;
        /// <summary>
        /// Holds the last arguments delivered by HandleBlockChangeEvent during a run.
        /// StepToNextBlock clears KeepWaiting on it, and it is reset to null when the run finishes.
        /// </summary>
        public BlockChangeEventArgs CurrentlyRunningActionArgs;

        /// <summary>
        /// Null until Init fills it. DomContentLoadedHandler waits for it and
        /// WebMessageReceivedHandler drops messages until it exists.
        /// </summary>
        private List<BlockBase> _blockDefinitionList { get; set; }

        /// <summary>
        /// InitializeComponent must run first because Init, through the resize handler and
        /// InitCommanderEnvironment, uses webView and scriptEditorControl1.
        /// </summary>
        public BlockEditorForm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Wires resizing, starts browser setup without awaiting it, prepares the core environment
        /// and then builds _blockDefinitionList. InitializeAsync continues on this UI thread only
        /// after the constructor returns, so the list is normally filled before the page can report
        /// that its DOM has loaded.
        /// </summary>
        public void Init()
        {
            Resize += BlockEditorForm_Resize;
            InitializeAsync();
            InitCommanderEnvironment();
            Icon = Properties.Resources.CommanderFormIcon;
            // Sizes the web view and the script editor from the initial client size, because the
            // Resize event has not fired yet.
            BlockEditorForm_Resize(null, null);
            _blockDefinitionList = new List<BlockBase>();
            /*
             * build a list of all of the block classes
             */
            var assembly = Assembly.GetExecutingAssembly();
            // Every exported type that derives from BlockBase, directly or through other classes,
            // is created by its type name. These instances serve as templates for the toolbox
            // entries, the default block configurations and configuration upgrades.
            foreach ( Type type in assembly.GetExportedTypes() )
            {
                if ( type.IsSubclassOf( typeof ( BlockBase ) ) )
                {
                    _blockDefinitionList.Add((BlockBase)assembly.CreateInstance(type.FullName));
                }
            }
        }

        /// <summary>
        /// Creates a WebView2 environment whose user-data folder is under the temp directory, then
        /// loads index.html from the html-resources folder next to the executable. Handlers are
        /// attached only after EnsureCoreWebView2Async completes, because CoreWebView2 is null
        /// before then.
        /// </summary>
        private async void InitializeAsync()
        {
            var env = await CoreWebView2Environment.CreateAsync(null, Path.Combine(Path.GetTempPath(), "BlockEditor_Browser"));
            await webView.EnsureCoreWebView2Async(env);
            webView.WebMessageReceived += WebMessageReceivedHandler;
            webView.CoreWebView2.DOMContentLoaded += DomContentLoadedHandler;
            // With host objects turned off, the page cannot call into .NET objects directly, so
            // its requests arrive only as web messages handled by WebMessageReceivedHandler.
            webView.CoreWebView2.Settings.AreHostObjectsAllowed = false;
            var indexLocation = Path.Combine(Application.StartupPath, "html-resources/index.html");
            webView.Source = new Uri("file:///" + indexLocation);
        }

        /// <summary>
        /// Initializes the asset manager, connector manager, license and options, then marks the
        /// asset manager ready, in that order. It also gives WebviewInterop a reference to this
        /// form and prepares the hidden connector script editor.
        /// </summary>
        private void InitCommanderEnvironment()
        {
            AssetManager.Init();
            GlobalConnector.Manager = _appspaceCache;
            RxLicense.Init();
            CommanderOptions.Init();
            AssetManager.Ready();
            WebviewInterop.BlockEditorForm = this;

            //add assets folder to file open/save if it doesn't exist
            var currentAssetsFolder = AssetManager.Current.GetDevAssetFolderPath();
            if (!Directory.Exists(currentAssetsFolder))
            {
                Directory.CreateDirectory(currentAssetsFolder);
            }

            // CompileComplete drives the "(Invalid)" suffix on connectors. The editor starts
            // hidden and only EditConnector and NewConnector show it.
            scriptEditorControl1.CompileComplete += scriptEditorControl1_CompileComplete;
            scriptEditorControl1.HideFileCommands();
            scriptEditorControl1.Visible = false;
            scriptEditorControl1.AddButtonToBeginning(
                new EditorButtonEnabledAlways(Properties.Resources.pictureBoxErrorClose, "Close",
                    CloseScriptEditor));
            scriptEditorControl1.AddButtonToBeginning(
                new EditorButtonEnabledAlways(Properties.Resources.btnSave, "Save Changes",
                    SaveAndCloseScriptEditor));


        }

        /// <summary>
        /// Handler for the editor's save button. SaveConnector copies the modified script into the
        /// connector, compiles it and hides the editor.
        /// </summary>
        private void SaveAndCloseScriptEditor(object sender, EventArgs e)
        {
            SaveConnector();
        }

        /// <summary>
        /// Handler for the close button. It only hides the editor, and the connector's code is not
        /// updated here.
        /// </summary>
        private void CloseScriptEditor(object sender, EventArgs e)
        {
            scriptEditorControl1.Visible = false;
        }

        /// <summary>
        /// Runs once the page's DOM has loaded. It blocks further navigation and pop-ups, waits for
        /// the block list, sends the block definitions to the page and then loads the initial file.
        /// </summary>
        private async void DomContentLoadedHandler(object sender, CoreWebView2DOMContentLoadedEventArgs args)
        {


            // These handlers are registered only after the first page has loaded, so the
            // navigation to index.html started in InitializeAsync is not cancelled by them.
            webView.NavigationStarting += NavigationStartingHandler;
            webView.CoreWebView2.NewWindowRequested += NewWindowRequestedHandler;
            webView.CoreWebView2.FrameNavigationStarting += FrameNavigationHandler;

            // Wait for async initialization of other items to complete
            while (_blockDefinitionList == null)
            {
                // Checks every two seconds until Init has built the list. Normally the list
                // already exists and this loop body never runs.
                await Task.Delay(2000);
            }

            //Initialize block definitions for JavaScript
            List<BlockDefinitionDTO> blockDefinitionDTOs = new List<BlockDefinitionDTO>();
            // Only the display name, category, method name, tooltip and type are sent to the page.
            // Configuration parameters stay on this side and GetBlockConfig hands them out per
            // block.
            foreach (BlockBase blockDefinition in _blockDefinitionList)
            {
                BlockDefinitionDTO blockDefinitionDTO = new BlockDefinitionDTO()
                {
                    BlockDisplayName = blockDefinition.BlockDisplayName,
                    Category = blockDefinition.Category,
                    MethodName = blockDefinition.MethodName,
                    TooltipForHover = blockDefinition.TooltipForHover,
                    Type = blockDefinition.Type
                };
                blockDefinitionDTOs.Add(blockDefinitionDTO);
            }

            await WebviewInterop.PopulateBlocksAndToolbox(blockDefinitionDTOs);

            //try to autoload the appspace specified when the command line is given or else start with new, empty Block file
            try
            {
                // Argument 1 is the first real argument after the executable path. With no
                // argument this index throws and the catch below starts a new file.
                var urlToLoad = Environment.GetCommandLineArgs()[1];
                // For example, "autoload:D:\work\Foo.block" becomes "D:\work\Foo.block".
                if (urlToLoad.StartsWith("autoload:", StringComparison.CurrentCultureIgnoreCase))
                {
                    urlToLoad = urlToLoad.Replace("autoload:", "");
                }
                // A path to the matching appspace or action file is turned into the block path.
                // Only the trailing word is swapped and the dot stays, so "D:\work\Foo.appspace"
                // becomes "D:\work\Foo.block".
                if (urlToLoad.EndsWith("appspace", StringComparison.CurrentCultureIgnoreCase))
                {
                    urlToLoad = urlToLoad.Substring(0, urlToLoad.Length - "appspace".Length) + "block";
                }
                if (urlToLoad.EndsWith("action", StringComparison.CurrentCultureIgnoreCase))
                {
                    urlToLoad = urlToLoad.Substring(0, urlToLoad.Length - "action".Length) + "block";
                }

                if (urlToLoad != null)
                {

                    // FileOpen returns false on a dirty-check cancel or a load error, and the
                    // editor then falls back to a new empty file.
                    var loadComplete = await FileOpen(urlToLoad);
                    if (!loadComplete)
                    {
                        NewBlockFile();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception lands here, including the one raised when no command line argument
                // exists, and the editor starts with a new file.
                NewBlockFile();
            }
        }

        /// <summary>
        /// Cancels every later top-level navigation, so the editor page stays loaded.
        /// </summary>
        private void NavigationStartingHandler(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            // prevent title bar navigation
            args.Cancel = true;
        }

        /// <summary>
        /// Marking the request handled without supplying a window means no new window opens.
        /// </summary>
        private void NewWindowRequestedHandler(object sender, CoreWebView2NewWindowRequestedEventArgs args)
        {
            // prevent gear / hamburger menu navigation
            args.Handled = true;
        }

        /// <summary>
        /// Cancels navigation inside frames of the page.
        /// </summary>
        private void FrameNavigationHandler(object sender, CoreWebView2NavigationStartingEventArgs args)
        {
            // prevent blockly iframe popups e.g. OpenConnectorEditor on Connector block
            args.Cancel = true;
        }

        /// <summary>
        /// Messages that arrive before the block list exists are dropped. After that, the message
        /// string is passed unchanged to WebviewInterop.
        /// </summary>
        private void WebMessageReceivedHandler(object sender, CoreWebView2WebMessageReceivedEventArgs args)
        {
            if (_blockDefinitionList == null)
                return;
            WebviewInterop.HandleMessageFromWebview(args.TryGetWebMessageAsString());
            
        }

        /// <summary>
        /// The web view always fills the client area, and the script editor is 32 pixels shorter.
        /// At 1249x554 it gets (1249-32)*6/10 = 730 wide when the right panel is shown, 1217 wide
        /// when it is hidden, and 522 high in both cases.
        /// </summary>
        public void BlockEditorForm_Resize(object sender, EventArgs e)
        {
            webView.Size = ClientSize;
            if (RightPanelHidden)
            {
                CurrentScriptControlWidth = ClientSize.Width - 32; // leave space on the left for debug buttons
            }
            else
            {
                CurrentScriptControlWidth = (ClientSize.Width - 32) * 6 / 10; // leave space on the left for debug buttons
            }

            scriptEditorControl1.Size = new Size(CurrentScriptControlWidth, ClientSize.Height - 32);
        }

        /// <summary>
        /// Adds a screen from the template and opens the selector dialog for it. A cancel removes
        /// the screen again. A browser screen gets a single magic button location anchored
        /// top-right with offsets -200 and 8, and the two browser branches set identical
        /// configurations. The page is refreshed in every case.
        /// </summary>
        public void AddScreen()
        {
            RegWinNew();
            var cancelled = EditScreenSelectors(CurrentRegWin.ID);
            if (cancelled)
            {
                CurrentAppspace.RegWins.Remove(CurrentRegWin);
            }
            else if (CurrentRegWin.IsChrome) //edit screen assumes Chrome or Edge
            {
                List<MagicButtonLocation> locations = new List<MagicButtonLocation>();
                locations.Add(new MagicButtonLocation(ButtonLib.ButtonAnchorLocations.TopRight, -200, 8));
                CurrentRegWin.MagicButtonConfig = new MagicButtonConfig(locations.ToArray(), true, false);
            }
            else if (CurrentRegWin.IsEdge) //edit screen assumes Chrome or Edge
            {
                List<MagicButtonLocation> locations = new List<MagicButtonLocation>();
                locations.Add(new MagicButtonLocation(ButtonLib.ButtonAnchorLocations.TopRight, -200, 8));
                CurrentRegWin.MagicButtonConfig = new MagicButtonConfig(locations.ToArray(), true, false);
            }

            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Builds a new screen from the Block.appspacetemplate file in the templates folder. It
        /// becomes the current screen, and the template's connectors are brought in first so that
        /// the screen's parts can resolve them.
        /// </summary>
        private void RegWinNew()
        {
            var screenTemplatePath = Path.Combine(Path.Combine(Application.StartupPath, "templates"),
                "Block.appspacetemplate");
            var screenTemplateAppspace = AppspaceSerializer.DeserializeFromFile(screenTemplatePath);
            // A template connector is copied only when the appspace has no connector with that ID.
            // It is compiled, and a clone of it is added through AddConnector.
            foreach (var c in screenTemplateAppspace.Connectors)
            {
                if (!CurrentAppspace.Connectors.ContainsKey(c.ID))
                {
                    c.Compile();
                    var cs = (Connector) c.Clone();
                    AddConnector(cs);
                }
            }

            // The template's first screen is cloned with Clone(false). A blank RegWin is used when
            // the template has no screens.
            RegWin win = screenTemplateAppspace.RegWinCount > 0
                ? (RegWin)screenTemplateAppspace.RegWins[0].Clone(false)
                : new RegWin();
            // Gives the screen a unique ID: with "Screen" already taken, it becomes "Screen2".
            win.ID = CheckScreenNameForDuplicates(win.ID);

            CurrentAppspace.RegWins.Add(win);
            CurrentRegWin = win;
        }

        

        /// <summary>
        /// Removes the screen and clears every block configuration and the magic button setting
        /// that named it, so those blocks show as unconfigured once the page is refreshed.
        /// </summary>
        public void DeleteScreen(string screenId)
        {
            var win = CurrentAppspace.RegWins.GetByKey(screenId);
            CurrentAppspace.RegWins.Remove(win);
            RemoveScreenFromConfigs(screenId);
            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Returns true when the dialog was cancelled, which AddScreen uses to remove an unwanted
        /// new screen. Otherwise it applies the name, title bar text and process name and updates
        /// the related references.
        /// </summary>
        public bool EditScreenSelectors(string screenId)
        {
            bool cancel = false;
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            // The dialog receives a ScreenInfo in which a null title or process name becomes an
            // empty string.
            ScreenInfo result = SelectScreenEditor.Edit(new ScreenInfo
            {
                Name = CurrentRegWin.ID,
                TitleBarText = CurrentRegWin.TitleBarText ?? string.Empty,
                ProcessName = CurrentRegWin.ProcessName ?? string.Empty
            }, CurrentAppspace, CurrentRegWin);

            var originalScreenName = CurrentRegWin.ID;

            // A null result from the dialog means it was cancelled, and nothing on the screen
            // changes.
            if (result == null)
            {
                cancel = true;
            }
            else if (result != null)
            {
                CurrentRegWin.TitleBarText = result.TitleBarText;
                CurrentRegWin.ProcessName = result.ProcessName;
                CurrentRegWin.ID = result.Name;
                var newScreenName = CurrentRegWin.ID;
                // Passes the rename on to the block configurations and the magic button screen
                // name. It does nothing when the name is unchanged.
                UpdateScreenNameInConfigs(newScreenName, originalScreenName);
                // An exact, case-sensitive match on the two browser process names in this
                // condition. Such screens are not cached and get a "PageAnchor" document marker.
                // The ContainsKey check stops a second marker from being added when the screen is
                // edited again.
                if (result.ProcessName.Equals("chrome") || result.ProcessName.Equals("msedge"))
                {
                    CurrentRegWin.NoCaching = true;
                    if (!CurrentRegWin.Markers.ContainsKey("PageAnchor"))
                    {
                        var pageMarker = new Marker();
                        pageMarker.ID = "PageAnchor";
                        // The marker points at the root's Document node whose State is not
                        // Invisible. Its validator uses NodeAttribute.None with NodeComparer.None.
                        pageMarker.Path = "(Root)//Document[State!='Invisible']";
                        pageMarker.Role = AccessibleRole.Document;
                        pageMarker.AllowCaching = true;
                        pageMarker.Type = MarkerTypes.ConditionForRegWin;
                        pageMarker.NodeValidator = new NodeValidator(NodeAttribute.None,
                            NodeComparer.None, null, new Rectangle(0, 0, 59, 18), null);
                        pageMarker.NodeValidator.ResolveConnector();
                        CurrentRegWin.Markers.Add(pageMarker);
                    }
                }
                else
                {
                    CurrentRegWin.NoCaching = false;
                }

                UpdateAppspaceInWebview();
            }

            return cancel;
        }

        /// <summary>
        /// Starts the scanner for this one screen, shows the modal test dialog, and stops the
        /// scanner once the dialog closes. Start and Stop must stay paired around the dialog.
        /// </summary>
        public void TestScreen(string screenId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            
            RegWin.Scanner.Start(new []{CurrentRegWin});
            
            TestScreenEditor.Edit(CurrentRegWin);

            RegWin.Scanner.Stop();
        }

        /// <summary>
        /// Creates an image anchor as a pair: a FindIt and a Marker with the same ID.
        /// EditImageAnchor and DeleteImageAnchor rely on that shared ID to find both parts.
        /// </summary>
        public void AddImageAnchor(string screenId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            // Keeps the restorer returned by ChangeAllFormsVisibility so the earlier form
            // visibility can be restored once the anchor editor and the scanner are done.
            var restorer = Utility.ChangeAllFormsVisibility(null, false);
            RegWin.Scanner.Start(new[] { CurrentRegWin });
            var findIt = new FindIt();
            findIt.Package.UseAdvancedSnapshotMode = false;
            // The new FindIt is bound to the screen's collection only while it is being edited,
            // and it is unbound before it is added.
            findIt.BoundToCollection = CurrentRegWin.FindIts;
            var result = ImageAnchorEditor.Edit(CurrentRegWin, findIt);
            RegWin.Scanner.Stop();
            restorer.Restore();
            if (result != null)
            {
                // Renames the new anchor if its ID is already taken, so "Logo" becomes "Logo2"
                // when "Logo" exists.
                ChangeFinditNameIfDuplicateAddingInitially(result, 2);
                var imageMarker = new Marker();
                imageMarker.ID = result.ID;
                // The marker path wraps the anchor ID in parentheses, so AnchorID "Logo" gives
                // "(Logo)". The validator checks that IsImageAnchorVisible equals "True".
                imageMarker.Path = String.Format("({0})", result.AnchorID);
                imageMarker.Role = result.Role;
                imageMarker.AllowCaching = true;
                imageMarker.Type = MarkerTypes.ConditionForRegWin;
                imageMarker.NodeValidator = new NodeValidator(NodeAttribute.IsImageAnchorVisible,
                    NodeComparer.Equals, "True", new Rectangle(0, 0, 59, 18), null);
                imageMarker.NodeValidator.ResolveConnector();
                result.BoundToCollection = null;
                CurrentRegWin.Markers.Add(imageMarker);
                CurrentRegWin.FindIts.Add(result);
                UpdateAppspaceInWebview();
            }
        }

        /// <summary>
        /// Edits an existing image anchor in place. The FindIt and its marker are looked up by the
        /// same ID, and the marker's ID follows any rename.
        /// </summary>
        public void EditImageAnchor(string screenId, string anchorId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            var restorer = Utility.ChangeAllFormsVisibility(null, false);
            RegWin.Scanner.Start(new[] { CurrentRegWin });
            var input = CurrentRegWin.FindIts.GetByKey(anchorId);
            var imageMarker = CurrentRegWin.Markers.GetByKey(anchorId);
            var result = ImageAnchorEditor.Edit(CurrentRegWin, input);
            RegWin.Scanner.Stop();
            restorer.Restore();
            var originalAnchorName = input.ID;
            if (result != null)
            {
                // Passing input as the ignored item lets an anchor keep its own unchanged name,
                // while a clash with any other anchor still adds a number.
                ChangeFinditNameIfDuplicate(result, input, 2);
                input.CopyFrom(result);
                // Keeps the marker's ID equal to the FindIt's new ID, so the pair can still be
                // found together.
                imageMarker.ID = result.ID;
                UpdateAppspaceInWebview();
            }
        }

        /// <summary>
        /// Removes both halves of an image anchor, the FindIt and the Marker that share anchorId.
        /// </summary>
        public void DeleteImageAnchor(string screenId, string anchorId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            var findIt = CurrentRegWin.FindIts.GetByKey(anchorId);
            var marker = CurrentRegWin.Markers.GetByKey(anchorId);
            CurrentRegWin.FindIts.Remove(findIt);
            CurrentRegWin.Markers.Remove(marker);
            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Makes the given screen current and opens the advanced anchor dialog with a new, empty
        /// AdvancedAnchorInfo.
        /// </summary>
        public void EditAdvancedAnchor(string screenId, string anchorId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            AdvancedAnchorEditor.Edit(new AdvancedAnchorInfo());
        }

        /// <summary>
        /// Opens the element editor for a new Snippet on the given screen, with the scanner running
        /// and the forms hidden. A non-null result is unbound from the collection and added to the
        /// screen.
        /// </summary>
        public void AddElement(string screenId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            var restorer = Utility.ChangeAllFormsVisibility(null, false);
            RegWin.Scanner.Start(new[] { CurrentRegWin });
            var snippet = new Snippet();
            snippet.BoundToCollection = CurrentRegWin.Snippets;
            var screenRecorderEnabled = false;
            // The block's saved variables are parsed as bucket, then key, then value. This uses
            // the block's VariablesJSON, which is updated from the static VariablesJSON only by
            // FileSave and RunBlocks.
            Dictionary<string, Dictionary<string, string>> variablesDictionary = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(CurrentBlockAsset.Block.VariablesJSON);
            var result = ElementEditor.Edit(CurrentRegWin, snippet, CurrentAppspace.Connectors, variablesDictionary, out screenRecorderEnabled);
            RegWin.Scanner.Stop();
            restorer.Restore();
            if (result != null)
            {
                ChangeSnippetNameIfDuplicate(snippet, result, 2);
                // The snippet was bound to the screen's collection only while it was being edited,
                // and it is unbound before being added.
                result.BoundToCollection = null;
                CurrentRegWin.Snippets.Add(result);
                UpdateAppspaceInWebview();
            }
        }

        /// <summary>
        /// Edits an existing element. Its original ID is captured before editing, so a rename can
        /// be passed on to the block configurations before CopyFrom writes the result into the
        /// stored snippet.
        /// </summary>
        public void EditElement(string screenId, string elementId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            var restorer = Utility.ChangeAllFormsVisibility(null, false);
            RegWin.Scanner.Start(new[] { CurrentRegWin });
            var input = CurrentRegWin.Snippets.GetByKey(elementId);
            var originalElementName = input.ID;
            var screenRecorderEnabled = false;
            Dictionary<string, Dictionary<string, string>> variablesDictionary = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(CurrentBlockAsset.Block.VariablesJSON);
            var result = ElementEditor.Edit(CurrentRegWin, input, CurrentAppspace.Connectors, variablesDictionary, out screenRecorderEnabled);
            RegWin.Scanner.Stop();
            restorer.Restore();
            if (result != null)
            {
                // Ignoring the edited snippet itself lets it keep its own name, while a clash with
                // another element on the screen adds a number.
                ChangeSnippetNameIfDuplicate(result, input, 2);
                var newElementName = result.ID;
                UpdateElementNameInConfigs(newElementName, originalElementName);
                input.CopyFrom(result);
                UpdateAppspaceInWebview();
            }
        }

        /// <summary>
        /// Removes the element from the screen and clears every configuration value, list entry and
        /// mapping value that named it.
        /// </summary>
        public void DeleteElement(string screenId, string elementId)
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey(screenId);
            var snippet = CurrentRegWin.Snippets.GetByKey(elementId);
            CurrentRegWin.Snippets.Remove(snippet);
            RemoveElementFromConfigs(elementId);
            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Clears references to a whole variable bucket, or to one row of it, from the block
        /// configurations, then refreshes the page.
        /// </summary>
        public void DeleteVariableItem(string bucketName, string rowName)
        {
            RemoveVariableItemFromConfigs(bucketName, rowName);
            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Caches the appspace if its URL is not cached yet, makes it current and resets the
        /// selections to its first screen. It then resolves the connector of every snippet,
        /// ClickIt, marker and connector-based magic button location, showing one message per
        /// failure without stopping the load.
        /// </summary>
        private void SetCurrentAppspace(Appspace appspace)
        {
            if (!_appspaceCache.IsCached(appspace.URL))
            {
                _appspaceCache.Add(appspace);
            }

            _currentAppspace = appspace;
            SetTitlebarText();
            if (appspace == null)
            {
                UpdateAppspaceInWebview();
                return;
            }

            // Setting CurrentConnector to null goes through SetCurrentConnector, so pending script
            // editor changes are first saved into the previous connector.
            CurrentRegWin = null;
            CurrentMarker = null;
            CurrentSnippet = null;
            CurrentConnector = null;

            // The first screen becomes current, or null when the appspace has no screens.
            CurrentRegWin = _currentAppspace.RegWins.Count == 0 ? null : _currentAppspace.RegWins[0];
            foreach (RegWin win in CurrentAppspace.RegWins)
            {
                foreach (Snippet controlWatchList in win.Snippets)
                {
                    var test = controlWatchList.ResolveConnector();
                    if (!test)
                        MessageBox.Show("Snippet/Connector error: " + win.ID + "." + controlWatchList.ID,
                            "Snippet error");
                }

                foreach (ClickIt clickIt in win.ClickIts)
                {
                    var test = clickIt.ResolveConnector();
                    if (!test)
                        MessageBox.Show("ClickIt/Connector error: " + win.ID + "." + clickIt.ID, "ClickIt error");
                }

                foreach (Marker hookPoint in win.Markers)
                {
                    var test = hookPoint.NodeValidator.ResolveConnector();
                    if (!test)
                        MessageBox.Show("Marker/Connector error: " + win.ID + "." + hookPoint.ID, "Marker error");
                }

                // Only locations with Anchor None use a connector, so only those are resolved.
                foreach (MagicButtonLocation location in win.MagicButtonConfig.Locations)
                {
                    if ((location.Anchor == ButtonLib.ButtonAnchorLocations.None) && !location.ResolveConnector())
                        MessageBox.Show("MagicButton/Connector error: " + win.ID, "MagicButton/Connector error");
                }
            }

            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Refuses a connector whose ID is already present. It shows a message and returns false,
        /// and the appspace stays unchanged.
        /// </summary>
        private bool AddConnector(Connector cs)
        {
            if (CurrentAppspace.Connectors.ContainsKey(cs.ID))
            {
                SlideUpMessageBox.ShowMessage(
                    string.Format(
                        "You cannot add this connector to this appspace because this appspace\nalready contains a connector with the ID of '{0}'.",
                        cs.ID), MessageBoxButtons.OK, "Duplicate Connector", null, null, true, 40);
                return false;
            }

            CurrentAppspace.Connectors.Add(cs);
            return true;
        }

        /// <summary>
        /// Switching the connector first autosaves the previous one, then loads this connector into
        /// the script editor and shows the editor.
        /// </summary>
        public void EditConnector(string connectorId)
        {
            var connector = CurrentAppspace.Connectors.GetByKey(connectorId);
            SetCurrentConnector(connector);
            scriptEditorControl1.Visible = true;
        }

        /// <summary>
        /// Commits pending editor text to the current connector (compiling it and refreshing the
        /// page if modified) and hides the editor.
        /// </summary>
        public void SaveConnector()
        {
            AutoSaveConnector();
            scriptEditorControl1.Visible = false;
        }

        public void DeleteConnector(string connectorId)
        {
            ConnectorDelete(connectorId);
        }

        /// <summary>
        /// Uses the appspace ID as the connector namespace, so ID "Orders" gives "Orders". It falls
        /// back to "Connector" when the ID is blank.
        /// </summary>
        private string GetDefaultConnectorNamespace()
        {
            var appspaceNamespace = CurrentAppspace.ID;
            if (Utility.IsBlank(appspaceNamespace))
                return "Connector";
            return appspaceNamespace;
        }

        /// <summary>
        /// Creates a connector from a code template with the first free name, compiles it, adds it,
        /// makes it current and opens it in the script editor.
        /// </summary>
        public void NewConnector()
        {
            var connectorName = "";
            // Tries Connector1, Connector2 and so on against the full namespace-qualified ID. With
            // Orders.Connector1 and Orders.Connector2 present, the name is Connector3.
            for (int i = 1; i < 10000; i++)
            {
                connectorName = string.Format("Connector{0}", i);
                if (!CurrentAppspace.Connectors.ContainsKey(GetDefaultConnectorNamespace() + "." + connectorName))
                    break;
            }

            var connector = new Connector();
            connector.ID = null; // cause the ID property to be set to default namespace + connector name
            connector.Code =
                "using System;\r\nusing System.Windows.Forms;\r\nusing System.Drawing;\r\nusing System.Text.RegularExpressions;\r\nusing RenneVo.Scripting.Connectors;\r\nusing System.Collections.Generic;\r\n\r\n\r\nnamespace CONNECTOR_NAMESPACE\r\n{\r\n    public class CONNECTOR_NAME : ConnectorRuntime\r\n \t{\r\n \t\tpublic override Dictionary<string, Dictionary<string, string>> Connect(ScreenLink screenLink, Dictionary<string, Dictionary<string, string>> input)\r\n        {\r\n            var outputData = new Dictionary<string,Dictionary<string, string>>();\r\n\r\n            //Do automation involving screenlink here\r\n\r\n            return outputData;\r\n \t\t}\r\n    }\r\n}\r\n\r\n\r\n";

            // The namespace placeholder must be replaced before the name placeholder, because
            // CONNECTOR_NAMESPACE begins with CONNECTOR_NAME. Reversing the order would turn it
            // into, for example, "Connector1SPACE".
            connector.Code = connector.Code.Replace("CONNECTOR_NAMESPACE", GetDefaultConnectorNamespace());
            connector.Code = connector.Code.Replace("CONNECTOR_NAME", connectorName);
            connector.Compile();
            AddConnector(connector);
            CurrentConnector = connector;
            UpdateAppspaceInWebview();
            scriptEditorControl1.Visible = true;
        }

        /// <summary>
        /// Deletes a connector only when nothing uses it. It searches every screen's elements,
        /// markers, ClickIts and connector-based magic button locations. If any use is found, it
        /// lists all of them and stops.
        /// </summary>
        private void ConnectorDelete(string connectorId)
        {
            var cs = CurrentAppspace.Connectors.GetByKey(connectorId);
            var references = new ArrayList();
            foreach (var win in CurrentAppspace.RegWins)
            {
                foreach (Snippet snip in win.Snippets)
                {
                    if (snip.Connector.ID == cs.ID)
                        references.Add("Element->" + win.ID + "." + snip.ID);
                }

                foreach (var hp in win.Markers)
                {
                    if (hp.NodeValidator.ConnectorID == cs.ID)
                        references.Add("Marker->" + win.ID + "." + hp.ID);
                }

                foreach (ClickIt ct in win.ClickIts)
                {
                    if (ct.ConnectorID == cs.ID)
                        references.Add("ClickIt->" + win.ID + "." + ct.ID);
                }

                foreach (MagicButtonLocation location in win.MagicButtonConfig.Locations)
                {
                    if (location.Anchor == ButtonLib.ButtonAnchorLocations.None && location.Connector.ID == cs.ID)
                        references.Add("MagicButton->" + win.ID);
                }
            }

            // Each use is listed as kind->screen.item, for example "Element->Login.UserName". One
            // or more uses block the deletion.
            if (references.Count > 0)
            {
                var messageBuilder = new StringBuilder();
                messageBuilder.Append("This connector is currently in use by:\n\n");
                foreach (var msg in references)
                {
                    messageBuilder.Append(msg + "\n");
                }

                messageBuilder.Append("\n");
                MessageBox.Show(this, messageBuilder.ToString(), "Connector deletion blocked", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            CurrentAppspace.Connectors.Remove(cs);
            UpdateAppspaceInWebview();
        }

        /// <summary>
        /// Saves pending edits into the outgoing connector before switching. A null connector only
        /// clears the selection and leaves the editor content as it is. Otherwise the connector
        /// gets the name validator and is loaded into the editor.
        /// </summary>
        private void SetCurrentConnector(Connector connector)
        {
            AutoSaveConnector();
            _currentConnector = connector;
            if (connector == null)
            {
                return; // early exit
            }

            _currentConnector.SetNameValidator(ConnectorNameValidator);
            scriptEditorControl1.SetScript(connector);
        }

        /// <summary>
        /// Copies the editor text into the current connector only when the editor reports a change,
        /// then recompiles and refreshes the page. Nothing happens when there is no current
        /// connector or no change.
        /// </summary>
        private void AutoSaveConnector()
        {
            if (CurrentConnector != null && scriptEditorControl1.IsModified)
            {
                CurrentConnector.Code = scriptEditorControl1.GetCurrentScript();
                if (scriptEditorControl1.IsModified)
                {
                    CurrentConnector.Compile();
                    UpdateAppspaceInWebview();
                }
            }
        }

        /// <summary>
        /// Rejects a proposed name that another connector already uses. The reference comparison
        /// lets a connector keep its own name.
        /// </summary>
        private bool ConnectorNameValidator(Connector connector, string proposedName)
        {
            foreach (Connector c in CurrentAppspace.Connectors)
            {
                if (c.ID == proposedName && c != connector) return false;
            }

            return true;
        }

        /// <summary>
        /// Starts an empty block file after the dirty check: it clears the cache, prompts for new
        /// block, action and appspace assets, sets up an empty C# action, makes the block's
        /// appspace current and resets the page. Prompt failures are shown as a message.
        /// </summary>
        public async void NewBlockFile()
        {
            if (DirtyCheckCancellation())
                return;

            try
            {
                _appspaceCache.Clear();

                var blockAsset = AssetManager.Current.PromptForNewBlockAsset();
                CurrentBlockAsset = blockAsset;

                var action = AssetManager.Current.PromptForNewActionAsset();
                CurrentActionAsset = action;
                CurrentAction = action.Action;
                
                var appspace = AssetManager.Current.PromptForNewAppspaceAsset();
                CurrentAppspaceAsset = appspace;
                
                CurrentAction.Language = ScriptLanguage.CSharp;
                CurrentAction.Text = "";

                // The edited appspace is the one embedded in the new block, not the one in the
                // appspace asset created above.
                CurrentAppspace = CurrentBlockAsset.Block.Appspace;
                
                await WebviewInterop.ResetBlockEditorForNewFile();

                SetTitlebarText();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Asset Provider Error");
            }
        }

        /// <summary>
        /// Stores the workspace XML on the current block. The call is ignored when no block is
        /// loaded.
        /// </summary>
        public void SaveBlocklyXML(string xml)
        {
            if (CurrentBlockAsset != null && CurrentBlockAsset.Block != null)
            {
                CurrentBlockAsset.Block.BlocklyXML = xml;
            }
        }

        /// <summary>
        /// Makes the screen current and replaces its magic button configuration with whatever the
        /// edit dialog returns.
        /// </summary>
        public void EditMagicButtonLocation( string screenId )
        {
            CurrentRegWin = CurrentAppspace.RegWins.GetByKey( screenId );
            
            CurrentRegWin.MagicButtonConfig = AlertButtonConfigForm.Edit(CurrentRegWin.MagicButtonConfig, CurrentRegWin);
            
        }

        public void SaveBlockFile()
        {
            FileSave();
        }

        public async void OpenBlockFile()
        {
            await FileOpen();
        }

        /// <summary>
        /// True only when a block is loaded and its asset reports changes.
        /// </summary>
        public bool IsDirty
        {
            get { return CurrentBlockAsset != null && CurrentBlockAsset.IsDirty(); }
        }

        /// <summary>
        /// Returns true when the caller should abort. Yes saves and aborts only if the save fails,
        /// No continues without saving, and Cancel or closing the dialog aborts. An unmodified
        /// block always continues.
        /// </summary>
        public bool DirtyCheckCancellation()
        {
            if (IsDirty)
            {
                DialogResult result = MessageBox.Show(this, "This block file has been modified.  Do you want to save it?", "Save block modifications", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                switch (result)
                {
                    case DialogResult.Yes:
                        return !FileSave();
                    case DialogResult.No:
                        return false;
                    case DialogResult.Cancel:
                        return true;
                    default:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Loads a block and its sibling appspace and action files, either picked by the user or
        /// from urlToLoad. Secure values come from parameter storage and block configurations are
        /// upgraded to the current definitions. The page is updated, then the block's appspace is
        /// validated and made current. Returns true only when everything loaded.
        /// </summary>
        private async Task<bool> FileOpen(string urlToLoad = null)
        {
            if (DirtyCheckCancellation())
                return false;

            try
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    _appspaceCache.Clear();

                    BlockAsset tempBlockAsset = null;
                    if (urlToLoad == null)
                    {
                        tempBlockAsset = AssetManager.Current.SelectBlockAsset("Open Block File");
                        if (tempBlockAsset == null)// if the standard block asset provider doesn't want to do the open operation...
                            return false;
                    }
                    else
                    {
                        tempBlockAsset = AssetManager.Current.GetBlockAsset(urlToLoad);
                    }


                    // Sibling files share the block's path, so "D:\work\Foo.block" gives
                    // "D:\work\Foo.appspace" and "D:\work\Foo.action".
                    var url = tempBlockAsset.URL.Replace(".block", ".appspace");
                    var actionUrl = tempBlockAsset.URL.Replace(".block", ".action");

                    AppspaceAsset appspaceAsset = null;
                    ActionAsset actionAsset = null;
                    // A missing sibling only produces a message here. A new asset with the derived
                    // URL is created below, so a later save writes that file.
                    try
                    {
                        appspaceAsset = AssetManager.Current.GetAppspaceAsset(url);
                    }
                    catch
                    {
                        MessageBox.Show("Could not find matching Appspace file. A new one will be generated", "Missing Appspace file");
                    }

                    try
                    {
                        actionAsset = AssetManager.Current.GetActionAsset(actionUrl);
                    }
                    catch
                    {
                        MessageBox.Show("Could not find matching Action file. A new one will be generated", "Missing Action file");

                    }
                     

                    if (tempBlockAsset == null)
                    {
                        MessageBox.Show("Could not find block file", "Missing Block file");
                        return false;
                    }

                    var originalUrl = tempBlockAsset.URL;
                    CurrentBlockAsset = tempBlockAsset;
                    if (actionAsset == null)
                    {
                        actionAsset = AssetManager.Current.PromptForNewActionAsset();
                        actionAsset.URL = actionUrl;
                    }

                    if( appspaceAsset == null )
                    {
                        appspaceAsset = AssetManager.Current.PromptForNewAppspaceAsset();
                        appspaceAsset.URL = url;
                    }

                    CurrentActionAsset = actionAsset;
                    CurrentAppspaceAsset = appspaceAsset;

                    CurrentActionAsset.Action.URL = actionUrl;

                    // The key passed to parameter storage is built from the appspace asset's ID.
                    // Each secure value defaults to an empty string when nothing is stored under
                    // that key.
                    var asm = string.Format("http://rennevo.com/actions/AlvaDor.{0}", CurrentAppspaceAsset.Appspace.ID);

                    CurrentBlockAsset.Block.AutomationContextConfig.ApiKey =
                        ActionParameterStorage.Current.GetValue(asm, "__AlvaDorAPIKey", "");
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue1 =
                        ActionParameterStorage.Current.GetValue(asm, "__SecureUserValue1", "");
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue2 =
                        ActionParameterStorage.Current.GetValue(asm, "__SecureUserValue2", "");
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue3 =
                        ActionParameterStorage.Current.GetValue(asm, "__SecureUserValue3", "");
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue4 =
                        ActionParameterStorage.Current.GetValue(asm, "__SecureUserValue4", "");
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue5 =
                        ActionParameterStorage.Current.GetValue(asm, "__SecureUserValue5", "");
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue6 =
                        ActionParameterStorage.Current.GetValue(asm, "__SecureUserValue6", "");

                    // Brings each saved block configuration in line with its current block
                    // definition before the page receives the block.
                    foreach (BlockConfig currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
                    {
                        UpdateBlockConfigDefinitionIfNeeded(currentBlockConfig);
                    }
                    await WebviewInterop.UpdateBlockEditorForOpenedFile(CurrentBlockAsset);
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, "Asset Provider Error");
                    return false;
                }

                try
                {
                    var appspace = CurrentBlockAsset.Block.Appspace;
                    // The block's embedded appspace gets the same derived .appspace URL that
                    // FileSave later writes to.
                    appspace.URL = CurrentBlockAsset.URL.Replace(".block", ".appspace");

                    if (!appspace.IsValid())
                    {
                        MessageBox.Show(
                            "This appspace is invalid due to the following conditions: \n" +
                            appspace.GetValidationMessage(false), "Appspace Load Failure");

                        // Invalid mappings are listed and then removed from the in-memory
                        // appspace. The file changes only on the next save.
                        if (!appspace.MappingsValid)
                        {
                            StringBuilder sb = new StringBuilder("The following Mappings will be removed:\n");
                            foreach (Mapping mapping in appspace.GetInvalidMappings())
                                sb.AppendLine(string.Format("\nID = {0}, URI = {1}\n", mapping.ID, mapping.URI));
                            MessageBox.Show(sb.ToString(), "Appspace Load Failure");
                            appspace.RemoveInvalidMappings();
                        }
                    }

                    // This assignment runs SetCurrentAppspace, which caches the appspace, resolves
                    // its connectors and refreshes the page.
                    CurrentAppspace = appspace;
                }
                catch (Exception exc)
                {
                    MessageBox.Show(
                        string.Format("Appspace cannot be loaded... it may be invalid.\n\n{0}",
                            exc.InnerException != null ? exc.InnerException.Message : null), "Invalid Appspace",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The rethrow sends the error to the outer catch, which shows a second message
                    // and returns false.
                    throw;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(string.Format("Block cannot be loaded... it may be invalid.\n\n{0}",
                        exc.InnerException != null ? exc.InnerException.Message : null), "Invalid Block",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Restores the cursor and title on every path, including the early returns inside
                // the try blocks.
                Cursor = Cursors.Default;
                SetTitlebarText();
            }

            return true;
        }

        /// <summary>
        /// Checks for invalid parts, builds a fresh action from the workspace code, and saves the
        /// block, appspace and action files. Secure values are kept out of the block file and
        /// stored in parameter storage instead. Returns false on any failure, after showing a
        /// message.
        /// </summary>
        private bool FileSave()
        {
            try
            {
                if (!ConfirmInvalid())
                {
                    return false;
                }

                // A new Action is created on every save, and its text is generated from scratch
                // further down.
                CurrentAction = new Action();
                CurrentAction.Language = ScriptLanguage.CSharp;
                CurrentAction.URL = CurrentActionAsset.URL;
                CurrentActionAsset.Action = CurrentAction;
                
                CurrentAppspace.IsWizard = false;

                CurrentAction.IsBlocks = true;
                CurrentAppspace.IsBlocks = true;

                //Remove secure fields from Block JSON
                CurrentBlockAsset.Block.AutomationContextConfig = AutomationContextConfig;
                CurrentBlockAsset.Block.VariablesJSON = VariablesJSON;
                // Each secure value is copied to a local variable and cleared on the
                // configuration, so the block is written without it. The locals are later written
                // to ActionParameterStorage, or put back if an appspace or action save fails.
                var apikey = CurrentBlockAsset.Block.AutomationContextConfig.ApiKey;
                CurrentBlockAsset.Block.AutomationContextConfig.ApiKey = null;
                var securevalue1 = CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue1;
                CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue1 = null;
                var securevalue2 = CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue2;
                CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue2 = null;
                var securevalue3 = CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue3;
                CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue3 = null;
                var securevalue4 = CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue4;
                CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue4 = null;
                var securevalue5 = CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue5;
                CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue5 = null;
                var securevalue6 = CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue6;
                CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue6 = null;

                // magic button need be displayed on only one window

                if (!string.IsNullOrEmpty(AutomationContextConfig.MagicButtonScreenName))
                {
                    var magicButtonsRegWin = CurrentAppspace.RegWins.GetByKey(AutomationContextConfig.MagicButtonScreenName);

                    // If the named screen does not exist, the ShowButton flags stay as they are.
                    // Otherwise every screen is switched off and only the named one is switched
                    // on.
                    if (magicButtonsRegWin != null)
                    {
                        foreach (var win in CurrentAppspace.RegWins)
                        {
                            win.ShowButton = false;
                        }

                        magicButtonsRegWin.ShowButton = true;
                    }
                }

                // A block that has never been saved is saved once here so it gets a URL, because
                // the appspace and action paths below are derived from it.
                if (CurrentBlockAsset.URL == null)
                {
                    var result = CurrentBlockAsset.Save();
                    if (!result)
                    {
                        return false;
                    }
                }

                SetTitlebarText();

                // Remove block configs that are no longer being used and convert to block config text
                CurrentBlockAsset.Block.BlockConfigs.RemoveAll(block => !ActiveBlockList.Contains(block.BlockGuid));

                // Each configuration's token is replaced by its parameter string. For GUID "abc",
                // "XXXabcXXX" in the code becomes the output of BuildParameterString for that
                // block's parameters.
                foreach (var blockConfig in CurrentBlockAsset.Block.BlockConfigs)
                {
                    var replaceString = string.Format("XXX{0}XXX", blockConfig.BlockGuid);
                    var replacementString = BlockUtility.BuildParameterString(blockConfig.ConfigParams);
                    BlocklyCode = BlocklyCode.Replace(replaceString, replacementString);
                }

                //Create Action from Blockly JS
                var appspaceLocation = CurrentBlockAsset.URL.Replace(".block", ".appspace");
                // The path is escaped by BlockUtility because it is placed inside a verbatim
                // @"..." string in the generated code.
                appspaceLocation = BlockUtility.EscapeForVerbatimStringLiteral(appspaceLocation);
                var appspacePath = "\r\n" +
                                   $"\t\t\tAppspace = context.GetAppspace(@\"{appspaceLocation}\");\r\n";
                // Indents every line by three tabs to fit the template, so "a\nb" becomes
                // "\t\t\ta\n\t\t\tb".
                BlocklyCode = "\t\t\t" + BlocklyCode.Replace("\n", "\n\t\t\t");

                // Collects the automation settings, the appspace loading line, the indented code,
                // the block name without ".block", the block definitions and the part of the URL
                // before the first colon (for example "D" from "D:\work\Foo.block").
                ScriptReplacementParameters scriptReplacementParameters = new ScriptReplacementParameters()
                {
                    MaxTimeToExecute = CurrentBlockAsset.Block.AutomationContextConfig.Timeout,
                    AlvaDorUrl = CurrentBlockAsset.Block.AutomationContextConfig.AlvaDorDomain,
                    AutomationType = CurrentBlockAsset.Block.AutomationContextConfig.AutomationType,
                    UserAutomationType = CurrentBlockAsset.Block.AutomationContextConfig.UserAutomationType,
                    AutomationId = CurrentBlockAsset.Block.AutomationContextConfig.AutomationId,
                    MagicButtonScreenName = CurrentBlockAsset.Block.AutomationContextConfig.MagicButtonScreenName,
                    ScreenWaitTime = CurrentBlockAsset.Block.AutomationContextConfig.ScreenWaitTime,
                    AutoPauseTime = CurrentBlockAsset.Block.AutomationContextConfig.AutoPauseTime,
                    AppspaceToLoad = appspacePath,
                    BlocklyCode = BlocklyCode,
                    BlockName = CurrentBlockAsset.Name.Replace(".block", ""),
                    BlockDefinitionList = _blockDefinitionList,
                    AssetFolderProtocol = CurrentBlockAsset.URL.Split(':')[0]
                };

                var generatedActionText = ScriptTemplates.GetActionText(scriptReplacementParameters);

                CurrentAction.Text = generatedActionText;
                AddBlockToolboxReferencesAsOtherReference();
                // A failed compile only shows a message, and the files are still saved.
                if (!CurrentAction.Compile())
                {
                    MessageBox.Show("Internal Error A789: Action failed to compile", "Action Failed to Compile");
                }
                // The appspace ID follows the block name, so "Orders.block" gives "Orders".
                CurrentAppspace.ID = CurrentBlockAsset.Name.Replace(".block", "");
                var blockSaved = CurrentBlockAsset.Save();
                if (!blockSaved)
                {
                    MessageBox.Show("Failed to save Block file. \n\nPlease fix before saving", "Block Save Error");
                    return blockSaved;
                }

                var appspaceUrl = CurrentBlockAsset.URL.Replace(".block", ".appspace");
                var actionsUrl = CurrentBlockAsset.URL.Replace(".block", ".action");
                CurrentAppspaceAsset.URL = appspaceUrl;
                CurrentActionAsset.URL = actionsUrl;
                CurrentAppspaceAsset.Appspace = CurrentAppspace;
                var appspaceSaved = CurrentAppspaceAsset.Save();
                var actionSaved = CurrentActionAsset.Save();
                // If either sibling save fails, the secure values are put back on the in-memory
                // configuration before the error is reported.
                if (!appspaceSaved || !actionSaved)
                {
                    CurrentBlockAsset.Block.AutomationContextConfig.ApiKey = apikey;
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue1 = securevalue1;
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue2 = securevalue2;
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue3 = securevalue3;
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue4 = securevalue4;
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue5 = securevalue5;
                    CurrentBlockAsset.Block.AutomationContextConfig.SecureUserValue6 = securevalue6;
                }
                if (!appspaceSaved)
                {
                    MessageBox.Show("Failed to save Appspace file. \n\nPlease fix before saving", "Appspace Save Error");
                    return false;
                }

                if (!actionSaved)
                {
                    MessageBox.Show("Failed to save Action file. \n\nPlease fix before saving", "Action Save Error");
                    return false;
                }

                // The API key is always stored, while each user secure value is stored only when
                // it is not empty. All of them use the action's key.
                ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__AlvaDorAPIKey", apikey, true );
                if (!string.IsNullOrEmpty(securevalue1))
                    ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__SecureUserValue1", securevalue1, true );
                if (!string.IsNullOrEmpty(securevalue2))
                    ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__SecureUserValue2", securevalue2, true );
                if (!string.IsNullOrEmpty(securevalue3))
                    ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__SecureUserValue3", securevalue3, true );
                if (!string.IsNullOrEmpty(securevalue4))
                    ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__SecureUserValue4", securevalue4, true );
                if (!string.IsNullOrEmpty(securevalue5))
                    ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__SecureUserValue5", securevalue5, true );
                if (!string.IsNullOrEmpty(securevalue6))
                    ActionParameterStorage.Current.SetValue( CurrentAction.Key, "__SecureUserValue6", securevalue6, true );
                return blockSaved;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Asset Provider Error");
                return false;
            }
        }

        /// <summary>
        /// Saves first and stops if the save fails, clearing the running state on the page.
        /// Otherwise it runs the freshly saved action on a background thread with the window
        /// minimized, and block changes are passed to the page as they happen.
        /// </summary>
        public async void RunBlocks(bool debug)
        {
            CurrentBlockAsset.Block.VariablesJSON = VariablesJSON;
            IsBlocksRunning = true;
            if ( !FileSave() )
            {
                IsBlocksRunning = false;
                await WebviewInterop.ClearRunningBlocks();
                return;
            }
            _appspaceCache.ResetAppspaces(); // force a reload of the appspace
            var engine = new ActionEngine(CurrentAction);
            var parameters = new ActionEngine.ExecutionParameters();
            parameters.AppspaceCache = _appspaceCache;
            parameters.AutoStart = true;
            parameters.AutoClose = true;
            parameters.HideActionWindow = false;
            parameters.SkipActionSounds = true;
            WindowState = FormWindowState.Minimized; // minimize for now
            // Delegates are immutable, so this takes the current subscribers of BlockChanged plus
            // HandleBlockChangeEvent. Handlers subscribed to BlockChanged later do not reach this
            // run.
            var blockChangedHandler = BlockChanged;
            blockChangedHandler += HandleBlockChangeEvent;
            engine.SetUpBlockEditor(blockChangedHandler, debug);
            // The thread runs the action to completion and then calls FinishActionRunHandler. It
            // is set to STA before it starts, because the apartment state cannot be changed after
            // Start.
            var thread = new Thread(() =>
            {
                engine.ExecuteByTest(CurrentAction, parameters, CurrentBlockAsset.Block.VariablesJSON);
                FinishActionRunHandler(null, null);
            });
            thread.Name = String.Format("BackgroundProcessor:{0}", thread.GetHashCode());
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Called from the worker thread. It re-invokes itself on the UI thread, then clears the
        /// run state, clears the running blocks on the page and restores the window.
        /// </summary>
        private async void FinishActionRunHandler(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(FinishActionRunHandler));
                return;
            }
            CurrentlyRunningActionArgs = null;
            IsBlocksRunning = false;
            await WebviewInterop.ClearRunningBlocks();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Its subscribers are combined into the handler that RunBlocks passes to the engine.
        /// </summary>
        public event EventHandler<BlockChangeEventArgs> BlockChanged;

        /// <summary>
        /// May be raised on the run's thread, so it re-invokes itself on the UI thread. It then
        /// records the arguments and sends the variables, the non-verbose log entries and the block
        /// ID to the page.
        /// </summary>
        public async void HandleBlockChangeEvent(object sender, BlockChangeEventArgs arg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((Delegate)new EventHandler<BlockChangeEventArgs>(HandleBlockChangeEvent), sender, arg);
                return;
            }

            if (!string.IsNullOrEmpty(arg.BlockId))
            {
                // Drops the first and last character of the ID, so a 5-character ID keeps its
                // middle 3 characters.
                arg.BlockId = arg.BlockId.Substring(1, arg.BlockId.Length - 2);
            }

            CurrentlyRunningActionArgs = arg;
            // Verbose entries are left out, and each remaining entry is sent as its timestamp
            // string and message.
            var logEntries = arg.Log.Where(log => log.Verbose == false).Select(log => new LogDTO { Time = log.BotLocalTimeStampString, Message = log.Message });
            await WebviewInterop.HandleBlockChange(arg.VariableData, logEntries, arg.BlockId);
        }

        /// <summary>
        /// Minimizes the window again and clears KeepWaiting on the arguments of the block last
        /// reported, during a debug run.
        /// </summary>
        public void StepToNextBlock()
        {
            WindowState = FormWindowState.Minimized;
            CurrentlyRunningActionArgs.KeepWaiting = false;
        }
        
        /// <summary>
        /// Stores edited parameters and the description on the block's configuration, then sets or
        /// clears the block's warning on the page depending on whether a required value is still
        /// missing.
        /// </summary>
        public async void SaveBlockConfig(string blockGuid, BlockConfigParam[] configParams, string description)
        {
            // Takes the first configuration whose GUID matches.
            var currentConfig = CurrentBlockAsset.Block.BlockConfigs.Where( item => item.BlockGuid.Equals( blockGuid ) ).ToList()[ 0 ];
            
            currentConfig.ConfigParams = configParams;
            currentConfig.Description = description;

            if (CheckForIsRequiredButMissingBlockConfig(currentConfig))
            {
                // Show block as unconfigured
                await WebviewInterop.SetBlocksWarningText(new List<string> { blockGuid });
            }
            else
            {
                // Remove block as unconfigured
                await WebviewInterop.ClearBlockWarningText(blockGuid);
            }
            
        }

        /// <summary>
        /// Sends a block's configuration to the page. If the block has none yet, a new one is built
        /// from the definition with the same type and added to the block. An unknown type clears
        /// the configuration panel instead.
        /// </summary>
        public async void GetBlockConfig(string blockGuid, string blockType)
        {
            BlockConfig currentConfig = null;
            if (!CurrentBlockAsset.Block.BlockConfigs.Any(item => item.BlockGuid.Equals(blockGuid)))
            {
                // Get configuration from C# file block type instead
                var blockBase = _blockDefinitionList.Find(block => block.Type == blockType);
                if (blockBase == null)
                {
                    await WebviewInterop.ClearBlockConfigPanel();
                    return;
                }
                var newConfig = new BlockConfig()
                {
                    BlockGuid = blockGuid,
                    BlockType = blockType,
                    ConfigParams = blockBase.ConfigParams,
                    Description = ""
                };
                CurrentBlockAsset.Block.BlockConfigs.Add(newConfig);
                currentConfig = newConfig;
            }
            else
            {
                currentConfig = CurrentBlockAsset.Block.BlockConfigs.Where(item => item.BlockGuid.Equals(blockGuid)).First();
            }

            var isRequiredAndMissing = CheckForIsRequiredButMissingBlockConfig(currentConfig);
            await WebviewInterop.UpdateBlockConfig(currentConfig.ConfigParams, isRequiredAndMissing, currentConfig.BlockGuid, currentConfig.Description);


        }

        /// <summary>
        /// Upgrades a saved configuration to its definition in three passes: add missing parameters
        /// and copy IsRequired and Type, drop parameters the definition no longer has, then reorder
        /// to the definition's order. Saved [A,B,X] against definition [B,A,C] becomes [A,B,X,C],
        /// then [A,B,C], then [B,A,C], and values of A and B are kept.
        /// </summary>
        private void UpdateBlockConfigDefinitionIfNeeded(BlockConfig currentBlockConfig) {
            // Retrieve new configurations from C# file
            BlockBase blockDefinition = _blockDefinitionList.Find(block => block.Type == currentBlockConfig.BlockType);
            
            foreach (BlockConfigParam newConfigDefinition in blockDefinition.ConfigParams) {
                // Retrieve current config
                List<BlockConfigParam> toBeUpdated = currentBlockConfig.ConfigParams.Where(currentConfig => currentConfig.Name == newConfigDefinition.Name).ToList();
                if (toBeUpdated.Count == 0) {
                    // Config definition not in block; add it
                    var temp = currentBlockConfig.ConfigParams.ToList();
                    temp.Add(newConfigDefinition);
                    currentBlockConfig.ConfigParams = temp.ToArray();
                } else if (toBeUpdated.Count == 1) {
                    // Config found; update if needed
                    var current = toBeUpdated.First();
                    if (newConfigDefinition.IsRequired != current.IsRequired) {
                        current.IsRequired = newConfigDefinition.IsRequired;
                    }
                    if (newConfigDefinition.Type != current.Type) {
                        current.Type = newConfigDefinition.Type;
                    }
                } else {
                    // Two saved parameters with the same name only produce this message and are
                    // left as they are.
                    MessageBox.Show("Internal Error C475: Duplicate Config Entries Detected", "Duplicate Config Entries");
                }
            }

            // Remove configs that are no longer used
            var oldConfigParamsToBeRemoved = new List<BlockConfigParam>();
            foreach (BlockConfigParam currentConfigDefinition in currentBlockConfig.ConfigParams) {
                var shouldBeRemoved = blockDefinition.ConfigParams.Where(newConfig => newConfig.Name == currentConfigDefinition.Name).ToList().Count == 0;
                if (shouldBeRemoved) {
                    oldConfigParamsToBeRemoved.Add(currentConfigDefinition);
                }
            }

            var configParamsList = currentBlockConfig.ConfigParams.ToList();
            foreach (BlockConfigParam configParam in oldConfigParamsToBeRemoved) {
                configParamsList.Remove(configParam);
            }
            currentBlockConfig.ConfigParams = configParamsList.ToArray();

            // Re-sort configs to match C# file
            var sortedConfigParams = new List<BlockConfigParam>();
            foreach (BlockConfigParam newConfigDefinition in blockDefinition.ConfigParams) {
                // After the first two passes each definition name is present, so the first match
                // is taken for each.
                var sortedConfig = currentBlockConfig.ConfigParams.Where(currentConfig => currentConfig.Name == newConfigDefinition.Name).ToList()[0];
                sortedConfigParams.Add(sortedConfig);
            }
            currentBlockConfig.ConfigParams = sortedConfigParams.ToArray();

        }

        /// <summary>
        /// Returns true as soon as one required parameter is empty. Text-like types need a
        /// non-empty Value, list types need at least one ArrayValue entry, and a mapping needs at
        /// least one entry with both Name and Value set. Other types never count as missing, for
        /// example a required TEXT with Value "" returns true.
        /// </summary>
        private bool CheckForIsRequiredButMissingBlockConfig(BlockConfig blockConfig)
        {
            var missingRequiredConfig = false;
            foreach (var configParam in blockConfig.ConfigParams)
            {
                if (configParam.IsRequired)
                {
                    if (configParam.Type == BlockConfigType.TEXT 
                        || configParam.Type == BlockConfigType.NUMBER
                        || configParam.Type == BlockConfigType.USERSECUREVALUE
                        || configParam.Type == BlockConfigType.SCREEN
                        || configParam.Type == BlockConfigType.ELEMENT
                        || configParam.Type == BlockConfigType.VARIABLEBUCKET
                        || configParam.Type == BlockConfigType.VARIABLEKEY)
                    {
                        if (!string.IsNullOrEmpty(configParam.Value))
                        {
                            continue;
                        }

                        missingRequiredConfig = true;
                        break;
                    }

                    if (configParam.Type == BlockConfigType.MULTIPLEELEMENTS 
                        || configParam.Type == BlockConfigType.MULTIPLEVARIABLEKEYS)
                    {
                        if (configParam.ArrayValue.Count == 0)
                        {
                            missingRequiredConfig = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (configParam.Type == BlockConfigType.LIST || configParam.Type == BlockConfigType.MULTIPLESCREENS)
                    {
                        if (configParam.ArrayValue.Count == 0)
                        {
                            missingRequiredConfig = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (configParam.Type == BlockConfigType.VARIABLETOELEMENTMAPPING)
                    {
                        if (configParam.MappingValues.Count == 0)
                        {
                            missingRequiredConfig = true;
                            break;
                        }

                        // The break below leaves only this mapping loop. The outer loop keeps
                        // going, but the result is already true.
                        foreach (var blockElementToVariableMapping in configParam.MappingValues)
                        {
                            if (String.IsNullOrEmpty(blockElementToVariableMapping.Name) ||
                                String.IsNullOrEmpty(blockElementToVariableMapping.Value))
                            {
                                missingRequiredConfig = true;
                                break;
                            }
                        }
                    }
                }
            }

            return missingRequiredConfig;
        }

        /// <summary>
        /// Passes a screen rename on to SCREEN values, the first matching MULTIPLESCREENS entry and
        /// the magic button screen name. It does nothing when the name is unchanged.
        /// </summary>
        public void UpdateScreenNameInConfigs(string newScreenName, string originalScreenName)
        {
            if (newScreenName != originalScreenName)
            {
                foreach (var currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
                {
                    foreach (var configParam in currentBlockConfig.ConfigParams)
                    {
                        if (configParam.Type == BlockConfigType.SCREEN)
                        {
                            if (configParam.Value != null && configParam.Value.Equals(originalScreenName))
                            {
                                configParam.Value = newScreenName;
                            }
                        }
                        else if (configParam.Type == BlockConfigType.MULTIPLESCREENS)
                        {
                            var index = configParam.ArrayValue.IndexOf(originalScreenName);
                            if (index != -1)
                            {
                                configParam.ArrayValue[index] = newScreenName;
                            }
                        }
                    }
                }
                var magicButtonScreen = CurrentBlockAsset.Block.AutomationContextConfig.MagicButtonScreenName;
                if (magicButtonScreen != null && magicButtonScreen.Equals(originalScreenName))
                {
                    CurrentBlockAsset.Block.AutomationContextConfig.MagicButtonScreenName = newScreenName;
                }
            }
        }

        /// <summary>
        /// Passes an element rename on to ELEMENT values, the first matching MULTIPLEELEMENTS entry
        /// and every mapping whose Value named the old element. It does nothing when the name is
        /// unchanged.
        /// </summary>
        public void UpdateElementNameInConfigs(string newElementName, string originalElementName)
        {
            if (newElementName != originalElementName)
            {
                foreach (var currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
                {
                    foreach (var configParam in currentBlockConfig.ConfigParams)
                    {
                        if (configParam.Type == BlockConfigType.ELEMENT)
                        {
                            if (configParam.Value != null && configParam.Value.Equals(originalElementName))
                            {
                                configParam.Value = newElementName;
                            }
                        }
                        else if (configParam.Type == BlockConfigType.MULTIPLEELEMENTS)
                        {
                            var index = configParam.ArrayValue.IndexOf(originalElementName);
                            if (index != -1)
                            {
                                configParam.ArrayValue[index] = newElementName;
                            }
                        }
                        else if (configParam.Type == BlockConfigType.VARIABLETOELEMENTMAPPING)
                        {
                            foreach (var blockElementToVariableMapping in configParam.MappingValues)
                            {
                                if (blockElementToVariableMapping.Value != null &&
                                    blockElementToVariableMapping.Value.Equals(originalElementName))
                                {
                                    blockElementToVariableMapping.Value = newElementName;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears a removed screen from the configurations. SCREEN values become null, the first
        /// matching MULTIPLESCREENS entry is removed, and the magic button screen name is cleared
        /// if it matched.
        /// </summary>
        public void RemoveScreenFromConfigs(string removedScreenName)
        {
            foreach (var currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
            {
                foreach (var configParam in currentBlockConfig.ConfigParams )
                {
                    if (configParam.Type == BlockConfigType.SCREEN)
                    {
                        if (configParam.Value != null && configParam.Value.Equals(removedScreenName))
                        {
                            configParam.Value = null;
                        }
                    }
                    else if (configParam.Type == BlockConfigType.MULTIPLESCREENS)
                    {
                        var index = configParam.ArrayValue.IndexOf(removedScreenName);
                        if (index != -1)
                        {
                            configParam.ArrayValue.RemoveAt(index);
                        }
                    }
                }
            }

            var magicButtonScreen = CurrentBlockAsset.Block.AutomationContextConfig.MagicButtonScreenName;
            if (magicButtonScreen != null && magicButtonScreen.Equals(removedScreenName))
            {
                CurrentBlockAsset.Block.AutomationContextConfig.MagicButtonScreenName = null;
            }
        }

        /// <summary>
        /// Clears a removed element from the configurations. ELEMENT values and mapping values
        /// become null, and the first matching MULTIPLEELEMENTS entry is removed.
        /// </summary>
        public void RemoveElementFromConfigs(string removedElementName)
        {
            foreach (var currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
            {
                foreach (var configParam in currentBlockConfig.ConfigParams)
                {
                    if (configParam.Type == BlockConfigType.ELEMENT)
                    {
                        if (configParam.Value != null && configParam.Value.Equals(removedElementName))
                        {
                            configParam.Value = null;
                        }
                    }
                    else if (configParam.Type == BlockConfigType.MULTIPLEELEMENTS)
                    {
                        var index = configParam.ArrayValue.IndexOf(removedElementName);
                        if (index != -1)
                        {
                            configParam.ArrayValue.RemoveAt(index);
                        }
                    }
                    else if (configParam.Type == BlockConfigType.VARIABLETOELEMENTMAPPING)
                    {
                        foreach (var blockElementToVariableMapping in configParam.MappingValues)
                        {
                            if (blockElementToVariableMapping.Value != null &&
                                blockElementToVariableMapping.Value.Equals(removedElementName))
                            {
                                blockElementToVariableMapping.Value = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty rowName means the whole bucket was removed. Otherwise only one row of it was
        /// removed. A key, key list or mapping belongs to the bucket named by a sibling parameter
        /// in the same configuration, called "Variable Bucket" or "Mapping Bucket", and only the
        /// first such sibling is consulted.
        /// </summary>
        public void RemoveVariableItemFromConfigs(string bucketName, string rowName)
        {
            if (String.IsNullOrEmpty(rowName))
            {
                foreach (var currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
                {
                    foreach (var configParam in currentBlockConfig.ConfigParams)
                    {
                        if (configParam.Type == BlockConfigType.VARIABLEBUCKET)
                        {
                            if (configParam.Value != null && configParam.Value.Equals(bucketName))
                            {
                                configParam.Value = null;
                            }
                        }
                        else if (configParam.Type == BlockConfigType.VARIABLETOELEMENTMAPPING)
                        {
                            // For a removed bucket, every mapping in a configuration whose
                            // "Mapping Bucket" names it loses its Name, while its element Value is
                            // kept.
                            var mappingBucketConfigParams = currentBlockConfig.ConfigParams
                                .Where(item => item.Name.Equals("Mapping Bucket")).ToList();
                            if (mappingBucketConfigParams.Count > 0)
                            {
                                if (mappingBucketConfigParams[0].Value != null &&
                                    mappingBucketConfigParams[0].Value.Equals(bucketName))
                                {
                                    foreach (var blockElementToVariableMapping in configParam.MappingValues)
                                    {
                                        blockElementToVariableMapping.Name = null;
                                    }
                                }
                            }
                        }
                        else if (configParam.Type == BlockConfigType.VARIABLEKEY)
                        {
                            var variableBucketConfigParams = currentBlockConfig.ConfigParams
                                .Where(item => item.Name.Equals("Variable Bucket")).ToList();
                            if (variableBucketConfigParams.Count > 0)
                            {
                                if (variableBucketConfigParams[0].Value != null &&
                                    variableBucketConfigParams[0].Value.Equals(bucketName))
                                {
                                    configParam.Value = null;
                                }
                            }
                        }
                        else if (configParam.Type == BlockConfigType.MULTIPLEVARIABLEKEYS)
                        {
                            var variableBucketConfigParams = currentBlockConfig.ConfigParams
                                .Where(item => item.Name.Equals("Variable Bucket")).ToList();
                            if (variableBucketConfigParams.Count > 0)
                            {
                                if (variableBucketConfigParams[0].Value != null &&
                                    variableBucketConfigParams[0].Value.Equals(bucketName))
                                {
                                    // Removing a whole bucket empties the key list entirely.
                                    configParam.ArrayValue = new List<string>();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var currentBlockConfig in CurrentBlockAsset.Block.BlockConfigs)
                {
                    foreach (var configParam in currentBlockConfig.ConfigParams )
                    {
                        if (configParam.Type == BlockConfigType.VARIABLETOELEMENTMAPPING)
                        {
                            var mappingBucketConfigParams = currentBlockConfig.ConfigParams
                                .Where(item => item.Name.Equals("Mapping Bucket")).ToList();
                            if (mappingBucketConfigParams.Count > 0)
                            {
                                if (mappingBucketConfigParams[0].Value != null &&
                                    mappingBucketConfigParams[0].Value.Equals(bucketName))
                                {
                                    // Only the first mapping whose Name equals the removed row
                                    // loses its Name.
                                    var filteredMappings = configParam.MappingValues
                                        .Where(mapping => mapping.Name != null && mapping.Name.Equals(rowName))
                                        .ToList();
                                    if (filteredMappings.Count > 0)
                                    {
                                        filteredMappings[0].Name = null;
                                    }
                                }
                            }
                        }
                        else if (configParam.Type == BlockConfigType.VARIABLEKEY)
                        {
                            var variableBucketConfigParams = currentBlockConfig.ConfigParams
                                .Where(item => item.Name.Equals("Variable Bucket")).ToList();
                            if (variableBucketConfigParams.Count > 0)
                            {
                                if (variableBucketConfigParams[0].Value != null &&
                                    variableBucketConfigParams[0].Value.Equals(bucketName) &&
                                    configParam.Value != null &&
                                    configParam.Value.Equals(rowName))
                                {
                                    configParam.Value = null;
                                }
                            }
                        }
                        else if (configParam.Type == BlockConfigType.MULTIPLEVARIABLEKEYS)
                        {
                            var variableBucketConfigParams = currentBlockConfig.ConfigParams
                                .Where(item => item.Name.Equals("Variable Bucket")).ToList();
                            if (variableBucketConfigParams.Count > 0)
                            {
                                if (variableBucketConfigParams[0].Value != null &&
                                    variableBucketConfigParams[0].Value.Equals(bucketName))
                                {
                                    var index = configParam.ArrayValue.IndexOf(rowName);
                                    if (index != -1)
                                    {
                                        configParam.ArrayValue.RemoveAt(index);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends the whole current appspace to the page, together with the GUIDs of every block
        /// that still lacks a required value and the block's automation settings.
        /// </summary>
        private async void UpdateAppspaceInWebview()
        {
            var appspaceDTO = new AppspaceDTO(CurrentAppspace);

            var blockGuidsWithMissingRequiredConfigs = new List<string>();
            foreach (var blockConfig in CurrentBlockAsset.Block.BlockConfigs)
            {
                var missingRequiredConfig = CheckForIsRequiredButMissingBlockConfig(blockConfig);
                if (missingRequiredConfig)
                {
                    blockGuidsWithMissingRequiredConfigs.Add(blockConfig.BlockGuid);
                }
            }
            await WebviewInterop.UpdateAppspace(appspaceDTO, blockGuidsWithMissingRequiredConfigs, CurrentBlockAsset.Block.AutomationContextConfig);
        }

        private void AddBlockToolboxReferencesAsOtherReference()
        {
            // Only .dll files directly in the BlockToolbox folder next to the executable are
            // considered, and subfolders are not searched.
            var filePaths = Directory.GetFiles(Path.Combine(Application.StartupPath, "BlockToolbox"), "*.dll");
            var references = new List<string>();
            foreach (var file in filePaths)
            {
                // A library the program folder holds too (Newtonsoft.Json) is already referenced by the script
                // itself; a second copy of it would make the compile fail.
                if (!File.Exists(Path.Combine(Application.StartupPath, Path.GetFileName(file))))
                    references.Add(file);
            }

            CurrentAction.OtherReferences = references.ToArray();
        }

        /// <summary>
        /// Adds a number to a FindIt's ID while another FindIt on the current screen, other than
        /// ignoreFindIt, has the same ID. A trailing previous number is replaced, so "Logo" becomes
        /// "Logo2", and if "Logo2" also clashes it becomes "Logo3". An empty collection leaves the
        /// ID unchanged.
        /// </summary>
        private void ChangeFinditNameIfDuplicate(PathProvider findIt, FindIt ignoreFindIt, int startingIndex)
        {
            if (CurrentRegWin.FindIts.Count == 0)
            {
                return;
            }
            foreach (var findit in CurrentRegWin.FindIts)
            {
                if (findIt.ID == findit.ID && findit != ignoreFindIt)
                {
                    var stringIndex = (startingIndex - 1).ToString();
                    var result = findIt.ID;
                    if (findIt.ID.EndsWith(stringIndex))
                    {
                        result = findIt.ID.Substring(0, findIt.ID.Length - stringIndex.Length);
                    }
                    findIt.ID = string.Format("{0}{1}", result, startingIndex);

                    ChangeFinditNameIfDuplicate(findIt, ignoreFindIt, startingIndex + 1);
                }
            }
        }

        /// <summary>
        /// Same renaming as ChangeFinditNameIfDuplicate but with no item to ignore, for a new
        /// FindIt that is not in the collection yet.
        /// </summary>
        private void ChangeFinditNameIfDuplicateAddingInitially(FindIt findIt, int startingIndex)
        {
            if (CurrentRegWin.FindIts.Count == 0)
            {
                return;
            }

            foreach (var findit in CurrentRegWin.FindIts)
            {
                if (findIt.ID == findit.ID)
                {
                    var stringIndex = (startingIndex - 1).ToString();
                    var result = findIt.ID;
                    if (findIt.ID.EndsWith(stringIndex))
                    {
                        result = findIt.ID.Substring(0, findIt.ID.Length - stringIndex.Length);
                    }
                    findIt.ID = string.Format("{0}{1}", result, startingIndex);
                    ChangeFinditNameIfDuplicateAddingInitially(findIt, startingIndex + 1);
                }
            }
        }

        /// <summary>
        /// Adds a number to a snippet's ID while another snippet on the current screen, other than
        /// ignoreSnippet, has it. For example, "Button" becomes "Button2", and "Button2" becomes
        /// "Button3" when that is also taken.
        /// </summary>
        private void ChangeSnippetNameIfDuplicate(Snippet snippet, Snippet ignoreSnippet, int startingIndex)
        {
            if (CurrentRegWin.Snippets.Count == 0)
            {
                return;
            }

            foreach (var snippetItem in CurrentRegWin.Snippets)
            {
                if (snippet.ID == snippetItem.ID && snippetItem != ignoreSnippet)
                {
                    var stringIndex = (startingIndex - 1).ToString();
                    var result = snippet.ID;
                    if (snippet.ID.EndsWith(stringIndex))
                    {
                        result = snippet.ID.Substring(0, snippet.ID.Length - stringIndex.Length);
                    }
                    snippet.ID = string.Format("{0}{1}", result, startingIndex);

                    ChangeSnippetNameIfDuplicate(snippet, ignoreSnippet, startingIndex + 1);
                }
            }
        }

        /// <summary>
        /// Returns the first free screen ID: the name itself, then the name with 2, 3 and so on.
        /// With "Screen" and "Screen2" taken it returns "Screen3".
        /// </summary>
        private string CheckScreenNameForDuplicates(string id)
        {
            string newId = "";
            for (int i = 1; i < 10000; i++)
            {
                newId = string.Format("{0}{1}", id, i == 1 ? "" : i.ToString());
                if (!CurrentAppspace.RegWins.ContainsKey(newId))
                    break;
            }
            id = newId;
            return id;
        }

        /// <summary>
        /// Shows the suite's short name with "Block Editor", the block ID and the asset name in
        /// parentheses, for example "X Block Editor: Orders  ( Orders.block )". With no block
        /// loaded, both parts are empty.
        /// </summary>
        private void SetTitlebarText()
        {
            var blockName = CurrentBlockAsset == null ? "" : CurrentBlockAsset.Block.ID;
            var assetProvider = CurrentBlockAsset == null ? null : "( " + CurrentBlockAsset.Name + " )";
            Text = string.Format("{0}: {1}  {2}", AssetManager.Current.ProductSuiteDevShortName + " Block Editor",
                blockName, assetProvider);
        }

        /// <summary>
        /// After each compile, an invalid connector gets the "(Invalid)" suffix on its ID, added
        /// only once. ConfirmInvalid uses that suffix to refuse saving. The page is then refreshed.
        /// </summary>
        private void scriptEditorControl1_CompileComplete(object sender, EventArgs e)
        {
            if (CurrentConnector == null)
            {
                return;
            }

            if (!CurrentConnector.IsValid && !CurrentConnector.ID.EndsWith("(Invalid)"))
            {
                CurrentConnector.ID = CurrentConnector.ID + "(Invalid)";
            }

            UpdateAppspaceInWebview();

        }

        /// <summary>
        /// Refuses a save, with a message, when any snippet has Path "(Invalid)" or any connector
        /// ID ends with "(Invalid)". Only the first problem found is reported.
        /// </summary>
        private bool ConfirmInvalid()
        {
            foreach (var regwin in CurrentAppspace.RegWins)
            {
                foreach (var snip in regwin.Snippets)
                {
                    if (snip.Path == "(Invalid)")
                    {
                        MessageBox.Show(
                            "Incomplete snippets have been found in Screen " + regwin.ID + ".\n\nPlease fix before saving",
                            "Snippet error");
                        return false;
                    }
                }
            }

            foreach (var cs in CurrentAppspace.Connectors)
            {
                if (cs.ID.EndsWith("(Invalid)"))
                {
                    MessageBox.Show("Invalid Connector found " + cs.ID + ".\n\nPlease fix before saving",
                        "Connector Error");
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Standard form disposal: the designer's component container is disposed when present,
        /// then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The script editor is added before the web view, so it comes first in
        /// the Controls collection and is drawn above the web view, 32 pixels below the top edge.
        /// </summary>
        private void InitializeComponent()
        {
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.scriptEditorControl1 = new RenneVo.ScriptEditor.ScriptEditorControl();
            ((System.ComponentModel.ISupportInitialize)(this.webView)).BeginInit();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView.Location = new System.Drawing.Point(0, 0);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(1249, 554);
            this.webView.TabIndex = 1;
            this.webView.ZoomFactor = 1D;
            // 
            // scriptEditorControl1
            // 
            this.scriptEditorControl1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.scriptEditorControl1.IsModified = false;
            this.scriptEditorControl1.Location = new System.Drawing.Point(0, 32);
            this.scriptEditorControl1.Name = "scriptEditorControl1";
            this.scriptEditorControl1.ReadOnly = false;
            this.scriptEditorControl1.Size = new System.Drawing.Size(782, 522);
            this.scriptEditorControl1.TabIndex = 2;
            // 
            // BlockEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1249, 554);
            this.Controls.Add(this.scriptEditorControl1);
            this.Controls.Add(this.webView);
            this.KeyPreview = true;
            this.Name = "BlockEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AlvaDor Block Editor";
            ((System.ComponentModel.ISupportInitialize)(this.webView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
