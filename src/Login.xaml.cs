/*
 * A modal sign-in dialog that blurs the main window while open and removes the blur when it
 * closes. The constructor takes a mode and prefilled credentials. The button and Enter in either
 * field all run Validate. In "Studio" mode the typed values must match the main window's
 * ObjectUser, while "Client" mode only needs both fields filled. On success returnMsg becomes "OK"
 * and the window closes, so the caller checks returnMsg afterwards.
 */
namespace RaldeDex
{
    using System;
    using System.Windows;

    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : Window
    {
        /// <summary>
        /// Stays empty unless Validate accepts the input, so any other way of closing leaves the
        /// caller without "OK".
        /// </summary>
        public string returnMsg = "";
        /// <summary>
        /// Compared exactly, and case-sensitively, with "Studio" and "Client"; for any other value
        /// Validate changes nothing and the window stays open.
        /// </summary>
        public string mode = "";
        private MainWindow mainWindow;

        public Login(string _mode, string _defaultUsername, string _defaultPassword)
        {
            this.mode = _mode;
            // Throws if the application's main window is not a MainWindow; it supplies the user,
            // release date, version and the blur target.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.InitializeComponent();

            // For release year Y and version V this shows "©Y  Version V", with two spaces.
            this.lblVersion.Content = "©" + this.mainWindow.releaseDate.Year.ToString() + "  Version " + this.mainWindow.version;

            this.txtUsername.Text = _defaultUsername;
            this.txtPassword.Password = _defaultPassword;
            this.txtUsername.Focus();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Validate();
        }

        private void Validate()
        {
            if (this.mode == "Studio")
            {
                if (this.txtUsername.Text == "")
                {
                    this.lblMessage.Content = "Please provide username";
                }
                else if (this.txtPassword.Password.ToString() == "")
                {
                    this.lblMessage.Content = "Please provide password";
                }
                else if ((this.txtUsername.Text != this.mainWindow.ObjectUser.Username) || (txtPassword.Password.ToString() != this.mainWindow.ObjectUser.Password))
                {
                    this.lblMessage.Content = "Provided credentials are not valid";
                }
                else
                {
                    // Set before Close so the value is already in place when the window is gone.
                    this.returnMsg = "OK";
                    this.Close();
                }
            }
            else if (this.mode == "Client")
            {
                // Client mode checks only that both fields are non-empty and compares them with
                // nothing.
                if (this.txtUsername.Text == "")
                {
                    this.lblMessage.Content = "Please provide username";
                }
                else if (this.txtPassword.Password.ToString() == "")
                {
                    this.lblMessage.Content = "Please provide password";
                }
                else
                {
                    this.returnMsg = "OK";
                    this.Close();
                }
            }
        }

        private void txt_password_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return and Enter share one Key value in WPF, so either test catches the key.
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Enter)
            {
                this.Validate();
            }
        }

        private void txt_name_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Enter)
            {
                this.Validate();
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close path, including a successful sign-in, so the main window never
            // stays blurred.
            this.mainWindow.Effect = null;
        }


    }
}
