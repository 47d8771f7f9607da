/*
 * Edits one category object. The constructor blurs the main window, makes Escape close the dialog,
 * and fills the name, user and date labels from the object. Save writes the typed name, the
 * current user and a seconds-since-1970 timestamp back into that object and sends it to the web
 * service update. Delete asks for confirmation first and then calls the service delete. Any reply
 * other than "OK" is shown in an error box and the window stays open, and every way of closing
 * removes the blur.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Windows;
namespace RaldeDex
{
    public partial class Param_Category_Edit : Window
    {
        MainWindow mainWindow;
        /// <summary>
        /// This is the caller's own instance, and Save changes its fields in place before the
        /// update call, so the caller sees the edits even when the service does not answer "OK".
        /// </summary>
        ObjectOsintCategory SelectedObject;

        public Param_Category_Edit(ObjectOsintCategory _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            // blur MainWindow
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // subscribe to keyboard event
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            #region FILL_CONTROLS
            txt_name.Text = SelectedObject.Name;
            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;
            // Stored dates are strings of whole seconds since this UTC epoch; for example, "86400"
            // becomes 2 Jan 1970 00:00 UTC, shown in the current culture's short date and time
            // formats.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime selectedDateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = selectedDateCreated.ToShortDateString() + " " + selectedDateCreated.ToShortTimeString();
            // An empty DateModified marks a category that was never edited, so the label keeps its
            // default content instead of parsing an empty string.
            if (SelectedObject.DateModified != "")
            {
                DateTime selectedDateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = selectedDateModified.ToShortDateString() + " " + selectedDateModified.ToShortTimeString();
            }
            #endregion
        }

        #region BUTTON
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            SelectedObject.DateModified = ((int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds).ToString();
            string result = mainWindow.webServiceOsint.Osint_ParamCategoryUpdate(SelectedObject);
            if (result == "OK")
            {
                Close();
            }
            else
                MessageBox.Show(result, "Error");
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE category?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string resultText = mainWindow.webServiceOsint.Osint_ParamCategoryDelete(SelectedObject);
                if (resultText == "OK")
                {
                    Close();
                }
                else
                    MessageBox.Show(resultText, "Error");
            }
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
