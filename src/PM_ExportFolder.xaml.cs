using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class PM_ExportFolder : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;

        /// <summary>
        /// The search carries the project (ProjectSet), its media and target sets (ListDataSet,
        /// ListTargetSet) and the sum of their files (Total), as PM_List builds it.
        /// </summary>
        public PM_ExportFolder(DataManagementSearch _dataManagementSearch)
        {
            dataManagementSearch = _dataManagementSearch;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            lbl_total.Content = dataManagementSearch.Total.ToString("N0");
        }

        /// <summary>
        /// The project is written into a folder of its name inside the chosen folder.
        /// </summary>
        private void Export()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string pathExport = folderBrowserDialog.SelectedPath + "\\" + new FunctionExport().PrepareFileName(dataManagementSearch.ProjectSet.Name) + "\\";

            int countFile = 0;
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    SaveProject(mainWindow, dataManagementSearch, pathExport, () =>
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
