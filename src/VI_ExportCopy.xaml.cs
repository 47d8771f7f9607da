/*
 * Builds one tab per system connection held by the main window, each hosting a UC_CopyToMediaSet
 * set up to copy only the given frame. The tab whose connection name matches the main window's
 * selected connection is shown first. Every change of tab asks that tab's control to load its
 * list. While the main window reports a running process, the window refuses to close.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class VI_ExportCopy : Window
    {
        private MainWindow mainWindow;
        private ObjectFrame objectFrame;

        public VI_ExportCopy(ObjectFrame _objectFrame)
        {
            objectFrame = _objectFrame;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            // Tabs can only be added after InitializeComponent has created tabMain.
            PrepareConnections();
        }

        private void PrepareConnections()
        {
            int tabIndex = 0;
            for (int i = 0; i < mainWindow.listObjectSysConnection.Count; i++)
            {
                ObjectSysConnection _objectSysConnection = mainWindow.listObjectSysConnection[i];
                Telerik.Windows.Controls.RadTabItem tabItem = new Telerik.Windows.Controls.RadTabItem();
                tabItem.Header = _objectSysConnection.Name;
                tabItem.Height = 30;

                DataManagementSearch dataManagementSearch = new DataManagementSearch();
                // The search total and copy list both describe a one-item set: the frame this
                // window was opened for.
                dataManagementSearch.Total = 1;
                List<ObjectFrame> copyList = new List<ObjectFrame> { objectFrame };

                UC_CopyToMediaSet ucNew = new UC_CopyToMediaSet(_objectSysConnection, dataManagementSearch, copyList);
                
                tabItem.Content = ucNew;
                tabMain.Items.Add(tabItem);
                // Matching is by Name. With no match the first tab (index 0) is selected, and with
                // duplicate names the last match wins.
                if (_objectSysConnection.Name == mainWindow.selectedObjectSysConnection.Name)
                    tabIndex = i;
            }
            tabMain.SelectedIndex = tabIndex;
        }

        public void ValidateTab()
        {
            // Works on the tab now selected. GetList is called on every selection change, so
            // switching tabs reloads that tab's list.
            Telerik.Windows.Controls.RadTabItem tabItem = tabMain.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            UC_CopyToMediaSet UCSelected =tabItem.Content as UC_CopyToMediaSet;
            UCSelected.GetList();
        }

        private void RadRibbonButton_Click_DataManagementNew(object sender, RoutedEventArgs e)
        {
            Telerik.Windows.Controls.RadTabItem tabItem = tabMain.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            UC_CopyToMediaSet UCSelected = tabItem.Content as UC_CopyToMediaSet;
            UCSelected.DataManagementNew();
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            // IsProcessRunning belongs to the main window and is also driven by VI_ExportZip.
            // Leaving during a copy is refused.
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
                return;
            }
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
                // Cancelling the close keeps this window and the main window's blur in place. The
                // blur is removed only when the close goes ahead.
                e.Cancel = true;
            }
            else
            {
                mainWindow.Effect = null;
            }
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void tabMain_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            ValidateTab();
        }

    }
}
