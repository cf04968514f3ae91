/*
 * Links a running action to the job service over a named-pipe client, in production or against a
 * local simulator process. A factory method builds the client, optionally starts a simulation,
 * then calls OnActionStart, which reports the start and begins a 30-second ping timer; OnActionEnd
 * stops the timer and sends the completion options gathered meanwhile. Job and bot details are
 * fetched lazily and cached per instance, while logs, steps, emails and prompts go straight to the
 * service. Prompt calls block the caller until the service returns a response or 24 hours pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Xml.Serialization;
using Microsoft.VisualBasic.FileIO;
using RenneVo.Core;
using SearchOption = System.IO.SearchOption;
using TextFieldParser = Microsoft.VisualBasic.FileIO.TextFieldParser;
using RenneVo.Core.DEBService;
using System.Timers;
using System.Threading;
using System.Windows.Forms;


namespace RenneVo.Scripting.Actions
{
    public class CloudContext
    {
        /// <summary>
        /// Created by PingInit and disposed and nulled by PingUnInit; null means no pinging is
        /// active.
        /// </summary>
        private System.Timers.Timer _timerPing = null;
        /// <summary>
        /// Filled lazily by the JobInfo getter, so the service is asked only on first use.
        /// </summary>
        private JobInfo _jobInfo = null;
        private DEBServiceBotInformation _botInfo = null;

        /// <summary>
        /// Remembers the last non-null stepMaxNo so the one-argument AddStep can reuse it.
        /// </summary>
        private string _lastStepMax = null;

        /// <summary>
        /// Helper process shown while a prompt waits; NowPromptingHide kills it.
        /// </summary>
        private Process _nowPromptingProcess = null;

        /// <summary>
        /// Private, so instances come only from the two factory methods, both of which call
        /// OnActionStart before handing the context out.
        /// </summary>
        CloudContext(IDEBService service, ActionContext actionContext)
        {
            ActionContext = actionContext;
            Service = service;
            OptionsOnCompletion = new ActionResultOptions();
        }

        public ActionContext ActionContext { get; private set; }
        internal ActionResultOptions OptionsOnCompletion { get; set; }

        internal static CloudContext GetCloudProductionContext(Core.Action action, ActionContext actionContext)
        {
            // No simulation is started here; the client is connected, then the start is reported
            // and pinging begins.
            CloudContext cc = new CloudContext(GetServiceClient(), actionContext);
            cc.OnActionStart(action);
            return cc;
        }

        /// <summary>
        /// Static, so it is shared by every instance: the last simulator process started by
        /// LoadSimulatorProcess.
        /// </summary>
        static Process _process = null;

        /// <summary>
        /// The simulator must be launched before GetServiceClient, whose retry loop waits for its
        /// pipe to answer. The simulation is started before OnActionStart begins reporting. The
        /// payload type travels as its enum name.
        /// </summary>
        public static CloudContext GetCloudSimulatorContext(
            Core.Action action, 
            ActionContext actionContext, 
            string jobNumber, 
            PayloadTypes type, 
            string payload, 
            string jobTypeKey, 
            string batchStamp)
        {
            LoadSimulatorProcess();
            CloudContext cc = new CloudContext(GetServiceClient(), actionContext);
            cc.StartSimulation(jobNumber, type.ToString(), payload, jobTypeKey, batchStamp);
            cc.OnActionStart(action);
            return cc;
        }

        void StartSimulation(string jobNumber, string jobType, string payload, string jobTypeKey, string batchStamp)
        {
            Service.StartSimulation(jobNumber, jobType, payload, jobTypeKey, batchStamp);
        }

        internal void StopSimulation()
        {
            Service.EndSimulation();
        }

        internal IDEBService Service { get; private set; }

        /// <summary>
        /// Parses JobInfo.JobType by name, so a job type that is not a PayloadTypes member makes
        /// Enum.Parse throw; reading it also triggers the JobInfo fetch.
        /// </summary>
        public PayloadTypes PayloadType { get { return (PayloadTypes)Enum.Parse(typeof(PayloadTypes), JobInfo.JobType); } }        

        public string PayloadFilePath { 
            get 
            { 
                // For File payloads the payload text is the file path; every other type gives
                // null.
                if (PayloadType == PayloadTypes.File) return JobInfo.PayloadText;
                return null;
            } 
        } 

        public void SendEmailToProject(string subject, string message)
        {        
            // Only the subject is required; the message is passed on unchecked.
            if (string.IsNullOrEmpty(subject))
                throw new Exception("Email Subject Missing");

            Service.SendEmailToProject(subject, message);
        }

        public void SendEmailToAny(string subject, string message, string[] emailAddresses)
        {
            if (string.IsNullOrEmpty(subject))
                throw new Exception("Email Subject Missing");

            // An empty address list is rejected; the addresses themselves aren't checked here.
            if (emailAddresses.Length==0)
                throw new Exception("No Email Addresses to send to");

            Service.SendEmailToAny(subject, message, emailAddresses);
        }

        public void SetJobRerun(bool enable, TimeSpan delay)
        {
            // Stored until OnActionEnd sends it; a later call overwrites an earlier one.
            OptionsOnCompletion.Rerun = enable;
            OptionsOnCompletion.Delay = delay;
        }

        public void OnCompletionRebootBot(bool enable)
        {
            BotOptions option = BotOptions.None;
            if(enable)
                option = BotOptions.Reboot;
            
            // Passing false ORs in None, which leaves the flags as they are, so a flag once set is
            // not cleared by these methods. Example: true and then false still ends with Reboot
            // set. The same holds for the two maintenance-mode methods below.
            OptionsOnCompletion.BotOptions = OptionsOnCompletion.BotOptions | option;
        }

        public void OnCompletionEnableMaintenanceMode(bool enable)
        {
            BotOptions option = BotOptions.None;
            if (enable)
                option = BotOptions.MaintenanceMode;

            OptionsOnCompletion.BotOptions = OptionsOnCompletion.BotOptions | option;
        }

        public void OnCompletionEnableMaintenanceModeAllBots(bool enable)
        {
            BotOptions option = BotOptions.None;
            if (enable)
                option = BotOptions.GlobalMaintenanceMode;

            OptionsOnCompletion.BotOptions = OptionsOnCompletion.BotOptions | option;
        }

        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            // Rewound so readers start at the first byte. The writer is left open because
            // disposing it would close the stream.
            stream.Position = 0;
            return stream;
        }

        public string PayloadText
        {
            get
            {
                // Gives null when the service returned no job info.
                if (JobInfo != null)
                    return JobInfo.PayloadText;
                return null;
            }
        }

        public string[][] PayloadRows
        {
            get
            {
                // Re-parsed on every access; nothing is cached. Example: a,"b,c" then a blank line
                // then d gives rows [a, b,c] and [d], since the carriage returns are stripped and
                // empty lines are dropped.
                string payload = JobInfo.PayloadText;

                if (string.IsNullOrEmpty(payload))
                    return new string[0][];

                var csvData = new List<string[]>();

                // Remove the carriage return
                payload = payload.Replace("\r", "");
                
                // Each line is a separate parsing task.
                foreach (string line in payload.Split(new[]{'\n'}, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Each line gets its own parser, so a row never takes fields from another
                    // line.
                    using (TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(GenerateStreamFromString(line)))
                    {
                        List<string> parseLine = new List<string>();

                        parser.HasFieldsEnclosedInQuotes = true;
                        parser.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                        parser.SetDelimiters(new[] { "," });
                        // Gathers every field the parser reads from this single line into one row.
                        while (!parser.EndOfData)
                        {                           
                            // Get the fields.
                            foreach (string @field in parser.ReadFields())                            
                                parseLine.Add(@field);
                        }
                        csvData.Add(parseLine.ToArray());
                    }
                }
                return csvData.ToArray();
            }
        }

        public string[] PayloadRow
        {
            get
            {
                // The first parsed row, or an empty array when there are none; each read of
                // PayloadRows parses the payload again.
                if (PayloadRows.Length > 0)
                    return PayloadRows[0];
                else
                    return new string[0];
            }
        }

     

        internal JobInfo JobInfo
        {
            get
            {
                // If the service returns null, the next access asks again.
                if (_jobInfo == null)
                    _jobInfo = Service.GetJobInfo();
                return _jobInfo;
            }
        }

        internal DEBServiceBotInformation BotInfo
        {
            get
            {
                if (_botInfo == null)
                    _botInfo = Service.GetBotInformation();
                return _botInfo;
            }
        }

        public string JobTypeKey { get { return JobInfo.QueueKey; } }
        public string JobNumber { get { return JobInfo.JobNumber; } }
        public string BatchStamp { get { return JobInfo.BatchStamp; } }

        /// <summary>
        /// Parses the string form of BotInfo.Version as an Environments name.
        /// </summary>
        public Environments Environment { get { return (Environments)Enum.Parse(typeof(Environments), BotInfo.Version.ToString()); } }
       
        internal void AddToLog(string logEntry, bool includeScreenshot)
        {
            AddToLog(logEntry, includeScreenshot, LogLevel.Standard);
        }

        internal void AddToLog(string logEntry, bool includeScreenshot, LogLevel level)
        {
            // Null or empty entries are dropped without a service call.
            if (string.IsNullOrEmpty(logEntry)) return;
            PingReset();
            Service.AddToLogWithLevel(logEntry, includeScreenshot, ConvertLevel(level));
        }

        internal Core.DEBService.LogLevel ConvertLevel(LogLevel level)
        {
            switch(level)
            {
                case LogLevel.Standard: return Core.DEBService.LogLevel.Standard;
                case LogLevel.Debug: return Core.DEBService.LogLevel.Debug;
                case LogLevel.Critical: return Core.DEBService.LogLevel.Critical;
            }
            // Any level not matched above falls back to Standard.
            return Core.DEBService.LogLevel.Standard;
        }

        public void AddStep(string stepNo, string stepMaxNo, string pdfKey)
        {
            // A null stepMaxNo keeps the previous maximum; an empty string is stored and leaves
            // later steps with no maximum.
            if (stepMaxNo != null)
                _lastStepMax = stepMaxNo;


            string currentStepNoString = null;
            // The leading # is stripped only from the display text; the key falls back to the raw
            // stepNo.
            if (stepNo != null && stepNo.StartsWith("#"))                                
                currentStepNoString = stepNo.Substring(1);
            else 
                currentStepNoString = stepNo;

            
            // Example: AddStep("#3", "10", null) sends "Step 3 of 10" with key "#3"; a later
            // AddStep("4") sends "Step 4 of 10".
            string stepText = string.IsNullOrEmpty(stepMaxNo) ? "Step " + currentStepNoString : $"Step {currentStepNoString} of {stepMaxNo}";
            PingReset();
            Service.AddStep(stepText, pdfKey ?? stepNo);
        }

        public void AddStep(string stepNo)
        {
            AddStep(stepNo, _lastStepMax, null);
        }

        internal void OnActionStart(Core.Action action)
        {  
            // The maximum run time is sent as whole seconds, truncated to int.
            Service.OnActionStart((int)action.Runtime.MaxTimeToExecute.TotalSeconds);
            Service.AddStep("Action Starting", "");
            Service.AddToLogWithLevel("Action Key: " + action.Runtime.Key, false, Core.DEBService.LogLevel.Debug);
            Service.AddToLogWithLevel("Action Version: " + action.LastSave.ToString(), false, Core.DEBService.LogLevel.Debug);
            PingInit();
        }

        internal void PingInit()
        {
            _timerPing = new System.Timers.Timer();
            // 30000 ms is 30 seconds. With no synchronizing object, Elapsed is raised on a
            // thread-pool thread, alongside whatever the action thread is doing.
            _timerPing.Interval = 30000;
            _timerPing.Elapsed += new ElapsedEventHandler(PingTimerElapsed);           
            _timerPing.Start();
        }

 

        internal void PingUnInit()
        {
            if (_timerPing == null) return;
            _timerPing.Stop();
            _timerPing.Dispose();
            _timerPing = null;
        }

        internal void PingReset()
        {
        }

        /// <summary>
        /// Any ping failure stops pinging for this context; it is not retried.
        /// </summary>
        internal void PingTimerElapsed(object sender, EventArgs e)
        {
            try
            {
                Service.Ping();
                PingReset();
            }
            catch 
            {
                PingUnInit();
            }
        }

        internal void OnActionEnd(bool success)
        {
            // The timer is stopped before the end is reported, then the accumulated completion
            // options go with the result.
            PingUnInit();         
            Service.OnActionEnd(success, OptionsOnCompletion);
        }

        /// <summary>
        /// Holds the last response built by WaitForPromptResponse.
        /// </summary>
        public PromptResponse PromptResponse { get; internal set; }

        public PromptResponse PromptForYesNo(string skill, string question)
        {
            return PromptForYesNo(skill, question, null);
        }

        public PromptResponse PromptForYesNo(string skill, string question, PromptLearning learning)
        {
            int ret = Service.PromptForYesNo(skill, question);

            // A nonzero code means the service refused the request; a failure response is returned
            // at once without waiting.
            if (ret != 0)
                return new PromptResponse { ResultCode = ret, ResultMessage = "Bad prompt request (" + skill + ")", Value="" };

            return WaitForPromptResponse(learning);
        }

        public PromptResponse PromptForText(string skill, string description)
        {
            return PromptForText(skill, description, null);
        }

        public PromptResponse PromptForText(string skill, string description, PromptLearning learning)
        {
            int ret = Service.PromptForText(skill, description);

            if (ret != 0)
                return new PromptResponse { ResultCode = ret, ResultMessage = "Bad prompt request (" + skill + ")", Value="" };

            return WaitForPromptResponse(learning);
        }

        public PromptResponse PromptForChoice(string skill, string description, string[] choices)
        {
            return PromptForChoice(skill, description, choices, null);
        }

        public PromptResponse PromptForChoice(string skill, string description, string[] choices, PromptLearning learning = null)
        {
            int ret = Service.PromptForChoice(skill, description, choices);

            if (ret != 0)
                return new PromptResponse { ResultCode = ret, ResultMessage = "Bad prompt request (" + skill + ")", Value="" };

            return WaitForPromptResponse(learning);
        }

        public AutoResetEvent PromptCompleteSignaler
        {
            get;
            set;
        }
        public bool PromptInProgress { get; set; }

        /// <summary>
        /// Polls the service until a response arrives or 24 hours pass. While
        /// PromptCompleteSignaler is set, each empty poll signals it and then sleeps 10 seconds;
        /// without it the loop adds no delay of its own. The signaler is cleared afterwards, so it
        /// serves one prompt only. On timeout the helper is hidden before the exception is thrown.
        /// </summary>
        PromptResponse WaitForPromptResponse(PromptLearning learning)
        {
            NowPromptingShow();
            PromptInProgress = true;            
            PromptRes res = null;
            Stopwatch s = new Stopwatch();
            s.Start();
            while((res = Service.WaitForPromptResp()) == null && s.Elapsed < TimeSpan.FromHours(24))
            {            
                if (PromptCompleteSignaler != null)
                {
                    PromptCompleteSignaler.Set();
                    Thread.Sleep(10000);
                } 
                PingReset();
            }
            NowPromptingHide();
            this.PromptCompleteSignaler = null;

            if (res == null)
                throw new Exception("Maximum timeout occured on Prompt - 24h");

            PromptResponse = RenneVo.Scripting.Actions.PromptResponse.FromRES(res);
            // The caller's learning object rides along on the response.
            PromptResponse.PrompterLearning = learning;
            PromptInProgress = false;
            return PromptResponse;
        }

        void NowPromptingShow()
        {
            // The helper is looked up in the application's startup folder; if it is missing, no
            // helper is shown.
            string location = Path.Combine(Application.StartupPath, "RenneVo.NowPrompting.exe");
            if (!File.Exists(location))
                return;
            _nowPromptingProcess = Process.Start(location);
        }

        void NowPromptingHide()
        {
            // Errors while killing, such as the process exiting in between, are ignored.
            try
            {
                if(_nowPromptingProcess != null && !_nowPromptingProcess.HasExited)
                    _nowPromptingProcess.Kill();
            }
            catch{}
        }        

        internal void KillLastSimulatorProcess()
        {
            if (_process == null) return;
            // An exited process is only forgotten; a running one is killed.
            if(_process.HasExited)
            {
                _process = null;
                return;
            }
            try { _process.Kill(); }
            catch { }
        }

        static void LoadSimulatorProcess()
        {
            // Every running simulator process is killed first, so the new one is the only one
            // left.
            foreach(var proc in Process.GetProcessesByName("RenneVo.Cloud.Simulator"))
                proc.Kill();
            _process = Process.Start(Path.Combine(Application.StartupPath, "RenneVo.Cloud.Simulator.exe"));
        }

        static DEBServiceClient GetServiceClient()
        {
           
            Exception e = null;
            // Up to 50 attempts, 200 ms apart (about 10 seconds of sleep in all). Each attempt
            // reads the "pipes" endpoint, builds a second client whose address has
            // Utility.GetSessionID() appended, and returns it once a ping succeeds. After the last
            // failure, the last exception's message is thrown.
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    DEBServiceClient client = new DEBServiceClient("pipes");
                    client = new DEBServiceClient("pipes", client.Endpoint.Address.ToString() + Utility.GetSessionID());
                    client.Ping();
                    return client;
                }
                catch (Exception ex)
                {
                    e = ex;
                    System.Threading.Thread.Sleep(200);
                    continue;
                }
            }
            throw new Exception("Unable to load Simulator: " + e.Message);      
        }
    }
}
