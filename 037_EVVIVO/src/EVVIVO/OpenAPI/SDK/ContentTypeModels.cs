/*
 * Plain data classes for the content-type API: repository connector listings, request parameters
 * that create or change one content type, one field of it, or one behavior on a field, and
 * responses that pair a Data payload with a Success flag. Every single-field request inherits
 * InternalContentTypeId and FieldMetadataKey from one identifier base class, so each setter
 * parameter adds only the value it changes. Behavior parameters derive from a second base class
 * with the same two properties. The two bases are not linked by inheritance, so a parameter from
 * one family cannot be passed where the other is expected.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_RepositoryConnectorDTO
    {
        public string ConnectorId { get; set; }

        public string DisplayName { get; set; }

        public string ConnectorDefinitionId { get; set; }

        public string GatewayId { get; set; }
    }

    /// <summary>
    /// Data holds the connector list and Success the outcome flag. Data stays null unless assigned,
    /// so a reader must handle null as well as an empty list.
    /// </summary>
    public class KLOpenAPI_DataResponseRepositoryConnectorDTOCollection
    {
        public System.Collections.Generic.List<KLOpenAPI_RepositoryConnectorDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_ContentTypeIdentifierParameter
    {
        public string InternalContentTypeId { get; set; }
    }

    /// <summary>
    /// Visible is a bool and reads false when it is not set, so a new content type built without
    /// setting it carries false.
    /// </summary>
    public class KLOpenAPI_AddContentTypeParameter
    {
        public string ConnectorId { get; set; }
        public string InternalContentTypeId { get; set; }
        public string DisplayName { get; set; }
        public bool Visible { get; set; }
    }

    public class KLOpenAPI_SetContentTypeDisplayNameParameter
    {
        public string InternalContentTypeId { get; set; }
        public string DisplayName { get; set; }
    }

    public class KLOpenAPI_SetContentTypeVisibleParameter
    {
        public string InternalContentTypeId { get; set; }
        public bool Visible { get; set; }
    }

    public class KLOpenAPI_DataResponseContentTypeDTO
    {
        public KLOpenAPI_DataResponseContentTypeDTO_Data Data { get; set; }

        public bool Success { get; set; }
    }

    /// <summary>
    /// Unlike the single-item wrapper above, Data here is a list whose element type is a separate
    /// _Data class, not KLOpenAPI_DataResponseContentTypeDTO_Data.
    /// </summary>
    public class KLOpenAPI_DataResponseContentTypeDTOCollection
    {
        public System.Collections.Generic.List<KLOpenAPI_DataResponseContentTypeDTOCollection_Data> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public string InternalContentTypeId { get; set; }
        public string FieldMetadataKey { get; set; }
    }

    /// <summary>
    /// Adds a field with all of its settings at once, and each Set...Parameter class below carries
    /// one of these same values alone. If left unset, Sequence defaults to 0 and Enabled and
    /// Visible default to false.
    /// </summary>
    public class KLOpenAPI_AddContentTypeFieldParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public KLOpenAPI_AddContentTypeFieldParameter_Style Style { get; set; }

        public string Label { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }

        public int Sequence { get; set; }

        /// <summary>
        /// StyleConfiguration is a string-to-string map, so its keys are unique. It is null, not
        /// empty, until assigned.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> StyleConfiguration { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldStyleParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public KLOpenAPI_SetContentTypeFieldStyleParameter_Style Style { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldLabelParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public string Label { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldEnabledParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public bool Enabled { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldVisibleParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public bool Visible { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldSequenceParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public int Sequence { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldStyleConfigurationParameter
       : KLOpenAPI_ContentTypeFieldIdentifierParameter
    {
        public System.Collections.Generic.Dictionary<string, string> StyleConfiguration { get; set; }
    }

    public class KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO
    {
        public KLOpenAPI_DataResponseContentTypeFieldDefinitionDTO_Data Data { get; set; }

        public bool Success { get; set; }
    }

    /// <summary>
    /// Same two properties as KLOpenAPI_ContentTypeFieldIdentifierParameter, declared again rather
    /// than inherited, so the behavior parameters form a separate type family.
    /// </summary>
    public class KLOpenAPI_ContentTypeFieldBehaviorIdentifierParameter
    {
        public string InternalContentTypeId { get; set; }
        public string FieldMetadataKey { get; set; }
    }

    /// <summary>
    /// BehaviorType uses its own nested type. BehaviorConfiguration, like StyleConfiguration, is a
    /// string map that is null until set.
    /// </summary>
    public class KLOpenAPI_AddContentTypeFieldBehaviorParameter
       : KLOpenAPI_ContentTypeFieldBehaviorIdentifierParameter
    {
        public string BehaviorId { get; set; }

        public KLOpenAPI_AddContentTypeFieldBehaviorParameter_BehaviorType BehaviorType { get; set; }

        public int Sequence { get; set; }

        public System.Collections.Generic.Dictionary<string, string> BehaviorConfiguration { get; set; }
    }

    /// <summary>
    /// Sequence and configuration changes name the behavior by BehaviorId, on top of the inherited
    /// content type and field keys.
    /// </summary>
    public class KLOpenAPI_SetContentTypeFieldBehaviorSequenceParameter
       : KLOpenAPI_ContentTypeFieldBehaviorIdentifierParameter
    {
        public string BehaviorId { get; set; }

        public int Sequence { get; set; }
    }

    public class KLOpenAPI_SetContentTypeFieldBehaviorConfigurationParameter
       : KLOpenAPI_ContentTypeFieldBehaviorIdentifierParameter
    {
        public string BehaviorId { get; set; }

        public System.Collections.Generic.Dictionary<string, string> BehaviorConfiguration { get; set; }
    }

    public class KLOpenAPI_DataResponseConfiguredBehaviorDTO
    {
        public KLOpenAPI_DataResponseConfiguredBehaviorDTO_Data Data { get; set; }

        public bool Success { get; set; }
    }
}
