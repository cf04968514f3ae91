/*
 * Declares the form's controls and the current-model state, does startup, and holds the entry
 * point. Init prepares the asset manager, checks editor permission and opens any files named on
 * the command line. CurrentXModel and CurrentXModelElement are the two setters that drive the
 * enabled state and content of every editing control. Other handlers, and the grid's selection, go
 * through these setters. Because of that, the grid row, the detail control and the backing fields
 * stay in agreement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RenneVo.Core;

namespace RenneVo.XModelEditor
{
    /// <summary>
    /// XModelEditorForm provides a gui interface to edit
    /// XModel contents.
    /// </summary>
	public partial class XModelEditorForm : System.Windows.Forms.Form
	{
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UICommand File1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFile;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileSave;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileSaveAs;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileNew;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileOpen;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileExit;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileNew1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileOpen1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileSave1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileSaveAs1;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileExit1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox3323;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxID;
        private System.Windows.Forms.Label label2;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
        private Janus.Windows.GridEX.GridEX gridEXXModelElements;
        private Janus.Windows.EditControls.UIButton btnAdd;
        private System.Windows.Forms.Label label1;
        private XModelElementControl elementControl1;
        /// <summary>
        /// Backing field for CurrentXModel; the move buttons read it directly.
        /// </summary>
        private RenneVo.Core.XModel _currentXModel;
        private Janus.Windows.EditControls.UIButton btnRemove;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Janus.Windows.EditControls.UIButton btnDn;
        private Janus.Windows.EditControls.UIButton btnUp;
        private Janus.Windows.UI.CommandBars.UICommand CommandHelp1;
        private Janus.Windows.UI.CommandBars.UICommand CommandHelpOnlineHelp1;
        private Janus.Windows.UI.CommandBars.UICommand CommandHelpAbout1;
        private Janus.Windows.UI.CommandBars.UICommand CommandHelpOnlineHelp;
        private Janus.Windows.UI.CommandBars.UICommand CommandHelpAbout;
        private Janus.Windows.UI.CommandBars.UICommand Separator3;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileClose1;
        private Janus.Windows.UI.CommandBars.UICommand CommandFileClose;
        private Janus.Windows.UI.CommandBars.UICommand CommandHelp;
        /// <summary>
        /// Backing field for the write-only CurrentXModelElement; the move buttons read it
        /// directly.
        /// </summary>
        private RenneVo.Core.XModelElement _currentXModelElement;

        /// <summary>
        /// Initialization. 
        /// </summary>
        public void Init()
        {
            try
            {
                // These three initializations run before the permission check, which uses
                // AssetManager.Current.
                AssetManager.Init();
                RxLicense.Init();
                CommanderOptions.Init();

                // CHECK DEVELOPER PERMISSION
                if (!SuppressKey.IsPressed && !AssetManager.Current.Provider.IsXModelEditorPermitted())
                {
                    MessageBox.Show("Sorry, you need developer access to perform this function.", "Access Denied");
                    this.Close();
                    return;
                }
                
                AssetManager.Ready();

                // CHECK IF COMMAND LINE OR SHORTCUT WAS USED TO START APPLICATION
                string[] args = System.Environment.GetCommandLineArgs();
                // Starts at 1 because the first entry returned by GetCommandLineArgs is the
                // program itself.
                for (int i = 1; i < args.Length; i++)
                {
                    string arg = args[i];
                    // An argument ending in "-ref" is replaced by the text of that file, which is
                    // then used as the asset URL. If the read fails, the argument itself is used.
                    if (arg.EndsWith("-ref"))
                    {
                        // READ REF FILE    
                        try
                        {
                            arg = System.IO.File.ReadAllText(arg);
                        }
                        catch { }
                    }
                    // Make it absolute
                    else if (!arg.StartsWith("file://", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        arg = "file://" + arg; 
                    }
                    // Open
                    try
                    {
                        // Each argument that resolves is opened in turn, so the last one wins. An
                        // argument that fails is skipped without a message.
                        XModelAsset asset = AssetManager.Current.GetXModelAsset(arg);
                        if (asset != null)
                        {
                            FileOpen(asset.URL);
                        }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Asset Provider Error");
                this.Close();
            }
        }
        
        /// <summary>
        /// CurrentXModel - Defines what XModel is currently being manipulated 
        /// by the form.
        /// </summary>
        public XModel CurrentXModel
		{
			get { return _currentXModel; }
			set 
			{
				// The field is assigned before the edit boxes are filled, so their TextChanged
				// handlers write into the new model and not the previous one.
				_currentXModel = value;
                if (value == null)
                {
                    this.gridEXXModelElements.Enabled = false;
                    this.gridEXXModelElements.BackColor = System.Drawing.SystemColors.Control;
                    this.btnAdd.Enabled = false;
                    this.btnRemove.Enabled = false;
                    this.btnUp.Enabled = false;
                    this.btnDn.Enabled = false;
                    this.editBoxDescription.Enabled = false;
                    this.editBoxID.Enabled = false;
                    
                    this.editBoxDescription.Text = "";
                    this.editBoxID.Text = "";
                    this.gridEXXModelElements.SetDataBinding(null, null);
                    this.CurrentXModelElement = null;
                }
                else
                {
                    this.gridEXXModelElements.Enabled = true;
                    this.gridEXXModelElements.BackColor = System.Drawing.SystemColors.Window;
                    this.btnAdd.Enabled = true;
                    // Button states come from the grid's current row, the same rules
                    // SelectionChanged uses; a negative Row disables Remove, Up and Down.
                    this.btnRemove.Enabled = this.gridEXXModelElements.Row >= 0;
                    this.btnUp.Enabled = this.gridEXXModelElements.Row > 0;
                    this.btnDn.Enabled = this.gridEXXModelElements.Row >= 0 && this.gridEXXModelElements.Row != this.gridEXXModelElements.RowCount - 1;
                    this.editBoxDescription.Enabled = true;
                    this.editBoxID.Enabled = true;

                    this.editBoxDescription.Text = _currentXModel.Description;
                    this.editBoxID.Text = _currentXModel.ID;
                    this.gridEXXModelElements.SetDataBinding(_currentXModel.XModelElements, null);
                    // The first element becomes current; an empty list leaves none selected and
                    // the detail control disabled.
                    if (_currentXModel.XModelElements.Count > 0)
                    {
                        this.CurrentXModelElement = _currentXModel.XModelElements[0];
                    }
                    else
                    {
                        this.CurrentXModelElement = null;
                    }
                }
			}
		}

        /// <summary>
        /// CurrentXModelElement - Defines what element on the XModel is being 
        /// currently manipulated by the form.
        /// </summary>
		public RenneVo.Core.XModelElement CurrentXModelElement
		{
            set
            {
                // Returning on the same reference stops a loop. Setting the grid row raises
                // SelectionChanged, which calls back here with the same value.
                if (_currentXModelElement == value) { return; }
                _currentXModelElement = value;
                elementControl1.SetData(value);
                elementControl1.Enabled = value != null;
                
                // Moves the grid to the row bound to the new element; a null or unlisted value
                // matches no row, and the selection stays where it is.
                if (gridEXXModelElements.GetRow() != null && gridEXXModelElements.GetRow().DataRow != value)
                {
                    for (int i = 0; i < gridEXXModelElements.RowCount; i++)
                    {
                        if (gridEXXModelElements.GetRow(i).DataRow == value)
                        {
                            gridEXXModelElements.Row = i;
                        }
                    }
                }
            }
		}

        /// <summary>
        /// XModelEditorForm - Defines a new XModelEditorForm and initializes it.
        /// </summary>
		public XModelEditorForm()
		{
			InitializeComponent();
            // Hooked here because this handler is not wired in InitializeComponent.
            this.elementControl1.NameChanged += new EventHandler(XModelControl1_NameChanged);
            this.Icon = RenneVo.XModelEditor.Properties.Resources.XModel_32;
        }

        /// <summary>
        /// Dispose - Free any other resources.
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components holds the command manager and the error provider created in
				// InitializeComponent.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Main - Primary Windows entry point for XModel Editor application.
        /// </summary>
        [STAThread]
		private static void Main()
		{
			Application.Run(new XModelEditorForm());
		}        
	}
}
