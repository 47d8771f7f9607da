namespace RaldeDex
{
    /// <summary>
    /// The zip export window of DM_ExportZip, for target files.
    /// </summary>
    public class TM_ExportZip : DM_ExportZip
    {
        /// <summary>
        /// The search names one target file or a target set, as for TM_ExportFolder;
        /// GuidTargetSetName names the archive (the file's guid when it is empty).
        /// </summary>
        public TM_ExportZip(DataManagementSearch _dataManagementSearch) : base(_dataManagementSearch, !string.IsNullOrEmpty(_dataManagementSearch.GuidTargetSetName) ? _dataManagementSearch.GuidTargetSetName : _dataManagementSearch.GuidTargetItem, TM_ExportFolder.SaveTargetItems)
        {
        }
    }
}
