/*
 * Modal window that edits one tag type passed in by the caller. The constructor blurs the main
 * window, fills the name box and the creator and modifier labels, and turns the stored
 * epoch-second strings into date labels. Save writes the new name, the current user and a fresh
 * modification time onto the same object and sends it to the update service call. Delete confirms
 * first and then sends the object to the delete call. Either call closes the window only when it
 * returns "OK".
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
    public partial class Param_TagType_Edit : Window
    {
        /// <summary>
        /// Supplies the web service client and the user name that Save records.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// The edited record. Save changes it in place before the update call, so the changes stay
        /// on it even when the call fails.
        /// </summary>
        ObjectOsintTagType SelectedObject;

        public Param_TagType_Edit(ObjectOsintTagType _selectedObject)
        {
            this.SelectedObject = _selectedObject;

            this.mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();

            // This blur is removed in Window_Closing, whichever way the window closes.
            this.mainWindow.Effect = new BlurEffect();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            txt_name.Text = this.SelectedObject.Name;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // The timestamps are Unix seconds in string form. For example, "3600" becomes 01:00
            // UTC on the epoch day, shown without conversion to local time.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = dateCreated.ToShortDateString() + " " + dateCreated.ToShortTimeString();

            // An empty DateModified, which the new dialog sets, is not parsed, and its label keeps
            // its declared content.
            if (SelectedObject.DateModified != "")
            {
                DateTime dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = dateModified.ToShortDateString() + " " + dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Truncated to whole seconds by the int cast and stored as text, matching what the
            // constructor parses.
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            string Result = mainWindow.webServiceOsint.Osint_ParamTagTypeUpdate(SelectedObject);
            // Success is the literal reply "OK"; anything else is shown to the user, and the
            // dialog stays open.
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
            // The delete call is made only after an explicit Yes.
            MessageBoxResult messageBoxResult = MessageBox.Show("Are you sure you want to DELETE tag type?", "Delete confirmation", System.Windows.MessageBoxButton.YesNo);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                string Result = mainWindow.webServiceOsint.Osint_ParamTagTypeDelete(SelectedObject);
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
            // Clears the blur set in the constructor.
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
