/*
 * Edits or deletes one data type record, which has a name and a code, through the main window's
 * web service. The constructor keeps the record, blurs the main window, hooks Escape and fills the
 * form, turning epoch-second strings into short date and time text. Save writes the name, code,
 * modifier and timestamp onto the record and calls update, while Delete asks first. Each closes
 * only on an exact "OK" reply and otherwise shows the reply text. Closing lifts the blur.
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
    public partial class Param_DataType_Edit : Window
    {
        private MainWindow mainWindow;
        private RaldeDexWS_IIS.ObjectOsintDataType SelectedObject;

        public Param_DataType_Edit(RaldeDexWS_IIS.ObjectOsintDataType _selectedObject)
        {
            SelectedObject = _selectedObject;

            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            this.mainWindow.Effect = new BlurEffect();
            // PreviewKeyDown tunnels, so Escape closes the window even while a text box has focus.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            txt_name.Text = SelectedObject.Name;
            txt_code.Text = SelectedObject.Code;

            //INFORMATION
            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // The epoch is marked UTC and no conversion follows, so the labels show UTC times.
            DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Double.Parse throws on an empty DateCreated, which, unlike DateModified below, is
            // not checked first. Every stored record therefore needs a creation time.
            DateTime _DateCreated = start.AddSeconds(Double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = _DateCreated.ToShortDateString() + " " + _DateCreated.ToShortTimeString();

            // Records from the New window carry an empty DateModified, and the label is then left
            // unset.
            if (SelectedObject.DateModified != "")
            {
                DateTime _DateModified = start.AddSeconds(Double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = _DateModified.ToShortDateString() + " " + _DateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            SelectedObject.Code = txt_code.Text;

            SelectedObject.UserModified = this.mainWindow.ObjectUser.Username;
            // The int cast drops the fraction, so 1234.8 seconds past the epoch is stored as
            // "1234".
            SelectedObject.DateModified = ((int)((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds)).ToString();
            // The fields are already written onto SelectedObject, so the caller's instance holds
            // them even if this call fails.
            string result = this.mainWindow.webServiceOsint.Osint_ParamDataTypeUpdate(SelectedObject);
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
            MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE data type?", "Delete confirmation", System.Windows.MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string result2 = this.mainWindow.webServiceOsint.Osint_ParamDataTypeDelete(SelectedObject);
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
            // Undoes the blur set in the constructor, so the main window is sharp again after this
            // window closes.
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
