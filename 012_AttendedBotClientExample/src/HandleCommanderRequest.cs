/*
 * Supplies the handler that Program passes to the bot client's Initialize: a fixed catalogue of
 * two attended automations, and a run handler that only echoes the request to the console.
 */
using System;
using System.Collections.Generic;
using EVVIVO.Apps.NativeClient.Contracts.Host;

namespace AttendedBot.Client.Example
{
    public class HandleCommanderRequest : IHandleCommanderRequest
    {
        public GetAutomationsResponse GetAutomations()
        {
            var auto2 = new RegisteredAttendedAutomation
            {
                AutomationKey = "key1",
                Caption = "Caption1",
            };


            var auto = new RegisteredAttendedAutomation
            {
                AutomationKey = "key2",
                Caption = "Caption2",
            };

            // The list order is auto2 then auto, so key1 is listed before key2.
            return new GetAutomationsResponse
            {
                RegisteredAttendedAutomations = new List<RegisteredAttendedAutomation> { auto2, auto }
            };
        }

        public bool RunAutomation(RunAutomationRequest runAutomationRequest)
        {
           Console.WriteLine("AutomationId is: "+ runAutomationRequest.AutomationKey);

           // A null NameValuePairs throws NullReferenceException here, and an empty list prints
           // nothing.
           foreach (var item in runAutomationRequest.NameValuePairs)
           {
               Console.WriteLine("Name is: " + item.Name + ", Value is: " + item.Value);
           }

           // Reports success for any key, including keys not returned by GetAutomations.
           return true;
        }
    }
}
