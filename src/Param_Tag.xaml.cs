/*
 * Lists all tags in a grid, fetched from the web service off the UI thread behind a busy
 * indicator. The hosting page calls Show on each visit. Selecting a row remembers it,
 * double-clicking opens the edit dialog, and the New button opens the create dialog; both dialogs
 * lead to a reload when they return false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RaldeDex.RaldeDexWS_IIS;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Tag.xaml
    /// </summary>
    public partial class Param_Tag : Page
    {
        MainWindow mainWindow;
        ObjectOsintTag[] List;
        ObjectOsintTag SelectedObject;

        public Param_Tag()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching tags. Please stand by...";
            busy.IsBusy = true;
            // The web service call runs on a thread-pool task so the UI stays responsive; every
            // control access is marshalled back through the dispatcher.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamTagSelect();
                }
                catch (System.Exception ex)
                {
                    // On failure the busy indicator is hidden and the message shown, and the
                    // return skips the grid update, so the grid keeps its previous rows.
                    System.Windows.Application.Current.Dispatcher.Invoke(delegate
                    {
                        busy.IsBusy = false;
                        System.Windows.MessageBox.Show(ex.Message);
                    });
                    return;
                }

                System.Windows.Application.Current.Dispatcher.Invoke(delegate
                {

                    // List is written by the task and read here after it; "N0" adds group
                    // separators, so 1234 tags show as "Tag (1,234)" in a culture that uses
                    // commas.
                    lblHeader.Content = "Tag (" + List.Length.ToString("N0")+")"; 
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                });

            });
        }

        void Edit()
        {
            if (SelectedObject == null) return;
            Param_Tag_Edit win = new Param_Tag_Edit(SelectedObject);
            // ShowDialog returns false when the dialog closes without setting DialogResult, and
            // only that case reloads the list.
            bool? res = win.ShowDialog();

            if (res == false)
            {
                Show();
            }
        }

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // Null when the selection is cleared; Edit then does nothing.
            SelectedObject = radGridView.SelectedItem as ObjectOsintTag;
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
         }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removing the brush hides the border around the current cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

  
        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_Tag_New win = new Param_Tag_New();
            // A false result triggers a reload, so a tag created in the dialog appears in the
            // grid.
            bool? res = win.ShowDialog();
            if (res == false)
            {
                Show();
            }
        }
    }
}
