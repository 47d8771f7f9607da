/*
 * Asks for an archive password twice and a destination folder, then, on a worker thread, has
 * writeItems put the searched items into a temporary folder and FunctionExport.ExportZip pack that
 * folder into a .7z file. The flow runs Validate, then Export, then writeItems, then ExportZip.
 * The main window's IsProcessRunning and StopProcess flags are shared with the writing routine and
 * with closing: the first keeps the window open while the worker runs, and the second ends the
 * run. Progress and the final message reach the UI through the dispatcher.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class DM_ExportZip : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;
        private string archiveName;
        /// <summary>
        /// Called with the main window, the search, the temporary folder path ending in "/" and a
        /// callback to run after each written file.
        /// </summary>
        private Action<MainWindow, DataManagementSearch, string, Action> writeItems;

        /// <summary>
        /// The search names the stored media items to pack and their Total; GuidDataSetName names
        /// the archive.
        /// </summary>
        public DM_ExportZip(DataManagementSearch _dataManagementSearch) : this(_dataManagementSearch, _dataManagementSearch.GuidDataSetName, DM_ExportFolder.SaveDataItems)
        {
        }

        /// <summary>
        /// PM_ExportZip and TM_ExportZip show this window with their archive name and the routine
        /// that writes their items into the temp folder.
        /// </summary>
        protected DM_ExportZip(DataManagementSearch _dataManagementSearch, string _archiveName, Action<MainWindow, DataManagementSearch, string, Action> _writeItems)
        {
            dataManagementSearch = _dataManagementSearch;
            archiveName = _archiveName;
            writeItems = _writeItems;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // The blur stays until Window_Closing allows a close.
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// The items are written into a folder under LocalDatabase/Temp, which ExportZip packs
        /// into a .7z of that name in the chosen folder and then deletes.
        /// </summary>
        private void Export()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            string name = new FunctionExport().PrepareFileName(archiveName);
            // A relative path, so it resolves against the process's current directory; the archive
            // name is made file-safe first.
            string tempFolder = "LocalDatabase/Temp/" + name;
            string fileNameZip = name + ".7z";
            string filePathExport = folderBrowserDialog.SelectedPath + "\\" + fileNameZip;
            // Read here on the UI thread, because WPF controls cannot be read from the worker
            // thread started below.
            string password = txt_password.Password;
            if (File.Exists(filePathExport))
            {
                MessageBoxResult mResult = MessageBox.Show("The destination already has a file named \"" + fileNameZip + "\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                // Answering No returns before any process flag is set; answering Yes keeps the
                // path, and ExportZip is handed the existing file's path.
                if (mResult == MessageBoxResult.No)
                {
                    MessageBox.Show("Zip export aborted.", "Info");
                    return;
                }
            }

            // Captured by the worker's closures; isSaved decides both the cleanup and whether the
            // window closes.
            int countFile = 0;
            bool isSaved = false;
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // The trailing "/" is needed because SaveFile joins folder and file name with
                    // no separator.
                    writeItems(mainWindow, dataManagementSearch, tempFolder + "/", () =>
                    {
                        countFile++;
                        // Invoke waits for the UI update, so the label shows each count in order.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Copied " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + "...\nDouble click to stop process.";
                            // Integer percent: 3 files of 8 give 300 / 8 = 37.
                            busy.ProgressValue = 100 * countFile / dataManagementSearch.Total;
                        }));
                    });

                    // A stop during writing skips packing, so isSaved stays false and the partial
                    // temp folder is deleted below.
                    if (!mainWindow.StopProcess)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Saving " + fileNameZip + " in progress...\nDepending of the archive size this can take a while...";
                        }));
                        new FunctionExport().ExportZip(tempFolder, filePathExport, password);
                        // Set only after ExportZip returns without throwing; an exception there
                        // leaves it false.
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
                    // When the archive is not saved, the window stays open, so the user can try
                    // again or go back.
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
            // Runs the same password check as pressing Enter in a field.
            Validate();
        }

        /// <summary>
        /// A non-empty password matching its confirmation starts the export.
        /// </summary>
        private void Validate()
        {
            // Both messages stop before any folder dialog is shown, so nothing is written.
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
            // SaveDataItems checks this flag after each file, and the worker checks it again
            // before packing.
            mainWindow.StopProcess = true;
        }

        private void txt_field_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same check as the Save button, so a password can be confirmed from
            // the keyboard.
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                Validate();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
                return;
            }
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing by Back, Escape or the title bar all pass through here while a run is
            // active.
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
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
            // Focus goes to the password box as soon as it loads, so typing can start without a
            // click.
            Keyboard.Focus(sender as System.Windows.Controls.PasswordBox);
        }
    }
}
