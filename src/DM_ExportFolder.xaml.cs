using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class DM_ExportFolder : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;
        private string folderName;
        private Action<MainWindow, DataManagementSearch, string, Action> writeItems;

        /// <summary>
        /// The search names the stored media items to write (ListGuidDataItem or ListGuidDataSet)
        /// and their Total. A non-empty GuidDataSetName becomes a subfolder of the chosen folder.
        /// </summary>
        public DM_ExportFolder(DataManagementSearch _dataManagementSearch) : this(_dataManagementSearch, _dataManagementSearch.GuidDataSetName, SaveDataItems)
        {
        }

        /// <summary>
        /// PM_ExportFolder and TM_ExportFolder show this window with their subfolder name and the
        /// routine that writes their items.
        /// </summary>
        protected DM_ExportFolder(DataManagementSearch _dataManagementSearch, string _folderName, Action<MainWindow, DataManagementSearch, string, Action> _writeItems)
        {
            dataManagementSearch = _dataManagementSearch;
            folderName = _folderName;
            writeItems = _writeItems;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            lbl_total.Content = dataManagementSearch.Total.ToString("N0");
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
            if (!string.IsNullOrEmpty(folderName))
                pathExport = pathExport + new FunctionExport().PrepareFileName(folderName) + "\\";

            int countFile = 0;
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    writeItems(mainWindow, dataManagementSearch, pathExport, () =>
                    {
                        countFile++;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Exported " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + "...\nDouble click to stop process.";
                            busy.ProgressValue = 100 * countFile / dataManagementSearch.Total;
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
                    MessageBox.Show("Exported " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + " to " + pathExport, "Info");
                    Close();
                }));
            });
        }

        /// <summary>
        /// Writes the stored media items that the search names into _folder, page by page, until a
        /// page comes back empty, Total files are written or a stop is requested. _fileSaved runs
        /// after each file. Used by the zip and project exports as well.
        /// </summary>
        public static void SaveDataItems(MainWindow _mainWindow, DataManagementSearch _search, string _folder, Action _fileSaved)
        {
            Directory.CreateDirectory(_folder);
            int countFile = 0;
            _search.Page = 0;
            _search.Limit = "50";
            while (countFile < _search.Total && !_mainWindow.StopProcess)
            {
                List<ObjectDataItem> ListDataItem = _mainWindow.dbLocal.dbDataManagementItem.GetRows(_search);
                if (ListDataItem.Count == 0)
                    break;

                foreach (ObjectDataItem DataItem in ListDataItem)
                {
                    SaveFile(_folder, DataItem.FileName, DataItem.FileExtension, DataItem.GuidDataItem, DataItem.FrameByteMedia);
                    countFile++;
                    _fileSaved();
                    if (_mainWindow.StopProcess)
                        break;
                }
                _search.Page++;
            }
        }

        /// <summary>
        /// Writes the stored bytes as "name + extension"; when a file of that name is already in
        /// the folder, the item's guid is added to the name so both are kept. A stream item has
        /// no stored media and writes nothing.
        /// </summary>
        public static void SaveFile(string _folder, string _fileName, string _fileExtension, string _guid, byte[] _media)
        {
            if (_media == null)
                return;
            string fileName = new FunctionExport().PrepareFileName(_fileName);
            string filePath = _folder + fileName + _fileExtension;
            if (File.Exists(filePath))
                filePath = _folder + fileName + "_" + _guid + _fileExtension;
            File.WriteAllBytes(filePath, _media);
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
