/*
 * Defines combinable bit flags, sent as a WCF data contract, that a bot sets on
 * ActionResultOptions; OnActionEnd tests each bit on its own with HasFlag.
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
    [Flags]
    public enum BotOptions : uint
    {
        /// <summary>
        /// Zero means no request: HasFlag is false for every other flag, so None leaves all three
        /// OnEnd fields false.
        /// </summary>
        [EnumMember]
        None = 0x0, // 0000 0000
        [EnumMember]
        Reboot = 0x1, // 0000 0001
        [EnumMember]
        MaintenanceMode = 0x2, // 0000 0010
        [EnumMember]
        GlobalMaintenanceMode = 0x4, // 0000 0100
    }
}
