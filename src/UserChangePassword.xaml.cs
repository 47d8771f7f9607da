/*
 * A dialog that changes the signed-in user's password while the main window is blurred. Save, or
 * Enter in a password box, runs Validate, and Back or Esc closes without saving. Validate checks
 * the old password against ObjectUser, requires a non-empty new password and a matching
 * confirmation, then stores the encrypted value through dbUser.UpdatePassword. ObjectUser ends up
 * holding plain text, the new password on success or the old one on failure. returnMsg becomes
 * "OK" only when the store succeeds.
 */
namespace RaldeDex
{
    using System.Windows;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for UserChangePassword.xaml
    /// </summary>
    public partial class UserChangePassword : Window
    {
        /// <summary>
        /// Left empty by Back, Esc, a failed check or a failed store.
        /// </summary>
        public string returnMsg = "";
        private MainWindow mainWindow;

        public UserChangePassword()
        {
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.InitializeComponent();
            this.txtOldPassword.Focus();

            // PreviewKeyDown tunnels from the window down, so Esc is seen even while a password
            // box has focus.
            PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            this.Validate();
        }

        private void Validate()
        {
            // An empty old password is rejected even when the stored one is empty.
            if (this.txtOldPassword.Password == "" || this.txtOldPassword.Password != this.mainWindow.ObjectUser.Password)
            {
                new Log("Please provide valid old password.", 1, this.msg, this.msgBar);
            }
            else if (this.txtNewPassword.Password == "")
            {
                new Log("Please provide new password.", 1, this.msg, this.msgBar);
            }
            else if (this.txtNewPassword.Password != this.txtConfirmPassword.Password)
            {
                // For example, new "abc" with confirmation "abd" stops here and nothing is saved.
                new Log("Confirmation password is not the same.", 1, this.msg, this.msgBar);
            }
            else
            {
                // UpdatePassword takes the whole user object, so the encrypted value is placed on
                // it for the call and replaced afterwards on both paths.
                this.mainWindow.ObjectUser.Password = this.mainWindow.CONVERT.Encrypt(this.txtNewPassword.Password);
                string result = this.mainWindow.dbLocal.dbUser.UpdatePassword(this.mainWindow.ObjectUser);
                // Any return other than "OK" is treated as an error text and shown to the user.
                if (result != "OK")
                {
                    // Not stored, so the old password stays the valid one.
                    this.mainWindow.ObjectUser.Password = this.txtOldPassword.Password;
                    new Log(result, 1, this.msg, this.msgBar);
                    return;
                }
                // Stored encrypted, but kept plain in memory, where the old-password check and the
                // Studio sign-in compare it with typed text.
                this.mainWindow.ObjectUser.Password = this.txtNewPassword.Password;
                this.returnMsg = "OK";
                this.Close();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            // Closes without saving; Window_Closing still removes the blur.
            this.Close();
        }

        private void txt_password_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Enter)
            {
                this.Validate();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.mainWindow.Effect = null;
        }

        /// <summary>
        /// Esc key to close the window
        /// </summary>
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
        }
    }
}
