/*
 * Shows one page of up to ten detected frames for the selected face in a grid, paged by a Telerik
 * pager. ShowItems fetches the frames from FML by the selected face's Title1, merges that page
 * into ListViewItems by Guid, trims it, marks the selected entry green and binds the result to
 * lvFiles. FML, Parent and SelectedFace are public fields that must be set before ShowItems runs.
 * Picking a grid entry updates SelectedFace and raises ExecuteMethod for its subscribers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using static RaldeDex.FML;
using System.Linq;
using System.Windows.Media.Effects;
using Microsoft.VisualBasic;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UC_ListDetected
    /// </summary>
    public partial class UC_ListDetected : UserControl
    {
        public MainWindow mainWindow;
        public FML FML;
        public ListViewItem SelectedFace;
        public string SelectedFaceGuid = "";
        public ObservableCollection<ListViewItem> ListViewItems = new ObservableCollection<ListViewItem>();
        public RadTabItem Parent;

        #region Constructor
        public UC_ListDetected()
        {
            // The cast throws if the application's main window is not a MainWindow.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
            // Subscribed after InitializeComponent, because pagger exists only once the XAML is
            // loaded.
            pagger.PageIndexChanged += pagger_PageIndexChanged;
        }
        #endregion

        #region Main / Show Details
        public void ShowItems()
        {
            ObservableCollection<ListViewItem> list = FML.GetDictionaryFrames(SelectedFace.Title1);
            pagger.ItemCount = list.Count;
            Parent.Header = "Detected (" + list.Count.ToString() + ")";
            // Page window of ten: page index 2 gives start 20 and end 29, and items outside it are
            // skipped.
            int start = pagger.PageIndex * 10;
            int end = start + 9;
            int currentItemIndex = -1;
            foreach (ListViewItem item in list)
            {
                currentItemIndex++;
                if (currentItemIndex < start)
                    continue;
                if (currentItemIndex > end)
                    break;
                bool find = false;
                // There is no break, so every entry with the same Guid is replaced by the fresh
                // item and keeps its position.
                for (int i = 0; i < ListViewItems.Count; i++)
                {
                    ListViewItem tmp = ListViewItems[i];
                    if (tmp.Guid == item.Guid)
                    {
                        ListViewItems[i] = item;
                        find = true;
                    }
                }
                // A new item goes to its place on the page, so the newest faces, which come first,
                // stay when the page is cut to ten below.
                if (!find) ListViewItems.Insert(Math.Min(currentItemIndex - start, ListViewItems.Count), item);
            }
            // Keeps at most ten entries, matching the pager's PageSize of 10.
            for (int i = ListViewItems.Count - 1; i >= 10; i--)
            {
                ListViewItems[i] = null;
                ListViewItems.RemoveAt(i);
            }
            // Green marks the entry whose Guid matches the last selection, and every other entry
            // is reset to black, so an old highlight does not survive a refresh.
            for (int i = 0; i < ListViewItems.Count; i++)
            {
                if (SelectedFaceGuid == ListViewItems[i].Guid)
                {
                    ListViewItems[i].BorderColor1 = "#7CCC46";
                    ListViewItems[i].TileColor1 = "#7CCC46";
                }
                else
                {
                    ListViewItems[i].BorderColor1 = "Black";
                    ListViewItems[i].TileColor1 = "Black";
                }
            }
            SetGrid(ListViewItems.Count);
            lvFiles.ItemsSource = ListViewItems;
        }
        private void SetGrid(int _count)
        {
            // Up to four entries fit one column, and five to ten use two, with star row height
            // sharing the space equally.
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
        private void pagger_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            // A fresh collection drops the previous page's entries, so the merge in ShowItems
            // starts empty and inserts the new page in order.
            ListViewItems = new ObservableCollection<ListViewItem>();
            ShowItems();
        }
        #endregion
        private void list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection raises nothing.
            if (lvFiles.SelectedItem == null) return;

            SelectedFace = lvFiles.SelectedItem as ListViewItem;
            // Stored so the next ShowItems call can highlight this entry again.
            SelectedFaceGuid = SelectedFace.Guid;
            OnExecuteMethod();
        }
        public event EventHandler ExecuteMethod;
        protected virtual void OnExecuteMethod()
        {
            ExecuteMethod?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Forwards this handler's event as ExecuteMethod, so subscribers see it the same way as a
        /// selection.
        /// </summary>
        protected void ParentWPF_method_Refresh(object sender, EventArgs e)
        {
            OnExecuteMethod();
        }
    }
}
