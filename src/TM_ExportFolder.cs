using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.IO;

namespace RaldeDex
{
    /// <summary>
    /// The folder export window of DM_ExportFolder, for target files.
    /// </summary>
    public class TM_ExportFolder : DM_ExportFolder
    {
        /// <summary>
        /// The search names either one target file (GuidTargetItem, Total 1) or a target set
        /// (GuidTargetSet, its number of targets in Total). A non-empty GuidTargetSetName becomes a
        /// subfolder of the chosen folder.
        /// </summary>
        public TM_ExportFolder(DataManagementSearch _dataManagementSearch) : base(_dataManagementSearch, _dataManagementSearch.GuidTargetSetName, SaveTargetItems)
        {
            lbl_total.Content = _dataManagementSearch.GuidTargetItem != "" ? "1 file" : _dataManagementSearch.Total.ToString("N0") + " target(s)";
        }

        /// <summary>
        /// Writes the one target file of _search.GuidTargetItem into _folder, or else the files of
        /// every target of set _search.GuidTargetSet, each target in a subfolder of its name
        /// (its guid when it has none). _saved runs after the file, or after each target, so it
        /// counts towards Total; a stop request ends the export after the current file. Used by
        /// the zip export as well.
        /// </summary>
        public static void SaveTargetItems(MainWindow _mainWindow, DataManagementSearch _search, string _folder, Action _saved)
        {
            FunctionExport functionExport = new FunctionExport();
            Directory.CreateDirectory(_folder);

            if (_search.GuidTargetItem != "")
            {
                foreach (ObjectTargetItem TargetItem in _mainWindow.dbLocal.dbTargetManagementItem.GetRows(null, null, new ObjectTargetItem() { GuidTargetItem = _search.GuidTargetItem }))
                {
                    DM_ExportFolder.SaveFile(_folder, TargetItem.FileName, TargetItem.FileExtension, TargetItem.GuidTargetItem, TargetItem.FrameByteMedia);
                    _saved();
                }
                return;
            }

            List<ObjectTargetProfile> ListProfile = _mainWindow.dbLocal.dbTargetManagementProfile.GetRows(_search);
            foreach (ObjectTargetProfile Profile in ListProfile)
            {
                string profileName = (Profile.Name + " " + Profile.Surname).Trim();
                string profileFolder = _folder + functionExport.PrepareFileName(profileName != "" ? profileName : Profile.GuidTargetProfile) + "\\";
                List<ObjectTargetItem> ListItem = _mainWindow.dbLocal.dbTargetManagementItem.GetRows(null, Profile, null);
                if (ListItem.Count > 0)
                    Directory.CreateDirectory(profileFolder);
                foreach (ObjectTargetItem TargetItem in ListItem)
                {
                    if (_mainWindow.StopProcess)
                        return;
                    DM_ExportFolder.SaveFile(profileFolder, TargetItem.FileName, TargetItem.FileExtension, TargetItem.GuidTargetItem, TargetItem.FrameByteMedia);
                }
                _saved();
                if (_mainWindow.StopProcess)
                    return;
            }
        }
    }
}
