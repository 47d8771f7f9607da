/*
 * Edits one location and manages the rules attached to it, in a window that blurs the main window
 * while open. The constructor fills the text boxes and the created/modified labels from the passed
 * object and loads its rules into the grid. Save writes the text boxes back onto that same object
 * and sends it to the web service, and Delete removes it after a confirmation. Rules are opened by
 * double-click or added with the New button, and the grid reloads when those dialogs return false;
 * Window_Closing removes the blur.
 */
using RaldeDex.RaldeDexWS_IIS;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Location_Edit.xaml
    /// </summary>
    public partial class Param_Location_Edit : Window
    {
        MainWindow mainWindow;

        ObjectOsintLocation SelectedObject;
        ObjectOsintLocationRule SelectedObjectRule;

        public Param_Location_Edit(ObjectOsintLocation _selectedObject)
        {
            // The object is kept by reference and changed in place by Save, so the caller's
            // instance holds the edited values even when the update fails.
            SelectedObject = _selectedObject;

            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // Inside this class Show resolves to the private method below, which loads the rule
            // grid; it does not display the window, so the caller still has to show it.
            Show();


            txt_name.Text = SelectedObject.Name;
            txt_code.Text = SelectedObject.Code;
            txt_country.Text = SelectedObject.Country;
            txt_latitude.Text = SelectedObject.Latitude;
            txt_longitude.Text = SelectedObject.Longitude;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // DateCreated and DateModified hold Unix seconds as strings; adding them to the UTC
            // epoch turns "86400" into 1970-01-02 00:00, displayed without conversion to local
            // time. double.Parse throws on an empty or non-numeric DateCreated.
            DateTime dt = new DateTime(1970, 01, 01, 0, 0, 0, 0, System.DateTimeKind.Utc);
            DateTime date1 = (dt.AddSeconds(double.Parse(SelectedObject.DateCreated)));
            lblDateCreated.Content = date1.ToShortDateString() + " " + date1.ToShortTimeString();

            // A new location stores an empty DateModified, so the modified-date label stays unset
            // until the first save.
            if (SelectedObject.DateModified != "")
            {
                DateTime date2 = (dt.AddSeconds(double.Parse(SelectedObject.DateModified)));
                lblDateModified.Content = date2.ToShortDateString() + " " + date2.ToShortTimeString();
            }

        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            SelectedObject.Code = txt_code.Text;
            SelectedObject.Country = txt_country.Text;
            SelectedObject.Latitude = txt_latitude.Text;
            SelectedObject.Longitude = txt_longitude.Text;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Seconds from 1970-01-01 to the local clock time, truncated to int; for example,
            // 1970-01-01 01:00:30 gives "3630".
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            String error = mainWindow.webServiceOsint.Osint_ParamLocationUpdate(SelectedObject);

            // The service signals success with the exact string "OK"; any other reply is shown as
            // the error text and the window stays open.
            if (error == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(error, "Error");
            }
        }

        private void Show()
        {
            // Fetches the rules for this location by its Guid on the UI thread, so the window
            // waits while the web service answers.
            ObjectOsintLocationRule[] List = mainWindow.webServiceOsint.Osint_ParamLocationRuleSelectByLocation(SelectedObject.Guid);

            radGridView.ItemsSource = List;
            lblHeader.Content = "Rules (" + List.Length + ")";
 
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult MsgResult = MessageBox.Show("Are you sure you want to DELETE location?", "Delete confirmation", MessageBoxButton.YesNo);
            if (MsgResult == MessageBoxResult.Yes)
            {
                String error = mainWindow.webServiceOsint.Osint_ParamLocationDelete(SelectedObject);

                if (error == "OK")
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(error, "Error");
                }
            }

        }

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedObjectRule = radGridView.SelectedItem as ObjectOsintLocationRule;
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedObjectRule == null) return;
            Param_LocationRule_Edit win = new Param_LocationRule_Edit(SelectedObjectRule);
            // Closing the rule dialog without setting DialogResult makes ShowDialog return false,
            // which is the case that reloads the rules.
            bool? res = win.ShowDialog();

            if (res == false)
            {
                Show();
            }
        }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clearing the brush hides the border the grid draws around the current cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_LocationRule_New win = new Param_LocationRule_New(SelectedObject);
            bool? res = win.ShowDialog();
            if (res == false)
            {
                Show();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {

            // Hooked to PreviewKeyDown, so Esc reaches this handler before the focused control and
            // closes the window from any field.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

    }
}
