/*
 * Carries a bot's end-of-action report as a WCF data contract; of its three members,
 * GatewayOperationsService.OnActionEnd reads only BotOptions, testing each of its flags
 * separately.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Compression;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using BotGateway.Common;
using BotGateway.Services.Logger;

namespace BotGateway.WPF.Service
{
    [DataContractAttribute]
    public class ActionResultOptions
    {
        [DataMemberAttribute]
        public bool Rerun { get; set; }

        [DataMemberAttribute]
        public TimeSpan Delay { get; set; }

        [DataMemberAttribute]
        public BotOptions BotOptions { get; set; }
    }
}
