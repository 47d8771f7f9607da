/*
 * Lists OSINT categories in a grid and opens dialogs to edit or add them. Show puts up a busy
 * indicator and fetches the whole array from the main window's web service on a worker task. It
 * then switches to the dispatcher to fill the header count and the grid. Selection changes keep
 * SelectedObject current, and a double-click opens the edit dialog for it. When either dialog
 * closes, Show runs again so the grid reflects what the server now holds.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

using System.Threading.Tasks;

using System.Collections.Generic;
using System.Web.Configuration;
using System.ComponentModel;

using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Charting;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls.ChartView;

namespace RaldeDex
{
    public partial class Param_Category : Page
    {
        private MainWindow mainWindow;

        /// <summary>
        /// Last fetched array: written on the worker task, then read on the UI thread inside the
        /// dispatcher call.
        /// </summary>
        private RaldeDexWS_IIS.ObjectOsintCategory[] List;
        private RaldeDexWS_IIS.ObjectOsintCategory SelectedObject;

        public Param_Category()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching categories. Please stand by...";
            busy.IsBusy = true;

            Task.Run(() =>
            {
                try
                {
                    // The blocking service call runs off the UI thread, so the busy indicator
                    // keeps animating meanwhile.
                    List = this.mainWindow.webServiceOsint.Osint_ParamCategorySelect();

                    // Invoke waits for the UI update to finish and rethrows anything thrown there,
                    // so such an exception also lands in the catch below.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // N0 adds group separators: 1234 rows show as "Category (1,234)" under an
                        // en-US culture.
                        lblHeader.Content = "Category (" + List.Length.ToString("N0") + ")";
                        radGridView.ItemsSource = List;

                        busy.IsBusy = false;
                    }));
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        busy.IsBusy = false;
                        MessageBox.Show("Fetching categories failed: " + ex.Message);
                    }));
                }
            });
        }

        private void Edit()
        {
            // Null until the grid reports a selection, so a double-click before that opens
            // nothing.
            if (SelectedObject == null)
            {
                return;
            }

            Param_Category_Edit popUp = new Param_Category_Edit(SelectedObject);
            // ShowDialog returns false when the dialog closes without setting DialogResult; only
            // then is the list refetched.
            if (popUp.ShowDialog() == false)
            {
                this.Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectOsintCategory;
        }
        private void radGridViewUser_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Edit();
        }
        private void radGridViewUser_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removing the brush hides the frame the grid draws around the current cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_Category_New popUp = new Param_Category_New();
            if (popUp.ShowDialog() == false)
            {
                this.Show();
            }
        }
    }
}
