/*
 * Lists the recognized targets from mainWindow.FAI in a grid, pages the matched faces of the
 * chosen target four at a time, and shows a chosen face's source frame with annotations drawn by
 * mainWindow.FDR. Control runs from a grid selection to ShowFaces, then from a tile selection to
 * the annotated frame in container_3. The fields selectedItem, selectedList, SelectedFile and
 * SelectedObjectFrame carry that chain between handlers. Two export menus act either on every face
 * of the selected target or on the frame last opened: copying through DM_ExportCopy, writing
 * annotated JPEGs to a folder, or packing them into a .7z with a password. The whole-target folder
 * and archive exports run on a worker task and report back through the Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Emgu.CV;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

#pragma warning disable IDE0068 // Use recommended dispose pattern

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for VA_Recognized.xaml
    /// </summary>
    public partial class VA_Recognized : Page
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor; every data source (FAI,
        /// FDR, CONVERT, busy indicator, buffer fields) is reached through it.
        /// </summary>
        public MainWindow mainWindow;
        /// <summary>
        /// Target row chosen in the grid; it survives across calls to Show, which uses its Name to
        /// select the same row again after the list is rebuilt.
        /// </summary>
        public ObjectList selectedItem;
        /// <summary>
        /// Row position of selectedItem in the rebuilt list, or -1 when there is nothing to select;
        /// read later by GridView_Loaded.
        /// </summary>
        int selectedIndex = -1;
        /// <summary>
        /// Faces of the current target, in the order kept by DictionaryDetectedRecognizedFaces; a
        /// tile's ListIndex indexes into this list, not into the visible page.
        /// </summary>
        List<ObjectFace> selectedList;
        /// <summary>
        /// Source frame of the last opened tile after DrawAnnotation; the single-item exports and
        /// the details dialog work on it, so they need a tile to have been opened first.
        /// </summary>
        ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// Tile last opened in lvFaces; ShowFaces uses its GuidTargetItem to draw that tile with a
        /// green border, and null means no detail panel is shown.
        /// </summary>
        ListViewItem SelectedFile;

        public VA_Recognized()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            // Subscribed here once; radGridView_SelectionChanged detaches and reattaches this
            // handler around its own page reset.
            pagger.PageIndexChanged += pagger_PageIndexChanged;
        }

        public void Show()
        {
            // A selection still waiting from an earlier Show is dropped; this one adds its own.
            radGridView.Loaded -= GridView_Loaded;
            ObservableCollection<ObjectList> dataitemList = new ObservableCollection<ObjectList>();

            // With no analysis or no recognized faces the grid gets an empty list and returns
            // before selectedIndex is reset, no Loaded handler is added and the panels are left as
            // they were.
            if (mainWindow.FAI == null || mainWindow.FAI.DictionaryDetectedRecognizedFaces.Count == 0)
            {
                radGridView.ItemsSource = dataitemList;
                return;
            }

            // Reset before the loop so a selectedItem whose name is no longer in
            // ListSortedRecognized leaves nothing to reselect.
            selectedIndex = -1;

            // Rows follow ListSortedRecognized; each name is also looked up as a key in
            // DictionaryDetectedRecognizedFaces, so that list and the dictionary must hold the
            // same names.
            for (int i = 0; i < mainWindow.FAI.ListSortedRecognized.Count; i++)
            {
                var item = mainWindow.FAI.ListSortedRecognized[i];

                ObjectList objectList = new ObjectList();
                objectList.Name = item;
                objectList.Total = mainWindow.FAI.DictionaryDetectedRecognizedFaces[item].Count;

                if (selectedItem != null)
                {
                    // Matching is by name only; with duplicate names the last match wins because
                    // the loop keeps overwriting selectedIndex.
                    if (item == selectedItem.Name)
                    {
                        selectedIndex = i;
                    }
                }

                dataitemList.Add(objectList);
            }

            radGridView.ItemsSource = dataitemList;

            // The row is selected only once the grid has loaded, since containers and Items for
            // the new source may not exist yet at this point.
            if (selectedIndex != -1)
            {
                radGridView.Loaded += GridView_Loaded;
            }

            lblGroup1.Content = "Recognized Targets (" + dataitemList.Count.ToString() + ")";

            // Each Show starts back at the target list; the faces panel and detail panel stay
            // hidden until a target and then a tile are picked.
            container_1.Visibility = Visibility.Visible;
            container_2.Visibility = Visibility.Hidden;
            container_3.Visibility = Visibility.Hidden;
        }

        private void GridView_Loaded(object sender, RoutedEventArgs e)
        {
            // Relies on selectedIndex set by Show; Items matches the order of dataitemList, so the
            // index found there selects the same target.
            var itemAtIndex = radGridView.Items[selectedIndex];

            radGridView.SelectedItem = itemAtIndex;

            DataGridRow itemContainer = radGridView.ItemContainerGenerator.ContainerFromIndex(selectedIndex) as DataGridRow;
            // A null container means the row is not generated yet, typically because it lies
            // outside the virtualized visible area, so the grid is scrolled to it.
            if (itemContainer == null)
            {
                radGridView.ScrollIntoView(itemAtIndex);
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Setting SelectedItem in GridView_Loaded also ends up here, so restoring a selection
            // reloads that target's faces as well.
            selectedItem = (ObjectList)radGridView.SelectedItem;

            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }

            // A new target drops the opened tile, so ShowFaces draws every border black and hides
            // container_3.
            SelectedFile = null;

            // Detached so that forcing page 0 does not raise PageIndexChanged and run ShowFaces a
            // second time before the call below.
            pagger.PageIndexChanged -= pagger_PageIndexChanged;
            pagger.PageIndex = 0;
            pagger.PageIndexChanged += pagger_PageIndexChanged;

            ShowFaces();
        }

        /// <summary>
        /// Rebuilds the visible page of face tiles from selectedItem; it runs on target change,
        /// page change and after a tile is opened, and expects selectedItem to be set.
        /// </summary>
        public void ShowFaces()
        {
            selectedList = mainWindow.FAI.DictionaryDetectedRecognizedFaces[selectedItem.Name];

            lblGroup2.Content = "Images (" + selectedList.Count.ToString() + ")";

            // Gives the pager the total face count so it can work out its page count from its own
            // page size.
            pagger.ItemCount = selectedList.Count;

            // Four tiles per page: page index 2 gives minIndex 8 and maxIndex 11, so faces 8 to 11
            // are shown and the loop stops at 12.
            int minIndex = pagger.PageIndex * 4;
            int maxIndex = minIndex + 3;
            // Starts at -1 so the first increment makes it 0; it always equals i, so tiles outside
            // the page are skipped before any image is decoded.
            int realIndex = -1;

            ObservableCollection<ListViewItem> listAll = new ObservableCollection<ListViewItem>();

            for (int i = 0; i < selectedList.Count; i++)
            {
                realIndex++;
                if (realIndex < minIndex)
                {
                    continue;
                }

                if (realIndex > maxIndex)
                {
                    break;
                }

                var item = selectedList[i];

                ObjectFrame objFrame = new ObjectFrame();
                // Guid takes the profile Guid while GuidTargetItem takes the face's own Guid; the
                // highlight test and listViewItem.Guid use the latter.
                objFrame.Guid = item.RecognizedGuidTargetProfile;
                objFrame.GuidTargetProfile = item.RecognizedGuidTargetProfile;
                objFrame.GuidTargetSet = item.RecognizedGuidTargetSet;
                objFrame.GuidTargetItem = item.Guid;
                objFrame.ListFaces = new List<ObjectFace>();
                objFrame.ListFaces.Add(item);

                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Title1 = item.RecognizedName;
                listViewItem.ObjectFrame1 = objFrame;
                listViewItem.Guid = objFrame.GuidTargetItem;
                listViewItem.ObjectFace1 = item;
                listViewItem.Probability1 = item.RecognizedSimilarity.ToString() + "%";
                listViewItem.DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(mainWindow.CONVERT.ByteArrayToDrawingImage(item.DetectedByte));
                listViewItem.Type = "AnalysisRecognized";
                // The full source frame is looked up by the face's Filename, so every face must
                // have an entry in DictionaryFrames.
                listViewItem.SourceImage = new Converter().ByteToBitmapSource(mainWindow.FAI.DictionaryFrames[item.Filename].FrameByteMedia);
                listViewItem.SourceName = mainWindow.FAI.DictionaryFrames[item.Filename].FileName;
                // Keeps the position in the whole list, which lvFaces_SelectionChanged needs to
                // find the face again regardless of the page.
                listViewItem.ListIndex = i;

                // Only the tile of the opened face gets the green border; all others, and all
                // tiles when nothing is opened, are black.
                if (SelectedFile != null)
                {
                    if (SelectedFile.ObjectFrame1.GuidTargetItem == listViewItem.Guid)
                    {
                        listViewItem.BorderColor1 = "#7CCC46";
                    }
                    else
                    {
                        listViewItem.BorderColor1 = "Black";
                    }
                }
                else
                {
                    listViewItem.BorderColor1 = "Black";
                }

                listAll.Add(listViewItem);
            }

            lvFaces.ItemsSource = listAll;

            container_2.Visibility = Visibility.Visible;

            // An opened tile keeps container_3 visible across page changes, even when that tile is
            // not on the current page.
            if (SelectedFile == null)
            {
                container_3.Visibility = Visibility.Hidden;
            }
        }

        private void lvFaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ShowFaces at the end replaces ItemsSource, which can raise this event again with no
            // selection; this return stops that call.
            if (lvFaces.SelectedItem == null)
                return;

            SelectedFile = (ListViewItem)lvFaces.SelectedItem;

            var itemFace = selectedList[SelectedFile.ListIndex];

            SelectedObjectFrame = mainWindow.FAI.DictionaryFrames[itemFace.Filename];

            // Annotation size follows the larger image side, checked from the top tier down: a
            // 1280×720 frame fails 1500 but passes 1200, giving thickness 4 and font 20. Frames of
            // 400 or less on both sides keep whatever values the config already holds.
            if (SelectedFile.SourceImage.Width > 1500 || SelectedFile.SourceImage.Height > 1500)
            {
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationBorderThickness = 6;
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationFontSize = 25;
            }
            else if (SelectedFile.SourceImage.Width > 1200 || SelectedFile.SourceImage.Height > 1200)
            {
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationBorderThickness = 4;
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationFontSize = 20;
            }
            else if (SelectedFile.SourceImage.Width > 900 || SelectedFile.SourceImage.Height > 900)
            {
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationBorderThickness = 3;
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationFontSize = 14;
            }
            else if (SelectedFile.SourceImage.Width > 600 || SelectedFile.SourceImage.Height > 600)
            {
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationBorderThickness = 2;
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationFontSize = 12;
            }
            else if (SelectedFile.SourceImage.Width > 400 || SelectedFile.SourceImage.Height > 400)
            {
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationBorderThickness = 1;
                SelectedObjectFrame.ObjectDataItemConfig.AnnotationFontSize = 9;
            }

            // DrawAnnotation works on FrameMatImage, so the Mat is decoded from the stored bytes
            // first and disposed right after; only FrameBitmapSource is used later.
            SelectedObjectFrame.FrameMatImage = new Converter().ByteToMat(SelectedObjectFrame.FrameByteMedia);
            // The returned frame replaces the field, and the export and details actions later use
            // this annotated result.
            SelectedObjectFrame = mainWindow.FDR.DrawAnnotation(SelectedObjectFrame);
            SelectedObjectFrame.FrameMatImage.Dispose();

            // Details are offered for images and hidden for videos; any other Type leaves the
            // button as it was.
            if (SelectedObjectFrame.Type == "Image")
                btnDetails.Visibility = Visibility.Visible;
            else if (SelectedObjectFrame.Type == "Video")
                btnDetails.Visibility = Visibility.Collapsed;

            imgSource.Source = SelectedObjectFrame.FrameBitmapSource;

            lblTitle.Content = SelectedFile.SourceName;

            container_3.Visibility = Visibility.Visible;

            // Redrawn so the green border moves to the tile just opened.
            ShowFaces();
        }

        private void RadRibbonButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens details for the frame last shown in container_3; the dialog is shown only when
            // it reports IsReady.
            DM_Details dm = new DM_Details(SelectedObjectFrame, "DataItem");
            if (dm.IsReady)
                dm.ShowDialog();
        }

        private void radGridViewProjects_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void pagger_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ShowFaces();
        }

        private void RadMenuItemMMExport_Click(object sender, RadRoutedEventArgs e)
        {
            // Closes the drop-down first, then dispatches on the Name of the menu item that raised
            // the click.
            btnMMExport.IsOpen = false;

            RadMenuItem obj = e.OriginalSource as RadMenuItem;
            if (obj.Name == "btnExportBuffer")
            {
                ObjectFrame objFrame = new ObjectFrame();
                // The buffer frame carries only the face list, which is the same List instance
                // stored in the dictionary, not a copy.
                objFrame.ListFaces = mainWindow.FAI.DictionaryDetectedRecognizedFaces[selectedItem.Name];

                mainWindow.bufferObjectFrame = objFrame;
                mainWindow.BufferRequestedFromWindow = "VisualAnalysis";
            }
            else if (obj.Name == "btnExportCopy")
            {
                ExportCopy();
            }
            else if (obj.Name == "btnExportFolder")
            {
                ExportFolder();
            }
            else if (obj.Name == "btnExportZip")
            {
                ExportZip();
            }
        }

        /// <summary>
        /// Builds a copy request from every face of the selected target: image frames go in by
        /// Guid, other frames are sent as cloned frames described as JPEG files.
        /// </summary>
        public void ExportCopy()
        {
            DataManagementSearch searchResult = new DataManagementSearch();
            List<ObjectFrame> listDataItem = new List<ObjectFrame>();
            foreach (var faceObj in mainWindow.FAI.DictionaryDetectedRecognizedFaces[selectedItem.Name])
            {
                // Counts faces, not frames, so a frame holding several faces of this target adds
                // to Total and to the lists once per face.
                searchResult.Total++;

                ObjectFrame objFrame = mainWindow.FAI.DictionaryFrames[faceObj.Filename].Clone();

                if (objFrame.Type == "Image")
                    searchResult.ListGuidDataItem.Add(objFrame.Guid);
                else
                {
                    objFrame.FileType = "1";
                    objFrame.FileName = faceObj.Filename;
                    objFrame.FileExtension = ".jpg";
                    // Seconds since 1970-01-01 measured from local time, cast to int and stored as
                    // text.
                    objFrame.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    listDataItem.Add(objFrame);
                }
            }

            DM_ExportCopy exportCopy = new DM_ExportCopy(searchResult, listDataItem);
            exportCopy.ShowDialog();
        }

        /// <summary>
        /// Writes one annotated JPEG per face into a folder named after the target, created under
        /// the folder the user picks.
        /// </summary>
        public void ExportFolder()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    var pathExport = dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + "\\";
                    if (!System.IO.Directory.Exists(pathExport))
                        System.IO.Directory.CreateDirectory(pathExport);

                    mainWindow.busy.IsBusy = true;
                    mainWindow.busy.IsIndeterminate = true;
                    mainWindow.busy.BusyContent = "Exporting...";

                    // The encode-and-write loop runs on a worker task while the busy indicator
                    // stays on; the outer catch only sees failures before the task starts, such as
                    // creating the folder.
                    Task.Run(() =>
                    {
                        try
                        {
                        foreach (var faceObj in mainWindow.FAI.DictionaryDetectedRecognizedFaces[selectedItem.Name])
                        {
                            var sourceFrame = mainWindow.FAI.DictionaryFrames[faceObj.Filename];
                            // Each frame gets a fresh Mat from its bytes for DrawAnnotation, which
                            // is disposed once the bitmap source is produced.
                            sourceFrame.FrameMatImage = new Converter().ByteToMat(sourceFrame.FrameByteMedia);
                            sourceFrame = mainWindow.FDR.DrawAnnotation(sourceFrame);
                            sourceFrame.FrameMatImage.Dispose();

                            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                            BitmapFrame frame = BitmapFrame.Create(sourceFrame.FrameBitmapSource);
                            encoder.Frames.Add(frame);
                            encoder.QualityLevel = 100;

                            // The file name removes dots and turns colons into underscores: "
                            // cam:1.mp4 " becomes cam_1mp4.jpg. Faces sharing a frame map to the
                            // same path, so that file is written again.
                            string filePath = pathExport + faceObj.Filename.Trim().Replace(":", "_").Replace(".", "") + ".jpg";
                            using (var stream = System.IO.File.OpenWrite(filePath))
                            {
                                encoder.Save(stream);
                            }
                        }

                        // Message and busy state are UI objects, so both success and failure
                        // return to the UI thread before touching them.
                        this.Dispatcher.Invoke(() =>
                        {
                            System.Windows.MessageBox.Show("Export successfully saved to " + pathExport, "Info");
                            mainWindow.busy.IsBusy = false;
                        });
                        }
                        catch (Exception ex)
                        {
                            this.Dispatcher.Invoke(() =>
                            {
                                mainWindow.busy.IsBusy = false;
                                System.Windows.MessageBox.Show(ex.Message, "Error");
                            });
                        }
                    });
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Same per-face JPEG export as ExportFolder, but into a temp folder that is then packed
        /// into &lt;target&gt;.7z in the chosen folder with the password from VI_ExportPassword.
        /// </summary>
        public void ExportZip()
        {
            VI_ExportPassword dialogPassword = new VI_ExportPassword();
            // Goes on only when the password dialog returns false and reports IsValid; any other
            // outcome ends the export silently.
            if (dialogPassword.ShowDialog() == false && dialogPassword.IsValid)
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
        System.Windows.Forms.DialogResult result = dialog.ShowDialog();

        if (result == System.Windows.Forms.DialogResult.OK)
        {
            try
            {
                // Relative path, so it resolves against the process working directory; it is
                // shared by every export of a target with the same trimmed name.
                var tempFolder = @"LocalDatabase\Temp\" + selectedItem.Name.Trim() + "\\";
                if (!System.IO.Directory.Exists(tempFolder))
                    System.IO.Directory.CreateDirectory(tempFolder);

                mainWindow.busy.IsBusy = true;
                mainWindow.busy.IsIndeterminate = true;
                mainWindow.busy.BusyContent = "Exporting...";
                // Controls are read on the UI thread only.
                string password = dialogPassword.txt_password.Password;

                Task.Run(() =>
                {
                    try
                    {
                    foreach (var faceObj in mainWindow.FAI.DictionaryDetectedRecognizedFaces[selectedItem.Name])
                    {
                        var sourceFrame = mainWindow.FAI.DictionaryFrames[faceObj.Filename];
                        sourceFrame.FrameMatImage = new Converter().ByteToMat(sourceFrame.FrameByteMedia);
                        sourceFrame = mainWindow.FDR.DrawAnnotation(sourceFrame);
                        sourceFrame.FrameMatImage.Dispose();

                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                        BitmapFrame frame = BitmapFrame.Create(sourceFrame.FrameBitmapSource);
                        encoder.Frames.Add(frame);
                        encoder.QualityLevel = 100;

                        string filePath = tempFolder + faceObj.Filename.Trim().Replace(":", "_").Replace(".", "") + ".jpg";
                        using (var stream = System.IO.File.OpenWrite(filePath))
                        {
                            encoder.Save(stream);
                        }
                    }

                    // Runs after all JPEGs are written, inside the task, so any failure here
                    // reaches the inner catch and clears the busy indicator.
                    new FunctionExport().ExportZip(tempFolder, dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + ".7z", password);

                    this.Dispatcher.Invoke(() =>
                    {
                        System.Windows.MessageBox.Show("Export successfully saved to " + dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + ".7z", "Info");
                        mainWindow.busy.IsBusy = false;
                    });
                    }
                    catch (Exception ex)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            mainWindow.busy.IsBusy = false;
                            System.Windows.MessageBox.Show(ex.Message, "Error");
                        });
                    }
                });
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Error");
            }
        }
            }
        }


        /// <summary>
        /// Same dispatch as the target menu, but each branch acts on SelectedObjectFrame alone.
        /// </summary>
        private void RadMenuItemDMExport_Click(object sender, RadRoutedEventArgs e)
        {
            btnDMExport.IsOpen = false;

            RadMenuItem obj = e.OriginalSource as RadMenuItem;
            if (obj.Name == "btnDMExportCopy")
            {
                ExportCopyItem();
            }
            else if (obj.Name == "btnDMExportFolder")
            {
                ExportFolderItem();
            }
            else if (obj.Name == "btnDMExportZip")
            {
                ExportZipItem();
            }
        }

        /// <summary>
        /// Single-frame version of ExportCopy: an image goes in by Guid, any other type as a new
        /// frame that keeps the stored bytes and file name.
        /// </summary>
        public void ExportCopyItem()
        {
            DataManagementSearch searchResult = new DataManagementSearch();
            List<ObjectFrame> listDataItem = new List<ObjectFrame>();
            // Fixed at 1 because only one frame is exported.
            searchResult.Total = 1;

            if (SelectedObjectFrame.Type == "Image")
                searchResult.ListGuidDataItem.Add(SelectedObjectFrame.Guid);
            else
            {
                ObjectFrame objFrame = new ObjectFrame();
                objFrame.FileType = "1";
                objFrame.FileName = SelectedObjectFrame.FileName;
                objFrame.FileExtension = ".jpg";
                objFrame.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                objFrame.FrameByteMedia = SelectedObjectFrame.FrameByteMedia;
                listDataItem.Add(objFrame);
            }

            DM_ExportCopy exportCopy = new DM_ExportCopy(searchResult, listDataItem);
            exportCopy.ShowDialog();
        }

        /// <summary>
        /// Runs synchronously on the UI thread and saves the annotated bitmap from the last opened
        /// tile into a folder named after the target.
        /// </summary>
        public void ExportFolderItem()
        {
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = dialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    var pathExport = dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + "\\";
                    if (!System.IO.Directory.Exists(pathExport))
                        System.IO.Directory.CreateDirectory(pathExport);

                    JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                    BitmapFrame frame = BitmapFrame.Create(SelectedObjectFrame.FrameBitmapSource);
                    encoder.Frames.Add(frame);
                    encoder.QualityLevel = 100;

                    // Unlike the batch export the name is not trimmed; colons become underscores
                    // and dots are removed before .jpg is added.
                    string filePath = pathExport + SelectedObjectFrame.FileName.Replace(":", "_").Replace(".", "") + ".jpg";
                    using (var stream = System.IO.File.OpenWrite(filePath))
                    {
                        encoder.Save(stream);
                    }

                    System.Windows.MessageBox.Show("Export successfully saved to " + pathExport, "Info");
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Writes the current annotated frame to the temp folder, packs that folder with
        /// SevenZipCompressor on the UI thread, then calls DeleteFilesAndFoldersRecursively on it.
        /// </summary>
        public void ExportZipItem()
        {
            VI_ExportPassword dialogPassword = new VI_ExportPassword();
            // Same gate as ExportZip: the password dialog must return false and report IsValid.
            if (dialogPassword.ShowDialog() == false && dialogPassword.IsValid)
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = dialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        var tempFolder = @"LocalDatabase\Temp\" + selectedItem.Name.Trim() + "\\";

                        if (!System.IO.Directory.Exists(tempFolder))
                            System.IO.Directory.CreateDirectory(tempFolder);

                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                        BitmapFrame frame = BitmapFrame.Create(SelectedObjectFrame.FrameBitmapSource);
                        encoder.Frames.Add(frame);
                        encoder.QualityLevel = 100;

                        string filePath = tempFolder + SelectedObjectFrame.FileName.Replace(":", "_").Replace(".", "") + ".jpg";
                        using (var stream = System.IO.File.OpenWrite(filePath))
                        {
                            encoder.Save(stream);

                        }

                        // The native 7z library path is relative and must be set before the
                        // compressor is created.
                        SevenZip.SevenZipBase.SetLibraryPath(@"x64/7z.dll");
                        string pathExported = dialog.SelectedPath;
                        string fileName = selectedItem.Name.Trim() + ".7z";
                        SevenZip.SevenZipCompressor zipCom = new SevenZip.SevenZipCompressor();
                        // Entries are stored without folder structure; the archive uses LZMA at
                        // Ultra level and the password read here from the dialog.
                        zipCom.DirectoryStructure = false;
                        zipCom.PreserveDirectoryRoot = true;
                        zipCom.CompressionLevel = SevenZip.CompressionLevel.Ultra;
                        zipCom.CompressionMethod = SevenZip.CompressionMethod.Lzma;
                        zipCom.CompressDirectory(tempFolder, pathExported + "\\" + fileName, dialogPassword.txt_password.Password);
                        // Runs only after CompressDirectory returns; if compression throws, the
                        // catch shows the message and the temp folder is left in place.
                        mainWindow.CONVERT.DeleteFilesAndFoldersRecursively(tempFolder);

                        System.Windows.MessageBox.Show("Export successfully saved to " + dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + ".7z", "Info");
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(ex.Message, "Error");
                    }
                }
            }
        }
    }
}
