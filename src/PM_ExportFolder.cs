using RaldeDex.RaldeDexWS_IIS;
using System;

namespace RaldeDex
{
    /// <summary>
    /// The folder export window of DM_ExportFolder, for a project.
    /// </summary>
    public class PM_ExportFolder : DM_ExportFolder
    {
        /// <summary>
        /// The search carries the project (ProjectSet), its media and target sets (ListDataSet,
        /// ListTargetSet) and the sum of their files (Total), as PM_List builds it. The project is
        /// written into a folder of its name inside the chosen folder.
        /// </summary>
        public PM_ExportFolder(DataManagementSearch _dataManagementSearch) : base(_dataManagementSearch, _dataManagementSearch.ProjectSet.Name, SaveProject)
        {
        }

        /// <summary>
        /// Writes each media set into a subfolder of its name, and each target set into a
        /// subfolder of its name holding one folder per target. _fileSaved runs after each media
        /// file and after each target, the units PM_List sums into Total; a stop request ends
        /// the export after the current file.
        /// </summary>
        public static void SaveProject(MainWindow _mainWindow, DataManagementSearch _search, string _folder, Action _fileSaved)
        {
            FunctionExport functionExport = new FunctionExport();

            foreach (ObjectDataSet DataSet in _search.ListDataSet)
            {
                if (_mainWindow.StopProcess)
                    return;
                DataManagementSearch searchDataSet = new DataManagementSearch() { Total = DataSet.Total };
                searchDataSet.ListGuidDataSet.Add(DataSet.GuidDataSet);
                DM_ExportFolder.SaveDataItems(_mainWindow, searchDataSet, _folder + functionExport.PrepareFileName(DataSet.Name) + "\\", _fileSaved);
            }

            foreach (ObjectTargetSet TargetSet in _search.ListTargetSet)
            {
                if (_mainWindow.StopProcess)
                    return;
                TM_ExportFolder.SaveTargetItems(_mainWindow, new DataManagementSearch() { GuidTargetSet = TargetSet.GuidTargetSet, Total = TargetSet.Total }, _folder + functionExport.PrepareFileName(TargetSet.Name) + "\\", _fileSaved);
            }
        }
    }
}
