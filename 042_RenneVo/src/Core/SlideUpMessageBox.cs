/*
 * Shows a small modal message box that slides in at the left or right of the screen and returns
 * the clicked button as a DialogResult, like MessageBox. The static ShowMessage methods build a
 * fresh box, map the MessageBoxButtons value onto three fixed button slots, and hand it to Animate
 * for placement and modal display. When a "don't show again" key is given, the chosen answer is
 * stored in the "SlideUpMessageBox" config section. Later calls with the same key return that
 * stored answer without showing anything. A static image list supplies four stock icons to
 * callers.
 */
namespace RenneVo.Core {
    using Janus.Windows.EditControls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The button strip has three slots, btn1, btn2 and btnPaste, from left to right. Each
    /// MessageBoxButtons case fills them from the right.
    /// </summary>
    public class SlideUpMessageBox : Form {
        private PictureBox pictureBox1;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Rightmost button slot. Every button set uses it for its last choice, such as OK, Cancel,
        /// No or Ignore.
        /// </summary>
        private UIButton btnPaste;
        private Label lblMessage;
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Visible only when an answer can be remembered. Its Checked state is read after the
        /// dialog closes.
        /// </summary>
        private UICheckBox chkDontShowAgain;
        private System.ComponentModel.IContainer components;
        private UIButton btn2;
        private UIButton btn1;
        /// <summary>
        /// Shared by all instances and filled once by the static constructor. The image properties
        /// index into it by position.
        /// </summary>
        private static ImageList DialogImages;

        /// <summary>
        /// Replaces the designer title with the product short name when AssetManager.Current
        /// exists. ShowMessage may overwrite it again.
        /// </summary>
        public SlideUpMessageBox() {
            this.btn2 = new UIButton();
            this.btn1 = new UIButton();
            this.InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            if (AssetManager.Current != null) {
                this.Text = AssetManager.Current.ProductSuiteCmdShortName + " Message";
            }
        }

        /// <summary>
        /// Non-modal counterparts of the static show methods. They use the same default offset of
        /// 20 that the ShowMessage overloads pass.
        /// </summary>
        public void AnimateUpRight() {
            Animate.ShowRight(this, 20);
        }

        public void AnimateUpLeft() {
            Animate.ShowLeft(this, 20);
        }

