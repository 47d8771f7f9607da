/*
 * Exports the selected frame, with the entered password, as a 7z archive into a folder the user
 * picks. Validate checks the two password boxes. Export then asks for the folder, confirms any
 * overwrite, and starts a background task that writes the frame as a JPEG into a temp folder and
 * passes that folder to FunctionExport.ExportZip. The task shares the main window's flags:
 * IsProcessRunning blocks closing while work runs, and StopProcess, set by double-clicking the
 * busy indicator, skips the archive step. UI updates from the task go through the dispatcher.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class VI_ExportZip : Window
    {
        private MainWindow mainWindow;
        private ObjectFrame selectedObjectFrame;

        public VI_ExportZip(ObjectFrame _objectFrame)
        {
            selectedObjectFrame = _objectFrame;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void Export()
        {
            // Cancelling the folder dialog ends the export with nothing written.
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // All three paths come from the same prepared name N: temp folder
                // LocalDatabase/Temp/N, image N.jpg inside it, and archive N.7z in the chosen
                // folder.
                string tempFolder = "LocalDatabase/Temp/" + new FunctionExport().PrepareFileName(selectedObjectFrame.FileName);
                string fileNameZip = new FunctionExport().PrepareFileName(selectedObjectFrame.FileName) + ".7z";
                string filePathExport = folderBrowserDialog.SelectedPath + "\\" + fileNameZip;
                ////Overwrite confirmation
                if (File.Exists(filePathExport))
                {
                    // Answering No stops before any flag is set or any file is written. Yes goes
                    // on with the same path.
                    MessageBoxResult mResult = System.Windows.MessageBox.Show("The destination already has a file named \"" + fileNameZip + "\". Do you want to replace the file?", "Overwrite confirmation", System.Windows.MessageBoxButton.YesNo);
                    if (mResult == MessageBoxResult.No)
                    {
                        System.Windows.MessageBox.Show("Zip export aborted.", "Info");
                        return;
                    }
                }

                // Counts the one frame once it is saved, for the progress text and bar.
                int countFile = 0;
                // StopProcess is reset here so a stop left over from an earlier run does not skip
                // this export.
                mainWindow.IsProcessRunning = true;
                mainWindow.StopProcess = false;
                busy.IsIndeterminate = false;
                busy.IsBusy = true;
                // Controls are read on the UI thread only.
                string password = txt_password.Password;

                System.Threading.Tasks.Task.Run(() =>
                {
                    if (!Directory.Exists(tempFolder))
                    {
                        Directory.CreateDirectory(tempFolder);
                    }

                    try
                    {
                        // FrameByteMedia is decoded as an image by System.Drawing and saved as a
                        // JPEG under the temp folder. If this throws, countFile stays 0 and the
                        // archive step is skipped.
                        System.Drawing.Image.FromStream(new MemoryStream(selectedObjectFrame.FrameByteMedia)).Save(tempFolder + "/" + new FunctionExport().PrepareFileName(selectedObjectFrame.FileName) + ".jpg");
                        countFile++;
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // With one file the text reads "Copied 1/1 file(s)..." and
                            // ProgressValue is 100 * 1 / 1 = 100.
                            busy.BusyContent = "Copied " + countFile.ToString() + "/" + 1.ToString() + " file(s)...\nDouble click to stop process.";
                            busy.ProgressValue = 100 * countFile / 1;
                        }));

                        // A stop requested while the frame was being written clears the running
                        // flag at once. The branch below then skips the archive.
                        if (mainWindow.StopProcess)
                        {
                            mainWindow.IsProcessRunning = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error");
                    }

                    bool isSaved = false;
                    // StopProcess is read without a lock from the worker while the UI thread sets
                    // it on double-click. A frame that could not be written is not archived.
                    if (!mainWindow.StopProcess && countFile == 1)
                    {
                        // This method does not check StopProcess again after this point, so a
                        // double-click from here on does not stop the archive.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Saving " + tempFolder + ".7z in progress...\nDepending of the archive size this can take a while...";
                        }));
                        try
                        {
                            new FunctionExport().ExportZip(tempFolder, filePathExport, password);
                            isSaved = true;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Error");
                        }
                    }

                    // IsProcessRunning is cleared before Close so that Window_Closing does not
                    // cancel the close.
                    if (isSaved)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {                            
                            mainWindow.IsProcessRunning = false;
                            busy.IsBusy = false;
                            busy.IsIndeterminate = false;
                            busy.BusyContent = "";
                            MessageBox.Show("Archive \"" + fileNameZip + "\" successfully saved.", "Info");
                            Close();
                        }));
                    }
                    else
                    {
                        // On a stop or an error the temp folder is removed here; on success
                        // ExportZip removes it.
                        mainWindow.CONVERT.DeleteFilesAndFoldersRecursively(tempFolder);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // After a stop or error the window stays open. With the flag cleared
                            // it can be closed, or the export can be tried again.
                            mainWindow.IsProcessRunning = false;
                            busy.IsBusy = false;
                            busy.IsIndeterminate = false;
                            busy.BusyContent = "";
                            MessageBox.Show("Archive "+ fileNameZip + " was canceled", "Info");
                        }));
                    }
                });
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Validate();
        }

        private void Validate()
        {
            // The same checks as the password dialog. On success the export starts with the
            // confirmed password.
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

        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only sets the flag. The worker task reads it at its checkpoints.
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
            // Both Back and the window's own close are refused while the export task runs.
            if(mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
                return;
            }
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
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
            // Gives the password box keyboard focus when it loads.
            System.Windows.Input.Keyboard.Focus(sender as System.Windows.Controls.PasswordBox);
        }
    }
}
