/*
 * Plays a stored video inside a page by reading frames at a configured interval, cropping each one
 * to configured margins, and passing it to FML.FeedFrame, whose face dictionaries fill the Live,
 * Recognized, Unknown and Detected lists. Playback runs in a background task that seeks, decodes
 * and feeds one frame per pass, then moves the preview, slider and counters onto the UI thread
 * with Dispatcher.Invoke. The UI thread and that task share StatusPlay, RequestedJumpFrame and
 * SelectedVideoFrame. Buttons and the slider set these values, and the loop reads them at the
 * start of each pass to pause, stop at the end, or hand a seek back to the slider handler. While
 * playback is paused, moving the slider decodes and feeds only that one frame. The last frame
 * shown, ActiveObjectFrame, is the image that the export and duplicate actions save.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using Luxand;
using Emgu.CV;
using Emgu.CV.CvEnum;

namespace RaldeDex {

    public partial class VI_Video: Page {

        MainWindow mainWindow;
        /// <summary>
        /// Holds the recognition state for this video. Stop replaces it with a fresh instance,
        /// which discards every result gathered so far.
        /// </summary>
        public FML FML = new FML();
        /// <summary>
        /// The video record being played. Its ObjectDataItemConfig supplies the crop margins and
        /// the sampling frequency.
        /// </summary>
        public ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// The last frame that was shown with a bitmap. The Export methods refuse to run until it
        /// is set.
        /// </summary>
        ObjectFrame ActiveObjectFrame;
        ListViewItem SelectedFace;
        /// <summary>
        /// Both values are read from the capture in OpenStream. VideoTotalFrames is also the slider
        /// maximum and the end-of-video marker in the loop.
        /// </summary>
        double VideoTotalFrames, VideoFps;
        VI_List SelectedParent;
        public Mat CurrentFrame;
        public VideoCapture Capture;
        /// <summary>
        /// Holds "Play", "Pause" or "Stop". UI handlers write it, and the playback task polls it at
        /// the start of every pass.
        /// </summary>
        string StatusPlay = "Stop";
        /// <summary>
        /// Set by Play and never cleared in this class.
        /// </summary>
        public bool IsReproduced = false;
        /// <summary>
        /// t is the running playback task, and cts cancels it. ResumePlay replaces both on every
        /// resume.
        /// </summary>
        private Task t;
        private CancellationTokenSource cts;

        /// <summary>
        /// Configures a fresh FML for video input before the preview is filled in, so the first
        /// frames fed already carry this window, type and record.
        /// </summary>
        public VI_Video(ObjectFrame _selectedItem, VI_List _parent) {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            SelectedParent = _parent;
            SelectedObjectFrame = _selectedItem;
            InitializeComponent();
            this.tab1.SelectionChanged += tabContainer1_SelectionChanged;
            this.FML = new FML();
            this.FML.mainWindow = mainWindow;
            this.FML.Type = "Video";
            this.FML.SelectedObjectFrame = SelectedObjectFrame;
            Show();
        }

        /// <summary>
        /// Resets the position to frame 0 and fills the title, the "elapsed / total" label and the
        /// still preview from the stored record, without opening the video.
        /// </summary>
        private void Show() {
            SelectedVideoFrame = 0;
            lblTitle.Text = SelectedObjectFrame.FileName + SelectedObjectFrame.FileExtension;
            lblTitle.ToolTip = SelectedObjectFrame.FileName + SelectedObjectFrame.FileExtension;
            // Duration is split into hours, minutes and seconds: 3725 seconds becomes 01:02:05.
            // Hours are not wrapped, so 100 hours or more prints three digits.
            // A video whose frames could not be read has no duration and shows 00:00:00.
            int totalSeconds;
            int.TryParse(SelectedObjectFrame.FileDuration, out totalSeconds);
            int totalHours = Convert.ToInt32(Math.Floor((double)totalSeconds / 3600));
            int totalMinutes = Convert.ToInt32(Math.Floor((double)(totalSeconds % 3600) / 60));
            int remainingSeconds = totalSeconds % 60;
            videoTotalDuration = totalHours.ToString("D2") + ":" + totalMinutes.ToString("D2") + ":" + remainingSeconds.ToString("D2");
            lblElapsed.Content = videoElapsedDuration + " / " + videoTotalDuration;
            // Shows the record's stored thumbnail until a real frame is decoded.
            previewImage.Source = SelectedObjectFrame.FrameBitmapSource;
        }
                           
        /// <summary>
        /// Restarts the frame counter shown in lblFrameCount. A click on the preview also calls
        /// Play but keeps the count.
        /// </summary>
        private void Button_Click_Play(object sender, RoutedEventArgs e) {
            FrameCounter = 0;
            Play();
        }

        private void Button_Click_Stop(object sender, RoutedEventArgs e) {
            MessageBoxResult result = System.Windows.MessageBox.Show("Stoping video playback will clear all results. Are you sure?", "Stop confirmation", MessageBoxButton.YesNo);
            if(result == MessageBoxResult.Yes) {
                // New FML instance, configured the same way as in the constructor, so the lists
                // are empty after the stop.
                this.FML = new FML();
                this.FML.mainWindow = mainWindow;
                this.FML.Type = "Video";
                this.FML.SelectedObjectFrame = SelectedObjectFrame;
                // While playing, the loop is told to jump to frame 0 and end. The slider handler
                // then runs with StatusPlay already "Stop" and decodes frame 0. When not playing,
                // the slider is moved directly, which triggers the same handler.
                if(StatusPlay=="Play") {
                    StatusPlay = "Stop";
                    RequestedJumpFrame = 0;
                } else {
                    StatusPlay = "Stop";
                    slider.Value = 0;
                }
                tabContainer2.Visibility = System.Windows.Visibility.Collapsed;
                listLive.SelectedFace = null;
                listRecognized.SelectedFace =null;
                listDetected.SelectedFace = null;
                SelectedFace =null;
            }
        }

        private void Button_Click_Pause(object sender, RoutedEventArgs e) {
            StatusPlay="Pause";
        }

        /// <summary>
        /// Skip, step and seek buttons all use one pattern. During playback they request a jump
        /// that the loop carries out through the slider. Otherwise they move the slider, whose
        /// handler decodes the new frame.
        /// </summary>
        private void Button_Click_SkipStart(object sender, RoutedEventArgs e) {
            if(StatusPlay=="Play") {
                StatusPlay = "Pause";
                RequestedJumpFrame = 0;
            } else {
                StatusPlay = "Pause";
                slider.Value = 0;
            }
        }

        private void Button_Click_SkipEnd(object sender, RoutedEventArgs e) {
            if(StatusPlay=="Play") {
                StatusPlay = "Pause";
                RequestedJumpFrame = VideoTotalFrames;
            } else {
                StatusPlay = "Pause";
                slider.Value = VideoTotalFrames;
            }
        }

        /// <summary>
        /// While playing, the slider already points one increment past the frame on screen, because
        /// the loop advances it after each frame. Subtracting two increments therefore lands one
        /// step before the shown frame. Example: with an increment of 30 and frame 60 shown, the
        /// slider reads 90, and the jump goes to 30.
        /// </summary>
        private void Button_Click_StepBackward(object sender, RoutedEventArgs e) {
            if(StatusPlay=="Play") {
                StatusPlay = "Pause";
                RequestedJumpFrame = ((int)slider.Value - (videoFrameIncrement * 2));
            } else {
                StatusPlay = "Pause";
                slider.Value = (int)slider.Value - videoFrameIncrement;
            }
        }

        private void Button_Click_StepForward(object sender, RoutedEventArgs e) {
            if(StatusPlay=="Play") {
                StatusPlay = "Pause";
                RequestedJumpFrame = ((int)slider.Value + (videoFrameIncrement * 2));
            } else {
                StatusPlay = "Pause";
                slider.Value = (int)slider.Value + videoFrameIncrement;
            }
        }

        /// <summary>
        /// The first call has no capture, so it switches the parent list into live mode and opens
        /// the file with playback requested. Later calls only start a new playback task on the
        /// capture that is already open.
        /// </summary>
        public void Play() {
            IsReproduced = true;
            if(Capture==null) {
                SelectedParent.LiveMode();
                OpenStream(true);
            } else {
                ResumePlay();
            }
        }

        /// <summary>
        /// Shows the busy indicator and opens the file on a pool thread. When _withPlay is true,
        /// playback starts as soon as the properties are known.
        /// </summary>
        public void OpenStream(bool _withPlay) {
            mainWindow.busy.BusyContent = "Opening video...";
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.IsBusy = true;
            // Opening can block while the file is probed, so it runs off the UI thread. The task
            // is not awaited.
            var task = Task.Run(() => {
                try {
                    Capture = new VideoCapture(SelectedObjectFrame.FilePathMedia, VideoCapture.API.Any);
                    // Everything after opening touches controls, so it is sent back to the UI
                    // thread.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                        if(!Capture.IsOpened) {
                            System.Windows.MessageBox.Show("Video cannot be opened!", "Error");
                            mainWindow.busy.IsBusy = false;
                            StatusPlay="Stop";
                        } else {
                            // Frame count and fps come from the container. The slider range and
                            // the sampling increment are both derived from them.
                            VideoTotalFrames = Capture.GetCaptureProperty(CapProp.FrameCount);
                            slider.Maximum = VideoTotalFrames;
                            VideoFps = Capture.GetCaptureProperty(CapProp.Fps);
                            // Must come after VideoFps is read, because the increment is a
                            // fraction of the frame rate.
                            CalculateFrameIncrement();
                            slider.Visibility = Visibility.Visible;
                            tabContainer1.Visibility = Visibility.Visible;
                            btnStop.Visibility=Visibility.Visible;
                            btnSkipEnd.Visibility=Visibility.Visible;
                            btnSkipStart.Visibility=Visibility.Visible;
                            btnStepBackward.Visibility=Visibility.Visible;
                            btnStepForward.Visibility=Visibility.Visible;
                            col1.Width=new GridLength(350);
                            col2.Width=new GridLength(354);
                            mainWindow.busy.IsBusy = false;
                            if(_withPlay){ ResumePlay(); }
                        }
                    }));
                } catch(Exception ex) { 
                    // An exception from opening shows its message, then clears the busy indicator
                    // on the UI thread.
                    System.Windows.MessageBox.Show(ex.Message);
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                        mainWindow.busy.IsBusy = false;
                    }));
                }
            });
        }

        /// <summary>
        /// Ends playback and releases the capture, then hides the playback controls and the result
        /// panes and tells the parent list to leave live mode.
        /// </summary>
        public void CloseStream() {
            mainWindow.busy.BusyContent = "Stoping video...";
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.IsBusy = true;
            // With a playback task in existence, the shutdown runs on a pool thread. Waiting for
            // the loop on the UI thread could hang, because the loop itself calls
            // Dispatcher.Invoke.
            if(t!=null) {
                var task = Task.Run(() => {
                    if(cts!=null) {
                        cts.Cancel();
                        // The capture is disposed only after the loop has returned, so the loop
                        // never reads from a released capture.
                        t.Wait();
                        Capture.Dispose();
                        Capture = null;
                        t = null;
                        this.Dispatcher.Invoke(new Action(() => {
                            StatusPlay = "Stop";
                            mainWindow.busy.IsBusy = false;
                            mainWindow.IsStreaming =false;
                            btnPlay.Visibility = Visibility.Visible;
                            btnPause.Visibility = Visibility.Collapsed;
                            btnStop.Visibility = Visibility.Collapsed;
                            btnSkipEnd.Visibility = Visibility.Collapsed;
                            btnSkipStart.Visibility = Visibility.Collapsed;
                            btnStepBackward.Visibility = Visibility.Collapsed;
                            btnStepForward.Visibility = Visibility.Collapsed;
                            slider.Visibility = Visibility.Hidden;
                            col1.Width=new GridLength(0);
                            col2.Width=new GridLength(0);
                            tabContainer1.Visibility = Visibility.Collapsed;
                            tabContainer2.Visibility = Visibility.Collapsed;
                            SelectedFace = null;
                            SelectedParent.StopModeTimeout();
                        }));
                    }
                });
            } else {
                // No playback task was ever started, so the capture can be released at once on the
                // calling thread.
                Capture.Dispose();
                Capture = null;
                StatusPlay = "Stop";
                SetSliderValue(0);
                mainWindow.busy.IsBusy = false;
                btnPlay.Visibility = Visibility.Visible;
                btnPause.Visibility = Visibility.Collapsed;
                btnStop.Visibility = Visibility.Collapsed;
                btnSkipEnd.Visibility = Visibility.Collapsed;
                btnSkipStart.Visibility = Visibility.Collapsed;
                btnStepBackward.Visibility = Visibility.Collapsed;
                btnStepForward.Visibility = Visibility.Collapsed;
                slider.Visibility = Visibility.Hidden;
                col1.Width=new GridLength(0);
                col2.Width=new GridLength(0);
                tabContainer1.Visibility = Visibility.Collapsed;
                tabContainer2.Visibility = Visibility.Collapsed;
                SelectedFace = null;
                SelectedParent.StopModeTimeout();
            }
        }
        /// <summary>
        /// The next frame to decode, counted in frames and not seconds. The playback loop advances
        /// it, and SetSliderValue and the paused slider handler overwrite it.
        /// </summary>
        double SelectedVideoFrame = 0;
        /// <summary>
        /// Elapsed time in an underscore form such as "00_01_05", used in exported file names.
        /// </summary>
        string SelectedVideoTimestamp = "";
        string SelectedSampling = "";

        /// <summary>
        /// Moves the slider without seeking. The handler is detached around the assignment, because
        /// otherwise the change would decode the frame again or turn into a pause request. The call
        /// runs synchronously on the UI thread, so SelectedVideoFrame is already updated when it
        /// returns to the playback task.
        /// </summary>
        private void SetSliderValue(double _value) {
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                SelectedVideoFrame = _value;
                slider.ValueChanged -= slider_ValueChanged;
                slider.Value=_value;
                slider.ValueChanged += slider_ValueChanged;
            }));
        }
        /// <summary>
        /// The single place where a seek is decoded.
        /// </summary>
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            // During playback the move becomes a pause plus a jump request. The loop then sets the
            // slider to that frame, which calls this handler again through the paused branch.
            if(StatusPlay=="Play") {
                StatusPlay="Pause";
                RequestedJumpFrame = slider.Value;
            } else {
                // Clears the jump request so that the next playback pass does not seek again.
                RequestedJumpFrame = -1;
                SelectedVideoFrame=slider.Value;
                CalculateVideoElapsed();
                // Runs on the UI thread. It happens either from a direct slider move or from
                // inside the loop's blocking Invoke, so it never overlaps a read by the playback
                // task.
                Capture.SetCaptureProperty(CapProp.PosFrames, SelectedVideoFrame);
                CurrentFrame = Capture.QueryFrame();
                if(CurrentFrame!=null) {
                    // Crops only when at least one margin is non-zero. Example: a 1920x1080 frame
                    // with Left 100, Right 200, Up 50 and Down 30 becomes the rectangle (100, 50,
                    // 1620, 1000).
                    if(SelectedObjectFrame.ObjectDataItemConfig.FocusDown!=0||SelectedObjectFrame.ObjectDataItemConfig.FocusLeft!=0||SelectedObjectFrame.ObjectDataItemConfig.FocusRight!=0||SelectedObjectFrame.ObjectDataItemConfig.FocusUp!=0) {
                        System.Drawing.Rectangle SelectedROI = new System.Drawing.Rectangle(SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, SelectedObjectFrame.ObjectDataItemConfig.FocusUp,
                            CurrentFrame.Width-SelectedObjectFrame.ObjectDataItemConfig.FocusRight-SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, CurrentFrame.Height-SelectedObjectFrame.ObjectDataItemConfig.FocusUp-SelectedObjectFrame.ObjectDataItemConfig.FocusDown);
                        // The crop is taken from a copy of the decoded frame.
                        CurrentFrame = new Mat(CurrentFrame.Clone(), SelectedROI);
                    }
                    ObjectFrame NewCurrentFrame = new ObjectFrame();
                    NewCurrentFrame.FrameTimestamp = videoElapsedDuration;
                    NewCurrentFrame.FrameTimeframe = (int)SelectedVideoFrame;
                    using (System.Drawing.Bitmap frameBitmap = Emgu.CV.BitmapExtension.ToBitmap(CurrentFrame))
                        NewCurrentFrame.FrameCImage = new FSDK.CImage(frameBitmap);
                    NewCurrentFrame.ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig;
                    NewCurrentFrame.FrameMatImage = CurrentFrame;
                    // The live dictionaries are emptied before the frame is fed, so nothing from
                    // earlier frames remains in them when the Live tab is counted.
                    this.FML.DictionaryLiveRecognized = new Dictionary<string, ObjectFrame>();
                    this.FML.DictionaryLiveUnknown = new Dictionary<string, ObjectFrame>();
                    this.FML.FeedFrame(NewCurrentFrame);
                    // The preview and ActiveObjectFrame change only if FeedFrame produced a
                    // bitmap. Otherwise the previous frame stays visible.
                    if(NewCurrentFrame.FrameBitmapSource!=null) {
                        previewImage.Source =NewCurrentFrame.FrameBitmapSource;
                        ActiveObjectFrame = NewCurrentFrame;
                    }
                    TabContainer1Validate();
                }
            }
        }

        /// <summary>
        /// Each list selection takes the chosen face, empties the detected list's items and
        /// refreshes both tab containers, so the detections shown always belong to the new face.
        /// </summary>
        protected void ExecuteMethod_UC_ListLive(object sender, System.EventArgs e) {
            SelectedFace = listLive.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }
        protected void ExecuteMethod_UC_ListRecognized(object sender, System.EventArgs e) {
            SelectedFace = listRecognized.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }
        protected void ExecuteMethod_UC_ListUnknown(object sender, System.EventArgs e) {
            SelectedFace = listUnknown.SelectedFace;
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }
        protected void ExecuteMethod_UC_ListDetected(object sender, System.EventArgs e) {
            // Setting the slider seeks to the frame where the chosen detection was made. A tile
            // action (such as Remove) also lands here, with a face of another list selected, and
            // does not seek.
            if(listDetected.SelectedFace.Type == "FrameFace") slider.Value = listDetected.SelectedFace.Timeframe;
            // The items are cleared after the seek, so the detected list is rebuilt by
            // TabContainer2Validate.
            listDetected.ListViewItems = new ObservableCollection<ListViewItem>();
            TabContainer1Validate();
            TabContainer2Validate();
        }

        /// <summary>
        /// Starts a fresh playback task from SelectedVideoFrame. At the end of the video it rewinds
        /// to frame 0 first, so Play restarts the video instead of ending at once.
        /// </summary>
        private void ResumePlay() {
            if(SelectedVideoFrame == VideoTotalFrames) { SetSliderValue(0); }
            StatusPlay="Play";
            mainWindow.IsStreaming = true;
            btnPlay.Visibility = Visibility.Collapsed;
            btnPause.Visibility = Visibility.Visible;
            btnStop.Visibility = Visibility.Visible;
            // A running loop is cancelled, and the new task waits for it before reading. This way
            // two loops never seek the shared capture at the same time.
            if(t!=null && !t.IsCompleted) { cts.Cancel(); }
            Task previous = t;
            cts = new CancellationTokenSource();
            CancellationToken token = cts.Token;
            t = Task.Run(() => {
                // Exceptions from the previous loop are ignored here, because only its completion
                // matters.
                if(previous!=null) { try { previous.Wait(); } catch(Exception) { } }
                Stopwatch sw = new Stopwatch();
                sw.Start();
                int TotalDuration = 0;
                int TotalCounter = 0;
                while(true) {
                    try {
                        if(token.IsCancellationRequested) {
                            return;
                        }
                        // The jump check comes before the pause check. The buttons set StatusPlay
                        // to "Pause" together with the jump target, so checking pause first would
                        // drop the jump.
                        if(RequestedJumpFrame!=-1) {
                            this.Dispatcher.Invoke(new Action(() => {
                                btnPlay.Visibility = Visibility.Visible;
                                btnPause.Visibility = Visibility.Collapsed;
                                // Setting the slider here triggers slider_ValueChanged, which now
                                // sees "Pause" and decodes the requested frame.
                                slider.Value = RequestedJumpFrame;
                            }));
                            return;
                        }
                        if(StatusPlay=="Pause") {
                            this.Dispatcher.Invoke(new Action(() => {
                                btnPlay.Visibility = Visibility.Visible;
                                btnPause.Visibility = Visibility.Collapsed;
                            }));
                            return;
                        }
                        // End of the video: the slider is set to the last position without a seek,
                        // and playback pauses.
                        if(SelectedVideoFrame== VideoTotalFrames) {
                            this.Dispatcher.Invoke(new Action(() => {
                                slider.ValueChanged -= slider_ValueChanged;
                                slider.Value = SelectedVideoFrame;
                                slider.ValueChanged += slider_ValueChanged;
                                StatusPlay = "Pause";
                                btnPlay.Visibility = Visibility.Visible;
                                btnPause.Visibility = Visibility.Collapsed;
                            }));
                            return;
                        }
                        Stopwatch sw2 = new Stopwatch();
                        TotalCounter++;
                        // Every pass seeks to an absolute frame instead of reading sequentially,
                        // which is what lets the increment skip frames.
                        Capture.SetCaptureProperty(CapProp.PosFrames, SelectedVideoFrame);
                        CurrentFrame = Capture.QueryFrame();
                        if(CurrentFrame!=null) {
                            // Counts only frames that were decoded, unlike TotalCounter.
                            FrameCounter++;
                            if(
                                SelectedObjectFrame.ObjectDataItemConfig.FocusDown!=0 ||
                                SelectedObjectFrame.ObjectDataItemConfig.FocusLeft!=0 ||
                                SelectedObjectFrame.ObjectDataItemConfig.FocusRight!=0 ||
                                SelectedObjectFrame.ObjectDataItemConfig.FocusUp!=0
                                ) {
                                System.Drawing.Rectangle SelectedROI = new System.Drawing.Rectangle(SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, SelectedObjectFrame.ObjectDataItemConfig.FocusUp,
                                    CurrentFrame.Width-SelectedObjectFrame.ObjectDataItemConfig.FocusRight-SelectedObjectFrame.ObjectDataItemConfig.FocusLeft, CurrentFrame.Height-SelectedObjectFrame.ObjectDataItemConfig.FocusUp-SelectedObjectFrame.ObjectDataItemConfig.FocusDown);
                                CurrentFrame = new Mat(CurrentFrame.Clone(), SelectedROI);
                            }
                            // Records the uncropped capture size on the video record.
                            SelectedObjectFrame.FrameWidth = Capture.Width;
                            SelectedObjectFrame.FrameHeight = Capture.Height;
                            TotalCounter++;
                            ObjectFrame NewCurrentFrame = new ObjectFrame();
                            // Playback timestamps append the file name, while single-frame seeks
                            // in slider_ValueChanged store the time alone.
                            NewCurrentFrame.FrameTimestamp = (videoElapsedDuration) + " " + SelectedObjectFrame.FileName;
                            NewCurrentFrame.FrameTimeframe = (int)(SelectedVideoFrame);
                            using (System.Drawing.Bitmap frameBitmap = Emgu.CV.BitmapExtension.ToBitmap(CurrentFrame))
                                NewCurrentFrame.FrameCImage = new FSDK.CImage(frameBitmap);
                            NewCurrentFrame.ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig;
                            NewCurrentFrame.FrameMatImage = CurrentFrame;
                            sw2.Start();
                            this.FML.FeedFrame(NewCurrentFrame);
                            TotalDuration+=(int)sw2.Elapsed.TotalMilliseconds;
                            // The preview, counter, position and elapsed label are updated on the
                            // UI thread, and the position advances only after this frame has been
                            // fed. Example: at 30 fps with an increment of 30 and 95 frames, the
                            // loop reads frames 0, 30, 60 and 90. Then 120 is clamped to 95, and
                            // the next pass stops at the end check.
                            this.Dispatcher.Invoke(new Action(() => {
                                previewImage.Source = NewCurrentFrame.FrameBitmapSource;
                                lblFrameCount.Content = "Frame Count: " + FrameCounter.ToString();
                                // A copy is kept as the export source, so later changes to
                                // NewCurrentFrame do not reach it.
                                ActiveObjectFrame = NewCurrentFrame.Clone();
                                TabContainer1Validate();
                                SelectedVideoFrame+=videoFrameIncrement;
                                if(SelectedVideoFrame>VideoTotalFrames) {
                                    SelectedVideoFrame=VideoTotalFrames;
                                }
                                SetSliderValue(SelectedVideoFrame);
                                CalculateVideoElapsed();
                            }));
                            // The detected list is rebuilt only when FML reports a change and a
                            // face is selected, which avoids a redraw on every frame.
                            if(FML.DictionaryFrameChanged && SelectedFace!=null) {
                                this.Dispatcher.Invoke(new Action(() => {
                                    TabContainer2Validate();
                                }));
                            }
                        } else {
                            // A frame that cannot be decoded is skipped by one increment, clamped
                            // to the end, so the loop still reaches its end check.
                            SetSliderValue(Math.Min(SelectedVideoFrame + videoFrameIncrement, VideoTotalFrames));
                        }
                    } catch(Exception ex) {
                        // Any failure pauses playback, shows the message and ends this task. Play
                        // starts a new one.
                        this.Dispatcher.Invoke(new Action(() => {
                            StatusPlay = "Pause";
                            btnPlay.Visibility = Visibility.Visible;
                            btnPause.Visibility = Visibility.Collapsed;
                            System.Windows.MessageBox.Show(ex.Message, "Error");
                        }));
                        return;
                    }
                }
            });
        }
        /// <summary>
        /// Converts ThresholdFrequency into a frame step. Values 0 to 6 mean a fixed time interval
        /// converted with the fps, and 7 means every frame. Convert.ToInt32 rounds to the nearest
        /// whole number, with halves going to even: at 25 fps, a value of 3 gives 25/3 = 8.33, so
        /// 8, and a value of 2 gives 12.5, so 12. Any other value leaves the increment and the
        /// sampling label as they were.
        /// </summary>
        public void CalculateFrameIncrement() {
            if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==0) {
                videoFrameIncrement = Convert.ToInt32(2*VideoFps);
                SelectedSampling = "Every 2 seconds";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==1) {
                videoFrameIncrement = Convert.ToInt32(VideoFps);
                SelectedSampling = "Every 1 second";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==2) {
                videoFrameIncrement = Convert.ToInt32(VideoFps/2);
                SelectedSampling = "Every 1/2 second";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==3) {
                videoFrameIncrement = Convert.ToInt32(VideoFps/3);
                SelectedSampling = "Every 1/3 second";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==4) {
                videoFrameIncrement = Convert.ToInt32(VideoFps/4);
                SelectedSampling = "Every 1/4 second";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==5) {
                videoFrameIncrement = Convert.ToInt32(VideoFps/5);
                SelectedSampling = "Every 1/5 second";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==6) {
                videoFrameIncrement = Convert.ToInt32(VideoFps/6);
                SelectedSampling = "Every 1/6 second";
            } else if(SelectedObjectFrame.ObjectDataItemConfig.ThresholdFrequency==7) {
                videoFrameIncrement = 1;
                SelectedSampling = "Every frame";
            }
            // Below 1 fps the fractions round to 0, which would never move on.
            videoFrameIncrement = Math.Max(1, videoFrameIncrement);
            lblSampling.Content = "Sampling: "+SelectedSampling;
        }

        /// <summary>
        /// The number of frames that playback advances per pass, and that a step button moves while
        /// paused. CalculateFrameIncrement keeps it at 1 or more.
        /// </summary>
        int videoFrameIncrement = 1;
        /// <summary>
        /// -1 means no jump is pending. Any other value is a frame that the playback loop hands to
        /// the slider and then stops for.
        /// </summary>
        double RequestedJumpFrame = -1;
        int FrameCounter = 0;
        string videoElapsedDuration = "00:00:00";
        string videoTotalDuration;

        /// <summary>
        /// Rounds the position up to whole seconds. Example: frame 45 at 30 fps is 1.5 s, which
        /// rounds to 2 and gives "00:00:02", and frame 0 gives "00:00:00". Both the colon form and
        /// the underscore form are derived from the same count.
        /// </summary>
        private void CalculateVideoElapsed() {
            int totalSeconds = Convert.ToInt32(Math.Ceiling(SelectedVideoFrame/VideoFps));
            int totalHours = Convert.ToInt32(Math.Floor((double)totalSeconds / 3600));
            int totalMinutes = Convert.ToInt32(Math.Floor((double)(totalSeconds % 3600) / 60));
            int remainingSeconds = totalSeconds % 60;
            videoElapsedDuration = totalHours.ToString("D2") + ":" + totalMinutes.ToString("D2") + ":" + remainingSeconds.ToString("D2");
            SelectedVideoTimestamp = totalHours.ToString("D2") + "_" + totalMinutes.ToString("D2") + "_" + remainingSeconds.ToString("D2"); 
            lblElapsed.Content = videoElapsedDuration + " / " + videoTotalDuration;
        }

        /// <summary>
        /// Clicking the preview toggles playback. Play also opens the video on the first click.
        /// </summary>
        private void previewImage_MouseDown(object sender, MouseButtonEventArgs e) {
            if(StatusPlay=="Play") { StatusPlay = "Pause"; } else { Play(); }
        }

        #region TAB_CONTAINER_1
        /// <summary>
        /// Switching tabs clears every face selection and hides the detail pane, so no face from
        /// the previous tab stays selected.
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
        /// Updates all three tab headers with counts, then reloads only the list of the selected
        /// tab. The Live count adds the recognized and unknown live entries. N0 formatting adds
        /// group separators for the current culture, for example 1234 becomes "1,234" in English.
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
        /// <summary>
        /// Does nothing while no face is selected, so the pane keeps whatever visibility it had.
        /// </summary>
        private void TabContainer2Validate() {
            if(SelectedFace!=null) {
                tabContainer2.Visibility =  Visibility.Visible;
                listDetected.SelectedFace = SelectedFace;
                listDetected.FML = FML;
                listDetected.Parent = tabDetected;
                listDetected.ShowItems();
                // The target pane is reloaded only when the face has a linked frame whose target
                // profile differs from the one already shown, so repeated refreshes for the same
                // profile skip it.
                if(SelectedFace.ObjectFrame1!=null &&listTarget.ShowTargetGuid!=SelectedFace.ObjectFrame1.GuidTargetProfile) {
                    listTarget.mainWindow = mainWindow;
                    listTarget.SelectedFace = SelectedFace;
                    listTarget.Parent = tabTarget;
                    listTarget.ShowItems();}
            }
        }
        #endregion

        /// <summary>
        /// Opens the record's details dialog, and reloads the parent list when the dialog reports a
        /// change.
        /// </summary>
        private void RadRibbonButton_Click(object sender, RoutedEventArgs e) {
            DM_Details details = new DM_Details(SelectedObjectFrame, "DataItem");
            details.IsReproducable = false;
            if(details.IsReady) details.ShowDialog();
            if(details.RefreshRequired) SelectedParent.GetList();
        }

        /// <summary>
        /// Saves the current frame as a new image record in the media set, enrolling it with zero
        /// arguments. Any exception is reported as a failed clone.
        /// </summary>
        public void ExportDuplicate() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for cloning. Please start video.", "Error");
            } else {
                MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to DUPLICATE image to current Media Set?", "Clone confirmation", MessageBoxButton.YesNo);
                if(result == MessageBoxResult.Yes) {
                    try {
                        // The clone keeps the video record's settings and is then turned into a
                        // .jpg image entry whose bytes come from the frame.
                        ObjectFrame Cloned = SelectedObjectFrame.Clone();
                        Cloned.FileType = "1";
                        Cloned.FileExtension = ".jpg";
                        Cloned.FileName = "(Duplicate) "+Cloned.FileName;
                        // The image is new, not the video file.
                        Cloned.FileNameFull = Cloned.FileName+Cloned.FileExtension;
                        Cloned.FilePathMedia = null;
                        // Uses the Mat of the shown frame, so any crop margins are applied to the
                        // saved image as well.
                        Cloned.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(ActiveObjectFrame.FrameMatImage.ToBitmap());
                        new FunctionEnroll(mainWindow).EnrollImage(Cloned, 0, 0, 0);
                        System.Windows.MessageBox.Show("Image was successfully duplicated!", "Info");
                        SelectedParent.GetList();
                    }catch {
                        System.Windows.MessageBox.Show("Image was not cloned!", "Clone Error");
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same .jpg clone as ExportDuplicate, keeping the original name, and gives it
        /// to the copy dialog instead of enrolling it.
        /// </summary>
        public void ExportCopy() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for cloning. Please start video.", "Error");
            } else {
                ObjectFrame Cloned = SelectedObjectFrame.Clone();
                Cloned.FileType = "1";
                Cloned.FileExtension = ".jpg";
                Cloned.FileName = Cloned.FileName;
                // The image is new, not the video file.
                Cloned.FileNameFull = Cloned.FileName+Cloned.FileExtension;
                Cloned.FilePathMedia = null;
                Cloned.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(ActiveObjectFrame.FrameMatImage.ToBitmap());
                VI_ExportCopy w = new VI_ExportCopy(Cloned);
                w.ShowDialog();
            }
        }

        /// <summary>
        /// Saves the shown frame as a JPEG at quality 100 into a folder the user picks. The file
        /// name is the prepared file name plus the elapsed timestamp. Example: at frame 1950 and 30
        /// fps the timestamp is 65 s, which gives "_00_01_05.jpg".
        /// </summary>
        public void ExportFolder() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for export. Please start video.", "Error");
            } else {
                System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                if(result == System.Windows.Forms.DialogResult.OK) {
                    if(previewImage.Source!=null) {
                        // Encodes the bitmap source of ActiveObjectFrame, not the preview
                        // control's current image.
                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                        BitmapFrame frame = BitmapFrame.Create(ActiveObjectFrame.FrameBitmapSource);
                        encoder.Frames.Add(frame);
                        encoder.QualityLevel = 100;

                        string path = dialog.SelectedPath+"\\"+new FunctionExport().PrepareFileName(SelectedObjectFrame.FileName)+"_"+SelectedVideoTimestamp+".jpg";
                        // An existing file is replaced only after confirmation. File.Create
                        // truncates it first, so no old bytes remain.
                        if(System.IO.File.Exists(path)) {
                            MessageBoxResult result2 = System.Windows.MessageBox.Show("The destination already has a file named \"" + SelectedObjectFrame.FileName + "_" + SelectedVideoTimestamp + ".jpg" + "\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                            if(result2 == MessageBoxResult.Yes) {
                                using(FileStream stream = System.IO.File.Create(path)) {
                                    encoder.Save(stream);
                                }
                                // The messages quote the raw file name, which can differ from the
                                // prepared name used in the path.
                                System.Windows.MessageBox.Show("File \"" + SelectedObjectFrame.FileName + "_" + SelectedVideoTimestamp + ".jpg" + "\"" + " downloaded to " + dialog.SelectedPath, "Download Info");
                            }
                        } else {
                            // The path did not exist when checked, so OpenWrite creates a new
                            // file.
                            using(FileStream stream = System.IO.File.OpenWrite(path)) {
                                encoder.Save(stream);
                            }
                            System.Windows.MessageBox.Show("File \"" + SelectedObjectFrame.FileName + "_" + SelectedVideoTimestamp + ".jpg" + "\"" + " downloaded to " + dialog.SelectedPath, "Download Info");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes a clone of the video record, carrying the frame's bitmap bytes, to the zip export
        /// dialog. Unlike the other exports, the name and type are kept.
        /// </summary>
        public void ExportZip() {
            if(ActiveObjectFrame==null || ActiveObjectFrame.FrameBitmapSource==null) {
                System.Windows.MessageBox.Show("No image available for cloning. Please start video.", "Error");
            } else {
                ObjectFrame Cloned = SelectedObjectFrame.Clone();
                // The bytes come from the bitmap source rather than the Mat that ExportDuplicate
                // and ExportCopy use.
                Cloned.FrameByteMedia = mainWindow.CONVERT.BitmapSourceToByte(ActiveObjectFrame.FrameBitmapSource);
                VI_ExportZip w = new VI_ExportZip(Cloned);
                w.ShowDialog();
            }
        }
    }
}
