/*
 * Lists countries in a grid on a page and opens dialogs to add or edit one. Show fetches the list
 * from the web service on a worker thread and hands it to the grid through the dispatcher. Show
 * runs again after either dialog closes without a true result, which reloads the grid. A grid
 * selection stores the chosen row, and a double-click then edits it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Country.xaml
    /// </summary>
    public partial class Param_Country : Page
    {
        /// <summary>
        /// Assigned on the worker thread in Show and read inside the dispatched callback. Invoke
        /// waits for that callback, so each load updates the grid before its task ends.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintCountry[] List;
        MainWindow mainWindow;

        /// <summary>
        /// Set on each selection change and kept until the selection moves.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintCountry SelectedObject;

        #region CONSTRUCTOR
        public Param_Country()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Loads the country list off the UI thread. The busy indicator is cleared inside the
        /// dispatched callback, and also when the service call throws.
        /// </summary>
        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching countries. Please stand by...";
            busy.IsBusy = true;

            // Show returns at once, so the list is not loaded yet when a caller continues.
            Task task = Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamCountrySelect();
                }
                catch (Exception ex)
                {
                    // Controls may only be touched on the dispatcher's thread, so the error path
                    // also goes through Invoke.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                        busy.IsBusy = false;
                        System.Windows.MessageBox.Show(ex.Message);
                    }));
                    return;
                }

                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                    // "N0" adds thousands separators and no decimals in the current culture; for
                    // example, 1234 shows as "Country (1,234)" under an English culture.
                    lblHeader.Content = "Country (" + List.Length.ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                }));
            });
        }

        /// <summary>
        /// Does nothing when no row has been selected before a double-click.
        /// </summary>
        private void Edit()
        {
            if (SelectedObject == null) return;
            Param_Country_Edit xWindow = new Param_Country_Edit(SelectedObject);
            // ShowDialog returns false when the dialog closes without DialogResult set to true, so
            // the list reloads after a cancel or a plain close but not after a true result.
            if (xWindow.ShowDialog() == false)
            {
                this.Show();
            }
        }
        #endregion

        #region EVENT HANDLERS
        #region GRID
        private void radGridViewUser_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectOsintCountry;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Edit();
        }
        private void radGridViewUser_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        #endregion

        private void Button_Click_New(object sender, System.Windows.RoutedEventArgs e)
        {
            Param_Country_New xWindow = new Param_Country_New();
            // The same rule applies here: reload unless the dialog reports true.
            if (xWindow.ShowDialog() == false)
            {
                this.Show();
            }
        }
        #endregion
    }
}