        /// <summary>
        /// Designer dispose pattern: the component container is released only on an explicit
        /// dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer table has a 100% row for the message and a fixed 34px row for the button
        /// strip. The strip table has a stretching checkbox column, three 48px button columns and a
        /// 5px right margin, so buttons stay right-aligned as the form resizes. DPI autoscaling
        /// from 96 and the 256x158 minimum size keep the strip from collapsing.
        /// </summary>
        private void InitializeComponent() {
            this.btn2 = new UIButton();
            this.btn1 = new UIButton();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblMessage = new Label();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.chkDontShowAgain = new UICheckBox();
            this.btnPaste = new UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn2
            // 
            this.btn2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn2.HighlightActiveButton = false;
            this.btn2.Location = new Point(189, 3);
            this.btn2.Margin = new Padding(2, 3, 2, 3);
            this.btn2.Name = "btn2";
            this.btn2.ShowFocusRectangle = false;
            this.btn2.Size = new Size(42, 22);
            this.btn2.TabIndex = 2;
            this.btn2.UseThemes = false;
            this.btn2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // btn1
            // 
            this.btn1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn1.HighlightActiveButton = false;
            this.btn1.Location = new Point(141, 3);
            this.btn1.Margin = new Padding(2, 3, 2, 3);
            this.btn1.Name = "btn1";
            this.btn1.ShowFocusRectangle = false;
            this.btn1.Size = new Size(42, 22);
            this.btn1.TabIndex = 3;
            this.btn1.UseThemes = false;
            this.btn1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Left;
            this.pictureBox1.Location = new Point(4, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(1, 116);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblMessage, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(2, 3, 2, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(292, 174);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoEllipsis = true;
            this.lblMessage.AutoSize = true;
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Location = new Point(2, 0);
            this.lblMessage.Margin = new Padding(2, 0, 2, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new Padding(8);
            this.lblMessage.Size = new Size(288, 140);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "lblMessage";
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMessage.DoubleClick += new EventHandler(this.lblMessage_DoubleClick);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 5;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 48F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 5F));
            this.tableLayoutPanel3.Controls.Add(this.chkDontShowAgain, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnPaste, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn2, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btn1, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 143);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.Padding = new Padding(8, 0, 0, 0);
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(286, 28);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // chkDontShowAgain
            // 
            this.chkDontShowAgain.Dock = DockStyle.Fill;
            this.chkDontShowAgain.Location = new Point(10, 3);
            this.chkDontShowAgain.Margin = new Padding(2, 3, 2, 3);
            this.chkDontShowAgain.Name = "chkDontShowAgain";
            this.chkDontShowAgain.Size = new Size(125, 22);
            this.chkDontShowAgain.TabIndex = 6;
            this.chkDontShowAgain.Text = "Don\'t show again";
            this.chkDontShowAgain.UseThemes = false;
            this.chkDontShowAgain.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // btnPaste
            // 
            this.btnPaste.HighlightActiveButton = false;
            this.btnPaste.Location = new Point(235, 3);
            this.btnPaste.Margin = new Padding(2, 3, 2, 3);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.ShowFocusRectangle = false;
            this.btnPaste.Size = new Size(44, 22);
            this.btnPaste.TabIndex = 5;
            this.btnPaste.UseThemes = false;
            this.btnPaste.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // SlideUpMessageBox
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new Size(292, 174);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Tahoma", 8F);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Margin = new Padding(2, 3, 2, 3);
            this.MinimumSize = new Size(256, 158);
            this.Name = "SlideUpMessageBox";
            this.Text = "XXXX Message";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Left-side overloads always pass leftSide true. Apart from the last one, they use an
        /// offset of 20 and no image or do-not-ask key.
        /// </summary>
        public static DialogResult ShowMessageLeft(string message) {
            return ShowMessage(message, MessageBoxButtons.OK, null, null, null, true, 20);
        }

        public static DialogResult ShowMessageLeft(string message, MessageBoxButtons buttons) {
            return ShowMessage(message, buttons, null, null, null, true, 20);
        }

        public static DialogResult ShowMessageLeft(string message, MessageBoxButtons buttons, string title) {
            return ShowMessage(message, buttons, title, null, null, true, 20);
        }

        public static DialogResult ShowMessageLeft(string message, MessageBoxButtons buttons, string title, Image image, string dontAskKey, int offset) {
            return ShowMessage(message, buttons, title, image, dontAskKey, true, offset);
        }

        /// <summary>
        /// Right-side overloads route to ShowMessage with leftSide false and an offset of 20; this
        /// one-argument form goes through the two-argument overload.
        /// </summary>
        public static DialogResult ShowMessageRight(string message) {
            return ShowMessageRight(message, MessageBoxButtons.OK);
        }

        public static DialogResult ShowMessageRight(string message, MessageBoxButtons buttons) {
            return ShowMessage(message, buttons, null, null, null, false, 20);
        }

        public static DialogResult ShowMessageRight(string message, MessageBoxButtons buttons, string title) {
            return ShowMessage(message, buttons, title, null, null, false, 20);
        }

        /// <summary>
        /// Order matters. The stored answer is checked first, then the box is configured, shown
        /// modally, and the answer is saved only after the dialog returns. A null title falls back
        /// to "&lt;short name&gt; Message" when RxLicense.Current is set, and otherwise to "System
        /// Message".
        /// </summary>
        public static DialogResult ShowMessage(string message, MessageBoxButtons buttons, string title, Image image = null, string dontAskKey = null, bool leftSide = false, int offset = 20) {
            // A stored value of 0, which is DialogResult.None, means "ask again". Any other stored
            // value is returned as if the user had clicked it.
            if (dontAskKey != null) {
                DialogResult doNotAsk = GetDoNotAsk(dontAskKey);
                if (doNotAsk != DialogResult.None) {
                    return doNotAsk;
                }
            }
            SlideUpMessageBox box = new SlideUpMessageBox();
            box.TopMost = CommanderOptions.Current != null ? CommanderOptions.Current.StayOnTop : false;
            if (title != null) {
                box.Text = title;
            }
            else {
                box.Text = RxLicense.Current != null ? AssetManager.Current.ProductSuiteCmdShortName + " Message" : "System Message";
            }
            if (image != null) {
                box.pictureBox1.Image = image;
            }
            // Checkbox visibility follows dontAskKey. It is hidden with no key and shown again
            // after the button setup when a key exists.
            if (dontAskKey == null) {
                box.chkDontShowAgain.Visible = false;
            }
            box.lblMessage.Text = message;
            // AcceptButton and CancelButton decide what Enter and Esc trigger. For YesNo both are
            // null, so neither key picks an answer through the form.
            switch (buttons) {
                case MessageBoxButtons.AbortRetryIgnore:
                    box.btn1.Text = "Abort";
                    box.btn1.DialogResult = DialogResult.Abort;
                    box.btn2.Text = "Retry";
                    box.btn2.DialogResult = DialogResult.Retry;
                    box.btnPaste.Text = "Ignore";
                    box.btnPaste.DialogResult = DialogResult.Ignore;
                    box.AcceptButton = box.btn2;
                    box.CancelButton = null;
                    break;

                // With btn1 and btn2 hidden, the single OK sits in the rightmost slot.
                case MessageBoxButtons.OK:
                    box.btn1.Visible = false;
                    box.btn2.Visible = false;
                    box.btnPaste.Text = "OK";
                    box.btnPaste.DialogResult = DialogResult.OK;
                    box.AcceptButton = box.btnPaste;
                    box.CancelButton = null;
                    break;

                case MessageBoxButtons.OKCancel:
                    box.btn1.Visible = false;
                    box.btn2.Text = "OK";
                    box.btn2.DialogResult = DialogResult.OK;
                    box.btnPaste.Text = "Cancel";
                    box.btnPaste.DialogResult = DialogResult.Cancel;
                    box.AcceptButton = box.btn2;
                    box.CancelButton = box.btnPaste;
                    break;

                case MessageBoxButtons.RetryCancel:
                    box.btn1.Visible = false;
                    box.btn2.Text = "Retry";
                    box.btn2.DialogResult = DialogResult.Retry;
                    box.btnPaste.Text = "Cancel";
                    box.btnPaste.DialogResult = DialogResult.Cancel;
                    box.AcceptButton = box.btn2;
                    box.CancelButton = box.btnPaste;
                    break;

                case MessageBoxButtons.YesNo:
                    box.btn1.Visible = false;
                    box.btn2.Text = "Yes";
                    box.btn2.DialogResult = DialogResult.Yes;
                    box.btnPaste.Text = "No";
                    box.btnPaste.DialogResult = DialogResult.No;
                    box.AcceptButton = null;
                    box.CancelButton = null;
                    break;

                // Uses all three slots. Esc maps to Cancel and Enter has no default.
                case MessageBoxButtons.YesNoCancel:
                    box.btn1.Text = "Yes";
                    box.btn1.DialogResult = DialogResult.Yes;
                    box.btn2.Text = "No";
                    box.btn2.DialogResult = DialogResult.No;
                    box.btnPaste.Text = "Cancel";
                    box.btnPaste.DialogResult = DialogResult.Cancel;
                    box.AcceptButton = null;
                    box.CancelButton = box.btnPaste;
                    break;
            }
            if (dontAskKey != null) {
                box.chkDontShowAgain.Visible = true;
            }
            box.TopMost = true;
            // Placed and shown modally in one step: on Mono a box that was shown and hidden again
            // before ShowDialog comes up disabled and takes no click or key.
            DialogResult result = leftSide ? Animate.ShowDialogLeft(box, offset) : Animate.ShowDialogRight(box, offset);
            // The saved answer is whatever button was clicked. For example, ticking the box and
            // clicking Yes stores the int of DialogResult.Yes, and the next call with this key
            // returns Yes at once. If the result is None, 0 is stored and the box shows again.
            if ((dontAskKey != null) && box.chkDontShowAgain.Checked) {
                SetDoNotAsk(dontAskKey, result);
            }
            // Processes window messages queued while the dialog closed before the result goes back
            // to the caller.
            Application.DoEvents();
            return result;
        }

        /// <summary>
        /// Same setup as ShowMessage, but the remembered answer is keyed per targetVersion, so a
        /// different target version asks again. It always uses the right side with offset 0 and
        /// always shows the checkbox.
        /// </summary>
        public static DialogResult ShowMessageForVersionCheck(string message, MessageBoxButtons buttons, string title, string targetVersion) {
            DialogResult doNotAskVersionCheck = GetDoNotAskVersionCheck(targetVersion);
            if (doNotAskVersionCheck != DialogResult.None) {
                return doNotAskVersionCheck;
            }
            SlideUpMessageBox box = new SlideUpMessageBox();
            box.TopMost = CommanderOptions.Current != null ? CommanderOptions.Current.StayOnTop : false;
            if (title != null) {
                box.Text = title;
            }
            else {
                box.Text = RxLicense.Current != null ? AssetManager.Current.ProductSuiteCmdShortName + " Message" : "System Message";
            }
            box.lblMessage.Text = message;
            switch (buttons) {
                case MessageBoxButtons.AbortRetryIgnore:
                    box.btn1.Text = "Abort";
                    box.btn1.DialogResult = DialogResult.Abort;
                    box.btn2.Text = "Retry";
                    box.btn2.DialogResult = DialogResult.Retry;
                    box.btnPaste.Text = "Ignore";
                    box.btnPaste.DialogResult = DialogResult.Ignore;
                    box.AcceptButton = box.btn2;
                    box.CancelButton = null;
                    break;

                case MessageBoxButtons.OK:
                    box.btn1.Visible = false;
                    box.btn2.Visible = false;
                    box.btnPaste.Text = "OK";
                    box.btnPaste.DialogResult = DialogResult.OK;
                    box.AcceptButton = box.btnPaste;
                    box.CancelButton = null;
                    break;

                case MessageBoxButtons.OKCancel:
                    box.btn1.Visible = false;
                    box.btn2.Text = "OK";
                    box.btn2.DialogResult = DialogResult.OK;
                    box.btnPaste.Text = "Cancel";
                    box.btnPaste.DialogResult = DialogResult.Cancel;
                    box.AcceptButton = box.btn2;
                    box.CancelButton = box.btnPaste;
                    break;

                case MessageBoxButtons.RetryCancel:
                    box.btn1.Visible = false;
                    box.btn2.Text = "Retry";
                    box.btn2.DialogResult = DialogResult.Retry;
                    box.btnPaste.Text = "Cancel";
                    box.btnPaste.DialogResult = DialogResult.Cancel;
                    box.AcceptButton = box.btn2;
                    box.CancelButton = box.btnPaste;
                    break;

                case MessageBoxButtons.YesNo:
                    box.btn1.Visible = false;
                    box.btn2.Text = "Yes";
                    box.btn2.DialogResult = DialogResult.Yes;
                    box.btnPaste.Text = "No";
                    box.btnPaste.DialogResult = DialogResult.No;
                    box.AcceptButton = null;
                    box.CancelButton = null;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    box.btn1.Text = "Yes";
                    box.btn1.DialogResult = DialogResult.Yes;
                    box.btn2.Text = "No";
                    box.btn2.DialogResult = DialogResult.No;
                    box.btnPaste.Text = "Cancel";
                    box.btnPaste.DialogResult = DialogResult.Cancel;
                    box.AcceptButton = null;
                    box.CancelButton = box.btnPaste;
                    break;
            }
            // Shown unconditionally because this path always has a key to store under.
            box.chkDontShowAgain.Visible = true;
            box.TopMost = true;
            DialogResult result = Animate.ShowDialogRight(box, 0);
            // Any checked result is stored for this version, including Cancel.
            if (box.chkDontShowAgain.Checked) {
                SetDoNotAskVersionCheck(result, targetVersion);
            }
            Application.DoEvents();
            return result;
        }

        /// <summary>
        /// Returns None when CommanderServiceManager.Current is null, so ShowMessage then always
        /// shows the box. A missing entry defaults to "0", which is None. A stored value that is
        /// not an integer makes int.Parse throw.
        /// </summary>
        public static DialogResult GetDoNotAsk(string key) {
            if (CommanderServiceManager.Current == null) {
                return DialogResult.None;
            }
            return (DialogResult)int.Parse(CommanderOptions.Current.ConfigGetValue("SlideUpMessageBox", key, 0.ToString()));
        }

        /// <summary>
        /// Stores the DialogResult as its integer text under the caller's key. It does nothing when
        /// CommanderServiceManager.Current is null.
        /// </summary>
        public static void SetDoNotAsk(string key, DialogResult result) {
            if (CommanderServiceManager.Current == null) {
                return;
            }
            CommanderOptions.Current.ConfigSetValue("SlideUpMessageBox", key, ((int)result).ToString());
        }

        /// <summary>
        /// Builds the key as "CommanderVersionCheck_" plus targetVersion in the same config
        /// section, defaulting to "0", which is None.
        /// </summary>
        public static DialogResult GetDoNotAskVersionCheck(string targetVersion) {
            return (DialogResult)int.Parse(CommanderOptions.Current.ConfigGetValue("SlideUpMessageBox", "CommanderVersionCheck_" + targetVersion, 0.ToString()));
        }

        /// <summary>
        /// Writes to the same per-version key that GetDoNotAskVersionCheck reads.
        /// </summary>
        public static void SetDoNotAskVersionCheck(DialogResult result, string targetVersion) {
            CommanderOptions.Current.ConfigSetValue("SlideUpMessageBox", "CommanderVersionCheck_" + targetVersion, ((int)result).ToString());
        }

        /// <summary>
        /// Adds the images in a fixed order: Confirm is 0, Question is 1, Error is 2 and Storage is
        /// 3. The image properties rely on these indexes. The ImageList is 32x32, so each image is
        /// returned at that size.
        /// </summary>
        static SlideUpMessageBox() {
            DialogImages = new ImageList();
            DialogImages.ImageSize = new Size(32, 32);
            DialogImages.Images.Add(ResourceManager.GetImage("Confirm.jpg"));
            DialogImages.Images.Add(ResourceManager.GetImage("Question.jpg"));
            DialogImages.Images.Add(ResourceManager.GetImage("Error.jpg"));
            DialogImages.Images.Add(ResourceManager.GetImage("Storage.jpg"));
        }

        public static Image ConfirmImage {
            get {
                return DialogImages.Images[0];
            }
        }

        public static Image QuestionImage {
            get {
                return DialogImages.Images[1];
            }
        }

        public static Image ErrorImage {
            get {
                return DialogImages.Images[2];
            }
        }

        public static Image StorageImage {
            get {
                return DialogImages.Images[3];
            }
        }

        /// <summary>
        /// Double-clicking the message copies its full text. This is useful when AutoEllipsis has
        /// cut it short on screen.
        /// </summary>
        private void lblMessage_DoubleClick(object sender, EventArgs e) {
            Clipboard.SetText(this.lblMessage.Text);
        }
    }
}
