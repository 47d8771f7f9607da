/*
 * Lists data types in a grid and opens dialogs to edit or add them. Show puts up a busy indicator
 * and fetches the whole array from the main window's web service on a worker task. On success it
 * fills the header count and the grid through the dispatcher. A failed fetch clears the indicator,
 * shows the message and returns before the grid is touched, so the earlier rows stay. A
 * double-click edits the row kept in SelectedObject, and either dialog closing without a
 * DialogResult triggers a refetch.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;

using System.Threading.Tasks;

using System.Collections.Generic;
using System.Web.Configuration;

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
    public partial class Param_DataType : Page
    {
        private MainWindow mainWindow;

        /// <summary>
        /// Written on the worker task and read afterwards on the UI thread.
        /// </summary>
        private RaldeDexWS_IIS.ObjectOsintDataType[] List;
        private RaldeDexWS_IIS.ObjectOsintDataType SelectedObject;

        public Param_DataType()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching data types. Please stand by...";
            busy.IsBusy = true;

            Task.Run(() =>
            {
                try
                {
                    // Only the service call sits inside the try. A failure returns early, so the
                    // grid update below runs only with freshly fetched data.
                    List = this.mainWindow.webServiceOsint.Osint_ParamDataTypeSelect();
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    }));
                    return;
                }

                // Invoke waits for the UI thread, so the task ends only after the grid holds the
                // new array.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // N0 groups digits, so 1234 rows read "Data Type (1,234)" under an en-US
                    // culture.
                    lblHeader.Content = "Data Type (" + List.Length.ToString("N0") + ")";
                    radGridView.ItemsSource = List;

                    busy.IsBusy = false;
                }));
            });
        }

        private void Edit()
        {
            // Null until a row has been selected, so a double-click before that does nothing.
            if (SelectedObject == null)
            {
                return;
            }

            // The dialog receives the grid's own row object, and the edit window writes its fields
            // onto that same instance.
            Param_DataType_Edit popUp = new Param_DataType_Edit(SelectedObject);
            if (popUp.ShowDialog() == false)
            {
                this.Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectOsintDataType;
        }
        private void radGridViewUser_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Edit();
        }
        private void radGridViewUser_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clearing the brush hides the frame the grid draws around the current cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_DataType_New popUp = new Param_DataType_New();
            if (popUp.ShowDialog() == false)
            {
                this.Show();
            }
        }
    }
}
