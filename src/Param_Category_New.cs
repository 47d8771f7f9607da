/*
 * Creates a new category, blurring the main window while open and closing on Escape or Back. Save
 * builds a fresh object with a new GUID, the typed name, the current user as creator and the
 * creation time in whole seconds since 1970, then sends it to the web service insert. Only an "OK"
 * reply closes the window; any other reply is shown as an error.
 */
using RaldeDex.RaldeDexWS_IIS;
using System.Windows;
namespace RaldeDex
{
    public partial class Param_Category_New : Window
    {
        MainWindow mainWindow;
        public Param_Category_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            // blur main window
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // subscribe to keyboard event
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        #region BUTTON
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            ObjectOsintCategory newObject = new ObjectOsintCategory();
            newObject.Name = txt_name.Text;
            newObject.Guid = System.Guid.NewGuid().ToString();
            newObject.UserCreated = mainWindow.ObjectUser.Username;
            newObject.DateCreated = ((int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Empty modifier fields mark a record that was never edited, which the edit dialog
            // relies on to skip filling the modified-date label.
            newObject.UserModified = "";
            newObject.DateModified = "";

            string result = mainWindow.webServiceOsint.Osint_ParamCategoryInsert(newObject);
            if (result == "OK")
                Close();
            else
                MessageBox.Show(result, "Error");
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region WINDOW
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }
        #endregion

        #region KEY_EVENTS
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
                Close();
        }
        #endregion
    }
}
