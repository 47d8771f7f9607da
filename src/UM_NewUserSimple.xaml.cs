/*
 * Creates a user in the local store from a modal form with name, surname, username and password
 * fields. Save runs from the Save button or from the Enter key in the name field, and it checks
 * the fields in order, reporting only the first failure. It inserts an enabled user with default
 * alert settings and the password encrypted by the main window's cipher helper. On "OK" it sets
 * IsSaved and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UM_NewUserSimple.xaml
    /// </summary>
    public partial class UM_NewUserSimple : Window
    {
        public MainWindow mainWindow;
        /// <summary>
        /// True only after the local insert returned "OK".
        /// </summary>
        public bool IsSaved = false;

        public UM_NewUserSimple()
        {
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();

            txt_name.Focus();
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Shared by the button and the Enter key; the password must be non-empty and match its
        /// confirmation exactly.
        /// </summary>
        void Save()
        {
            if (txt_name.Text == "")
            {
                MessageBox.Show("Name is missing.", "Error");
            }
            else if (txt_username.Text == "")
            {
                MessageBox.Show("Username is missing.", "Error");
            }
            else if (txt_password.Password == "")
            {
                MessageBox.Show("Password is missing.", "Error");
            }
            else if (txt_passwordConfim.Password != txt_password.Password)
            {
                MessageBox.Show("Password confirmation is not valid.", "Error");
            }
            else
            {
                string _guid;
                // Under the license named "Trial License" each new user gets the same fixed Guid
                // text; otherwise a fresh random Guid is used.
                if (mainWindow.objectLicense.CompanyName == "Trial License")
                {
                    _guid = "10-10-10-10-10";
                }
                else
                {
                    _guid = Guid.NewGuid().ToString();
                }
                // DateCreated is whole seconds from 1970-01-01 to local now, as text; for example,
                // one day past that start gives "86400". The alert defaults are "True", "False"
                // and "10", so the edit window's Boolean.Parse and int.Parse can read them back.
                string returnMessage = mainWindow.dbLocal.dbUser.InsertUser(new RaldeDexWS_IIS.ObjectUser()
                {
                    Guid = _guid,
                    Name = txt_name.Text,
                    Surname = txt_surname.Text,
                    Username = txt_username.Text,
                    Password = mainWindow.CONVERT.Encrypt(txt_password.Password),
                    DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                    Status = "Enabled",
                    AlertEmail = "False",
                    AlertSms = "False",
                    AlertApplication = "True",
                    AlertRecipientsEmail = "",
                    AlertRecipientsSms = "",
                    AlertRetention = "10"
                });
                // Any other reply is shown as the error and the form stays open.
                if (returnMessage == "OK")
                {
                    IsSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(returnMessage, "Error");
                }
            }

        }

        /// <summary>
        /// Pressing Enter in the name field saves directly.
        /// </summary>
        private void txt_name_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                Save();
            }
        }
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Removes the blur set in the constructor on each way of closing.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }
    }
}
