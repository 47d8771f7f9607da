/*
 * Creates a new media set from a name and description while the main window is blurred. Save
 * generates a Guid and inserts a set with fixed paging and order defaults and the current user as
 * creator. It handles the returned status string the same way the edit window does. On "OK" it
 * sets IsSaved and closes, leaving the new Guid in SavedGuid.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class DM_New : Window
    {
        public MainWindow mainWindow;
        public bool IsSaved = false;
        /// <summary>
        /// Assigned before the insert, so after a failed insert it still holds the Guid that was
        /// tried; it only names a stored set when IsSaved is true.
        /// </summary>
        public string SavedGuid = "";

        public DM_New()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();
            txt_name.Focus();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Save()
        {
            // Only an exactly empty name is rejected before the insert.
            if (txt_name.Text == "")
            {
                MessageBox.Show("Please provide media set name!", "Error");
                return;
            }

            // Each Save attempt generates a new Guid, including a retry after a "UNIQUE" result.
            SavedGuid = Guid.NewGuid().ToString();

            // New sets start with 25 items per page, ordered by file_date_imported descending.
            // DateCreated is the whole number of seconds since the Unix epoch, counted from local
            // DateTime.Now and truncated to Int32; for example, 90.7 seconds past the epoch gives
            // "90".
            string result = mainWindow.dbLocal.dbDataManagement.Insert(new RaldeDexWS_IIS.ObjectDataSet()
                                                                       {
                                                                           GuidDataSet = SavedGuid,
                                                                           Name = txt_name.Text,
                                                                           Description = txt_description.Text,
                                                                           UserCreatedGuid = mainWindow.ObjectUser.Guid,
                                                                           UserCreatedUsername = mainWindow.ObjectUser.Username,
                                                                           PageSize = "25",
                                                                           OrderBy = "file_date_imported",
                                                                           OrderDirection = "DESC",
                                                                           DateCreated = ((Int32)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString()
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

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes the blur on every close path: Save, Back, Esc or the title bar.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Enter in the name box calls the same Save as the ribbon button.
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
