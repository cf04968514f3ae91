namespace EVVIVO.Apps.NativeClient.Contracts.Host
{
    /// <summary>
    /// Defines the <see cref="IHandleCommanderRequest" />
    /// </summary>
    public interface IHandleCommanderRequest
    {
        /// <summary>
        /// The RunAutomation
        /// </summary>
        /// <param name="runAutomationRequest">The runAutomationRequest<see cref="RunAutomationRequest"/></param>
        /// <returns>The <see cref="bool"/></returns>
        bool RunAutomation(RunAutomationRequest runAutomationRequest);

        /// <summary>
        /// Lists the automations a host can run; an AutomationKey from this list is what
        /// RunAutomationRequest carries back when one is to run.
        /// </summary>
        GetAutomationsResponse GetAutomations();
    }
}
