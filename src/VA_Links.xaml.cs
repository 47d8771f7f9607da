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
    /// Interaction logic for VA_Links.xaml: the files in which two persons of the analysis were
    /// seen together, one tile per file with both faces, and the selected file annotated.
    /// </summary>
    public partial class VA_Links : Page
    {
        public MainWindow mainWindow;
        /// <summary>
        /// Name holds the "name1,name2" key of FAI.DictionaryLinkCount, as VA_Network passes it.
        /// </summary>
        public ObjectList selectedItem;
        LinkObject selectedLink;
        ObjectFrame SelectedObjectFrame;
        ListViewItem SelectedFile;

        public VA_Links()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            pagger.PageIndexChanged += pagger_PageIndexChanged;
        }

        public void Show()
        {
            // Without analysis data or with an unknown link the tiles stay empty.
            if (mainWindow.FAI == null || selectedItem == null || !mainWindow.FAI.DictionaryLinkCount.ContainsKey(selectedItem.Name))
            {
                lvFaces.ItemsSource = new ObservableCollection<ListViewItem>();
                return;
            }

            selectedLink = mainWindow.FAI.DictionaryLinkCount[selectedItem.Name];
            lblGroup1.Content = selectedLink.linkId1 + " - " + selectedLink.linkId2 + " (" + selectedLink.linkSource.Count.ToString() + ")";
            SelectedFile = null;
            container_2.Visibility = Visibility.Hidden;
            ShowFaces();
        }

        /// <summary>
        /// Shows the current page of 4 files (PageSize="4" on the pager). Each tile holds the two
        /// persons' faces from that file, typed for the analysis tile menus by whether the person
        /// was recognised.
        /// </summary>
        public void ShowFaces()
        {
            List<string> files = selectedLink.linkSource.Keys.ToList();
            pagger.ItemCount = files.Count;

            ObservableCollection<ListViewItem> listAll = new ObservableCollection<ListViewItem>();
            foreach (string file in files.Skip(pagger.PageIndex * 4).Take(4))
            {
                ObjectFace face1 = GetFace(selectedLink.linkId1, file);
                ObjectFace face2 = GetFace(selectedLink.linkId2, file);

                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Guid = file;
                listViewItem.Title1 = selectedLink.linkId1;
                listViewItem.Title2 = selectedLink.linkId2;
                listViewItem.Type = mainWindow.FAI.DictionaryDetectedRecognizedFaces.ContainsKey(selectedLink.linkId1) ? "AnalysisRecognized" : "AnalysisUnknown";
                listViewItem.Type2 = mainWindow.FAI.DictionaryDetectedRecognizedFaces.ContainsKey(selectedLink.linkId2) ? "AnalysisRecognized" : "AnalysisUnknown";
                listViewItem.ObjectFace1 = face1;
                listViewItem.ObjectFace2 = face2;
                listViewItem.ObjectFrame1 = GetFaceFrame(face1);
                listViewItem.ObjectFrame2 = GetFaceFrame(face2);
                listViewItem.DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(mainWindow.CONVERT.ByteArrayToDrawingImage(face1.DetectedByte));
                listViewItem.DetectedFace2 = mainWindow.CONVERT.DrawingImageToBitmapSource(mainWindow.CONVERT.ByteArrayToDrawingImage(face2.DetectedByte));
                listViewItem.SourceName = mainWindow.FAI.DictionaryFrames[file].FileName;
                // The tile of the selected file gets a green border.
                listViewItem.BorderColor1 = (SelectedFile != null && SelectedFile.Guid == file) ? "#7CCC46" : "Black";

                listAll.Add(listViewItem);
            }

            lvFaces.ItemsSource = listAll;
        }

        /// <summary>
        /// A person has one face per file in the analysis, stored under its name in the recognised
        /// or the unknown faces.
        /// </summary>
        private ObjectFace GetFace(string _name, string _file)
        {
            List<ObjectFace> faces = mainWindow.FAI.DictionaryDetectedRecognizedFaces.ContainsKey(_name) ? mainWindow.FAI.DictionaryDetectedRecognizedFaces[_name] : mainWindow.FAI.DictionaryDetectedUnknownFaces[_name];
            return faces.First(x => x.Filename == _file);
        }

        /// <summary>
        /// The frame a tile menu works on carries only the one face, as in VA_Recognized.
        /// </summary>
        private ObjectFrame GetFaceFrame(ObjectFace _face)
        {
            ObjectFrame objFrame = new ObjectFrame();
            objFrame.Guid = _face.RecognizedGuidTargetProfile;
            objFrame.GuidTargetProfile = _face.RecognizedGuidTargetProfile;
            objFrame.GuidTargetSet = _face.RecognizedGuidTargetSet;
            objFrame.GuidTargetItem = _face.Guid;
            objFrame.ListFaces = new List<ObjectFace>();
            objFrame.ListFaces.Add(_face);
            return objFrame;
        }

        private void lvFaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvFaces.SelectedItem == null)
                return;

            SelectedFile = (ListViewItem)lvFaces.SelectedItem;
            SelectedObjectFrame = mainWindow.FAI.DictionaryFrames[SelectedFile.Guid];

            // DrawAnnotation needs the Mat decoded from the stored bytes; afterwards only
            // FrameBitmapSource is shown.
            SelectedObjectFrame.FrameMatImage = new Converter().ByteToMat(SelectedObjectFrame.FrameByteMedia);
            SelectedObjectFrame = mainWindow.FDR.DrawAnnotation(SelectedObjectFrame);
            SelectedObjectFrame.FrameMatImage.Dispose();

            // Details is offered only for image sources.
            btnDetails.Visibility = SelectedObjectFrame.Type == "Image" ? Visibility.Visible : Visibility.Collapsed;
            imgSource.Source = SelectedObjectFrame.FrameBitmapSource;
            lblTitle.Content = SelectedFile.SourceName;
            container_2.Visibility = Visibility.Visible;

            // Rebuilt so the border follows the selection.
            ShowFaces();
        }

        private void RadRibbonButton_Click(object sender, RoutedEventArgs e)
        {
            DM_Details dm = new DM_Details(SelectedObjectFrame, "DataItem");
            if (dm.IsReady)
                dm.ShowDialog();
        }

        private void pagger_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ShowFaces();
        }

        /// <summary>
        /// A tile menu added a target or deleted an item: the tiles are rebuilt.
        /// </summary>
        private void Tile_ExecuteMethod(object sender, EventArgs e)
        {
            ShowFaces();
        }
    }
}
