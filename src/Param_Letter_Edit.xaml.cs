/*
 * Edits or deletes one letter entry from the list page while the main window is blurred. The
 * constructor fills the name box and the user and date labels, turning stored second counts into
 * readable dates. Save writes the name, the current user and the current time into the entry, then
 * sends it to Osint_ParamLetterUpdate. Delete asks first, then sends it to
 * Osint_ParamLetterDelete. An "OK" reply closes the window; any other reply is shown and the
 * window stays open. Window_Closing clears the blur on every close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Letter_Edit.xaml
    /// </summary>
    public partial class Param_Letter_Edit : Window
    {
        MainWindow mainWindow;

        ObjectOsintLetter SelectedObject;

        /// <summary>
        /// The row from the list is edited in place, so changed fields stay on it even when the
        /// update fails.
        /// </summary>
        public Param_Letter_Edit(ObjectOsintLetter _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new BlurEffect();

            // PreviewKeyDown reaches the window before the name box, so Esc closes it from any
            // control.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            txt_name.Text = SelectedObject.Name;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // Stored dates are seconds since 1970, shown as UTC.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // DateCreated must parse as a number; for example "3600" gives 1 January 1970, 01:00
            // UTC.
            DateTime dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = dateCreated.ToShortDateString() + " " + dateCreated.ToShortTimeString();

            // An empty DateModified means the entry was never edited.
            if (SelectedObject.DateModified != "")
            {
                DateTime dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                // Left as the XAML set it when DateModified is empty.
                lblDateModified.Content = dateModified.ToShortDateString() + " " + dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Whole seconds from the 1970 start to local now; the int cast drops any fraction, so
            // 59.9 seconds gives "59".
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            string result = mainWindow.webServiceOsint.Osint_ParamLetterUpdate(SelectedObject);
            if (result == "OK")
            {
                Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // Choosing No changes nothing and keeps the window open.
            MessageBoxResult messageBoxResult = MessageBox.Show("Are you sure you want to DELETE letter?", "Delete confirmation", MessageBoxButton.YesNo);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                // Sends the entry object itself, with any fields a failed save already wrote into
                // it.
                string result = mainWindow.webServiceOsint.Osint_ParamLetterDelete(SelectedObject);
                if (result == "OK")
                {
                    Close();
                }
                else
                {
                    MessageBox.Show(result, "Error");
                }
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
