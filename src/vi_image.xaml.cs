/*
 * Shows one image frame for face recognition and lets the user edit, filter, export, duplicate or
 * deeply analyse it. The constructor copies the chosen frame and calls Show. Show fills a fresh
 * FML with recognized and unknown faces on a background task, either locally or through the web
 * service, then refreshes the preview, both face lists and the tab counts. The filter methods
 * change FrameMatImage and then rebuild the preview, FrameByteMedia, FrameDrawingImage and
 * FrameCImage from it, so later exports and enrolment see the edit. They also highlight the
 * recheck button, which Show clears again.
 */
#pragma warning disable 1591

namespace RaldeDex {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Threading.Tasks;
    using System.Windows.Interop;
    using System.Drawing;
    using System.Drawing.Imaging;

    using Telerik.Windows.Controls;

    using Telerik.Windows.Media.Imaging;
    using Telerik.Windows.Media.Imaging.Tools;
    using System.Windows.Controls.Primitives;
    using Microsoft.VisualBasic;

    using Emgu.CV;

    using Luxand;
    using Newtonsoft.Json;
    using Emgu.CV.Structure;
    using Emgu.CV.CvEnum;



    public partial class VI_Image : Page {
        /// <summary>
        /// Taken with an "as" cast, so it is null when the application's main window is not a
        /// MainWindow; Show and most other methods dereference it without a check.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Only "View" and "Edit" are acted on; with any other value ImageEdit does nothing and
        /// TabContainer1Validate leaves both previews unchanged.
        /// </summary>
        public string Mode = "View";
        /// <summary>
        /// The working frame every method reads and rewrites. Filters, exports and analysis all act
        /// on this object, not on the item passed to the constructor.
        /// </summary>
        public ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// Replaced by a new instance on every Show call and handed to both face lists, so results
        /// from an earlier check are dropped rather than merged.
        /// </summary>
        public FML FML;

        public VI_Image(ObjectFrame _selectedItem) {
            mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);

            // The page keeps the value Clone returns and never writes back to the passed item.
            SelectedObjectFrame = _selectedItem.Clone();

            InitializeComponent();
            // Called after InitializeComponent because the completion step of Show sets the named
            // controls, such as previewImage and tabMain.
            Show();

        }



