/*
 * Edits or deletes one country record through the main window's web service. The constructor keeps
 * the record, blurs the main window, hooks Escape and fills the form, turning stored epoch-second
 * strings into short date and time text. Save writes the name, modifier and timestamp onto the
 * record before calling update, while Delete asks for confirmation first. Both close the window
 * only when the service answers exactly "OK" and otherwise show its reply. Closing removes the
 * blur.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;
using System.ComponentModel;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows.Controls;

using System.Data.Sql;
using System.Data.SqlClient;

namespace RaldeDex
{
    public partial class Param_Country_Edit : Window
    {
        private MainWindow mainWindow;
        private RaldeDexWS_IIS.ObjectOsintCountry SelectedObject;

        public Param_Country_Edit(RaldeDexWS_IIS.ObjectOsintCountry _selectedObject)
        {
            SelectedObject = _selectedObject;

            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            this.mainWindow.Effect = new BlurEffect();
            // PreviewKeyDown tunnels down from the window, so Escape closes the dialog even while
            // the text box has focus.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            txt_name.Text = SelectedObject.Name;

            //INFORMATION
            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // Stored dates are seconds since the Unix epoch. The epoch is marked UTC and no
            // conversion follows, so "86400" is shown as one day after the epoch in UTC.
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Double.Parse throws on an empty or non-numeric string, so every record reaching this
            // window needs a numeric DateCreated.
            DateTime _DateCreated = start.AddSeconds(Double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = _DateCreated.ToShortDateString() + " " + _DateCreated.ToShortTimeString();

            // The New window stores an empty DateModified, so a record that was never edited skips
            // this label.
            if (SelectedObject.DateModified != "")
            {
                DateTime _DateModified = start.AddSeconds(Double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = _DateModified.ToShortDateString() + " " + _DateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;

            // The signed-in user's name on the main window becomes the modifier.
            SelectedObject.UserModified = this.mainWindow.ObjectUser.Username;
            // Whole seconds since the epoch, measured from the local clock; the int cast drops the
            // fraction, so 90.9 seconds is stored as "90".
            SelectedObject.DateModified = ((int)((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds)).ToString();
            // The fields are already written onto SelectedObject, so the caller's instance holds
            // them even if the service rejects the update.
            string result = this.mainWindow.webServiceOsint.Osint_ParamCountryUpdate(SelectedObject);
            if (result == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // Only a Yes answer reaches the service; No leaves the window open.
            MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE country?", "Delete confirmation", System.Windows.MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string result2 = this.mainWindow.webServiceOsint.Osint_ParamCountryDelete(SelectedObject);
                if (result2 == "OK")
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(result2, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.mainWindow.Effect = null;
        }
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }
    }
}
