/*
 * Lists request log entries fetched from the main web service and lets the user export the grid or
 * open details for one entry. Show turns on the busy indicator, fetches on a worker thread, then
 * updates the header count, the grid's ItemsSource and the busy state through the dispatcher.
 * Errors from the fetch and from the UI update are both reported in a message box that also clears
 * the indicator. Double-clicking an entry opens a details window for the data item it refers to,
 * using the entry's GuidDataItem.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;

using Newtonsoft.Json;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows;
using Microsoft.Win32;


namespace RaldeDex
{
    /// <summary>
    /// Interakcija logika za SM_RequestLog.xaml
    /// </summary>
    public partial class SM_RequestLog : Page
    {
        MainWindow mainWindow;
        /// <summary>
        /// Written on the worker thread and read on the UI thread only after the synchronous Invoke
        /// returns.
        /// </summary>
        private RaldeDexWS_IIS.ObjectRequestLog[] List;
        private RaldeDexWS_IIS.ObjectRequestLog SelectedObject;
        public SM_RequestLog()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            this.InitializeComponent();
        }

        public void Show()
        {
            busy.IsIndeterminate = true;
            busy.BusyContent = "Fetching letters. Please stand by...";
            busy.IsBusy = true;

            Task.Run(() =>
            {
                // The call runs on a worker thread. If it throws, the error is shown and the
                // busy indicator is cleared on the UI thread.
                try
                {
                    List = mainWindow.webService.Osint_RequestLogSelect();
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The message box is shown before busy is cleared and it blocks, so the
                        // indicator stays up until the user dismisses the error.
                        MessageBox.Show(ex.Message, "Error");
                        busy.IsBusy = false;
                    }));
                    return;
                }

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // If an exception is raised here, a message box is shown and the busy
                    // indicator is cleared.
                    try
                    {
                        // With N0, 1500 entries give a header ending in " (1,500)" under en-US.
                        // Separators follow the current culture.
                        lblHeader.Content = "Broj zahtjeva" + " (" + List.Length.ToString("N0") + ")";
                        radGridView.ItemsSource = List;
                        busy.IsBusy = false;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, "Error");
                        busy.IsBusy = false;
                    }


                }));

            });
        }
        private void Button_Click_Export(object sender, RoutedEventArgs e)
        {
            string ext = "xls";
            SaveFileDialog dlg = new SaveFileDialog
            {
                DefaultExt = ext,
                RestoreDirectory = true,
                Filter = String.Format("{1} files (*.{0})|*.{0}|All files (*.*)|*.*", ext, "Excel"),
                FilterIndex = 1
            };
            if (dlg.ShowDialog() == true)
            {
                // The using block closes the stream after the export, including when Export
                // throws.
                using (Stream stream = dlg.OpenFile())
                {
                    GridViewExportOptions op = new GridViewExportOptions();
                    // The content written is HTML even though the file gets an .xls extension.
                    // Column headers and footers are included, and group footers are left out.
                    op.Format = ExportFormat.Html;
                    op.ShowColumnHeaders = true;
                    op.ShowColumnFooters = true;
                    op.ShowGroupFooters = false;
                    radGridView.Export(stream, op);
                }
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Null when the selection is cleared, and the double-click handler then returns
            // without opening anything.
            SelectedObject = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectRequestLog;
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedObject == null)
            {
                return;
            }
            // The frame carries only the entry's GuidDataItem together with the "DataItem" tag.
            // The window is shown modally only when its IsReady is true.
            DM_Details window = new DM_Details(new ObjectFrame { Guid = SelectedObject.GuidDataItem }, "DataItem");
            if (window.IsReady)
                window.ShowDialog();
        }

        private void radGridView_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clearing the brush hides the border the grid draws around the focused cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }
    }
}
