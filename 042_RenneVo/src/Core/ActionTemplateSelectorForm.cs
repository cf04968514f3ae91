/*
 * Shows a modal grid dialog for picking one of a fixed set of action start templates. Each
 * template pairs a caption and description with full template code, an interface name and
 * implementation-only code. The static constructor fills one shared list, loading the code text
 * through Action.GetEmbeddedCodeTemplate. SelectTemplate binds the whole list and returns the
 * chosen item's complete code, also remembering it in CurrentTemplate. SelectInterface binds only
 * the items whose interface the given runtime does not yet implement, and it returns the chosen
 * item itself. A changed selection updates the read-only description box, and a double-click or
 * the OK button closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;
using Janus.Windows.GridEX;

namespace RenneVo.Core
{
	public class ActionTemplateSelectorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every dialog instance; it is built in the static constructor and only read
		/// afterwards.
		/// </summary>
		private static readonly BindingList<ActionTemplateItem> _templates;
		/// <summary>
		/// Holds the last code returned by SelectTemplate, or null after a cancel; SelectInterface
		/// never changes it.
		/// </summary>
		private static string _currentTemplate;
		private System.ComponentModel.IContainer components;

		private GridEX gridEX1;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
		private Label label1;
		private Janus.Windows.EditControls.UIButton uiButton1;
		private Janus.Windows.EditControls.UIButton uiButton2;

		public ActionTemplateSelectorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}

        /// <summary>
        /// Runs once, before the type is first used. The order of the Add calls is the row order in
        /// the grid, and each Interface string must be a name that Type.GetInterface can match in
        /// SelectInterface.
        /// </summary>
        static ActionTemplateSelectorForm()
        {
            _templates = new BindingList<ActionTemplateItem>();
            _templates = new BindingList<ActionTemplateItem>();
            _templates.Add(new ActionTemplateItem("Start by Mapping", "This template is for actions that will be launched from the magic button or shortcut and associated with a specific XModel mapping.", Action.GetEmbeddedCodeTemplate("ActionTemplateByMapping.cs"), "IStartByMapping", Action.GetEmbeddedCodeTemplate("ActionTemplateByMappingImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by RegWin", "This template is for actions that will be launched from the magic button or shortcut and associated with a specific RegWin.", Action.GetEmbeddedCodeTemplate("ActionTemplateByRegWin.cs"), "IStartByRegWin", Action.GetEmbeddedCodeTemplate("ActionTemplateByRegWinImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by Cloud", "This template is for actions that will be launched directly by the Cloud Gateway software running on this desktop.", Action.GetEmbeddedCodeTemplate("ActionTemplateByCloud.cs"), "IStartByCloud", Action.GetEmbeddedCodeTemplate("ActionTemplateByCloudImplOnly.cs")));
			_templates.Add(new ActionTemplateItem("Start by AlvaDor", "This template is for actions that will be launched directly by the AlvaDor RPA software running on this desktop."     , Action.GetEmbeddedCodeTemplate("ActionTemplateByAlvaDor.cs")      , "IStartByAlvaDor"      , Action.GetEmbeddedCodeTemplate("ActionTemplateByAlvaDorImplOnly.cs")));
			_templates.Add(new ActionTemplateItem("Start by AlvaDorButton", "This template is for actions that will be launched from the Attended Automation button on the AlvaDor Website"     , Action.GetEmbeddedCodeTemplate("ActionTemplateByAlvaDorButton.cs")      , "IStartByAlvaDorButton"      , Action.GetEmbeddedCodeTemplate("ActionTemplateByAlvaDorButtonImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by Other Action", "This template is for shared actions that will be run from other actions", Action.GetEmbeddedCodeTemplate("ActionTemplateByOtherAction.cs"), "IStartByOtherAction", Action.GetEmbeddedCodeTemplate("ActionTemplateByOtherActionImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by User", "This template is for actions that will be launched directly by a user from Commander's action tab list.", Action.GetEmbeddedCodeTemplate("ActionTemplateByUser.cs"), "IStartByUser", Action.GetEmbeddedCodeTemplate("ActionTemplateByUserImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by File", "This template is for actions that will be launched when a user drags and drops a file on the action.", Action.GetEmbeddedCodeTemplate("ActionTemplateByFileDrop.cs"), "IStartByFile", Action.GetEmbeddedCodeTemplate("ActionTemplateByFileDropImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by CommandLine", "This template is for actions that will be launched from the command line using the RenneVo.CommandLine.exe utility.", Action.GetEmbeddedCodeTemplate("ActionTemplateByCommandLine.cs"), "IStartByCommandLine", Action.GetEmbeddedCodeTemplate("ActionTemplateByCommandLineImplOnly.cs")));
            _templates.Add(new ActionTemplateItem("Start by Test (Action Editor)", "This template is for actions that will be launched by a user from Action Editor while testing or via command-line run.", Action.GetEmbeddedCodeTemplate("ActionTemplateByEditor.cs"), "IStartByTest", Action.GetEmbeddedCodeTemplate("ActionTemplateByEditorImplOnly.cs")));
        }

		/// <summary>
		/// A close that leaves DialogResult at None is turned into Cancel, so the OK checks in both
		/// selector methods treat it as a cancel.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.None)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

        /// <summary>
        /// Opens a fresh dialog over the shared list. On OK it returns the current row's
        /// CompleteCode and stores it in CurrentTemplate; on any other result it clears
        /// CurrentTemplate and returns null.
        /// </summary>
        public static string SelectTemplate(IWin32Window parent)
		{
			ActionTemplateSelectorForm dlg = new ActionTemplateSelectorForm();
			dlg.Text = "Action Templates";
			dlg.gridEX1.SetDataBinding(_templates, null);

			if (dlg.ShowDialog(parent) == DialogResult.OK)
			{
				// Processes the window messages queued while the dialog was closing, before
				// control goes back to the caller.
				Application.DoEvents();
				_currentTemplate = dlg.SelectedTemplate.CompleteCode;
				return _currentTemplate;
			}

			Application.DoEvents();

			_currentTemplate = null;
			return null;
		}

		/// <summary>
		/// Looks up each item's interface name on the runtime's concrete type and offers only the
		/// items that are not found. For example, a runtime that implements IStartByUser and
		/// IStartByFile sees the other eight of the ten items.
		/// </summary>
		public static ActionTemplateItem SelectInterface(IWin32Window parent, ActionRuntime runtime)
		{
			BindingList<ActionTemplateItem> templates = new BindingList<ActionTemplateItem>();
			foreach (ActionTemplateItem item in _templates)
			{
				if (runtime.GetType().GetInterface(item.Interface) == null)
				{
					templates.Add(item);
				}
			}

			// Every interface is already implemented, so null is returned and no dialog is shown;
			// null is also returned on cancel.
			if (templates.Count == 0)
			{
				return null;
			}

			ActionTemplateSelectorForm dlg = new ActionTemplateSelectorForm();
			dlg.Text = "Add StartBy Interface";
			dlg.gridEX1.SetDataBinding(templates, null);

			if (dlg.ShowDialog(parent) == DialogResult.OK)
			{
				return dlg.SelectedTemplate;
			}

			return null;
		}

		public static string CurrentTemplate
		{
			get { return _currentTemplate; }
		}

		/// <summary>
		/// Maps the grid's current row back to its bound item, or returns null when there is no
		/// current row.
		/// </summary>
		public ActionTemplateItem SelectedTemplate
		{
			get
			{
				GridEXRow row = gridEX1.GetRow();
				if (row == null)
				{
					return null;
				}

				// The cast holds because the grid is bound only to lists of ActionTemplateItem.
				return (ActionTemplateItem)row.DataRow;
			}
		}

		/// <summary>
		/// Keeps the description box in step with the current row and blanks it when no row is
		/// current.
		/// </summary>
		private void gridEX1_SelectionChanged(object sender, EventArgs e)
		{
			GridEXRow row = gridEX1.GetRow();
			if (row == null)
			{
				this.editBoxDescription.Text = "";
				return;
			}

			this.editBoxDescription.Text = ((ActionTemplateItem)row.DataRow).Description;
		}

		/// <summary>
		/// Setting DialogResult on the modal form closes it, so a double-click on a row acts like
		/// pressing OK.
		/// </summary>
		private void gridEX1_RowDoubleClick(object sender, RowActionEventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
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
			Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActionTemplateSelectorForm));
			this.gridEX1 = new Janus.Windows.GridEX.GridEX();
			this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.uiButton1 = new Janus.Windows.EditControls.UIButton();
			this.uiButton2 = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridEX1
			// 
			this.gridEX1.CellToolTip = Janus.Windows.GridEX.CellToolTip.KeepBelow;
			this.gridEX1.ColumnAutoResize = true;
			this.gridEX1.ColumnHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
			this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
			this.gridEX1.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
			this.gridEX1.GroupByBoxVisible = false;
			this.gridEX1.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridEX1.Location = new System.Drawing.Point(12, 26);
			this.gridEX1.Name = "gridEX1";
			this.gridEX1.Size = new System.Drawing.Size(226, 189);
			this.gridEX1.TabIndex = 1;
			this.gridEX1.ThemedAreas = Janus.Windows.GridEX.ThemedArea.None;
			this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			this.gridEX1.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEX1_RowDoubleClick);
			this.gridEX1.SelectionChanged += new System.EventHandler(this.gridEX1_SelectionChanged);
			// 
			// editBoxDescription
			// 
			this.editBoxDescription.BackColor = System.Drawing.SystemColors.Control;
			this.editBoxDescription.Location = new System.Drawing.Point(247, 26);
			this.editBoxDescription.Margin = new System.Windows.Forms.Padding(6);
			this.editBoxDescription.Multiline = true;
			this.editBoxDescription.Name = "editBoxDescription";
			this.editBoxDescription.ReadOnly = true;
			this.editBoxDescription.Size = new System.Drawing.Size(147, 155);
			this.editBoxDescription.TabIndex = 3;
			this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(262, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Select a template from the list of available templates.";
			// 
			// uiButton1
			// 
			this.uiButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.uiButton1.HighlightActiveButton = false;
			this.uiButton1.Location = new System.Drawing.Point(247, 192);
			this.uiButton1.Name = "uiButton1";
			this.uiButton1.ShowFocusRectangle = false;
			this.uiButton1.Size = new System.Drawing.Size(66, 23);
			this.uiButton1.TabIndex = 0;
			this.uiButton1.Text = "OK";
			this.uiButton1.UseThemes = false;
			this.uiButton1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiButton2
			// 
			this.uiButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButton2.HighlightActiveButton = false;
			this.uiButton2.Location = new System.Drawing.Point(328, 192);
			this.uiButton2.Name = "uiButton2";
			this.uiButton2.ShowFocusRectangle = false;
			this.uiButton2.Size = new System.Drawing.Size(66, 23);
			this.uiButton2.TabIndex = 1;
			this.uiButton2.Text = "Cancel";
			this.uiButton2.UseThemes = false;
			this.uiButton2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// ActionTemplateSelectorForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(413, 224);
			this.Controls.Add(this.uiButton1);
			this.Controls.Add(this.uiButton2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.editBoxDescription);
			this.Controls.Add(this.gridEX1);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActionTemplateSelectorForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Action Templates";
			((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// Immutable record for one grid row. The grid binds to its public properties, and
	/// SelectInterface tests Interface as a type name.
	/// </summary>
	public class ActionTemplateItem
	{
		private readonly string _caption;
		private readonly string _description;
		private readonly string _completeCode;
		private readonly string _interface;
		private readonly string _implementationOnly;

		public ActionTemplateItem(string caption, string description, string completeCode, string iface, string implementationOnly)
		{
			_caption = caption;
			_description = description;
			_completeCode = completeCode;
			_interface = iface;
            _implementationOnly = implementationOnly;
		}

		public string Caption
		{
			get { return _caption; }
		}

		public string Description
		{
			get { return _description; }
		}

		public string CompleteCode // includes interface and all required methods - just plug this into the project
		{
			get { return _completeCode; }
		}

		public string Interface
		{
			get { return _interface; }
		}

        /// <summary>
        /// Nothing in this form reads this; SelectInterface returns the whole item to its caller.
        /// </summary>
        public string ImplementationOnly
		{
            get { return _implementationOnly; }
		}
	}
}
