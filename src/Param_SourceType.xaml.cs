/*
 * Shows the source types from the web service in a Telerik grid, and opens the edit dialog for a
 * selected row or the new dialog from a button. Show puts up the busy overlay and runs the service
 * call on a background task. It then uses the dispatcher to bind the array and the header count on
 * the UI thread, or to show the error. The List and SelectedObject fields are shared by the task,
 * the grid handlers and the dialogs. After a dialog closes with a false result, Show runs again so
 * the grid reflects the saved, deleted or inserted record.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using Emgu.CV.CvEnum;
using RaldeDex.RaldeDexWS_IIS;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
    public partial class Param_SourceType : Page
    {
        /// <summary>
        /// Holds the running main window; Show uses its webServiceOsint client.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// The array last returned by Osint_ParamSourceTypeSelect. It is assigned on the worker
        /// thread and only read inside the dispatcher callback that follows.
        /// </summary>
        ObjectOsintSourceType[] List;
        /// <summary>
        /// Updated on every grid selection change. It stays null when the selected item is not an
        /// ObjectOsintSourceType.
        /// </summary>
        ObjectOsintSourceType SelectedObject;

        public Param_SourceType()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching source types. Please stand by...";
            busy.IsBusy = true;

            // The fetch runs on the thread pool so the UI keeps drawing the busy overlay while the
            // web service responds.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamSourceTypeSelect();
                }
                catch (Exception ex)
                {
                    // On an exception the overlay is cleared and the message is shown on the UI
                    // thread. The return then stops the task before it can bind the grid.
                    System.Windows.Application.Current.Dispatcher.Invoke(delegate
                    {
                        busy.IsBusy = false;
                        System.Windows.MessageBox.Show("Fetching source types failed: " + ex.Message);
                    });
                    return;
                }

                System.Windows.Application.Current.Dispatcher.Invoke(delegate
                {
                    // For example, 12 types give "Source Type (12)", and larger counts get
                    // culture-specific group separators from "N0".
                    lblHeader.Content = "Source Type (" + (List.Length).ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                });
            });
        }
      
        private void Edit()
        {
            // A double-click on an empty area or a non-matching item leaves this null, and then no
            // dialog opens.
            if (SelectedObject == null) return;
            Param_SourceType_Edit popUp = new Param_SourceType_Edit(SelectedObject);
            bool? popUpResult = popUp.ShowDialog();
            // The grid reloads only on a false dialog result, because a null or true bool? fails
            // the comparison.
            if (popUpResult == false)
            {
                Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as ObjectOsintSourceType;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridViewUser_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Setting the brush to null removes the border drawn around the current cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_SourceType_New popUp = new Param_SourceType_New();
            bool? popUpResult = popUp.ShowDialog();
            // A false result from the new dialog triggers a full re-fetch, so an inserted type
            // appears in the grid.
            if (popUpResult == false)
            {
                Show();
            }
        }
    }
}
