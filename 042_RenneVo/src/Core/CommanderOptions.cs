using System;
using System.Xml;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

using RenneVo.Logging;
using RenneVo.AccessibleObject;
using VisualHint.SmartPropertyGrid;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RenneVo.Core
{
    /// <summary>
    /// Stores general Commander options.
    /// </summary>
    public class CommanderOptions : MarshalByRefObject
    {
        #region Constants (private)
        /// <summary>
        /// Starts with a separator because it is appended directly to Application.UserAppDataPath.
        /// </summary>
        private const string CONFIGFILEBASE = "\\RenneVo.Config.xml";
   
        // Keys for various Commander settings
        private const string STARTUPKEY = "AutoStart";
        /// <summary>
        /// These key strings are the element names in the saved file. Renaming one makes values
        /// already saved read as their defaults.
        /// </summary>
        private const string TURBOLOADINGKEY = "TurboLoading";
        private const string USEJABKEY = "UseJAB";
        private const string MACROTHROTTLEKEY = "MacroThrottle";
        // Snaggle Keys
        private KeyDef _snaggleKey;
        private const string SNAGGLEOVERRIDEMODE = "SnaggleOverrideMode";
        // Scanner Keys
        private const int SCANNERMIN = 500;
        /// <summary>
        /// Bounds are inclusive: 500 and 10000 are accepted, 499 and 10001 are not.
        /// </summary>
        private const int SCANNERMAX = 10000;
        private const int SCANNERDFLT = 1500;
        /// <summary>
        /// Null until ScannerInterval is first read or set; afterwards the getter returns this
        /// value without reading the config again.
        /// </summary>
        private int? _scannerIntervalCached;
        private const string SCANNERINTERVALKEY = "ScannerInterval";
        private const string AUTOSAVEINTERVALKEY = "AutoSaveInterval";
        private const string STAYONTOPKEY = "StayOnTop";
        public const string COMMANDLINEACCESSKEY = "CommandLineAccess";
        // Compact Mode
        private const string STARTINCOMPACTMODE = "CompactModeOnStartup";
        private const string LOCKPASSWORD = "LockPassword";
        private const string DEBUGOPTIONS = "DebugOptions";
        /// <summary>
        /// Placeholder that shows the argument order. FolderWatcher stores null instead of this
        /// text, and reads it back when nothing is stored.
        /// </summary>
        private const string FW_DEFAULT = "\"Caption\" \"URL\" \"Filter\" \"WatchFolder\" \"PendingFolder\" \"Version\" \"ImporterKey\"";
        private const string FOLDERWATCHER = "FolderWatcher";

        private const string HIDELINK = "HideLink";
       
        // Magic Button
        private const string MAGICBUTTONOVERRIDEMODE = "MagicButtonOverrideMode";
        private const string MAGICBUTTONCREATEMODE = "MagicButtonCreateMode";
        private const string MAGICBUTTONSHOWINCONTEXT = "MagicButtonShowInTray";
        // More generals
        private const string NETCHECKKEY = "NetCheck";
        private const string BUTTONAPPEARSOUNDKEY = "ButtonAppearSound";
        private const string PASTESOUNDKEY = "PasteSound";
        private const string SUPPRESSKEYKEY = "SupressKey";
        /// <summary>
        /// The stored key name differs from the property name ButtonStyle; saved files use this
        /// string.
        /// </summary>
        private const string ANCHORLOCATIONKEY = "AlertButtonLocationKey";

        #endregion Constants (private)

        /// <summary>
        /// Filled by Init through ConfigLoad. Every GetValue and SetValue dereferences it, so no
        /// option can be read before Init runs.
        /// </summary>
        private ConfigDataCollection _configCollection;
        /// <summary>
        /// Marks unsaved edits; ConfigSave writes the file only while this is set.
        /// </summary>
        private bool _changed;

        #region Events (public)

        /// <summary>
        /// Provides a way for anyone in Commander to subscribe to the <see cref="CommanderOptions.PropertyChanged"/> event.
        /// </summary>
        /// <param name="sender">The firing object.</param>
        /// <param name="e"><see cref="CommanderOptions.CommanderOptionsPropertyChangedEventArgs"/></param>
        public delegate void CommanderOptionsPropertyChangedEventHandler(object sender, CommanderOptionsPropertyChangedEventArgs e);

        /// <summary>
        /// Provides a mechanism to access the <see cref="CommanderOptions.PropertyChanged"/> event.
        /// </summary>
        public class CommanderOptionsPropertyChangedEventArgs: EventArgs
        {
            /// <summary>
            /// The object which is being referenced.
            /// </summary>
            public string PropKey;
            /// <summary>
            /// Null for most keys. SnaggleKey, StayOnTop and CommandLineAccess pass the new value.
            /// </summary>
            public object Obj;

            /// <summary>
            /// Constructor of <see cref="CommanderOptionsPropertyChangedEventArgs"/>
            /// </summary>
            /// <param name="propKey">Usually the key.</param>
            /// <param name="obj">The referenced object.</param>
            public CommanderOptionsPropertyChangedEventArgs(string propKey, object obj)
                : base()
            {
                PropKey = propKey;
                Obj = obj;
            }
        }

        /// <summary>
        /// Fires when any property (<see cref="PropertyChanged"/>) changes.  
        /// </summary>
        [field: NonSerialized()]
        public event CommanderOptionsPropertyChangedEventHandler PropertyChanged;

        #endregion Events (public)

        #region Enums (public)

        /// <summary>
        /// Specifies how the title button in the title bar looks.  The title bar is the one that appears on top of 
        /// the target application.  Top affixes the button on top border of the target application.  Right affixes
        /// the button on the right border of the target application.
        /// </summary>
        public enum AnchorLocations
        {
            /// <summary>
            /// Usually appears at the bottom/right corner of an target application screen.
            /// </summary>
            Titlebar,
            /// <summary>
            /// Usually appears at the top/right corner of a target application screen.
            /// </summary>
            Top,
            /// <summary>
            /// Appears to the right of a target application screen.
            /// </summary>
            Right
        }

        /// <summary>
        /// Enumerates possible throttle speeds for macro actions.  A macro usually has a preferred execution speed, but you
        /// can throttle that speed up to faster or slower by configuring one of these throttles
        /// </summary>
        public enum MacroThrottles
        {
            /// <summary>The slowest macro execution speed.</summary>
            Slowest,
            /// <summary>A slower macro execution speed.</summary>
            Slower,
            /// <summary>The preferred macro execution speed.</summary>
            Default,
            /// <summary>A faster macro execution speed.</summary>
            Faster,
            /// <summary>The fastest macro execution speed.</summary>
            Fastest
        }

        #endregion Enums (public)

        #region Properties (public/static)
        /// <summary>
        /// Returns a string representing the config path of the settings beheld in this class.
        /// </summary>
        public static string DefaultConfigPath
        {
            // A per-user folder under the application data path, with the config file name
            // appended.
            get { return Application.UserAppDataPath + CONFIGFILEBASE; }
        }

        public static string ImportConfigPath
        {
            // For example "...\RenneVo.Config.xml.import" beside the normal config file.
            get { return DefaultConfigPath + ".import"; }
        }

        #endregion Properties (public/static)

        #region Methods (private/static)

        /// <summary>
        /// Loads the per-user config. A pending import file replaces the current file first, and a
        /// missing file is created empty so there is always something to deserialize.
        /// </summary>
        static ConfigDataCollection ConfigLoad()
        {
            if (File.Exists(ImportConfigPath))
            {
                // Overwrites the existing config. The import is deleted only after a successful
                // copy, so it is applied once; if the copy throws, the import file remains.
                File.Copy(ImportConfigPath, DefaultConfigPath, true);
                File.Delete(ImportConfigPath);
            }

            // Writing an empty collection first lets the deserialize below run on a first start.
            if (!File.Exists(DefaultConfigPath))
                Serializers.ConfigSerializer.SerializeToFile(new ConfigDataCollection(), DefaultConfigPath);

            return Serializers.ConfigSerializer.DeserializeFromFile(DefaultConfigPath);
        }
        #endregion Methods (private/static)

        #region Methods (public/static)

        /// <summary>
        /// Static initializer for class.
        /// </summary>
        public static void Init()
        {
            // Current must be assigned before the collection is loaded, and the collection loaded
            // before any property below is touched.
            Current = new CommanderOptions();
            Current._configCollection = ConfigLoad();

            // The lock state comes from the provider, not from the config file.
            Current.IsLocked = AssetManager.Current.Provider.IsConfigLocked();

            // Assigning the stored value back runs the setter, which brings the Run registry entry
            // in line with the saved setting.
            Current.AutoStart = Current.AutoStart;
            // Reading UseJAB has a side effect: it copies the stored choice into
            // GenericAccessibleObjectFactory.UseJAB.
            bool jab = Current.UseJAB;
            // Running the setter pushes the stored value into Logger.DebugOptions, with an empty
            // value replaced by "None".
            Current.DebugOptions = Current.DebugOptions;

            // Take care of init here
            Current.AutoStart = Current.AutoStart;

            // Unattended modes turn command-line access on through the setter, so the license
            // check in CommandLineAccess still applies.
            if (AssetManager.Current.Provider.IsAlvaDorUnattended() || AssetManager.Current.Provider.IsAlvaDorUnattendedAndLegacy())
            {
                Current.CommandLineAccess = true;
            }
        }
        #endregion Methods (public/static)

        #region Properties (public/instance)
        /// <summary>
        /// Lock flag which determins whether config settings can be edited.
        /// </summary>
        [Browsable(false)]
        public bool IsLocked { get; set; }

        /// <summary>
        /// Null until Init runs.
        /// </summary>
        public static CommanderOptions Current { get; set; }

        /// <summary>
        /// Determines whether Commander starts with Windows.
        /// </summary>
        [DefaultValue(false)]
        [Description("Determines whether Commander will automatically start when windows loads.")]
        [PropertyValueDisplayedAs("Yes, start with Windows", "No, start manually" )]
        public bool AutoStart
        {
            get
            {
                string start = GetValue(STARTUPKEY, bool.FalseString);
                return start == bool.TrueString;
            }
            set
            {
                try
                {
                    // The setting is saved before the registry is touched, so it persists even
                    // when the registry step fails or returns early.
                    SetValue(STARTUPKEY, value ? bool.TrueString : bool.FalseString);
                    var startupPath = AssetManager.Current.Provider.GetStartupPath();
                    // No startup path or file name means the registry is left unchanged, while the
                    // stored flag has already been written.
                    if (startupPath == null) return;
                    string exeName = Path.GetFileNameWithoutExtension(startupPath);
                    if (exeName == null) return;

                    // Current-user Run key, opened writable. The value name is the exe name
                    // without extension and the data is the full startup path.
                    RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    if (rk == null) return;
                    // DeleteValue throws when the name is absent. The empty catch swallows that
                    // and every other failure, so this setter never throws.
                    if (value)
                        rk.SetValue(exeName, startupPath);
                    else
                        rk.DeleteValue(exeName);
                }
                catch { }
            }
        }

        /// <summary>
        /// Determines whether actions use 'turbo loading' or legacy loading method.
        /// </summary>
        [DefaultValue(true)]
        [Description("Determines whether Commander will use turbo loading or legacy loading of actions.")]
        [PropertyValueDisplayedAs("Yes, Use Turbo Loading", "No use Legacy Loading")]
        public bool TurboLoading
        {
            get
            {
                // An unset or empty value reads as true.
                string loading = GetValue(TURBOLOADINGKEY, bool.TrueString);
                return loading == bool.TrueString;
            }
            set
            {
                try
                {
                    SetValue(TURBOLOADINGKEY, value ? bool.TrueString : bool.FalseString);
                }
                catch { }
            }
        }

        /// <summary>
        /// Determines whether Commander uses Java Access Bridge (JAB) when recording/running java actions.  If false, Commander
        /// will use native windows protocols instead.
        /// </summary>
        [DefaultValue(true)]
        [Description("Determines whether Commander will use Java Access Bridge if available.")]
        [PropertyValueDisplayedAs("Yes, Use JAB", "No, use native Windows")]
        public bool UseJAB
        {
            get
            {
                var ok = GetValue(USEJABKEY, bool.TrueString);
                // The getter also sets the static factory flag, so any read of UseJAB changes
                // global behavior to match the file.
                if (ok == bool.TrueString)
                    GenericAccessibleObjectFactory.UseJAB = true;
                else
                    GenericAccessibleObjectFactory.UseJAB = false;

                return GenericAccessibleObjectFactory.UseJAB;
            }
            set
            {
                try
                {
                    SetValue(USEJABKEY, value ? bool.TrueString : bool.FalseString);
                    // Kept in step with the stored value so the factory does not need to read the
                    // config.
                    GenericAccessibleObjectFactory.UseJAB = value ? true : false;
                }
                catch { }
            }
        }

        /// <summary>
        /// Application.DoEvents runs on every change, even with no subscribers, and processes
        /// pending window messages before the setter returns.
        /// </summary>
        private void FirePropertyChanged(string propKey, object obj)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new CommanderOptionsPropertyChangedEventArgs(propKey, obj));
            Application.DoEvents();
        }

        public void SetValue(string element, string value)
        {
            ConfigSetValue("http://rallatia.com/Commander", element, value);
        }

        public string GetValue(string element, string defaultValue)
        {
            return ConfigGetValue("http://rallatia.com/Commander", element, defaultValue);
        }


        /// <summary>
        /// Returns or Sets the preferred macro throttle.
        /// </summary>
        [DefaultValue(MacroThrottles.Default)]
        [Description("All mouse/keystroke macros have a pre-determined speed at which they execute.  This speed is determined by the authors of each macro.  You can throttle up or back (faster or slower) this speed using this property.")]
        [Browsable(true)]
        public MacroThrottles MacroThrottle
        {
            get { 
                // Enum.Parse is case-sensitive and throws ArgumentException when the stored text
                // is not a MacroThrottles name.
                string val = GetValue(MACROTHROTTLEKEY, MacroThrottles.Default.ToString());
                return (MacroThrottles)Enum.Parse(typeof(MacroThrottles), val);
            }
            set { 
                SetValue(MACROTHROTTLEKEY, value.ToString());
                FirePropertyChanged(MACROTHROTTLEKEY, null); 
            }
        }

        /// <summary>
        /// Wraps the number of button overrides for the PropertyGrid.
        /// </summary>
        public class ButtonOverridesWrapper
        {
            /// <summary>
            /// Returns a ToString showing the number of hardcoded (or 1 off/adhoc/temporary) overridden buttons.
            /// </summary>
            /// <returns>"X overrides"</returns>
            public override string ToString()
            {
                // For example "3 overrides"; the count is read from MagicButtonOverrideManager
                // each time the grid shows it.
                return string.Format("{0} overrides", MagicButtonOverrideManager.Current.GetOverrides().Length);
            }
        }
        private readonly ButtonOverridesWrapper _buttonOverrideWrapper = new ButtonOverridesWrapper();

        /// <summary>
        /// Configures how the magic button should behave when given the opportunity to override explicitly.
        /// </summary>
        [Description("Magic button overrides.  Use this facility to change the default behavior of the alert button when its clicked.")]
        [Browsable(true),
        Editor(typeof(MagicButtonClickOverrideTypeEditor), typeof(UITypeEditor)),
        XmlElement("ButtonOverride"),
        Category("MagicButton")]
        public ButtonOverridesWrapper Overrides
        {
            get { return _buttonOverrideWrapper; }
            // The assigned value is ignored. The setter only raises the change event with the key
            // "ButtonOverridesKey".
            set { FirePropertyChanged("ButtonOverridesKey", null); }
        }

        /// <summary>
        /// Specifies the snaggle key.  The snaggle key is used to activate the snaggle screen and also IStartByPattern actions.
        /// </summary>
        [Description("Key used to snaggle random windows and identify text patterns for actions that implement IStartByPattern.")]
        [Browsable(true), 
        Editor(typeof(KeyDefTypeEditor), typeof(UITypeEditor)),
        Category("Snaggle")]
        public KeyDef SnaggleKey
        {
            get
            {
                // Built once from four separate keys. Later reads return this cached instance, so
                // those keys written directly through SetValue are not seen.
                if (_snaggleKey == null)
                {
                    KeyDef kd = new KeyDef();
                    kd.Alt = GetValue("SnaggleKeyAlt", bool.FalseString) == bool.TrueString;
                    kd.Control = GetValue("SnaggleKeyControl", bool.FalseString) == bool.TrueString;
                    kd.Shift = GetValue("SnaggleKeyShift", bool.FalseString) == bool.TrueString;
                    // An unset key gives Keys.None. Text that is not a Keys name makes Enum.Parse
                    // throw.
                    kd.Key = (Keys)Enum.Parse(typeof(Keys), GetValue("SnaggleKeyKey", Keys.None.ToString()));
                    _snaggleKey = kd;
                }

                return _snaggleKey;
            }
            set
            {
                _snaggleKey = value;
                // bool.ToString yields "True" or "False", the same text as TrueString and
                // FalseString that the getter compares against.
                SetValue("SnaggleKeyAlt", value.Alt.ToString());
                SetValue("SnaggleKeyControl", value.Control.ToString());
                SetValue("SnaggleKeyShift", value.Shift.ToString());
                SetValue("SnaggleKeyKey", value.Key.ToString());
                FirePropertyChanged("SnaggleKey", value);
            }
        }

        /// <summary>
        /// Specifies the snaggle behavior.  If full override is true and only one snaggle is present the snaggle screen will
        /// not be displayed (the snaggle action will be automatically run).
        /// </summary>
        [DefaultValue(false)]
        [Description("Specifies the behavior of the snaggle screen.  When auto-override is selected and only 1 snaggle present, the snaggle screen will not be shown and the snaggle action will be auto-run.")]
        [PropertyValueDisplayedAs("Auto-Override", "Standard-Override")]
        [Category("Snaggle")]
        [XmlElement("SnaggleAutoOverride")]
        public bool SnaggleOverrideMode
        {
            get
            {
                string val = GetValue(SNAGGLEOVERRIDEMODE, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(SNAGGLEOVERRIDEMODE, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(SNAGGLEOVERRIDEMODE, null);
            }
        }

        /// <summary>
        /// Specifies the pause duration between appspace scans.  Slower scan times will decrease the 
        /// overall computer's processing delay, but can also mean that the magic button takes a little longer
        /// to appear in the target application
        /// </summary>
        [DefaultValue(SCANNERDFLT)]
        [Description("Specifies pause duration between appspace scans. Must be between 500 - 10000 milliseconds. Default is 1500, (1.5 seconds)")]
        [Browsable(true)]
        [PropertyValidator(typeof(PropertyValidatorMinMax), SCANNERMIN, SCANNERMAX)]
        public int ScannerInterval
        {
            get
            {
                if (!_scannerIntervalCached.HasValue)
                {
                    string val = GetValue(SCANNERINTERVALKEY, SCANNERDFLT.ToString());
                    // int.Parse throws FormatException on non-numeric text. An out-of-range value
                    // such as "200" reads as 1500, but the file keeps "200".
                    _scannerIntervalCached = int.Parse(val);
                    if (_scannerIntervalCached < SCANNERMIN || _scannerIntervalCached > SCANNERMAX)
                        _scannerIntervalCached = SCANNERDFLT;
                }
                return _scannerIntervalCached.Value; 
            }
            set
            {
                // Out-of-range values are dropped silently: no save and no event, so the previous
                // value stays. For example 20000 is ignored.
                if (value < SCANNERMIN || value > SCANNERMAX)
                    return;
                _scannerIntervalCached = value;
                SetValue(SCANNERINTERVALKEY, value.ToString());
                FirePropertyChanged(SCANNERINTERVALKEY, null);
            }
        }

        /// <summary>
        /// Specifies the auto-save interval when running the Appspace Editor.  Set value to 0 for no auto-save.
        /// Values can range between 0-30 (minutes)
        /// </summary>
        [DefaultValue(5)]
        [Description("Specifies auto-save interval (in minutes) while running Appspace Editor. Must be between 0 - 30 minutes, with 0 representing no auto-save. Default is 5.")]
        [Browsable(true)]
        [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 60)]
        public int AutoSaveInterval
        {
            // An unset key reads as 5. Non-numeric stored text makes int.Parse throw.
            get { return int.Parse(GetValue(AUTOSAVEINTERVALKEY, "5")); }
            set { SetValue(AUTOSAVEINTERVALKEY, value.ToString());}
        }

        /// <summary>
        /// Determines whether Commander is always on top of other applications or not.
        /// </summary>
        [DefaultValue(false)]
        [Description("Determines whether Commander will always be topmost window on your desktop.")]
        [PropertyValueDisplayedAs("Yes, Stay On Top", "No, Float On Desktop" )]
        public bool StayOnTop
        {
            get
            {
                string val = GetValue(STAYONTOPKEY, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                // value.ToString matches bool.TrueString, so the getter reads it back correctly.
                SetValue(STAYONTOPKEY, value.ToString());
                FirePropertyChanged(STAYONTOPKEY, value);
            }
        }

        /// <summary>
        /// Specifies whether external processes are allowed execute actions.
        /// </summary>
        [DefaultValue(false)]
        [Description("Determines whether Commander will allow command-line execution of actions.")]
        [PropertyValueDisplayedAs("Allow", "Don't Allow" )]
        public bool CommandLineAccess
        {
            get
            {
                string val = GetValue(COMMANDLINEACCESSKEY, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                // A request to enable is stored as false, and the user is told, whenever the
                // license reports the "NoCommandLine" component.
                if (value && RxLicense.Current.IsOptionalComponentAvailable("NoCommandLine"))
                {
                    value = false;
                    SlideUpMessageBox.ShowMessageRight("Command Line Access requires special licensing, contact support.");
                }
                SetValue(COMMANDLINEACCESSKEY, value.ToString());
                FirePropertyChanged(COMMANDLINEACCESSKEY, value);
            }
        }

        /// <summary>
        /// Specified whether Commander should start a compact (read-only) state.  Commander can be switched to compact mode by
        /// clicking on the provided link and going into the options page.
        /// </summary>
        [DefaultValue(false)]
        [Description("When true, Commander starts in compact mode (read-only)")]
        [PropertyValueDisplayedAs("Yes, start compact", "No, start normally" )]
        [Category("CompactMode")]
        [XmlElement("CompactModeOnStartup")]
        public bool CompactModeOnStartup
        {
            get
            {
                string val = GetValue(STARTINCOMPACTMODE, bool.FalseString);
                return (val == bool.TrueString);
            }
            set { SetValue(STARTINCOMPACTMODE, value ? bool.TrueString : bool.FalseString);
            FirePropertyChanged(STARTINCOMPACTMODE, null);
            }
        }

        /// <summary>
        /// If provided, Commander requires the pasword to get back into interact mode.
        /// </summary>
        [Description("If provided, Commander requires password to leave compact mode")]
        [Category("CompactMode")]
        [XmlElement("LockPassword")]
        public string LockPassword
        {
            // An unset or empty value reads as "", which callers treat as no password.
            get { return GetValue(LOCKPASSWORD, ""); }
            set { SetValue(LOCKPASSWORD, value);
            FirePropertyChanged(LOCKPASSWORD, null);
            }
        }

        /// <summary>
        /// Comma separated logging option keys used to assist runtime debugging.
        /// </summary>
        [Description("A comma separated string containing logging option keys used to assist runtime debugging.")]
        [XmlElement("DebugOptions")]
        [DefaultValue("None")]
        public string DebugOptions
        {
            get { return GetValue(DEBUGOPTIONS, "None"); }
            set {
                // Null and empty both become "None", so the logger and the file never receive an
                // empty value.
                if(string.IsNullOrEmpty(value))
                {
                    value = "None";
                }
                #pragma warning disable CS0618 // Type or member is obsolete
                // The logger is updated before the value is saved, so it changes even if saving
                // fails.
                Logger.DebugOptions = value;
                #pragma warning restore CS0618 // Type or member is obsolete
                SetValue(DEBUGOPTIONS, value);
            }
        }
        
        /// <summary>
        /// specifies whether to launch a fwatcher thread to monitor posted files, and post them to cloud
        /// </summary>
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        [Description("When set, Commander will watch a folder and create a CloudRPA job when it detects new files. This value must be formatted as folder watcher command line arguments with each line watching a separate folder. Argument details are as follows. The Caption will appear in the titlebar.  The Filter is a pattern (like *.csv) which will be used to find files.  The URL is the web address of your CloudRPA instance like \"http://rpa-server.example/deb\". Version is either P for production or S for staging.  ImporterKey is the guid provided by your CloudRPA project diagram which identifies the importer target for the batch.\n\nDeleting this string will reset to default value.  Default value is simply a guide and will turn off FolderWatcher.  Requires a Commander restart for changes to take effect.")]
        [DefaultValue(FW_DEFAULT)]
        [XmlElement("FolderWatcher")]
        public string FolderWatcher
        {
            get 
            {
                string val = GetValue(FOLDERWATCHER, FW_DEFAULT);
                // Stored null or empty text reads as the placeholder, so the grid always shows the
                // argument guide.
                if (string.IsNullOrEmpty(val))
                    return FW_DEFAULT;
                return val;
            }
            set
            { 
                // Saving the unchanged placeholder clears the setting instead of storing the guide
                // text.
                if(value == FW_DEFAULT)
                    value = null;
                SetValue(FOLDERWATCHER, value);
                FirePropertyChanged(FOLDERWATCHER, null);
            }
        }
        public string GetFolderWatcherRealValue()
        {
            // Returns null when nothing real is configured, because ConfigGetValue gives the
            // default for a missing or empty entry.
            return GetValue(FOLDERWATCHER, null);
        }

        /// <summary>
        /// specifies whether Commander should show the compact-mode "Settings" link
        /// </summary>
        [DefaultValue(false)]
        [Description("When true, no \"Configure\" link is shown compact mode.  Note: Hotkey F12 still works.")]
        [PropertyValueDisplayedAs("Yes, conceal link", "No, show link" )]
        [Category("CompactMode")]
        [XmlElement("HideLink")]
        public bool HideLink
        {
            get
            {
                string val = GetValue(HIDELINK, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(HIDELINK, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(HIDELINK, null);
            }
        }

        /// <summary>
        /// Specifies whether the magic button should display or not if there is a single action which can be run.
        /// Note: Magic button will not display if no actions can be run.
        /// </summary>
        [DefaultValue(true)]
        [Description("Specifies the behavior of the magic button when only one action is present. If \"Auto\" the magic button will not show a dropdown if there is only one action.  If \"Standard\" the magic button will show a dropdown list unless an explicit override is present.")]
        [PropertyValueDisplayedAs("Auto-Overrides", "Standard-Overrides " )]
        [Category("MagicButton")]
        [XmlElement("ButtonOverrideMode")]
        public bool OverrideMode
        {
            get
            {
                string val = GetValue(MAGICBUTTONOVERRIDEMODE, bool.TrueString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(MAGICBUTTONOVERRIDEMODE, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(MAGICBUTTONOVERRIDEMODE, null);
            }
        }

        /// <summary>
        /// Specifies whether the magic button should display or not if there is a single action which can be run.
        /// Note: Magic button will not display if no actions can be run.
        /// </summary>
        public bool IsAutoOverrideMode()
        {
            // Same value as OverrideMode: true means auto-override.
            bool val = OverrideMode;
            return val;
        }

        /// <summary>
        /// Specifies whether the magic button should create (display) or not if no actions are available.
        /// </summary>
        [DefaultValue(false)]
        [Description("Specifies whether the magic button will display if no actions can be run. ")]
        [PropertyValueDisplayedAs("Only If Actions Available", "Always" )]
        [Category("MagicButton")]
        [XmlElement("ButtonCreateMode")]
        public bool CreateMode
        {
            get
            {
                string val = GetValue(MAGICBUTTONCREATEMODE, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(MAGICBUTTONCREATEMODE, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(MAGICBUTTONCREATEMODE, null);
            }
        }

        /// <summary>
        /// Specifies whether the magic button should display or not in context menu for the 
        /// Commander application.
        /// </summary>
        [DefaultValue(false)]
        [Description("Specifies whether the magic button alerts will be shown on the commander context menu. ")]
        [PropertyValueDisplayedAs("Yes, Show in System Tray Menu", "No" )]
        [Category("MagicButton")]
        [XmlElement("ButtonShowInTray")]
        public bool ShowAlertsInTray
        {
            get
            {
                string val = GetValue(MAGICBUTTONSHOWINCONTEXT, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(MAGICBUTTONSHOWINCONTEXT, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(MAGICBUTTONSHOWINCONTEXT, null);
            }
        }

        /// <summary>
        /// Specifies whether the magic button should suppress the creation of empty buttons.
        /// </summary>
        public bool IsSuppressEmptyButtonsMode()
        {
            // Returns CreateMode unchanged: true means empty buttons are suppressed.
            bool val = CreateMode;
            return val;
        }

        /// <summary>
        /// Specifies whether RenneVo should do a network check upon loading
        /// </summary>
        [DefaultValue(false)]
        [Description("Specifies whether Commander performs a network check at startup. ")]
        [PropertyValueDisplayedAs("Check network at startup", "Don't check network" )]
        public bool NetCheck
        {
            get
            {
                // An unset key reads as true.
                string val = GetValue(NETCHECKKEY, bool.TrueString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(NETCHECKKEY, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(NETCHECKKEY, null);
            }
        }

        /// <summary>
        /// Specifies whether a sound is played when the magic button appears or not.
        /// </summary>
        [Category("Sounds")]
        [DefaultValue(false)]
        [Description("Specifies whether or not a sound will be played when the magic button appears in a target application screen.")]
        [PropertyValueDisplayedAs("Sound On", "Sound Off" )]
        [XmlElement("ButtonAppear")]
        public bool MagicButtonAppear
        {
            get
            {
                string val = GetValue(BUTTONAPPEARSOUNDKEY, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(BUTTONAPPEARSOUNDKEY, value ? bool.TrueString : bool.FalseString);
            }
        }

        /// <summary>
        /// Specifies whether a sound is played when pasting to an integrated application screen or not.
        /// </summary>
        [Category("Sounds")]
        [DefaultValue(false)]
        [Description("Specifies whether or not a sound will be played every time a value is pasted into an integrated application screen field.")]
        [PropertyValueDisplayedAs("Sound On", "Sound Off" )]
        public bool Paste
        {
            get
            {
                string val = GetValue(PASTESOUNDKEY, bool.FalseString);
                return (val == bool.TrueString);
            }
            set
            {
                SetValue(PASTESOUNDKEY, value ? bool.TrueString : bool.FalseString);
                FirePropertyChanged(PASTESOUNDKEY, null);
            }
        }

        /// <summary>
        /// Specifies the key used to supress the active action.  Primarily used to supress auto-paste.
        /// </summary>
        [Description("A keyboard key which, when held down, will supress certain actions, like auto-paste, auto-execute, etc...")]
        public SuppressKey.AvailableKeys SuppressKey
        {
            get
            {
                // Defaults to Ctrl. Stored text that is not an AvailableKeys name makes Enum.Parse
                // throw.
                string val = GetValue(SUPPRESSKEYKEY, RenneVo.Core.SuppressKey.AvailableKeys.Ctrl.ToString());
                return (SuppressKey.AvailableKeys)Enum.Parse(typeof(SuppressKey.AvailableKeys), val);
            }
            set
            {
                SetValue(SUPPRESSKEYKEY, value.ToString());
                FirePropertyChanged(SUPPRESSKEYKEY, null);
            }
        }

        /// <summary>
        /// Specifies where on target app screens the magic button appears.
        /// </summary>
        [Description("Your preferred location for the magic button on target applications.")]
        [Category("MagicButton")]
        [XmlElement("ButtonStyle")]
        public AnchorLocations ButtonStyle
        {
            get {
                // Defaults to Titlebar. Stored text that is not an AnchorLocations name makes
                // Enum.Parse throw.
                string val = GetValue(ANCHORLOCATIONKEY, AnchorLocations.Titlebar.ToString());
                return (AnchorLocations)Enum.Parse(typeof(AnchorLocations), val);
            }
            set
            {
                SetValue(ANCHORLOCATIONKEY, value.ToString());
                FirePropertyChanged(ANCHORLOCATIONKEY, null);
            }
        }


        /// <summary>
        /// If true, the commander option flag is set for auto-snaggle mode else it is not.
        /// </summary>
        /// <returns></returns>
        [Browsable(false)]
        public bool IsSnaggleOverride
        {
            get{
                return SnaggleOverrideMode;
            }
        }
        #endregion Properties (public/instance)

        #region Methods (public/instance)
        public string ConfigGetValue(string owner, string element, string defaultValue)
        {
            var k = ConfigData.AssembleKey(owner, element);
            // An entry stored as "" reads as the default, the same as a missing key. A stored null
            // is returned as null.
            if (_configCollection.ContainsKey(k))
            {
                if (_configCollection[k].Value == "")
                    return defaultValue;
                return _configCollection[k].Value;
            }
            return defaultValue;
        }

        public void ConfigSetValue(string owner, string element, string value)
        {
            // Set before saving so that ConfigSave below actually writes.
            _changed = true;
            var k = ConfigData.AssembleKey(owner, element);
            if (_configCollection.ContainsKey(k))
                _configCollection[k].Value = value;
            else
                _configCollection.Add(new ConfigData(owner, element, value));
            // Every set rewrites the whole config file immediately.
            ConfigSave();
        }

        public void ConfigSetValueEncrypted(string owner, string element, string value, string password)
        {
            // Null is stored unencrypted, so it reads back as null rather than as ciphertext.
            if (value != null)
                ConfigSetValue(owner, element, Crypto.EncryptDataDPAPI(value, null));
            else
                ConfigSetValue(owner, element, null);
        }

        public string ConfigGetValueEncrypted(string owner, string element, string defaultValue, string password)
        {
            // The default also goes through decryption, so a non-null default must already be in
            // DPAPI-encrypted form.
            string val = ConfigGetValue(owner, element, defaultValue);
            if (val != null)
                return Crypto.DecryptDataDPAPI(val, null);
            return null;
        }

        public string[] ConfigGetElements(string owner)
        {
            List<string> output = new List<string>();
            foreach (ConfigData cd in _configCollection)
            {
                // Exact, case-sensitive owner match; elements come back in collection order.
                if (cd.Owner == owner)
                    output.Add(cd.Element);
            }
            return output.ToArray();
        }

        public void ConfigRemoveElement(string owner, string element)
        {
            // Set even when the key is absent. Nothing is saved then, but the next ConfigSave
            // writes the file.
            _changed = true;
            string key = ConfigData.AssembleKey(owner, element);
            if (_configCollection.ContainsKey(key))
            {
                _configCollection.Remove(_configCollection[key]);
                ConfigSave();
            }
        }

        public void ConfigSave()
        {
            // Without unsaved edits, the file is left untouched.
            if (_changed)
            {
                Serializers.ConfigSerializer.SerializeToFile(_configCollection, DefaultConfigPath);
                _changed = false;
            }
        }
        #endregion Methods (public/instance)

        #region Implementation (public)
        /// <summary>
        /// Maps the stored style to the button library's enum. Any value other than Top or Right
        /// gives Titlebar.
        /// </summary>
        public RenneVo.ButtonLib.ButtonAnchorLocations GetAnchorInfo()
        {

            if (ButtonStyle == AnchorLocations.Top)
                return RenneVo.ButtonLib.ButtonAnchorLocations.Top;
            else if (ButtonStyle == AnchorLocations.Right)
                return RenneVo.ButtonLib.ButtonAnchorLocations.Right;
            return RenneVo.ButtonLib.ButtonAnchorLocations.Titlebar;
        }

        #endregion Implementation (public)
    }
}
