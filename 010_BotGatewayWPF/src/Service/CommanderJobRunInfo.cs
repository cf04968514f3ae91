/*
 * Describes the current job run as a WCF data contract that a bot gets from GetJobRunInfo;
 * SetCurrentJobRun copies each member from the GetNextRpaJobResponse and keeps its Payload
 * unparsed in RawPayload.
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
using BotService.Client.Contracts.RpaJob;

namespace BotGateway.WPF.Service
{
    [DataContractAttribute]
    public class CommanderJobRunInfo
    {
        [DataMemberAttribute]
        public string RawPayload { get; set; }

        [DataMemberAttribute]
        public int JobId { get; set; }
        

        [DataMemberAttribute]
        public int RunNumber { get; set; }

        [DataMemberAttribute]
        public string BatchName { get; set; }

        [DataMemberAttribute]
        public Guid AutomationId { get; set; }

        [DataMemberAttribute]
        public Guid RunId { get; set; }

        /// <summary>
        /// Nullable, unlike the other identifiers; it stays null whenever the source response has
        /// no BatchId.
        /// </summary>
        [DataMemberAttribute]
        public Guid? BatchId { get; set; }
    }
}
