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
    /// Interaction logic for UC_ListRecognized: one tile per recognised name of FML, showing the
    /// latest face matched to it.
    /// </summary>
    public partial class UC_ListRecognized : UserControl
    {
        public MainWindow mainWindow;
        public FML FML;
        public ListViewItem SelectedFace;
        public ObservableCollection<ListViewItem> ListViewItems = new ObservableCollection<ListViewItem>();

        #region Constructor
        public UC_ListRecognized()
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
            ShowPage(NewItems());
        }

        /// <summary>
        /// UC_ListUnknown and UC_ListLive override this to read their own dictionaries of FML.
        /// </summary>
        protected virtual List<ListViewItem> NewItems()
        {
            return NewItems(FML.DictionaryRecognizedFaces, true);
        }

        /// <summary>
        /// One tile per name of _faces showing its latest face; an unknown tile ("Detected") has
        /// no probability or target.
        /// </summary>
        protected List<ListViewItem> NewItems(Dictionary<string, List<ObjectFace>> _faces, bool _recognized)
        {
            List<ListViewItem> list = new List<ListViewItem>();
            foreach (KeyValuePair<string, List<ObjectFace>> item in _faces.ToList())
            {
                if (item.Value.Count == 0) continue;
                ObjectFace face = item.Value[item.Value.Count - 1];
                // The trained frame carries the name, profile and all faces the tile menu works on
                // (merge, add as target); without one a frame is built from the faces.
                ObjectFrame frame = FML.DictionaryTrainedFrames.ContainsKey(item.Key) ? FML.DictionaryTrainedFrames[item.Key] :
                    new ObjectFrame { Name = item.Key, GuidTargetProfile = _recognized ? face.RecognizedGuidTargetProfile : null, GuidTargetSet = _recognized ? face.RecognizedGuidTargetSet : null, ListFaces = item.Value };
                list.Add(new ListViewItem
                {
                    Guid = item.Key,
                    Type = _recognized ? "Recognized" : "Detected",
                    Title1 = item.Key,
                    Name1 = item.Key,
                    Age1 = face.RecognizedAge,
                    Gender1 = face.RecognizedGender,
                    // "-1" marks a tile without a probability, so only its plain title shows.
                    Probability1 = _recognized ? face.RecognizedSimilarity.ToString() + "%" : "-1",
                    TargetSetName = _recognized ? face.RecognizedTargetSetName : null,
                    TargetPriority = _recognized ? face.RecognizedPriority : null,
                    TargetType = _recognized ? face.RecognizedType : null,
                    DetectedFace1 = face.DetectedDrawingImage != null ? mainWindow.CONVERT.DrawingImageToBitmapSource(face.DetectedDrawingImage) : frame.FrameBitmapSource,
                    ObjectFace1 = face,
                    ObjectFrame1 = frame,
                    Train_FML = FML
                });
            }
            return list;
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
                else if (IsChanged(shown, item) || shown.BorderColor1 != item.BorderColor1) ListViewItems[ListViewItems.IndexOf(shown)] = item;
            }
            SetGrid(ListViewItems.Count);
            if (lvFiles.ItemsSource != ListViewItems) lvFiles.ItemsSource = ListViewItems;
        }

        /// <summary>
        /// A tile is replaced when it shows another face; UC_ListLive compares frames.
        /// </summary>
        protected virtual bool IsChanged(ListViewItem _shown, ListViewItem _item)
        {
            return _shown.ObjectFace1 != _item.ObjectFace1;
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
