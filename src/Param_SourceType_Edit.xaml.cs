/*
 * Modal window that edits one source type passed in by the caller. The constructor blurs the main
 * window, fills the name, user and date labels from the object, and selects the combo item
 * matching its ViewType. Save writes the name, view type, modifying user and timestamp onto that
 * same object and sends it to the update service call. Delete, after a Yes confirmation, sends it
 * to the delete call instead. The window closes only when the service returns "OK", and
 * Window_Closing removes the blur.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Emgu.CV.CvEnum;
using RaldeDex.RaldeDexWS_IIS;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
    public partial class Param_SourceType_Edit : Window
    {
        /// <summary>
        /// Source of both the web service client and the logged-in user recorded as UserModified.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// The object being edited. Save assigns its fields before calling the service, so they
        /// stay changed even when the update does not return "OK".
        /// </summary>
        ObjectOsintSourceType SelectedObject;

        public Param_SourceType_Edit(ObjectOsintSourceType _selectedObject)
        {
            this.SelectedObject = _selectedObject;

            this.mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();

            // The blur stays on the main window until Window_Closing sets its Effect back to null.
            this.mainWindow.Effect = new BlurEffect();

            // PreviewKeyDown tunnels from the window down, so Escape reaches HandleEsc even while
            // the text box or combo has focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            txt_name.Text = this.SelectedObject.Name;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            //VIEW TYPE
            if (SelectedObject.ViewType == "Ad") cbViewType.SelectedIndex = 0;
            else if (SelectedObject.ViewType == "Article") cbViewType.SelectedIndex = 1;
            else if (SelectedObject.ViewType == "Profile") cbViewType.SelectedIndex = 2;
            else if (SelectedObject.ViewType == "Phone") cbViewType.SelectedIndex = 3;
            // Writes the shown item's tag back, so the object holds what the combo displays. When
            // no case above matched, SelectedItem is null and the stored value is kept.
            if (cbViewType.SelectedItem is ComboBoxItem shownViewType) SelectedObject.ViewType = shownViewType.Tag.ToString();

            // DateCreated and DateModified hold seconds since the Unix epoch as strings, so
            // "86400" becomes one day after the epoch, 00:00 UTC. double.Parse throws if
            // DateCreated is empty or not numeric.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = dateCreated.ToShortDateString() + " " + dateCreated.ToShortTimeString();

            // Records inserted by the new dialog carry an empty DateModified, and this check keeps
            // them from being parsed; the label is left as declared.
            if (SelectedObject.DateModified != "")
            {
                DateTime dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = dateModified.ToShortDateString() + " " + dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            // If no combo item is selected, the null-conditional and ?? keep the stored view type
            // instead of dereferencing null.
            SelectedObject.ViewType = (cbViewType.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? SelectedObject.ViewType;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Whole seconds since the epoch, truncated by the int cast, in the same string form
            // the constructor parses.
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            string Result = mainWindow.webServiceOsint.Osint_ParamSourceTypeUpdate(SelectedObject);
            // Only the exact string "OK" counts as success; any other reply is shown as the error
            // text and the dialog stays open for another try.
            if (Result == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(Result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // Only a Yes answer reaches the service. No, or closing the box, leaves the record
            // untouched and the dialog open.
            MessageBoxResult messageBoxResult = MessageBox.Show("Are you sure you want to DELETE source type?", "Delete confirmation", System.Windows.MessageBoxButton.YesNo);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                string Result = mainWindow.webServiceOsint.Osint_ParamSourceTypeDelete(SelectedObject);
                if (Result == "OK")
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(Result, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close path, whether Save, Delete, Back or Escape, so the main window
            // never stays blurred.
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
