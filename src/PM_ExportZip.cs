namespace RaldeDex
{
    /// <summary>
    /// The zip export window of DM_ExportZip, for a project.
    /// </summary>
    public class PM_ExportZip : DM_ExportZip
    {
        /// <summary>
        /// The search carries the project (ProjectSet), its media and target sets and the sum of
        /// their files (Total), as PM_List builds it; the archive is named after the project.
        /// </summary>
        public PM_ExportZip(DataManagementSearch _dataManagementSearch) : base(_dataManagementSearch, _dataManagementSearch.ProjectSet.Name, PM_ExportFolder.SaveProject)
        {
        }
    }
}
