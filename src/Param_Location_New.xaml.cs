/*
 * Collects the fields for a new location and inserts it through the web service, closing on an
 * "OK" reply and otherwise showing the returned error text. The main window is blurred while this
 * window is open and unblurred in Window_Closing. Esc and Back close without saving.
 */
using RaldeDex.RaldeDexWS_IIS;
using Newtonsoft.Json;
using System;
using System.Web;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Location_New.xaml
    /// </summary>
    public partial class Param_Location_New : Window
    {
        MainWindow mainWindow;

        public Param_Location_New()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            ObjectOsintLocation _object = new ObjectOsintLocation();
            _object.Name = txt_name.Text;
            _object.Code = txt_code.Text;
            _object.Country = txt_country.Text;
            _object.Latitude = txt_latitude.Text;
            _object.Longitude = txt_longitude.Text;
            // A fresh Guid identifies the location; the edit window later loads its rules by this
            // value.
            _object.Guid = Guid.NewGuid().ToString();
            _object.UserCreated = mainWindow.ObjectUser.Username;
            // Creation time in whole seconds since 1970-01-01 by the local clock, stored as a
            // string.
            _object.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Empty modifier fields mark a never-edited record; the edit window skips the modified
            // date while it is empty.
            _object.UserModified = "";
            _object.DateModified = "";

            String error = mainWindow.webServiceOsint.Osint_ParamLocationInsert(_object);

            if (error == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(error, "Error");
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

            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
