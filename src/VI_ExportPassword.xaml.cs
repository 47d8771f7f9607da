/*
 * Asks for a password twice and sets IsValid only when the first box is not empty and both boxes
 * match, then closes. Any other way of closing leaves IsValid false. The Save button and Enter in
 * a field run the same check, and errors are shown through Log in the message bar.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class VI_ExportPassword : Window
    {
        private MainWindow mainWindow;
        public bool IsValid = false;

        public VI_ExportPassword()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Validate();
        }

        private void Validate()
        {
            if(txt_password.Password == "")
            {
                // The window stays open so the input can be corrected, and the check runs again on
                // the next Save or Enter.
                new Log("Please provide password!", 1, msg, msgBar);
                return;
            }
            else if (txt_password.Password != txt_passwordConfirmation.Password)
            {
                new Log("Password confirmation doesn't match!", 1, msg, msgBar);
                return;
            }
            else
            {
                IsValid = true;
                Close();
            }
         }

        private void txt_field_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                Validate();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void txt_password_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives the password box keyboard focus as soon as it loads, so typing can start at
            // once.
            System.Windows.Input.Keyboard.Focus(sender as System.Windows.Controls.PasswordBox);
        }
    }
}
