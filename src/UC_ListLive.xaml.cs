using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UC_ListLive: the faces of the current frame, recognised ones first,
    /// then unknown ones, from FML's live dictionaries.
    /// </summary>
    public partial class UC_ListLive : UserControl
    {
        public MainWindow mainWindow;
        public FML FML;
        public ListViewItem SelectedFace;
        public ObservableCollection<ListViewItem> ListViewItems = new ObservableCollection<ListViewItem>();

        #region Constructor
        public UC_ListLive()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
            // Subscribed after InitializeComponent, since the pager only exists from that point.
            pagger.PageIndexChanged += pagger_PageIndexChanged;
        }
        #endregion

        #region Main / Show Items
        /// <summary>
        /// FML must be assigned before this runs. Tiles are keyed by name (Guid and Title1), so the
        /// detected list can look the name up in FML and a refresh replaces a tile in place.
        /// </summary>
        public void ShowItems()
        {
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (KeyValuePair<string, ObjectFrame> item in FML.DictionaryLiveRecognized.ToList())
            {
                list.Add(NewItem(item.Key, item.Value, "Recognized"));
            }
            foreach (KeyValuePair<string, ObjectFrame> item in FML.DictionaryLiveUnknown.ToList())
            {
                list.Add(NewItem(item.Key, item.Value, "Detected"));
            }
            ShowPage(list);
        }

        /// <summary>
        /// A live frame holds the face seen now (FrameBitmapSource) and the person it was matched
        /// to; unknown faces have no probability ("-1").
        /// </summary>
        private ListViewItem NewItem(string _name, ObjectFrame _frame, string _type)
        {
            ObjectFace face = _frame.ListFaces.Count > 0 ? _frame.ListFaces[_frame.ListFaces.Count - 1] : null;
            return new ListViewItem
            {
                Guid = _name,
                Type = _type,
                Title1 = _name,
                Name1 = _name,
                Description = _frame.Description,
                Age1 = _frame.Age,
                Gender1 = _frame.Gender,
                Probability1 = (_type == "Recognized" && face != null) ? face.RecognizedSimilarity.ToString() + "%" : "-1",
                TargetPriority = _frame.TargetPriority,
                TargetType = _frame.TargetType,
                DetectedFace1 = _frame.FrameBitmapSource,
                ObjectFace1 = face,
                ObjectFrame1 = _frame,
                Train_FML = FML
            };
        }

        /// <summary>
        /// Shows list positions PageIndex*10 to PageIndex*10+9 (the pager's PageSize of 10). Tiles
        /// that left the page are removed, the others replaced by Guid, so the view is not rebuilt
        /// on every frame.
        /// </summary>
        private void ShowPage(List<ListViewItem> _list)
        {
            pagger.ItemCount = _list.Count;
            List<ListViewItem> page = _list.Skip(pagger.PageIndex * 10).Take(10).ToList();
            for (int i = ListViewItems.Count - 1; i >= 0; i--)
            {
                if (!page.Any(x => x.Guid == ListViewItems[i].Guid)) ListViewItems.RemoveAt(i);
            }
            foreach (ListViewItem item in page)
            {
                // Only the one matching the selected face is highlighted.
                item.BorderColor1 = (SelectedFace != null && SelectedFace.Guid == item.Guid) ? "#7CCC46" : "Black";
                item.TileColor1 = item.BorderColor1;
                ListViewItem shown = ListViewItems.FirstOrDefault(x => x.Guid == item.Guid);
                if (shown == null) ListViewItems.Add(item);
                else if (shown.ObjectFrame1 != item.ObjectFrame1 || shown.BorderColor1 != item.BorderColor1) ListViewItems[ListViewItems.IndexOf(shown)] = item;
            }
            SetGrid(ListViewItems.Count);
            if (lvFiles.ItemsSource != ListViewItems) lvFiles.ItemsSource = ListViewItems;
        }

        private void SetGrid(int _count)
        {
            // Fewer than five tiles fit in one column, and five or more use two.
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
            ListViewItems = new ObservableCollection<ListViewItem>();
            ShowItems();
        }
        #endregion

        private void list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection or replacing the selected tile raises this with a null item,
            // which is ignored.
            if (lvFiles.SelectedItem == null) return;

            SelectedFace = lvFiles.SelectedItem as ListViewItem;
            OnExecuteMethod();
        }

        /// <summary>
        /// A tile's menu changed the training (merge, remove, new target): the host refreshes.
        /// </summary>
        private void Tile_ExecuteMethod(object sender, EventArgs e)
        {
            OnExecuteMethod();
        }

        public event EventHandler ExecuteMethod;
        protected virtual void OnExecuteMethod()
        {
            ExecuteMethod?.Invoke(this, EventArgs.Empty);
        }
    }
}
