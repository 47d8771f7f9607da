/*
 * Asks for a recording type. Each of the five buttons stores its word (Cancel, All, Movement,
 * Detection, Recognition) in selection and closes the window, and the caller reads selection
 * afterwards.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class VI_DecisionRecord : Window
    {
        private MainWindow mainWindow;
        /// <summary>
        /// Stays empty when the window is closed by Escape or the title bar instead of a button.
        /// </summary>
        public string selection = "";

        public VI_DecisionRecord()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // The main window stays blurred while this one is open. Window_Closing removes the
            // blur however the window is closed.
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            lblMessage.Content = "Recording type selection";
        }

        private void Button_Click_Cancel(object sender, RoutedEventArgs e)
        {
            selection = "Cancel";
            Close();
        }

        private void Button_Click_All(object sender, RoutedEventArgs e)
        {
            selection = "All";
            Close();
        }

        private void Button_Click_Movement(object sender, RoutedEventArgs e)
        {
            selection = "Movement";
            Close();
        }

        private void Button_Click_Detection(object sender, RoutedEventArgs e)
        {
            selection = "Detection";
            Close();
        }

        private void Button_Click_Recognition(object sender, RoutedEventArgs e)
        {
            selection = "Recognition";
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
    }
}
