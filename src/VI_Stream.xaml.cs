using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Luxand;
using Emgu.CV;
using Emgu.CV.CvEnum;

namespace RaldeDex {

    /// <summary>
    /// Live recognition on a camera or IP stream of the project (FileType "3"): FileSourceType
    /// "t11" opens FileUrl as a URL, "t2" as a DirectShow device index.
    /// </summary>
    public partial class VI_Stream: Page {

        MainWindow mainWindow;
        public FML FML = new FML();
        public ObjectFrame SelectedObjectFrame;
        ObjectFrame ActiveObjectFrame;
        ListViewItem SelectedFace;
        VI_List SelectedParent;
        public VideoCapture Capture;
        public bool IsReproduced = false;
        /// <summary>
        /// Set by ShowDetails, which only runs in the parent's live mode, and cleared when Stop
        /// leaves it, so Play does not enter live mode twice.
        /// </summary>
        bool IsLiveMode = false;
        string DeviceType = "";
        string SelectedStreamTimestamp = "";
        int FrameCounter = 0;
        /// <summary>
        /// "" while not recording, else the VI_DecisionRecord choice: All, Movement, Detection or
        /// Recognition.
        /// </summary>
        string RecordType = "";
        string RecordFolder = "";
        int RecordCounter = 0;
        private Task t;
        private CancellationTokenSource cts;
        private CancellationToken ct;

        public VI_Stream(ObjectFrame _selectedItem, VI_List _parent) {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            SelectedParent = _parent;
            SelectedObjectFrame = _selectedItem;
            InitializeComponent();
            this.tab1.SelectionChanged += tabContainer1_SelectionChanged;
            this.FML = new FML();
            this.FML.mainWindow = mainWindow;
            this.FML.Type = "Stream";
            this.FML.SelectedObjectFrame = SelectedObjectFrame;
            DeviceType = SelectedObjectFrame.FileSourceType == "t11" ? "IP Stream" : "Camera";
            lblTitle.Text = SelectedObjectFrame.FileName;
            lblTitle.ToolTip = SelectedObjectFrame.FileName;
            previewImage.Source = SelectedObjectFrame.FrameBitmapSource;
        }

        private void Button_Click_Play(object sender, RoutedEventArgs e) {
            Play();
        }

        private void Button_Click_Stop(object sender, RoutedEventArgs e) {
            MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to stop the stream?", "Stop confirmation", MessageBoxButton.YesNo);
            if(result == MessageBoxResult.Yes) Stop();
        }

        /// <summary>
        /// The first press opens the stream in live mode; while the stream runs there is nothing
        /// more to start.
        /// </summary>
        public void Play() {
            IsReproduced = true;
            if(Capture==null) {
                if(!IsLiveMode) SelectedParent.LiveMode();
                IsLiveMode = true;
                OpenStream();
            }
        }

