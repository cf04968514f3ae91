/*
 * Saved-search data: listing the saved searches of a search catalog, running one with paging,
 * conditions and sort orders, and the rows a run returns. A result nests three levels deep: the
 * response's Data holds Results plus TotalRows, and each result item holds a metadata map and a
 * list of property-value pairs.
 */
namespace EVVIVO.OpenAPI.SDK
{
    using System = global::System;

    public class KLOpenAPI_SearchConditionDTO
    {
        public string ParameterInternalName { get; set; }

        public string ParameterType { get; set; }

        public string ConditionId { get; set; }
    }

    public class KLOpenAPI_SavedSearchResultItemDataDTO
    {
        public string InternalPropertyId { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Metadata is a map, so its keys are unique, while Data is a list, so the same
    /// InternalPropertyId can occur more than once in it.
    /// </summary>
    public class KLOpenAPI_SavedSearchResultItemDTO
    {
        public string ContentTypeId { get; set; }

        public System.Collections.Generic.Dictionary<string, string> Metadata { get; set; }

        public string ResultItemId { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_SavedSearchResultItemDataDTO> Data { get; set; }
    }

    public class KLOpenAPI_SavedSearchResultDTO
    {
        public System.Collections.Generic.List<KLOpenAPI_SavedSearchResultItemDTO> Results { get; set; }

        /// <summary>
        /// TotalRows is an int held apart from Results, so nothing here keeps it equal to
        /// Results.Count.
        /// </summary>
        public int TotalRows { get; set; }
    }

    public class KLOpenAPI_DataResponseSavedSearchResultDTOCollection
    {
        public KLOpenAPI_SavedSearchResultDTO Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_SavedSearchDTO
    {
        public string SavedSearchId { get; set; }

        public string SavedSearchName { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_SavedSearchDTO_ResultColumns> ResultColumns { get; set; }

        /// <summary>
        /// LastModified is a string, so no date parsing or checking happens in this class.
        /// </summary>
        public string LastModified { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_SearchConditionDTO> SearchConditions { get; set; }

        public string SearchCatalogId { get; set; }
    }

    public class KLOpenAPI_DataResponseSavedSearchDTOCollection
    {
        public System.Collections.Generic.List<KLOpenAPI_SavedSearchDTO> Data { get; set; }

        public bool Success { get; set; }
    }

    public class KLOpenAPI_ParameterGetSavedSearchesListDTO
    {
        public string SearchCatalogId { get; set; }
    }

    /// <summary>
    /// RowLimit and StartRow are ints that default to 0 when unset. SearchConditions is a single
    /// object, while SortOrders is a list.
    /// </summary>
    public class KLOpenAPI_ParameterRunSavedSearchDTO
    {
        public string SearchId { get; set; }

        public string SearchCatalogId { get; set; }

        public int RowLimit { get; set; }

        public int StartRow { get; set; }

        public KLOpenAPI_ParameterRunSavedSearchDTO_SearchConditions SearchConditions { get; set; }

        public System.Collections.Generic.List<KLOpenAPI_ParameterRunSavedSearchDTO_SortOrders> SortOrders { get; set; }
    }
}
