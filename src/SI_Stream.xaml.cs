/*
 * Shows a live camera or IP stream on a page, passes each frame to FML for face processing, writes
 * the faces FML keeps into the local surveillance journal and refreshes the face, movement and log
 * tabs. Play first opens the capture on a background task; on success that task subscribes
 * ProcessFrame to ImageGrabbed and calls Play again, which starts grabbing and the ResumePlay
 * loop. ProcessFrame copies each grabbed frame into CurrentFrameActive under a lock, and the loop
 * copies it out, crops, flips, processes and displays it through the dispatcher. Stopping is a
 * handshake on the StatusPlay string ("Play", "Stop", "Stoping", "Pause"): Stop sets "Stop", the
 * grab thread answers "Stoping" and closes, and CloseStream cancels the loop, disposes the capture
 * and counts the close in the parent.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Luxand;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
    public partial class SI_Stream : Page
    {
        private MainWindow mainWindow;
        private SI_List SelectedParent;
        public ObjectFrame SelectedObjectFrame;
        private ListViewItem SelectedFace;
        /// <summary>
        /// The running ResumePlay loop task; CloseStream cancels and waits for it when it is set.
        /// </summary>
        private Task t;
        private CancellationTokenSource cts;
        private CancellationToken ct;
        

        /// <summary>
        /// Null until OpenStream creates it and again after the stream is closed; Play uses null to
        /// choose between opening and resuming.
        /// </summary>
        public VideoCapture Capture { get; set; }

        public FML FML = new FML();

        /// <summary>
        /// Working copy of the latest frame, used only by the ResumePlay loop.
        /// </summary>
        private Mat CurrentFrame = new Mat();

        /// <summary>
        /// Buffer the grab thread writes into; both threads lock on this same object while touching
        /// it.
        /// </summary>
        private Mat CurrentFrameActive = new Mat();

        public int downsize_up = 0;
        public int downsize_down = 0;
        public int downsize_left = 0;
        public int downsize_right = 0;

        /// <summary>
        /// Set to year, two-digit month and day, an underscore, then two-digit hour, minute and
        /// second of the frame being processed.
        /// </summary>
        private string SelectedStreamTimestamp = "";
        private string StatusPlay = "Stop";
        public bool IsReproduced = false;
        private string DeviceType = "";

        /// <summary>
        /// Null until the first log load; the loop uses null to force that first load when the log
        /// tab is open.
        /// </summary>
        private ObservableCollection<RaldeDexWS_IIS.ObjectSurveillanceIntelligence> listLog = null;
        /// <summary>
        /// Index of tabMain, read from the loop thread: 1 is the movement preview and 5 the
        /// journal.
        /// </summary>
        private int SelectedTab = 0;
        /// <summary>
        /// Guid of the target profile last shown in listTarget, so that list reloads only when the
        /// selected face's profile changes.
        /// </summary>
        private string ShowTargetGuid = "";
        /// <summary>
        /// Time of the last journal reload; its default is DateTime.MinValue, so the first ShowLog
        /// always passes the retention check.
        /// </summary>
        public DateTime IntervalLog = new DateTime();

        /// <summary>
        /// Measures Stop's 10-second wait for the grab thread to answer.
        /// </summary>
        private Stopwatch stopwatchTimeout = new Stopwatch();

        public SI_Stream(ObjectFrame _selectedItem, SI_List _parent)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            SelectedParent = _parent;
            SelectedObjectFrame = _selectedItem;
            InitializeComponent();

            // Both handlers refresh the views: a face tab change clears the face selection, a page
            // change reloads the journal.
            tab1.SelectionChanged += new RadSelectionChangedEventHandler(tabContainer1_SelectionChanged);
            paggerLog.PageIndexChanged += new EventHandler<PageIndexChangedEventArgs>(paggerLog_PageIndexChanged);

            FML = new FML();
            FML.Type = "Stream";
            FML.mainWindow = mainWindow;
            FML.SelectedObjectFrame = SelectedObjectFrame;

            // "t11" is an IP stream; any other source type is called a camera in messages, though
            // OpenStream builds a capture only for "t11" and "t2".
            if (SelectedObjectFrame.FileSourceType == "t11")
            {
                DeviceType = "IP Stream";
            }
            else
            {
                DeviceType = "Camera";
            }
        }

      

        /// <summary>
        /// Two-pass start: with no capture it only opens one, and OpenStream calls Play again once
        /// the capture is open, which then reaches the Start branch.
        /// </summary>
        public void Play()
        {
            IsReproduced = true;
            StatusPlay = "Play";
            if (Capture == null)
            {
                OpenStream();
            }
            else
            {
                Capture.Start();

                ResumePlay();
            }
        }

        private void OpenStream()
        {
            // Opening runs on the thread pool so the UI thread is not held while the URL or device
            // is opened.
            Task.Run(new Action(() =>
            {
                try
                {
                    if (SelectedObjectFrame.FileSourceType == "t11")
                    {
                        Capture = new VideoCapture(SelectedObjectFrame.FileUrl);
                    }
                    else if (SelectedObjectFrame.FileSourceType == "t2")
                    {
                        // For "t2" the URL is a device index opened through DirectShow; a
                        // non-numeric value makes int.Parse throw, which the catch below reports.
                        Capture = new VideoCapture(int.Parse(SelectedObjectFrame.FileUrl), VideoCapture.API.DShow);
                        // InputResolution 0 to 3 selects 640x480, 800x600, 1280x720 or 1920x1080;
                        // any other value leaves the device's default size.
                        if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 0)
                        {
                            Capture.SetCaptureProperty(CapProp.FrameWidth, 640);
                            Capture.SetCaptureProperty(CapProp.FrameHeight, 480);
                        }
                        else if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 1)
                        {
                            Capture.SetCaptureProperty(CapProp.FrameWidth, 800);
                            Capture.SetCaptureProperty(CapProp.FrameHeight, 600);
                        }
                        else if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 2)
                        {
                            Capture.SetCaptureProperty(CapProp.FrameWidth, 1280);
                            Capture.SetCaptureProperty(CapProp.FrameHeight, 720);
                        }
                        else if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 3)
                        {
                            Capture.SetCaptureProperty(CapProp.FrameWidth, 1920);
                            Capture.SetCaptureProperty(CapProp.FrameHeight, 1080);
                        }
                    }

                    // The result is handled on the UI thread, where the message box, busy
                    // indicator and the parent's counters are used.
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        if (!Capture.IsOpened)
                        {
                            // Counted as well, so PlayAll's wait ends when a stream fails.
                            SelectedParent.streamOpened++;
                            System.Windows.MessageBox.Show(DeviceType + " \"" + SelectedObjectFrame.FileName + "\" cannot be opened!", "Error");
                            mainWindow.busy.IsBusy = false;
                            StatusPlay = "Stop";
                            Capture.Dispose();
                            Capture = null;
                        }
                        else
                        {
                            SelectedParent.streamOpened++;
                            // Subscribed before Play so that frames grabbed once Capture.Start
                            // runs reach ProcessFrame.
                            Capture.ImageGrabbed += ProcessFrame;

                            Play();
                        }

                    }));
                }
                catch (Exception ex)
                {
                    SelectedParent.streamOpened++;
                    System.Windows.MessageBox.Show(DeviceType + " \"" + SelectedObjectFrame.FileName + ": " + ex.Message);
                    // As when the device does not open, the stream is stopped, so Stop closes it
                    // at once.
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        StatusPlay = "Stop";
                        Capture?.Dispose();
                        Capture = null;
                    }));
                }
            }));
        }

        /// <summary>
        /// Runs on the capture's grab thread for each grabbed frame, and is also where a requested
        /// Stop is carried out.
        /// </summary>
        private void ProcessFrame(object sender, EventArgs arg)
        {
            lock (CurrentFrameActive) Capture.Retrieve(CurrentFrameActive);

            // Answers Stop's request: "Stoping" tells Stop's waiting task that this thread has
            // taken over closing, so the stream is closed only once.
            if (StatusPlay == "Stop")
            {
                StatusPlay = "Stoping";
                Capture.Stop();
                Capture.ImageGrabbed -= ProcessFrame;
                CloseStream();
                StatusPlay = "Stop";
            }
        }        

        /// <summary>
        /// While playing, closing is left to the grab thread, with a 10-second fallback; when
        /// paused or already stopped the stream is closed at once; in the "Stoping" state nothing
        /// is done.
        /// </summary>
        public void Stop()
        {
            if (StatusPlay == "Play")
            {
                StatusPlay = "Stop";
                stopwatchTimeout.Restart();
                stopwatchTimeout.Start();
                Task.Run(new System.Action(() =>
                {
                    // Polls StatusPlay until ProcessFrame sets "Stoping" or 10 seconds pass, for
                    // example when no frames arrive any more.
                    while (stopwatchTimeout.Elapsed.TotalSeconds < 10)
                    {
                        if (StatusPlay == "Stoping")
                        {
                            break;
                        }
                    }
                    if (StatusPlay != "Stoping")
                    {
                        CloseStream();
                    }
                }));
            }
            else if (StatusPlay == "Pause" || StatusPlay == "Stop")
            {
                CloseStream();
            }

        }

        /// <summary>
        /// With a loop task the close runs on the thread pool: it cancels the loop and waits for it
        /// to end before disposing the capture, and the caller, which may be the UI thread, does
        /// not block on a loop that itself invokes the dispatcher. Without a task the capture is
        /// disposed directly. Each path increments the parent's streamClosed once.
        /// </summary>
        public void CloseStream()
        {
            if(t!= null)
            {
                Task.Run(new System.Action(() =>
                {
                    if (cts != null)
                    {
                        cts.Cancel();
                        t.Wait();

                        Capture.Dispose();
                        Capture = null;
                        t = null;
                        StatusPlay = "Stop";
                        SelectedParent.streamClosed++;
                    }

                }));
            }
            else
            {
                if (Capture != null)
                {
                    Capture.Dispose();
                    Capture = null;
                }
                StatusPlay = "Stop";
                SelectedParent.streamClosed++;
            }
            
        }

        /// <summary>
        /// A new token source per resume, so a cancellation from an earlier run cannot end this
        /// loop.
        /// </summary>
        public void ResumePlay()
        {
            cts = new CancellationTokenSource();
            ct = cts.Token;

            t = Task.Run(new System.Action(() =>
            {
                // MOG2 with a history of 500 frames, variance threshold 16 and shadow detection
                // on; it is built per loop run, so the movement model restarts on every resume.
                IBackgroundSubtractor backgroundModel = new BackgroundSubtractorMOG2(500,16,true);
                while (true)
                {
                    try
                    {
                        if (ct.IsCancellationRequested)
                        {
                            // The loop ends 200 ms after cancellation is seen, so CloseStream's
                            // Wait lasts at least that long.
                            Thread.Sleep(200);
                            return;
                        }
                        // CurrentFrameActive stays empty until the first frame is grabbed.
                        if (!CurrentFrameActive.IsEmpty)
                        {
                            // The previous frame has been shown and logged and is done with.
                            CurrentFrame.Dispose();

                            // Focus values trim pixels from each edge. For a 640x480 frame with
                            // left 10, right 20, up 5 and down 15, the crop is x=10, y=5, 610x460.
                            // The grab thread locks CurrentFrameActive while it writes to it.
                            lock (CurrentFrameActive)
                            {
                                if (SelectedObjectFrame.ObjectDataItemConfig.FocusDown != 0 ||
                                   SelectedObjectFrame.ObjectDataItemConfig.FocusLeft != 0 ||
                                   SelectedObjectFrame.ObjectDataItemConfig.FocusRight != 0 ||
                                   SelectedObjectFrame.ObjectDataItemConfig.FocusUp != 0)
                                {

                                    Rectangle crop_rect = new Rectangle(SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, SelectedObjectFrame.ObjectDataItemConfig.FocusUp, CurrentFrameActive.Width - SelectedObjectFrame.ObjectDataItemConfig.FocusRight - SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, CurrentFrameActive.Height - SelectedObjectFrame.ObjectDataItemConfig.FocusUp - SelectedObjectFrame.ObjectDataItemConfig.FocusDown);

                                    // The crop is taken from a clone, so CurrentFrame does not
                                    // share memory with the buffer the grab thread keeps
                                    // overwriting.
                                    using (Mat frameClone = CurrentFrameActive.Clone()) CurrentFrame = new Mat(frameClone, crop_rect);
                                }
                                else
                                {
                                    CurrentFrame = CurrentFrameActive.Clone();
                                }
                            }

                            if (SelectedObjectFrame.ObjectDataItemConfig.FlipHorizontal)
                            {
                                CvInvoke.Flip(CurrentFrame, CurrentFrame, FlipType.Horizontal);
                            }

                            // A new ObjectFrame per frame carries the Mat, a Luxand FSDK image
                            // built from it and the stream's settings into FML.
                            ObjectFrame ActiveObjectFrame = new ObjectFrame();
                            ActiveObjectFrame.FrameTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            ActiveObjectFrame.FrameMatImage = CurrentFrame;
                            // The FSDK image is built from a temporary Bitmap that is disposed
                            // right after.
                            using (Bitmap frameBitmap = Emgu.CV.BitmapExtension.ToBitmap(CurrentFrame))
                                ActiveObjectFrame.FrameCImage = new FSDK.CImage(frameBitmap);

                            ActiveObjectFrame.ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig;

                            SelectedStreamTimestamp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("D2") + DateTime.Now.Day.ToString("D2") + "_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");

                            // FeedFrame must run before InsertLog, which reads FML's
                            // DictionaryFrameChanged and DictionaryTrainedFaces for this frame.
                            FML.FeedFrame(ActiveObjectFrame);
                            InsertLog(ActiveObjectFrame);

                            this.Dispatcher.Invoke(new System.Action(() =>
                            {
                                previewImage.Source = ActiveObjectFrame.FrameBitmapSource; 
                                // The latest frame is also stored on the ObjectFrame that was
                                // passed in by the parent list.
                                SelectedObjectFrame.FrameBitmapSource = ActiveObjectFrame.FrameBitmapSource;
                                TabContainer1Validate();
                            }));


                            // The detail tabs are refreshed only when FML reports a change from
                            // this frame and a face is selected.
                            if (FML.DictionaryFrameChanged && SelectedFace != null)
                            {
                                this.Dispatcher.Invoke(new System.Action(() =>
                                {
                                    TabContainer2Validate();
                                }));
                            }

                                if (SelectedTab == 1)
                                {
                                    // Movement view: a 3x3 Gaussian blur with sigma 2 is fed to
                                    // MOG2, and the foreground mask is coloured with the Jet map
                                    // for display.
                                    Mat blur = new Mat();
                                    Mat foregroundMask = new Mat();                                    
                                    CvInvoke.GaussianBlur(CurrentFrame, blur, new System.Drawing.Size(3, 3), 2, 0, Emgu.CV.CvEnum.BorderType.Reflect101);
                                    backgroundModel.Apply(blur, foregroundMask);
                                    CvInvoke.ApplyColorMap(foregroundMask, foregroundMask, ColorMapType.Jet);
                                    this.Dispatcher.Invoke(new System.Action(() =>
                                    {
                                        previewImageMovement.Source = mainWindow.CONVERT.MatToBitmapSource(foregroundMask);
                                    }));
                                    // Invoke is synchronous, so the UI has already converted the
                                    // mask and both Mats can be freed here.
                                    blur.Dispose();
                                    foregroundMask.Dispose();
                                }                            
                            
                            else if (SelectedTab == 5)
                            {                                                                
                                // The journal loads on the first frame seen with the log tab open
                                // and afterwards whenever FML reports a dictionary change; ShowLog
                                // throttles these loads.
                                if(listLog == null)
                                {
                                    ShowLog();
                                }
                                else if (FML.DictionaryChanged)
                                {
                                    ShowLog();
                                }                                
                            }
                        }
                        // No frame grabbed yet: wait a little instead of spinning.
                        else Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        // An error such as focus margins larger than the frame repeats on every
                        // frame, so it is shown once and the loop ends. Stop still closes.
                        this.Dispatcher.Invoke(new System.Action(() => System.Windows.MessageBox.Show(DeviceType + " \"" + SelectedObjectFrame.FileName + "\": " + ex.Message, "Error")));
                        return;
                    }
                }
            }));
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The log image shows the face stored with the selected journal entry.
            RaldeDexWS_IIS.ObjectSurveillanceIntelligence item = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectSurveillanceIntelligence;
            // A null selection clears the image; otherwise the stored face image of the entry is
            // loaded from the local database.
            imgLog.Source = item == null ? null : mainWindow.CONVERT.ByteToBitmapSource(mainWindow.dbLocal.dbSurveillanceIntelligence.GetImage(item).Image);
        }

        /// <summary>
        /// Deletes this stream's journal and clears what the grid and the log image show.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to empty surveillance journal?", "Empty confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                // The journal is emptied by matching on this stream's Guid as GuidDataItem.
                mainWindow.dbLocal.dbSurveillanceIntelligence.Empty(new RaldeDexWS_IIS.ObjectSurveillanceIntelligence() { GuidDataItem = SelectedObjectFrame.Guid });
                ObservableCollection<RaldeDexWS_IIS.ObjectSurveillanceIntelligence> listEmpty = new ObservableCollection<RaldeDexWS_IIS.ObjectSurveillanceIntelligence>();
                radGridView.ItemsSource = listEmpty;
                imgLog.Source = null;
            }
        }

        /// <summary>
        /// A page change reloads the journal, but only if ShowLog's retention interval has passed.
        /// </summary>
        private void paggerLog_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ShowLog();
        }

        /// <summary>
        /// Switching face tabs clears the selection in all three lists and hides the detail
        /// container until a face is picked again.
        /// </summary>
        private void tabContainer1_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            tabContainer2.Visibility = Visibility.Collapsed;
            SelectedFace = null;
            listLive.SelectedFace = null;
            listRecognized.SelectedFace = null;
            listUnknown.SelectedFace = null;
            TabContainer1Validate();

        }

        private void TabContainer1Validate()
        {
            // Headers show counts with the "N0" format, for example 1234 as "1,234" in an English
            // culture; Live counts both recognized and unknown live faces.
            tabLive.Header = "Live (" + (FML.DictionaryLiveRecognized.Count + FML.DictionaryLiveUnknown.Count).ToString("N0") + ")";
            tabRecognized.Header = "Recognized (" + FML.DictionaryRecognizedFaces.Count.ToString("N0") + ")";
            tabUnknown.Header = "Unknown (" + FML.DictionaryUnknownFaces.Count.ToString("N0") + ")";

            // Only the visible list is refreshed: index 0 is Live, 1 Recognized, 2 Unknown.
            if (tab1.SelectedIndex == 0)
            {
                listLive.FML = FML;
                listLive.ShowItems();

            }
            else if (tab1.SelectedIndex == 1)
            {
                listRecognized.FML = FML;
                listRecognized.ShowItems();
            }
            else if (tab1.SelectedIndex == 2)
            {
                listUnknown.FML = FML;
                listUnknown.ShowItems();
            }
        }

        /// <summary>
        /// The detected list is rebuilt for the selected face each time; the target list only when
        /// the face's profile differs from the one already shown.
        /// </summary>
        private void TabContainer2Validate()
        {
            if (SelectedFace != null)
            {
                tabContainer2.Visibility = Visibility.Visible;

                listDetected.SelectedFace = SelectedFace;
                listDetected.FML = FML;
                listDetected.Parent = tabDetected;
                listDetected.ShowItems();

                if (SelectedFace.ObjectFrame1 != null && ShowTargetGuid != SelectedFace.ObjectFrame1.GuidTargetProfile)
                {
                    listTarget.mainWindow = mainWindow;
                    listTarget.SelectedFace = SelectedFace;
                    listTarget.Parent = tabTarget;
                    listTarget.ShowItems();
                    ShowTargetGuid = listTarget.ShowTargetGuid;
                }
            }
        }

        /// <summary>
        /// Throttled by ThresholdRetention seconds: with a threshold of 30 and a reload 20 seconds
        /// ago nothing happens, while 31 seconds ago reloads. Called from the loop thread and from
        /// UI handlers, so the pager is read through the dispatcher.
        /// </summary>
        private void ShowLog()
        {
            if ((DateTime.Now - IntervalLog).TotalSeconds > SelectedObjectFrame.ObjectDataItemConfig.ThresholdRetention)
            {
                IntervalLog = DateTime.Now;
                int page = 0;
                Dispatcher.Invoke(new System.Action(() =>
                {
                    page = paggerLog.PageIndex;
                }));
                Task.Run(new System.Action(() =>
                {
                    // The query for all journal entries of this stream runs on the thread pool;
                    // only the grid update goes back to the UI thread.
                    listLog = new ObservableCollection<RaldeDexWS_IIS.ObjectSurveillanceIntelligence>(mainWindow.dbLocal.dbSurveillanceIntelligence.Select(new DataManagementSearch() { ListGuidDataItem = { SelectedObjectFrame.Guid } }));
                    this.Dispatcher.Invoke(new System.Action(() =>
                    {
                        // The item count is set to the current page index plus 2, so the pager
                        // always offers a next page; on page 0 it is 2.
                        paggerLog.ItemCount = paggerLog.PageIndex + 2;
                        radGridView.ItemsSource = listLog;
                    }));
                }));
            }
        }

        /// <summary>
        /// Writes into the surveillance journal each face FML stored from the frame, which is one
        /// face of a person (target or unknown) per ThresholdRetention seconds.
        /// </summary>
        private void InsertLog(ObjectFrame _frame)
        {
            // Nothing is written unless FML reports that this frame changed its dictionaries.
            if (!FML.DictionaryFrameChanged) return;

            // Only faces that FML stored under their RecognizedName in DictionaryTrainedFaces are
            // written.
            foreach (ObjectFace face in _frame.ListFaces.Where(face => FML.DictionaryTrainedFaces[face.RecognizedName].Contains(face)))
            {
                // A face counts as recognized when it has a target profile guid; the similarity
                // and the IsRecognized and IsUnknown flags below follow from this.
                bool isRecognized = face.RecognizedGuidTargetProfile != null;
                // DateCreated is whole seconds since 1970-01-01, taken from local time; missing
                // target and location values are stored as empty strings.
                mainWindow.dbLocal.dbSurveillanceIntelligence.Insert(new RaldeDexWS_IIS.ObjectSurveillanceIntelligence()
                {
                    Guid = Guid.NewGuid().ToString(),
                    GuidDataSet = SelectedObjectFrame.GuidParent,
                    GuidDataItem = SelectedObjectFrame.Guid,
                    GuidTargetSet = face.RecognizedGuidTargetSet ?? "",
                    GuidTargetProfile = face.RecognizedGuidTargetProfile ?? "",
                    GuidTargetTemplate = face.RecognizedGuidTargetTemplate ?? "",
                    DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                    TargetName = face.RecognizedName,
                    Similarity = isRecognized ? face.RecognizedSimilarity.ToString() : "",
                    Template = face.DetectedTemplate,
                    Image = mainWindow.CONVERT.DrawingImageToByteArray(face.DetectedDrawingImage),
                    FileLocationCoordinates = SelectedObjectFrame.FileLocationCoordinates ?? "",
                    FileLocationDescription = SelectedObjectFrame.FileLocationDescription ?? "",
                    IsRecognized = isRecognized ? "1" : "0",
                    IsUnknown = isRecognized ? "0" : "1",
                    UserCreatedGuid = mainWindow.ObjectUser.Guid,
                    UserCreatedUsername = mainWindow.ObjectUser.Username,
                    GuidProjectSet = mainWindow.SelectedProject != null ? mainWindow.SelectedProject.GuidProjectSet : "",
                    ProjectName = mainWindow.SelectedProject != null ? mainWindow.SelectedProject.Name : ""
                });
            }
        }

        /// <summary>
        /// While playing, the loop loads the journal once tab 5 is selected; when stopped,
        /// selecting the tab loads it here.
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            SelectedTab = tabMain.SelectedIndex;
            if (StatusPlay == "Stop" && SelectedTab == 5)
            {
                ShowLog();
            }
        }

        /// <summary>
        /// Called when a face is picked in the Live list; the detected list gets an empty
        /// collection so the previous face's detections are not shown while it reloads.
        /// </summary>
        protected void ExecuteMethod_UC_ListLive(object sender, EventArgs e)
        {
            SelectedFace = listLive.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }

        protected void ExecuteMethod_UC_ListRecognized(object sender, EventArgs e)
        {
            SelectedFace = listRecognized.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }

        protected void ExecuteMethod_UC_ListUnknown(object sender, EventArgs e)
        {
            SelectedFace = listUnknown.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }

        /// <summary>
        /// Refreshes both containers for the face already selected, with an emptied detected list.
        /// </summary>
        protected void ExecuteMethod_UC_ListDetected(object sender, EventArgs e)
        {
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();            
        }
    }
}
