/*
 * Lists sub-category records in a grid page and opens dialogs to create or edit them. Show fetches
 * the list on a worker thread behind a busy indicator and hands the result back to the UI thread
 * through the Dispatcher. Grid selection is tracked in SelectedObject, which Edit passes to the
 * edit dialog on double-click. After either dialog returns false from ShowDialog, Show runs again
 * so the grid reflects changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using RaldeDex.RaldeDexWS_IIS;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
    public partial class Param_SubCategory : Page
    {
        MainWindow mainWindow;
        /// <summary>
        /// Last fetched array. It is written on the worker thread and read only inside
        /// Dispatcher.Invoke.
        /// </summary>
        ObjectOsintSubCategory[] List;
        ObjectOsintSubCategory SelectedObject;

        public Param_SubCategory()
        {
            mainWindow = (MainWindow)App.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching sub categories. Please stand by...";
            busy.IsBusy = true;

            // The web call runs off the UI thread so the busy indicator keeps animating. Controls
            // are touched only through Dispatcher.Invoke.
            Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamSubCategorySelect();
                }
                catch (Exception ex)
                {
                    // On failure the indicator is cleared and the message shown. The return skips
                    // the grid update, so the previous list stays.
                    Application.Current.Dispatcher.Invoke(delegate
                    {
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    });
                    return;
                }
                Application.Current.Dispatcher.Invoke(delegate
                {
                    // "N0" adds group separators and no decimals, so 1234 items show as "Sub
                    // Category (1,234)" under an en-US culture.
                    lblHeader.Content = "Sub Category (" + List.Length.ToString("N0") + ")";
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                });
            });

        }

        private void Edit()
        {
            if (SelectedObject == null)
            {
                return;
            }
            Param_SubCategory_Edit newFrm = new Param_SubCategory_Edit(SelectedObject);
            // Param_SubCategory_Edit closes only through Close() and never sets DialogResult, so
            // this is false after save, delete or cancel alike, and the list always reloads.
            if (newFrm.ShowDialog() == false)
            {
                Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The as-cast gives null when nothing is selected, which makes Edit return early.
            SelectedObject = radGridView.SelectedItem as ObjectOsintSubCategory;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridViewUser_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clears the current cell's border brush so no highlight outline is drawn around
                // the clicked cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_SubCategory_New newFrm = new Param_SubCategory_New();
            if (newFrm.ShowDialog() == false)
            {
                Show();
            }
        }
    }
}
