/*
 * Loads location records from the OSINT web service on a background task and binds them to a
 * Telerik grid, with a busy indicator shown during the fetch. Show is the only loading path, and
 * it runs again after the new and edit dialogs close with a false result. Grid selection keeps
 * SelectedObject current, and a double-click passes it to the edit dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Collections.Generic;

using Newtonsoft.Json;
using Telerik.Windows.Controls;
using Telerik.Windows;


namespace RaldeDex
{
    /// <summary>
    /// Interakcija logika za Param_Location.xaml
    /// </summary>
    public partial class Param_Location : Page
    {
        MainWindow mainWindow;
        /// <summary>
        /// Set on the worker thread in Show and read afterwards on the UI thread. Dispatcher.Invoke
        /// runs synchronously, so the read always follows the assignment.
        /// </summary>
        private RaldeDexWS_IIS.ObjectOsintLocation[] List;
        private RaldeDexWS_IIS.ObjectOsintLocation SelectedObject;
        public Param_Location()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            this.InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching locations. Please stand by...";
            busy.IsBusy = true;

            Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamLocationSelect();
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Busy is cleared before the blocking message box, so the indicator is
                        // already gone while the error is on screen.
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    }));
                    return;
                }

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // N0 adds group separators and no decimals, following the current culture, so
                    // 1234 locations show as "Location (1,234)" under en-US.
                    lblHeader.Content = "Location (" + List.Length.ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                }));
            });
        }
        void Edit()
        {
            // Does nothing when no location is selected.
            if (SelectedObject == null) return;
            Param_Location_Edit window = new Param_Location_Edit(SelectedObject);
            // Reloads only when ShowDialog returns false. A true or null result leaves the grid as
            // it is.
            if (window.ShowDialog() == false)
            {
                Show();
            }
        }
        private void radGridViewUser_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The value becomes null when the selection is cleared or the item is not a location.
            // Edit does nothing while it is null.
            SelectedObject = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectOsintLocation;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridViewUser_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clearing the brush hides the border the grid draws around the focused cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_Location_New window = new Param_Location_New();
            // Same rule as Edit: the list is fetched again only on a false dialog result.
            if (window.ShowDialog() == false)
            {
                Show();
            }
        }
    }
}
