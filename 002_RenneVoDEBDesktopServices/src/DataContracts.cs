using System;
using System.Runtime.Serialization;

namespace RenneVo.DEB.DesktopServices {
  /// <summary>
  /// The job a bot action works on. JobType is a payload type name (CSVRow, CSVRows or File).
  /// </summary>
  [DataContract]
  public class JobInfo {
    [DataMember] public string JobNumber { get; set; }
    [DataMember] public string JobType { get; set; }
    [DataMember] public string PayloadText { get; set; }
    [DataMember] public string QueueKey { get; set; }
    [DataMember] public string BatchStamp { get; set; }
  }

  /// <summary>
  /// A prompt's answer. ResultCode 0 means the user answered; Value holds the answer.
  /// </summary>
  [DataContract]
  public class PromptRes {
    [DataMember] public int ResultCode { get; set; }
    [DataMember] public string ResultMessage { get; set; }
    [DataMember] public string Value { get; set; }
  }

  [DataContract]
  [Flags]
  public enum BotOptions : uint {
    [EnumMember] None = 0,
    [EnumMember] Reboot = 1,
    [EnumMember] MaintenanceMode = 2,
    [EnumMember] GlobalMaintenanceMode = 4,
  }

  /// <summary>
  /// What the bot asks the DEB to do once an action has ended.
  /// </summary>
  [DataContract]
  public class ActionResultOptions {
    [DataMember] public bool Rerun { get; set; }
    [DataMember] public TimeSpan Delay { get; set; }
    [DataMember] public BotOptions BotOptions { get; set; }
  }

  [DataContract]
  public enum LogLevel {
    [EnumMember] Standard = 1,
    [EnumMember] Debug = 2,
    [EnumMember] Critical = 3
  }

  [DataContract]
  public class DEBServiceBotInformation {
    [DataMember] public string AccountAdminServiceUrl { get; set; }
    [DataMember] public int AccountKey { get; set; }
    [DataMember] public string BotKey { get; set; }
    [DataMember] public Version Version { get; set; }
  }

  [DataContract]
  public class CommanderLicenseInfo {
    [DataMember] public string ActivationCode { get; set; }
    [DataMember] public string License { get; set; }
  }

  [DataContract]
  public class SasInfo {
    [DataMember] public string BlobFileSas { get; set; }
    [DataMember] public string BotTableSas { get; set; }
  }
}
