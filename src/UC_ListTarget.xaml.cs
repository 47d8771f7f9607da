/*
 * Shows, ten per page, the target templates belonging to the profile of a selected face, as tiles
 * in a list. The tab header shows the total count. Changing the pager's page rebuilds the list.
 * Before ShowItems is called, the caller must set SelectedFace, mainWindow and Parent.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UC_ListTarget.xaml
    /// </summary>
    public partial class UC_ListTarget : UserControl
    {
        public FML FML;
        public ListViewItem SelectedFace;
        public MainWindow mainWindow;
        public RadTabItem Parent;
        public ObservableCollection<ListViewItem> ListViewItems = new ObservableCollection<ListViewItem>();
        public string ShowTargetGuid;

        public UC_ListTarget()
        {
            InitializeComponent();
            // Each page change reloads the whole template list and shows only that page's slice.
            pagger.PageIndexChanged += Pagger_PageIndexChanged;

        }

        /// <summary>
        /// Fetches every template of the profile (Limit "-1"), sets the pager's total, and builds
        /// tiles only for the current page. It binds a new local collection each time.
        /// </summary>
        public void ShowItems()
        {
            ObservableCollection <ListViewItem> ListViewItems = new ObservableCollection<ListViewItem>();
            ObjectList objectList = new ObjectList();
            objectList.GuidTargetProfile = SelectedFace.ObjectFrame1.GuidTargetProfile;
            var List = mainWindow.dbLocal.dbTargetManagementItemTemplate.Select(objectList, new DataManagementSearch { Limit= "-1" });
            Parent.Header = "Target (" + List.Count + ")";
            pagger.ItemCount = List.Count;

            // Page window. For example, PageIndex 2 gives items 20 through 29, and a last page
            // with fewer items simply runs out.
            int first = pagger.PageIndex * 10;
            int last = first + 9;
            for (int i = 0; i < List.Count; i++)
            {
                if (i < first)
                {
                    continue;
                }
                if (i > last)
                {
                    break;
                }
                var item = List[i];
                var newItem = new ListViewItem
                {
                    Type = "Info",
                    ObjectFrame1 = item,
                    Id1 = item.Id,
                    Title1 = item.FileName,
                    DetectedFace1 = item.FrameBitmapSource,
                    TileColor1 = "Black",
                    BorderColor1 = "Black"
                };
                ListViewItems.Add(newItem);
            }

            ShowTargetGuid = SelectedFace.ObjectFrame1.GuidTargetProfile;
            SetGrid(ListViewItems.Count);
            lvFiles.ItemsSource = ListViewItems;
            

        }

        /// <summary>
        /// Fewer than 5 tiles use one column and 5 or more use two; the rows share the height
        /// equally.
        /// </summary>
        private void SetGrid(int _count)
        {
            if (_count < 5)
            {
                lvFiles.ColumnsCount = 1;
            }
            else
            {
                lvFiles.ColumnsCount = 2;
            }
            lvFiles.RowHeight = new GridLength(1, GridUnitType.Star);
        }


        public event EventHandler ExecuteMethod;

        /// <summary>
        /// Raises ExecuteMethod with empty arguments, and only when it has subscribers.
        /// </summary>
        protected virtual void OnExecuteMethod()
        {
            ExecuteMethod?.Invoke(this, EventArgs.Empty);
        }

        private void Pagger_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ListViewItems = new ObservableCollection<ListViewItem>();
            ShowItems();
        }
    }
}
