namespace RenneVo.DEB.DesktopServices {
  public partial class DEBService {
    public void CreateIssue() {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new CreateIssueDel(CreateIssue));
      } else {
        DEBSimulatorForm.Current.CreateIssue();
      }
    }

    public delegate void PromptForTakeControlDel(string skill, string description, bool maintenanceMode);
    /// <summary>
    /// Same pattern as the other prompts: returns at once and the answer comes through WaitForPromptResp.
    /// </summary>
    public int PromptForTakeControl(string skill, string description, bool maintenanceMode) {
      if (skill == "BADSKILL")
        return -1000;

      if (PromptInProgress)
        throw new System.Exception("Overlapping calls to Prompter forbidden.");
      PromptInProgress = true;
      DEBSimulatorForm.Current.CurrentPromptRes = null;
      DEBSimulatorForm.Current.BeginInvoke(new PromptForTakeControlDel(DEBSimulatorForm.Current.PromptForTakeControl), new object[] { skill, description, maintenanceMode });

      return 0;
    }
  }
}
