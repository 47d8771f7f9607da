/*
 * Lists all tag types in a grid, following the same pattern as the tag page. Show fetches the list
 * on a thread-pool task behind a busy indicator and hands the result to the grid on the UI thread.
 * The selection handler remembers the chosen row for Edit, and the edit and create dialogs lead to
 * a reload when they return false.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_TagType.xaml
    /// </summary>
    public partial class Param_TagType : Page
    {
        MainWindow mainWindow;
        ObjectOsintTagType[] List;
        ObjectOsintTagType SelectedObject;

        public Param_TagType()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching tag types. Please stand by...";
            busy.IsBusy = true;
            // The blocking service call runs on a task; the UI is touched only inside
            // Dispatcher.Invoke.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    List = mainWindow.webServiceOsint.Osint_ParamTagTypeSelect();
                }
                catch (System.Exception ex)
                {
                    // On error the indicator is cleared and the message shown; the return skips
                    // the grid update, so the previous list stays.
                    System.Windows.Application.Current.Dispatcher.Invoke(delegate
                    {
                        busy.IsBusy = false;
                        System.Windows.MessageBox.Show(ex.Message);
                    });
                    return;
                }

                System.Windows.Application.Current.Dispatcher.Invoke(delegate
                {

                    // The header count uses "N0", so 1234 becomes "Tag Type (1,234)" with the
                    // culture's group separator.
                    lblHeader.Content = "Tag Type (" + List.Length.ToString("N0")+")"; 
                    radGridView.ItemsSource = List;
                    busy.IsBusy = false;
                });

            });
        }

        void Edit()
        {
            // With no row selected, no dialog opens.
            if (SelectedObject == null) return;
            Param_TagType_Edit win = new Param_TagType_Edit(SelectedObject);
            bool? res = win.ShowDialog();

            if (res == false)
            {
                Show();
            }
        }

        private void radGridViewUser_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // Tracks the row Edit will open; it becomes null when the selection clears.
            SelectedObject = radGridView.SelectedItem as ObjectOsintTagType;
        }

        private void radGridViewUser_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridViewUser_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removing the brush hides the border around the current cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_TagType_New win = new Param_TagType_New();
            // A false result, from a close without DialogResult, triggers a reload so a newly
            // created tag type appears.
            bool? res = win.ShowDialog();
            if (res == false)
            {
                Show();
            }
        }
    }
}
