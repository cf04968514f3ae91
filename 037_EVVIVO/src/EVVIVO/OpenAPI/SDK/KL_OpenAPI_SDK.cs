#pragma warning disable CS1591

namespace EVVIVO.OpenAPI.SDK {
    using System = global::System;

    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_AddContentTypeFieldBehaviorParameter_BehaviorType {
        /// <summary>
        /// Enum AlternateRequirementBehavior for AlternateRequirementBehavior
        /// </summary>
        AlternateRequirementBehavior = 0,
        /// <summary>
        /// Enum AutomaticIndexing for AutomaticIndexing
        /// </summary>
        AutomaticIndexing = 1,
        /// <summary>
        /// Enum BooleanValueValidation for BooleanValueValidation
        /// </summary>
        BooleanValueValidation = 2,
        /// <summary>
        /// Enum CurrencyValueValidation for CurrencyValueValidation
        /// </summary>
        CurrencyValueValidation = 3,
        /// <summary>
        /// Enum DateRange for DateRange
        /// </summary>
        DateRange = 4,
        /// <summary>
        /// Enum DateTimeValidation for DateTimeValidation
        /// </summary>
        DateTimeValidation = 5,
        /// <summary>
        /// Enum DefaultCollection for DefaultCollection
        /// </summary>
        DefaultCollection = 6,
        /// <summary>
        /// Enum DefaultBoolean for DefaultBoolean
        /// </summary>
        DefaultBoolean = 7,
        /// <summary>
        /// Enum DefaultDateRange for DefaultDateRange
        /// </summary>
        DefaultDateRange = 8,
        /// <summary>
        /// Enum DefaultDate for DefaultDate
        /// </summary>
        DefaultDate = 9,
        /// <summary>
        /// Enum DefaultNumber for DefaultNumber
        /// </summary>
        DefaultNumber = 10,
        /// <summary>
        /// Enum DefaultText for DefaultText
        /// </summary>
        DefaultText = 11,
        /// <summary>
        /// Enum DefaultTermSet for DefaultTermSet
        /// </summary>
        DefaultTermSet = 12,
        /// <summary>
        /// Enum Filter for Filter
        /// </summary>
        Filter = 13,
        /// <summary>
        /// Enum InputMask for InputMask
        /// </summary>
        InputMask = 14,
        /// <summary>
        /// Enum LengthValidation for LengthValidation
        /// </summary>
        LengthValidation = 15,
        /// <summary>
        /// Enum SourceLookup for SourceLookup
        /// </summary>
        SourceLookup = 16,
        /// <summary>
        /// Enum TermSetLookup for TermSetLookup
        /// </summary>
        TermSetLookup = 17,
        /// <summary>
        /// Enum MultiKeyAutomaticIndexing for MultiKeyAutomaticIndexing
        /// </summary>
        MultiKeyAutomaticIndexing = 18,
        /// <summary>
        /// Enum NumericValueValidation for NumericValueValidation
        /// </summary>
        NumericValueValidation = 19,
        /// <summary>
        /// Enum NumericRange for NumericRange
        /// </summary>
        NumericRange = 20,
        /// <summary>
        /// Enum RemoveSpecificCharacters for RemoveSpecificCharacters
        /// </summary>
        RemoveSpecificCharacters = 21,
        /// <summary>
        /// Enum Required for Required
        /// </summary>
        Required = 22,
        /// <summary>
        /// Enum RequiredDateRange for RequiredDateRange
        /// </summary>
        RequiredDateRange = 23,
        /// <summary>
        /// Enum SourceValidation for SourceValidation
        /// </summary>
        SourceValidation = 24,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_AddContentTypeFieldParameter_Style {
        /// <summary>
        /// Enum Lookup for Lookup
        /// </summary>
        Lookup = 0,
        /// <summary>
        /// Enum Boolean for Boolean
        /// </summary>
        Boolean = 1,
        /// <summary>
        /// Enum Checkbox for Checkbox
        /// </summary>
        Checkbox = 2,
        /// <summary>
        /// Enum Currency for Currency
        /// </summary>
        Currency = 3,
        /// <summary>
        /// Enum DateTime for DateTime
        /// </summary>
        DateTime = 4,
        /// <summary>
        /// Enum DropDown for DropDown
        /// </summary>
        DropDown = 5,
        /// <summary>
        /// Enum MultiLineText for MultiLineText
        /// </summary>
        MultiLineText = 6,
        /// <summary>
        /// Enum Number for Number
        /// </summary>
        Number = 7,
        /// <summary>
        /// Enum RadioButton for RadioButton
        /// </summary>
        RadioButton = 8,
        /// <summary>
        /// Enum Table for Table
        /// </summary>
        Table = 9,
        /// <summary>
        /// Enum TermSet for TermSet
        /// </summary>
        TermSet = 10,
        /// <summary>
        /// Enum Text for Text
        /// </summary>
        Text = 11,
        /// <summary>
        /// Enum Unsupported for Unsupported
        /// </summary>
        Unsupported = 12,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_AddDocumentFilePayloadParameter_DocumentFileType {
        /// <summary>
        /// Enum Input for Input
        /// </summary>
        Input = 0,
        /// <summary>
        /// Enum Output for Output
        /// </summary>
        Output = 1,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_DataResponseBatchProjection_Data_Documents_Files_Type {
        /// <summary>
        /// Enum Input for Input
        /// </summary>
        Input = 0,
        /// <summary>
        /// Enum Output for Output
        /// </summary>
        Output = 1,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_DataResponseBatchProjection_Data_Documents_Pages_PageFiles_Type {
        /// <summary>
        /// Enum Raw for Raw
        /// </summary>
        Raw = 0,
        /// <summary>
        /// Enum CompressedRaw for CompressedRaw
        /// </summary>
        CompressedRaw = 1,
        /// <summary>
        /// Enum CompressedScaled for CompressedScaled
        /// </summary>
        CompressedScaled = 2,
        /// <summary>
        /// Enum Thumbnail for Thumbnail
        /// </summary>
        Thumbnail = 3,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_SetContentTypeFieldStyleParameter_Style {
        /// <summary>
        /// Enum Lookup for Lookup
        /// </summary>
        Lookup = 0,
        /// <summary>
        /// Enum Boolean for Boolean
        /// </summary>
        Boolean = 1,
        /// <summary>
        /// Enum Checkbox for Checkbox
        /// </summary>
        Checkbox = 2,
        /// <summary>
        /// Enum Currency for Currency
        /// </summary>
        Currency = 3,
        /// <summary>
        /// Enum DateTime for DateTime
        /// </summary>
        DateTime = 4,
        /// <summary>
        /// Enum DropDown for DropDown
        /// </summary>
        DropDown = 5,
        /// <summary>
        /// Enum MultiLineText for MultiLineText
        /// </summary>
        MultiLineText = 6,
        /// <summary>
        /// Enum Number for Number
        /// </summary>
        Number = 7,
        /// <summary>
        /// Enum RadioButton for RadioButton
        /// </summary>
        RadioButton = 8,
        /// <summary>
        /// Enum Table for Table
        /// </summary>
        Table = 9,
        /// <summary>
        /// Enum TermSet for TermSet
        /// </summary>
        TermSet = 10,
        /// <summary>
        /// Enum Text for Text
        /// </summary>
        Text = 11,
        /// <summary>
        /// Enum Unsupported for Unsupported
        /// </summary>
        Unsupported = 12,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_UpsertDocumentMetadataParameter_Metadata_Type {
        /// <summary>
        /// Enum Bool for Bool
        /// </summary>
        Bool = 0,
        /// <summary>
        /// Enum Bytes for Bytes
        /// </summary>
        Bytes = 1,
        /// <summary>
        /// Enum DateTime for DateTime
        /// </summary>
        DateTime = 2,
        /// <summary>
        /// Enum Double for Double
        /// </summary>
        Double = 3,
        /// <summary>
        /// Enum Decimal for Decimal
        /// </summary>
        Decimal = 4,
        /// <summary>
        /// Enum Int for Int
        /// </summary>
        Int = 5,
        /// <summary>
        /// Enum Long for Long
        /// </summary>
        Long = 6,
        /// <summary>
        /// Enum String for String
        /// </summary>
        String = 7,
    }
    /// <summary>
    /// Model Enumeration
    /// </summary>
    public enum KLOpenAPI_WorkItemDTO_Status {
        /// <summary>
        /// Enum New for New
        /// </summary>
        New = 0,
        /// <summary>
        /// Enum Active for Active
        /// </summary>
        Active = 1,
        /// <summary>
        /// Enum Paused for Paused
        /// </summary>
        Paused = 2,
        /// <summary>
        /// Enum Stopped for Stopped
        /// </summary>
        Stopped = 3,
        /// <summary>
        /// Enum Complete for Complete
        /// </summary>
        Complete = 4,
        /// <summary>
        /// Enum Manual for Manual
        /// </summary>
        Manual = 5,
        /// <summary>
        /// Enum Hold for Hold
        /// </summary>
        Hold = 6,
        /// <summary>
        /// Enum Breakout for Breakout
        /// </summary>
        Breakout = 7,
        /// <summary>
        /// Enum Archive for Archive
        /// </summary>
        Archive = 8,
        /// <summary>
        /// Enum Error for Error
        /// </summary>
        Error = 9,
        /// <summary>
        /// Enum Deleted for Deleted
        /// </summary>
        Deleted = 10,
    }
}
#pragma warning restore CS1591
