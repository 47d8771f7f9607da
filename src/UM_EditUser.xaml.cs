/*
 * Edits one existing user in a modal window: the constructor blurs the main window and fills the
 * form from the given ObjectUser, and the ribbon handlers then save, delete, or send test alerts.
 * Save checks the fields in a fixed order and stops at the first failure. It then writes a new
 * ObjectUser through the local user store, which answers "OK" on success or returns an error text.
 * After a successful save or delete, IsSaved is set and the window closes; each way of closing
 * ends in the Closing handler, which removes the blur.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UM_EditUser.xaml
    /// </summary>
    public partial class UM_EditUser : Window
    {
        /// <summary>
        /// The main window supplies the connection type, web service, local user store, cipher
        /// helper and signed-in user used below.
        /// </summary>
        public MainWindow mainWindow;
        /// <summary>
        /// Becomes true only after a successful save or delete, so code holding this window can
        /// tell after it closes whether a change was made.
        /// </summary>
        public bool IsSaved = false;
        /// <summary>
        /// The user as loaded; its Guid, creation date and activity date are copied into the update
        /// because the form does not edit them.
        /// </summary>
        RaldeDexWS_IIS.ObjectUser SelectedObjectUser;

        public UM_EditUser(RaldeDexWS_IIS.ObjectUser _objectUser)
        {
            this.SelectedObjectUser = _objectUser;

            // mainWindow is set before InitializeComponent and the form is filled after it,
            // because the named controls exist only once InitializeComponent has run.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();

            // Index 0 is a placeholder with an empty Tag; on a Local connection it is the only
            // item, and its empty Tag becomes the saved GuidUserType.
            ComboBoxItem cbItem = new ComboBoxItem();
            cbItem.Content = "-----";
            cbItem.Tag = "";
            cbType.Items.Add(cbItem);
            // User types live on the server only; a local user has none.
            var userTypes = mainWindow.selectedObjectSysConnection.Type == "Local" ? new RaldeDexWS_IIS.ObjectUserType[0] : mainWindow.webService.UserType_Select();
            foreach (var ut in userTypes)
            {
                cbItem = new ComboBoxItem();
                cbItem.Content = ut.Name;
                cbItem.Tag = ut.Guid;
                // Preselects the type whose Guid matches the user's type.
                if (cbItem.Tag.ToString() == SelectedObjectUser.GuidUserType) cbItem.IsSelected = true;
                cbType.Items.Add(cbItem);
            }

            // A user with no type starts on the placeholder.
            if (SelectedObjectUser.GuidUserType == "") cbType.SelectedIndex = 0;
            // Index 0 of the status list is the unselected choice that Save rejects; any status
            // other than "Enabled" maps to index 2.
            if (SelectedObjectUser.Status == "Enabled") cbStatus.SelectedIndex = 1; else cbStatus.SelectedIndex = 2;

            txt_name.Text = SelectedObjectUser.Name;
            txt_surname.Text = SelectedObjectUser.Surname;
            txt_username.Text = SelectedObjectUser.Username;

            txt_recepients_sms.Text = SelectedObjectUser.AlertRecipientsSms;
            txt_recepients_email.Text = SelectedObjectUser.AlertRecipientsEmail;
            // Boolean.Parse accepts "True" or "False" in any letter case and throws on any other
            // text; Save writes these fields back from the check boxes in that form.
            chbApplication.IsChecked = Boolean.Parse(SelectedObjectUser.AlertApplication);
            chbSms.IsChecked = Boolean.Parse(SelectedObjectUser.AlertSms);
            chbEmail.IsChecked = Boolean.Parse(SelectedObjectUser.AlertEmail);
            // Retention is kept as text and must parse as an int here; the simple new-user window
            // stores "10".
            numRetention.Value = int.Parse(SelectedObjectUser.AlertRetention);

            // Both boxes get the decrypted stored password, so an untouched form passes the
            // confirmation check and Save re-encrypts the same password.
            txt_password.Password = mainWindow.CONVERT.Decrypt(SelectedObjectUser.Password);
            txt_passwordConfim.Password = mainWindow.CONVERT.Decrypt(SelectedObjectUser.Password);
            // Studio licenses get no visible password fields; Save checks the password only for
            // Client licenses, yet still writes back the value held in the hidden box.
            if(SelectedObjectUser.LicenseType == "Studio")
            {
                groupPassword.Visibility = System.Windows.Visibility.Hidden;
                groupPasswordConfirmation.Visibility = System.Windows.Visibility.Hidden;
            }

            // Hiding Delete on the signed-in user's own record keeps that account from being
            // deleted while in use.
            if (SelectedObjectUser.Guid == mainWindow.ObjectUser.Guid) btnDelete.Visibility = System.Windows.Visibility.Collapsed;

            txt_name.Focus();
            // PreviewKeyDown reaches the window before the focused control, so Escape closes the
            // window from any field.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // Nothing is deleted unless the answer is Yes; any reply other than "OK" is shown as
            // the error and the window stays open.
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete user?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string returnMessage = mainWindow.dbLocal.dbUser.Delete(SelectedObjectUser);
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
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // Only the first failing check is reported; for example, an empty name and an empty
            // username show only "Name is missing."
            if (txt_name.Text == "")
            {
                MessageBox.Show("Name is missing.", "Error");
            }
            else if (txt_username.Text == "")
            {
                MessageBox.Show("Username is missing.", "Error");
            }
            else if (SelectedObjectUser.LicenseType == "Client" && txt_password.Password == "")
            {
                MessageBox.Show("Password is missing.", "Error");
            }
            else if (SelectedObjectUser.LicenseType == "Client" && txt_passwordConfim.Password != txt_password.Password)
            {
                MessageBox.Show("Password confirmation is not valid.", "Error");
            }
            else if (cbType.SelectedIndex == 0 && mainWindow.selectedObjectSysConnection.Type != "Local")
            {
                MessageBox.Show("User type is not selected.", "Error");
            }
            else if (cbStatus.SelectedIndex == 0)
            {
                MessageBox.Show("Status is not selected.", "Error");
            }
            else
            {
                // A new object is built instead of changing SelectedObjectUser, so the loaded
                // record keeps its values if the update fails.
                string returnMessage = mainWindow.dbLocal.dbUser.Update(new RaldeDexWS_IIS.ObjectUser()
                {
                    Guid = SelectedObjectUser.Guid,
                    Name = txt_name.Text,
                    Surname = txt_surname.Text,
                    Username = txt_username.Text,
                    Password = mainWindow.CONVERT.Encrypt(txt_password.Password),
                    DateCreated = SelectedObjectUser.DateCreated,
                    Status = (cbStatus.SelectedItem as ComboBoxItem).Tag.ToString(),
                    DateActivity = SelectedObjectUser.DateActivity,

                    AlertEmail = chbEmail.IsChecked.ToString(),
                    AlertSms = chbSms.IsChecked.ToString(),
                    AlertApplication = chbApplication.IsChecked.ToString(),
                    AlertRecipientsEmail = txt_recepients_email.Text,
                    AlertRecipientsSms = txt_recepients_sms.Text,
                    AlertRetention = numRetention.Value.ToString(),

                    GuidUserType = (cbType.SelectedItem as ComboBoxItem).Tag.ToString()
                });
                if (returnMessage == "OK")
                {
                    // The signed-in user's name and password are checked from memory (lock,
                    // password change), so an edit of one's own account is kept there too.
                    if (SelectedObjectUser.Guid == mainWindow.ObjectUser.Guid)
                    {
                        mainWindow.ObjectUser.Username = txt_username.Text;
                        mainWindow.ObjectUser.Password = txt_password.Password;
                    }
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
        /// Sends a test e-mail to the recipients now in the box, even if they are not yet saved,
        /// using the main window's system configuration; nothing is stored.
        /// </summary>
        private void Test_Click_Email(object sender, RoutedEventArgs e)
        {
            if (txt_recepients_email.Text == "")
            {
                MessageBox.Show("E-mail recipients are missing.", "Error");
            }
            else
            {
                string returnMessage = new FunctionComm(mainWindow).SendEmail(mainWindow.objectSystemConfiguration, new RaldeDexWS_IIS.ObjectEmail()
                {
                    Recipients = txt_recepients_email.Text,
                    Description = "Hello from RaldeDex!",
                    Subject = "Test",
                    Attachment = null
                });
                if (returnMessage == "OK")
                {
                    MessageBox.Show("E-mail was sent successfully.", "Success");
                }
                else
                {
                    MessageBox.Show(returnMessage, "Error");
                }
            }
        }

        /// <summary>
        /// Sends a test SMS to the recipients currently typed, with the same configuration and the
        /// same "OK" convention as the e-mail test.
        /// </summary>
        private void Test_Click_SMS(object sender, RoutedEventArgs e)
        {
            if (txt_recepients_sms.Text == "")
            {
                MessageBox.Show("SMS recipients are missing.", "Error");
            }
            else
            {
                string returnMessage = new FunctionComm(mainWindow).SendSms(mainWindow.objectSystemConfiguration, new RaldeDexWS_IIS.ObjectSms()
                {

                    Recipients = txt_recepients_sms.Text,
                    Description = "Hello from RaldeDex!",
                });
                if (returnMessage == "OK")
                {
                    MessageBox.Show("SMS was sent successfully.", "Success");
                }
                else
                {
                    MessageBox.Show(returnMessage, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Back, Escape, save, delete and the title bar close all raise Closing, so the blur set in
        /// the constructor is removed here.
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
