/*
 * Creates a country record from a single name field and sends it to the web service's insert call.
 * The constructor blurs the main window and hooks Escape. Save builds the record and closes on an
 * exact "OK" reply, otherwise showing the reply as an error. Closing removes the blur.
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
    public partial class Param_Country_New : Window
    {
        private MainWindow mainWindow;

        public Param_Country_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            this.mainWindow.Effect = new BlurEffect();
            // PreviewKeyDown tunnels, so Escape is seen even while the name box has focus.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            RaldeDexWS_IIS.ObjectOsintCountry ObjectOsintCountry = new RaldeDexWS_IIS.ObjectOsintCountry();
            ObjectOsintCountry.Name = txt_name.Text;
            // The record key is generated here on the client as a new GUID string.
            ObjectOsintCountry.Guid = Guid.NewGuid().ToString();
            ObjectOsintCountry.UserCreated = this.mainWindow.ObjectUser.Username;
            // Creation time in whole epoch seconds from the local clock; the edit window parses it
            // back with Double.Parse.
            ObjectOsintCountry.DateCreated = ((int)((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds)).ToString();
            // Empty modifier fields mark a record that was never edited. The edit window checks
            // DateModified against an empty string before parsing it.
            ObjectOsintCountry.UserModified = "";
            ObjectOsintCountry.DateModified = "";

            // Any reply other than exactly "OK" is treated as error text and keeps the window
            // open.
            string result = this.mainWindow.webServiceOsint.Osint_ParamCountryInsert(ObjectOsintCountry);
            if (result == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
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
