/*
 * Modal window that creates one tag type from the name typed into the form. Opening it blurs the
 * main window, and Escape, Back or a successful Save closes it, with Window_Closing clearing the
 * blur. Save fills a new object with a fresh Guid, the current user and a creation time in epoch
 * seconds. It leaves both modification fields empty and posts the object to the insert service
 * call.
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
    public partial class Param_TagType_New : Window
    {
        MainWindow mainWindow;

        public Param_TagType_New()
        {
            this.mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();

            // Blur lasts until Window_Closing resets the main window's Effect.
            this.mainWindow.Effect = new BlurEffect();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            //POST OBJECTS
            ObjectOsintTagType ObjectOsintTagType = new ObjectOsintTagType();
            ObjectOsintTagType.Name = txt_name.Text;
            // Each Save attempt draws a new Guid, so retries after a failed insert do not reuse
            // the earlier one.
            ObjectOsintTagType.Guid = Guid.NewGuid().ToString();
            ObjectOsintTagType.UserCreated = mainWindow.ObjectUser.Username;
            // Whole seconds since the epoch, as a string the edit dialog later parses with
            // double.Parse.
            ObjectOsintTagType.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Both fields are empty until the first edit; the edit dialog tests DateModified
            // against "" before parsing it.
            ObjectOsintTagType.UserModified = "";
            ObjectOsintTagType.DateModified = "";

            string Result = mainWindow.webServiceOsint.Osint_ParamTagTypeInsert(ObjectOsintTagType);
            // Only the exact reply "OK" closes the window. Any other text appears in an error box,
            // and the name stays in the form.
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
