using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RaldeDex.RaldeDexWS_IIS;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Letter.xaml
    /// </summary>
    public partial class Param_Letter : Page
    {
        MainWindow mainWindow;

        ObjectOsintLetter[] List;
        ObjectOsintLetter SelectedObject;

        public Param_Letter()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Loads the letters on a worker thread; the controls are set back on the dispatcher. If the
        /// service call throws, the busy indicator is cleared and the error shown.
        /// </summary>
        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching letters. Please stand by...";
            busy.IsBusy = true;

            Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamLetterSelect();
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    });
                    return;
                }

                Application.Current.Dispatcher.Invoke(() =>
                {
                    lblHeader.Content = "Letter (" + List.Length.ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                });
            });
        }

        private void Edit()
        {
            // A double-click with no row selected does nothing.
            if (SelectedObject == null) return;
            Param_Letter_Edit popUp = new Param_Letter_Edit(SelectedObject);
            // Closing without a DialogResult gives false, so every close reloads the list.
            if (popUp.ShowDialog() == false)
            {
                Show();
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as ObjectOsintLetter;
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridView_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            // Clearing the border brush hides the outline drawn around the current cell.
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_Letter_New popUp = new Param_Letter_New();
            if (popUp.ShowDialog() == false)
            {
                Show();
            }
        }
    }
}
