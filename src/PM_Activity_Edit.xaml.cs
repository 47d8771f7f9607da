/*
 * Edits or deletes one project activity while the main window is blurred. Save sends
 * UpdateActivity a new activity that copies the loaded one with only the typed description. Delete
 * asks first, then sends the loaded activity to DeleteActivity. An "OK" reply sets IsSaved and
 * closes the window, so a caller can read IsSaved afterwards to know whether anything changed. Any
 * other reply is shown and the window stays open; Window_Closing removes the blur on every close.
 */
using System.Windows;
using System.ComponentModel;
using RaldeDex.RaldeDexWS_IIS;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class PM_Activity_Edit : Window
    {
        public MainWindow mainWindow;

        /// <summary>
        /// Kept as passed in and never changed here; save copies its fields into a new object.
        /// </summary>
        private ObjectProjectActivity SelectedActivity;

        /// <summary>
        /// Set when the save or the delete answers "OK".
        /// </summary>
        public bool IsSaved = false;

        public PM_Activity_Edit(ObjectProjectActivity _SelectedActivity)
        {
            SelectedActivity = _SelectedActivity;

            // Application.Current.MainWindow must be a MainWindow, or the cast throws.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Window_Closing clears the effect on every close.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // Must run before the controls below are filled, since it creates them.
            InitializeComponent();

            lbl_userCreated.Content = SelectedActivity.UserCreatedUsername;
            txt_description.Text = SelectedActivity.Description;
            txt_description.Focus();

            // PreviewKeyDown tunnels from the window down, so Esc closes it even while the text
            // box has focus.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // Same rule as a new activity: only a fully empty description is refused.
            if (txt_description.Text == "")
            {
                MessageBox.Show("Please provide description!", "Error");
                return;
            }

            // Only the description changes; guid, project, author and date stay as loaded.
            string Result = mainWindow.dbLocal.dbProjectManagement.UpdateActivity(new ObjectProjectActivity
            {
                Guid = SelectedActivity.Guid,
                GuidProject = SelectedActivity.GuidProject,
                UserCreatedGuid = SelectedActivity.UserCreatedGuid,
                UserCreatedUsername = SelectedActivity.UserCreatedUsername,
                DateCreated = SelectedActivity.DateCreated,
                Description = txt_description.Text
            });

            // Any reply but exactly "OK" is taken as an error text to show.
            if (Result == "OK")
            {
                IsSaved = true;
                Close();
            }
            else
            {
                MessageBox.Show(Result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult mBox = MessageBox.Show("Are you sure you want to delete this activity?", "Delete confirmation", MessageBoxButton.YesNo);
            if (mBox == MessageBoxResult.Yes)
            {
                // Sends the activity as loaded, so a description typed but not saved plays no part
                // in the delete.
                string Result = mainWindow.dbLocal.dbProjectManagement.DeleteActivity(SelectedActivity);
                if (Result == "OK")
                {
                    IsSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(Result, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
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