        /// <summary>
        /// Loads recognition results for the working frame without blocking the UI thread. Each
        /// branch ends in the dispatcher, which turns the busy indicator off on success and on
        /// error.
        /// </summary>
        public void Show() {
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.IsBusy = true;

            Task.Run(() => {
                try {
                    FML = new FML();
                    FML.mainWindow = mainWindow;
                    FML.SelectedObjectFrame = SelectedObjectFrame;
                    // Any connection type other than "Local" goes to the web service.
                    if (mainWindow.selectedObjectSysConnection.Type == "Local") {
                        // In local mode the file name is stored as the frame timestamp before the
                        // frame is fed to FML.
                        SelectedObjectFrame.FrameTimestamp = SelectedObjectFrame.FileName;
                        FML.FeedFrame(SelectedObjectFrame);
                    }
                    else {
                        // Only the frame bytes and the item configuration are sent, together with
                        // the current target set as an array. The reply carries the processed
                        // frame and two face collections.
                        RaldeDexWS_IIS.ObjectDocument objectDocument = mainWindow.webService.FR_ProcessImage(mainWindow.ListTargetSet.ToArray(), new RaldeDexWS_IIS.ObjectFrame() { FrameByteMedia = SelectedObjectFrame.FrameByteMedia, ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig });

                        // Invoke is synchronous, so the dictionaries are filled before the final
                        // dispatcher call below reads their counts.
                        Application.Current.Dispatcher.Invoke(new Action(() => {
                            // The preview source becomes the image returned by the service, not
                            // the image that was sent.
                            SelectedObjectFrame.FrameBitmapSource = new Converter().ByteToBitmapSource(objectDocument.objectFrame.FrameByteMedia);
                           
                            foreach (RaldeDexWS_IIS.ObjectFace objectFace in objectDocument.DictionaryRecognizedFaces) {
                                // Each recognized face becomes its own trained frame, keyed by the
                                // face name, holding a single face.
                                ObjectFrame objectTrainedFrame = new ObjectFrame {
                                    FrameBitmapSource = new Converter().ByteToBitmapSource(objectFace.ImageByte),
                                    Name = objectFace.Name, Age = objectFace.RecognizedAge, ListFaces = new List<ObjectFace>(),
                                    TargetPriority = objectFace.RecognizedPriority, TargetType = objectFace.RecognizedType,
                                    GuidTargetProfile = objectFace.GuidTargetProfile
                                };

                                // Confidence is rounded with Math.Round's default to-even rule
                                // before parsing, so 87.6 gives 88, 72.5 gives 72 and 73.5 gives
                                // 74.
                                ObjectFace _objectFace = new ObjectFace {
                                    RecognizedName = objectFace.Name, RecognizedGuidTargetProfile = objectFace.GuidTargetProfile,
                                    RecognizedGuidTargetTemplate = objectFace.GuidTargetTemplate,
                                    RecognizedSimilarity = int.Parse(Math.Round(objectFace.Confidence).ToString()),
                                    DetectedByte = objectFace.ImageByte, DetectedTemplate = objectFace.DetectedTemplate,
                                    DetectedDrawingImage = new Converter().ByteArrayToDrawingImage(objectFace.ImageByte)
                                };

                                objectTrainedFrame.ListFaces.Add(_objectFace);

                                // Both trained dictionaries use Add, which throws
                                // ArgumentException when the name is already a key. The recognized
                                // dictionary instead appends to an existing list.
                                FML.DictionaryTrainedFrames.Add(objectFace.Name, objectTrainedFrame);
                                FML.DictionaryTrainedFaces.Add(objectFace.Name, new List<ObjectFace>());
                                FML.DictionaryTrainedFaces[objectFace.Name].Add(_objectFace);

                                if (!FML.DictionaryRecognizedFaces.ContainsKey(objectFace.Name))
                                    FML.DictionaryRecognizedFaces.Add(objectFace.Name, new List<ObjectFace>());

                                FML.DictionaryRecognizedFaces[objectFace.Name].Add(_objectFace);
                            }

                            // Unknown faces are built the same way, except the trained frame gets
                            // no GuidTargetProfile; the face itself still copies the profile and
                            // template ids.
                            foreach (RaldeDexWS_IIS.ObjectFace objectFace in objectDocument.DictionaryUnknownFaces) {
                                ObjectFrame objectTrainedFrame = new ObjectFrame {
                                    FrameBitmapSource = new Converter().ByteToBitmapSource(objectFace.ImageByte), Name = objectFace.Name,
                                    Age = objectFace.RecognizedAge, ListFaces = new List<ObjectFace>(), TargetPriority = objectFace.RecognizedPriority,
                                    TargetType = objectFace.RecognizedType
                                };

                                ObjectFace _objectFace = new ObjectFace {
                                    RecognizedName = objectFace.Name, RecognizedGuidTargetProfile = objectFace.GuidTargetProfile,
                                    RecognizedGuidTargetTemplate = objectFace.GuidTargetTemplate,
                                    RecognizedSimilarity = int.Parse(Math.Round(objectFace.Confidence).ToString()),
                                    DetectedByte = objectFace.ImageByte, DetectedTemplate = objectFace.DetectedTemplate,
                                    DetectedDrawingImage = new Converter().ByteArrayToDrawingImage(objectFace.ImageByte)
                                };

                                objectTrainedFrame.ListFaces.Add(_objectFace);

                                // The same trained dictionaries are shared with the recognized
                                // loop, so a name present in both collections hits Add a second
                                // time.
                                FML.DictionaryTrainedFrames.Add(objectFace.Name, objectTrainedFrame);
                                FML.DictionaryTrainedFaces.Add(objectFace.Name, new List<ObjectFace>());
                                FML.DictionaryTrainedFaces[objectFace.Name].Add(_objectFace);

                                if (!FML.DictionaryUnknownFaces.ContainsKey(objectFace.Name))
                                    FML.DictionaryUnknownFaces.Add(objectFace.Name, new List<ObjectFace>());

                                FML.DictionaryUnknownFaces[objectFace.Name].Add(_objectFace);
                            }
                        }));
                    }
                    
                    // Runs after either branch, once the results are ready.
                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        TabContainer1Validate();
                        mainWindow.busy.IsBusy = false;
                        // Index 0 is the Recognized tab and 1 the Unknown tab. If both
                        // dictionaries are empty, the current selection is kept.
                        if (FML.DictionaryRecognizedFaces.Count > 0) tabMain.SelectedIndex = 0;
                        else if (FML.DictionaryUnknownFaces.Count > 0) tabMain.SelectedIndex = 1;
                    }));
                }
                catch (Exception ex) {
                    // Any failure in loading, conversion or the service call is reported by
                    // message only; FML keeps whatever was filled before the throw.
                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        MessageBox.Show(ex.Message, "Error");
                        mainWindow.busy.IsBusy = false;
                    }));
                }
            });

            // Runs on the UI thread as soon as the task is queued, so the recheck highlight is
            // cleared before processing finishes.
            mainWindow.btnRecheck.ClearValue(BackgroundProperty);
        }



        /// <summary>
        /// Redraws everything that depends on Mode and FML. The list user controls call it back
        /// through their events.
        /// </summary>
        public void TabContainer1Validate() {
            if (Mode == "View") {
                // In View mode the preview shows FrameBitmapSource, which after Show holds the
                // image Show produced.
                previewImage.Source = SelectedObjectFrame.FrameBitmapSource;
            }

            else if (Mode == "Edit") {
                // In Edit mode the editor is reloaded from FrameCImage, which every filter and
                // ImageEdit keep in step with FrameMatImage.
                previewImageEdit.Image = new RadBitmap(mainWindow.CONVERT.DrawingImageToBitmapSource(SelectedObjectFrame.FrameCImage.ToCLRImage()));
            }

            lblTitle.Text = SelectedObjectFrame.FileName + SelectedObjectFrame.FileExtension;
            lblTitle.ToolTip = SelectedObjectFrame.FileName + SelectedObjectFrame.FileExtension;

            listRecognized.FML = FML;
            listRecognized.ShowItems();

            listUnknown.FML = FML;
            listUnknown.ShowItems();

            // The counts are dictionary keys, so they count distinct names, not faces: three faces
            // under one name show as "Recognized (1)". N0 adds group separators, for example 1234
            // as "1,234" in an English culture.
            tabRecognized.Header = ("Recognized" + " (" + FML.DictionaryRecognizedFaces.Count.ToString("N0") + ")");
            tabUnknown.Header = ("Unknown" + " (" + FML.DictionaryUnknownFaces.Count.ToString("N0") + ")");
        }

        /// <summary>
        /// Toggles between View and Edit. Entering Edit disables every ribbon group and list that
        /// could change or read the frame while the editor holds an unsaved copy
        /// (VI_List.EnableImageTools and the lists below); leaving re-enables the same set.
        /// </summary>
        public void ImageEdit() {
            if (Mode == "View") {
                Mode = "Edit";
                mainWindow.VisualIntelligenceImageEdit.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
                mainWindow.vi_list.EnableImageTools(false);

                mainWindow.vi_list.tabContainer.IsEnabled = false;
                btnDetails.IsEnabled = false;
                tabMain.IsEnabled = false;

                previewImageEdit.Visibility = Visibility.Visible;
                previewImage.Visibility = Visibility.Hidden;
                // The editor starts from FrameByteMedia, the last saved encoding, so earlier
                // filter results are included.
                previewImageEdit.Image = new RadBitmap(new Converter().ByteToBitmapSource(SelectedObjectFrame.FrameByteMedia));
            }

            else if (Mode == "Edit") {
                Mode = "View";
                mainWindow.VisualIntelligenceImageEdit.ClearValue(BackgroundProperty);
                mainWindow.vi_list.EnableImageTools(true);

                mainWindow.vi_list.tabContainer.IsEnabled = true;
                tabMain.IsEnabled = true;
                btnDetails.IsEnabled = true;

                previewImageEdit.Visibility = Visibility.Hidden;
                previewImage.Visibility = Visibility.Visible;

                // The editor's image is encoded as BMP and decoded through GDI+ to reach an EmguCV
                // Bgr image.
                System.Drawing.Bitmap bitmap;
                using (MemoryStream memoryStream = new MemoryStream()) {
                    BitmapEncoder enc = new BmpBitmapEncoder();
                    enc.Frames.Add(BitmapFrame.Create(previewImageEdit.ImageEditor.Image.Bitmap as BitmapSource));
                    enc.Save(memoryStream);
                    // The copy keeps no tie to the stream, which GDI+ would read again later.
                    using (System.Drawing.Bitmap streamBitmap = new System.Drawing.Bitmap(memoryStream)) bitmap = new System.Drawing.Bitmap(streamBitmap);
                }
                Image<Bgr, byte> frameImage = bitmap.ToImage<Bgr, byte>();

                // FrameMatImage becomes the source, and the drawing image and Luxand image are
                // rebuilt from it so that all copies hold the edited picture.
                SelectedObjectFrame.FrameMatImage = frameImage.Mat;
                SelectedObjectFrame.FrameDrawingImage = SelectedObjectFrame.FrameMatImage.ToBitmap();
                SelectedObjectFrame.FrameCImage = new Luxand.FSDK.CImage(SelectedObjectFrame.FrameDrawingImage);

                previewImage.Source = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameMatImage.ToBitmap());
                SelectedObjectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());
                // The yellow recheck button marks the shown results as stale until Show runs
                // again.
                mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
            }
        }

        public void ImageReset() {
            // Reset is handed to the file list page, which owns reloading the original file.
            mainWindow.vi_list.ResetSelectedFile();
        }

        /// <summary>
        /// Changes FrameMatImage in place; edge-preserving detail enhancement with a spatial sigma
        /// of 5 and a range sigma of 0.1.
        /// </summary>
        public void ImageSharpen() {
            CvInvoke.DetailEnhance(SelectedObjectFrame.FrameMatImage, SelectedObjectFrame.FrameMatImage, 5, 0.1f);
            previewImage.Source = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameMatImage.ToBitmap());
            // Each ToBitmap call builds a new bitmap, so the preview, bytes and drawing image do
            // not share one bitmap object.
            SelectedObjectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());

            SelectedObjectFrame.FrameDrawingImage = SelectedObjectFrame.FrameMatImage.ToBitmap();
            SelectedObjectFrame.FrameCImage = new Luxand.FSDK.CImage(SelectedObjectFrame.FrameMatImage.ToBitmap());
            mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
        }

        public void ImageSoften() {
            // A 3×3 Gaussian blur with sigmaX 0.5. A sigmaY of 0 makes OpenCV use sigmaX for both
            // directions.
            CvInvoke.GaussianBlur(SelectedObjectFrame.FrameMatImage, SelectedObjectFrame.FrameMatImage, new System.Drawing.Size(3, 3), 0.5, 0, BorderType.Default);
            previewImage.Source = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameMatImage.ToBitmap());
            SelectedObjectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());

            SelectedObjectFrame.FrameDrawingImage = SelectedObjectFrame.FrameMatImage.ToBitmap();
            SelectedObjectFrame.FrameCImage = new Luxand.FSDK.CImage(SelectedObjectFrame.FrameMatImage.ToBitmap());
            mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
        }

        /// <summary>
        /// Evens out brightness while keeping colour. The image is converted to HLS and the
        /// histogram of channel 1, lightness, is equalized; hue and saturation are left untouched.
        /// </summary>
        public void ImageAutoLevel() {
            Image<Hls, byte> imageHLS = SelectedObjectFrame.FrameMatImage.ToBitmap().ToImage<Hls, byte>();
            Image<Gray, byte> imageL = imageHLS[1];
            imageL._EqualizeHist();
            imageHLS[1] = imageL;
            Image<Bgr, byte> lastImage = imageHLS.Convert<Bgr, byte>();

            // Unlike the other filters, this one replaces the Mat with a new one instead of
            // writing in place.
            SelectedObjectFrame.FrameMatImage = lastImage.Mat;
            previewImage.Source = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameMatImage.ToBitmap());
            SelectedObjectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());

            SelectedObjectFrame.FrameDrawingImage = SelectedObjectFrame.FrameMatImage.ToBitmap();
            SelectedObjectFrame.FrameCImage = new Luxand.FSDK.CImage(SelectedObjectFrame.FrameMatImage.ToBitmap());
            mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
        }

        public void ImageGrayscale() {
            try {
                // The grey is turned back into three channels, so that the filters, which expect
                // BGR, and a second call still work.
                CvInvoke.CvtColor(SelectedObjectFrame.FrameMatImage, SelectedObjectFrame.FrameMatImage, ColorConversion.Bgr2Gray, 0);
                CvInvoke.CvtColor(SelectedObjectFrame.FrameMatImage, SelectedObjectFrame.FrameMatImage, ColorConversion.Gray2Bgr, 0);

                previewImage.Source = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameMatImage.ToBitmap());
                SelectedObjectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());

                SelectedObjectFrame.FrameDrawingImage = SelectedObjectFrame.FrameMatImage.ToBitmap();
                SelectedObjectFrame.FrameCImage = new Luxand.FSDK.CImage(SelectedObjectFrame.FrameMatImage.ToBitmap());
                mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
            }
            catch { }
        }

        /// <summary>
        /// Saves FrameBitmapSource, the displayed image, as a JPEG at quality 100 in a folder the
        /// user picks. The name passes through PrepareFileName, while the messages show the raw
        /// FileName.
        /// </summary>
        public void ExportFolder() {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK) {
                JpegBitmapEncoder jpegEncoder = new JpegBitmapEncoder();
                BitmapFrame bitmapFrame = BitmapFrame.Create(SelectedObjectFrame.FrameBitmapSource);
                jpegEncoder.Frames.Add(bitmapFrame);
                jpegEncoder.QualityLevel = 100;
                string path = folderBrowserDialog.SelectedPath + "\\" + new FunctionExport().PrepareFileName(SelectedObjectFrame.FileName) + ".jpg";

                if (File.Exists(path)) {
                    MessageBoxResult messageResult = MessageBox.Show("The destination already has a file named \"" + SelectedObjectFrame.FileName + ".jpg\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                    if (messageResult == MessageBoxResult.Yes) {
                        // File.Create truncates the existing file, so no bytes of a longer old
                        // file remain after the new JPEG.
                        using (FileStream fileStream = File.Create(path)) {
                            jpegEncoder.Save(fileStream);
                        }

                        MessageBox.Show("File \"" + SelectedObjectFrame.FileName + ".jpg\" downloaded to " + folderBrowserDialog.SelectedPath, "Download Info");
                    }
                }

                else {
                    // Reached only when the path does not exist, so OpenWrite creates a new file.
                    using (FileStream fileStream = File.OpenWrite(path)) {
                        jpegEncoder.Save(fileStream);
                    }

                    MessageBox.Show("File \"" + SelectedObjectFrame.FileName + ".jpg\" downloaded to " + folderBrowserDialog.SelectedPath, "Download Info");
                }
            }
        }

        /// <summary>
        /// Enrolls a copy of the edited image into the current media set under a prefixed name, for
        /// example "photo" becomes "(Duplicate) photo", and then reloads the file list.
        /// </summary>
        public void ExportDuplicate() {
            MessageBoxResult messageResult = MessageBox.Show("Are you sure you want to DUPLICATE image to current Media Set?", "Clone confirmation", MessageBoxButton.YesNo);
            if (messageResult == MessageBoxResult.Yes) {
                try {
                    ObjectFrame itemCopy = SelectedObjectFrame.Clone();
                    itemCopy.FileName = "(Duplicate) " + itemCopy.FileName;
                    // The bytes are taken from FrameMatImage, so the duplicate includes unsaved
                    // filter edits.
                    itemCopy.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());
                    new FunctionEnroll(mainWindow).EnrollImage(itemCopy, 0, 0, 0);

                    MessageBox.Show("Image was successfully duplicated!", "Info");
                    mainWindow.vi_list.GetList();
                }

                catch { MessageBox.Show("Image was not cloned!", "Clone Error"); }
            }
        }

        public void ExportCopy() {
            ObjectFrame itemCopy = SelectedObjectFrame.Clone();
            itemCopy.FileName = itemCopy.FileName;
            // As with duplicate, the copy dialog gets bytes from the edited Mat.
            itemCopy.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(SelectedObjectFrame.FrameMatImage.ToBitmap());

            VI_ExportCopy visualIntelligenceModal = new VI_ExportCopy(itemCopy);
            visualIntelligenceModal.ShowDialog();
        }

        public void ExportZip() {
            ObjectFrame itemCopy = SelectedObjectFrame.Clone();
            // The zip dialog gets bytes from FrameBitmapSource, the displayed image, rather than
            // from the Mat.
            itemCopy.FrameByteMedia = mainWindow.CONVERT.BitmapSourceToByte(SelectedObjectFrame.FrameBitmapSource);

            VI_ExportZip visualIntelligenceModal = new VI_ExportZip(itemCopy);
            visualIntelligenceModal.ShowDialog();
        }

        public void ImageDeepAnalysis() {
            VI_DeepAnalysis vi_DeepAnalysis = new VI_DeepAnalysis(SelectedObjectFrame);
            bool? visualIntelligenceResult = vi_DeepAnalysis.ShowDialog();
            // ShowDialog returns a nullable bool; faces are rebuilt only on an explicit false, and
            // true or null leave the frame unchanged.
            if (visualIntelligenceResult == false) {
                SelectedObjectFrame.ListFaces = new List<ObjectFace>();

                foreach (var _item in FML.DictionaryTrainedFrames) {
                    // Only the first face of each trained frame is used, and its centre is shifted
                    // from segment to whole-image coordinates; this edits the shared face object,
                    // so its offsets are cleared to shift it only once.
                    var _objectFace = _item.Value.ListFaces[0];
                    // Example: xc 40 in a segment starting at x 300 becomes 340; with the offset
                    // now 0, a later analysis adds nothing.
                    _objectFace.DetectedPosition.xc = _objectFace.DetectedPosition.xc + _objectFace.segmentXStart;
                    _objectFace.DetectedPosition.yc = _objectFace.DetectedPosition.yc + _objectFace.segmentYStart;
                    _objectFace.segmentXStart = 0;
                    _objectFace.segmentYStart = 0;

                    SelectedObjectFrame.ListFaces.Add(_objectFace);
                }

                // DrawAnnotation returns the frame that is kept as the working frame, and its
                // bitmap becomes the preview.
                SelectedObjectFrame = mainWindow.FDR.DrawAnnotation(SelectedObjectFrame);
                previewImage.Source = SelectedObjectFrame.FrameBitmapSource;

                // Refreshes the lists and counts as TabContainer1Validate does, but without
                // reloading the preview, which would replace the annotated image.
                listRecognized.FML = FML;
                listRecognized.ShowItems();

                listUnknown.FML = FML;
                listUnknown.ShowItems();

                tabRecognized.Header = ("Recognized" + " (" + FML.DictionaryRecognizedFaces.Count.ToString("N0") + ")");
                tabUnknown.Header = ("Unknown" + " (" + FML.DictionaryUnknownFaces.Count.ToString("N0") + ")");
            }
        }

        /// <summary>
        /// Raised by the recognized list user control; a full redraw keeps the tab counts current
        /// after the list changes.
        /// </summary>
        protected void ExecuteMethod_UC_ListRecognized(object sender, EventArgs e) {
            TabContainer1Validate();
        }

        protected void ExecuteMethod_UC_ListUnknown(object sender, EventArgs e) {
            TabContainer1Validate();
        }

        /// <summary>
        /// Applied once the editor has loaded, because ImageEditor is used only then.
        /// </summary>
        private void previewImage_ImageEditorLoaded(object sender, System.EventArgs e) {
            previewImageEdit.ImageEditor.ScaleFactor = 0d;
        }

        private void RadRibbonButton_Click(object sender, RoutedEventArgs e) {
            // The dialog is shown only when it reports IsReady, but RefreshRequired is checked
            // either way.
            DM_Details modal = new DM_Details(SelectedObjectFrame, "DataItem");
            if (modal.IsReady) modal.ShowDialog();

            // The file list is reloaded only when the details dialog reports a change.
            // The cached view is dropped, so that the reload shows the saved name and picture.
            if (modal.RefreshRequired)
            {
                // The frame's Guid is the cache key in the file list's image dictionary, and the
                // selection is cleared before the reload.
                mainWindow.vi_list.DictionaryImage.Remove(SelectedObjectFrame.Guid);
                mainWindow.vi_list.selectedFile = null;
                mainWindow.vi_list.GetList();
            }
        }
    }
}
