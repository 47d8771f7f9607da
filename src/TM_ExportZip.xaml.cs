using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class TM_ExportZip : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;

        /// <summary>
        /// The search names one target file or a target set, as for TM_ExportFolder;
        /// GuidTargetSetName names the archive (the file's guid when it is empty).
        /// </summary>
        public TM_ExportZip(DataManagementSearch _dataManagementSearch)
        {
            dataManagementSearch = _dataManagementSearch;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// The files are written into a folder under LocalDatabase/Temp, which ExportZip packs
        /// into a .7z of that name in the chosen folder and then deletes.
        /// </summary>
        private void Export()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string name = new FunctionExport().PrepareFileName(!string.IsNullOrEmpty(dataManagementSearch.GuidTargetSetName) ? dataManagementSearch.GuidTargetSetName : dataManagementSearch.GuidTargetItem);
            string tempFolder = "LocalDatabase/Temp/" + name;
            string fileNameZip = name + ".7z";
            string filePathExport = folderBrowserDialog.SelectedPath + "\\" + fileNameZip;
            string password = txt_password.Password;
            if (File.Exists(filePathExport))
            {
                MessageBoxResult mResult = MessageBox.Show("The destination already has a file named \"" + fileNameZip + "\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                if (mResult == MessageBoxResult.No)
                {
                    MessageBox.Show("Zip export aborted.", "Info");
                    return;
                }
            }

            int countDone = 0;
            bool isSaved = false;
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    TM_ExportFolder.SaveTargetItems(mainWindow, dataManagementSearch, tempFolder + "/", () =>
                    {
                        countDone++;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Copied " + countDone.ToString() + "/" + dataManagementSearch.Total.ToString() + "...\nDouble click to stop process.";
                            busy.ProgressValue = 100 * countDone / dataManagementSearch.Total;
                        }));
                    });

                    if (!mainWindow.StopProcess)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Saving " + fileNameZip + " in progress...\nDepending of the archive size this can take a while...";
                        }));
                        new FunctionExport().ExportZip(tempFolder, filePathExport, password);
                        isSaved = true;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }

                // ExportZip deletes the temp folder after packing; on a stop or an error it is
                // removed here.
                if (!isSaved && Directory.Exists(tempFolder))
                    mainWindow.CONVERT.DeleteFilesAndFoldersRecursively(tempFolder);

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Reset before Close, since Window_Closing would otherwise cancel the close.
                    mainWindow.IsProcessRunning = false;
                    busy.IsBusy = false;
                    busy.BusyContent = "";
                    if (isSaved)
                    {
                        MessageBox.Show("Archive \"" + fileNameZip + "\" successfully saved.", "Info");
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Archive " + fileNameZip + " was canceled", "Info");
                    }
                }));
            });
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// As in VI_ExportPassword: a non-empty password matching its confirmation starts the
        /// export.
        /// </summary>
        private void Validate()
        {
            if (txt_password.Password == "")
            {
                new Log("Please provide password!", 1, msg, msgBar);
                return;
            }
            else if (txt_password.Password != txt_passwordConfirmation.Password)
            {
                new Log("Password confirmation doesn't match!", 1, msg, msgBar);
                return;
            }
            else
            {
                Export();
            }
        }

        /// <summary>
        /// A double-click on the busy overlay stops the export after the current file; the
        /// archive is then not written.
        /// </summary>
        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            mainWindow.StopProcess = true;
        }

        private void txt_field_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                Validate();
            }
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

        private void txt_password_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(sender as System.Windows.Controls.PasswordBox);
        }
    }
}
