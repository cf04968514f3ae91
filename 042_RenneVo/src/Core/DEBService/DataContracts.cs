namespace RenneVo.Core.DEBService {
    using System.Runtime.Serialization;
    using System;

    // Client copies of the DEB desktop service's data contracts (server: 002 RenneVo.DEB.DesktopServices), with the
    // service's contract names and namespace so both ends read each other's messages.

    [DataContract(Name="JobInfo", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    public partial class JobInfo {
        [DataMember] public string JobNumber { get; set; }
        [DataMember] public string JobType { get; set; }
        [DataMember] public string PayloadText { get; set; }
        [DataMember] public string QueueKey { get; set; }
        [DataMember] public string BatchStamp { get; set; }
    }

    [DataContract(Name="PromptRes", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    public partial class PromptRes {
        [DataMember] public int ResultCode { get; set; }
        [DataMember] public string ResultMessage { get; set; }
        [DataMember] public string Value { get; set; }
    }

    [DataContract(Name="ActionResultOptions", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    public partial class ActionResultOptions {
        [DataMember] public bool Rerun { get; set; }
        [DataMember] public TimeSpan Delay { get; set; }
        [DataMember] public BotOptions BotOptions { get; set; }
    }

    [DataContract(Name="LogLevel", Namespace="http://schemas.datacontract.org/2004/07/RenneVo.DEB.DesktopServices")]
    public enum LogLevel {
        [EnumMember] Standard = 1,
        [EnumMember] Debug = 2,
        [EnumMember] Critical = 3
    }
}
