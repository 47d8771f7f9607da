/*
 * Lists the groups of unknown faces found by the main window's analysis, pages through the faces
 * of a chosen group four at a time, and shows the full frame of a chosen face with annotations
 * drawn on it. Control runs from Show to a grid selection, then ShowFaces, then a tile selection,
 * which redraws the frame and calls ShowFaces again so the chosen tile is highlighted. The fields
 * selectedItem, selectedList, SelectedFile and SelectedObjectFrame carry the current selection
 * between these handlers. Two export menus send either the whole group or the single selected
 * frame to a copy dialog, a folder of JPEG files or a password-protected 7z archive. Group exports
 * to disk run on a background task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.IO;
using Emgu.CV;
using Telerik.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Effects;
using Emgu.CV.Face;
using Emgu.CV.Structure;
using SevenZip;


namespace RaldeDex
{
    public partial class VA_Unknown : Page
    {
        /// <summary>
        /// Set in the constructor from the application's main window. Every data lookup (FAI, FDR,
        /// CONVERT) and the busy indicator go through it.
        /// </summary>
        public MainWindow mainWindow;

        /// <summary>
        /// The group row last chosen in the grid. It outlives Show calls, so Show can find the same
        /// group again by name.
        /// </summary>
        public ObjectList selectedItem;

        /// <summary>
        /// Face list of the current group, taken from DictionaryDetectedUnknownFaces. Each tile's
        /// ListIndex is a position in this list.
        /// </summary>
        List<ObjectFace> selectedList;

        /// <summary>
        /// Frame from DictionaryFrames behind the selected tile, after annotations are drawn. It
        /// feeds the details dialog and the single-item exports.
        /// </summary>
        ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// The tile chosen in lvFaces. It is null until a tile is picked and is reset on every
        /// group change. ShowFaces reads it to set the highlight and to decide whether the detail
        /// panel stays open.
        /// </summary>
        ListViewItem SelectedFile;

        /// <summary>
        /// Grid position of the group whose name matches selectedItem, or -1 when none matches.
        /// GridView_Loaded reads it.
        /// </summary>
        private int selectedIndex = -1;

        public VA_Unknown()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
            
            // The handler is attached in code so that radGridView_SelectionChanged can detach and
            // reattach it around the page reset.
            pagger.PageIndexChanged += pagger_PageIndexChanged;
            
        }


        /// <summary>
        /// Rebuilds the grid with one row per name in ListSortedUnknown, in that order, with Total
        /// read from the dictionary under the same name. It then opens the first panel and hides
        /// the other two. It returns with nothing changed when no analysis exists or it found no
        /// unknown faces. Example: if selectedItem.Name is the third name in the list,
        /// selectedIndex ends as 2.
        /// </summary>
        public void Show()
        {
            if (mainWindow.FAI == null || mainWindow.FAI.DictionaryDetectedUnknownFaces.Count == 0) { return; }
            // A selection still waiting from an earlier Show is dropped; this one adds its own.
            radGridView.Loaded -= this.GridView_Loaded;

            ObservableCollection<ObjectList> tempListSorted = new ObservableCollection<ObjectList>();
            selectedIndex = -1;
            for (var i = 0; i < mainWindow.FAI.ListSortedUnknown.Count; i++)
            {
                string name = mainWindow.FAI.ListSortedUnknown[i];
                ObjectList tempObj = new ObjectList();
                tempObj.Name = name;
                tempObj.Total = mainWindow.FAI.DictionaryDetectedUnknownFaces[name].Count;
                
                if(selectedItem != null && name == selectedItem.Name)
                {
                    selectedIndex = i;
                }
                
                tempListSorted.Add(tempObj);
            }
            radGridView.ItemsSource = tempListSorted;

            // With a matching row, the selection is made later in GridView_Loaded. Without one,
            // the grid is left with no row selected.
            if (selectedIndex != -1)
            {
                radGridView.Loaded += this.GridView_Loaded;
            }

            // The count is of groups, not of faces.
            lblGroup1.Content = "Unknown faces (" + tempListSorted.Count + ")";
            container_1.Visibility = Visibility.Visible;
            container_2.Visibility = Visibility.Hidden;
            container_3.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Selects the row at selectedIndex. It scrolls to that row only when the cast gives no row
        /// container for that index.
        /// </summary>
        private void GridView_Loaded(object sender, RoutedEventArgs e)
        {
            object item = radGridView.Items[selectedIndex];
            radGridView.SelectedItem = item;
            DataGridRow containerForItem = radGridView.ItemContainerGenerator.ContainerFromIndex(selectedIndex) as DataGridRow;
            if (containerForItem == null)
            {
                radGridView.ScrollIntoView(item);
            }
        }

        /// <summary>
        /// Records the chosen group, clears the current cell's border and drops any tile selection.
        /// It then sets the pager back to the first page with its handler detached, so the page
        /// change does not start a second ShowFaces before the explicit call below.
        /// </summary>
        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            selectedItem = radGridView.SelectedItem as ObjectList;

            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }

            SelectedFile = null;

            pagger.PageIndexChanged -= pagger_PageIndexChanged;
            pagger.PageIndex = 0;
            pagger.PageIndexChanged += pagger_PageIndexChanged;
            
            ShowFaces();
        }



        /// <summary>
        /// Builds the tiles for the current page of the chosen group; selectedItem must already be
        /// set. Each tile wraps its face in a new ObjectFrame holding only that face. The face crop
        /// and the full source image are both decoded from stored bytes, the second through
        /// DictionaryFrames keyed by the face's Filename.
        /// </summary>
        public void ShowFaces()
        {
            selectedList = mainWindow.FAI.DictionaryDetectedUnknownFaces[selectedItem.Name];

            lblGroup2.Content = "Images (" + selectedList.Count + ")";

            // ItemCount sets how many pages the pager offers.
            pagger.ItemCount = selectedList.Count;

            // Pages hold four faces. Example: page index 2 gives startIndex 8 and lastIndex 11, so
            // with 10 faces only faces 8 and 9 are shown.
            int startIndex = pagger.PageIndex * 4;
            int lastIndex = startIndex + 3;

            ObservableCollection<ListViewItem> collection = new ObservableCollection<ListViewItem>();

            // The loop skips the earlier pages and stops after the last index of the current page.
            // On an empty group the collection stays empty.
            for (int i = 0; i < selectedList.Count; i++)
            {
                if(i < startIndex)
                {
                    continue;
                }
                else
                {
                    if(i > lastIndex) { break; }
                }

                ObjectFace v = selectedList[i];

                ObjectFrame temp_OF = new ObjectFrame();
                // The wrapper's Guid is the recognized target profile. The face's own Guid goes
                // into GuidTargetItem, which also becomes the tile's Guid and is what the
                // highlight compares.
                temp_OF.Guid = v.RecognizedGuidTargetProfile;
                temp_OF.GuidTargetProfile = v.RecognizedGuidTargetProfile;
                temp_OF.GuidTargetSet = v.RecognizedGuidTargetSet;
                temp_OF.GuidTargetItem = v.Guid;
                temp_OF.ListFaces = new List<ObjectFace>();
                temp_OF.ListFaces.Add(v);


                // ListIndex keeps the face's position in selectedList so that
                // lvFaces_SelectionChanged can find the face again.
                var tempLV = new ListViewItem()
                {
                    Title1 = v.RecognizedName,
                    ObjectFrame1 = temp_OF,
                    Guid = temp_OF.GuidTargetItem,
                    ObjectFace1 = v,
                    Probability1 = "-1",
                    DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(mainWindow.CONVERT.ByteArrayToDrawingImage(v.DetectedByte)),
                    Type = "AnalysisUnknown",
                    SourceImage = new Converter().ByteToBitmapSource(mainWindow.FAI.DictionaryFrames[v.Filename].FrameByteMedia),
                    SourceName = mainWindow.FAI.DictionaryFrames[v.Filename].FileName,
                    ListIndex = i
                };

                // Tiles are new objects on every rebuild, so the match uses face Guids rather than
                // tile identity. This keeps the green border on the chosen face across page
                // changes.
                if (SelectedFile != null && SelectedFile.ObjectFrame1.GuidTargetItem == tempLV.Guid)
                {
                    tempLV.BorderColor1 = "#7CCC46";
                }
                else
                {
                    tempLV.BorderColor1 = "Black";
                }

                collection.Add(tempLV);
            }

            lvFaces.ItemsSource = collection;
            container_2.Visibility = Visibility.Visible;

            // The detail panel is hidden only when no tile is chosen. A chosen frame stays on show
            // even after paging away from its tile.
            if (SelectedFile == null)
            {
                container_3.Visibility = Visibility.Hidden;
            }
        }


        /// <summary>
        /// Returns on a cleared selection, so SelectedFile keeps the last chosen tile.
        /// </summary>
        private void lvFaces_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvFaces.SelectedItem == null) return;

            SelectedFile = (lvFaces.SelectedItem as ListViewItem);
            // The face is found again by ListIndex, and its full frame by the face's Filename.
            ObjectFace SelectedFace = selectedList[SelectedFile.ListIndex];
            SelectedObjectFrame = mainWindow.FAI.DictionaryFrames[SelectedFace.Filename];

            // The tier is set by whichever dimension is larger. Example: a 1300 x 800 image passes
            // the 1200 test, giving border thickness 4 and font size 20. Images with both sides at
            // 400 or less keep whatever config values the frame already had. The values are
            // written into the shared frame's config.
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

            // A Mat is decoded from the stored bytes, the annotations are drawn, and the Mat is
            // then disposed. The Mat must exist before DrawAnnotation runs. The picture shown
            // comes from FrameBitmapSource of the frame that DrawAnnotation returns.
            SelectedObjectFrame.FrameMatImage = new Converter().ByteToMat(SelectedObjectFrame.FrameByteMedia);
            SelectedObjectFrame = mainWindow.FDR.DrawAnnotation(SelectedObjectFrame);
            SelectedObjectFrame.FrameMatImage.Dispose();

            // Only "Image" shows the details button and "Video" hides it. Any other type leaves
            // its visibility unchanged.
            if (SelectedObjectFrame.Type == "Image")
                btnDetails.Visibility = Visibility.Visible;
            else if (SelectedObjectFrame.Type == "Video")
                btnDetails.Visibility = Visibility.Hidden;

            imgSource.Source = SelectedObjectFrame.FrameBitmapSource;
            lblTitle.Content = SelectedFile.SourceName;
            var counter = 0;
            foreach (var temp_OF in SelectedObjectFrame.ListFaces)
            {
                if (temp_OF.RecognizedName == "")
                {
                    continue;
                }
                counter += 1;
            }
            container_3.Visibility = Visibility.Visible;
            // Runs ShowFaces again so the tile borders are repainted, with the new choice in
            // green.
            ShowFaces();
        }

        /// <summary>
        /// Opens the details dialog for the annotated frame, but only when the dialog reports
        /// IsReady.
        /// </summary>
        private void RadRibbonButton_Click(object sender, RoutedEventArgs e)
        {
            DM_Details dialog = new DM_Details(SelectedObjectFrame, "DataItem");
            if (dialog.IsReady)
                dialog.ShowDialog();
        }


        /// <summary>
        /// Clears the border brush on the grid's current cell, the same step the selection handler
        /// takes.
        /// </summary>
        private void radGridViewProjects_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        

        /// <summary>
        /// Redraws the tiles for the new page. The handler is detached while
        /// radGridView_SelectionChanged resets the page.
        /// </summary>
        private void pagger_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ShowFaces();
        }

        /// <summary>
        /// Routes the group export by the clicked item's Name; any other name does nothing. The
        /// buffer option stores a new frame whose ListFaces is the group's own list, not a copy,
        /// and tags the request "VisualAnalysis".
        /// </summary>
        private void RadMenuItemMMExport_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            btnMMExport.IsOpen = false;
            RadMenuItem s = e.OriginalSource as RadMenuItem;

            if (s.Name == "btnExportBuffer")
            {
                ObjectFrame copyOF = new ObjectFrame();
                copyOF.ListFaces = mainWindow.FAI.DictionaryDetectedUnknownFaces[selectedItem.Name];
                mainWindow.bufferObjectFrame = copyOF;

                mainWindow.BufferRequestedFromWindow = "VisualAnalysis";
            }
            else if (s.Name == "btnExportCopy")
            {
                ExportCopy();
            }
            else if (s.Name == "btnExportFolder")
            {
                ExportFolder();
            }
            else if (s.Name == "btnExportZip")
            {
                ExportZip();
            }
        }

        /// <summary>
        /// Collects one entry per face in the group and passes them to DM_ExportCopy. If a frame
        /// holds two faces of the group, an image frame adds its Guid twice and another frame adds
        /// two ad hoc items.
        /// </summary>
        public void ExportCopy()
        {
            DataManagementSearch copyDMS = new DataManagementSearch();
            List<ObjectFrame> ListAdHocImages = new List<ObjectFrame>();

            foreach (var temp_Face in mainWindow.FAI.DictionaryDetectedUnknownFaces[selectedItem.Name])
            {
                copyDMS.Total++;
                // A clone, so that the file fields set below do not alter the shared frame.
                ObjectFrame tempOF = mainWindow.FAI.DictionaryFrames[temp_Face.Filename].Clone();
                // Image frames are passed by Guid. Other frames, such as video frames, are sent as
                // ad hoc JPEG items stamped with the current Unix time in seconds.
                if (tempOF.Type == "Image")
                    copyDMS.ListGuidDataItem.Add(tempOF.Guid);
                else
                {
                    tempOF.FileType = "1";
                    tempOF.FileName = temp_Face.Filename;
                    tempOF.FileExtension = ".jpg";
                    // Seconds since 1970 are measured from DateTime.Now, which is local time, and
                    // cast to int.
                    tempOF.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    ListAdHocImages.Add(tempOF);
                }
            }

            DM_ExportCopy dialog = new DM_ExportCopy(copyDMS, ListAdHocImages);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Asks for a folder and creates a subfolder named after the trimmed group name. For each
        /// face it annotates the face's frame and saves it as a JPEG at quality 100. Faces that
        /// share a frame write to the same file name.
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
                    if (!Directory.Exists(pathExport)) Directory.CreateDirectory(pathExport);

                    // The busy indicator is set before the task starts and is cleared only from
                    // inside the task, through the Dispatcher.
                    mainWindow.busy.IsBusy = true;
                    mainWindow.busy.IsIndeterminate = true;
                    mainWindow.busy.BusyContent = "Exporting...";

                    // Encoding runs off the UI thread, so the catch below sees only errors raised
                    // before the task starts; the task's own catch clears busy and shows the rest.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                        foreach (var temp_Face in mainWindow.FAI.DictionaryDetectedUnknownFaces[selectedItem.Name])
                        {
                            // The frame in DictionaryFrames is annotated in place, with the same
                            // decode, draw and dispose steps as lvFaces_SelectionChanged.
                            ObjectFrame temp_OF = mainWindow.FAI.DictionaryFrames[temp_Face.Filename];
                            temp_OF.FrameMatImage = new Converter().ByteToMat(temp_OF.FrameByteMedia);
                            temp_OF = mainWindow.FDR.DrawAnnotation(temp_OF);
                            temp_OF.FrameMatImage.Dispose();

                            System.Windows.Media.Imaging.JpegBitmapEncoder encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                            System.Windows.Media.Imaging.BitmapFrame e = System.Windows.Media.Imaging.BitmapFrame.Create(temp_OF.FrameBitmapSource);
                            encoder.Frames.Add(e);
                            encoder.QualityLevel = 100;

                            // Example: a Filename of "clip.mp4:12" becomes "clip.mp4_12" and then
                            // "clipmp4_12", saved as clipmp4_12.jpg.
                            var path = pathExport + temp_Face.Filename.Trim().Replace(":", "_").Replace(".", "") + ".jpg";

                            using (FileStream stream = File.OpenWrite(path))
                            {
                                encoder.Save(stream);
                            }
                        }

                        // The message box and the busy indicator are handled back on the UI
                        // thread.
                        Dispatcher.Invoke(() => {
                            System.Windows.MessageBox.Show("Export successfully saved to " + pathExport, "Info");
                            mainWindow.busy.IsBusy = false;
                        });
                        }
                        catch (Exception ex)
                        {
                            Dispatcher.Invoke(() =>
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
        /// Goes ahead only when the password dialog returns false and reports IsValid. It writes
        /// the annotated JPEGs to a temporary folder on a background task, then FunctionExport
        /// packs that folder into &lt;chosen folder&gt;\&lt;group name&gt;.7z using the password.
        /// </summary>
        public void ExportZip()
        {
            VI_ExportPassword dialogPassword = new VI_ExportPassword();
            bool? dialogResult = dialogPassword.ShowDialog();
            if (dialogResult == false && dialogPassword.IsValid)
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();

                System.Windows.Forms.DialogResult result = dialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        var pathExport = dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + "\\";
                        // The path is relative, so it resolves against the process's current
                        // directory.
                        var tempFolder = "LocalDatabase\\Temp\\" + selectedItem.Name.Trim() + "\\";

                        if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                        mainWindow.busy.IsBusy = true;
                        mainWindow.busy.IsIndeterminate = true;
                        mainWindow.busy.BusyContent = "Exporting...";
                        // Controls are read on the UI thread only.
                        string password = dialogPassword.txt_password.Password;

                        System.Threading.Tasks.Task.Run(() =>
                        {
                            try
                            {
                            foreach (var temp_Face in mainWindow.FAI.DictionaryDetectedUnknownFaces[selectedItem.Name])
                            {
                                ObjectFrame temp_OF = mainWindow.FAI.DictionaryFrames[temp_Face.Filename];
                                temp_OF.FrameMatImage = new Converter().ByteToMat(temp_OF.FrameByteMedia);
                                temp_OF = mainWindow.FDR.DrawAnnotation(temp_OF);
                                temp_OF.FrameMatImage.Dispose();

                                System.Windows.Media.Imaging.JpegBitmapEncoder encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                                System.Windows.Media.Imaging.BitmapFrame e = System.Windows.Media.Imaging.BitmapFrame.Create(temp_OF.FrameBitmapSource);
                                encoder.Frames.Add(e);
                                encoder.QualityLevel = 100;


                                var path = tempFolder + temp_Face.Filename.Trim().Replace(":", "_").Replace(".", "") + ".jpg";
                                using (FileStream stream = File.OpenWrite(path))
                                {
                                    encoder.Save(stream);
                                }
                            }

                            // The archive goes directly into the chosen folder, not into the
                            // subfolder named by pathExport.
                            new FunctionExport().ExportZip(tempFolder, dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + ".7z", password);

                            Dispatcher.Invoke(() => {
                                System.Windows.MessageBox.Show("Export successfully saved to " + dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + ".7z", "Info");
                                mainWindow.busy.IsBusy = false;
                            });

                            }
                            catch (Exception ex)
                            {
                                Dispatcher.Invoke(() =>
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
        /// Routes the single-frame export by the clicked item's Name; any other name does nothing.
        /// </summary>
        private void RadMenuItemDMExport_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            btnDMExport.IsOpen = false;

            RadMenuItem s = e.OriginalSource as RadMenuItem;
            if (s.Name == "btnDMExportCopy")
            {
                ExportCopyItem();
            }
            else if (s.Name == "btnDMExportFolder")
            {
                ExportFolderItem();
            }
            else if (s.Name == "btnDMExportZip")
            {
                ExportZipItem();
            }
        }

        /// <summary>
        /// Exports only SelectedObjectFrame, so Total is fixed at 1. An image frame is passed by
        /// Guid. Any other frame becomes one ad hoc JPEG item stamped with the current time in
        /// seconds.
        /// </summary>
        public void ExportCopyItem()
        {
            DataManagementSearch copyDMS = new DataManagementSearch();
            List<ObjectFrame> ListAdHocImages = new List<ObjectFrame>();

            copyDMS.Total = 1;
            if (SelectedObjectFrame.Type == "Image")
                copyDMS.ListGuidDataItem.Add(SelectedObjectFrame.Guid);
            else
            {
                ObjectFrame tempOF = new ObjectFrame();
                tempOF.FileType = "1";
                tempOF.FileName = SelectedObjectFrame.FileName;
                tempOF.FileExtension = ".jpg";
                tempOF.FileDateImported = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                // Items that are not images are built from the stored bytes of the selected frame
                // (its Mat is disposed once the annotation is drawn).
                tempOF.FrameByteMedia = SelectedObjectFrame.FrameByteMedia;
                ListAdHocImages.Add(tempOF);
            }
            DM_ExportCopy dialog = new DM_ExportCopy(copyDMS, ListAdHocImages);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Writes the already annotated bitmap of the selected frame into a subfolder named after
        /// the group. It runs on the UI thread without the busy indicator. The file name comes from
        /// the frame's FileName, untrimmed, with colons turned into underscores and dots removed.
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
                    if (!Directory.Exists(pathExport)) Directory.CreateDirectory(pathExport);

                    System.Windows.Media.Imaging.JpegBitmapEncoder encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                    System.Windows.Media.Imaging.BitmapFrame e = System.Windows.Media.Imaging.BitmapFrame.Create(SelectedObjectFrame.FrameBitmapSource);
                    encoder.Frames.Add(e);
                    encoder.QualityLevel = 100;

                    var path = pathExport + SelectedObjectFrame.FileName.Replace(":", "_").Replace(".", "") + ".jpg";

                    using (FileStream stream = File.OpenWrite(path))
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
        /// Goes ahead on the same password and folder checks as ExportZip, but runs on the UI
        /// thread. It writes the selected frame's JPEG into the temporary folder and compresses
        /// that folder directly with SevenZipCompressor.
        /// </summary>
        public void ExportZipItem()
        {
            VI_ExportPassword dialogPassword = new VI_ExportPassword();
            bool? dialogResult = dialogPassword.ShowDialog();
            if (dialogResult == false && dialogPassword.IsValid)
            {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();

                System.Windows.Forms.DialogResult result = dialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        var pathExport = dialog.SelectedPath + "\\" + selectedItem.Name.Trim() + "\\";
                        var tempFolder = "LocalDatabase\\Temp\\" + selectedItem.Name.Trim() + "\\";

                        if (!Directory.Exists(tempFolder)) Directory.CreateDirectory(tempFolder);

                        System.Windows.Media.Imaging.JpegBitmapEncoder encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder();
                        System.Windows.Media.Imaging.BitmapFrame e = System.Windows.Media.Imaging.BitmapFrame.Create(SelectedObjectFrame.FrameBitmapSource);
                        encoder.Frames.Add(e);
                        encoder.QualityLevel = 100;

                        var path = tempFolder + SelectedObjectFrame.FileName.Replace(":", "_").Replace(".", "") + ".jpg";
                        using (FileStream stream = File.OpenWrite(path))
                        {
                            encoder.Save(stream);
                        }

                        // The native 7z library path is relative and must be set before the
                        // compressor is created.
                        SevenZip.SevenZipBase.SetLibraryPath("x64/7z.dll");
                        var path7z = dialog.SelectedPath;
                        var compressedFilename = selectedItem.Name.Trim() + ".7z";
                        
                        var compressor = new SevenZip.SevenZipCompressor();
                        // With DirectoryStructure off, the JPEG files are stored at the archive's
                        // top level. They are compressed with LZMA at normal level under the given
                        // password.
                        compressor.DirectoryStructure = false;
                        compressor.PreserveDirectoryRoot = true;
                        compressor.CompressionLevel = SevenZip.CompressionLevel.Normal;
                        compressor.CompressionMethod = SevenZip.CompressionMethod.Lzma;
                        compressor.CompressDirectory(tempFolder, path7z + "\\" + compressedFilename, dialogPassword.txt_password.Password);
                        // The temporary folder is removed only after compression succeeds. An
                        // exception skips this step and goes straight to the error message.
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
