/*
 * Pairs two SAS strings, one for a bot table and one for a blob file, as a WCF data contract that
 * GetBotTableSAS returns to the calling bot.
 */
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
    public class BotTableSasInfo
    {
        [DataMemberAttribute]
        public string BotTableSas { get; set; }

        [DataMemberAttribute]
        public string BlobFileSas { get; set; }
    }
}
