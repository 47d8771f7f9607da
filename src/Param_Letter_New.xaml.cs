/*
 * Creates one letter entry while the main window is blurred. Save builds a new entry from the
 * typed name, the current user and the current time, then sends it to Osint_ParamLetterInsert. An
 * "OK" reply closes the window; any other reply is shown and the window stays open. Window_Closing
 * clears the blur on every close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Letter_New.xaml
    /// </summary>
    public partial class Param_Letter_New : Window
    {
        MainWindow mainWindow;

        public Param_Letter_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new BlurEffect();

            // Esc closes the window from any control inside it.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            ObjectOsintLetter item = new ObjectOsintLetter();
            // A fresh Guid each save, so retrying after a failed insert sends a different Guid.
            item.Guid = Guid.NewGuid().ToString();
            // Sent as typed; empty text is not refused here.
            item.Name = txt_name.Text;
            item.UserCreated = mainWindow.ObjectUser.Username;
            // Seconds since 1970 from local time, as the other parameter dialogs store them.
            item.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Empty strings mark the entry as never modified; the edit dialog tests for "".
            item.UserModified = "";
            item.DateModified = "";

            string result = mainWindow.webServiceOsint.Osint_ParamLetterInsert(item);
            if (result == "OK")
            {
                Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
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

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
