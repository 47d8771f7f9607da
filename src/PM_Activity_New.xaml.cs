/*
 * Collects a description for a new activity in the given project set and inserts it through the
 * local project-management store, blurring the main window while the window is open. Save rejects
 * an empty description. It then builds the activity with a fresh GUID, the current user and a
 * creation time in seconds. The window closes only when the insert answers "OK". IsSaved records
 * that success so the calling list knows whether to reload.
 */
using System;
using System.Windows;
using System.ComponentModel;
using RaldeDex.RaldeDexWS_IIS;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RaldeDex
{
    public partial class PM_Activity_New : Window
    {
        public MainWindow mainWindow;

        private ObjectProjectSet SelectedProjectSet;

        /// <summary>
        /// Set only when the insert answers "OK"; the list window reloads only then.
        /// </summary>
        public bool IsSaved = false;

        public PM_Activity_New(ObjectProjectSet _SelectedProjectSet)
        {
            SelectedProjectSet = _SelectedProjectSet;

            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();

            // Puts the caret in the description box so the user can start typing at once.
            txt_description.Focus();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the exact empty string is rejected; text made only of whitespace passes.
                if (txt_description.Text == "")
                {
                    MessageBox.Show("Please provide description!", "Error");
                }
                else
                {
                    // DateCreated holds the whole seconds from 1970-01-01 to local DateTime.Now,
                    // truncated by the int cast and stored as text; for example, 1970-01-02
                    // 00:00:30 gives "86430".
                    string Result = mainWindow.dbLocal.dbProjectManagement.InsertActivity(new ObjectProjectActivity
                    {
                        GuidProject = SelectedProjectSet.GuidProjectSet,
                        UserCreatedGuid = mainWindow.ObjectUser.Guid,
                        UserCreatedUsername = mainWindow.ObjectUser.Username,
                        DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                        Description = txt_description.Text,
                        Guid = Guid.NewGuid().ToString()
                    });

                    // Any answer other than "OK" keeps the window open and shows a message.
                    if (Result == "OK")
                    {
                        // Set before Close so the value is already in place when ShowDialog
                        // returns in the caller.
                        IsSaved = true;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Activity could not be saved!", "Error");
                    }
                }
            }
            catch
            {
                // On any exception the window stays open with a message, leaving IsSaved false.
                MessageBox.Show("Activity could not be saved!", "Error");
            }
        }



        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Removes the blur set in the constructor.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
