/*
 * Work item and process data: a work item's state, a lighter display record, a process with its
 * activities, requests naming a work item or process, and response wrappers pairing Data with
 * Success. KLOpenAPI_SendBatchToProcessDTO joins one work item with one process. Timestamps and
 * dates are carried as strings throughout, so nothing here parses them or checks their format.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_WorkItemDTO
    {
        public string BatchName { get; set; }

        public string HoldId { get; set; }

        public string ScheduledDeletion { get; set; }

        public string UserLockTimeStamp { get; set; }

        public string WorkerLockTimeStamp { get; set; }

        public string UserToken { get; set; }

        public bool Suspended { get; set; }

        /// <summary>
        /// LockWorkerId is a nullable int, so null is a distinct value from worker 0.
        /// </summary>
        public int? LockWorkerId { get; set; }

        public string DueDate { get; set; }

        public string RoleId { get; set; }

        public KLOpenAPI_WorkItemDTO_Status Status { get; set; }

        public bool ActivityActive { get; set; }

        public string ActivityId { get; set; }

        public string ItemId { get; set; }

        /// <summary>
        /// HoldStatus is typed object, so it can hold any value, and a reader must test its runtime
        /// type before using it.
        /// </summary>
        public object HoldStatus { get; set; }

        public string ScheduledHoldVerification { get; set; }
    }

    /// <summary>
    /// Every property here is a string, including WorkItemStatus, unlike the Status of
    /// KLOpenAPI_WorkItemDTO, which uses its own nested type.
    /// </summary>
    public class KLOpenAPI_WorkItemDataDTO
    {
        public string WorkItemId { get; set; }

        public string WorkItemName { get; set; }

        public string WorkItemStatus { get; set; }

        public string ProcessName { get; set; }

        public string ActivityName { get; set; }

        public string HoldId { get; set; }

        public string WorkItemUser { get; set; }

        public string LastUpdated { get; set; }
    }

    public class KLOpenAPI_ProcessDTO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int Version { get; set; }

        public string CheckOutUserToken { get; set; }

        public string FirstActivityID { get; set; }

        /// <summary>
        /// Activities uses the nested KLOpenAPI_ProcessDTO_Activities type, not the
        /// KLOpenAPI_ActivityDTO declared below.
        /// </summary>
        public System.Collections.Generic.List<KLOpenAPI_ProcessDTO_Activities> Activities { get; set; }
    }

    /// <summary>
    /// PositiveNextActivity and NegativeNextActivity are separate string links for the two
    /// outcomes. ActivityParameters and MetaData are also single strings, not structured values.
    /// </summary>
    public class KLOpenAPI_ActivityDTO
    {
        public string ActivityProcessID { get; set; }

        public string PositiveNextActivity { get; set; }

        public string NegativeNextActivity { get; set; }

        public string DefinitionID { get; set; }

        public string ActivityParameters { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public string MetaData { get; set; }
    }

    public class KLOpenAPI_SendBatchToProcessDTO
    {
        public KLOpenAPI_WorkItemDTO WorkItem { get; set; }

        public KLOpenAPI_ProcessDTO Process { get; set; }
    }

    /// <summary>
    /// Work item requests name the item by BatchId, and the named variant below adds BatchName.
    /// </summary>
    public class KLOpenAPI_WorkItemIdentifierParameter
    {
        public string BatchId { get; set; }
    }

    public class KLOpenAPI_WorkItemNamedParameter
    {
        public string BatchId { get; set; }
        public string BatchName { get; set; }
    }

    /// <summary>
    /// A process can be named by Name, by Id, or by both. Both are strings and are null when unset.
    /// </summary>
    public class KLOpenAPI_ProcessIdentifierParameter
    {
        public string Name { get; set; }
        public string Id { get; set; }
    }

    public class KLOpenAPI_DataResponseWorkItemDTO
    {
        public KLOpenAPI_WorkItemDTO Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseWorkItemDTOList
    {
        public System.Collections.Generic.List<KLOpenAPI_WorkItemDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseProcessDTO
    {
        public KLOpenAPI_ProcessDTO Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseProcessDTOList
    {
        public System.Collections.Generic.List<KLOpenAPI_ProcessDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_DataResponseWorkItemMonitorDataDTO
    {
        public KLOpenAPI_DataResponseWorkItemMonitorDataDTO_Data Data { get; set; }

        public bool Success { get; set; }
    }
}
