using Emgu.CV;
using Emgu.CV.CvEnum;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for GM_StyleCheckpoint.xaml
    /// </summary>
    public partial class GM_StyleCheckpoint : Window
    {
        
        /// <summary>
        /// Only the local database, busy indicator, FDR, CONVERT and dbLocal members of the
        /// application main window are used; the constructor requires it to be a MainWindow.
        /// </summary>
        MainWindow mainWindow;

        VideoCapture Capture { get; set; }

        private RaldeDexWS_IIS.ObjectProjectSet SelectedProject;

        private Task t_stream = null;
        private CancellationTokenSource cts_stream;
        private CancellationToken ct_stream;

        private ObjectFrame SelectedObjectFrame;

        private String DeviceType = "";

        public bool IsReproduced = false;

        private ObjectFrame ActiveObjectFrame;

        private string StatusPlay = "Stop";
        /// <summary>
        /// CurrentFrameActive is written by ProcessFrame on the capture thread and read by the
        /// stream loop; both lock it, so a frame is never read while it is being overwritten.
        /// </summary>
        private Mat CurrentFrame = new Mat();
        private Mat CurrentFrameActive = new Mat();

        /// <summary>
        /// Opens maximized and borderless for a full-screen gate display. Nothing streams until
        /// Start is called.
        /// </summary>
        public GM_StyleCheckpoint(RaldeDexWS_IIS.ObjectProjectSet _SelectedProject)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();
            // However the window closes, a device still opening is released when it opens.
            Closing += (s, e) => StatusPlay = "Stop";

            this.WindowState = WindowState.Maximized;
            this.WindowStyle = WindowStyle.None;

            this.SelectedProject = _SelectedProject;

            // PreviewKeyDown fires for every key; HandleEsc asks for stop confirmation on Esc only.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// Loads the project's data sets and targets, then streams the first matching camera entry.
        /// When no entry exists, only a message is shown and the window stays open with no stream.
        /// </summary>
        public void Start()
        {
            DataManagementSearch DataManagementSearch = new DataManagementSearch();
            DataManagementSearch.Page = -1; //all data
            // Limit "1" with ascending file_name order makes the chosen camera the first entry by
            // file name; SearchType "3" keeps to the cameras and IP streams.
            DataManagementSearch.Limit = "1";
            DataManagementSearch.SearchType = "3";

            Dictionary<string, string> ListGuidDataSet_Local = mainWindow.dbLocal.dbProjectManagementItem.SelectDataManagement(SelectedProject);
            foreach (KeyValuePair<string, string> item in ListGuidDataSet_Local)
            {
                DataManagementSearch.ListGuidDataSet.Add(item.Value);
            }


            Dictionary<string, string> list = mainWindow.dbLocal.dbProjectManagementItem.SelectTargetManagement(SelectedProject);
            // The recognition target list is replaced on every Start, so targets from a project
            // opened earlier are not kept.
            mainWindow.FDR.ListTargets = new List<ObjectTemplate>();
            foreach (KeyValuePair<string, string> item in list)
            {
                mainWindow.dbLocal.dbTargetManagementItemTemplate.SelectActiveTemplate(item.Value, mainWindow.FDR.ListTargets);
            }

            DataManagementSearch.OrderBy = "file_name";
            DataManagementSearch.OrderDirection = "ASC";
            ObservableCollection<ObjectFrame> cameras = mainWindow.dbLocal.dbDataManagementItem.Select(DataManagementSearch);
            if (cameras.Count == 0)
            {
                MessageBox.Show("Camera not found", "Error");
            }
            else
            {
                SelectedObjectFrame = cameras[0];
                SelectedObjectFrame = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(SelectedObjectFrame);


                // A fresh FML is built here, replacing the one created by the field initializer,
                // so recognition state from a previous Start is dropped.
                FML = new FML();
                FML.Type = "Stream";
                FML.mainWindow = mainWindow;
                FML.SelectedObjectFrame = SelectedObjectFrame;

                // Source type "t11" is opened as a URL stream; every other type is labelled a
                // camera, but only "t2" is opened in Play.
                if (SelectedObjectFrame.FileSourceType == "t11")
                {
                    DeviceType = "IP Stream";
                }
                else
                {
                    DeviceType = "Camera";
                }
                Play();
            }
        }

        public FML FML = new FML();
        /// <summary>
        /// Play runs twice. The first call opens the device on a worker thread. When it opens, that
        /// thread calls Play again on the UI thread; Capture is then set, so the second call starts
        /// grabbing and the processing loop.
        /// </summary>
        public void Play()
        {
            IsReproduced = true;

            StatusPlay = "Play";
            if (Capture == null)
            {

                StatusPlay = "Play";
                mainWindow.busy.BusyContent = "Opening " + DeviceType + "...\nIn case of broken connection timeout is 90 seconds...";
                mainWindow.busy.IsIndeterminate = true;
                mainWindow.busy.IsBusy = true;
                Task.Run(() =>
                {
                    try
                    {
                        if (SelectedObjectFrame.FileSourceType == "t11")
                        {
                            // Opening a network stream can block for a long time on a dead
                            // connection, which is why it runs off the UI thread behind the busy
                            // indicator.
                            Capture = new VideoCapture(SelectedObjectFrame.FileUrl, VideoCapture.API.Any);
                        }
                        else if (SelectedObjectFrame.FileSourceType == "t2")
                        {
                            // For "t2" the URL holds a device index, so a non-numeric value throws
                            // FormatException, which the catch below reports.
                            Capture = new VideoCapture(int.Parse(SelectedObjectFrame.FileUrl), VideoCapture.API.DShow);
                            // InputResolution 0 to 3 selects 640x480, 800x600, 1280x720 or
                            // 1920x1080. Any other value leaves the driver default.
                            if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 0)
                            {
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameWidth, 640);
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameHeight, 480);
                            }
                            else if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 1)
                            {
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameWidth, 800);
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameHeight, 600);
                            }
                            else if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 2)
                            {
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameWidth, 1280);
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameHeight, 720);
                            }
                            else if (SelectedObjectFrame.ObjectDataItemConfig.InputResolution == 3)
                            {
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameWidth, 1920);
                                Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameHeight, 1080);
                            }
                        }

                        // Capture stays null for source types other than "t11" and "t2", so
                        // IsOpened throws here. That exception surfaces through Invoke into the
                        // catch below.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (!Capture.IsOpened)
                            {
                                MessageBox.Show(DeviceType + " cannot be opened!", "Error");
                                mainWindow.busy.IsBusy = false;
                                StatusPlay = "Stop";
                            }
                            else if (StatusPlay == "Stop")
                            {
                                // The window was closed while the device opened; it is released.
                                mainWindow.busy.IsBusy = false;
                                Capture.Dispose();
                                Capture = null;
                            }
                            else
                            {
                                mainWindow.busy.IsBusy = false;
                                // The handler is attached before Play restarts, so the first
                                // grabbed frame already reaches ProcessFrame.
                                Capture.ImageGrabbed += ProcessFrame;
                                Play();
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        // This message box is shown from the worker thread, not the dispatcher.
                        MessageBox.Show(ex.Message);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            mainWindow.busy.IsBusy = false;
                        }));
                    }

                });
            }
            else
            {
                Capture.Start();
                ResumePlay();
            }
        }

        /// <summary>
        /// Runs on the capture's grab thread for each frame and only copies it into
        /// CurrentFrameActive; all further processing is done by the loop in ResumePlay. A stop
        /// request is acted on when the next frame arrives, or by the stop handler after 10 seconds
        /// without one.
        /// </summary>
        private void ProcessFrame(object sender, EventArgs arg)
        {
            lock (CurrentFrameActive) Capture.Retrieve(CurrentFrameActive, 0);


            if (StatusPlay == "Stop")
            {
                // Grabbing is stopped and the handler detached before CloseStream disposes the
                // capture, so no further frame touches a disposed object.
                Capture.Stop();
                Capture.ImageGrabbed -= ProcessFrame;

                CloseStream();
                return;
            }
        }

        /// <summary>
        /// With a running loop, this cancels it, waits for it to end, disposes the capture and
        /// closes the window on a background task so the caller is not blocked. Without a loop, it
        /// only releases the capture and clears the busy state, and the window stays open.
        /// </summary>
        public void CloseStream()
        {
            if (t_stream != null)
            {
                Task.Run(() =>
                {
                    if (cts_stream != null)
                    {
                        cts_stream.Cancel();
                        t_stream.Wait();
                        Capture.Dispose();
                        Capture = null;
                        t_stream = null;

                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            this.Close();
                        }));
                    }
                });
            }
            else
            {
                if (Capture != null)
                {
                    Capture.Dispose();
                    Capture = null;
                }
                StatusPlay = "Stop";
                mainWindow.busy.IsBusy = false;
            }
        }

        /// <summary>
        /// Starts the processing loop with a fresh cancellation source. It reprocesses the latest
        /// frame as fast as it can, so the same frame can be fed to FML more than once.
        /// </summary>
        private void ResumePlay()
        {
            this.container_1.Visibility = Visibility.Visible;

            this.cts_stream = new CancellationTokenSource();
            ct_stream = cts_stream.Token;
            t_stream = Task.Run(() =>
            {
                while (true)
                {
                    try
                    {
                        if (ct_stream.IsCancellationRequested)
                        {
                            // The loop pauses briefly before returning when cancelled.
                            Thread.Sleep(200);
                            return;
                        }

                        if (!CurrentFrameActive.IsEmpty)
                        {
                            // The previous frame has been shown and is done with.
                            CurrentFrame.Dispose();

                            //IF FOCUS RIGHT/LEFT/UP/DOWN THEN CROP
                            lock (CurrentFrameActive)
                            {
                                if (SelectedObjectFrame.ObjectDataItemConfig.FocusDown != 0 || SelectedObjectFrame.ObjectDataItemConfig.FocusLeft != 0 || SelectedObjectFrame.ObjectDataItemConfig.FocusRight != 0 || SelectedObjectFrame.ObjectDataItemConfig.FocusUp != 0)
                                {
                                    // The crop rectangle keeps the frame minus the four margins.
                                    // For example, a 1280x720 frame with Left 100, Right 100, Up
                                    // 50, Down 50 gives x=100, y=50, 1080x620. Margins that exceed
                                    // the frame make the Mat constructor throw, and the catch below
                                    // then reports it and ends the loop.
                                    System.Drawing.Rectangle roi = new System.Drawing.Rectangle(SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, SelectedObjectFrame.ObjectDataItemConfig.FocusUp, CurrentFrameActive.Width - SelectedObjectFrame.ObjectDataItemConfig.FocusRight - SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, CurrentFrameActive.Height - SelectedObjectFrame.ObjectDataItemConfig.FocusUp - SelectedObjectFrame.ObjectDataItemConfig.FocusDown);
                                    // The frame is cloned before taking the region, so the crop
                                    // does not share memory with CurrentFrameActive, which the grab
                                    // thread overwrites.
                                    using (Mat frameClone = CurrentFrameActive.Clone()) CurrentFrame = new Mat(frameClone, roi);
                                }
                                else
                                {
                                    CurrentFrame = CurrentFrameActive.Clone();
                                }
                            }

                            if (SelectedObjectFrame.ObjectDataItemConfig.FlipHorizontal == true)
                            {
                                CvInvoke.Flip(CurrentFrame, CurrentFrame, FlipType.Horizontal);
                            }

                            System.Drawing.Bitmap frameBitmap = CurrentFrame.ToBitmap();
                            if (frameBitmap != null)
                            {
                                frameBitmap.Dispose();
                                ActiveObjectFrame = new ObjectFrame();
                                ActiveObjectFrame.FrameTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                ActiveObjectFrame.ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig;
                                // FML receives the same Mat the preview later shows, with the
                                // selected camera's config, so crop and flip are already applied
                                // before recognition.
                                ActiveObjectFrame.FrameMatImage = CurrentFrame;


                                FML.FeedFrame(ActiveObjectFrame);

                                // Invoke blocks the loop until the UI has shown the frame and
                                // rebuilt the match panel, which ties the loop rate to UI speed.
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    previewImage.Source = ActiveObjectFrame.FrameBitmapSource;
                                    ShowLive();
                                }));
                            }
                        }
                        // No frame grabbed yet: wait a little instead of spinning.
                        else Thread.Sleep(100);
                    }
                    catch (Exception ex)
                    {
                        // An error such as focus margins larger than the frame repeats on every
                        // frame, so it is shown once and the loop ends. Stopping still closes.
                        this.Dispatcher.Invoke(new Action(() => MessageBox.Show(ex.Message, "Error")));
                        return;
                    }
                }
            });
        }

        /// <summary>
        /// The panel is rebuilt from scratch on every frame. Entries without a target profile are
        /// skipped, and the loop breaks after the first matched entry, so at most one person is
        /// shown.
        /// </summary>
        private void ShowLive()
        {
            ObservableCollection<ListViewItem> ListViewResult = new ObservableCollection<ListViewItem>();
            lvLive.Children.Clear();
            foreach (ObjectFrame _obj in FML.DictionaryLiveRecognized.Values.ToList())
            {
                if (_obj.GuidTargetProfile == null)
                {
                }
                else
                {
                    UC_GM_Checkpoint uc_live = new UC_GM_Checkpoint();
                    uc_live.imageRecognized.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(_obj.FrameDrawingImage);
                    uc_live.lblTitle1.Text = _obj.Name;
                    uc_live.lblTitle2.Text = _obj.Description;


                    // The country code is lowercased to pick its flag file. A missing file leaves
                    // the flag empty rather than failing.
                    if (_obj.Country != "" && System.IO.File.Exists("Resources/flags/" + _obj.Country.ToLower() + ".png") == true)
                    {
                        using (Mat im = new Mat("Resources/flags/" + _obj.Country.ToLower() + ".png", ImreadModes.Color))
                        using (System.Drawing.Bitmap flag = im.ToBitmap())
                            uc_live.img_country.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(flag);
                    }

                    // Every shown entry gets the approved mark, because only entries with a target
                    // profile reach this point.
                    using (System.Drawing.Image icon = System.Drawing.Image.FromFile("Resources/icon_approved.png"))
                        uc_live.img_status.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(icon);

                    lvLive.Children.Add(uc_live);

                    break;
                }
            }
        }
        /// <summary>
        /// A stalled source sends no frame for ProcessFrame to act on the stop flag either, so the
        /// stream is closed here when ProcessFrame has not begun to close it within 10 seconds.
        /// </summary>
        private void CloseStalledStream()
        {
            Task.Run(() =>
            {
                if (!ct_stream.WaitHandle.WaitOne(10000))
                {
                    Capture.Stop();
                    Capture.ImageGrabbed -= ProcessFrame;
                    CloseStream();
                }
            });
        }

        /// <summary>
        /// A mouse click sets the stop flag after confirmation; ProcessFrame performs the actual
        /// shutdown on the next frame, or this handler after 10 seconds without one. The window
        /// closes at once when no stream runs.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult result;

            result = MessageBox.Show("Are you sure you want to stop streaming?", "Stop confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                StatusPlay = "Stop";
                // With no stream running no frame arrives to act on the flag, so close here.
                if (t_stream == null) Close();
                else CloseStalledStream();
            }
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape) return;
            MessageBoxResult result;

            result = MessageBox.Show("Are you sure you want to stop streaming?", "Stop confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                StatusPlay = "Stop";
                // With no stream running no frame arrives to act on the flag, so close here.
                if (t_stream == null) Close();
                else CloseStalledStream();
            }
        }
    }
}
