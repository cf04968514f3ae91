/*
 * A WinForms user control for editing the header fields of a RenneVo.Core.Appspace. Setting
 * Appspace copies the appspace's ID, description, namespace, icon, publisher and caption into the
 * controls and shows its Key. After that, every edit box's TextChanged goes through one shared
 * handler, which validates some fields, writes changes back to the same object and raises
 * MadeDirty, plus NameChanged for the ID. The icon buttons store a new image on the appspace and
 * show it in the 16x16 picture box. The icon handlers use _appspace without a null check, so
 * Appspace must be set first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RenneVo.Core;

namespace RenneVo.AppspaceEditor
{
    public class AppspaceHeaderControl : UserControl
    {
        private ErrorProvider errorProvider1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        public Janus.Windows.GridEX.EditControls.EditBox editBoxID;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxDescription;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxNamespace;
        private Label label2;
        private Label label1;
        private Label label3;
        private PictureBox pictureBoxIconSmall;
        private Label label5;
        private Janus.Windows.EditControls.UIButton btnSetIconFromFile;
        private Label label6;
        public Janus.Windows.GridEX.EditControls.EditBox editBoxPublisher;
        private Janus.Windows.EditControls.UIButton btnSetIconFromWindow;
        private Janus.Windows.EditControls.UIButton btnResetIcon;
        private Label label9;
        private IContainer components;
        public Janus.Windows.GridEX.EditControls.EditBox editBoxCaption;
        private Label label4;
        private Janus.Windows.GridEX.EditControls.EditBox editBoxAppspaceKey;
        /// <summary>
        /// The appspace being edited and the one every handler writes to; while it is null,
        /// Universal_TextChanged ignores all edits.
        /// </summary>
        private RenneVo.Core.Appspace _appspace = null;

        /// <summary>
        /// Raised only after a valid ID edit has been written to the appspace, just before
        /// MadeDirty.
        /// </summary>
        public event EventHandler NameChanged;

        public AppspaceHeaderControl()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public RenneVo.Core.Appspace Appspace
        {
            set
            {
                // _appspace is assigned before the boxes are filled, so the TextChanged events
                // fired by these assignments compare against the new object. Passing null unbinds
                // the control but leaves the old text on screen.
                _appspace = value;
                if (_appspace == null) return;
                this.editBoxID.Text = _appspace.ID;
                this.editBoxDescription.Text = _appspace.Description;
                this.editBoxNamespace.Text = _appspace.Namespace;
                this.pictureBoxIconSmall.Image = _appspace.IconImage;
                this.editBoxPublisher.Text = _appspace.Publisher;
                this.editBoxCaption.Text = _appspace.Caption;
                UpdateKey();
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.editBoxAppspaceKey = new Janus.Windows.GridEX.EditControls.EditBox();
            this.btnResetIcon = new Janus.Windows.EditControls.UIButton();
            this.btnSetIconFromWindow = new Janus.Windows.EditControls.UIButton();
            this.label6 = new Label();
            this.editBoxPublisher = new Janus.Windows.GridEX.EditControls.EditBox();
            this.btnSetIconFromFile = new Janus.Windows.EditControls.UIButton();
            this.pictureBoxIconSmall = new PictureBox();
            this.label5 = new Label();
            this.editBoxID = new Janus.Windows.GridEX.EditControls.EditBox();
            this.editBoxDescription = new Janus.Windows.GridEX.EditControls.EditBox();
            this.editBoxNamespace = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label9 = new Label();
            this.editBoxCaption = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label4 = new Label();
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxIconSmall)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = (ContainerControl)this;
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.BackColor = SystemColors.Control;
            this.uiGroupBox1.BackgroundStyle = Janus.Windows.EditControls.BackgroundStyle.MediumGradient;
            this.uiGroupBox1.Controls.Add((Control)this.editBoxCaption);
            this.uiGroupBox1.Controls.Add((Control)this.label4);
            this.uiGroupBox1.Controls.Add((Control)this.editBoxAppspaceKey);
            this.uiGroupBox1.Controls.Add((Control)this.btnResetIcon);
            this.uiGroupBox1.Controls.Add((Control)this.btnSetIconFromWindow);
            this.uiGroupBox1.Controls.Add((Control)this.label6);
            this.uiGroupBox1.Controls.Add((Control)this.editBoxPublisher);
            this.uiGroupBox1.Controls.Add((Control)this.btnSetIconFromFile);
            this.uiGroupBox1.Controls.Add((Control)this.pictureBoxIconSmall);
            this.uiGroupBox1.Controls.Add((Control)this.label5);
            this.uiGroupBox1.Controls.Add((Control)this.editBoxID);
            this.uiGroupBox1.Controls.Add((Control)this.editBoxDescription);
            this.uiGroupBox1.Controls.Add((Control)this.editBoxNamespace);
            this.uiGroupBox1.Controls.Add((Control)this.label2);
            this.uiGroupBox1.Controls.Add((Control)this.label1);
            this.uiGroupBox1.Controls.Add((Control)this.label3);
            this.uiGroupBox1.Controls.Add((Control)this.label9);
            this.uiGroupBox1.Dock = DockStyle.Fill;
            this.uiGroupBox1.FormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.Vertical;
            this.uiGroupBox1.FrameStyle = Janus.Windows.EditControls.FrameStyle.None;
            this.uiGroupBox1.Location = new Point(0, 0);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new Size(473, 357);
            this.uiGroupBox1.TabIndex = 12;
            this.uiGroupBox1.UseThemes = false;
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            this.uiGroupBox1.Click += new EventHandler(this.uiGroupBox1_Click);
            // 
            // editBoxAppspaceKey
            // 
            this.editBoxAppspaceKey.BackColor = SystemColors.ControlLight;
            this.editBoxAppspaceKey.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxAppspaceKey.Location = new Point(96, 66);
            this.editBoxAppspaceKey.MaxLength = 1000;
            this.editBoxAppspaceKey.Name = "editBoxAppspaceKey";
            this.editBoxAppspaceKey.ReadOnly = true;
            this.editBoxAppspaceKey.Size = new Size(355, 21);
            this.editBoxAppspaceKey.TabIndex = 38;
            this.editBoxAppspaceKey.TabStop = false;
            this.editBoxAppspaceKey.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxAppspaceKey.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // btnResetIcon
            // 
            this.btnResetIcon.HighlightActiveButton = false;
            this.btnResetIcon.Location = new Point(393, 124);
            this.btnResetIcon.Name = "btnResetIcon";
            this.btnResetIcon.ShowFocusRectangle = false;
            this.btnResetIcon.Size = new Size(58, 24);
            this.btnResetIcon.TabIndex = 36;
            this.btnResetIcon.Text = "Reset";
            this.btnResetIcon.UseThemes = false;
            this.btnResetIcon.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.btnResetIcon.Click += new EventHandler(this.btnResetIcon_Click);
            // 
            // btnSetIconFromWindow
            // 
            this.btnSetIconFromWindow.HighlightActiveButton = false;
            this.btnSetIconFromWindow.Location = new Point(237, 124);
            this.btnSetIconFromWindow.Name = "btnSetIconFromWindow";
            this.btnSetIconFromWindow.ShowFocusRectangle = false;
            this.btnSetIconFromWindow.Size = new Size(152, 24);
            this.btnSetIconFromWindow.TabIndex = 35;
            this.btnSetIconFromWindow.Text = "Select Icon From Window...";
            this.btnSetIconFromWindow.UseThemes = false;
            this.btnSetIconFromWindow.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.btnSetIconFromWindow.Click += new EventHandler(this.btnSetIconFromWindow_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(18, 95);
            this.label6.Name = "label6";
            this.label6.Size = new Size(54, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Publisher:";
            // 
            // editBoxPublisher
            // 
            this.editBoxPublisher.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxPublisher.Location = new Point(96, 95);
            this.editBoxPublisher.MaxLength = 30;
            this.editBoxPublisher.Name = "editBoxPublisher";
            this.editBoxPublisher.Size = new Size(355, 21);
            this.editBoxPublisher.TabIndex = 9;
            this.editBoxPublisher.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxPublisher.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxPublisher.TextChanged += new EventHandler(this.Universal_TextChanged);
            // 
            // btnSetIconFromFile
            // 
            this.btnSetIconFromFile.HighlightActiveButton = false;
            this.btnSetIconFromFile.Location = new Point(96, 124);
            this.btnSetIconFromFile.Name = "btnSetIconFromFile";
            this.btnSetIconFromFile.ShowFocusRectangle = false;
            this.btnSetIconFromFile.Size = new Size(135, 24);
            this.btnSetIconFromFile.TabIndex = 11;
            this.btnSetIconFromFile.Text = "Select Icon From File...";
            this.btnSetIconFromFile.UseThemes = false;
            this.btnSetIconFromFile.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.btnSetIconFromFile.Click += new EventHandler(this.btnSetIcon_Click);
            // 
            // pictureBoxIconSmall
            // 
            this.pictureBoxIconSmall.BackColor = Color.Transparent;
            this.pictureBoxIconSmall.Location = new Point(55, 129);
            this.pictureBoxIconSmall.Name = "pictureBoxIconSmall";
            this.pictureBoxIconSmall.Size = new Size(16, 16);
            this.pictureBoxIconSmall.TabIndex = 34;
            this.pictureBoxIconSmall.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Location = new Point(18, 128);
            this.label5.Name = "label5";
            this.label5.Size = new Size(32, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Icon:";
            // 
            // editBoxID
            // 
            this.editBoxID.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxID.Location = new Point(96, 12);
            this.editBoxID.MaxLength = 30;
            this.editBoxID.Name = "editBoxID";
            this.editBoxID.Size = new Size(150, 21);
            this.editBoxID.TabIndex = 1;
            this.editBoxID.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxID.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxID.TextChanged += new EventHandler(this.Universal_TextChanged);
            // 
            // editBoxDescription
            // 
            this.editBoxDescription.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxDescription.Location = new Point(96, 158);
            this.editBoxDescription.Multiline = true;
            this.editBoxDescription.Name = "editBoxDescription";
            this.editBoxDescription.ScrollBars = ScrollBars.Vertical;
            this.editBoxDescription.Size = new Size(355, 178);
            this.editBoxDescription.TabIndex = 13;
            this.editBoxDescription.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxDescription.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxDescription.TextChanged += new EventHandler(this.Universal_TextChanged);
            // 
            // editBoxNamespace
            // 
            this.editBoxNamespace.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxNamespace.Location = new Point(96, 39);
            this.editBoxNamespace.Name = "editBoxNamespace";
            this.editBoxNamespace.ScrollBars = ScrollBars.Vertical;
            this.editBoxNamespace.Size = new Size(355, 21);
            this.editBoxNamespace.TabIndex = 3;
            this.editBoxNamespace.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxNamespace.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxNamespace.TextChanged += new EventHandler(this.Universal_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(16, 158);
            this.label2.Name = "label2";
            this.label2.Size = new Size(64, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Description:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(16, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Appspace ID:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(16, 40);
            this.label3.Name = "label3";
            this.label3.Size = new Size(66, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Namespace:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Location = new Point(16, 69);
            this.label9.Name = "label9";
            this.label9.Size = new Size(79, 13);
            this.label9.TabIndex = 37;
            this.label9.Text = "Appspace Key:";
            // 
            // editBoxCaption
            // 
            this.editBoxCaption.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBoxCaption.Location = new Point(301, 12);
            this.editBoxCaption.MaxLength = 30;
            this.editBoxCaption.Name = "editBoxCaption";
            this.editBoxCaption.Size = new Size(150, 21);
            this.editBoxCaption.TabIndex = 40;
            this.editBoxCaption.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.editBoxCaption.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBoxCaption.TextChanged += new EventHandler(this.Universal_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(254, 14);
            this.label4.Name = "label4";
            this.label4.Size = new Size(48, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Caption:";
            // 
            // AppspaceHeaderControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.Controls.Add((Control)this.uiGroupBox1);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Name = "AppspaceHeaderControl";
            this.Size = new Size(473, 357);
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            ((ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxIconSmall)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Called after the ID or namespace is written back so the read-only key box matches the
        /// appspace's current Key; it needs _appspace to be non-null.
        /// </summary>
        private void UpdateKey()
        {
            editBoxAppspaceKey.Text = _appspace.Key;
        }

        public event EventHandler MadeDirty;

        /// <summary>
        /// Finds the edited field by comparing sender with each box, and acts only when the text
        /// differs from the appspace's value.
        /// </summary>
        private void Universal_TextChanged(object sender, EventArgs e)
        {
            if (_appspace == null)
                return;
            if (sender == editBoxID)
            {
                if (_appspace.ID != this.editBoxID.Text)
                {
                    // An invalid ID shows an error and returns before writing, so the appspace
                    // keeps its last valid ID while the box shows the rejected text.
                    if (!RenneVo.Core.Validator.IsValidMethodName(this.editBoxID.Text))
                    {
                        this.errorProvider1.SetError(this.editBoxID, "Appspace ID can only contain alpha and numeric characters");
                        return;
                    }
                    else
                        this.errorProvider1.SetError(this.editBoxID, null);
                    _appspace.ID = this.editBoxID.Text;
                    if (NameChanged != null)
                        NameChanged(this, EventArgs.Empty);
                    if (MadeDirty != null)
                        MadeDirty(this, EventArgs.Empty);
                    UpdateKey();
                }
            }
            else if (sender == editBoxDescription)
            {
                if (_appspace.Description != this.editBoxDescription.Text)
                {
                    _appspace.Description = this.editBoxDescription.Text;
                    if (MadeDirty != null)
                        MadeDirty(this, EventArgs.Empty);
                }
            }
            else if (sender == editBoxNamespace)
            {
                if (_appspace.Namespace != this.editBoxNamespace.Text)
                {
                    // AssetManager.Current.Provider decides whether a namespace is valid. A
                    // rejected value is handled like a rejected ID: error shown, nothing written.
                    if (!AssetManager.Current.Provider.IsNamespaceValid(this.editBoxNamespace.Text))
                    {
                        this.errorProvider1.SetError(this.editBoxNamespace, "Invalid namespace!  Example of valid namespace : http://mycompany.com/appspaces/myappspace");
                        return;
                    }
                    else
                        this.errorProvider1.SetError(this.editBoxNamespace, null);
                    _appspace.Namespace = this.editBoxNamespace.Text;
                    if (MadeDirty != null)
                        MadeDirty(this, EventArgs.Empty);
                    UpdateKey();
                }
            }
            else if (sender == editBoxPublisher)
            {
                // An empty publisher is never written back. Clearing the box leaves the previous
                // publisher on the appspace and raises no MadeDirty.
                if (this.editBoxPublisher.Text != string.Empty && _appspace.Publisher != this.editBoxPublisher.Text)
                {
                    _appspace.Publisher = this.editBoxPublisher.Text;
                    if (MadeDirty != null)
                        MadeDirty(this, EventArgs.Empty);
                }
            }
            else if (sender == editBoxCaption)
            {
                // Captions follow the same rule: an empty caption is skipped.
                if (this.editBoxCaption.Text != string.Empty && _appspace.Caption != this.editBoxCaption.Text)
                {
                    _appspace.Caption = this.editBoxCaption.Text;
                    if (MadeDirty != null)
                        MadeDirty(this, EventArgs.Empty);
                }
            }
        }

        private void btnSetIcon_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select Icon for Appspace";
            dialog.Filter = "Icon files (*.ico)|*.ico|Executable files (*.exe)|*.exe|All files (*.*)|*.*";
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            // The test ignores case, so "APP.ICO" is loaded as an icon file. Every other choice,
            // including "All files", goes through icon extraction.
            if (dialog.FileName.EndsWith("ico", true, null))
                SetIconFromICO(dialog.FileName);
            else
                SetIconFromFile(dialog.FileName);
        }

        /// <summary>
        /// Extracts the file's icon, converts it to a bitmap, and replaces it with a 16x16 resized
        /// copy. Any exception shows a message instead of being rethrown.
        /// </summary>
        private void SetIconFromFile(string fileName)
        {
            try
            {
                _appspace.IconImage = ExtractIcon.GetIcon(fileName, true).ToBitmap();
                _appspace.IconImage = Utility.ResizeBitmap(new Bitmap(_appspace.IconImage), 16, 16);
                pictureBoxIconSmall.Image = _appspace.IconImage;
            }
            catch
            {
                SlideUpMessageBox.ShowMessageLeft("Cannot extract icon from this executable.");
            }
        }

        private void SetIconFromICO(string fileName)
        {
            try
            {
                // The image is copied into a new Bitmap before resizing, so only the 16x16 result
                // stays on the appspace.
                _appspace.IconImage = Image.FromFile(fileName);
                _appspace.IconImage = Utility.ResizeBitmap(new Bitmap(_appspace.IconImage), 16, 16);
                pictureBoxIconSmall.Image = _appspace.IconImage;
            }
            catch
            {
                SlideUpMessageBox.ShowMessageLeft("Invalid icon file.");
            }
        }

        /// <summary>
        /// Clears only the error indicators; the field text and the bound appspace are left
        /// unchanged.
        /// </summary>
        public void Clear()
        {
            errorProvider1.Clear();
        }

        /// <summary>
        /// Does nothing if no window is chosen or the window has no large icon. Unlike the file
        /// paths, the appspace keeps the full-size icon and only the on-screen copy is resized to
        /// 16x16.
        /// </summary>
        private void btnSetIconFromWindow_Click(object sender, EventArgs e)
        {
            RenneVo.Core.Win32Window window = RenneVo.Core.WindowSelectDialog.GetWindow();
            if (window != null)
            {
                Icon icon = window.GetIcon(RenneVo.Core.IconSize.Large);
                if (icon != null)
                {
                    _appspace.IconImage = icon.ToBitmap();
                    pictureBoxIconSmall.Image = Utility.ResizeBitmap(icon.ToBitmap(), 16, 16);
                }
            }
        }

        private void btnResetIcon_Click(object sender, EventArgs e)
        {
            // The picture box then shows whatever IconImage ResetIcon leaves on the appspace.
            _appspace.ResetIcon();
            pictureBoxIconSmall.Image = _appspace.IconImage;
        }
        
        private void uiGroupBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
