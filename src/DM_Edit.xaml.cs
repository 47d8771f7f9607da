/*
 * Edits the name and description of an existing media set and lets the user delete or empty it,
 * with the main window blurred underneath. The constructor copies the passed set into the form.
 * Save sends the main window's data-management object a new ObjectDataSet made from the text boxes
 * plus the set's unchanged Guid and paging and order settings, then acts on the returned status
 * string. Delete and Empty run their database call on a worker task and hop back to the UI thread
 * to clear the busy indicator. IsRunning is shared by those handlers, Back and Window_Closing, and
 * blocks closing while a call is in flight.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class DM_Edit : Window
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor and used for its blur
        /// effect and its dbLocal data-management object.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Its Guid, OrderBy, PageSize and OrderDirection are carried into the update unchanged; a
        /// successful delete sets it to null.
        /// </summary>
        public RaldeDexWS_IIS.ObjectDataSet SelectedDataSet;
        public bool IsSaved = false;
        /// <summary>
        /// True from the start of a Delete or Empty call until its UI-thread callback runs; while
        /// true, Back and Window_Closing refuse to close.
        /// </summary>
        public bool IsRunning = false;

        public DM_Edit(RaldeDexWS_IIS.ObjectDataSet _SelectedDataSet)
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // Window_Closing removes the blur only when the close is allowed to go ahead.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            SelectedDataSet = _SelectedDataSet;

            InitializeComponent();

            txt_name.Text = SelectedDataSet.Name;
            txt_description.Text = SelectedDataSet.Description;
            lbl_dateCreated.Content = SelectedDataSet.DateCreated;
            lbl_userCreated.Content = SelectedDataSet.UserCreatedUsername;
            txt_name.Focus();

            // Esc's Close still passes through Window_Closing, so Esc cannot close the window
            // while IsRunning is true.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// "OK" marks the set saved and closes, "UNIQUE" means another set already has the name,
        /// and any other result is shown to the user as the error text.
        /// </summary>
        public void Save()
        {
            // Only an exactly empty name is rejected; a name made of spaces goes through to the
            // update.
            if (txt_name.Text == "")
            {
                MessageBox.Show("Please provide media set name.", "Error");
                return;
            }

            // A new object is sent instead of SelectedDataSet, so only name and description take
            // edited values; fields not listed here, such as DateCreated, are not set on it.
            string result = mainWindow.dbLocal.dbDataManagement.Update(new RaldeDexWS_IIS.ObjectDataSet()
                                                                       {
                                                                           Name = txt_name.Text,
                                                                           Description = txt_description.Text,
                                                                           GuidDataSet = SelectedDataSet.GuidDataSet,
                                                                           OrderBy = SelectedDataSet.OrderBy,
                                                                           PageSize = SelectedDataSet.PageSize,
                                                                           OrderDirection = SelectedDataSet.OrderDirection
                                                                       });
            if (result == "OK")
            {
                IsSaved = true;
                Close();
            }
            else if (result == "UNIQUE")
            {
                MessageBox.Show("Media set with this name already exists.", "Error");
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // These two fixed Guid values are treated as system sets and refused before any
            // confirmation is asked.
            if (SelectedDataSet.GuidDataSet == "0-0-0-0-1" || SelectedDataSet.GuidDataSet == "0-0-0-0-2")
            {
                MessageBox.Show("System media set cannot be deleted", "Warning");
                return;
            }


            MessageBoxResult mBox = MessageBox.Show("Are you sure you want to delete media set \"" + SelectedDataSet.Name + "\"?", "Delete confirmation", MessageBoxButton.YesNo);
            if (mBox == MessageBoxResult.Yes)
            {
                // IsRunning is raised before the task starts, so a close attempt is blocked for
                // the whole call.
                IsRunning = true;
                busy.IsIndeterminate = true;
                busy.IsBusy = true;
                busy.BusyContent = "Processing...";
                
                // The delete runs off the UI thread so the busy indicator can animate; every
                // control access inside goes through Dispatcher.Invoke.
                Task.Run(() =>
                {
                    if (mainWindow.dbLocal.dbDataManagement.Delete(SelectedDataSet))
                    {
                        SelectedDataSet = null;
                        IsSaved = true;
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            // IsRunning must be reset before Close, or Window_Closing would cancel
                            // the close and show the still-running message.
                            IsRunning = false;
                            busy.IsBusy = false;
                            this.Close();
                        });
                    }
                    else
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            IsRunning = false;
                            busy.IsBusy = false;
                            MessageBox.Show("Media set could not be deleted.", "Error");
                        });
                    }
                });
            }
        }

        private void RadRibbonButton_Click_Empty(object sender, RoutedEventArgs e)
        {
            // Unlike delete, emptying has no system-set check, so the two fixed sets can be
            // emptied.
            MessageBoxResult mBox = MessageBox.Show("Are you sure you want to empty media set \"" + SelectedDataSet.Name + "\"?", "Empty Confirmation", MessageBoxButton.YesNo);
            if (mBox == MessageBoxResult.Yes)
            {
                IsRunning = true;
                busy.IsIndeterminate = true;
                busy.IsBusy = true;
                busy.BusyContent = "Processing...";

                Task.Run(() =>
                {
                    // On success the window closes as for delete, but SelectedDataSet is kept
                    // because the set itself still exists.
                    if (mainWindow.dbLocal.dbDataManagement.Empty(SelectedDataSet))
                    {
                        IsSaved = true;
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            IsRunning = false;
                            busy.IsBusy = false;
                            this.Close();
                        });
                    }
                    else
                    {
                        System.Windows.Application.Current.Dispatcher.Invoke(() =>
                        {
                            IsRunning = false;
                            busy.IsBusy = false;
                            MessageBox.Show("Media set could not be emptied.", "Error");
                        });
                    }
                });
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            if (!IsRunning)
                Close();
            else
            {
                MessageBox.Show("Window cannot be closed. Process is still running.", "Info");
            }
        }

        /// <summary>
        /// Runs on every close path: Save, Delete, Empty, Back, Esc and the title-bar button.
        /// Cancelling keeps the window and leaves the main window blurred.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsRunning)
            {
                MessageBox.Show("Window cannot be closed. Process is still running.", "Info");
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

        /// <summary>
        /// Return in the name box calls the same Save as the ribbon button.
        /// </summary>
        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Save();
            }
        }
    }
}
