/*
 * Exposes a WCF service, hosted as a single shared instance, whose calls are forwarded to the
 * simulator form held in DEBSimulatorForm.Current. Most methods use one pattern: if the caller is
 * off the form's UI thread, they re-enter themselves through a matching delegate with Invoke; on
 * the UI thread they call the form directly. The prompt methods instead post the dialog with
 * BeginInvoke and return at once, and the caller then collects the answer with WaitForPromptResp,
 * which reads and clears the form's CurrentPromptRes and the shared PromptInProgress flag.
 * DEBServiceHost opens a named-pipe endpoint whose address ends with the Windows session id of the
 * current process, plus a metadata endpoint.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Runtime.InteropServices;

namespace RenneVo.DEB.DesktopServices {
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
  public partial class DEBService : IDEBService {
   
    public delegate void AddToLogDel(string logentry, bool includeScreenshot);
    /// <summary>
    /// Invoke is synchronous, so the service thread blocks until the form has logged the entry; the
    /// re-entered call runs on the UI thread and takes the else branch.
    /// </summary>
    public void AddToLog(string logentry, bool includeScreenshot) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new AddToLogDel(AddToLog), new object[] { logentry, includeScreenshot });
      } else {
        DEBSimulatorForm.Current.AddToLog(logentry,includeScreenshot);
      }
    }
    public delegate void AddToLogWithLevelDel(string logentry, bool includeScreenshot, LogLevel level);
    public void AddToLogWithLevel(string logentry, bool includeScreenshot, LogLevel logLevel)
    {
      if (DEBSimulatorForm.Current.InvokeRequired)
      {
        DEBSimulatorForm.Current.Invoke(new AddToLogWithLevelDel(AddToLogWithLevel), new object[] { logentry, includeScreenshot, logLevel });
      }
      else
      {
        DEBSimulatorForm.Current.AddToLogWithLevel(logentry, includeScreenshot, logLevel);
      }
    }

    public delegate void AddStepDel(string stepCaption, string pdfLink);
    public void AddStep(string stepCaption, string pdfLink) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new AddStepDel(AddStep), new object[] { stepCaption, pdfLink });
      } else {
        DEBSimulatorForm.Current.AddStep(stepCaption,pdfLink);
      }
    }
    public delegate void StartSimulationDel(string jobNumber, string jobType, string payload, string jobQueue, string batchStamp);
    public void StartSimulation(string jobNumber, string jobType, string payload, string jobQueue, string batchStamp) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new StartSimulationDel(StartSimulation), new object[] { jobNumber, jobType, payload, jobQueue, batchStamp });
      } else {
        DEBSimulatorForm.Current.StartSimulation(jobNumber, jobType, payload, jobQueue, batchStamp);
      }
    }

    /// <summary>
    /// Unlike its neighbours this skips the InvokeRequired check, so the form's Ping runs on
    /// whichever thread the service call arrived on.
    /// </summary>
    public void Ping() {
      DEBSimulatorForm.Current.Ping();
    }

    public void EndSimulation() {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        // MethodInvoker fits because EndSimulation takes no arguments, so no custom delegate is
        // declared for it.
        DEBSimulatorForm.Current.Invoke(new MethodInvoker(EndSimulation));
      } else {
        DEBSimulatorForm.Current.EndSimulation();
      }
    }

    public delegate void OnActionStartDel(int seconds);
    public void OnActionStart(int seconds) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new OnActionStartDel(OnActionStart), new object[] { seconds });
      } else {
        DEBSimulatorForm.Current.OnActionStart(seconds);
      }
    }

    public delegate void OnActionEndDel(bool success, ActionResultOptions options);
    public void OnActionEnd(bool success, ActionResultOptions options) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new OnActionEndDel(OnActionEnd), new object[] { success, options });
      } else {
        DEBSimulatorForm.Current.OnActionEnd(success, options);
      }
    }

    public delegate JobInfo GetJobInfoDel();
    public JobInfo GetJobInfo() {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        // Invoke returns object, so the form's return value is cast back; the empty array matches
        // the parameterless delegate.
        return (JobInfo)DEBSimulatorForm.Current.Invoke(new GetJobInfoDel(GetJobInfo), new object[] { });
      } else {
        return DEBSimulatorForm.Current.GetJobInfo();
      }
    }

    /// <summary>
    /// Set by each prompt method and cleared only inside WaitForPromptResp when an answer is found;
    /// because the service is a single instance, all clients share it.
    /// </summary>
    public bool PromptInProgress = false;    


    /// <summary>
    /// Polls the form once per second for at most 30 seconds; an answer stored at 2.5 s is picked
    /// up on the check at about 3 s. The answer is cleared on the form so a later wait cannot
    /// return it again.
    /// </summary>
    public PromptRes WaitForPromptResp() {
      Stopwatch sw = new Stopwatch();
      sw.Start();
      while (sw.ElapsedMilliseconds < 30 * 1000) {
        if (DEBSimulatorForm.Current.CurrentPromptRes != null) {
          PromptRes res = DEBSimulatorForm.Current.CurrentPromptRes;
          DEBSimulatorForm.Current.CurrentPromptRes = null;
          PromptInProgress = false;
          return res;
        } else {          
          // Sleeping before DoEvents keeps the loop from spinning; DoEvents pumps any pending
          // window messages on the calling thread between checks.
          Thread.Sleep(1000);
          Application.DoEvents();
        }
      }

      // Reached only after 30 seconds without an answer, so this returns whatever the form holds
      // now, possibly null, and PromptInProgress is not cleared on this path.
      return DEBSimulatorForm.Current.CurrentPromptRes;
    }

    public delegate void PromptForDel(string skill, string description);
    /// <summary>
    /// The return value only reports whether the prompt was posted: -1000 for the "BADSKILL" skill,
    /// before any state changes, otherwise 0; the user's answer comes later through
    /// WaitForPromptResp.
    /// </summary>
    public int PromptForYesNo(string skill, string description) {
      if (skill == "BADSKILL")
        return -1000;

      // A second prompt before the first answer was collected is rejected, since both would share
      // the single CurrentPromptRes slot.
      if (PromptInProgress)
        throw new Exception("Overlapping calls to Prompter forbidden.");
      PromptInProgress = true;      
      // Clearing any earlier answer first ensures the wait loop only sees a response to this
      // prompt.
      DEBSimulatorForm.Current.CurrentPromptRes = null;
      // BeginInvoke posts the dialog without waiting, so the service call returns while the user
      // is still answering.
      DEBSimulatorForm.Current.BeginInvoke(new PromptForDel(DEBSimulatorForm.Current.PromptForYesNo), new object[] { skill, description });
      
      return 0;
    }

    public int PromptForText(string skill, string description) {
      if (skill == "BADSKILL")
        return -1000;

      if (PromptInProgress)
        throw new Exception("Overlapping calls to Prompter forbidden.");
      PromptInProgress = true;
      DEBSimulatorForm.Current.CurrentPromptRes = null;
      DEBSimulatorForm.Current.BeginInvoke(new PromptForDel(DEBSimulatorForm.Current.PromptForText), new object[] { skill, description });

      return 0;
    }

    public delegate void PromptForChoiceDel(string skill, string description, string[] choices);
    public int PromptForChoice(string skill, string description, string[] choices) {
      if (skill == "BADSKILL")
        return -1000;

      if (PromptInProgress)
        throw new Exception("Overlapping calls to Prompter forbidden.");
      PromptInProgress = true;
      DEBSimulatorForm.Current.CurrentPromptRes = null;
      // The choices array is passed through as is to the form's PromptForChoice.
      DEBSimulatorForm.Current.BeginInvoke(new PromptForChoiceDel(DEBSimulatorForm.Current.PromptForChoice), new object[] { skill, description, choices });

      return 0;
    }
    public delegate DEBServiceBotInformation GetBotInformationDel();
    public DEBServiceBotInformation GetBotInformation() {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        return (DEBServiceBotInformation)DEBSimulatorForm.Current.Invoke(new GetBotInformationDel(GetBotInformation), new object[] { });
      } else {
        return DEBSimulatorForm.Current.GetBotInformation();
      }
    }

    public delegate void CreateIssueDel();
    public delegate void SendEmailToProjectDel(string subject, string message);
    public void SendEmailToProject(string subject, string message) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new SendEmailToProjectDel(SendEmailToProject), new object[] { subject, message });
      } else {
        DEBSimulatorForm.Current.SendEmailToProject(subject, message);
      }
    }

    public delegate void SendEmailToAnyDel(string subject, string message, string[] emailAddresses);
    public void SendEmailToAny(string subject, string message, string[] emailAddresses) {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        DEBSimulatorForm.Current.Invoke(new SendEmailToAnyDel(SendEmailToAny), new object[] { subject, message, emailAddresses });
      } else {
        DEBSimulatorForm.Current.SendEmailToAny(subject, message, emailAddresses);
      }
    }

    public delegate CommanderLicenseInfo GetLicenseInfoDel();
    public CommanderLicenseInfo GetLicenseInfo() {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        return (CommanderLicenseInfo)DEBSimulatorForm.Current.Invoke(new GetLicenseInfoDel(GetLicenseInfo), new object[] { });
      } else {
        return DEBSimulatorForm.Current.GetLicenseInfo();
      }
    }

    public delegate SasInfo GetBotTableSASDel();
    public SasInfo GetBotTableSAS() {
      if (DEBSimulatorForm.Current.InvokeRequired) {
        return (SasInfo)DEBSimulatorForm.Current.Invoke(new GetBotTableSASDel(GetBotTableSAS), new object[] { });
      }
      else {
        return DEBSimulatorForm.Current.GetBotTableSAS();
      }
    }
  }
  

  /// <summary>
  /// Owns at most one ServiceHost for DEBService; Start and Stop create and dispose it.
  /// </summary>
  public static class DEBServiceHost {
    private static ServiceHost _host = null;
    
#region Session Identification
    // Found on: https://blogs.msdn.microsoft.com/aaddevsup/2017/07/21/how-to-get-the-windows-session-id-of-iis-return-value-for-iis-in-0/

    [DllImport("kernel32.dll")]
    private static extern bool ProcessIdToSessionId(uint dwProcessId, out uint pSessionId);

#endregion

    public static void Start() {
      // Start does nothing while a host exists, so repeated calls do not open a second listener.
      if (_host == null) {
        // This first host is never opened; it is built only so the address of the first endpoint
        // in its description can be read.
        _host = new ServiceHost(typeof(DEBService));

        // https://stackoverflow.com/questions/50389308/wcf-using-impersonation-programmatically/50404336#50404336

        Uri _baseAddress = new Uri(_host.Description.Endpoints[0].Address.ToString() + GetSessionID());

        // The replacement host uses the configured address with the session id appended directly,
        // without a separator, so processes in different Windows sessions listen on different pipe
        // addresses; session 2 adds "2" to the end.
        _host = new ServiceHost(typeof(DEBService), _baseAddress);

        // Transport security on the named pipe applies Windows protection to the channel.
        _host.AddServiceEndpoint(typeof(IDEBService), new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport), _baseAddress);
        // The metadata endpoint sits under the same address with "/mex" added.
        _host.AddServiceEndpoint("IMetadataExchange", MetadataExchangeBindings.CreateMexNamedPipeBinding(), _baseAddress + "/mex");

        // Drops the endpoint at index 0, the same index whose address was read above, and then
        // names whichever endpoint is now first "pipes".
        _host.Description.Endpoints.RemoveAt(0);
        _host.Description.Endpoints[0].Name = "pipes";

        _host.Open();
      }
    }

    /// <summary>
    /// Any exception from Close is swallowed; in that case _host stays set, so a later Start does
    /// not create a new host.
    /// </summary>
    public static void Stop() {
      try {
        if (_host != null) {
          _host.Close();
          _host = null;
        }
      } catch (Exception) {        
      }
    }


    public static int GetSessionID() {
      return GetSessionID(Process.GetCurrentProcess());
    }

    public static int GetSessionID(Process process) {
      uint sessionId;
      // The Win32 call reports failure by returning false, which is mapped to -1; Start then
      // appends "-1" to the address.
      if (ProcessIdToSessionId((uint)process.Id, out sessionId)) {
        return (int)sessionId;
      }

      return -1;
    }

  }
}
