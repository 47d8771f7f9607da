/*
 * Carries one search from the pages to the Db classes, each of which reads only the fields it
 * needs and ignores the rest.
 */
using System.Collections.Generic;

namespace RaldeDex
{
    /// <summary>
    /// The filters, paging and order of a media or target search. An empty string means the
    /// filter is off, Limit "-1" means no limit, and dates are seconds since 1970-01-01 as text.
    /// </summary>
    public class DataManagementSearch
    {
        /// <summary>
        /// Zero-based page number: the item queries skip Page times Limit rows, so Limit 20 on Page
        /// 3 starts at the 61st row, and a negative Page counts as 0.
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// The item queries parse this with int.Parse, so it must be a whole number written as
        /// text.
        /// </summary>
        public string Limit { get; set; } = "-1";
        public int Total { get; set; }
        public string OrderBy { get; set; } = "";
        /// <summary>
        /// Only "ASC" sorts ascending in the local item query; any other value, including the empty
        /// default, sorts descending.
        /// </summary>
        public string OrderDirection { get; set; } = "";
        public string StartId { get; set; } = "";
        public string EndId { get; set; } = "";

        public string SearchType { get; set; } = "";
        public string SearchName { get; set; } = "";
        public string SearchSurname { get; set; } = "";
        public string SearchDescription { get; set; } = "";
        public string SearchDateCreatedFrom { get; set; } = "";
        public string SearchDateCreatedTo { get; set; } = "";
        public string SearchDateImportedFrom { get; set; } = "";
        public string SearchDateImportedTo { get; set; } = "";
        public string Gender { get; set; } = "";
        public string AgeFrom { get; set; } = "";
        public string AgeTo { get; set; } = "";

        public bool IsTargetSearch { get; set; }
        public string GuidUser { get; set; } = "";
        public string GuidDataSet { get; set; } = "";
        public string GuidDataSetName { get; set; } = "";
        public string GuidTargetSet { get; set; } = "";
        public string GuidTargetSetName { get; set; } = "";
        public string GuidTargetProfile { get; set; } = "";
        public string GuidTargetItem { get; set; } = "";

        /// <summary>
        /// An empty list puts no limit on sets, because both WHERE builders leave the condition
        /// out.
        /// </summary>
        public List<string> ListGuidDataSet { get; set; } = new List<string>();
        public List<string> ListGuidDataItem { get; set; } = new List<string>();
        public List<RaldeDexWS_IIS.ObjectDataSet> ListDataSet { get; set; } = new List<RaldeDexWS_IIS.ObjectDataSet>();
        public List<RaldeDexWS_IIS.ObjectTargetSet> ListTargetSet { get; set; } = new List<RaldeDexWS_IIS.ObjectTargetSet>();
        public RaldeDexWS_IIS.ObjectProjectSet ProjectSet { get; set; }
    }
}