        /// <summary>
        /// The device or URL is opened off the UI thread, so a slow source does not block it.
        /// </summary>
        private void OpenStream() {
            mainWindow.busy.BusyContent = "Opening " + DeviceType + "...";
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.IsBusy = true;
            Task.Run(() => {
                try {
                    if(SelectedObjectFrame.FileSourceType == "t11") {
                        Capture = new VideoCapture(SelectedObjectFrame.FileUrl);
                    } else {
                        // A non-numeric device index throws, and the catch shows the message.
                        Capture = new VideoCapture(int.Parse(SelectedObjectFrame.FileUrl), VideoCapture.API.DShow);
                        // InputResolution 0..3 asks for 640x480, 800x600, 1280x720 or 1920x1080.
                        int[] widths = { 640, 800, 1280, 1920 };
                        int[] heights = { 480, 600, 720, 1080 };
                        int resolution = SelectedObjectFrame.ObjectDataItemConfig.InputResolution;
                        if(resolution >= 0 && resolution < widths.Length) {
                            Capture.SetCaptureProperty(CapProp.FrameWidth, widths[resolution]);
                            Capture.SetCaptureProperty(CapProp.FrameHeight, heights[resolution]);
                        }
                    }
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                        mainWindow.busy.IsBusy = false;
                        if(!Capture.IsOpened) {
                            System.Windows.MessageBox.Show(DeviceType + " \"" + SelectedObjectFrame.FileName + "\" cannot be opened!", "Error");
                            Capture.Dispose();
                            Capture = null;
                        } else {
                            ShowDetails();
                            ResumePlay();
                        }
                    }));
                } catch(Exception ex) {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                        mainWindow.busy.IsBusy = false;
                        System.Windows.MessageBox.Show(DeviceType + " \"" + SelectedObjectFrame.FileName + "\": " + ex.Message, "Error");
                    }));
                }
            });
        }

        /// <summary>
        /// Shows the face lists and the stream controls; called once the stream is open, and by
        /// the parent when a stream seen before is opened again in live mode.
        /// </summary>
        public void ShowDetails() {
            IsLiveMode = true;
            tabContainer1.Visibility = Visibility.Visible;
            col1.Width = new GridLength(350);
            col2.Width = new GridLength(354);
            btnStop.Visibility = Visibility.Visible;
            btnPlay.Visibility = Capture == null ? Visibility.Visible : Visibility.Collapsed;
            btnRecord.Visibility = Capture == null ? Visibility.Collapsed : Visibility.Visible;
            TabContainer1Validate();
        }

        /// <summary>
        /// Ends recording and the processing loop, releases the capture and leaves live mode. The
        /// loop is awaited off the UI thread before the capture is disposed, since it reads from it.
        /// </summary>
        public void Stop() {
            RecordType = "";
            if(t != null) {
                mainWindow.busy.BusyContent = "Stoping stream...";
                mainWindow.busy.IsIndeterminate = true;
                mainWindow.busy.IsBusy = true;
                cts.Cancel();
                Task.Run(() => {
                    t.Wait();
                    t = null;
                    this.Dispatcher.Invoke(new Action(() => {
                        mainWindow.busy.IsBusy = false;
                        CloseStream();
                    }));
                });
            } else {
                CloseStream();
            }
        }

        private void CloseStream() {
            if(Capture != null) {
                Capture.Dispose();
                Capture = null;
            }
            mainWindow.IsStreaming = false;
            btnPlay.Visibility = Visibility.Visible;
            btnStop.Visibility = Visibility.Collapsed;
            btnRecord.Visibility = Visibility.Collapsed;
            btnRecord.Content = "Record";
            lblRecord.Content = "";
            col1.Width = new GridLength(0);
            col2.Width = new GridLength(0);
            tabContainer1.Visibility = Visibility.Collapsed;
            tabContainer2.Visibility = Visibility.Collapsed;
            SelectedFace = null;
            IsLiveMode = false;
            SelectedParent.StopModeTimeout();
        }

        /// <summary>
        /// Reads frames until Stop cancels: each is cropped by the focus margins, mirrored when
        /// set, fed to FML and, while recording, saved when it meets the recording type.
        /// </summary>
        private void ResumePlay() {
            mainWindow.IsStreaming = true;
            btnPlay.Visibility = Visibility.Collapsed;
            btnRecord.Visibility = Visibility.Visible;
            cts = new CancellationTokenSource();
            ct = cts.Token;
            t = Task.Run(() => {
                IBackgroundSubtractor backgroundModel = new BackgroundSubtractorMOG2(500, 16, true);
                while(!ct.IsCancellationRequested) {
                    try {
                        Mat CurrentFrame = Capture.QueryFrame();
                        // No frame yet (or the source dropped): wait a little instead of spinning.
                        if(CurrentFrame == null) {
                            Thread.Sleep(100);
                            continue;
                        }
                        // The stored size is the full capture size; FocusDigital bounds the
                        // margins with it.
                        SelectedObjectFrame.FrameWidth = Capture.Width;
                        SelectedObjectFrame.FrameHeight = Capture.Height;
                        RaldeDexWS_IIS.ObjectDataItemConfig config = SelectedObjectFrame.ObjectDataItemConfig;
                        if(config.FocusDown != 0 || config.FocusLeft != 0 || config.FocusRight != 0 || config.FocusUp != 0) {
                            System.Drawing.Rectangle SelectedROI = new System.Drawing.Rectangle(config.FocusLeft, config.FocusUp,
                                CurrentFrame.Width - config.FocusRight - config.FocusLeft, CurrentFrame.Height - config.FocusUp - config.FocusDown);
                            CurrentFrame = new Mat(CurrentFrame.Clone(), SelectedROI);
                        }
                        if(config.FlipHorizontal) {
                            CvInvoke.Flip(CurrentFrame, CurrentFrame, FlipType.Horizontal);
                        }
                        FrameCounter++;
                        SelectedStreamTimestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                        ObjectFrame NewCurrentFrame = new ObjectFrame();
                        NewCurrentFrame.FrameTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        NewCurrentFrame.FrameMatImage = CurrentFrame;
                        using (System.Drawing.Bitmap frameBitmap = Emgu.CV.BitmapExtension.ToBitmap(CurrentFrame))
                            NewCurrentFrame.FrameCImage = new FSDK.CImage(frameBitmap);
                        NewCurrentFrame.ObjectDataItemConfig = config;
                        this.FML.FeedFrame(NewCurrentFrame);
                        if(RecordType != "") Record(CurrentFrame, backgroundModel);
                        this.Dispatcher.Invoke(new Action(() => {
                            previewImage.Source = NewCurrentFrame.FrameBitmapSource;
                            lblFrameCount.Content = "Frame Count: " + FrameCounter.ToString();
                            lblTimestamp.Content = NewCurrentFrame.FrameTimestamp;
                            if(RecordType != "") lblRecord.Content = "Recorded (" + RecordType + "): " + RecordCounter.ToString();
                            ActiveObjectFrame = NewCurrentFrame;
                            TabContainer1Validate();
                        }));
                        // The detected and target lists are refreshed only when FML reports a
                        // change and a face is selected.
                        if(FML.DictionaryFrameChanged && SelectedFace != null) {
                            this.Dispatcher.Invoke(new Action(() => {
                                TabContainer2Validate();
                            }));
                        }
                    } catch(Exception ex) {
                        // An error such as focus margins larger than the frame repeats on every
                        // frame, so it is shown once and the loop ends. Stop still closes.
                        this.Dispatcher.Invoke(new Action(() => System.Windows.MessageBox.Show(DeviceType + " \"" + SelectedObjectFrame.FileName + "\": " + ex.Message, "Error")));
                        return;
                    }
                }
            });
        }

        #region RECORD
        /// <summary>
        /// Asks for the recording type when not recording; pressed while recording, it stops.
        /// </summary>
        private void Button_Click_Record(object sender, RoutedEventArgs e) {
            if(RecordType != "") {
                RecordType = "";
                btnRecord.Content = "Record";
                lblRecord.Content = "";
                return;
            }
            VI_DecisionRecord decision = new VI_DecisionRecord();
            decision.ShowDialog();
            if(decision.selection == "All" || decision.selection == "Movement" || decision.selection == "Detection" || decision.selection == "Recognition") {
                // Frames go to the configured storage path, else beside the surveillance images
                // of the stream's media set.
                RecordFolder = string.IsNullOrEmpty(SelectedObjectFrame.ObjectDataItemConfig.RecordStoragePath) ?
                    "LocalDatabase/Surveillance/" + SelectedObjectFrame.GuidParent + "/" + SelectedObjectFrame.Guid : SelectedObjectFrame.ObjectDataItemConfig.RecordStoragePath;
                Directory.CreateDirectory(RecordFolder);
                RecordCounter = 0;
                RecordType = decision.selection;
                btnRecord.Content = "Stop recording";
            }
        }

        /// <summary>
        /// Saves the frame when it meets the recording type: every frame, frames with movement,
        /// frames with any face, or frames with a recognised face. The movement model learns from
        /// every frame while recording movement.
        /// </summary>
        private void Record(Mat _frame, IBackgroundSubtractor _backgroundModel) {
            bool save = RecordType == "All"
                || (RecordType == "Movement" && IsMovement(_frame, _backgroundModel))
                || (RecordType == "Detection" && FML.DictionaryLiveRecognized.Count + FML.DictionaryLiveUnknown.Count > 0)
                || (RecordType == "Recognition" && FML.DictionaryLiveRecognized.Count > 0);
            if(!save) return;
            RecordCounter++;
            _frame.Save(RecordFolder + "/" + new FunctionExport().PrepareFileName(SelectedObjectFrame.FileName) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".jpg");
        }

        /// <summary>
        /// Blurs as the surveillance movement view does, then checks every fourth pixel of the
        /// foreground mask in each direction for a moving one (255; shadows are 127).
        /// </summary>
        private bool IsMovement(Mat _frame, IBackgroundSubtractor _backgroundModel) {
            using(Mat blur = new Mat())
            using(Mat foregroundMask = new Mat()) {
                CvInvoke.GaussianBlur(_frame, blur, new System.Drawing.Size(3, 3), 2, 0, BorderType.Reflect101);
                _backgroundModel.Apply(blur, foregroundMask);
                using(System.Drawing.Bitmap mask = Emgu.CV.BitmapExtension.ToBitmap(foregroundMask)) {
                    for(int y = 0; y < mask.Height; y += 4) {
                        for(int x = 0; x < mask.Width; x += 4) {
                            if(mask.GetPixel(x, y).R == 255) return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region TAB_CONTAINER_1
        /// <summary>
        /// Switching tabs clears the face selection and hides the second container, since the
        /// selection belonged to the previous list.
        /// </summary>
        private void tabContainer1_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e) {
            tabContainer2.Visibility = Visibility.Collapsed;
            SelectedFace = null;
            listLive.SelectedFace = null;
            listRecognized.SelectedFace = null;
            listUnknown.SelectedFace = null;
            TabContainer1Validate();
        }
        /// <summary>
        /// The Live count is recognized plus unknown from the current frame. Only the list on the
        /// visible tab is rebuilt.
        /// </summary>
        private void TabContainer1Validate() {
            tabLive.Header = "Live (" + (FML.DictionaryLiveRecognized.Count+FML.DictionaryLiveUnknown.Count).ToString("N0") + ")";
            tabRecognized.Header = "Recognized (" + FML.DictionaryRecognizedFaces.Count.ToString("N0") + ")";
            tabUnknown.Header = "Unknown (" + FML.DictionaryUnknownFaces.Count.ToString("N0") + ")";
            if(tab1.SelectedIndex == 0) {
                listLive.FML = FML;
                listLive.ShowItems();
            } else if(tab1.SelectedIndex == 1) {
                listRecognized.FML = FML;
                listRecognized.ShowItems();
            } else if(tab1.SelectedIndex == 2) {
                listUnknown.FML = FML;
                listUnknown.ShowItems();
            }
        }
        #endregion
        #region TAB_CONTAINER_2
        private void TabContainer2Validate() {
            if(SelectedFace!=null) {
                tabContainer2.Visibility = Visibility.Visible;
                listDetected.SelectedFace = SelectedFace;
                listDetected.FML = FML;
                listDetected.Parent = tabDetected;
                listDetected.ShowItems();
                // The target list is reloaded only when the selected face points to a different
                // target profile than the one already shown.
                if(SelectedFace.ObjectFrame1!=null && listTarget.ShowTargetGuid!=SelectedFace.ObjectFrame1.GuidTargetProfile) {
                    listTarget.mainWindow = mainWindow;
                    listTarget.SelectedFace = SelectedFace;
                    listTarget.Parent = tabTarget;
                    listTarget.ShowItems();
                }
            }
        }
        #endregion

        /// <summary>
        /// Changing the selection empties the detected list before the containers rebuild it for
        /// the new face.
        /// </summary>
        protected void ExecuteMethod_UC_ListLive(object sender, EventArgs e) {
            SelectedFace = listLive.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }
        protected void ExecuteMethod_UC_ListRecognized(object sender, EventArgs e) {
            SelectedFace = listRecognized.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }
        protected void ExecuteMethod_UC_ListUnknown(object sender, EventArgs e) {
            SelectedFace = listUnknown.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }
        protected void ExecuteMethod_UC_ListDetected(object sender, EventArgs e) {
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }

        private void RadRibbonButton_Click(object sender, RoutedEventArgs e) {
            DM_Details details = new DM_Details(SelectedObjectFrame, "DataItem");
            details.IsReproducable = false;
            if(details.IsReady) details.ShowDialog();
            if(details.RefreshRequired) {
                // A stream not playing is rebuilt with the saved details, such as a corrected URL.
                if(Capture==null) {
                    SelectedParent.DictionaryStream.Remove(SelectedObjectFrame.Guid);
                    SelectedParent.selectedFile = null;
                    // A stream that failed to open may have left live mode on; it is left here,
                    // which also reloads the list.
                    if(IsLiveMode) {
                        IsLiveMode = false;
                        SelectedParent.StopModeTimeout();
                        return;
                    }
                }
                SelectedParent.GetList();
            }
        }

        #region EXPORT
        public void ExportDuplicate() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for cloning. Please start stream.", "Error");
            } else {
                MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to DUPLICATE image to current Media Set?", "Clone confirmation", MessageBoxButton.YesNo);
                if(result == MessageBoxResult.Yes) {
                    try {
                        // The duplicate keeps the stream's metadata but is stored as a .jpg built
                        // from the active frame's Mat.
                        ObjectFrame Cloned = SelectedObjectFrame.Clone();
                        Cloned.FileType = "1";
                        Cloned.FileExtension = ".jpg";
                        Cloned.FileName = "(Duplicate) "+Cloned.FileName+"_"+SelectedStreamTimestamp;
                        // The image is new, not the stream.
                        Cloned.FileNameFull = Cloned.FileName+Cloned.FileExtension;
                        Cloned.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(ActiveObjectFrame.FrameMatImage.ToBitmap());
                        new FunctionEnroll(mainWindow).EnrollImage(Cloned, 0, 0, 0);
                        System.Windows.MessageBox.Show("Image was successfully duplicated!", "Info");
                    } catch {
                        System.Windows.MessageBox.Show("Image was not cloned!", "Clone Error");
                    }
                }
            }
        }

        public void ExportCopy() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for cloning. Please start stream.", "Error");
            } else {
                ObjectFrame Cloned = SelectedObjectFrame.Clone();
                Cloned.FileType = "1";
                Cloned.FileExtension = ".jpg";
                Cloned.FileName = Cloned.FileName+"_"+SelectedStreamTimestamp;
                Cloned.FileNameFull = Cloned.FileName+Cloned.FileExtension;
                Cloned.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(ActiveObjectFrame.FrameMatImage.ToBitmap());
                VI_ExportCopy w = new VI_ExportCopy(Cloned);
                w.ShowDialog();
            }
        }

        public void ExportFolder() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for export. Please start stream.", "Error");
            } else {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                if(result == System.Windows.Forms.DialogResult.OK) {
                    JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(ActiveObjectFrame.FrameBitmapSource));
                    encoder.QualityLevel = 100;
                    // The file name combines the stream name with the time of the frame shown.
                    string fileName = new FunctionExport().PrepareFileName(SelectedObjectFrame.FileName)+"_"+SelectedStreamTimestamp+".jpg";
                    string path = dialog.SelectedPath+"\\"+fileName;
                    if(System.IO.File.Exists(path)) {
                        MessageBoxResult result2 = System.Windows.MessageBox.Show("The destination already has a file named \"" + fileName + "\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                        if(result2 != MessageBoxResult.Yes) return;
                    }
                    // File.Create truncates an existing file, so a smaller image leaves no old
                    // bytes behind.
                    using(FileStream stream = System.IO.File.Create(path)) {
                        encoder.Save(stream);
                    }
                    System.Windows.MessageBox.Show("File \"" + fileName + "\"" + " downloaded to " + dialog.SelectedPath, "Download Info");
                }
            }
        }

        public void ExportZip() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for cloning. Please start stream.", "Error");
            } else {
                ObjectFrame Cloned = SelectedObjectFrame.Clone();
                Cloned.FileName = Cloned.FileName+"_"+SelectedStreamTimestamp;
                Cloned.FrameByteMedia = mainWindow.CONVERT.BitmapSourceToByte(ActiveObjectFrame.FrameBitmapSource);
                VI_ExportZip w = new VI_ExportZip(Cloned);
                w.ShowDialog();
            }
        }
        #endregion
    }
}
