/*
 * Opens the project's first camera or IP stream in a maximized window and shows live recognition
 * results beside the preview. Start picks the source and builds FML, then calls Play, which opens
 * the device on a worker thread and calls itself again to start grabbing and launch the loop in
 * ResumePlay. ProcessFrame writes each raw frame into CurrentFrameActive under a lock, and the
 * loop crops, flips and feeds a copy to FML before refreshing the preview and ShowLive through the
 * dispatcher. StatusPlay is the stop flag shared by the UI thread, the capture thread and the open
 * callback; CloseStream ends the loop, disposes the capture and closes the window.
 */
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;


namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for GM_StylePresentationClassic.xaml
    /// </summary>
    public partial class GM_StylePresentationClassic : Window
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow; it supplies the local database, the busy
        /// indicator and the CONVERT image helper used throughout.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// Null until a device opens and again after CloseStream or a cancelled open; Play uses
        /// null to choose between opening the device and starting capture.
        /// </summary>
        VideoCapture Capture { get; set; }

        private ObjectList SelectedProject;

        /// <summary>
        /// Start replaces this instance with one bound to the chosen camera before any frame is
        /// fed.
        /// </summary>
        public FML FML = new FML();

        /// <summary>
        /// The loop task from ResumePlay; null means no loop runs, which the stop handlers use to
        /// close the window directly.
        /// </summary>
        private Task t_stream = null;
        private CancellationTokenSource cts_stream;
        private CancellationToken ct_stream;

        private ObjectFrame SelectedObjectFrame;

        private String DeviceType = "";

        /// <summary>
        /// Set to true on each Play call; nothing in this class resets it.
        /// </summary>
        public bool IsReproduced = false;

        private ObjectFrame ActiveObjectFrame;

        /// <summary>
        /// Holds "Play" or "Stop". It is written on the UI thread and read by ProcessFrame on the
        /// capture thread and by the open callback.
        /// </summary>
        private string StatusPlay = "Stop";
        /// <summary>
        /// CurrentFrame is the loop's processed copy that is handed to FML. CurrentFrameActive is
        /// the raw frame that ProcessFrame overwrites; it is never reassigned, so both sides lock
        /// the same object.
        /// </summary>
        private Mat CurrentFrame = new Mat();
        private Mat CurrentFrameActive = new Mat();

        public GM_StylePresentationClassic(ObjectList _SelectedProject)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();
            // However the window closes, a device still opening is released when it opens.
            Closing += (s, e) => StatusPlay = "Stop";

            this.WindowState = WindowState.Maximized;

            this.SelectedProject = _SelectedProject;

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// Takes the first camera or IP stream entry (SearchType "3") of the project's data sets
        /// by file name.
        /// When none exists, only a message is shown and the window stays open with no stream.
        /// </summary>
        public void Start()
        {
            DataManagementSearch DataManagementSearch = new DataManagementSearch();
            DataManagementSearch.Page = -1; //all data
            DataManagementSearch.Limit = "1";
            DataManagementSearch.SearchType = "3";
            DataManagementSearch.OrderBy = "file_name";
            DataManagementSearch.OrderDirection = "ASC";

            // Only the ObjectList's Guid is carried over, wrapped as GuidProjectSet in a new
            // ObjectProjectSet; each returned value is a data set guid added to the search filter.
            Dictionary<string, string> ListGuidDataSet_Local = mainWindow.dbLocal.dbProjectManagementItem.SelectDataManagement(new RaldeDexWS_IIS.ObjectProjectSet() { GuidProjectSet = SelectedProject.Guid });
            foreach (KeyValuePair<string, string> item in ListGuidDataSet_Local)
            {
                DataManagementSearch.ListGuidDataSet.Add(item.Value);
            }

            ObservableCollection<ObjectFrame> cameras = mainWindow.dbLocal.dbDataManagementItem.Select(DataManagementSearch);
            if (cameras.Count == 0)
            {
                MessageBox.Show("Camera not found", "Error");
                return;
            }

            SelectedObjectFrame = cameras[0];
            // The detailed record replaces the list entry; its ObjectDataItemConfig supplies the
            // resolution, focus margins and flip flag read by Play and the loop.
            SelectedObjectFrame = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(SelectedObjectFrame);


            // A fresh FML per Start, typed "Stream" and tied to this camera; FeedFrame fills the
            // DictionaryLiveRecognized that ShowLive reads.
            FML = new FML();
            FML.Type = "Stream";
            FML.mainWindow = mainWindow;
            FML.SelectedObjectFrame = SelectedObjectFrame;

            // The label is only used in the busy text and the open error message.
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

        /// <summary>
        /// A normal start passes through here twice: first with Capture null to open the device in
        /// the background, then again from the open callback to take the else branch and begin
        /// capture.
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
                // The VideoCapture constructor can block on an unreachable source, so opening runs
                // off the UI thread while the busy indicator shows.
                Task.Run(() =>
                {
                    try
                    {
                        // For "t11", FileUrl is opened as a stream address with any backend. For
                        // "t2", it is parsed as a DirectShow device index, and a non-numeric value
                        // throws a FormatException, which the catch reports.
                        if (SelectedObjectFrame.FileSourceType == "t11")
                        {
                            Capture = new VideoCapture(SelectedObjectFrame.FileUrl, VideoCapture.API.Any);
                        }
                        else if (SelectedObjectFrame.FileSourceType == "t2")
                        {
                            Capture = new VideoCapture(int.Parse(SelectedObjectFrame.FileUrl), VideoCapture.API.DShow);
                            // InputResolution 0 to 3 requests 640x480, 800x600, 1280x720 or
                            // 1920x1080; any other value leaves the device's default size.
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

                        // The outcome is handled on the UI thread because it touches the busy
                        // indicator and message boxes, and because Closing may have set StatusPlay
                        // to "Stop" while the device was opening.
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
                                // ProcessFrame is subscribed before the second Play call so that
                                // frames from the first grab already reach it.
                                Capture.ImageGrabbed += ProcessFrame;
                                Play();
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        // This message box is shown from the worker thread; only the busy
                        // indicator reset goes through the dispatcher.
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
                // Capture.Start begins background grabbing, which raises ImageGrabbed for each
                // frame; ResumePlay then starts the loop that consumes them.
                Capture.Start();
                ResumePlay();
            }
        }

        /// <summary>
        /// Copies each grabbed frame for the loop in ResumePlay. A stop request is handled when the
        /// next frame arrives, or by the stop handler after 10 seconds without one.
        /// </summary>
        private void ProcessFrame(object sender, EventArgs arg)
        {
            // Capture.Retrieve overwrites the shared Mat while holding its lock, so the loop's
            // Clone never sees a half-written frame.
            lock (CurrentFrameActive) Capture.Retrieve(CurrentFrameActive, 0);


            if (StatusPlay == "Stop")
            {
                Capture.Stop();
                Capture.ImageGrabbed -= ProcessFrame;
                CloseStream();
            }
        }

        /// <summary>
        /// With a loop running, a worker task cancels the token, waits for the loop to return,
        /// disposes the capture and closes the window. Cancelling also wakes CloseStalledStream's
        /// wait so that it does nothing. With no loop, the capture is only disposed and the flags
        /// are reset, and the window stays open.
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
                        // Waiting off the UI thread lets a Dispatcher.Invoke that is already
                        // running in the loop finish before the capture is disposed and the window
                        // closes.
                        t_stream.Wait();
                        Capture.Dispose();
                        Capture = null;
                        t_stream = null;

                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            // Closing the window raises Closing, which sets StatusPlay to "Stop"
                            // once more.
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

        private void ResumePlay()
        {
            this.container_1.Visibility = Visibility.Visible;

            // Each ResumePlay gets a new token source, and ct_stream keeps its token for the loop
            // and for CloseStalledStream.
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
                            Thread.Sleep(200);
                            return;
                        }

                        // There is no new-frame signal: once the first frame arrives, the loop
                        // keeps reprocessing the latest raw frame as fast as FeedFrame and the
                        // dispatcher allow.
                        if (!CurrentFrameActive.IsEmpty)
                        {
                            // The previous frame has been shown and is done with.
                            CurrentFrame.Dispose();

                            //IF FOCUS RIGHT/LEFT/UP/DOWN THEN CROP
                            lock (CurrentFrameActive)
                            {
                                if (SelectedObjectFrame.ObjectDataItemConfig.FocusDown != 0 || SelectedObjectFrame.ObjectDataItemConfig.FocusLeft != 0 || SelectedObjectFrame.ObjectDataItemConfig.FocusRight != 0 || SelectedObjectFrame.ObjectDataItemConfig.FocusUp != 0)
                                {
                                    // The crop keeps the frame minus the four margins. For example,
                                    // a 640x480 frame with Left 40, Right 40, Up 20, Down 20 gives
                                    // x=40, y=20, 560x440. Oversized margins make the Mat
                                    // constructor throw, which the catch below reports.
                                    System.Drawing.Rectangle roi = new System.Drawing.Rectangle(SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, SelectedObjectFrame.ObjectDataItemConfig.FocusUp, CurrentFrameActive.Width - SelectedObjectFrame.ObjectDataItemConfig.FocusRight - SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, CurrentFrameActive.Height - SelectedObjectFrame.ObjectDataItemConfig.FocusUp - SelectedObjectFrame.ObjectDataItemConfig.FocusDown);
                                    using (Mat frameClone = CurrentFrameActive.Clone()) CurrentFrame = new Mat(frameClone, roi);
                                }
                                else
                                {
                                    // Cloning under the lock gives the loop its own copy, so
                                    // cropping, flipping and FML work happen outside the lock.
                                    CurrentFrame = CurrentFrameActive.Clone();
                                }
                            }

                            if (SelectedObjectFrame.ObjectDataItemConfig.FlipHorizontal == true)
                            {
                                // The mirror is applied after the crop, so FocusLeft and
                                // FocusRight refer to sides of the unflipped image.
                                CvInvoke.Flip(CurrentFrame, CurrentFrame, FlipType.Horizontal);
                            }

                            // The converted bitmap is disposed at once; only a non-null result
                            // lets the frame go on to FML and the preview.
                            Bitmap frameBitmap = CurrentFrame.ToBitmap();
                            if (frameBitmap != null)
                            {
                                frameBitmap.Dispose();
                                ActiveObjectFrame = new ObjectFrame();
                                ActiveObjectFrame.FrameTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                // FrameMatImage refers to CurrentFrame itself, not a copy, and
                                // that Mat is disposed at the top of the next iteration that has a
                                // frame.
                                ActiveObjectFrame.FrameMatImage = CurrentFrame;
                                ActiveObjectFrame.ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig;

                                FML.FeedFrame(ActiveObjectFrame);


                                // Invoke blocks the loop until the preview and ShowLive are
                                // updated, so only one frame is in flight at a time.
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
        /// The panel is rebuilt each frame from a snapshot of FML.DictionaryLiveRecognized, in its
        /// enumeration order. Each entry shows the detected and recognized images, a name and, when
        /// available, a flag; for example, Country "DE" loads Resources/flags/de.png.
        /// </summary>
        private void ShowLive()
        {
            lvLive.Children.Clear();

            int i = 0;

            foreach (ObjectFrame _obj in FML.DictionaryLiveRecognized.Values.ToList())
            {
                UC_GM_Presentation uc_live = new UC_GM_Presentation();

                if (_obj.Country != "" && System.IO.File.Exists("Resources/flags/" + _obj.Country.ToLower() + ".png") == true)
                {
                    using (Mat im = new Mat("Resources/flags/" + _obj.Country.ToLower() + ".png", ImreadModes.Color))
                    using (Bitmap flag = im.ToBitmap())
                        uc_live.img_country.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(flag);
                }
                uc_live.imageDetected.Source = _obj.FrameBitmapSource;
                uc_live.imageRecognized.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(_obj.FrameDrawingImage);
                uc_live.lblTitle1.Content = _obj.Name;
                lvLive.Children.Add(uc_live);

                i = i + 1;
                // Stops after the fourth control is added; an empty dictionary leaves the panel
                // empty.
                if (i == 4)
                    break;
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
                // WaitOne returns true as soon as CloseStream cancels the token; only a 10-second
                // timeout without cancellation stops capture and closes from here.
                if (!ct_stream.WaitHandle.WaitOne(10000))
                {
                    Capture.Stop();
                    Capture.ImageGrabbed -= ProcessFrame;
                    CloseStream();
                }
            });
        }

        /// <summary>
        /// A click sets the stop flag after confirmation; the stream closes when ProcessFrame next
        /// runs or after 10 seconds without a frame, or the window at once when no stream runs.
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

        /// <summary>
        /// Only Esc asks for confirmation; other keys are ignored.
        /// </summary>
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
