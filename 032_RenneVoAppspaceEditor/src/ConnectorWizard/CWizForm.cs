/*
 * Runs a modal six-step wizard that builds or edits a Connector by having the user pick, at each
 * step, one CWizItem from a pool the form discovers by reflection. The static entry points
 * configure a form and seed its six current choices, either from role or snippet defaults or from
 * the connector's stored wizard data. They then show the form and hand back its Connector.
 * GoToStep loads the shared CWizControl with the step's candidates, and selection changes flow
 * back through SetStepItem into the matching property, while each item's ValidChanged event keeps
 * the Next button current. Finish writes code, ID, serialized wizard data and a hash into the
 * connector, compiles it, and lets the attached ConnectorValidate handler keep the wizard open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor.ConnectorWizard
{
	/// <summary>
	/// Implements ICWizManager and passes itself to every CWizItem constructor and to
	/// CWizData.DeserializeFromDoc, so items and restored wizard data are bound to one form
	/// instance.
	/// </summary>
	public class CWizForm : Form, ICWizManager
	{
#region constants
		/// <summary>
		/// Step indices 0 to 5 give the order that NextStep and BackStep walk and match the Tag
		/// values of the six step indicator labels; StepFirst and StepLast bound navigation.
		/// </summary>
		public int StepExtractStrategy     { get { return 0; }}
		public int StepExtractProcess      { get { return 1; }}
		public int StepPasteProcess        { get { return 2; }}
		public int StepPasteStrategy       { get { return 3; }}
		public int StepMacroStrategy       { get { return 4; }}
		public int StepIdentity            { get { return 5; }}
		public int StepLast { get { return StepIdentity; } }
		public int StepFirst { get { return StepExtractStrategy; } }
#endregion

#region events

		/// <summary>
		/// Raised by Finish after the connector is compiled; a handler that sets Cancel keeps the
		/// wizard open. Each static factory attaches either the create handler or the edit handler.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler ConnectorValidate;

#endregion

#region controls
		private Panel panelTop;
		private Label lblTitle;
		private Label lblSubtitle;
		private PictureBox pictureBox1;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private RenneVo.AppspaceEditor.ConnectorWizard.CWizControl cWizControl;
		private Janus.Windows.EditControls.UIButton btnBack;
		private Janus.Windows.EditControls.UIButton btnNext;
		private Label label1;
		private Panel panelStepIndicator;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private readonly System.ComponentModel.Container components = null;
#endregion

		public CWizForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The image and the event wiring come after InitializeComponent because pictureBox1
            // and cWizControl exist only once it has run.
            pictureBox1.Image = (Image)ResourceManager.GetBitmap("ConnectorWizard.bmp");
			// The handler ignores selection changes while _currentStep is still -1, so the Items
			// and SelectedItem assignments made during construction do not overwrite any step
			// choice.
			cWizControl.SelectedItemChanged += new EventHandler(cWizControl_SelectedItemChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelTop = new Panel();
			this.panelStepIndicator = new Panel();
			this.label1 = new Label();
			this.pictureBox1 = new PictureBox();
			this.lblSubtitle = new Label();
			this.lblTitle = new Label();
			this.btnBack = new Janus.Windows.EditControls.UIButton();
			this.btnNext = new Janus.Windows.EditControls.UIButton();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.cWizControl = new RenneVo.AppspaceEditor.ConnectorWizard.CWizControl();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.panelTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.BackColor = System.Drawing.SystemColors.Window;
			this.panelTop.Controls.Add(this.panelStepIndicator);
			this.panelTop.Controls.Add(this.label1);
			this.panelTop.Controls.Add(this.pictureBox1);
			this.panelTop.Controls.Add(this.lblSubtitle);
			this.panelTop.Controls.Add(this.lblTitle);
			this.panelTop.Dock = DockStyle.Top;
			this.panelTop.Location = new System.Drawing.Point(8, 4);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(461, 60);
			this.panelTop.TabIndex = 0;
			// 
			// panelStepIndicator
			// 
			this.panelStepIndicator.Location = new System.Drawing.Point(296, 4);
			this.panelStepIndicator.Name = "panelStepIndicator";
			this.panelStepIndicator.Size = new System.Drawing.Size(104, 16);
			this.panelStepIndicator.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label1.Location = new System.Drawing.Point(256, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Step:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Highlight;
			this.pictureBox1.Location = new System.Drawing.Point(406, 6);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 48);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// lblSubtitle
			// 
			this.lblSubtitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSubtitle.Location = new System.Drawing.Point(8, 18);
			this.lblSubtitle.Name = "lblSubtitle";
			this.lblSubtitle.Size = new System.Drawing.Size(392, 42);
			this.lblSubtitle.TabIndex = 1;
			this.lblSubtitle.Text = "Subtitle lorem ipsum lorem ipsum lorem ipsum lorem ipsum lorem ipsum lorem ipsum" +
    " lorem ipsum lorem ipsum lorem ipsum lorem ipsum lorem ipsum.";
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(8, 4);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(252, 16);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Title goes here";
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.HighlightActiveButton = false;
			this.btnBack.Location = new System.Drawing.Point(217, 304);
			this.btnBack.Name = "btnBack";
			this.btnBack.ShowFocusRectangle = false;
			this.btnBack.Size = new System.Drawing.Size(66, 28);
			this.btnBack.TabIndex = 1;
			this.btnBack.Text = "<< Back";
			this.btnBack.UseThemes = false;
			this.btnBack.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.HighlightActiveButton = false;
			this.btnNext.Location = new System.Drawing.Point(289, 304);
			this.btnNext.Name = "btnNext";
			this.btnNext.ShowFocusRectangle = false;
			this.btnNext.Size = new System.Drawing.Size(66, 28);
			this.btnNext.TabIndex = 2;
			this.btnNext.Text = "Next >>";
			this.btnNext.UseThemes = false;
			this.btnNext.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// 
			// uiGroupBox1
			// 
            this.uiGroupBox1.Controls.Add(this.cWizControl);
			this.uiGroupBox1.Dock = DockStyle.Top;
			this.uiGroupBox1.Location = new System.Drawing.Point(8, 64);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			this.uiGroupBox1.Size = new System.Drawing.Size(461, 234);
			this.uiGroupBox1.TabIndex = 4;
			this.uiGroupBox1.UseThemes = false;
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Standard;
			// 
			// cWizControl
			// 
			this.cWizControl.Font = new System.Drawing.Font("Tahoma", 8F);
			this.cWizControl.Items = null;
			this.cWizControl.Location = new System.Drawing.Point(4, 16);
			this.cWizControl.Name = "cWizControl";
			this.cWizControl.Padding = new System.Windows.Forms.Padding(2);
			this.cWizControl.SelectedItem = null;
			this.cWizControl.Size = new System.Drawing.Size(448, 214);
			this.cWizControl.TabIndex = 1;
			this.cWizControl.TestCaption = "Test Process";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(397, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(66, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Standard;
			this.btnCancel.Click += new EventHandler(this.btnFinishCancel_Click);
			// 
			// CWizForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// Sized by ClientSize: Mono sizes an auto-sized form by its children's heights only, which left it 22 pixels wide.
			this.ClientSize = new System.Drawing.Size(477, 338);
			this.Controls.Add(this.uiGroupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.panelTop);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "CWizForm";
			this.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Connector Wizard (#Role)";
			this.TopMost = true;
			this.panelTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region shared

		/// <summary>
		/// Order matters here: NodeLink and the manager must be set before SetDefaultsForRole reads
		/// NodeLink, and the defaults must exist before GoToStep shows them. The method returns the
		/// form's Connector object once the dialog closes.
		/// </summary>
		public static Connector CreateSimple(NodeLink nodeLink, RegWin regWin, IConnectorManager connectorManager)
		{
			CWizForm f = new CWizForm();
			f.IsComplex = false;
			f.Connector = new Connector();
			f.NodeLink = nodeLink;
			f.RegWin = regWin;
			f.ConnectorManager = connectorManager;
			if( nodeLink != null )
				f.Text = "Connector Wizard for " + nodeLink.Role.ToString();
			f.SetDefaultsForRole();
			f.GoToStep(f.StepExtractStrategy);
			f.ConnectorValidate += new System.ComponentModel.CancelEventHandler(Form_ConnectorValidateForCreate);
			RenneVo.Core.Animate.ShowDialogLeft(f,20);
			return f.Connector;
		}

		/// <summary>
		/// SetDefaultsForComplex reads ComplexSnippetKeys[0] through RegWin, so the array needs at
		/// least one key and regWin must be set first, or the defaults step throws.
		/// </summary>
		public static Connector CreateComplex(
			string[] complexSnippetKeys, RegWin regWin, 
			IConnectorManager connectorManager)
		{
			CWizForm f = new CWizForm();
			f.IsComplex = true;
			f.ComplexSnippetKeys = complexSnippetKeys;
			f.Connector = new Connector();
			f.RegWin = regWin;
			f.ConnectorManager = connectorManager;
			f.Text = "Complex Connector Wizard";
			f.SetDefaultsForComplex();
			f.GoToStep(f.StepExtractStrategy);
			f.ConnectorValidate += new System.ComponentModel.CancelEventHandler(Form_ConnectorValidateForCreate);
			RenneVo.Core.Animate.ShowDialogLeft(f,20);
			return f.Connector;
		}

		/// <summary>
		/// Returns null when CreateFromConnector declines; otherwise shows the dialog and asks the
		/// manager to refresh the connector it returns.
		/// </summary>
		public static Connector EditSimple(NodeLink nodeLink, RegWin regWin, IConnectorManager connectorManager, Connector connector)
		{
			CWizForm f = CreateFromConnector(false, null, nodeLink, regWin, connectorManager, connector);
			if( f == null )
				return null;
			RenneVo.Core.Animate.ShowDialogLeft(f,20);
			if( f.Connector != null )
				connectorManager.ConnectorRefresh(f.Connector);
			return f.Connector;
		}

		public static Connector EditComplex(string[] complexSnippetKeys, RegWin regWin, 
			IConnectorManager connectorManager, Connector connector)
		{
			CWizForm f = CreateFromConnector(true, complexSnippetKeys, null, regWin, connectorManager, connector);
			if( f == null )
				return null;
			RenneVo.Core.Animate.ShowDialogLeft(f,20);
			if( f.Connector != null )
				connectorManager.ConnectorRefresh(f.Connector);
			return f.Connector;
		}

		/// <summary>
		/// Builds an edit form, or returns null in three cases: the connector has no wizard data,
		/// the user declines the overwrite prompt, or the data cannot be deserialized. Finish
		/// stores GetUniqueHash in WizardHashCode, so a stored hash that no longer matches means
		/// something changed the connector after the wizard last wrote it.
		/// </summary>
		public static CWizForm CreateFromConnector(bool isComplex, string[] complexSnippetKeys, 
			NodeLink nodeLink, RegWin regWin, 
			IConnectorManager connectorManager, Connector connector)
		{
			if( connector == null || connector.WizardData == null )
				return null;

			// check if this looks to have been changed
			int s = connector.GetUniqueHash();
			if( connector.WizardHashCode != s &&
				SlideUpMessageBox.ShowMessage("This connector has been modified outside the connector wizard.  " +
				"Using the wizard to edit it will result in loss of those changes.  Continue anyway?", 
				MessageBoxButtons.YesNo, "Confirm", null, null, true, 20) == DialogResult.No )
				return null;

			CWizForm f = new CWizForm();
			f.IsComplex = isComplex;
			if( isComplex )
			{
				f.ComplexSnippetKeys = complexSnippetKeys;
				f.Connector = connector;
				f.RegWin = regWin;
				f.ConnectorManager = connectorManager;
				f.Text = "Complex Connector Wizard";
			}
			else
			{
				f.Connector = connector;
				f.NodeLink = nodeLink;
				f.RegWin = regWin;
				f.ConnectorManager = connectorManager;
				if( nodeLink != null )
					f.Text = "Connector Wizard for " + nodeLink.Role.ToString();
			}
			// Each property assignment below runs its setter, which swaps the restored instance
			// into AllItems in place of the same-type default. The dropdowns then show the
			// configured restored items and not fresh ones.
			CWizData wizData = CWizData.DeserializeFromDoc(connector.WizardData,f);
			if( wizData == null )
				return null;
			f.ExtractStrategy		= wizData.ExtractStrategy;
			f.ExtractProcess		= wizData.ExtractProcess;
			f.PasteStrategy			= wizData.PasteStrategy;
			f.PasteProcess			= wizData.PasteProcess;
			f.MacroStrategy			= wizData.MacroStrategy;
			f.Identity				= wizData.Identity;

			// The edit handler is attached and the first step shown before the form is returned,
			// so callers only need to show it.
			f.ConnectorValidate += new System.ComponentModel.CancelEventHandler(Form_ConnectorValidateForEdit);
			f.GoToStep(f.StepExtractStrategy);
			return f;
		}
		#endregion

		#region properties
		private NodeLink _nodeLink;
		public NodeLink NodeLink { get { return _nodeLink; } set { _nodeLink = value; } }

		public string[] ComplexSnippetKeys
		{
			get { return _complexSnippetKeys; }
			set { _complexSnippetKeys = value; }
		}

		private IConnectorManager _connectorManager;
		public IConnectorManager ConnectorManager
		{
			get { return _connectorManager; }
			set { _connectorManager = value; }
		}

		private Connector _connector;
		public Connector Connector
		{
			get { return _connector; }
			set { _connector = value; }
		}

		/// <summary>
		/// Built lazily on first access by scanning the executing assembly's exported types. Every
		/// concrete CWizItem subclass is constructed with this form, and only instances reporting
		/// IsAvailable are kept. Each type is scanned once, so the pool holds at most one instance
		/// per type, which GetItemInstance and ReplaceItem rely on. If nothing is available the
		/// list stays empty and the scan repeats on the next access.
		/// </summary>
		private List<CWizItem> _allItems = new List<CWizItem>();
		public List<CWizItem> AllItems
		{
            get
            {
                if (_allItems.Count == 0)
                {
                    foreach (Type t in Assembly.GetExecutingAssembly().GetExportedTypes())
                    {
                        if (!t.IsAbstract && t.IsSubclassOf(typeof(CWizItem)))
                        {
                            // Each CWizItem subclass needs a public constructor that accepts this
                            // form as its single argument; otherwise Activator.CreateInstance
                            // throws here.
                            CWizItem o = (CWizItem)Activator.CreateInstance(t, this);
                            if (o.IsAvailable)
                                _allItems.Add(o);
                        }
                    }
                }
                return _allItems;
            }
		}

		/// <summary>
		/// Stays -1 until the first GoToStep; cWizControl_SelectedItemChanged uses that value to
		/// ignore early changes.
		/// </summary>
		private int _currentStep = -1;
		private RegWin _regWin;
		public RegWin RegWin
		{
			get { return _regWin; }
			set { _regWin = value; }
		}

		/// <summary>
		/// All six step setters follow one pattern: they store the value, and if that exact
		/// instance is not in the pool, ReplaceItem swaps it in for the pool entry of the same
		/// type. A null value is stored but changes nothing in the pool.
		/// </summary>
		private ExtractStrategy _extractStrategy;
		public ExtractStrategy ExtractStrategy
		{
			get { return _extractStrategy; }
			set 
			{ 
				_extractStrategy = value;
				if( !AllItems.Contains(value) )
					ReplaceItem(value);
			}
		}
		private Process _extractProcess;
		public Process ExtractProcess
		{
			get { return _extractProcess; }
			set 
			{ 
				_extractProcess = value;
				if( !AllItems.Contains(value) )
					ReplaceItem(value);
			}
		}
		private PasteStrategy _pasteStrategy;
		public PasteStrategy PasteStrategy
		{
			get { return _pasteStrategy; }
			set 
			{ 
				_pasteStrategy = value;
				if( !AllItems.Contains(value) )
					ReplaceItem(value);
			}
		}


		private Process _pasteProcess;
		public Process PasteProcess
		{
			get { return _pasteProcess; }
			set 
			{
				_pasteProcess = value;
				if( !AllItems.Contains(value) )
					ReplaceItem(value);
			}
		}

		/// <summary>
		/// Backing field for MacroStrategy, which neither default method sets, so it stays null in
		/// new connectors until the macro step selects something.
		/// </summary>
		private MacroStrategy _activator;
		public MacroStrategy MacroStrategy
		{
			get { return _activator; }
			set 
			{
				_activator = value;
				if( !AllItems.Contains(value) )
					ReplaceItem(value);
			}
		}

		private IdentityCWizItem _identity;
		public IdentityCWizItem Identity
		{
			get { return _identity; }
			set 
			{ 
				_identity = value;
				if( !AllItems.Contains(value) )
					ReplaceItem(value);
			}
		}

		/// <summary>
		/// Matches on the exact runtime type, so a subclass never replaces its base. The
		/// replacement is appended at the end, which moves that item to the end of every step list
		/// and of GetAllItemTypes. If no entry of that type exists, for example because it was
		/// unavailable, the item is not added.
		/// </summary>
		private void ReplaceItem(CWizItem item)
		{
			if( item == null )
				return;
			for(int i=0; i<AllItems.Count; i++)
			{
				if( AllItems[i].GetType() == item.GetType() )
				{
					AllItems.RemoveAt(i);
					AllItems.Add(item);
					return; // done
				}
			}
		}

		/// <summary>
		/// Returns a new array of the six current choices in step order on each call; entries can
		/// be null.
		/// </summary>
		public CWizItem[] SelectedItems 
		{ 
			get { return new CWizItem[] {ExtractStrategy,ExtractProcess,PasteStrategy,PasteProcess,
			MacroStrategy,Identity}; }
		}

		/// <summary>
		/// Keeps strategies whose IsComplex matches the form's, plus ExtractStrategyNone in either
		/// mode, in pool order. For example, a complex form lists its complex strategies and the
		/// none item.
		/// </summary>
		public ExtractStrategy[] ExtractStrategies
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(CWizItem i in AllItems)
				{
					if( (i is ExtractStrategy && IsComplex == i.IsComplex) ||
						i is ExtractStrategyNone)
						list.Add(i);
				}
				return (ExtractStrategy[])list.ToArray(typeof(ExtractStrategy));
			}
		}
		/// <summary>
		/// Filters by interface, with no complex filter; ToArray(typeof(Process)) requires every
		/// IProcessExtract item to also be a Process, or it throws InvalidCastException.
		/// </summary>
		public Process[] ExtractProcesses
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(CWizItem i in AllItems)
				{
					if( i is IProcessExtract )
						list.Add(i);
				}
				return (Process[])list.ToArray(typeof(Process));
			}
		}
		/// <summary>
		/// Same filter as the extract strategies: matching IsComplex, plus PasteStrategyNone in
		/// either mode.
		/// </summary>
		public PasteStrategy[] PasteStrategies
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(CWizItem i in AllItems)
				{
					if( (i is PasteStrategy && IsComplex == i.IsComplex) ||
						i is PasteStrategyNone)
						list.Add(i);
				}
                return (PasteStrategy[])list.ToArray(typeof(PasteStrategy));
			}
		}
		/// <summary>
		/// Macro strategies are listed in both simple and complex mode.
		/// </summary>
		public MacroStrategy[] MacroStrategies
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(CWizItem i in AllItems)
				{
					if( i is MacroStrategy )
						list.Add(i);
				}
				return (MacroStrategy[])list.ToArray(typeof(MacroStrategy));
			}
		}
		/// <summary>
		/// Like the extract processes, every IProcessPaste item must also be a Process for the
		/// array conversion to succeed.
		/// </summary>
		public Process[] PasteProcesses
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(CWizItem i in AllItems)
				{
					if( i is IProcessPaste )
						list.Add(i);
				}
				return (Process[])list.ToArray(typeof(Process));
			}
		}


		/// <summary>
		/// Includes the IdentityCWizItem instance itself and any identity subclasses in the pool.
		/// </summary>
		public IdentityCWizItem[] IdentityItems
		{
			get
			{
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				foreach(CWizItem i in AllItems)
				{
                    if (i is IdentityCWizItem)
						list.Add(i);
				}
				return (IdentityCWizItem[])list.ToArray(typeof(IdentityCWizItem));
			}
		}

        /// <summary>
        /// Returns the pool's shared instance of exactly this type and throws ArgumentException
        /// when the type is absent, for example because its IsAvailable was false when the pool was
        /// built.
        /// </summary>
        private CWizItem GetItemInstance(Type type)
        {
            foreach (CWizItem i in AllItems)
            {
                if (i.GetType() == type)
                    return i;
            }
            throw new ArgumentException("Invalid Type specified.");
        }


		#endregion

		#region nav & layout

		/// <summary>
		/// Passed to SerializeToDoc in Finish; the order follows AllItems, which ReplaceItem may
		/// have changed.
		/// </summary>
		public Type[] GetAllItemTypes()
		{
			Type[] types = new Type[AllItems.Count];
			for(int i=0; i<AllItems.Count; i++)
				types[i] = AllItems[i].GetType();
			return types;
		}

		/// <summary>
		/// First resets extraction, both processes and paste to their none items and picks the
		/// identity item, then overrides extraction and paste according to the node's accessible
		/// role. For example, a Text role on an Internet Explorer_Server window that is read-only
		/// gets ExtractStrategyAccessibleName, and paste stays at none because the node is
		/// read-only.
		/// </summary>
		private void SetDefaultsForRole()
		{
			ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyNone));
			ExtractProcess = (Process)GetItemInstance(typeof(ProcessNone));
			PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyNone));
			PasteProcess = (Process)GetItemInstance(typeof(ProcessNone));
            Identity = (IdentityCWizItem)GetItemInstance(typeof(IdentityCWizItem));

			// CreateSimple takes a null node link (its window is not on the screen): then every step stays at none.
			if( NodeLink == null )
				return;
			switch(NodeLink.Role)
			{
				case(System.Windows.Forms.AccessibleRole.StaticText):
                    ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyAccessibleName));
					break;
				case(System.Windows.Forms.AccessibleRole.Text):
                    if (NodeLink.WindowClass == "Internet Explorer_Server" && NodeLink.IsReadOnly)  //Assessment Index
                        ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyAccessibleName));
                    else
                        ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyAccessibleValue));
					// leave extract process set, do we need anything there to perform?
					if( !NodeLink.IsReadOnly && NodeLink.IsAvailable )
						PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyAccessibleValue));
					// leave PasteProcess set
					break;
				case(System.Windows.Forms.AccessibleRole.ComboBox):
					ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyAccessibleValue));
					// leave extract process set, do we need anything there to perform?
					if( !NodeLink.IsReadOnly && NodeLink.IsAvailable )
					{	
						// Within writable, available combo boxes, only this window class gets
						// PasteStrategyCombo1; every other combo gets the accessible-value paste.
						if( NodeLink.WindowClass == "Internet Explorer_TridentCmboBx")
							PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyCombo1));
						else
							PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyAccessibleValue));
					}
					// leave PasteProcess set
					break;
				case(System.Windows.Forms.AccessibleRole.PushButton):
					// leave ExtractStrategy set
					// leave extract process set, do we need anything there to perform?
					// leave PasteStrategy set
					// leave PasteProcess set
					break;
				case(System.Windows.Forms.AccessibleRole.RadioButton):
					ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyAccessibleChecked));
					// leave extract process set, do we need anything there to perform?
					if( !NodeLink.IsReadOnly && NodeLink.IsAvailable )
						PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyAccessibleChecked));
					// leave PasteProcess set
					break;
                case (System.Windows.Forms.AccessibleRole.CheckButton):
                    ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyAccessibleChecked));
                    // leave extract process set, do we need anything there to perform?
                    if (!NodeLink.IsReadOnly && NodeLink.IsAvailable)
                        PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyAccessibleChecked));
                    // leave PasteProcess set
                    break;
				// Window and Client roles get scraping and send-keys paste without the read-only
				// or availability checks applied to the other roles.
				case(System.Windows.Forms.AccessibleRole.Window):
				case(System.Windows.Forms.AccessibleRole.Client):
					// anything goes...
					ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyScrapeText));
					PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategySendKeys));
					break;
				// Any role not listed keeps the none defaults set above.
				default:
					break;
			}
		}

		/// <summary>
		/// Starts from the same none defaults, then resolves a NodeLink for the first snippet key
		/// only. If that node is a radio button, both extraction and paste switch to the
		/// radio-button-group strategies.
		/// </summary>
		private void SetDefaultsForComplex()
		{
			ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyNone));
			ExtractProcess = (Process)GetItemInstance(typeof(ProcessNone));
			PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyNone));
			PasteProcess = (Process)GetItemInstance(typeof(ProcessNone));
			Identity = (IdentityCWizItem)GetItemInstance(typeof(IdentityCWizItem));

			Snippet s = RegWin.GetSnippetByKey(ComplexSnippetKeys[0]);
			NodeLink nl = RegWin.GetNodeLink(s.Path, null, true, null, false);
			if( nl.Role == System.Windows.Forms.AccessibleRole.RadioButton )
			{
				ExtractStrategy = (ExtractStrategy)GetItemInstance(typeof(ExtractStrategyRadioButtonGroup));
				// leave extract process set, do we need anything there to perform?
				PasteStrategy = (PasteStrategy)GetItemInstance(typeof(PasteStrategyRadioButtonGroup));
			}
		}

		
		
		/// <summary>
		/// Creates the six numbered labels on the first call only. Each is docked left and brought
		/// to front after it is added; because docking runs in reverse z-order, label 1 ends up
		/// leftmost. Every call then makes the label whose Tag equals _currentStep bold in the
		/// normal text colour and greys the rest, building new Font objects each time.
		/// </summary>
		private void SetStepIndicator()
		{
			if( panelStepIndicator.Controls.Count == 0 )
			{
				for(int i=0; i< 6; i++)
				{
					System.Windows.Forms.Label l = new System.Windows.Forms.Label();
					l.Text = (i+1).ToString();
					l.Width = 15;
					l.Height = 20;
					l.Tag = i;
					l.Dock = DockStyle.Left;
					panelStepIndicator.Controls.Add(l);
					l.BringToFront();
				}
			}
		
			foreach(Label label in panelStepIndicator.Controls)
			{
				int tag = (int)label.Tag;
				label.ForeColor = (tag == _currentStep) ?
					SystemColors.ControlText : SystemColors.ScrollBar;
				label.Font = (tag == _currentStep) ?
					new Font("Tahoma",8.0f,FontStyle.Bold) :
					new Font("Tahoma",8.0f);
			}
		}


		/// <summary>
		/// With a none extraction strategy, Next on step 0 jumps to step 2, skipping only the
		/// post-extraction process. For example, ExtractStrategyNone at step 0 leads straight to
		/// "Pre-Paste Process". On the last step this does nothing, because btnNext_Click calls
		/// Finish there.
		/// </summary>
		private void NextStep()
		{
			if( _currentStep == StepExtractStrategy && ExtractStrategy is ICWizItemNone )
			{
				GoToStep(StepPasteProcess);
				return;
			}

			if( _currentStep != StepLast )
				GoToStep(_currentStep+1);
		}

		/// <summary>
		/// Mirror of the skip in NextStep: from step 2 with a none extraction strategy, Back
		/// returns to step 0.
		/// </summary>
		private void BackStep()
		{
			if( _currentStep == StepPasteProcess && ExtractStrategy is ICWizItemNone )
			{
				GoToStep(StepExtractStrategy);
				return;
			}

			if( _currentStep != StepFirst )
				GoToStep(_currentStep-1);
		}

		/// <summary>
		/// Sets _currentStep first so the indicator and the button state reflect the new step. Then
		/// it loads the step's candidate list and selection into cWizControl. For the two process
		/// steps and the paste strategy step, any none value is mapped to the pool's shared
		/// ProcessNone or PasteStrategyNone instance, so the selection is always one of the listed
		/// items.
		/// </summary>
		private void GoToStep(int step)
		{
			_currentStep = step;
			SetStepIndicator();
			if( step == StepExtractStrategy )
			{
				lblTitle.Text = "Extraction Strategy";
				lblSubtitle.Text = "Using the dropdown below, select a method for extracting data from the selected node. Use the command link below to test it before continuing.";
				cWizControl.Items = new List<CWizItem>(ExtractStrategies);
				cWizControl.SelectedItem = ExtractStrategy;
			}
			else if( step == StepExtractProcess )
			{
				lblTitle.Text = "Post-Extraction Process";
				lblSubtitle.Text = "Using the dropdown below, select a process which will be performed on the extracted data prior to returning it. Use the command link below to test it before continuing.";
				List<CWizItem> list = new List<CWizItem>();
				foreach(Process extractProcess in ExtractProcesses)
					list.Add(extractProcess);
				cWizControl.Items = list;
				cWizControl.SelectedItem = (ExtractProcess is ICWizItemNone) ? GetItemInstance(typeof(ProcessNone)) : ExtractProcess;
		}
			else if( step == StepPasteStrategy )
			{
				lblTitle.Text = "Paste Strategy";
				lblSubtitle.Text = "Using the dropdown below, select a method for pasting data. Use the command link below to test it before continuing.";
				List<CWizItem> list = new List<CWizItem>();
				foreach(PasteStrategy pasteStrategy in PasteStrategies)
					list.Add(pasteStrategy);
				cWizControl.Items = list;
				cWizControl.SelectedItem = (PasteStrategy is ICWizItemNone) ? GetItemInstance(typeof(PasteStrategyNone)) : PasteStrategy;
			}
			else if( step == StepPasteProcess )
			{
				lblTitle.Text = "Pre-Paste Process";
				lblSubtitle.Text = "Using the dropdown below, select a process which will be performed on the data prior to pasting it. Use the command link below to test it before continuing.";
				List<CWizItem> list = new List<CWizItem>();
				foreach(Process pasteProcess in PasteProcesses)
					list.Add(pasteProcess);
				cWizControl.Items = list;
				cWizControl.SelectedItem = (PasteProcess is ICWizItemNone) ? GetItemInstance(typeof(ProcessNone)) : PasteProcess;
			}
			else if( step == StepMacroStrategy )
			{
				lblTitle.Text = "Event Macros";
				lblSubtitle.Text = "Macros can send keystrokes or perform mouse actions and can be done before or after extracting or pasting.";
				cWizControl.Items = new List<CWizItem>(MacroStrategies);
				cWizControl.SelectedItem = MacroStrategy;
			}
			else if( step == StepIdentity )
			{
				lblTitle.Text = "Finish";
				lblSubtitle.Text = "Assign appropriate and unique identification details to the generated connector. When done, you can click the finish button to generate the connector and close the wizard.";
				cWizControl.Items = new List<CWizItem>(IdentityItems);
				cWizControl.SelectedItem = Identity;
			}

			SetButtonState();
			SelectedItem_ValidChanged(this,EventArgs.Empty);
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			BackStep();
		}

		/// <summary>
		/// The Next button doubles as Finish on the last step, matching the caption SetButtonState
		/// gives it there.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if( _currentStep != StepLast )
				NextStep();
			else
				Finish();
		}

		/// <summary>
		/// The connector key joins Namespace and ConnectorID with a dot; for example, "Forms" and
		/// "Name" give "Forms.Name". Every early return restores the default cursor, and success
		/// closes the form with DialogResult.OK.
		/// </summary>
		public void Finish()
		{
			this.Cursor = Cursors.WaitCursor;
			// Lets the wait cursor show before the prompts and compilation below run.
			Application.DoEvents();

			string connectorKey = Identity.Namespace + "." + Identity.ConnectorID;
			
			Connector connector;
			bool isNew = false;
			// Prompts only when the connector already has an ID that differs from the new key.
			// CreateNew builds a separate connector, Cancel stops, and any other answer updates
			// the existing one in place.
			if( Connector.ID != null && Connector.ID != connectorKey )
			{
				ConnectorNameChangeForm.NameChangeTypes ch = ConnectorNameChangeForm.Prompt();
				if( ch == ConnectorNameChangeForm.NameChangeTypes.CreateNew )
				{
					// This new object is not assigned to the Connector property, so the form's
					// Connector keeps the original object.
					connector = new Connector();
					isNew = true;
				}
				else if( ch == ConnectorNameChangeForm.NameChangeTypes.Cancel )
				{
					this.Cursor = Cursors.Default;
					return;
				}
				else
					connector = Connector;
			}
			else
				connector = Connector;

			connector.Code = Identity.GetCode();
			connector.ID = connectorKey;
			connector.WizardData = new CWizData(ExtractStrategy,
				ExtractProcess,
				PasteStrategy,
				PasteProcess,
				MacroStrategy,
				Identity).SerializeToDoc(GetAllItemTypes());
			// The hash is taken after Code, ID and WizardData are set and before Compile;
			// CreateFromConnector later compares against it.
			connector.WizardHashCode = connector.GetUniqueHash();

			connector.Compile();

			// Applies only on the CreateNew path: a duplicate key, or compile errors where the
			// user picks Cancel, keeps the wizard open. Choosing OK continues and closes.
			if( isNew && (DuplicateWarning(connector, ConnectorManager) || (!connector.IsValid &&
				SlideUpMessageBox.ShowMessage("Connector compiled with errors.  Click OK to close and you can " +
				"fix the errors in code. Click Cancel to continue in the wizard.",
				MessageBoxButtons.OKCancel,"Errors found",null,null,true,40) == DialogResult.Cancel)) )
			{
				this.Cursor = Cursors.Default;
				return;
			}

			// The attached handler reads the form's Connector property, not the local connector
			// variable.
			if( ConnectorValidate != null )
			{
				System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs(false);
				ConnectorValidate(this,args);
				if( args.Cancel )
				{
					this.Cursor = Cursors.Default;
					return;
				}
			}
			
			if( isNew )
			{
				// New connectors from the rename path are added through GlobalConnector.Manager,
				// not through the form's ConnectorManager.
				GlobalConnector.Manager.ConnectorAdd(connector);
				SlideUpMessageBox.ShowMessageLeft("Connector "+connector.ID+" created.",MessageBoxButtons.OK,
					"New Connector Created", null, null, 60);
			}
			
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Writes the new selection into the current step's property and refreshes the buttons. The
		/// ValidChanged handler is removed before it is added so that reselecting an item never
		/// subscribes it twice. OnSelected then notifies the item.
		/// </summary>
		private void cWizControl_SelectedItemChanged(object sender, EventArgs e)
		{
			if( _currentStep == -1 )
				return;

			SetStepItem(_currentStep,(CWizItem)(cWizControl.SelectedItem));
			SetButtonState();
			if ((CWizItem)(cWizControl.SelectedItem) != null)
			{
				((CWizItem)(cWizControl.SelectedItem)).ValidChanged -= new EventHandler(SelectedItem_ValidChanged);
				((CWizItem)(cWizControl.SelectedItem)).ValidChanged += new EventHandler(SelectedItem_ValidChanged);
				((CWizItem)(cWizControl.SelectedItem)).OnSelected();
			}
		}

		/// <summary>
		/// A null item passes through each cast and is stored as null for that step.
		/// </summary>
		private void SetStepItem(int step, CWizItem item)
		{
			if( step == StepExtractStrategy )
				ExtractStrategy = (ExtractStrategy)item;
			else if( step == StepExtractProcess )
				ExtractProcess = (Process)item;
			else if( step == StepPasteStrategy )
				PasteStrategy = (PasteStrategy)item;
			else if( step == StepPasteProcess )
				PasteProcess = (Process)item;
			else if( step == StepMacroStrategy)
				MacroStrategy = (MacroStrategy)item;
			else if( step == StepIdentity )
				Identity = (IdentityCWizItem)item;
		}

		/// <summary>
		/// Back is disabled on the first step. Next is enabled when nothing is selected or when the
		/// selected item reports IsValid.
		/// </summary>
		private void SetButtonState()
		{
			btnBack.Enabled = _currentStep != StepFirst;
			// next handles its enabled state internally below
			btnNext.Enabled = cWizControl.SelectedItem == null || ((CWizItem)(cWizControl.SelectedItem)).IsValid;
			btnNext.Text = (_currentStep != StepLast) ? "Next >>" : "Finish";
		}

		private void SelectedItem_ValidChanged(object sender, EventArgs e)
		{
			SetButtonState();
		}

		private void btnFinishCancel_Click(object sender, EventArgs e)
		{
			// return DialogResult.OK when closed from the last step
			if( _currentStep == StepLast )
				DialogResult = DialogResult.OK;
			else
				DialogResult = DialogResult.Cancel;
			Close();
		}

		private bool _isComplex = false;
		public bool IsComplex
		{
			get { return _isComplex; }
			set { _isComplex = value; }
		}
		private string[] _complexSnippetKeys;


		/// <summary>
		/// A new connector starts with a null ID, so Finish never sets isNew for it and these
		/// duplicate and compile checks run here instead. When both pass, the connector is written
		/// to a temporary file and imported through the manager, and the file is then deleted.
		/// </summary>
		private static void Form_ConnectorValidateForCreate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CWizForm f = (CWizForm)sender;
			
			if(DuplicateWarning(f.Connector,f.ConnectorManager))
			{
				e.Cancel = true;
				return;
			}

			if( !f.Connector.IsValid && SlideUpMessageBox.ShowMessage(
				"Connector compiled with errors.  Click OK to close and you can " +
				"fix the errors in code. Click Cancel to continue in the wizard.",
				MessageBoxButtons.OKCancel,"Errors found",null,null,true,40) == DialogResult.Cancel )
			{
				e.Cancel = true;
				return;
			}

			// GetTempFileName creates an empty file on disk and returns its path, which
			// SerializeIntoFile then fills.
			string f2 = System.IO.Path.GetTempFileName();
			Connector.SerializeIntoFile(f2,f.Connector);
			f.ConnectorManager.ConnectorImport(f2);
			System.IO.File.Delete(f2);
		}

		/// <summary>
		/// Looks up the connector's ID among the global connectors. A match that is the same object
		/// counts as editing in place, not as a duplicate. When a different object matches, an
		/// error is shown and true is returned.
		/// </summary>
		private static bool DuplicateWarning(Connector connector, IConnectorManager connectorManager)
		{
			// check for duplicate id
			Connector potentialDupe = connectorManager.GlobalConnectors.GetByKey(connector.ID);
			if( potentialDupe != null && potentialDupe != connector )
			{
				SlideUpMessageBox.ShowMessage("Connector exists with matching name and namespace. Make unique and try again.", 
					MessageBoxButtons.OK, "Error", null, null, true, 40);
				return true;
			}
			return false;
		}

		/// <summary>
		/// A duplicate key cancels the close; a connector with compile errors only gets the message
		/// box.
		/// </summary>
		private static void Form_ConnectorValidateForEdit(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CWizForm f = (CWizForm)sender;
			
			if(DuplicateWarning(f.Connector,f.ConnectorManager))
			{
				e.Cancel = true;
				return;
			}

			if( !f.Connector.IsValid )
			{
				SlideUpMessageBox.ShowMessage(
					"Connector compiled with errors.  Click OK to close and you can " +
					"fix the errors in code. Click Cancel to continue in the wizard.",
					MessageBoxButtons.OKCancel,"Compile error",null,null,true,40);
				return;
			}
		}
		#endregion

	}
}
