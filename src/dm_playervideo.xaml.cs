/*
 * Plays one media file in its own window and blurs the main window while it is open. OpenStream
 * opens a capture, either straight from the file path or after the web service prepares the file.
 * On the UI thread it then reads the frame count and fps, builds the total duration text and calls
 * Play. Play runs a background loop that reads frames one at a time and marshals each to the UI,
 * and the loop ends on cancellation, on a "Pause" status or at the last frame. The UI thread and
 * the loop share StatusPlay, SelectedVideoFrame and Capture, with Capture also serving as the lock
 * around reads and seeks.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Windows;
using Emgu.CV;
using System.Threading.Tasks;
using Telerik.Windows.Controls;
using Emgu.CV.CvEnum;
using System.Threading;
using System.Windows.Input;
using Emgu.CV.Util;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.ComponentModel;

namespace RaldeDex
{
    public partial class DM_PlayerVideo : Window
    {
        /// <summary>
        /// Taken from the application's main window; it supplies the connection type, web service,
        /// user and image converter, and its Effect is blurred while this window is open.
        /// </summary>
        public MainWindow mainWindow;
        /// <summary>
        /// Supplies FilePathMedia to open and FileDuration, whose "0" value means the duration must
        /// be computed from frames and fps.
        /// </summary>
        public ObjectFrame SelectedObjectFrame;

        /// <summary>
        /// Null until OpenStream's worker creates it and again after Stop disposes it; the Play and
        /// picture handlers test for null to choose between reopening and resuming.
        /// </summary>
        private VideoCapture Capture;
        public Mat CurrentFrame;
        /// <summary>
        /// Holds "Play", "Pause" or "Stop"; the loop polls it each iteration and Window_Closing
        /// uses it to decide whether closing must wait for Stop.
        /// </summary>
        public string StatusPlay = "Stop";

        /// <summary>
        /// Counts frames advanced; the loop increments it before each read, the slider mirrors it,
        /// and reaching VideoTotalFrames ends playback.
        /// </summary>
        private double SelectedVideoFrame = 0;
        /// <summary>
        /// Set when a close request was cancelled so that Stop can finish first; Stop then closes
        /// the window itself.
        /// </summary>
        private Boolean InvokeClosing = false;
        private double VideoTotalFrames;
        private double VideoFps;
        private String VideoTotalDuration;

        
        /// <summary>
        /// Current playback loop; Stop waits on it before disposing the capture and clears it
        /// afterwards.
        /// </summary>
        private Task t;
        private CancellationTokenSource cts;
        private CancellationToken ct;

        /// <summary>
        /// Opening starts at the end of the constructor because OpenStream uses busy and slider,
        /// which InitializeComponent creates; Window_Closing removes the blur set here.
        /// </summary>
        public DM_PlayerVideo(ObjectFrame _selectedObjectFrame)
        {
            SelectedObjectFrame = _selectedObjectFrame;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();

            // HANDLE KEY "ESC" FOR CLOSING VIDEO PLAYER
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            OpenStream();
        }

        /// <summary>
        /// A null capture means Stop ran or opening has not assigned one, so the file is opened
        /// again; otherwise playback resumes from the current frame.
        /// </summary>
        private void Button_Click_Play(object sender, RoutedEventArgs e)
        {
            if (Capture == null)
            {
                OpenStream();
            }
            else
            {
                Play();
            }
        }

        private void Button_Click_Stop(object sender, RoutedEventArgs e)
        {
            Stop();
        }

        private void Button_Click_Pause(object sender, RoutedEventArgs e)
        {
            Pause();
        }

        /// <summary>
        /// Only raises the flag; the loop notices it on its next iteration, after any read in
        /// progress, and swaps the buttons itself.
        /// </summary>
        private void Pause()
        {
            StatusPlay = "Pause";
        }

        // OPEN VIDEO FILE (LOCAL or POSTGRES)
        private void OpenStream()
        {
            // POSTGRES
            if (mainWindow.selectedObjectSysConnection.Type == "Postgresql")
            {
                StatusPlay = "Play";
                busy.BusyContent = "Opening video...";
                busy.IsBusy = true;

                // Opening runs off the UI thread, and every control update is marshalled back
                // through Dispatcher.Invoke.
                Task.Run(() =>
                {
                    try
                    {
                        RaldeDexWS_IIS.ObjectFrame objFrame = new RaldeDexWS_IIS.ObjectFrame
                        {
                            FilePathMedia = SelectedObjectFrame.FilePathMedia
                        };

                        // A reply of "NOK" means the server could not prepare the video. Otherwise
                        // it is "frames;fps", split below into VideoTotalFrames and VideoFps, and
                        // the capture is opened on the prepared FilePathMedia as in the local case.
                        String retVal = mainWindow.webService.Video_Prepare(mainWindow.ObjectUser, objFrame);
                        if (retVal != "NOK")
                        {
                            Capture = new VideoCapture(SelectedObjectFrame.FilePathMedia, VideoCapture.API.Any);
                            // Asks the backend to keep a single buffered frame.
                            Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.Buffersize, 1);
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                busy.IsBusy = false;
                                // For example, "1500;25" gives 1500 frames and 25 fps;
                                // Double.Parse reads the text with the current culture.
                                String[] returnValue = retVal.Split(';');

                                VideoTotalFrames = Double.Parse(returnValue[0]);
                                slider.Maximum = VideoTotalFrames;

                                VideoFps = Double.Parse(returnValue[1]);

                                SelectedVideoFrame = 0;
                                // FileDuration is whole seconds as text; when it is "0" the frames
                                // are divided by fps and rounded up, e.g. 1501 / 25 = 60.04 gives
                                // 61.
                                int total_time_in_seconds = SelectedObjectFrame.FileDuration != "0" ? int.Parse(SelectedObjectFrame.FileDuration) : Convert.ToInt32(Math.Ceiling(VideoTotalFrames / VideoFps));
                                // For example, 3725 s gives 1 hour, floor(3725 / 60) = 62 % 60 = 2
                                // minutes and 3725 % 60 = 5 seconds, shown as "01:02:05".
                                int hours = Convert.ToInt32(Math.Floor((double)total_time_in_seconds / 3600));
                                int minutes = Convert.ToInt32(Math.Floor((double)total_time_in_seconds / 60)) % 60;
                                int seconds = ((total_time_in_seconds) % 60);
                                VideoTotalDuration = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2");
                                lblElapsed.Content = "00:00:00 / " + VideoTotalDuration;

                                slider.Visibility = Visibility.Visible;

                                // Play runs here on the UI thread because it sets buttons and the
                                // slider before starting its own worker.
                                Play();
                            }));
                        }
                        else
                        {
                            // StatusPlay is reset before Close, so Window_Closing takes its
                            // immediate path and removes the blur instead of waiting for Stop.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                MessageBox.Show("Video cannot be opened!", "Error");

                                busy.IsBusy = false;
                                StatusPlay = "Stop";
                                this.Close();
                                return;
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.IsBusy = false;
                            // Returning to "Stop" means a later close request no longer waits for
                            // Stop.
                            StatusPlay = "Stop";
                        }));
                        return;
                    }
                });
            }

            // LOCAL
            else if(mainWindow.selectedObjectSysConnection.Type == "Local")
            {
                StatusPlay = "Play";
                busy.BusyContent = "Opening video...";
                busy.IsBusy = true;

                Task.Run(() =>
                {
                    try
                    {
                        Capture = new VideoCapture(SelectedObjectFrame.FilePathMedia, VideoCapture.API.Any);
                        // Same single-frame buffer request as in the prepared-video path.
                        Capture.SetCaptureProperty(Emgu.CV.CvEnum.CapProp.Buffersize, 1);

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // VERIFY IF VIDEO IS OPENED
                            if (!Capture.IsOpened)
                            {
                                MessageBox.Show("Video cannot be opened!", "Error");
                                busy.IsBusy = false;
                                StatusPlay = "Stop";
                                this.Close();
                                return;
                            }

                            busy.IsBusy = false;

                            SelectedVideoFrame = 0;
                            // Here the frame count and fps come from the capture's own properties
                            // rather than from the web service reply.
                            VideoTotalFrames = Capture.GetCaptureProperty(Emgu.CV.CvEnum.CapProp.FrameCount);
                            slider.Maximum = VideoTotalFrames;

                            VideoFps = Capture.GetCaptureProperty(Emgu.CV.CvEnum.CapProp.Fps);

                            // CALCULATE ELAPSED
                            int total_time_in_seconds = SelectedObjectFrame.FileDuration != "0" ? int.Parse(SelectedObjectFrame.FileDuration) : Convert.ToInt32(Math.Ceiling(VideoTotalFrames / VideoFps));
                            int hours = Convert.ToInt32(Math.Floor((double)total_time_in_seconds / 3600));
                            int minutes = Convert.ToInt32(Math.Floor((double)total_time_in_seconds / 60)) % 60;
                            int seconds = ((total_time_in_seconds)%60);
                            VideoTotalDuration = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2");
                            lblElapsed.Content = "00:00:00 / " + VideoTotalDuration;

                            slider.Visibility = Visibility.Visible;

                            Play();

                            return;
                        }));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.IsBusy = false;
                            StatusPlay = "Stop";
                        }));
                    }
                });
            }
        }

        // MOVE SLIDER MANUALLY
        private void slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // IF NOT OPENED VIDEO CAPTURE, RETURN
            if (Capture == null || !Capture.IsOpened)
                return;

            // A manual seek always pauses. The running loop sees "Pause" and exits, so the capture
            // is read only from this handler afterwards. A read the loop has already begun holds
            // the capture's lock, so the seek waits for it.
            StatusPlay = "Pause";
            
            // The slider's range is 0 to the frame count, so its value is a frame index.
            SelectedVideoFrame = slider.Value;
            CalculateVideoElapsed();
            lock (Capture)
            {
                // After the seek, QueryFrame returns the frame at that position and moves the
                // position one past it; a later Play increments SelectedVideoFrame to match and
                // reads on from there.
                Capture.SetCaptureProperty(CapProp.PosFrames, SelectedVideoFrame);

                CurrentFrame = Capture.QueryFrame();
            }
            if (CurrentFrame != null)
            {
                // This path converts through a bitmap, whereas the playback loop converts the Mat
                // directly.
                previewImage.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(CurrentFrame.ToBitmap());
            }
        }

        // STOP VIDEO
        public void Stop()
        {
            busy.BusyContent = "Stoping video...";
            busy.IsBusy = true;
            
            if (t != null)
            {
                // The wait runs on a worker thread because the loop calls Dispatcher.Invoke, so
                // blocking the UI thread on t.Wait would leave the loop unable to finish.
                Task.Run(() =>
                {
                    if (cts != null)
                    {
                        cts.Cancel();
                        // The capture is disposed only after the loop has returned, so no read is
                        // under way on it; the loop's one-second sleep on cancellation makes this
                        // wait last at least that long.
                        t.Wait();                        
                        Capture?.Dispose();
                        Capture = null;
                        t = null;


                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            StatusPlay = "Stop";
                            // The handler is detached around the reset so that moving the slider
                            // to zero is not handled as a user seek.
                            slider.ValueChanged -= slider_ValueChanged;
                            slider.Value = 0;
                            slider.ValueChanged += slider_ValueChanged;

                            busy.IsBusy = false;
                            btnPlay.Visibility = Visibility.Visible;
                            btnPause.Visibility = Visibility.Hidden;
                            btnStop.Visibility = Visibility.Hidden;

                            // IF CLOSING PLAYER
                            if (InvokeClosing == true)
                            {
                                // StatusPlay is already "Stop", so this Close passes through
                                // Window_Closing's else branch and removes the blur.
                                Close();
                            }
                        }));

                    }

                });
            }
        }

        // CALCULATE VIDEO ELAPSED
        private void CalculateVideoElapsed()
        {
            // For example, with fps 25 and slider 1525 (61 s) this gives 0 hours, 1 minute and 1
            // second. Seconds round up while hours and minutes round down. An fps of zero makes
            // the quotient infinite or NaN, and Convert.ToInt32 then throws OverflowException.
            int hours = Convert.ToInt32(Math.Floor(slider.Value / VideoFps / 3600));
            int minutes = Convert.ToInt32(Math.Floor(slider.Value / VideoFps / 60)) % 60;
            int seconds = Convert.ToInt32(Math.Ceiling(slider.Value / VideoFps)) % 60;
            lblElapsed.Content = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2") + " / " + VideoTotalDuration;
        }

        // PLAY VIDEO
        public void Play()
        {
            if (SelectedVideoFrame >= VideoTotalFrames)
            {
                // The handler is attached here, so this reset also seeks to frame 0, sets
                // SelectedVideoFrame to 0 and sets StatusPlay to "Pause"; the next line puts it
                // back to "Play".
                slider.Value = 0;
            }

            StatusPlay = "Play";
            btnPlay.Visibility = Visibility.Hidden;
            btnPause.Visibility = Visibility.Visible;
            btnStop.Visibility = Visibility.Visible;

            // Each call replaces cts and t, so Stop cancels and waits for only the most recently
            // started loop.
            cts = new CancellationTokenSource();
            ct = cts.Token;

            t = Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        // AFTER STOP
                        if (ct.IsCancellationRequested)
                        {
                            // Stop's t.Wait includes this one-second sleep.
                            Thread.Sleep(1000);
                            return;
                        }
                        // AFTER PAUSE
                        if (StatusPlay == "Pause")
                        {
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                btnPlay.Visibility = Visibility.Visible;
                                btnPause.Visibility = Visibility.Hidden;
                            }));
                            return;
                        }
                        // END OF VIDEO
                        if (SelectedVideoFrame >= VideoTotalFrames)
                        {
                            // The slider is set without the handler so that the last position does
                            // not trigger a seek; the "Pause" status lets the next Play restart
                            // from frame 0.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                slider.ValueChanged -= slider_ValueChanged;
                                slider.Value = SelectedVideoFrame;
                                slider.ValueChanged += slider_ValueChanged;

                                StatusPlay = "Pause";
                                btnPlay.Visibility = Visibility.Visible;
                                btnPause.Visibility = Visibility.Hidden;
                            }));
                            return;
                        }

                        // PLAY        
                        SelectedVideoFrame++;

                        // Locks on the same object as the slider handler, so a seek and a read
                        // never overlap.
                        lock (Capture) CurrentFrame = Capture.QueryFrame();
                        // A null frame is skipped without display, but the counter still advances,
                        // so the loop ends once VideoTotalFrames is reached.
                        if (CurrentFrame != null)
                        {
                            // Invoke is synchronous, so the worker does not read the next frame
                            // until the UI has drawn this one and updated the slider and label.
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                previewImage.Source = mainWindow.CONVERT.MatToBitmapSource(CurrentFrame);
                                slider.ValueChanged -= slider_ValueChanged;
                                slider.Value = SelectedVideoFrame;
                                slider.ValueChanged += slider_ValueChanged;

                                CalculateVideoElapsed();
                            }));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop after the message is shown on the UI thread, and
                    // StatusPlay is left as it was.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }));
                }


            }, ct);
        }

        private void previewImage_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicking the picture toggles playback. After Stop the capture is disposed, so it is reopened.
            if(StatusPlay == "Stop" || StatusPlay == "Pause")
            {
                if (Capture == null)
                {
                    OpenStream();
                }
                else
                {
                    Play();
                }
            }
            else if(StatusPlay == "Play")
            {
                Pause();
            }
        }

        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The handler is attached to PreviewKeyDown, so Escape reaches it before child
            // controls, and it closes through Window_Closing like every other close.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// While a video is playing or paused, the first close request is cancelled and handed to
        /// Stop, which closes the window again once the loop has ended and the capture is disposed.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (StatusPlay == "Play" || StatusPlay == "Pause")
            {
                e.Cancel = true;
                InvokeClosing = true;
                Stop();
            }
            else
            {
                mainWindow.Effect = null;
            }
        }

    }
}
