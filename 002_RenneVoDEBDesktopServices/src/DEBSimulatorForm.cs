using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenneVo.DEB.DesktopServices {
  /// <summary>
  /// The simulator window. It stands where the DEB would be: the user fills in the job and the bot's
  /// account values, and sees the bot's log lines, steps and action state; prompts open as dialogs
  /// whose answer is left in CurrentPromptRes for DEBService.WaitForPromptResp.
  /// </summary>
  public class DEBSimulatorForm : Form {
    public static DEBSimulatorForm Current { get; set; }

    volatile PromptRes _currentPromptRes;
    public PromptRes CurrentPromptRes { get { return _currentPromptRes; } set { _currentPromptRes = value; } }

    readonly TableLayoutPanel _fields = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
    readonly TextBox txtJobNumber, txtQueueKey, txtBatchStamp, txtPayload;
    readonly ComboBox cboJobType;
    readonly TextBox txtAccountAdminServiceUrl, txtBotKey, txtVersion, txtActivationCode, txtLicense, txtBlobFileSas, txtBotTableSas;
    readonly NumericUpDown numAccountKey;
    readonly Label lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Bottom, Height = 20, Text = "Waiting for the bot" };
    readonly Label lblPing = new Label { Name = "lblPing", Dock = DockStyle.Bottom, Height = 20 };
    readonly ListBox lstSteps = new ListBox { Name = "lstSteps", Dock = DockStyle.Fill, IntegralHeight = false };
    readonly ListBox lstLog = new ListBox { Name = "lstLog", Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };

    public DEBSimulatorForm() {
      Text = "RenneVo Cloud Simulator";
      Size = new Size(900, 650);

      _fields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
      _fields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
      txtJobNumber = AddField("Job number", new TextBox());
      cboJobType = AddField("Job type", new ComboBox());
      cboJobType.Items.AddRange(new object[] { "CSVRow", "CSVRows", "File" });
      txtQueueKey = AddField("Job queue", new TextBox());
      txtBatchStamp = AddField("Batch stamp", new TextBox());
      txtPayload = AddField("Payload", new TextBox { Multiline = true, Height = 60, ScrollBars = ScrollBars.Both, WordWrap = false });
      txtAccountAdminServiceUrl = AddField("Account admin service URL", new TextBox());
      numAccountKey = AddField("Account key", new NumericUpDown { Maximum = int.MaxValue });
      txtBotKey = AddField("Bot key", new TextBox());
      txtVersion = AddField("Version", new TextBox());
      txtActivationCode = AddField("Activation code", new TextBox());
      txtLicense = AddField("License", new TextBox());
      txtBlobFileSas = AddField("Blob file SAS", new TextBox());
      txtBotTableSas = AddField("Bot table SAS", new TextBox());

      SplitContainer lists = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
      lists.Panel1.Controls.Add(lstSteps);
      lists.Panel1.Controls.Add(new Label { Text = "Steps", Dock = DockStyle.Top, Height = 18 });
      lists.Panel2.Controls.Add(lstLog);
      lists.Panel2.Controls.Add(new Label { Text = "Log", Dock = DockStyle.Top, Height = 18 });

      SplitContainer main = new SplitContainer { Dock = DockStyle.Fill };
      main.Panel1.AutoScroll = true;
      main.Panel1.Controls.Add(_fields);
      main.Panel2.Controls.Add(lists);
      Controls.Add(main);
      main.SplitterDistance = 420;
      Controls.Add(lblPing);
      Controls.Add(lblStatus);
    }

    T AddField<T>(string caption, T control) where T : Control {
      control.Dock = DockStyle.Fill;
      _fields.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
      _fields.Controls.Add(control);
      return control;
    }

    public void AddToLog(string logentry, bool includeScreenshot) {
      lstLog.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + logentry + (includeScreenshot ? " [screenshot]" : ""));
      lstLog.TopIndex = lstLog.Items.Count - 1;
    }

    public void AddToLogWithLevel(string logentry, bool includeScreenshot, LogLevel logLevel) {
      AddToLog("[" + logLevel + "] " + logentry, includeScreenshot);
    }

    public void AddStep(string stepCaption, string pdfLink) {
      lstSteps.Items.Add(string.IsNullOrEmpty(pdfLink) ? stepCaption : stepCaption + " (" + pdfLink + ")");
    }

    /// <summary>
    /// A new simulated job: the bot's values replace the job fields, and the last job's steps and log are cleared.
    /// </summary>
    public void StartSimulation(string jobNumber, string jobType, string payload, string jobQueue, string batchStamp) {
      txtJobNumber.Text = jobNumber;
      cboJobType.Text = jobType;
      txtPayload.Text = payload;
      txtQueueKey.Text = jobQueue;
      txtBatchStamp.Text = batchStamp;
      lstSteps.Items.Clear();
      lstLog.Items.Clear();
      lblStatus.Text = "Simulation of job " + jobNumber + " started";
    }

    public void EndSimulation() {
      lblStatus.Text = "Simulation ended";
    }

    /// <summary>
    /// Called off the UI thread, so it only posts to the window.
    /// </summary>
    public void Ping() {
      DateTime at = DateTime.Now;
      BeginInvoke(new MethodInvoker(() => lblPing.Text = "Last ping " + at.ToString("HH:mm:ss")));
    }

    public void OnActionStart(int seconds) {
      lblStatus.Text = "Action running, maximum time " + seconds + " s";
    }

    public void OnActionEnd(bool success, ActionResultOptions options) {
      lblStatus.Text = "Action " + (success ? "succeeded" : "failed");
      AddToLog("Action ended: " + (success ? "success" : "failure") + ", rerun " + options.Rerun + ", delay " + options.Delay + ", options " + options.BotOptions, false);
    }

    public JobInfo GetJobInfo() {
      return new JobInfo {
        JobNumber = txtJobNumber.Text,
        JobType = cboJobType.Text,
        PayloadText = txtPayload.Text,
        QueueKey = txtQueueKey.Text,
        BatchStamp = txtBatchStamp.Text
      };
    }

    public DEBServiceBotInformation GetBotInformation() {
      Version version;
      return new DEBServiceBotInformation {
        AccountAdminServiceUrl = txtAccountAdminServiceUrl.Text,
        AccountKey = (int)numAccountKey.Value,
        BotKey = txtBotKey.Text,
        Version = Version.TryParse(txtVersion.Text, out version) ? version : null
      };
    }

    public CommanderLicenseInfo GetLicenseInfo() {
      return new CommanderLicenseInfo { ActivationCode = txtActivationCode.Text, License = txtLicense.Text };
    }

    public SasInfo GetBotTableSAS() {
      return new SasInfo { BlobFileSas = txtBlobFileSas.Text, BotTableSas = txtBotTableSas.Text };
    }

    public void SendEmailToProject(string subject, string message) {
      AddToLog("E-mail to the project: " + subject + ": " + message, false);
    }

    public void SendEmailToAny(string subject, string message, string[] emailAddresses) {
      AddToLog("E-mail to " + string.Join("; ", emailAddresses) + ": " + subject + ": " + message, false);
    }

    public void CreateIssue() {
      AddToLog("Issue created for job " + txtJobNumber.Text, false);
    }

    public void PromptForYesNo(string skill, string description) {
      Prompt(new PromptDialog(skill, description, null, "Yes", "No"));
    }

    public void PromptForText(string skill, string description) {
      Prompt(new PromptDialog(skill, description, new TextBox(), "OK"));
    }

    public void PromptForChoice(string skill, string description, string[] choices) {
      ComboBox cbo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
      cbo.Items.AddRange(choices);
      if (choices.Length > 0)
        cbo.SelectedIndex = 0;
      Prompt(new PromptDialog(skill, description, cbo, "OK"));
    }

    public void PromptForTakeControl(string skill, string description, bool maintenanceMode) {
      Prompt(new PromptDialog(skill, description + (maintenanceMode ? " (maintenance mode)" : ""), null, "Done"));
    }

    /// <summary>
    /// Shows the dialog and leaves its answer in CurrentPromptRes; a dialog closed without an answer gives ResultCode -1.
    /// </summary>
    void Prompt(PromptDialog dialog) {
      using (dialog) {
        AddToLog("Prompt (" + dialog.Skill + "): " + dialog.Description, false);
        PromptRes res = dialog.ShowDialog(this) == DialogResult.OK
          ? new PromptRes { ResultCode = 0, ResultMessage = "OK", Value = dialog.Value }
          : new PromptRes { ResultCode = -1, ResultMessage = "Cancelled", Value = "" };
        AddToLog("Prompt answer: " + res.ResultMessage + " " + res.Value, false);
        CurrentPromptRes = res;
      }
    }
  }

  /// <summary>
  /// A prompt: the description, an optional input (its text is the answer) and one button per answer.
  /// </summary>
  public class PromptDialog : Form {
    public string Skill { get; private set; }
    public string Description { get; private set; }
    public string Value { get; private set; }

    public PromptDialog(string skill, string description, Control input, params string[] buttons) {
      Skill = skill;
      Description = description;
      Text = "Prompt: " + skill;
      Size = new Size(420, 200);
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
      foreach (string caption in buttons) {
        Button button = new Button { Text = caption, AutoSize = true };
        button.Click += (s, e) => { Value = input != null ? input.Text : caption; DialogResult = DialogResult.OK; };
        buttonPanel.Controls.Add(button);
      }
      Controls.Add(new Label { Text = description, Dock = DockStyle.Fill });
      if (input != null) {
        input.Name = "input";
        input.Dock = DockStyle.Top;
        Controls.Add(input);
      }
      Controls.Add(buttonPanel);
    }
  }
}
