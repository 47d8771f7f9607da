/*
 * Modal window that creates one source type from a name and a view type picked in the combo box.
 * The constructor blurs the main window and hooks Escape to close it. Save builds a new object
 * with a fresh Guid, the current user and a creation timestamp in epoch seconds, then sends it to
 * the insert service call. The window closes only on an "OK" reply, and Window_Closing clears the
 * blur.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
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
    public partial class Param_SourceType_New : Window
    {
        MainWindow mainWindow;

        public Param_SourceType_New()
        {
            this.mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();

            this.mainWindow.Effect = new BlurEffect();

            // Escape is caught in the tunnelling preview phase, so it closes the window wherever
            // focus is.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            //POST OBJECTS
            ObjectOsintSourceType ObjectOsintSourceType = new ObjectOsintSourceType();
            ObjectOsintSourceType.Name = txt_name.Text;
            // A new Guid is generated on every Save, so a failed attempt followed by a retry sends
            // a different Guid.
            ObjectOsintSourceType.Guid = Guid.NewGuid().ToString();
            ObjectOsintSourceType.UserCreated = mainWindow.ObjectUser.Username;
            // Seconds since the epoch, truncated to an int and stored as text, which the edit
            // dialog parses back with double.Parse.
            ObjectOsintSourceType.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // This needs an item selected in cbViewType; with none, the as cast yields null and
            // reading Tag throws.
            ObjectOsintSourceType.ViewType = (cbViewType.SelectedItem as ComboBoxItem).Tag.ToString();
            // Empty strings mark a record that was never modified, and the edit dialog skips
            // parsing DateModified when it is "".
            ObjectOsintSourceType.UserModified = "";
            ObjectOsintSourceType.DateModified = "";

            string Result = mainWindow.webServiceOsint.Osint_ParamSourceTypeInsert(ObjectOsintSourceType);
            // Any reply other than "OK" is shown to the user, and the form stays open with its
            // input.
            if (Result == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(Result, "Error");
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

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
