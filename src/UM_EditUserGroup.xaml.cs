/*
 * Edits one user group in a window that blurs the application's main window while it is open. The
 * constructor copies the group's name and description into the text boxes. Save sends an update
 * built from the edited text and the original Guid. Delete asks Yes/No and then sends the original
 * object. The web service signals success only with the exact string "OK", which sets IsSaved and
 * closes the window; any other reply is shown as the error text.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    public partial class UM_EditUserGroup : Window
    {
        public MainWindow mainWindow;

        private ObjectUserGroup SelectedObjectUserGroup;

        /// <summary>
        /// Set only after a successful update or delete, so whoever opened this window can check it
        /// afterwards to decide whether to reload.
        /// </summary>
        public bool IsSaved = false;
        public UM_EditUserGroup(ObjectUserGroup _objectUserGroup)
        {
            SelectedObjectUserGroup = _objectUserGroup; 

            // Assumes the application's main window is a MainWindow; its web service client makes
            // every server call below.
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();

            txt_name.Text = SelectedObjectUserGroup.Name;
            txt_description.Text = SelectedObjectUserGroup.Description;

            txt_name.Focus();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        } 

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete user group?", "Delete confirmation", MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                string resultString = mainWindow.webService.UserGroup_Delete(SelectedObjectUserGroup);
                if (resultString == "OK")
                {
                    IsSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(resultString, "Error");
                }
            }
        }

        private void Save()
        {
            // Only the exact empty string is rejected; a name made only of spaces still goes to
            // the service.
            if (txt_name.Text == "")
            {
                MessageBox.Show("Group name is missing.", "Error");
            }
            else
            {
                ObjectUserGroup objectUserGroup = new ObjectUserGroup();
                // A fresh object is sent instead of the edited original, so the original keeps its
                // old values if the update fails; the Guid says which group to update.
                objectUserGroup.Guid = SelectedObjectUserGroup.Guid;
                objectUserGroup.Name = txt_name.Text;
                objectUserGroup.Description = txt_description.Text;
                string result = mainWindow.webService.UserGroup_Update(objectUserGroup);
                if (result == "OK")
                {
                    IsSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(result, "Error");
                }
            }
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                Save();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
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
