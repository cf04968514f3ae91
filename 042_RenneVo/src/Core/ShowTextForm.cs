/*
 * Shows a borderless modal prompt that displays a text, either editable or read-only or as a plain
 * label, with up to three link buttons, and returns the text of the button the user chose.
 * PromptUser builds and configures the form, sizes it, pauses the action engine while the dialog
 * is open, writes edited text back to the definition and disposes the form. Buttons that carry a
 * Condition start disabled and are polled every 1.5 seconds; they are enabled, and can select
 * themselves, once their condition holds. The close picture does not close the form. It enters a
 * confirm state with a dimming overlay, where Yes aborts and No or a click on the overlay restores
 * the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RenneVo.Scripting.Actions;

namespace RenneVo.Core;

public class ShowTextForm : Form
{
    /// <summary>
    /// Kept so the Enter key and the delayed focus step can read Button1, TopMost and AllowEdit
    /// after PromptUser has finished configuring the form.
    /// </summary>
    private ShowTextDefinition _std;

    private PromptButton _button1;

    private PromptButton _button2;

    private PromptButton _button3;

    private ActionContext _context;

    /// <summary>
    /// Remembered so AbortStateOff can restore the title after the abort question has replaced it.
    /// </summary>
    private string _header;

    /// <summary>
    /// Stays null unless a button is chosen, so an aborted dialog returns null from PromptUser.
    /// </summary>
    private string _buttonSelected;

    /// <summary>
    /// Non-null exactly while the abort confirmation is showing; IsAbortState reads this field.
    /// </summary>
    private Form _fadedForm;

    /// <summary>
    /// Win32 message and hit-test values sent together in lblTitlebar_MouseDown so a press on the
    /// label drags the borderless window as if it were the caption.
    /// </summary>
    public const int WM_NCLBUTTONDOWN = 161;

    public const int HT_CAPTION = 2;

    /// <summary>
    /// One flag shared by all three buttons, not one per button. Each conditioned button overwrites
    /// it in turn, so the change it detects is measured against the button evaluated just before.
    /// </summary>
    private bool _wasAvailable;

    private IContainer components;

    private Label lblDescription;

    private Panel panelStatus;

    private Panel panelGrid;

    private Panel panelDescription;

    private Panel panelOuter;

    private Panel panelTitlebar;

    private Label lblTitlebar;

    private PictureBox picClose;

    private LinkLabel linkLabelAbortNo;

    private LinkLabel linkLabelAbortYes;

    private Panel panelYesNo;

    private LinkLabel linkLabelTextButton2;

    private Janus.Windows.GridEX.EditControls.EditBox editBox1;

    private LinkLabel linkLabelTextButton1;

    private Panel panelSeparator2;

    private Panel panelSeparator3;

    private LinkLabel linkLabelTextButton3;

    private System.Windows.Forms.Timer timerRW;

    private System.Windows.Forms.Timer timer1;

    [DllImport("user32.dll")]
    public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

    [DllImport("user32.dll")]
    public static extern bool ReleaseCapture();

    private ShowTextForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Widens the control's text layout in 10-pixel steps from 200 to 800 and keeps the first
    /// layout whose height/width ratio lies in [0.33, 0.5). The form is then resized by the
    /// control's change in size. Example: if the text measures 200x150 (ratio 0.75), the loop goes
    /// on; if it then measures 300x120 (0.4), it accepts 301x121, raised to the minimum size.
    /// </summary>
    public static void OptimizeForm(Control c, string text, Size minimumSize)
    {
        Form form = c.FindForm();
        if (form == null)
        {
            return;
        }

        Font font = new Font(c.Font.FontFamily, c.Font.Size);
        Size fittedSize = Size.Empty;
        SizeF sizeF = SizeF.Empty;
        for (int i = 200; i <= 800; i += 10)
        {
            sizeF = c.CreateGraphics().MeasureString(text, font, i);
            double ratio = sizeF.Height / sizeF.Width;
            // A ratio under 0.33 means the text is already flatter than wanted, for example one
            // short line of 120x14. The loop leaves fittedSize empty, so the fallback uses that
            // last measurement.
            if (ratio < 0.33)
            {
                break;
            }

            if (!(ratio >= 0.5))
            {
                fittedSize = new Size((int)Math.Round(sizeF.Width + 1f, 0), (int)Math.Round(sizeF.Height + 1f, 0));
                fittedSize.Height = (int)Math.Round(fittedSize.Height * 1.0, 0);
                fittedSize.Width = Math.Max(fittedSize.Width, minimumSize.Width);
                fittedSize.Height = Math.Max(fittedSize.Height, minimumSize.Height);
                break;
            }
        }

        // The fallback also covers text that never reaches a ratio below 0.5, even at 800. The
        // screen limit (working area minus 60) applies only on this path. The minimum size applies
        // to a size accepted by the loop as well.
        if (fittedSize == Size.Empty)
        {
            fittedSize = new Size((int)sizeF.Width, (int)sizeF.Height);
            fittedSize.Height = (int)Math.Round(fittedSize.Height * 1.0, 0);
            if (fittedSize.Width > Screen.PrimaryScreen.WorkingArea.Size.Width - 60)
            {
                fittedSize.Width = Screen.PrimaryScreen.WorkingArea.Size.Width - 60;
            }

            if (fittedSize.Height > Screen.PrimaryScreen.WorkingArea.Size.Height - 60)
            {
                fittedSize.Height = Screen.PrimaryScreen.WorkingArea.Size.Height - 60;
            }

            if (fittedSize.Width < minimumSize.Width)
            {
                fittedSize.Width = minimumSize.Width;
            }

            if (fittedSize.Height < minimumSize.Height)
            {
                fittedSize.Height = minimumSize.Height;
            }
        }

        // Only the control's share of the form changes, so borders, title bar and button strip
        // keep their sizes.
        Size size = new Size(form.Width - c.Width + fittedSize.Width, form.Height - c.Height + fittedSize.Height);
        form.Size = size;
    }

    /// <summary>
    /// Computes the minimum width: 20, plus the measured width of each non-empty button text, plus
    /// a separator for buttons 2 and 3. This is compared with the heading width plus 10, capped at
    /// 500, with a floor of 80. Example: buttons 15 and 35 wide with a 6-pixel separator give 76; a
    /// 200-pixel heading gives 210; the result is 210.
    /// </summary>
    private int CalcMinWidth(ShowTextDefinition std)
    {
        Graphics graphics = linkLabelTextButton1.CreateGraphics();
        int buttonsWidth = 20;
        if (std.Button1 != null && !string.IsNullOrEmpty(std.Button1.Text))
        {
            SizeF button1Size = graphics.MeasureString(std.Button1.Text, linkLabelTextButton1.Font);
            buttonsWidth += (int)Math.Round(button1Size.Width);
        }

        if (std.Button2 != null && !string.IsNullOrEmpty(std.Button2.Text))
        {
            SizeF button2Size = graphics.MeasureString(std.Button2.Text, linkLabelTextButton2.Font);
            buttonsWidth += (int)Math.Round(button2Size.Width) + panelSeparator2.Width;
        }

        if (std.Button3 != null && !string.IsNullOrEmpty(std.Button3.Text))
        {
            SizeF button3Size = graphics.MeasureString(std.Button3.Text, linkLabelTextButton3.Font);
            buttonsWidth += (int)Math.Round(button3Size.Width) + panelSeparator3.Width;
        }

        graphics = lblTitlebar.CreateGraphics();
        SizeF headingSize = graphics.MeasureString(std.Heading, lblTitlebar.Font);
        int headingWidth = (int)Math.Round(headingSize.Width) + 10;
        headingWidth = Math.Min(headingWidth, 500);
        return Math.Max(80, Math.Max(buttonsWidth, headingWidth));
    }

    /// <summary>
    /// Must be called on the UI thread. The returned string is the chosen button's text, or null
    /// when the dialog was aborted or closed without a button.
    /// </summary>
    public static string PromptUser(ActionContext context, ShowTextDefinition showTextDefinition)
    {
        ActionEngine engine = context.GetEngine();
        ShowTextForm showTextForm = new ShowTextForm();
        showTextForm.Header = showTextDefinition.Heading;
        showTextForm.Description = showTextDefinition.Description;
        showTextForm.editBox1.ReadOnly = !showTextDefinition.AllowEdit;
        showTextForm.BackColor = ControlPaint.LightLight(showTextForm.panelTitlebar.BackColor);
        showTextForm.Context = context;
        showTextForm.TopMost = showTextDefinition.TopMost;
        showTextForm._std = showTextDefinition;
        // Removing the description panel's height keeps the other areas the same size once the
        // panel is hidden.
        if (string.IsNullOrEmpty(showTextDefinition.Description) || !showTextDefinition.ShowDescription)
        {
            showTextForm.Size = new Size(showTextForm.Size.Width, showTextForm.Size.Height - showTextForm.panelDescription.Height);
            showTextForm.panelDescription.Visible = false;
        }

        // The text is set before OptimizeForm runs because OptimizeForm measures editBox1.Text.
        showTextForm.DisplayText = FixCRLF(showTextDefinition.Text);
        showTextForm.editBox1.Multiline = showTextDefinition.MultiLine;
        showTextForm.editBox1.ScrollBars = GetScrollBarValue(showTextDefinition);
        showTextForm.Button1 = showTextDefinition.Button1;
        showTextForm.Button2 = showTextDefinition.Button2;
        showTextForm.Button3 = showTextDefinition.Button3;
        showTextForm.editBox1.WordWrap = showTextDefinition.WordWrap;
        if (showTextDefinition.AutoSize)
        {
            OptimizeForm(showTextForm.editBox1, showTextForm.editBox1.Text, new Size(showTextForm.CalcMinWidth(showTextDefinition), 20));
        }
        else
        {
            showTextForm.OverallWidth = showTextDefinition.OverallWidth;
            showTextForm.OverallHeight = showTextDefinition.OverallHeight;
        }

        // The label copies the edit box's final size and text, so it has to be built after the
        // sizing step. The edit box is only removed from the panel, not disposed.
        if (showTextDefinition.ShowTextAsLabel)
        {
            Label label = new Label();
            label.Size = showTextForm.editBox1.Size;
            label.Font = showTextForm.editBox1.Font;
            label.TextAlign = (showTextDefinition.TextCentered ? ContentAlignment.MiddleCenter : ContentAlignment.TopLeft);
            label.Text = showTextForm.editBox1.Text;
            label.Dock = DockStyle.Fill;
            showTextForm.panelGrid.Controls.Remove(showTextForm.editBox1);
            showTextForm.panelGrid.Controls.Add(label);
        }

        // The engine is paused with the bounds the dialog will animate to, and it is resumed only
        // after the modal call returns.
        engine.Pause(showTextDefinition.ParkingPause, showTextDefinition.ScreenCurtainPause, Animate.CalculateDestinationBounds(showTextForm, 0));
        if (Animate.ShowDialogRight(showTextForm, 0) == DialogResult.Abort)
        {
            engine.AbortNow();
        }

        Application.DoEvents();
        engine.Resume();
        if (showTextDefinition.AllowEdit)
        {
            showTextDefinition.Text = showTextForm.editBox1.Text;
        }

        // Read before Dispose, because the value lives on the form.
        string buttonSelected = showTextForm.ButtonSelected;
        showTextForm.Dispose();
        return buttonSelected;
    }

    /// <summary>
    /// Tag holds the PromptButton so EvaluateCondition can recover it from the link label. A button
    /// with a Condition starts disabled and starts the polling timer. Unlike buttons 2 and 3, this
    /// link label starts visible in the layout, so Visible is only cleared here.
    /// </summary>
    public PromptButton Button1
    {
        get
        {
            return _button1;
        }
        set
        {
            _button1 = value;
            linkLabelTextButton1.Tag = value;
            if (value == null)
            {
                linkLabelTextButton1.Visible = false;
                return;
            }

            linkLabelTextButton1.Text = value.Text;
            linkLabelTextButton1.Enabled = value.Condition == null;
            if (value.Condition != null && !timerRW.Enabled)
            {
                timerRW.Start();
            }
        }
    }

    public PromptButton Button2
    {
        get
        {
            return _button2;
        }
        set
        {
            _button2 = value;
            linkLabelTextButton2.Tag = value;
            if (value == null)
            {
                linkLabelTextButton2.Visible = false;
                return;
            }

            linkLabelTextButton2.Text = value.Text;
            linkLabelTextButton2.Enabled = value.Condition == null;
            // Button 2 and its separator start hidden in the layout and appear only when a button
            // is assigned.
            linkLabelTextButton2.Visible = true;
            panelSeparator2.Visible = true;
            if (value.Condition != null && !timerRW.Enabled)
            {
                timerRW.Start();
            }
        }
    }

    public PromptButton Button3
    {
        get
        {
            return _button3;
        }
        set
        {
            _button3 = value;
            linkLabelTextButton3.Tag = value;
            if (value == null)
            {
                linkLabelTextButton3.Visible = false;
                return;
            }

            linkLabelTextButton3.Text = value.Text;
            linkLabelTextButton3.Enabled = value.Condition == null;
            linkLabelTextButton3.Visible = true;
            panelSeparator3.Visible = true;
            if (value.Condition != null && !timerRW.Enabled)
            {
                timerRW.Start();
            }
        }
    }

    protected ActionContext Context
    {
        get
        {
            return _context;
        }
        set
        {
            _context = value;
        }
    }

    /// <summary>
    /// Maps the two scroll-bar flags onto the four ScrollBars values.
    /// </summary>
    private static ScrollBars GetScrollBarValue(ShowTextDefinition definition)
    {
        if (definition.ScrollBarHorizontal && definition.ScrollBarVertical)
        {
            return ScrollBars.Both;
        }

        if (definition.ScrollBarHorizontal && !definition.ScrollBarVertical)
        {
            return ScrollBars.Horizontal;
        }

        if (!definition.ScrollBarHorizontal && definition.ScrollBarVertical)
        {
            return ScrollBars.Vertical;
        }

        return ScrollBars.None;
    }

    public bool WordWrap
    {
        set
        {
            editBox1.WordWrap = value;
        }
    }

    /// <summary>
    /// Every CR is dropped first so existing CRLF pairs are not doubled. "a\r\nb" becomes "a\nb"
    /// and then "a\r\nb"; a lone "\r" is removed rather than turned into a line break.
    /// </summary>
    private static string FixCRLF(string text)
    {
        return text.Replace("\r", "").Replace("\n", "\r\n");
    }

    public string DisplayText
    {
        set
        {
            editBox1.Text = value;
        }
    }

    public string Header
    {
        set
        {
            _header = value;
            lblTitlebar.Text = value;
            Text = value;
        }
    }

    public string Description
    {
        set
        {
            lblDescription.Text = value;
        }
    }

    public int OverallWidth
    {
        get
        {
            return Width;
        }
        set
        {
            Width = value;
        }
    }

    public int OverallHeight
    {
        get
        {
            return Height;
        }
        set
        {
            Height = value;
        }
    }

    /// <summary>
    /// Enter selects Button1 from the definition and does nothing when Button1 is null.
    /// KeyPreview lets the form see the key before child controls do.
    /// </summary>
    private void Continue()
    {
        if (_std.Button1 == null)
        {
            return;
        }

        // The polling timer is stopped before closing so no later tick can evaluate conditions or
        // auto-select on a closing form.
        timerRW.Stop();
        base.DialogResult = DialogResult.OK;
        ButtonSelected = _std.Button1.Text;
        Close();
    }

    private void ActionStateUserChoiceForm_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Only the Enter key ('\r') reacts. Every other key reaches the child controls unchanged.
        if (e.KeyChar == '\r')
        {
            Continue();
        }
    }

    private void picClose_MouseEnter(object sender, EventArgs e)
    {
        // The hot image is saturated by a factor of 2 on hover; MouseLeave puts back the normal
        // image.
        picClose.Image = Utility.SaturateImage(Properties.Resources.CloseButtonHot, 2f);
    }

    private void picClose_MouseLeave(object sender, EventArgs e)
    {
        picClose.Image = Properties.Resources.CloseButtonNormal;
    }

    private void picClose_Click(object sender, EventArgs e)
    {
        // A click only asks for confirmation. Abort runs when Yes is clicked.
        AbortStateOn();
    }

    private void linkLabelAbortYes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Abort();
    }

    private void linkLabelAbortNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        AbortStateOff();
    }

    /// <summary>
    /// Sets DialogResult.Abort, which PromptUser checks to abort the engine. ButtonSelected is left
    /// untouched.
    /// </summary>
    public void Abort()
    {
        timerRW.Stop();
        base.DialogResult = DialogResult.Abort;
        Close();
        Application.DoEvents();
    }

    /// <summary>
    /// Swaps the title for the question and the close picture for the Yes/No links, then dims the
    /// body. Hiding the close picture also keeps a second overlay from being created.
    /// </summary>
    public void AbortStateOn()
    {
        lblTitlebar.Text = "Abort execution of this action?";
        lblTitlebar.TextAlign = ContentAlignment.MiddleRight;
        panelYesNo.Visible = true;
        picClose.Visible = false;
        FadeForm();
    }

    public bool IsAbortState => _fadedForm != null;

    public string ButtonSelected
    {
        get
        {
            return _buttonSelected;
        }
        set
        {
            _buttonSelected = value;
        }
    }

    /// <summary>
    /// Does nothing outside the abort state, which lets lblTitlebar_MouseDown call it on every
    /// press.
    /// </summary>
    public void AbortStateOff()
    {
        if (IsAbortState)
        {
            panelYesNo.Visible = false;
            UnFadeForm();
            picClose.Visible = true;
            lblTitlebar.Text = _header;
            lblTitlebar.TextAlign = ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>
    /// Covers everything below the title bar with a borderless black form at 60% opacity, leaving
    /// the Yes/No links usable. A click on it cancels the confirmation. Making it an owned form
    /// keeps it tied to this form, and WinForms closes owned forms together with their owner.
    /// </summary>
    public void FadeForm()
    {
        _fadedForm = new Form();
        _fadedForm.BackColor = Color.Black;
        _fadedForm.ShowInTaskbar = false;
        _fadedForm.FormBorderStyle = FormBorderStyle.None;
        _fadedForm.StartPosition = FormStartPosition.Manual;
        _fadedForm.Size = new Size(Width, Height - panelTitlebar.Height);
        _fadedForm.Left = Left;
        _fadedForm.Top = Top + panelTitlebar.Height;
        _fadedForm.TopMost = true;
        _fadedForm.Opacity = 0.6;
        _fadedForm.Click += DisabledClickHandler;
        _fadedForm.Show();
        base.AddOwnedForm(_fadedForm);
    }

    private void DisabledClickHandler(object sender, EventArgs e)
    {
        AbortStateOff();
    }

    public void UnFadeForm()
    {
        if (_fadedForm != null)
        {
            _fadedForm.Close();
            _fadedForm = null;
        }
    }

    private void picClose_MouseDown(object sender, MouseEventArgs e)
    {
        // Saturates whatever image is showing, which while hovering is the already saturated hot
        // image.
        picClose.Image = Utility.SaturateImage(picClose.Image, 2f);
    }

    private void lblTitlebar_MouseDown(object sender, MouseEventArgs e)
    {
        // Any press on the title cancels a pending abort question before the drag starts.
        AbortStateOff();
        if (e.Button == MouseButtons.Left)
        {
            // Releasing mouse capture first lets Windows start its own caption drag loop from the
            // WM_NCLBUTTONDOWN message.
            ReleaseCapture();
            SendMessage(base.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }
    }

    /// <summary>
    /// EvaluateCondition calls this with null event args, so e must not be used. The result is the
    /// link label's text, which the setters copied from PromptButton.Text.
    /// </summary>
    private void ButtonClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
    {
        timerRW.Stop();
        ButtonSelected = ((LinkLabel)sender).Text;
        base.DialogResult = DialogResult.OK;
        Close();
        Application.DoEvents();
    }

    private void EvaluateCondition()
    {
        // Each button's Condition is invoked with the form's Context. The label is enabled or
        // disabled to match the result.
        LinkLabel[] array = new LinkLabel[3] { linkLabelTextButton1, linkLabelTextButton2, linkLabelTextButton3 };
        foreach (LinkLabel linkLabel in array)
        {
            try
            {
                PromptButton promptButton = (PromptButton)linkLabel.Tag;
                if (promptButton == null || promptButton.Condition == null)
                {
                    continue;
                }

                bool available = promptButton.Condition(Context);
                linkLabel.Enabled = available;
                // When a button becomes available, the OK sound plays. With AutoSelect the button
                // is clicked at once, and the loop stops because the form is closing.
                if (available && !_wasAvailable)
                {
                    SoundManager.Current.PlayOK(false);
                    if (promptButton.AutoSelect)
                    {
                        ButtonClickHandler(linkLabel, null);
                        break;
                    }
                }

                _wasAvailable = available;
            }
            catch (Exception ex)
            {
                // Any exception from a condition, or from the auto-select click, is rethrown as a
                // new Exception that carries only the original message.
                throw new Exception("Exception while evaluating prompt condition: " + ex.Message);
            }
        }
    }

    private void timerRW_Tick(object sender, EventArgs e)
    {
        EvaluateCondition();
    }

    /// <summary>
    /// Activation is repeated 250 ms later by timer1, after the show animation has had time to run.
    /// </summary>
    private void ShowTextForm_Load(object sender, EventArgs e)
    {
        Activate();
        timer1.Start();
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
        // One-shot: the timer stops itself first.
        timer1.Stop();
        Activate();
        if (_std.TopMost)
        {
            // Turning TopMost off and back on moves the window to the top of the topmost windows
            // again.
            TopMost = false;
            TopMost = true;
        }

        if (_std.AllowEdit)
        {
            editBox1.TabStop = true;
            editBox1.Focus();
        }
        else
        {
            // A read-only text gets no selection, and focus goes to the first button so Enter and
            // Space act on it.
            editBox1.SelectionLength = 0;
            linkLabelTextButton1.Focus();
        }
    }

    protected override void Dispose(bool disposing)
    {
        // components owns both timers, so disposing it stops and releases them.
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the form. Inside a MidnightBlue frame are the title bar and description at the top,
    /// the button strip at the bottom and the text area filling the rest. In the strip, button 1
    /// sits leftmost and button 3 rightmost. timerRW ticks every 1500 ms and timer1 every 250 ms.
    /// KeyPreview lets Enter reach the form.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowTextForm));
            this.lblDescription = new System.Windows.Forms.Label();
            this.panelStatus = new System.Windows.Forms.Panel();
            this.linkLabelTextButton1 = new System.Windows.Forms.LinkLabel();
            this.panelSeparator2 = new System.Windows.Forms.Panel();
            this.linkLabelTextButton2 = new System.Windows.Forms.LinkLabel();
            this.panelSeparator3 = new System.Windows.Forms.Panel();
            this.linkLabelTextButton3 = new System.Windows.Forms.LinkLabel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.editBox1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.panelDescription = new System.Windows.Forms.Panel();
            this.panelOuter = new System.Windows.Forms.Panel();
            this.panelTitlebar = new System.Windows.Forms.Panel();
            this.lblTitlebar = new System.Windows.Forms.Label();
            this.panelYesNo = new System.Windows.Forms.Panel();
            this.linkLabelAbortYes = new System.Windows.Forms.LinkLabel();
            this.linkLabelAbortNo = new System.Windows.Forms.LinkLabel();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.timerRW = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelStatus.SuspendLayout();
            this.panelGrid.SuspendLayout();
            this.panelDescription.SuspendLayout();
            this.panelOuter.SuspendLayout();
            this.panelTitlebar.SuspendLayout();
            this.panelYesNo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Location = new System.Drawing.Point(4, 4);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(319, 42);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = resources.GetString("lblDescription.Text");
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelStatus
            // 
            this.panelStatus.BackColor = System.Drawing.SystemColors.Control;
            this.panelStatus.Controls.Add(this.linkLabelTextButton1);
            this.panelStatus.Controls.Add(this.panelSeparator2);
            this.panelStatus.Controls.Add(this.linkLabelTextButton2);
            this.panelStatus.Controls.Add(this.panelSeparator3);
            this.panelStatus.Controls.Add(this.linkLabelTextButton3);
            this.panelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatus.Location = new System.Drawing.Point(3, 219);
            this.panelStatus.Margin = new System.Windows.Forms.Padding(8, 8, 8, 12);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Padding = new System.Windows.Forms.Padding(4, 4, 12, 4);
            this.panelStatus.Size = new System.Drawing.Size(327, 22);
            this.panelStatus.TabIndex = 1;
            // 
            // linkLabelTextButton1
            // 
            this.linkLabelTextButton1.AutoSize = true;
            this.linkLabelTextButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelTextButton1.Location = new System.Drawing.Point(100, 4);
            this.linkLabelTextButton1.Name = "linkLabelTextButton1";
            this.linkLabelTextButton1.Size = new System.Drawing.Size(67, 13);
            this.linkLabelTextButton1.TabIndex = 3;
            this.linkLabelTextButton1.TabStop = true;
            this.linkLabelTextButton1.Text = "TextButton1";
            this.linkLabelTextButton1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ButtonClickHandler);
            // 
            // panelSeparator2
            // 
            this.panelSeparator2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparator2.Location = new System.Drawing.Point(167, 4);
            this.panelSeparator2.Name = "panelSeparator2";
            this.panelSeparator2.Size = new System.Drawing.Size(6, 14);
            this.panelSeparator2.TabIndex = 4;
            this.panelSeparator2.Visible = false;
            // 
            // linkLabelTextButton2
            // 
            this.linkLabelTextButton2.AutoSize = true;
            this.linkLabelTextButton2.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelTextButton2.Location = new System.Drawing.Point(173, 4);
            this.linkLabelTextButton2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
            this.linkLabelTextButton2.Name = "linkLabelTextButton2";
            this.linkLabelTextButton2.Size = new System.Drawing.Size(67, 13);
            this.linkLabelTextButton2.TabIndex = 2;
            this.linkLabelTextButton2.TabStop = true;
            this.linkLabelTextButton2.Text = "TextButton2";
            this.linkLabelTextButton2.Visible = false;
            this.linkLabelTextButton2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ButtonClickHandler);
            // 
            // panelSeparator3
            // 
            this.panelSeparator3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSeparator3.Location = new System.Drawing.Point(240, 4);
            this.panelSeparator3.Name = "panelSeparator3";
            this.panelSeparator3.Size = new System.Drawing.Size(6, 14);
            this.panelSeparator3.TabIndex = 3;
            this.panelSeparator3.Visible = false;
            // 
            // linkLabelTextButton3
            // 
            this.linkLabelTextButton3.AutoSize = true;
            this.linkLabelTextButton3.Dock = System.Windows.Forms.DockStyle.Right;
            this.linkLabelTextButton3.Location = new System.Drawing.Point(246, 4);
            this.linkLabelTextButton3.Margin = new System.Windows.Forms.Padding(4);
            this.linkLabelTextButton3.Name = "linkLabelTextButton3";
            this.linkLabelTextButton3.Size = new System.Drawing.Size(69, 13);
            this.linkLabelTextButton3.TabIndex = 1;
            this.linkLabelTextButton3.TabStop = true;
            this.linkLabelTextButton3.Text = "lTextButton3";
            this.linkLabelTextButton3.Visible = false;
            this.linkLabelTextButton3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ButtonClickHandler);
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.SystemColors.Control;
            this.panelGrid.Controls.Add(this.editBox1);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(3, 68);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Padding = new System.Windows.Forms.Padding(8);
            this.panelGrid.Size = new System.Drawing.Size(327, 151);
            this.panelGrid.TabIndex = 2;
            // 
            // editBox1
            // 
            this.editBox1.ControlThemedAreas = Janus.Windows.GridEX.ControlThemedAreas.None;
            this.editBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editBox1.Location = new System.Drawing.Point(8, 8);
            this.editBox1.Multiline = true;
            this.editBox1.Name = "editBox1";
            this.editBox1.ReadOnly = true;
            this.editBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.editBox1.Size = new System.Drawing.Size(311, 135);
            this.editBox1.TabIndex = 0;
            this.editBox1.TabStop = false;
            this.editBox1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.editBox1.WordWrap = false;
            // 
            // panelDescription
            // 
            this.panelDescription.BackColor = System.Drawing.SystemColors.Control;
            this.panelDescription.Controls.Add(this.lblDescription);
            this.panelDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDescription.Location = new System.Drawing.Point(3, 18);
            this.panelDescription.Name = "panelDescription";
            this.panelDescription.Padding = new System.Windows.Forms.Padding(4);
            this.panelDescription.Size = new System.Drawing.Size(327, 50);
            this.panelDescription.TabIndex = 0;
            // 
            // panelOuter
            // 
            this.panelOuter.BackColor = System.Drawing.Color.MidnightBlue;
            this.panelOuter.Controls.Add(this.panelGrid);
            this.panelOuter.Controls.Add(this.panelStatus);
            this.panelOuter.Controls.Add(this.panelDescription);
            this.panelOuter.Controls.Add(this.panelTitlebar);
            this.panelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOuter.Location = new System.Drawing.Point(1, 1);
            this.panelOuter.Name = "panelOuter";
            this.panelOuter.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelOuter.Size = new System.Drawing.Size(333, 244);
            this.panelOuter.TabIndex = 2;
            // 
            // panelTitlebar
            // 
            this.panelTitlebar.BackColor = System.Drawing.Color.MidnightBlue;
            this.panelTitlebar.Controls.Add(this.lblTitlebar);
            this.panelTitlebar.Controls.Add(this.panelYesNo);
            this.panelTitlebar.Controls.Add(this.picClose);
            this.panelTitlebar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitlebar.ForeColor = System.Drawing.Color.White;
            this.panelTitlebar.Location = new System.Drawing.Point(3, 0);
            this.panelTitlebar.Name = "panelTitlebar";
            this.panelTitlebar.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.panelTitlebar.Size = new System.Drawing.Size(327, 18);
            this.panelTitlebar.TabIndex = 0;
            // 
            // lblTitlebar
            // 
            this.lblTitlebar.AutoEllipsis = true;
            this.lblTitlebar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitlebar.Location = new System.Drawing.Point(3, 0);
            this.lblTitlebar.Name = "lblTitlebar";
            this.lblTitlebar.Size = new System.Drawing.Size(259, 18);
            this.lblTitlebar.TabIndex = 0;
            this.lblTitlebar.Text = "####";
            this.lblTitlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitlebar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitlebar_MouseDown);
            // 
            // panelYesNo
            // 
            this.panelYesNo.Controls.Add(this.linkLabelAbortYes);
            this.panelYesNo.Controls.Add(this.linkLabelAbortNo);
            this.panelYesNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelYesNo.Location = new System.Drawing.Point(262, 0);
            this.panelYesNo.Name = "panelYesNo";
            this.panelYesNo.Size = new System.Drawing.Size(47, 18);
            this.panelYesNo.TabIndex = 3;
            this.panelYesNo.Visible = false;
            // 
            // linkLabelAbortYes
            // 
            this.linkLabelAbortYes.AutoSize = true;
            this.linkLabelAbortYes.LinkColor = System.Drawing.Color.White;
            this.linkLabelAbortYes.Location = new System.Drawing.Point(3, 2);
            this.linkLabelAbortYes.Name = "linkLabelAbortYes";
            this.linkLabelAbortYes.Size = new System.Drawing.Size(24, 13);
            this.linkLabelAbortYes.TabIndex = 1;
            this.linkLabelAbortYes.TabStop = true;
            this.linkLabelAbortYes.Text = "Yes";
            this.linkLabelAbortYes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.linkLabelAbortYes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortYes_LinkClicked);
            // 
            // linkLabelAbortNo
            // 
            this.linkLabelAbortNo.AutoSize = true;
            this.linkLabelAbortNo.LinkColor = System.Drawing.Color.White;
            this.linkLabelAbortNo.Location = new System.Drawing.Point(27, 2);
            this.linkLabelAbortNo.Name = "linkLabelAbortNo";
            this.linkLabelAbortNo.Size = new System.Drawing.Size(20, 13);
            this.linkLabelAbortNo.TabIndex = 2;
            this.linkLabelAbortNo.TabStop = true;
            this.linkLabelAbortNo.Text = "No";
            this.linkLabelAbortNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelAbortNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbortNo_LinkClicked);
            // 
            // picClose
            // 
            this.picClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.picClose.Image = Properties.Resources.CloseButtonNormal;
            this.picClose.Location = new System.Drawing.Point(309, 0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(18, 18);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picClose_MouseDown);
            this.picClose.MouseEnter += new System.EventHandler(this.picClose_MouseEnter);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            // 
            // timerRW
            // 
            this.timerRW.Interval = 1500;
            this.timerRW.Tick += new System.EventHandler(this.timerRW_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ShowTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(335, 246);
            this.Controls.Add(this.panelOuter);
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ShowTextForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "#####";
            this.Load += new System.EventHandler(this.ShowTextForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ActionStateUserChoiceForm_KeyPress);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            this.panelGrid.PerformLayout();
            this.panelDescription.ResumeLayout(false);
            this.panelOuter.ResumeLayout(false);
            this.panelTitlebar.ResumeLayout(false);
            this.panelYesNo.ResumeLayout(false);
            this.panelYesNo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);

    }
}
