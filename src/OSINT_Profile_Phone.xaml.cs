using System;
using System.Windows;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for OSINT_Profile_Phone.xaml
    /// </summary>
    public partial class OSINT_Profile_Phone : Window
    {
        RaldeDexWS_IIS.ObjectOsintProfileItem SelectedObject;
        MainWindow mainWindow;

        #region CONSTRUCTOR
        /// <summary>
        /// Shows a phone-number profile: the number and its source from the list row, and in the
        /// grid every entry the service holds for that number.
        /// </summary>
        public OSINT_Profile_Phone(RaldeDexWS_IIS.ObjectOsintProfileItem _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            this.Title = SelectedObject.ProfilePhoneNumber;
            DataContext = SelectedObject;
            imgSourceLogo.Source = new Converter().ByteToBitmapSource(SelectedObject.ProfileSourceLogo);

            RaldeDexWS_IIS.ObjectOsintProfileItem[] list = mainWindow.webServiceOsint.Osint_ProfileSelectPhone(SelectedObject);
            lblHeader.Content = "Entries: " + list.Length.ToString("N0");
            radGridView.ItemsSource = list;
        }
        #endregion

        #region EVENT HANDLERS
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        #region KEYBOARD
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        #endregion
        #endregion

        private void Button_Click_Link(object sender, RoutedEventArgs e)
        {
            Uri uri;
            // Only absolute http or https links are opened.
            if (Uri.TryCreate(SelectedObject.ProfileUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            // Clearing the border brush hides the outline drawn around the current cell.
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }
    }
}
