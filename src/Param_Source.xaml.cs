/*
 * Lists sources from the web service in a Telerik grid and opens modal dialogs to edit a selected
 * source or add a new one. Show starts the fetch on a background task and passes the result back
 * to the UI thread through the dispatcher, which fills the grid and the header count. Grid
 * selection keeps SelectedObject current, and a double-click passes that object to the edit
 * dialog. When either dialog's ShowDialog returns false, Show runs again and reloads the whole
 * list.
 */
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
    public partial class Param_Source : Page
    {
        /// <summary>
        /// Taken from the application once; its webServiceOsint client is what Show calls to fetch
        /// the list.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// Written by the background task in Show and then read inside the dispatcher callback,
        /// which binds it to the grid and counts it for the header.
        /// </summary>
        ObjectOsintSource[] List;
        /// <summary>
        /// Null when nothing is selected or the selected item is not an ObjectOsintSource, and Edit
        /// returns early in that case.
        /// </summary>
        ObjectOsintSource SelectedObject;

        public Param_Source()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            // The busy overlay goes up before the task starts, and only one of the two dispatcher
            // callbacks below takes it down.
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching sources. Please stand by...";
            busy.IsBusy = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    // The service call runs off the UI thread, so no control is touched here;
                    // every control update goes through Dispatcher.Invoke.
                    List = mainWindow.webServiceOsint.Osint_ParamSourceSelect();
                }
                catch (System.Exception ex)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(delegate
                    {
                        busy.IsBusy = false;
                        System.Windows.MessageBox.Show("Unable to fetch sources: " + ex.Message);
                    });
                    // Returning here skips the success callback, so a List left over from an
                    // earlier fetch is not rebound after a failure.
                    return;
                }

                System.Windows.Application.Current.Dispatcher.Invoke(delegate
                {
                    // "N0" adds group separators and no decimals, so 1234 sources show as "Source
                    // (1,234)" under an en-US culture.
                    lblHeader.Content = "Source (" + (List.Length).ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                });
            });
        }
      
        private void Edit()
        {
            if (SelectedObject == null) return;
            Param_Source_Edit popUp = new Param_Source_Edit(SelectedObject);
            bool? popUpResult = popUp.ShowDialog();
            // The result is a bool?, so true and null both skip the reload and only false
            // refreshes the grid.
            if (popUpResult == false)
            {
                Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridView.SelectedItem as ObjectOsintSource;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridViewUser_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clearing the brush each time the current cell moves keeps the grid from drawing
                // a border around it.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_Source_New popUp = new Param_Source_New();
            bool? popUpResult = popUp.ShowDialog();
            // Same reload rule as Edit: the list is fetched again only when the dialog returns
            // false.
            if (popUpResult == false)
            {
                Show();
            }
        }
    }
}
