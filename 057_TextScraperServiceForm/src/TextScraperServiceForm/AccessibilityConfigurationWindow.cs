using RenneVo.Common;
using RenneVo.Common.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TextScraperServiceForm
{
    /// <summary>
    /// Interaction logic for AccessibilityConfigurationWindow.xaml
    /// </summary>
    public partial class AccessibilityConfigurationWindow : System.Windows.Window
    {
        private AccessibilityConfigurationVM _vm;
        private bool _hasValue;
        private AccessibilityConfiguration _configuration;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessibilityConfigurationWindow"/> class.
        /// </summary>
        /// <param name="config">The config.</param>
        public AccessibilityConfigurationWindow(AccessibilityConfiguration config)
        {
            InitializeComponent();
            _vm = new AccessibilityConfigurationVM(config);

            // An empty or null configuration starts with one blank control scrape so the editor
            // never opens with nothing to edit.
            if (!_vm.ControlScrapes.Any())
                _vm.AddControlScrape();

            this.DataContext = _vm;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has value.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has value; otherwise, <c>false</c>.
        /// </value>
        public Boolean HasValue
        {
            get { return _hasValue; }
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        public AccessibilityConfiguration Configuration
        {
            get { return _configuration; }
        }

        /// <summary>
        /// Handles the Click event of the Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // In text mode the XML in Text is the working copy, so it must parse back into
            // ControlScrapes before closing; on failure the window stays open and HasValue stays
            // false.
            if (_vm.TextMode)
            {
                // LoadConfiguration already shows the "Xml is invalid." message, so returning here
                // is all that is needed.
                if (!_vm.LoadConfiguration())
                    return;
            }
            // HasValue is set only on this path, so closing the window any other way leaves
            // Configuration null for the caller.
            _hasValue = true;
            _configuration = _vm.AccessibilityConfiguration;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the _btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void _btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Any failure in the dialog, in serializing or in writing the file is shown to the
            // user as a message.
            try
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                dialog.Filter = "Xml Files (.xml)|*.xml";
                dialog.CheckPathExists = true;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The XML comes from the list of control scrapes; in text mode Text is parsed
                    // into that list first, so edits made in text mode are saved.
                    if (_vm.TextMode && !_vm.LoadConfiguration())
                        return;
                    String xml = _vm.AccessibilityConfiguration.Serialize();
                    System.IO.File.WriteAllText(dialog.FileName, xml);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the _btnLoad control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void _btnLoad_Click(object sender, RoutedEventArgs e)
        {
            // Read errors are swallowed, but invalid XML still shows a message because
            // LoadConfiguration reports it itself.
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                dialog.Filter = "Xml Files (.xml)|*.xml";
                dialog.Multiselect = false;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Text is assigned before parsing, so after a failed load the text editor
                    // still holds the file's contents while the list keeps its old rules.
                    _vm.Text = System.IO.File.ReadAllText(dialog.FileName);
                    _vm.LoadConfiguration();
                }
            }
            catch
            { }
        }
    }

    /// <summary>
    /// AccessibilityConfigurationVM for window.
    /// </summary>
    public class AccessibilityConfigurationVM : BaseVM
    {
        private Boolean _toolMode, _textMode;
        private String _text;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessibilityConfigurationVM"/> class.
        /// </summary>
        public AccessibilityConfigurationVM()
        {
            this._toolMode = true;
            this._textMode = false;
            this.ControlScrapes = new ObservableCollection<ControlScrapeVM>();
            this.OnAddControlScrape = new DelegateCommand() { CommandAction = () => { this.AddControlScrape(); } };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessibilityConfigurationVM"/> class.
        /// </summary>
        /// <param name="config">The config.</param>
        public AccessibilityConfigurationVM(AccessibilityConfiguration config)
            : this()
        {
            // A null configuration, a null list or an empty list all leave ControlScrapes empty;
            // the window then adds the blank entry.
            if (config != null && config.ControlScrapes != null && config.ControlScrapes.Any())
            {
                foreach (var controlScrape in config.ControlScrapes)
                {
                    var controlScrapeVM = new ControlScrapeVM(controlScrape);
                    controlScrapeVM.OnControlScrapeDelete += new ControlScrapeDelegate(controlScrape_OnControlScrapeDelete);
                    this.ControlScrapes.Add(controlScrapeVM);
                }
            }
        }

        /// <summary>
        /// Gets the accessibility configuration.
        /// </summary>
        /// <value>
        /// The accessibility configuration.
        /// </value>
        public AccessibilityConfiguration AccessibilityConfiguration
        {
            // A new snapshot is built on every read, so changes to the result do not flow back
            // into the view models.
            get
            {
                return new AccessibilityConfiguration()
                {
                    ControlScrapes = ControlScrapes.Select(p => { return p.ControlScrape; }).ToArray()
                };
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [tool mode].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [tool mode]; otherwise, <c>false</c>.
        /// </value>
        public Boolean ToolMode
        {
            get { return _toolMode; }
            set
            {
                // Switching to tool mode first parses Text; if that fails the view is forced back
                // into text mode and all four bindings are notified so the toggle snaps back.
                if (value == true)
                    if (!LoadConfiguration())
                    {
                        _textMode = true;
                        _toolMode = false;
                        this.RaisePropertyChanged("ToolMode");
                        this.RaisePropertyChanged("TextMode");
                        this.RaisePropertyChanged("ToolModeVisibility");
                        this.RaisePropertyChanged("TextModeVisibility");
                        return;
                    }

                _toolMode = value;
                _textMode = !value;
                this.RaisePropertyChanged("ToolMode");
                this.RaisePropertyChanged("TextMode");
                this.RaisePropertyChanged("ToolModeVisibility");
                this.RaisePropertyChanged("TextModeVisibility");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [text mode].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [text mode]; otherwise, <c>false</c>.
        /// </value>
        public Boolean TextMode
        {
            get { return _textMode; }
            set
            {
                // Entering text mode regenerates Text from the current list, so any earlier
                // unparsed text is replaced.
                if (value == true)
                {
                    _textMode = value;
                    _toolMode = !value;
                    this.RaisePropertyChanged("ToolMode");
                    this.RaisePropertyChanged("TextMode");
                    this.RaisePropertyChanged("ToolModeVisibility");
                    this.RaisePropertyChanged("TextModeVisibility");

                    this._text = this.AccessibilityConfiguration.Serialize();
                    // Text is raised here because the field is written directly.
                    this.RaisePropertyChanged("Text");
                    return;
                }

                // Setting TextMode to false means going back to tool mode, so the text must parse
                // first, as in ToolMode.
                if (!LoadConfiguration())
                {
                    _textMode = true;
                    _toolMode = false;
                    this.RaisePropertyChanged("ToolMode");
                    this.RaisePropertyChanged("TextMode");
                    this.RaisePropertyChanged("ToolModeVisibility");
                    this.RaisePropertyChanged("TextModeVisibility");
                    return;
                }

                _textMode = value;
                _toolMode = !value;
                this.RaisePropertyChanged("ToolMode");
                this.RaisePropertyChanged("TextMode");
                this.RaisePropertyChanged("ToolModeVisibility");
                this.RaisePropertyChanged("TextModeVisibility");

                // Text is rewritten from the list that was just loaded, but no change notification
                // is raised for it here.
                this._text = this.AccessibilityConfiguration.Serialize();
            }
        }

        /// <summary>
        /// Gets the tool mode visibility.
        /// </summary>
        /// <value>
        /// The tool mode visibility.
        /// </value>
        public Visibility ToolModeVisibility
        {
            get
            {
                if (!this._toolMode)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the text mode visibility.
        /// </summary>
        /// <value>
        /// The text mode visibility.
        /// </value>
        public Visibility TextModeVisibility
        {
            get
            {
                if (!this._textMode)
                    return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public String Text
        {
            get { return _text; }
            // Setting Text raises a change notification so the bound editor is refreshed.
            set { _text = value; this.RaisePropertyChanged("Text"); }
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <returns></returns>
        public Boolean LoadConfiguration()
        {
            // A null text, an unparsable text, a null list and an empty list all fall through to
            // the same error message.
            if (_text != null)
            {
                var config = _text.DeserializeToAccessibilityConfiguration();
                if (config != null && config.ControlScrapes != null && config.ControlScrapes.Any())
                {
                    // The old list is cleared only after the parse succeeds, so a bad text leaves
                    // the current rules untouched.
                    this.ControlScrapes.Clear();
                    foreach (var controlScrape in config.ControlScrapes)
                    {
                        var controlScrapeVM = new ControlScrapeVM(controlScrape);
                        // Each row must be subscribed here, otherwise its delete button would
                        // raise an event nobody removes it for.
                        controlScrapeVM.OnControlScrapeDelete += new ControlScrapeDelegate(controlScrape_OnControlScrapeDelete);
                        this.ControlScrapes.Add(controlScrapeVM);
                    }

                    return true;
                }
            }
            MessageBox.Show("Xml is invalid.");
            return false;
        }

        /// <summary>
        /// Gets or sets the control scrapes.
        /// </summary>
        /// <value>
        /// The control scrapes.
        /// </value>
        public ObservableCollection<ControlScrapeVM> ControlScrapes { get; set; }

        /// <summary>
        /// Gets the on add control scrape.
        /// </summary>
        /// <value>
        /// The on add control scrape.
        /// </value>
        public DelegateCommand OnAddControlScrape
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds the control scrape.
        /// </summary>
        public void AddControlScrape()
        {
            // Rows not created by this class would be left without a delete handler; every path
            // that adds to ControlScrapes subscribes it.
            var controlScrapeVM = new ControlScrapeVM();
            controlScrapeVM.OnControlScrapeDelete += new ControlScrapeDelegate(controlScrape_OnControlScrapeDelete);
            controlScrapeVM.AddProperty();
            this.ControlScrapes.Add(controlScrapeVM);
        }

        /// <summary>
        /// Handles the OnControlScrapeDelete event of the controlScrape control.
        /// </summary>
        /// <param name="controlScrape">The control scrape.</param>
        private void controlScrape_OnControlScrapeDelete(ControlScrapeVM controlScrape)
        {
            this.ControlScrapes.Remove(controlScrape);
        }
    }

    /// <summary>
    /// ControlScrape VM.
    /// </summary>
    public class ControlScrapeVM : BaseVM
    {
        private String _textProperty;
        private Boolean _skipChildren;
        private Boolean _skipElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlScrapeVM"/> class.
        /// </summary>
        public ControlScrapeVM()
        {
            this.Properties = new ObservableCollection<PropertyVM>();
            this.OnDeleteControlScrape = new DelegateCommand() { CommandAction = () => { this.DeleteControlScrape(); } };
            this.OnAddProperty = new DelegateCommand() { CommandAction = () => { this.AddProperty(); } };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlScrapeVM"/> class.
        /// </summary>
        /// <param name="controlScrape">The control scrape.</param>
        public ControlScrapeVM(ControlScrape controlScrape) : this()
        {
            // A null scrape gives an empty row with no properties and default flags.
            if (controlScrape != null)
            {
                if (controlScrape.Properties != null && controlScrape.Properties.Any())
                {
                    foreach (var property in controlScrape.Properties)
                    {
                        var propertyVM = new PropertyVM(property);
                        propertyVM.OnPropertyDelete += new PropertyDelegate(property_OnPropertyDelete);
                        this.Properties.Add(propertyVM);
                    }
                }
                this.TextProperty = controlScrape.TextProperty;
                this.SkipChildren = controlScrape.SkipChildren;
                this.SkipElement = controlScrape.SkipElement;
            }
        }

        /// <summary>
        /// Gets the control scrape.
        /// </summary>
        /// <value>
        /// The control scrape.
        /// </value>
        public ControlScrape ControlScrape
        {
            // Built fresh on each read from the current property rows, in list order.
            get
            {
                return new ControlScrape()
                {
                    Properties = this.Properties.Select(p => { return p.Property; }).ToArray(),
                    SkipChildren = this.SkipChildren,
                    SkipElement = this.SkipElement,
                    TextProperty = this.TextProperty
                };
            }
        }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public ObservableCollection<PropertyVM> Properties { get; set; }

        /// <summary>
        /// Gets or sets the text property.
        /// </summary>
        /// <value>
        /// The text property.
        /// </value>
        public String TextProperty
        {
            get { return _textProperty; }
            set { _textProperty = value; this.RaisePropertyChanged("TextProperty"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [skip children].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [skip children]; otherwise, <c>false</c>.
        /// </value>
        public Boolean SkipChildren
        {
            get { return _skipChildren; }
            set { _skipChildren = value; this.RaisePropertyChanged("SkipChildren"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [skip element].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [skip element]; otherwise, <c>false</c>.
        /// </value>
        public Boolean SkipElement
        {
            get { return _skipElement; }
            set { _skipElement = value; this.RaisePropertyChanged("SkipElement"); }
        }

        /// <summary>
        /// Gets the on delete control scrape.
        /// </summary>
        /// <value>
        /// The on delete control scrape.
        /// </value>
        public DelegateCommand OnDeleteControlScrape
        {
            get;
            private set;
        }

        /// <summary>
        /// Deletes the control scrape.
        /// </summary>
        private void DeleteControlScrape()
        {
            if (OnControlScrapeDelete != null)
                OnControlScrapeDelete(this);
        }

        /// <summary>
        /// Occurs when [on control scrape delete].
        /// </summary>
        public event ControlScrapeDelegate OnControlScrapeDelete;

        /// <summary>
        /// Gets the on add property.
        /// </summary>
        /// <value>
        /// The on add property.
        /// </value>
        public DelegateCommand OnAddProperty
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds the property.
        /// </summary>
        public void AddProperty()
        {
            var propertyVM = new PropertyVM();
            propertyVM.OnPropertyDelete += new PropertyDelegate(property_OnPropertyDelete);
            this.Properties.Add(propertyVM);
        }

        /// <summary>
        /// Handles the OnPropertyDelete event of the property VM.
        /// </summary>
        /// <param name="property">The property.</param>
        private void property_OnPropertyDelete(PropertyVM property)
        {
            this.Properties.Remove(property);
        }
    }

    /// <summary>
    /// Property VM.
    /// </summary>
    public class PropertyVM : BaseVM
    {
        private String _name, _value;
        private CompareMethod _compareMethod;
        private Boolean _caseSensitive;
        private Navigation _navigationToAdd;

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyVM"/> class.
        /// </summary>
        public PropertyVM()
        {
            this.Navigations = new ObservableCollection<NavigationVM>();
            this.OnDeleteProperty = new DelegateCommand() { CommandAction = () => { this.DeleteProperty(); } };
            this.OnAddNavigation = new DelegateCommand() { CommandAction = () => { this.AddNavigation(); } };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyVM"/> class.
        /// </summary>
        /// <param name="property">The property.</param>
        public PropertyVM(Property property) : this()
        {
            if (property != null)
            {
                this.Name = property.Name;
                this.Value = property.Value;
                this.CompareMethod = property.CompareMethod;
                this.CaseSensitive = property.CaseSensitive;
                // Navigation order is kept as loaded, since the steps are applied one after
                // another.
                if (property.Navigations != null && property.Navigations.Any())
                {
                    foreach (var navigation in property.Navigations)
                    {
                        var navigationVM = new NavigationVM(navigation);
                        navigationVM.OnNavigationDelete += new NavigationDelegate(navigationVM_OnNavigationDelete);
                        this.Navigations.Add(navigationVM);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnNavigationDelete event of the navigationVM control.
        /// </summary>
        /// <param name="navigation">The navigation.</param>
        private void navigationVM_OnNavigationDelete (NavigationVM navigation)
        {
 	        this.Navigations.Remove(navigation);
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <value>
        /// The property.
        /// </value>
        public Property Property
        {
            get
            {
                return new Property()
                {
                    Name = this.Name,
                    Value = this.Value,
                    CompareMethod = this.CompareMethod,
                    CaseSensitive = this.CaseSensitive,
                    Navigations = this.Navigations.Select(p => { return p.Navigation; }).ToArray()
                };
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public String Name
        {
            get { return _name; }
            set { _name = value; this.RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public String Value
        {
            get { return _value; }
            set { _value = value; this.RaisePropertyChanged("Value"); }
        }

        /// <summary>
        /// Gets or sets the compare method.
        /// </summary>
        /// <value>
        /// The compare method.
        /// </value>
        public CompareMethod CompareMethod
        {
            get { return _compareMethod; }
            set { _compareMethod = value; this.RaisePropertyChanged("CompareMethod"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [case sensitive].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [case sensitive]; otherwise, <c>false</c>.
        /// </value>
        public Boolean CaseSensitive
        {
            get { return _caseSensitive; }
            set { _caseSensitive = value; this.RaisePropertyChanged("CaseSensitive"); }
        }

        /// <summary>
        /// Gets or sets the navigation to add.
        /// </summary>
        /// <value>
        /// The navigation to add.
        /// </value>
        public Navigation NavigationToAdd
        {
            get { return _navigationToAdd; }
            set { _navigationToAdd = value; this.RaisePropertyChanged("NavigationToAdd"); }
        }

        /// <summary>
        /// Gets or sets the navigations.
        /// </summary>
        /// <value>
        /// The navigations.
        /// </value>
        public ObservableCollection<NavigationVM> Navigations { get; set; }

        /// <summary>
        /// Gets the on add navigation.
        /// </summary>
        /// <value>
        /// The on add navigation.
        /// </value>
        public DelegateCommand OnAddNavigation
        {
            get;
            private set;
        }

        /// <summary>
        /// Adds the navigation.
        /// </summary>
        private void AddNavigation()
        {
            var navigationVM = new NavigationVM(_navigationToAdd);
            navigationVM.OnNavigationDelete += new NavigationDelegate(navigationVM_OnNavigationDelete);
            this.Navigations.Add(navigationVM);
        }

        /// <summary>
        /// Gets the on delete property.
        /// </summary>
        /// <value>
        /// The on delete property.
        /// </value>
        public DelegateCommand OnDeleteProperty
        {
            get;
            private set;
        }

        /// <summary>
        /// Deletes the property.
        /// </summary>
        private void DeleteProperty()
        {
            if (OnPropertyDelete != null)
                OnPropertyDelete(this);
        }

        /// <summary>
        /// Occurs when [on property delete].
        /// </summary>
        public event PropertyDelegate OnPropertyDelete;
    }

    /// <summary>
    /// Navigation VM.
    /// </summary>
    public class NavigationVM : BaseVM
    {
        private Navigation _navigation;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationVM"/> class.
        /// </summary>
        public NavigationVM()
        {
            // A navigation starts as None until the constructor with a value overrides it.
            _navigation = Navigation.None;
            this.OnDeleteNavigation = new DelegateCommand() { CommandAction = () => { this.DeleteNavigation(); } };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationVM"/> class.
        /// </summary>
        /// <param name="navigation">The navigation.</param>
        public NavigationVM(Navigation navigation) : this()
        {
            this.Navigation = navigation;
        }

        /// <summary>
        /// Gets or sets the navigation.
        /// </summary>
        /// <value>
        /// The navigation.
        /// </value>
        public Navigation Navigation
        {
            get { return _navigation; }
            set { _navigation = value; this.RaisePropertyChanged("Navigation"); }
        }

        /// <summary>
        /// Gets the on delete navigation.
        /// </summary>
        /// <value>
        /// The on delete navigation.
        /// </value>
        public DelegateCommand OnDeleteNavigation
        {
            get;
            private set;
        }

        /// <summary>
        /// Deletes the navigation.
        /// </summary>
        private void DeleteNavigation()
        {
            if (OnNavigationDelete != null)
                OnNavigationDelete(this);
        }

        /// <summary>
        /// Occurs when [on navigation delete].
        /// </summary>
        public event NavigationDelegate OnNavigationDelete;
    }
}
