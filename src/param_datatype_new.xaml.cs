/*
 * Creates a data type record from a name and a code and sends it to the web service's insert call.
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
    public partial class Param_DataType_New : Window
    {
        private MainWindow mainWindow;

        public Param_DataType_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            this.mainWindow.Effect = new BlurEffect();
            // PreviewKeyDown tunnels, so Escape is caught even while a text box has focus.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            RaldeDexWS_IIS.ObjectOsintDataType ObjectOsintDataType = new RaldeDexWS_IIS.ObjectOsintDataType();
            ObjectOsintDataType.Name = txt_name.Text;
            ObjectOsintDataType.Code = txt_code.Text;
            // The record key is generated on the client as a new GUID string.
            ObjectOsintDataType.Guid = Guid.NewGuid().ToString();
            ObjectOsintDataType.UserCreated = this.mainWindow.ObjectUser.Username;
            // Whole seconds since the epoch from the local clock, with the fraction dropped by the
            // int cast; the edit window parses this back.
            ObjectOsintDataType.DateCreated = ((int)((DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds)).ToString();
            // Empty modifier fields mark a record never edited, and the edit window only parses
            // DateModified when it is not empty.
            ObjectOsintDataType.UserModified = "";
            ObjectOsintDataType.DateModified = "";

            // The text boxes are sent as typed; only an exact "OK" reply closes the window.
            string result = this.mainWindow.webServiceOsint.Osint_ParamDataTypeInsert(ObjectOsintDataType);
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
