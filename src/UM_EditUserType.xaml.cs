/*
 * Edits one user type: its name, its description and five permission flags that the web service
 * carries as strings. The constructor turns each flag string into a checkbox state with
 * bool.Parse. Save turns the states back into strings with bool.ToString and sends an update that
 * keeps the original Guid. Delete asks Yes/No and then sends the original object. Success is the
 * exact reply "OK", which sets IsSaved and closes the window; any other reply is shown as the
 * error. Window_Closing removes the main window's blur.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    public partial class UM_EditUserType : Window
    {
        public MainWindow mainWindow;

        private ObjectUserType SelectedObjectUserType;

        public bool IsSaved = false;
        public UM_EditUserType(ObjectUserType _objectUserType)
        {
            SelectedObjectUserType = _objectUserType; 

            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();

            txt_name.Text = SelectedObjectUserType.Name;
            txt_description.Text = SelectedObjectUserType.Description;
            // bool.Parse accepts only "True" or "False", in any letter case and with surrounding
            // spaces allowed. Any other string, or null, throws here, so the constructor fails and
            // the window is never shown.
            cbMediaManagement.IsChecked = bool.Parse(SelectedObjectUserType.Is_data);
            cbTargetManagement.IsChecked = bool.Parse(SelectedObjectUserType.Is_target);
            cbProjectManagement.IsChecked = bool.Parse(SelectedObjectUserType.Is_project);
            cbVisualIntelligence.IsChecked = bool.Parse(SelectedObjectUserType.Is_visual_intelligence);
            cbUserManagement.IsChecked = bool.Parse(SelectedObjectUserType.Is_user);

            txt_name.Focus();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        } 

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete user type?", "Delete confirmation", MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                string resultString = mainWindow.webService.UserType_Delete(SelectedObjectUserType);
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
            // Only an empty name blocks saving; spaces alone still go to the service.
            if (txt_name.Text == "")
            {
                MessageBox.Show("Type name is missing.", "Error");
            }
            else
            {
                ObjectUserType objectUserType = new ObjectUserType();
                objectUserType.Guid = SelectedObjectUserType.Guid;
                objectUserType.Name = txt_name.Text;
                objectUserType.Description = txt_description.Text;
                // bool.ToString gives "True" or "False", the same form the constructor's
                // bool.Parse reads back.
                objectUserType.Is_data = cbMediaManagement.IsChecked.Value.ToString();
                objectUserType.Is_target = cbTargetManagement.IsChecked.Value.ToString();
                objectUserType.Is_project = cbProjectManagement.IsChecked.Value.ToString();
                objectUserType.Is_visual_intelligence = cbVisualIntelligence.IsChecked.Value.ToString();
                // This flag has no checkbox here and is sent as "False" on every save, whatever
                // value the loaded type had.
                objectUserType.Is_visual_analysis = "False";
                objectUserType.Is_user = cbUserManagement.IsChecked.Value.ToString();
                string result = mainWindow.webService.UserType_Update(objectUserType);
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
