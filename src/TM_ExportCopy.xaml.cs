using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    /// <summary>
    /// Copies the targets of a target set into a target set of any connection.
    /// </summary>
    public partial class TM_ExportCopy : Window
    {
        private MainWindow mainWindow;
        private DataManagementSearch dataManagementSearch;

        /// <summary>
        /// The search names the source set in GuidTargetSet and its number of targets in Total.
        /// </summary>
        public TM_ExportCopy(DataManagementSearch _dataManagementSearch)
        {
            dataManagementSearch = _dataManagementSearch;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            PrepareConnections();
        }

        /// <summary>
        /// One tab per connection, each with its own copy control; the tab of the connection in
        /// use is selected first.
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

                UC_CopyToTargetSet ucNew = new UC_CopyToTargetSet(_objectSysConnection, dataManagementSearch);

                tabItem.Content = ucNew;
                tabMain.Items.Add(tabItem);
                if (_objectSysConnection.Name == mainWindow.selectedObjectSysConnection.Name)
                    tabIndex = i;
            }
            // Setting the index after all tabs exist fires SelectionChanged, which loads that
            // tab's list.
            tabMain.SelectedIndex = tabIndex;
        }

        public void ValidateTab()
        {
            Telerik.Windows.Controls.RadTabItem tabItem = tabMain.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            if (tabItem == null)
                return;
            UC_CopyToTargetSet UCSelected = tabItem.Content as UC_CopyToTargetSet;
            UCSelected.GetList();
        }

        private void RadRibbonButton_Click_TargetManagementNew(object sender, RoutedEventArgs e)
        {
            Telerik.Windows.Controls.RadTabItem tabItem = tabMain.SelectedItem as Telerik.Windows.Controls.RadTabItem;
            if (tabItem == null)
                return;
            UC_CopyToTargetSet UCSelected = tabItem.Content as UC_CopyToTargetSet;
            UCSelected.TargetManagementNew();
            // TM_New clears the blur when it closes, while this window stays open.
            mainWindow.Effect = new BlurEffect();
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
        /// A running copy blocks closing, including by Escape.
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
