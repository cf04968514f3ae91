using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVVIVO.OpenAPI.SDK
{
    /// <summary>
    /// KLOpenAPI Data Response Batch Projection
    /// </summary>
    public class KLOpenAPI_DataResponseBatchProjection_Data_Documents_Pages {
        /// <summary>
        /// The requested item Id.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Page index.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Original file name.
        /// </summary>
        public string OriginalFileName { get; set; }
        /// <summary>
        /// Not created by the class and stays null when the reply has no page files. Unlike Pages
        /// and Files on the document, it has no summary of its own.
        /// </summary>
        public List<KLOpenAPI_DataResponseBatchProjection_Data_Documents_Pages_PageFiles> PageFiles { get; set; }
        /// <summary>
        /// Metadata collection requested by the client which may or may not have a value when returned.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Metadata { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Batch Projection
    /// </summary>
    public class KLOpenAPI_DataResponseBatchProjection_Data_Documents_Files {
        /// <summary>
        /// The requested item Id.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Original file name.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Original file extension.
        /// </summary>
        public string Extension { get; set; }
        /// <summary>
        /// Relative location of the document file.
        /// </summary>
        public string LocationHash { get; set; }
        /// <summary>
        /// A separate type, not a string, so any change in how the reply encodes the file type has
        /// to be matched there.
        /// </summary>
        public KLOpenAPI_DataResponseBatchProjection_Data_Documents_Files_Type Type { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Batch Projection
    /// </summary>
    public class KLOpenAPI_DataResponseBatchProjection_Data_Documents {
        /// <summary>
        /// The requested item Id.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Document index.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Collection of pages.
        /// </summary>
        public List<KLOpenAPI_DataResponseBatchProjection_Data_Documents_Pages> Pages { get; set; }
        /// <summary>
        /// Collection of files.
        /// </summary>
        public List<KLOpenAPI_DataResponseBatchProjection_Data_Documents_Files> Files { get; set; }
        /// <summary>
        /// Metadata collection requested by the client which may or may not have a value when returned.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Metadata { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Batch Projection
    /// </summary>
    public class KLOpenAPI_DataResponseBatchProjection_Data {
        /// <summary>
        /// The id of the item.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// The name of the item.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Collection of documents.
        /// </summary>
        public List<KLOpenAPI_DataResponseBatchProjection_Data_Documents> Documents { get; set; }
        /// <summary>
        /// Metadata collection requested by the client which may or may not have a value when returned.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Metadata { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Process DTO
    /// </summary>
    public class KLOpenAPI_ProcessDTO_Activities {
        /// <summary>
        /// The activity process ID, can to mathc expected JSON input from client.
        /// </summary>
        public string ActivityProcessID { get; set; }
        /// <summary>
        /// The positive next activity ID, can to mathc expected JSON input from client.
        /// </summary>
        public string PositiveNextActivity { get; set; }
        /// <summary>
        /// The negative next activity ID, can to mathc expected JSON input from client.
        /// </summary>
        public string NegativeNextActivity { get; set; }
        /// <summary>
        /// The definition ID, can to mathc expected JSON input from client.
        /// </summary>
        public string DefinitionID { get; set; }
        /// <summary>
        /// The activity parameters, can to mathc expected JSON input from client.
        /// </summary>
        public string ActivityParameters { get; set; }
        /// <summary>
        /// The id of the resulting activity.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// The name of the resulting activity.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// The metadata JSON of the resulting activity.
        /// </summary>
        public string MetaData { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Work Item Monitor Data
    /// </summary>
    public class KLOpenAPI_DataResponseWorkItemMonitorDataDTO_Data {
        /// <summary>
        /// Not created by the class, so this list stays null unless the deserialized reply carries
        /// it or the caller sets it. Check for null before counting or looping.
        /// </summary>
        public List<KLOpenAPI_WorkItemDataDTO> WorkItemData { get; set; }
        /// <summary>
        /// An int that defaults to 0, so a reply without this field reads as zero items rather than
        /// as unknown.
        /// </summary>
        public int TotalItems { get; set; }
        /// <summary>
        /// Also defaults to 0 when missing, so zero cannot tell "no errors" apart from "not
        /// reported". Nothing here ties it to TotalItems or to the length of WorkItemData.
        /// </summary>
        public int ErrorItems { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredUI_UIConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredUI {
        /// <summary>
        /// Defaults to 0 when the reply leaves it out.
        /// </summary>
        public int Sequence { get; set; }
        public string UIKind { get; set; }
        /// <summary>
        /// Config is a list of Key/Value pairs, not a dictionary. Repeated keys are therefore kept
        /// and nothing here checks them.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredUI_UIConfig> UIConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredBehaviors_BehaviorConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredBehaviors {
        public string BehaviorId { get; set; }
        public string BehaviorKey { get; set; }
        /// <summary>
        /// Defaults to 0. Ordering by this value is up to the caller; the list keeps the order it
        /// was received in.
        /// </summary>
        public int Sequence { get; set; }
        /// <summary>
        /// Defaults to false when the field is missing.
        /// </summary>
        public bool LockedBehavior { get; set; }
        /// <summary>
        /// A list of Key/Value pairs, so duplicate keys are possible and order is kept.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredBehaviors_BehaviorConfig> BehaviorConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_MetadataDescription {
        public string MetadataKey { get; set; }
        public string MetadataValue { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions {
        /// <summary>
        /// Each field definition is tied to a metadata key by this string. It is also repeated in
        /// each MetadataDescription entry.
        /// </summary>
        public string MetadataKey { get; set; }
        public KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredUI ConfiguredUI { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_ConfiguredBehaviors> ConfiguredBehaviors { get; set; }
        /// <summary>
        /// A list of key/value pairs rather than a dictionary, so one key may appear more than
        /// once.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions_MetadataDescription> MetadataDescription { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTO_Data {
        /// <summary>
        /// Carried next to ContentTypeId as a separate string. Nothing here links one to the other.
        /// </summary>
        public string InternalId { get; set; }
        public string ContentTypeId { get; set; }
        public string ContentTypeDisplayName { get; set; }
        /// <summary>
        /// Stays null when the reply has no field definitions.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeDTO_Data_FieldDefinitions> FieldDefinitions { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredUI_UIConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredUI {
        public int Sequence { get; set; }
        public string UIKind { get; set; }
        /// <summary>
        /// The Collection types have the same shape as the single Content Type types but are
        /// distinct classes. Changes must be made to both sets by hand.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredUI_UIConfig> UIConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredBehaviors_BehaviorConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredBehaviors {
        public string BehaviorId { get; set; }
        public string BehaviorKey { get; set; }
        public int Sequence { get; set; }
        public bool LockedBehavior { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredBehaviors_BehaviorConfig> BehaviorConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_MetadataDescription {
        public string MetadataKey { get; set; }
        public string MetadataValue { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions {
        /// <summary>
        /// Same layout as the single content type field definition, but a separate type.
        /// </summary>
        public string MetadataKey { get; set; }
        public KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredUI ConfiguredUI { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_ConfiguredBehaviors> ConfiguredBehaviors { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions_MetadataDescription> MetadataDescription { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection_Data {
        public string InternalId { get; set; }
        public string ContentTypeId { get; set; }
        public string ContentTypeDisplayName { get; set; }
        /// <summary>
        /// Stays null when the reply has no field definitions.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeDTOCollection_Data_FieldDefinitions> FieldDefinitions { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type Field Definition DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredUI_UIConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type Field Definition DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredUI {
        public int Sequence { get; set; }
        public string UIKind { get; set; }
        /// <summary>
        /// The same layout again, but as its own class for the field definition reply.
        /// </summary>
        public List<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredUI_UIConfig> UIConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type Field Definition DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredBehaviors_BehaviorConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type Field Definition DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredBehaviors {
        public string BehaviorId { get; set; }
        public string BehaviorKey { get; set; }
        public int Sequence { get; set; }
        public bool LockedBehavior { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredBehaviors_BehaviorConfig> BehaviorConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type Field Definition DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_MetadataDescription {
        public string MetadataKey { get; set; }
        public string MetadataValue { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Content Type Field Definition DTO
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data {
        /// <summary>
        /// The same members as the content type field definitions, as a separate type.
        /// </summary>
        public string MetadataKey { get; set; }
        public KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredUI ConfiguredUI { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_ConfiguredBehaviors> ConfiguredBehaviors { get; set; }
        public List<KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data_MetadataDescription> MetadataDescription { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Configured Behavior DTO
    /// </summary>
    public class KLOpenAPI_DataResponseConfiguredBehaviorDTO_Data_BehaviorConfig {
        public string Key { get; set; }
        public string Value { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Configured Behavior DTO
    /// </summary>
    public class KLOpenAPI_DataResponseConfiguredBehaviorDTO_Data {
        public string BehaviorId { get; set; }
        public string BehaviorKey { get; set; }
        public int Sequence { get; set; }
        public bool LockedBehavior { get; set; }
        /// <summary>
        /// A list of Key/Value pairs, so duplicate keys are possible and order is kept.
        /// </summary>
        public List<KLOpenAPI_DataResponseConfiguredBehaviorDTO_Data_BehaviorConfig> BehaviorConfig { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Metadata Item DTO
    /// </summary>
    public class KLOpenAPI_DataResponseMetadataItemDTO_Data_Metadata {
        /// <summary>
        /// Elements are typed as object, so the JSON shape of each parameter is left to whatever
        /// reads the list. Callers must cast or inspect each element.
        /// </summary>
        public List<object> BooleanParameters { get; set; }
        public List<object> IntegerParameters { get; set; }
        public List<object> StringParameters { get; set; }
        /// <summary>
        /// Held as object like the other lists. This class does no decryption or other handling of
        /// the values.
        /// </summary>
        public List<object> StringEncryptedParameters { get; set; }
        public List<object> StringArrayParameters { get; set; }
        public List<object> DateTimeParameters { get; set; }
        /// <summary>
        /// Typed as object like its neighbours. Nothing here turns the values into byte arrays.
        /// </summary>
        public List<object> ByteArrayParameters { get; set; }
        public List<object> DecimalParameters { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Metadata Item DTO
    /// </summary>
    public class KLOpenAPI_DataResponseMetadataItemDTO_Data_SystemMetadata {
        /// <summary>
        /// Same shape as the Metadata parameter lists but a distinct type, so a change to one is
        /// not picked up by the other.
        /// </summary>
        public List<object> BooleanParameters { get; set; }
        public List<object> IntegerParameters { get; set; }
        public List<object> StringParameters { get; set; }
        public List<object> StringEncryptedParameters { get; set; }
        public List<object> StringArrayParameters { get; set; }
        public List<object> DateTimeParameters { get; set; }
        public List<object> ByteArrayParameters { get; set; }
        public List<object> DecimalParameters { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Data Response Metadata Item DTO
    /// </summary>
    public class KLOpenAPI_DataResponseMetadataItemDTO_Data {
        /// <summary>
        /// The requested item Id.
        /// </summary>
        public string ItemId { get; set; }
        /// <summary>
        /// File hash based on Document File Hashs.
        /// </summary>
        public string ItemHash { get; set; }
        /// <summary>
        /// Holds one list per value kind. Any list may be null when the reply leaves that kind out.
        /// </summary>
        public KLOpenAPI_DataResponseMetadataItemDTO_Data_Metadata Metadata { get; set; }
        /// <summary>
        /// Kept apart from Metadata in its own type, even though the members are the same.
        /// </summary>
        public KLOpenAPI_DataResponseMetadataItemDTO_Data_SystemMetadata SystemMetadata { get; set; }
        /// <summary>
        /// Collection key acts as grouping for metadata, string value[] is really a dictionary where "Key":"Value" is the MetadataKey:MetadataValue pair.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> UIHints { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Upsert Document Metadata Parameter
    /// </summary>
    public class KLOpenAPI_UpsertDocumentMetadataParameter_Metadata {
        /// <summary>
        /// Both the name and the value are strings, and Type says how the value is meant to be
        /// read.
        /// </summary>
        public string Name { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// A separate type, so the wire form is set by how that type is serialized.
        /// </summary>
        public KLOpenAPI_UpsertDocumentMetadataParameter_Metadata_Type Type { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Saved Search DTO
    /// </summary>
    public class KLOpenAPI_SavedSearchDTO_ResultColumns {
        /// <summary>
        /// Id and Format are both free strings; nothing here checks them.
        /// </summary>
        public string Id { get; set; }
        public string Format { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Parameter Run Saved Search DTO
    /// </summary>
    public class KLOpenAPI_ParameterRunSavedSearchDTO_SearchConditions {
        /// <summary>
        /// One dictionary per value kind, each keyed by a string. Any dictionary not set stays
        /// null.
        /// </summary>
        public Dictionary<string, bool> Booleans { get; set; }
        /// <summary>
        /// Values are int, so a condition outside the int range cannot be carried here.
        /// </summary>
        public Dictionary<string, int> Integers { get; set; }
        /// <summary>
        /// Decimals travel as strings, so parsing them and the number format used are up to the
        /// caller.
        /// </summary>
        public Dictionary<string, string> Decimals { get; set; }
        public Dictionary<string, string> Strings { get; set; }
        /// <summary>
        /// Dates travel as strings, so the format used is up to the caller and the service.
        /// </summary>
        public Dictionary<string, string> DateTimes { get; set; }
        /// <summary>
        /// Blobs also travel as strings, with no encoding applied by this class.
        /// </summary>
        public Dictionary<string, string> Blobs { get; set; }
    }
    /// <summary>
    /// KLOpenAPI Parameter Run Saved Search DTO
    /// </summary>
    public class KLOpenAPI_ParameterRunSavedSearchDTO_SortOrders {
        /// <summary>
        /// Defaults to 0, so several sort orders left unset all share the same order value.
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// A bool that defaults to false, so a sort order left unset sorts descending.
        /// </summary>
        public bool Ascending { get; set; }
        public string InternalPropertyId { get; set; }

        /// <summary>
        /// An explicit public parameterless constructor. It sets nothing, so every member keeps its
        /// default: 0, false and null.
        /// </summary>
        public KLOpenAPI_ParameterRunSavedSearchDTO_SortOrders ()
        {
        }
    }
    /// <summary>
    /// KLOpenAPI V2 API Get Identities With Access To Content Type Result
    /// </summary>
    public class V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result_Data_IdentityPermissionSets {
        /// <summary>
        /// Each entry pairs one identity token with one permission string. The same token may
        /// appear more than once.
        /// </summary>
        public string IdentityToken { get; set; }
        public string Permission { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V2 API Get Identities With Access To Content Type Result
    /// </summary>
    public class V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result_Data {
        /// <summary>
        /// A plain list of identity strings kept next to the permission sets. Nothing here relates
        /// the two lists.
        /// </summary>
        public List<string> V1_Identities { get; set; }
        public List<V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result_Data_IdentityPermissionSets> IdentityPermissionSets { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V2 API Get Identities With Access To Content Type Result
    /// </summary>
    public class V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result {
        /// <summary>
        /// Stays null when the reply has no data, for example in a failed reply.
        /// </summary>
        public V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Result_Data Data { get; set; }
        /// <summary>
        /// Defaults to false, so a reply without this field reads as a failure.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V2 API Get Identities With Access To Content Type Error
    /// </summary>
    public class V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Error_Messages {
        /// <summary>
        /// Typed as object because each message may carry data of any shape. Callers must inspect
        /// it before use.
        /// </summary>
        public object Data { get; set; }
        public bool Success { get; set; }
        /// <summary>
        /// The message is named by a key, not by display text.
        /// </summary>
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V2 API Get Identities With Access To Content Type Error
    /// </summary>
    public class V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Error {
        /// <summary>
        /// Stays null when the reply lists no messages.
        /// </summary>
        public List<V2_RepositoryAPI_GetIdentitiesWithAccessToContentType_Error_Messages> Messages { get; set; }
        /// <summary>
        /// Defaults to false when the field is missing.
        /// </summary>
        public bool Success { get; set; }
    }

    /// <summary>
    /// KLOpenAPI V1 API Learn Get Fingerprint Information Error
    /// </summary>
    public class V1_LearnAPI_GetFingerprintInformation_Error_Messages {
        /// <summary>
        /// Every error message type in this file has the same three members: Data, Success and
        /// MessageKey. Each call has its own type, so they cannot be used in place of one another.
        /// </summary>
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Get Fingerprint Information Error
    /// </summary>
    public class V1_LearnAPI_GetFingerprintInformation_Error {
        /// <summary>
        /// Stays null when no messages are returned.
        /// </summary>
        public List<V1_LearnAPI_GetFingerprintInformation_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Get All Fingerprint Information Error
    /// </summary>
    public class V1_LearnAPI_GetAllFingerprintInformation_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Get All Fingerprint Information Error
    /// </summary>
    public class V1_LearnAPI_GetAllFingerprintInformation_Error {
        public List<V1_LearnAPI_GetAllFingerprintInformation_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Export Fingerprint Definition Error
    /// </summary>
    public class V1_LearnAPI_ExportFingerprintDefinition_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Export Fingerprint Definition Error
    /// </summary>
    public class V1_LearnAPI_ExportFingerprintDefinition_Error {
        public List<V1_LearnAPI_ExportFingerprintDefinition_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Export Fingerprint Files Error
    /// </summary>
    public class V1_LearnAPI_ExportFingerprintFiles_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Export Fingerprint Files Error
    /// </summary>
    public class V1_LearnAPI_ExportFingerprintFiles_Error {
        public List<V1_LearnAPI_ExportFingerprintFiles_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Import Fingerprint Error
    /// </summary>
    public class V1_LearnAPI_ImportFingerprint_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Import Fingerprint Error
    /// </summary>
    public class V1_LearnAPI_ImportFingerprint_Error {
        public List<V1_LearnAPI_ImportFingerprint_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Create New Fingerprint Error
    /// </summary>
    public class V1_LearnAPI_CreateNewFingerprint_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Create New Fingerprint Error
    /// </summary>
    public class V1_LearnAPI_CreateNewFingerprint_Error {
        public List<V1_LearnAPI_CreateNewFingerprint_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    public class V1_BatchAPI_RemoveBatch_Result {
        public bool Success { get; set; }
    }
    public class V1_ProcessingAPI_RemoveWorkItem_Result {
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Delete Fingerprint Result
    /// </summary>
    public class V1_LearnAPI_DeleteFingerprint_Result {
        /// <summary>
        /// The only member, so the reply carries no data beyond the outcome. It reads as false when
        /// the field is absent.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Delete Fingerprint Error
    /// </summary>
    public class V1_LearnAPI_DeleteFingerprint_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Delete Fingerprint Error
    /// </summary>
    public class V1_LearnAPI_DeleteFingerprint_Error {
        public List<V1_LearnAPI_DeleteFingerprint_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Add Training File Result
    /// </summary>
    public class V1_LearnAPI_AddTrainingFile_Result {
        /// <summary>
        /// The only member, and it reads as false when the field is missing.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Add Training File Error
    /// </summary>
    public class V1_LearnAPI_AddTrainingFile_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Add Training File Error
    /// </summary>
    public class V1_LearnAPI_AddTrainingFile_Error {
        public List<V1_LearnAPI_AddTrainingFile_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Remove Training Files Result
    /// </summary>
    public class V1_LearnAPI_RemoveTrainingFiles_Result {
        /// <summary>
        /// The only member, and it reads as false when the field is missing.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Remove Training Files Error
    /// </summary>
    public class V1_LearnAPI_RemoveTrainingFiles_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Remove Training Files Error
    /// </summary>
    public class V1_LearnAPI_RemoveTrainingFiles_Error {
        public List<V1_LearnAPI_RemoveTrainingFiles_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Set Tags Result
    /// </summary>
    public class V1_LearnAPI_SetTags_Result {
        /// <summary>
        /// The only member, and it reads as false when the field is missing.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Set Tags Error
    /// </summary>
    public class V1_LearnAPI_SetTags_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Set Tags Error
    /// </summary>
    public class V1_LearnAPI_SetTags_Error {
        public List<V1_LearnAPI_SetTags_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Change Fingerprint Content Type Result
    /// </summary>
    public class V1_LearnAPI_ChangeFingerprintContentType_Result {
        /// <summary>
        /// The only member, and it reads as false when the field is missing.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Change Fingerprint Content Type Error
    /// </summary>
    public class V1_LearnAPI_ChangeFingerprintContentType_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Change Fingerprint Content Type Error
    /// </summary>
    public class V1_LearnAPI_ChangeFingerprintContentType_Error {
        public List<V1_LearnAPI_ChangeFingerprintContentType_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Sync Fingerprints For Processing Result
    /// </summary>
    public class V1_LearnAPI_SyncFingerprintsForProcessing_Result {
        /// <summary>
        /// The only member, and it reads as false when the field is missing.
        /// </summary>
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Sync Fingerprints For Processing Error
    /// </summary>
    public class V1_LearnAPI_SyncFingerprintsForProcessing_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API Learn Sync Fingerprints For Processing Error
    /// </summary>
    public class V1_LearnAPI_SyncFingerprintsForProcessing_Error {
        public List<V1_LearnAPI_SyncFingerprintsForProcessing_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Get Catalogs Error
    /// </summary>
    public class V1_AppsAPI_GetCatalogs_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Get Catalogs Error
    /// </summary>
    public class V1_AppsAPI_GetCatalogs_Error {
        public List<V1_AppsAPI_GetCatalogs_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Get Groups Error
    /// </summary>
    public class V1_AppsAPI_GetGroups_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Get Groups Error
    /// </summary>
    public class V1_AppsAPI_GetGroups_Error {
        public List<V1_AppsAPI_GetGroups_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Get Users Error
    /// </summary>
    public class V1_AppsAPI_GetUsers_Error_Messages {
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Get Users Error
    /// </summary>
    public class V1_AppsAPI_GetUsers_Error {
        public List<V1_AppsAPI_GetUsers_Error_Messages> Messages { get; set; }
        public bool Success { get; set; }
    }
    /// <summary>
    /// KLOpenAPI V1 API APPS Sync Catalog Error
    /// </summary>
    public class V1_AppsAPI_SyncCatalog_Error_Messages {
        /// <summary>
        /// Same shape as the other error message types. This file holds no wrapping error type for
        /// this call.
        /// </summary>
        public object Data { get; set; }
        public bool Success { get; set; }
        public string MessageKey { get; set; }
    }
}
