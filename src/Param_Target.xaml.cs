/*
 * Lists OSINT targets in a Telerik grid and opens the dialogs that create or edit them. Show
 * fetches the target array from the main window's web service on a worker thread and fills each
 * target's display labels from its interval and retention codes. It then returns to the UI
 * dispatcher to set the header count, bind the grid and clear the busy indicator. Selection
 * changes store the picked row, which a double-click hands to the edit dialog, and the list is
 * fetched again whenever a dialog returns false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Microsoft.Win32;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Target.xaml
    /// </summary>
    public partial class Param_Target : Page
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor; supplies the web service
        /// client used by Show.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Last fetched array, written on the worker thread in Show and then bound as the grid's
        /// ItemsSource on the UI thread.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintTarget[] List;
        /// <summary>
        /// Row last selected in the grid, or null when the selected item is not a target; Edit does
        /// nothing while it is null.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintTarget SelectedObject;

        public Param_Target()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching targets. Please stand by...";
            busy.IsBusy = true;

            // The service call runs off the UI thread so the busy indicator keeps animating; every
            // control change inside goes through the dispatcher.
            Task.Run(() => {
                try
                {
                    List =  mainWindow.webServiceOsint.Osint_ParamTargetSelect();
                }
                catch (Exception ex)
                {
                    // On a failed fetch the busy indicator is cleared and the message shown on the
                    // UI thread, and the method returns before any labels or grid binding, so the
                    // grid keeps its previous items.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    }));
                    return;
                }
                foreach(RaldeDexWS_IIS.ObjectOsintTarget obj in List)
                {
                    // A code matching none of these branches leaves IntervalRunLabel as it came
                    // from the service; the retention chain below behaves the same way.
                    if(obj.IntervalRun=="1H") obj.IntervalRunLabel = "1 Hour";
                    else if (obj.IntervalRun == "2H") obj.IntervalRunLabel = "2 Hours";
                    else if (obj.IntervalRun == "6H") obj.IntervalRunLabel = "6 Hours";
                    else if (obj.IntervalRun == "12H") obj.IntervalRunLabel = "12 Hours";
                    else if (obj.IntervalRun == "1D") obj.IntervalRunLabel = "1 Day";
                    else if (obj.IntervalRun == "2D") obj.IntervalRunLabel = "2 Days";
                    else if (obj.IntervalRun == "3D") obj.IntervalRunLabel = "3 Days";
                    else if (obj.IntervalRun == "7D") obj.IntervalRunLabel = "7 Days";
                    else if (obj.IntervalRun == "14D") obj.IntervalRunLabel = "14 Days";
                    else if (obj.IntervalRun == "1M") obj.IntervalRunLabel = "1 Month";

                    // The retention codes mirror the Tag values of the Retention boxes in the
                    // new- and edit-target dialogs, where "-1" means keep forever.
                    if (obj.Retention == "-1") obj.RetentionLabel = "Forever";
                    else if (obj.Retention == "1D") obj.RetentionLabel = "1 Day";
                    else if (obj.Retention == "2D") obj.RetentionLabel = "2 Days";
                    else if (obj.Retention == "3D") obj.RetentionLabel = "3 Days";
                    else if (obj.Retention == "1W") obj.RetentionLabel = "1 Week";
                    else if (obj.Retention == "2W") obj.RetentionLabel = "2 Weeks";
                    else if (obj.Retention == "1M") obj.RetentionLabel = "1 Month";
                    else if (obj.Retention == "2M") obj.RetentionLabel = "2 Month";
                    else if (obj.Retention == "3M") obj.RetentionLabel = "3 Month";
                    else if (obj.Retention == "6M") obj.RetentionLabel = "6 Month";
                    else if (obj.Retention == "1Y") obj.RetentionLabel = "1 Year";
                }

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // N0 adds group separators and no decimals, e.g. 1234 targets give "Target
                    // (1,234)" under an en-US culture.
                    lblHeader.Content = "Target (" + List.Length.ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                }));
            });
        }

        private void Edit()
        {
            if (SelectedObject == null) return;
            Param_Target_Edit window = new Param_Target_Edit(SelectedObject);
            // A false result, which includes a plain close with no DialogResult set, triggers a
            // full refetch so the grid shows the edited values.
            if (window.ShowDialog() == false)
            {
                Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectOsintTarget;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridViewUser_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removing the current cell's border brush hides the focus frame around the
                // clicked cell, leaving only the row selection visible.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            // Param_Target_New never sets DialogResult on Save, Back or Escape, so ShowDialog
            // returns false and the grid is refetched after every close.
            Param_Target_New window = new Param_Target_New();
            if (window.ShowDialog() == false)
            {
                Show();
            }
        }
    }
}
