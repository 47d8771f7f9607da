using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class DM_ExportCopy : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;
        private List<ObjectFrame> listFrames;

        /// <summary>
        /// The search names the stored items to copy (ListGuidDataItem or ListGuidDataSet) and
        /// the frames list holds items that are not stored yet; Total counts both. The owner
        /// window is unblurred only in Window_Closing.
        /// </summary>
        public DM_ExportCopy(DataManagementSearch _dataManagementSearch, List<ObjectFrame> _listFrames)
        {
            dataManagementSearch = _dataManagementSearch;
            listFrames = _listFrames;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            PrepareConnections();
        }

        /// <summary>
        /// One tab per data connection, each with its own copy control over the same search and
        /// frames.
        /// </summary>
        private void PrepareConnections()
        {
            int tabIndex = 0;
            for (int i = 0; i < mainWindow.listObjectSysConnection.Count; i++)
            {
                ObjectSysConnection _objectSysConnection = mainWindow.listObjectSysConnection[i];
                Telerik.Windows.Controls.RadTabItem tabItem = new Telerik.Windows.Controls.RadTabItem();
                tabItem.Header = _objectSysConnection.Name;
                tabItem.Height = 30;
                tabItem.Content = new UC_CopyToMediaSet(_objectSysConnection, dataManagementSearch, listFrames);
                tabMain.Items.Add(tabItem);
                if (_objectSysConnection.Name == mainWindow.selectedObjectSysConnection.Name)
                    tabIndex = i;
            }
            // Setting the index fires SelectionChanged, which loads that tab's list.
            tabMain.SelectedIndex = tabIndex;
        }

        public void ValidateTab()
        {
            Telerik.Windows.Controls.RadTabItem tabItem = tabMain.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            UC_CopyToMediaSet UCSelected = tabItem.Content as UC_CopyToMediaSet;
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
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
                return;
            }
            Close();
        }

        /// <summary>
        /// A running copy blocks closing, including via Escape.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mainWindow.IsProcessRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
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
