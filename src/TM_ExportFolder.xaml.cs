using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class TM_ExportFolder : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;

        /// <summary>
        /// The search names either one target file (GuidTargetItem, Total 1) or a target set
        /// (GuidTargetSet, its number of targets in Total). A non-empty GuidTargetSetName becomes a
        /// subfolder of the chosen folder.
        /// </summary>
        public TM_ExportFolder(DataManagementSearch _dataManagementSearch)
        {
            dataManagementSearch = _dataManagementSearch;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            lbl_total.Content = dataManagementSearch.GuidTargetItem != "" ? "1 file" : dataManagementSearch.Total.ToString("N0") + " target(s)";
        }

        /// <summary>
        /// The folder dialog runs on the UI thread; the files are written on a worker, and the
        /// window closes when they are all written.
        /// </summary>
        private void Export()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string pathExport = folderBrowserDialog.SelectedPath + "\\";
            if (!string.IsNullOrEmpty(dataManagementSearch.GuidTargetSetName))
                pathExport = pathExport + new FunctionExport().PrepareFileName(dataManagementSearch.GuidTargetSetName) + "\\";

            int countDone = 0;
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    SaveTargetItems(mainWindow, dataManagementSearch, pathExport, () =>
                    {
                        countDone++;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Exported " + countDone.ToString() + "/" + dataManagementSearch.Total.ToString() + "...\nDouble click to stop process.";
                            busy.ProgressValue = 100 * countDone / dataManagementSearch.Total;
                        }));
                    });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Reset before Close, since Window_Closing would otherwise cancel the close.
                    mainWindow.IsProcessRunning = false;
                    busy.IsBusy = false;
                    busy.BusyContent = "";
                    MessageBox.Show("Exported " + countDone.ToString() + "/" + dataManagementSearch.Total.ToString() + " to " + pathExport, "Info");
                    Close();
                }));
            });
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

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Export();
        }

        /// <summary>
        /// A double-click on the busy overlay stops the export after the current file.
        /// </summary>
        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            mainWindow.StopProcess = true;
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the export process first!", "Error");
                return;
            }
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the export process first!", "Error");
                e.Cancel = true;
            }
            else
            {
                mainWindow.Effect = null;
            }
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
