/*
 * Runs a modal dialog that edits one Marker belonging to a RegWin. The static Edit copies the
 * marker's ID, description, path, type and node-validator condition into the controls, shows the
 * form, and on OK writes the values back onto the same marker. While the dialog is open, change
 * handlers keep three things consistent: the element path chosen in the selector, the
 * attribute/comparer/expression condition, and the marker type. They do this through
 * SetEnabledState and SetValidState. The Initializing flag stops validation and default-filling
 * while values are loaded from code. The form listens to RegWin.AvailabilityChanged and detaches
 * that handler when it closes or is disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using RenneVo.Core;
using RenneVo.Core.Hilighting;

namespace RenneVo.AppspaceEditor
{
	public class MarkerEditor : Form
	{
		/// <summary>
		/// When true, SetValidState returns at once, and the attribute handler leaves ConnectorID
		/// and the expression text as they were loaded.
		/// </summary>
		private bool _initializing = false;
		private RegWin _regWin;
		private bool _isAnimating = false;
		/// <summary>
		/// Scrape rectangle relative to the selected node. It is saved as NodeValidator.ScrapeRect,
		/// reset to the node's default when the path changes, and used for default values,
		/// validation and the Hilight link.
		/// </summary>
		private System.Drawing.Rectangle _offsetRect;
		/// <summary>
		/// Draws the on-screen highlight for the Hilight link.
		/// </summary>
		private readonly HilightManager _hilightManager = new HilightManager();

		private Janus.Windows.EditControls.UIGroupBox uiGroupBox5;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox4;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxID;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.EditControls.UIButton btnOK;
		private Janus.Windows.EditControls.UIButton btnCancel;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		private MsaaSelectorControl msaaSelector1;
		private Janus.Windows.EditControls.UIComboBox cmbAttribute;
		private Janus.Windows.EditControls.UIComboBox cmbCompare;
		private Janus.Windows.GridEX.EditControls.EditBox editBoxRegex;
		private Label label1;
		private ErrorProvider errorProvider1;
		private Label lblIDDescription;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox3;
		private Label label2;
		private Label label4;
		private LinkLabel linkLabelDefineScrapeRegion;
		private Panel panelScrape;
		private LinkLabel linkLabelScrape;
		private LinkLabel linkLabelHilight;
		private Label label5;
		private Janus.Windows.EditControls.UIComboBox cmbMarkerType;
		private Label lblTypeDescription;
		private LinkLabel lnkSetMessage;
		private Panel panelCondition;
		private Label lblValid;
		private System.ComponentModel.IContainer components;

		public MarkerEditor()
		{
			InitializeComponent();

			// Subscribed after InitializeComponent so the selector already exists.
			msaaSelector1.PathChanged += new EventHandler(msaaSelector1_PathChanged);

			this.Icon = ResourceManager.GetIcon("AppspaceEditor.ico");
			// The compare and type combos need no RegWin, so they are filled here. The attribute
			// combo needs a RegWin and a path, so it is filled later.
			FillCompareCombo();
			FillRequiredCombo();
		}

		/// <summary>
		/// Each item pairs display text with a MarkerTypes value, so SelectedValue yields the enum
		/// that MarkerType reads.
		/// </summary>
		private void FillRequiredCombo()
		{
			cmbMarkerType.Items.Add("Condition For RegWin Recognition", MarkerTypes.ValidatorMarker);
			cmbMarkerType.Items.Add("Condition For Action Launch", MarkerTypes.RequiredMarker);
			cmbMarkerType.Items.Add("Anchor For Path Optimization", MarkerTypes.AQuickRescanOfThisPathIsRequired);
		}
		/// <summary>
		/// Adds one item per NodeAttribute value, but CustomCondition expands into one item per
		/// connector whose runtime supports evaluation. For example, two such connectors give two
		/// CustomCondition entries that differ only by connector, and zero give none. Every other
		/// item carries, as its default, the current node's value for that attribute, read through
		/// GetNodeLink at Path using OffsetRect. RegWin must be set first. The combo is cleared
		/// first so it can be refilled after path or availability changes.
		/// </summary>
		private void FillAttributeCombo()
		{	
			cmbAttribute.Items.Clear();
			foreach(NodeAttribute attribKind in Enum.GetValues(typeof(NodeAttribute)))
			{
				if (attribKind == NodeAttribute.CustomCondition)
				{
					foreach(Connector connector in this.RegWin.BoundToAppspace.Connectors)
					{
						if (connector.Runtime.IsEvaluateSupported())
						{
							cmbAttribute.Items.Add(new UIComboBoxItemWithCustomCondition(connector.ID, NodeAttribute.CustomCondition, "", this, connector, this.RegWin, this.Path));
						}
					}
				}
				else
				{
					cmbAttribute.Items.Add(new UIComboBoxItemWithDefault(attribKind.ToString(), attribKind, NodeValidator.GetNodeLinkData(attribKind, this.RegWin.GetNodeLink(this.Path, null, true, null, false), RegWin, this.OffsetRect, null), this));
				}
			}
		}

		
		private void FillCompareCombo()
		{	
			cmbCompare.Items.Clear();

			// None is not listed, so the Comparer getter yields None only when nothing is
			// selected.
			cmbCompare.Items.Add("Equals", NodeComparer.Equals);
			cmbCompare.Items.Add("Matches Regex", NodeComparer.Regex);
			cmbCompare.Items.Add("IsImmutable", NodeComparer.Immutable);
		}
		
		/// <summary>
		/// Returns the passed marker, updated in place, on OK. Returns null on Cancel, or after
		/// showing any exception. Other forms stay hidden while the dialog is up and are restored
		/// in the finally block even on failure.
		/// </summary>
		public static Marker Edit(RegWin regWin, Marker marker)
		{
			MarkerEditor markerEditor = new MarkerEditor();

			Utility.VisibilityRestorer visRestorer = Utility.ChangeAllFormsVisibility(markerEditor, false);
			try
			{
				//force a load, as there might not be a selected node
				//ie - if the appspace is empty
				regWin.Scan();

				// Set before RegWin and the values, so change handlers fired by these assignments
				// neither validate nor overwrite the loaded expression and ConnectorID.
				markerEditor.Initializing = true;
				markerEditor.RegWin = regWin;

				//Path and Role get passed in because they will be used to create tooltip in msaa selector
				markerEditor.msaaSelector1.Init(regWin, marker.Path, marker.Role, marker, false);
				
			    markerEditor.ID = marker.ID;
				markerEditor.Description = marker.Description;
				// Must run before Attribute is assigned; until then the combo is empty and the
				// selection would not take.
				markerEditor.FillAttributeCombo();
				markerEditor.Attribute = marker.NodeValidator.Attribute;
				// With no attribute, the comparer is forced to None, which clears the compare
				// combo.
				markerEditor.Comparer = (markerEditor.Attribute == NodeAttribute.None ? NodeComparer.None : marker.NodeValidator.Comparer);
				markerEditor.Expression = marker.NodeValidator.Expression;
				markerEditor.OffsetRect = marker.NodeValidator.ScrapeRect;
				markerEditor.ConnectorID = marker.NodeValidator.ConnectorID;
				// Starts from regWin.DeferredMessage but on OK writes to DeferredMessageOverride.
				markerEditor.MarkerDeferredMessage = regWin.DeferredMessage;

				markerEditor.MarkerType = marker.Type;
				// Cleared only after every value is in place, so validation begins with the user's
				// own edits.
				markerEditor.Initializing = false;



				if(Animate.ShowDialogLeft(markerEditor, 1) == DialogResult.OK)
				{
					Application.DoEvents();

					marker.ID = markerEditor.ID;
					marker.Description = markerEditor.Description;
					marker.Path = markerEditor.Path;
					marker.Role = markerEditor.Role;

					marker.NodeValidator.Attribute = markerEditor.Attribute;
					marker.NodeValidator.Comparer = markerEditor.Comparer;
					marker.NodeValidator.Expression = markerEditor.Expression;					
					marker.NodeValidator.ScrapeRect = markerEditor.OffsetRect;
					marker.NodeValidator.ConnectorID = markerEditor.ConnectorID;

					marker.Type = markerEditor.MarkerType;

					regWin.DeferredMessageOverride = markerEditor.MarkerDeferredMessage;
				}
				else
				{
					marker = null;
				}
				// The success path disposes here; the catch path closes and disposes only if the
				// form is not already disposed.
				markerEditor.Dispose(true);
				return marker;
			}
			catch(Exception ex)
			{
				RenneVo.Core.ExceptionForm.ShowException(ex);
				if(!markerEditor.IsDisposed)
				{
					markerEditor.Close();
					markerEditor.Dispose();
				}
			}
			finally
			{
				visRestorer.Restore();
			}
			return null;
		}

		/// <summary>
		/// Reads as ValidatorMarker while nothing is selected.
		/// </summary>
		public MarkerTypes MarkerType
		{
			get
			{
				object ret = cmbMarkerType.SelectedValue;
				if(ret == null)
				{
					return MarkerTypes.ValidatorMarker;
				}
				else
				{
					return (MarkerTypes)ret;
				}

			}
			set
			{
				cmbMarkerType.SelectedValue = value;
			}
		}

		/// <summary>
		/// A null selection reads as None.
		/// </summary>
		public NodeAttribute Attribute
		{
			get
			{
				if(cmbAttribute.SelectedValue == null)
				{
					return NodeAttribute.None;
				}
				else
				{
					return (NodeAttribute)cmbAttribute.SelectedValue;
				}
			}
			set
			{
				cmbAttribute.SelectedValue = value;
			}
		}
		public NodeComparer Comparer
		{
			get
			{
				if(cmbCompare.SelectedValue == null)
				{
					return NodeComparer.None;
				}
				else
				{
					return ((NodeComparer)cmbCompare.SelectedValue);
				}
			}
			// None maps to a null selection, clearing the combo; any other value selects its
			// matching item.
			set
			{
				cmbCompare.SelectedValue = (value != NodeComparer.None ? cmbCompare.SelectedValue = value : null);
			}
		}
		public string Expression
		{
			get
			{
				return editBoxRegex.Text;
			}
			set
			{
				editBoxRegex.Text = value;
			}
		}
			
		public bool Initializing 
		{
			get
			{
				return _initializing;
			}
			set
			{
				_initializing = value;
			}
		}

		/// <summary>
		/// The label stays empty when no attribute, or None, is chosen. Otherwise it shows green
		/// "Valid" or, in red, the message from IsValid.
		/// </summary>
		public void SetValidState()
		{
			if(_initializing)
			{
				return;
			}
			string validationMessage = String.Empty;
			if(cmbAttribute.SelectedValue != null && (NodeAttribute)cmbAttribute.SelectedValue != NodeAttribute.None)
			{
				if(IsValid(out validationMessage))
				{
					lblValid.ForeColor = Color.Green;
					validationMessage = "Valid";
				}
				else
				{
					lblValid.ForeColor = Color.Red;
				}
			}
			lblValid.Text = validationMessage;
		}

		/// <summary>
		/// Builds a temporary NodeValidator from the current control values and checks it against
		/// the node link resolved at Path. With no attribute selected it reports valid with an
		/// empty message.
		/// </summary>
		public bool IsValid(out string validationMessage)
		{
			if(cmbAttribute.SelectedValue != null)
			{
				NodeValidator validator = new NodeValidator((NodeAttribute)cmbAttribute.SelectedValue, (NodeComparer)cmbCompare.SelectedValue, editBoxRegex.Text, OffsetRect, this.ConnectorID);

				NodeLink nl = this.RegWin.GetNodeLink(this.Path, null, true, null, false);
				
				return (validator.IsValid(nl, this.RegWin, out validationMessage));
				
			}
			validationMessage = String.Empty;
			return true;
		}
		/// <summary>
		/// Yields null for empty text or while the error provider shows an ID error;
		/// SetEnabledState uses that null to keep OK disabled.
		/// </summary>
		public string ID
		{
			get
			{
				if(editBoxID.Text == String.Empty) return null;
				if(errorProvider1.GetError(lblIDDescription) != "") return null;

				return editBoxID.Text;
			}
			set
			{
				editBoxID.Text = value;
			}
		}

		public string Description
		{
			get
			{
				return editBoxDescription.Text;
			}
			set
			{
				editBoxDescription.Text = value;
			}
		}

		
		

		/// <summary>
		/// The error is set or cleared only when its state flips, so SetEnabledState runs on
		/// transitions. The else-if also re-enables OK when the ID becomes valid while OK is still
		/// disabled. Valid IDs also retitle the form "Marker (id)".
		/// </summary>
		private void editBoxID_TextChanged(object sender, EventArgs e)
		{
			//First time around
			if(Validator.IsValidMethodName(editBoxID.Text) == false)
			{
				if(errorProvider1.GetError(lblIDDescription) == String.Empty)
				{
					errorProvider1.SetError(lblIDDescription, "Invalid Snippet ID - snippets can only contain alpha and numeric characters");
					SetEnabledState();
				}
			}
			else
			{
				Text = String.Format("Marker ({0})", editBoxID.Text);
				if(errorProvider1.GetError(lblIDDescription) != String.Empty)
				{
					errorProvider1.SetError(lblIDDescription, null);
					SetEnabledState();
				}
				else if(btnOK.Enabled == false)
				{
					SetEnabledState();
				}
			}
		}
		/// <summary>
		/// Null until an element is selected in the selector; while null, the condition and type
		/// controls stay disabled.
		/// </summary>
		public string Path
		{
			get
			{
				return msaaSelector1.Path;
			}
		}
		public AccessibleRole Role
		{
			get
			{
				return msaaSelector1.Role;
			}
		}

		/// <summary>
		/// Moves the AvailabilityChanged subscription from the old RegWin to the new one. Setting
		/// null leaves the control states unchanged.
		/// </summary>
		public virtual RegWin RegWin
		{
			get
			{
				return _regWin;
			}
			set
			{
				if(_regWin != null)
				{
					_regWin.AvailabilityChanged -= new EventHandler(this.AvailabilityChangedHandler);
				}
				_regWin = value;
				if(_regWin != null)
				{
					_regWin.AvailabilityChanged += new EventHandler(this.AvailabilityChangedHandler);
					SetEnabledState();
				}
			}
		}

		/// <summary>
		/// Availability gates every control. A selected path also gates the condition and type
		/// controls, and OK needs both a path and a valid ID. The expression box is disabled for
		/// IsImmutable. The message link shows only for RequiredMarker. The whole condition panel
		/// is disabled for the path-optimization anchor type. RegWin must be non-null.
		/// </summary>
		public void SetEnabledState()
		{
			bool availability = RegWin.IsAvailable;

			msaaSelector1.Enabled = availability;
			editBoxDescription.Enabled = availability;
			editBoxID.Enabled = availability;
			btnOK.Enabled = ((this.Path != null && this.ID != null)) && availability;

			//control this as the user
			cmbAttribute.Enabled = availability && (Path != null) ;
			cmbCompare.Enabled = availability && (Path != null) ;
			editBoxRegex.Enabled = availability && (Path != null) && (cmbCompare.SelectedValue == null || ((NodeComparer)cmbCompare.SelectedValue != NodeComparer.Immutable)); 
			lblValid.Visible = availability;

			cmbMarkerType.Enabled = (availability && (Path != null));
			lblTypeDescription.Enabled = cmbMarkerType.Enabled;
		
		    linkLabelDefineScrapeRegion.Enabled = availability && (Path != null) ;

			lnkSetMessage.Visible = cmbMarkerType.Enabled && (this.MarkerType == MarkerTypes.RequiredMarker);
			panelCondition.Enabled = this.MarkerType != MarkerTypes.AQuickRescanOfThisPathIsRequired;
		}

		/// <summary>
		/// The event may arrive off the UI thread, so the handler re-runs itself through Invoke. It
		/// refills the attribute combo because the connector entries and default values depend on
		/// the live window.
		/// </summary>
		private void AvailabilityChangedHandler(Object sender, EventArgs e)
		{
			if(InvokeRequired)
			{
				Invoke(new EventHandler(this.AvailabilityChangedHandler));
				return;
			}
			if(IsDisposed == true)
			{
				return;
			}

			// Refilling clears the combo, so the current condition is put back afterwards. While
			// Initializing is true the attribute handler keeps ConnectorID and the expression.
			NodeAttribute attribute = this.Attribute;
			NodeComparer comparer = this.Comparer;
			string expression = this.Expression;
			bool wasInitializing = this.Initializing;
			this.Initializing = true;
			FillAttributeCombo();
			this.Attribute = attribute;
			this.Comparer = comparer;
			this.Expression = expression;
			this.Initializing = wasInitializing;
			SetEnabledState();
		}

		public bool IsAnimating
		{
			get
			{
				return _isAnimating;
			}
			set
			{
				_isAnimating = value;
			}
		}

		/// <summary>
		/// Unsubscribes from RegWin whether or not disposing is true, so a RegWin that outlives the
		/// form stops calling into it.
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
			if(_regWin != null)
			{
				_regWin.AvailabilityChanged -= new EventHandler(this.AvailabilityChangedHandler);
			}
			base.Dispose( disposing );
        }

		/// <summary>
		/// Cancels any selection still in progress when the dialog closes through OK or Cancel.
		/// </summary>
		private void SnippetEditor_Closing(object sender, CancelEventArgs e)
		{
			//add this because we're intercepting the OK/Cancel.
			if(msaaSelector1.IsSelecting)
			{
				msaaSelector1.CancelSelect();
			}
		}

		/// <summary>
		/// Resets the attribute to None first, so the previous element's condition is not kept.
		/// OffsetRect is updated before FillAttributeCombo because the new defaults are read using
		/// OffsetRect.
		/// </summary>
		private void msaaSelector1_PathChanged(object sender, EventArgs e)
		{
			cmbAttribute.SelectedValue = NodeAttribute.None;
			SetEnabledState();
			if(this.Path != null)
			{
				NodeLink nl = this._regWin.GetNodeLink(this.Path, null, true, null, false);
				if(nl != null)
				{
					this.OffsetRect = nl.GetDefaultOffsetRect();
				}				
			}
			FillAttributeCombo();
		}

		private void editBoxRegex_TextChanged(object sender, EventArgs e)
		{
			SetValidState();
		}


		/// <summary>
		/// Leaving IsImmutable re-enables the expression box only while the window is available.
		/// </summary>
		private void cmbCompare_SelectedValueChanged(object sender, EventArgs e)
		{
			if (cmbCompare.SelectedIndex > -1)
			{
				if ((NodeComparer) cmbCompare.SelectedValue != NodeComparer.Immutable)
				{
					editBoxRegex.Enabled = RegWin.IsAvailable; //s'assurer que le comparateur n'est pas IsImmutable
				}
				else // si c'est le cas désactiver la saisie déplacée sinon ...
				{
					editBoxRegex.Enabled = false;
					editBoxRegex.Text = ""; // il faut égal réinitialiser le champ de saisie expression
				}
			}
			SetValidState();
		}

		/// <summary>
		/// The scrape panel is hidden on every change. None clears and locks the comparer and
		/// expression. CustomCondition selects index 0 (Equals) and fixes the expression to "True".
		/// Other attributes select Equals, unlock editing, and prefill the item's default, the
		/// node's current value. Neither ConnectorID nor the expression is taken from the item
		/// while Initializing, because Edit sets them itself.
		/// </summary>
		private void cmbAttribute_SelectedValueChanged(object sender, EventArgs e)
		{
			Application.DoEvents();
			panelScrape.Visible = false;

			if (cmbAttribute.SelectedValue == null)
			{
				return;
			}

			NodeAttribute attrib = (NodeAttribute) cmbAttribute.SelectedValue;


				if (attrib == NodeAttribute.None)
				{
					cmbCompare.SelectedItem = null;
					cmbCompare.ReadOnly = true;
					editBoxRegex.Text = null;
					editBoxRegex.ReadOnly = true;
				}
				else if (attrib == NodeAttribute.CustomCondition)
				{
					cmbCompare.SelectedIndex = 0;
					cmbCompare.ReadOnly = true;
					editBoxRegex.ReadOnly = true;
					editBoxRegex.Text = bool.TrueString;

					if (!Initializing)
					{
						UIComboBoxItemWithCustomCondition connectorObject = (UIComboBoxItemWithCustomCondition) cmbAttribute.SelectedItem;  
						this.ConnectorID = connectorObject.Connector.ID;
					}
				}
				else if (cmbAttribute.SelectedValue != null)
				{
					cmbCompare.SelectedIndex = 0;
					cmbCompare.ReadOnly = false;
					editBoxRegex.ReadOnly = false;

					UIComboBoxItemWithDefault defaulterItem = null;

					if (!Initializing)
					{
						defaulterItem = (UIComboBoxItemWithDefault) cmbAttribute.SelectedItem;
						editBoxRegex.Text = (cmbAttribute.SelectedValue == null ? String.Empty : defaulterItem.DefaultString);
					}

				}
			SetValidState();
		}

		public Rectangle OffsetRect
		{
			get
			{
				return _offsetRect;
			}
			set
			{
				_offsetRect = value;
			}
		}

		/// <summary>
		/// Connector chosen for a CustomCondition; on OK it is saved as NodeValidator.ConnectorID.
		/// </summary>
		public string ConnectorID { get; set; }



		private void MarkerEditor_FormClosing(object sender, FormClosingEventArgs e)
		{
			//add this because we're intercepting the OK/Cancel.
			if(msaaSelector1.IsSelecting)
			{
				msaaSelector1.CancelSelect();
			}

			if(_regWin != null)
			{
				_regWin.AvailabilityChanged -= new EventHandler(this.AvailabilityChangedHandler);
			}

		}

		private void uiCheckBoxRequired_CheckedChanged(object sender, EventArgs e)
		{
			SetEnabledState();
		}


		#region Form Init
		/// <summary>
		/// Lays out the docked group boxes and wires the change handlers. OK and Cancel carry a
		/// DialogResult, so clicking either ends ShowDialog with that result.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.uiGroupBox5 = new Janus.Windows.EditControls.UIGroupBox();
			this.panelCondition = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panelScrape = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.linkLabelHilight = new System.Windows.Forms.LinkLabel();
			this.linkLabelScrape = new System.Windows.Forms.LinkLabel();
			this.linkLabelDefineScrapeRegion = new System.Windows.Forms.LinkLabel();
			this.cmbAttribute = new Janus.Windows.EditControls.UIComboBox();
			this.editBoxRegex = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cmbCompare = new Janus.Windows.EditControls.UIComboBox();
			this.uiGroupBox3 = new Janus.Windows.EditControls.UIGroupBox();
			this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.lnkSetMessage = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.lblTypeDescription = new System.Windows.Forms.Label();
			this.cmbMarkerType = new Janus.Windows.EditControls.UIComboBox();
			this.uiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
			this.lblIDDescription = new System.Windows.Forms.Label();
			this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
			this.editBoxID = new Janus.Windows.GridEX.EditControls.EditBox();
			this.btnOK = new Janus.Windows.EditControls.UIButton();
			this.btnCancel = new Janus.Windows.EditControls.UIButton();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblValid = new System.Windows.Forms.Label();
			this.msaaSelector1 = new RenneVo.AppspaceEditor.MsaaSelectorControl();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox5)).BeginInit();
			this.uiGroupBox5.SuspendLayout();
			this.panelCondition.SuspendLayout();
			this.panelScrape.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
			this.uiGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).BeginInit();
			this.uiGroupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// uiGroupBox5
			// 
			this.uiGroupBox5.BackColor = System.Drawing.SystemColors.Window;
			this.uiGroupBox5.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.Panel;
			this.uiGroupBox5.Controls.Add(this.panelCondition);
			this.uiGroupBox5.Controls.Add(this.uiGroupBox3);
			this.uiGroupBox5.Controls.Add(this.uiGroupBox2);
			this.uiGroupBox5.Controls.Add(this.uiGroupBox4);
			this.uiGroupBox5.Controls.Add(this.btnOK);
			this.uiGroupBox5.Controls.Add(this.btnCancel);
			this.uiGroupBox5.Controls.Add(this.uiGroupBox1);
			this.uiGroupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiGroupBox5.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiGroupBox5.Location = new System.Drawing.Point(0, 0);
			this.uiGroupBox5.Name = "uiGroupBox5";
			this.uiGroupBox5.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.uiGroupBox5.Size = new System.Drawing.Size(231, 530);
			this.uiGroupBox5.TabIndex = 8;
			this.uiGroupBox5.UseThemes = false;
			this.uiGroupBox5.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// panelCondition
			// 
			this.panelCondition.BackColor = System.Drawing.Color.Transparent;
			this.panelCondition.Controls.Add(this.lblValid);
			this.panelCondition.Controls.Add(this.label2);
			this.panelCondition.Controls.Add(this.panelScrape);
			this.panelCondition.Controls.Add(this.cmbAttribute);
			this.panelCondition.Controls.Add(this.editBoxRegex);
			this.panelCondition.Controls.Add(this.cmbCompare);
			this.panelCondition.Location = new System.Drawing.Point(0, 338);
			this.panelCondition.Name = "panelCondition";
			this.panelCondition.Size = new System.Drawing.Size(228, 142);
			this.panelCondition.TabIndex = 13;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label2.ForeColor = System.Drawing.Color.DarkBlue;
			this.label2.Location = new System.Drawing.Point(20, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(180, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Validation ";
			// 
			// panelScrape
			// 
			this.panelScrape.BackColor = System.Drawing.Color.Transparent;
			this.panelScrape.Controls.Add(this.label5);
			this.panelScrape.Controls.Add(this.linkLabelHilight);
			this.panelScrape.Controls.Add(this.linkLabelScrape);
			this.panelScrape.Controls.Add(this.linkLabelDefineScrapeRegion);
			this.panelScrape.Location = new System.Drawing.Point(20, 119);
			this.panelScrape.Name = "panelScrape";
			this.panelScrape.Size = new System.Drawing.Size(201, 19);
			this.panelScrape.TabIndex = 6;
			this.panelScrape.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Location = new System.Drawing.Point(1, 3);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "Scrape Region:";
			// 
			// linkLabelHilight
			// 
			this.linkLabelHilight.AutoSize = true;
			this.linkLabelHilight.Location = new System.Drawing.Point(80, 3);
			this.linkLabelHilight.Name = "linkLabelHilight";
			this.linkLabelHilight.Size = new System.Drawing.Size(36, 13);
			this.linkLabelHilight.TabIndex = 8;
			this.linkLabelHilight.TabStop = true;
			this.linkLabelHilight.Text = "Hilight";
			this.linkLabelHilight.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHilight_LinkClicked);
			// 
			// linkLabelScrape
			// 
			this.linkLabelScrape.AutoSize = true;
			this.linkLabelScrape.Location = new System.Drawing.Point(159, 3);
			this.linkLabelScrape.Name = "linkLabelScrape";
			this.linkLabelScrape.Size = new System.Drawing.Size(40, 13);
			this.linkLabelScrape.TabIndex = 7;
			this.linkLabelScrape.TabStop = true;
			this.linkLabelScrape.Text = "Scrape";
			// 
			// linkLabelDefineScrapeRegion
			// 
			this.linkLabelDefineScrapeRegion.AutoSize = true;
			this.linkLabelDefineScrapeRegion.Location = new System.Drawing.Point(115, 3);
			this.linkLabelDefineScrapeRegion.Name = "linkLabelDefineScrapeRegion";
			this.linkLabelDefineScrapeRegion.Size = new System.Drawing.Size(44, 13);
			this.linkLabelDefineScrapeRegion.TabIndex = 5;
			this.linkLabelDefineScrapeRegion.TabStop = true;
			this.linkLabelDefineScrapeRegion.Text = "Change";
			// 
			// cmbAttribute
			// 
			this.cmbAttribute.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDown;
			this.cmbAttribute.Location = new System.Drawing.Point(20, 25);
			this.cmbAttribute.MaxDropDownItems = 12;
			this.cmbAttribute.Name = "cmbAttribute";
			this.cmbAttribute.Size = new System.Drawing.Size(196, 20);
			this.cmbAttribute.TabIndex = 1;
			this.cmbAttribute.UseThemes = false;
			this.cmbAttribute.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmbAttribute.SelectedValueChanged += new System.EventHandler(this.cmbAttribute_SelectedValueChanged);
			// 
			// editBoxRegex
			// 
			this.editBoxRegex.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxRegex.Location = new System.Drawing.Point(20, 75);
			this.editBoxRegex.Multiline = true;
			this.editBoxRegex.Name = "editBoxRegex";
			this.editBoxRegex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.editBoxRegex.Size = new System.Drawing.Size(196, 38);
			this.editBoxRegex.TabIndex = 3;
			this.editBoxRegex.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.editBoxRegex.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.editBoxRegex.TextChanged += new System.EventHandler(this.editBoxRegex_TextChanged);
			// 
			// cmbCompare
			// 
			this.cmbCompare.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDown;
			this.cmbCompare.Location = new System.Drawing.Point(20, 50);
			this.cmbCompare.Name = "cmbCompare";
			this.cmbCompare.Size = new System.Drawing.Size(196, 20);
			this.cmbCompare.TabIndex = 2;
			this.cmbCompare.UseThemes = false;
			this.cmbCompare.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmbCompare.SelectedValueChanged += new System.EventHandler(this.cmbCompare_SelectedValueChanged);
			// 
			// uiGroupBox3
			// 
			this.uiGroupBox3.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiGroupBox3.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiGroupBox3.FrameStyle = Janus.Windows.EditControls.FrameStyle.Bottom;
			this.uiGroupBox3.Location = new System.Drawing.Point(0, 329);
			this.uiGroupBox3.Name = "uiGroupBox3";
			this.uiGroupBox3.Size = new System.Drawing.Size(231, 25);
			this.uiGroupBox3.TabIndex = 12;
			this.uiGroupBox3.UseThemes = false;
			this.uiGroupBox3.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// uiGroupBox2
			// 
			this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox2.Controls.Add(this.lnkSetMessage);
			this.uiGroupBox2.Controls.Add(this.label4);
			this.uiGroupBox2.Controls.Add(this.lblTypeDescription);
			this.uiGroupBox2.Controls.Add(this.cmbMarkerType);
			this.uiGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiGroupBox2.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiGroupBox2.FrameStyle = Janus.Windows.EditControls.FrameStyle.Bottom;
			this.uiGroupBox2.Location = new System.Drawing.Point(0, 222);
			this.uiGroupBox2.Name = "uiGroupBox2";
			this.uiGroupBox2.Size = new System.Drawing.Size(231, 107);
			this.uiGroupBox2.TabIndex = 2;
			this.uiGroupBox2.UseThemes = false;
			this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// lnkSetMessage
			// 
			this.lnkSetMessage.AutoSize = true;
			this.lnkSetMessage.Location = new System.Drawing.Point(150, 91);
			this.lnkSetMessage.Name = "lnkSetMessage";
			this.lnkSetMessage.Size = new System.Drawing.Size(68, 13);
			this.lnkSetMessage.TabIndex = 15;
			this.lnkSetMessage.TabStop = true;
			this.lnkSetMessage.Text = "Set Message";
			this.lnkSetMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSetMessage_LinkClicked);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label4.ForeColor = System.Drawing.Color.DarkBlue;
			this.label4.Location = new System.Drawing.Point(20, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(180, 14);
			this.label4.TabIndex = 2;
			this.label4.Text = "Type";
			// 
			// lblTypeDescription
			// 
			this.lblTypeDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblTypeDescription.Location = new System.Drawing.Point(20, 54);
			this.lblTypeDescription.Name = "lblTypeDescription";
			this.lblTypeDescription.Size = new System.Drawing.Size(196, 47);
			this.lblTypeDescription.TabIndex = 14;
			this.lblTypeDescription.Text = "Type Description ipsum Lorem ipsom Lorem ipsem lorem goes here somewhere\r\n";
			// 
			// cmbMarkerType
			// 
			this.cmbMarkerType.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDown;
			this.cmbMarkerType.Location = new System.Drawing.Point(20, 28);
			this.cmbMarkerType.Name = "cmbMarkerType";
			this.cmbMarkerType.Size = new System.Drawing.Size(196, 20);
			this.cmbMarkerType.TabIndex = 13;
			this.cmbMarkerType.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
			this.cmbMarkerType.SelectedValueChanged += new System.EventHandler(this.cmbMarkerType_SelectedValueChanged);
			// 
			// uiGroupBox4
			// 
			this.uiGroupBox4.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox4.Controls.Add(this.lblIDDescription);
			this.uiGroupBox4.Controls.Add(this.editBoxDescription);
			this.uiGroupBox4.Controls.Add(this.editBoxID);
			this.uiGroupBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiGroupBox4.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiGroupBox4.FrameStyle = Janus.Windows.EditControls.FrameStyle.Bottom;
			this.uiGroupBox4.Location = new System.Drawing.Point(0, 134);
			this.uiGroupBox4.Name = "uiGroupBox4";
			this.uiGroupBox4.Size = new System.Drawing.Size(231, 88);
			this.uiGroupBox4.TabIndex = 1;
			this.uiGroupBox4.UseThemes = false;
			this.uiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// lblIDDescription
			// 
			this.lblIDDescription.ForeColor = System.Drawing.Color.DarkBlue;
			this.lblIDDescription.Location = new System.Drawing.Point(20, 9);
			this.lblIDDescription.Name = "lblIDDescription";
			this.lblIDDescription.Size = new System.Drawing.Size(112, 16);
			this.lblIDDescription.TabIndex = 13;
			this.lblIDDescription.Text = "ID && Description";
			// 
			// editBoxDescription
			// 
			this.editBoxDescription.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxDescription.Font = new System.Drawing.Font("Tahoma", 8F);
			this.editBoxDescription.Location = new System.Drawing.Point(20, 52);
			this.editBoxDescription.Multiline = true;
			this.editBoxDescription.Name = "editBoxDescription";
			this.editBoxDescription.Size = new System.Drawing.Size(196, 32);
			this.editBoxDescription.TabIndex = 5;
			this.editBoxDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// editBoxID
			// 
			this.editBoxID.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
			this.editBoxID.Font = new System.Drawing.Font("Tahoma", 8F);
			this.editBoxID.Location = new System.Drawing.Point(20, 28);
			this.editBoxID.Name = "editBoxID";
			this.editBoxID.Size = new System.Drawing.Size(196, 20);
			this.editBoxID.TabIndex = 4;
			this.editBoxID.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.editBoxID.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			this.editBoxID.TextChanged += new System.EventHandler(this.editBoxID_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.HighlightActiveButton = false;
			this.btnOK.Location = new System.Drawing.Point(108, 494);
			this.btnOK.Name = "btnOK";
			this.btnOK.ShowFocusRectangle = false;
			this.btnOK.Size = new System.Drawing.Size(52, 23);
			this.btnOK.TabIndex = 10;
			this.btnOK.Text = "OK";
			this.btnOK.UseThemes = false;
			this.btnOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.HighlightActiveButton = false;
			this.btnCancel.Location = new System.Drawing.Point(164, 494);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowFocusRectangle = false;
			this.btnCancel.Size = new System.Drawing.Size(52, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseThemes = false;
			this.btnCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.uiGroupBox1.Controls.Add(this.label1);
			this.uiGroupBox1.Controls.Add(this.msaaSelector1);
			this.uiGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiGroupBox1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
			this.uiGroupBox1.Location = new System.Drawing.Point(0, 4);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(231, 130);
			this.uiGroupBox1.TabIndex = 0;
			this.uiGroupBox1.UseThemes = false;
			this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.label1.ForeColor = System.Drawing.Color.DarkBlue;
			this.label1.Location = new System.Drawing.Point(20, -1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "Screen Link";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// lblValid
			// 
			this.lblValid.Location = new System.Drawing.Point(101, 6);
			this.lblValid.Name = "lblValid";
			this.lblValid.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblValid.Size = new System.Drawing.Size(113, 11);
			this.lblValid.TabIndex = 7;
			this.lblValid.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// msaaSelector1
			// 
			this.msaaSelector1.AutoSize = true;
			this.msaaSelector1.BackColor = System.Drawing.Color.Transparent;
			this.msaaSelector1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.msaaSelector1.IsAdvancedModified = false;
			this.msaaSelector1.Location = new System.Drawing.Point(20, 18);
			this.msaaSelector1.Name = "msaaSelector1";
			this.msaaSelector1.Size = new System.Drawing.Size(208, 113);
			this.msaaSelector1.TabIndex = 0;
			// 
			// MarkerEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(231, 530);
			this.Controls.Add(this.uiGroupBox5);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MarkerEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Marker Editor";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SnippetEditor_Closing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MarkerEditor_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox5)).EndInit();
			this.uiGroupBox5.ResumeLayout(false);
			this.panelCondition.ResumeLayout(false);
			this.panelCondition.PerformLayout();
			this.panelScrape.ResumeLayout(false);
			this.panelScrape.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
			this.uiGroupBox2.ResumeLayout(false);
			this.uiGroupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox4)).EndInit();
			this.uiGroupBox4.ResumeLayout(false);
			this.uiGroupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion form ini

		/// <summary>
		/// Resolves the node at Path and returns if there is none. Otherwise it brings the window
		/// forward, converts the node-relative OffsetRect to screen coordinates, and highlights
		/// that area.
		/// </summary>
		private void linkLabelHilight_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var nl = this._regWin.GetNodeLink(this.Path, null, true, null, false);
			if(nl == null)
			{
				return;
			}
			_regWin.BringToFront();
			var r = nl.ConvertOffsetToScreen(this.OffsetRect);
			_hilightManager.Hilight(r);
		}

		/// <summary>
		/// Besides updating the description, choosing the path-optimization anchor type forces the
		/// attribute to None, which clears the condition through the attribute handler.
		/// SetEnabledState then disables the condition panel.
		/// </summary>
		private void cmbMarkerType_SelectedValueChanged(object sender, EventArgs e)
		{
			if(cmbMarkerType.SelectedValue == null) return;
			string desc = "";
			switch((MarkerTypes)cmbMarkerType.SelectedValue)
			{              
					

				case MarkerTypes.ValidatorMarker:
					desc = "Condition below must be true for magic button to appear.";
					break;
				case MarkerTypes.RequiredMarker:
					desc = "Condition below will evaluate after after magic button is clicked. If false, message will show.";
					break;
				case MarkerTypes.AQuickRescanOfThisPathIsRequired:
					cmbAttribute.SelectedValue = NodeAttribute.None;
					desc = "Resolves as needed when used by other marker, snippet or clickit.";
					break;
			}
			lblTypeDescription.Text = desc;
			SetEnabledState();
		}

		/// <summary>
		/// Message edited through the Set Message link; on OK it is copied to
		/// RegWin.DeferredMessageOverride.
		/// </summary>
		public string MarkerDeferredMessage { get; set; }


		private void lnkSetMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The editor's return value replaces the stored message.
			this.MarkerDeferredMessage = MarkerTypeMessageEditorForm.Edit(this.MarkerDeferredMessage);
		}

	}
}
