/*
 * Runs a face-analysis pass over the images and videos of the data sets selected on the main
 * window, and shows its progress in this window. The constructor blurs the main window, gives it a
 * new FAI that shares its FDR, and copies the analysis settings from its controls before Process
 * starts the work on a background task. Process reads items from the local database page by page.
 * It feeds each image, and sampled frames of each video, to FAI.FeedFrame, and sends every control
 * update through Dispatcher.Invoke. At the end it calls FAI.Sort, sets the public IsFound flags
 * and clears the main window's va_ views. The string ProcessStatus is shared by the worker and the
 * UI handlers, and the worker stops once it reads "Stop" between items or frames.
 */
#region "Import"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Emgu.CV;
using Emgu.CV.Structure;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using RaldeDex.RaldeDexWS_IIS;
using Emgu.CV.CvEnum;
#endregion

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for VA_Process.xaml
    /// </summary>
    public partial class VA_Process : Window
    {
        #region "Declare const vars"
        /// <summary>
        /// The main window the run works against. Its FAI, local database, converter and settings
        /// controls are used all through this class.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Shared run state. It is "Process" while running, and "Stop" after a stop, a close, an
        /// early exit or the end of the run. The worker reads it only between items and frames, so
        /// a stop takes effect once the current image or frame is done. The grid events act only
        /// when it is not "Process".
        /// </summary>
        string ProcessStatus = "Process";
        /// <summary>
        /// Set on the UI thread when Process reaches its end. That includes a run broken off by
        /// Stop, because breaking out of the loops falls through to the final steps. The two early
        /// exits for empty input leave it false.
        /// </summary>
        public bool IsProcessed = false;
        /// <summary>
        /// Set after FAI.Sort when FAI's recognized-face dictionary is not empty. The unknown and
        /// link flags below follow the same pattern with their own dictionaries.
        /// </summary>
        public bool IsFoundRecognized = false;
        public bool IsFoundUnknown = false;
        public bool IsFoundLink = false;
        /// <summary>
        /// True when any of the sorted lists FAI exposes after Sort holds at least one entry.
        /// </summary>
        public bool IsFoundDashboard = false;

        /// <summary>
        /// Copies of the main window toggles. When a toggle is set, its override is applied to
        /// every item of that kind, not only to items without a config.
        /// </summary>
        private bool IsConfRecognitionSet = false;
        private bool IsConfQualitySet = false;
        private bool IsConfSamplingSet = false;
        /// <summary>
        /// The recognition threshold as a fraction. The constructor replaces the default 0.98 with
        /// the spin box percentage, so 95 becomes 0.95.
        /// </summary>
        private float ConfRecognition = 98 / 100f;
        /// <summary>
        /// Selected indexes of the main window combo boxes. Quality is passed to
        /// SetThresholdQuality, and sampling becomes the video ThresholdFrequency (0 to 5).
        /// </summary>
        private int ConfQuality = 4;
        private int ConfSampling = 2;
        #endregion

        #region "VA Process"
        /// <summary>
        /// Precondition: Application.Current.MainWindow must be a MainWindow. The "as" cast yields
        /// null otherwise, and the next line would then throw a NullReferenceException.
        /// </summary>
        public VA_Process()
        {
            mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;

            // The blur stays on the main window until a Back, Stop-then-close or Closing path sets
            // Effect back to null.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            // Each opening of this window replaces the main window's FAI with a new instance,
            // which is handed the main window's FDR.
            mainWindow.FAI = new FAI();
            mainWindow.FAI.FDR = mainWindow.FDR;

            // IsChecked is a nullable bool, so .Value throws if a toggle is ever in the
            // indeterminate state.
            IsConfRecognitionSet = mainWindow.btnVARecognition.IsChecked.Value;
            IsConfQualitySet = mainWindow.btnVAQuality.IsChecked.Value;
            IsConfSamplingSet = mainWindow.btnVASampling.IsChecked.Value;
            // An empty spin box is written back as 98, so the division below always has a value.
            // For example, 98 gives 0.98.
            if (mainWindow.confVAThresholdRecognition.Value == null) mainWindow.confVAThresholdRecognition.Value = 98;
            ConfRecognition = (float)mainWindow.confVAThresholdRecognition.Value.Value / 100f;
            // These values are read once, before the worker starts, so changing the main window
            // controls during a run has no effect on it.
            ConfQuality = mainWindow.confVACbThresholdQuality.SelectedIndex;
            ConfSampling = mainWindow.confVACbSamplingFrequency.SelectedIndex;

            // Process is called last, after the controls exist and Esc is hooked. It returns at
            // once because its work runs inside Task.Run.
            InitializeComponent();
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
            Process();
        }
        #endregion

        #region "Process - File processing & VA process"
        /// <summary>
        /// Runs in this order: count the items, exit early on empty input, then process batches
        /// until one comes back empty or a stop is seen, and finally sort and publish. Each batch
        /// gets two passes, images first and then videos.
        /// </summary>
        private void Process()
        {
            // Everything below runs on a pool thread. Dispatcher.Invoke blocks the worker until
            // its lambda finishes, so the counters changed inside those lambdas stay in step with
            // the worker.
            Task.Run(() =>
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                var search = new DataManagementSearch();
                search.ListGuidDataSet = new List<string>();

                search.Page = 0;
                search.Limit = "-1";

                // Iterate all selected guids
                foreach (KeyValuePair<string, string> guid in mainWindow.dictionaryProjectManagementDataItem)
                {
                    // Only the dictionary values (data set guids) go into the search. The keys are
                    // not used.
                    search.ListGuidDataSet.Add(guid.Value);
                }

                int processedImages = 0;
                int processedVideos = 0;

                // "1" counts images and "2" counts videos, the same codes checked against FileType
                // in the passes below. The type is then cleared, because each batch is split by
                // FileType afterwards.
                search.SearchType = "1";
                var totalImages = mainWindow.dbLocal.dbDataManagementItem.SelectCount(search);
                search.SearchType = "2";
                var totalVideos = mainWindow.dbLocal.dbDataManagementItem.SelectCount(search);
                search.SearchType = "";

                Dispatcher.Invoke(() =>
                {
                    lblImages.Content = "Total images: " + totalImages.ToString();
                    lblVideos.Content = "Total videos: " + totalVideos.ToString();
                });

                // Both early exits set "Stop" before Close, so the Back and Closing checks do not
                // ask for confirmation.
                if (search.ListGuidDataSet.Count == 0)
                {
                    Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show("There are no media sets associated with the project for analysis.", "Info");
                        ProcessStatus = "Stop";
                        this.Close();
                    });
                    return;
                }

                if (totalImages == 0 && totalVideos == 0)
                {
                    Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show("There are no images or videos associated with the project for analysis.", "Info");
                        ProcessStatus = "Stop";
                        this.Close();
                    });
                    return;
                }

                // The grid lists are created on the worker but only changed inside Dispatcher
                // lambdas.
                ObservableCollection<ObjectFrame> listItemsGridVideos = new ObservableCollection<ObjectFrame>();
                ObservableCollection<ObjectFrame> listItemsGridImages = new ObservableCollection<ObjectFrame>();

                // Batch iterate files
                search.Page = 0;

                while (true)
                {
                    if (ProcessStatus == "Stop") break;
                    var listItemDataItem = mainWindow.dbLocal.dbDataManagementItem.SelectForAnalysis(search);

                    if (listItemDataItem.Count == 0) break;
                    // The page number advances before the batch is handled. The loop ends when a
                    // query returns an empty batch or a stop has been requested.
                    search.Page = search.Page + 1;

                    // First pass over the batch: only FileType "1" (images). A failing image is
                    // skipped by the catch below.
                    foreach (var file in listItemDataItem)
                    {
                        if (ProcessStatus == "Stop") break;
                        else if (file.FileType != "1") continue;

                        try
                        {
                            #region "Image process"
                            if (IsConfRecognitionSet) file.ObjectDataItemConfig.ThresholdRecognition = ConfRecognition;
                            // The quality config is rebuilt when the toggle is set, or when the
                            // item's config is not defined yet.
                            if (IsConfQualitySet || !file.ObjectDataItemConfig.IsDefined) file.ObjectDataItemConfig = new FunctionConfig().SetThresholdQuality(file.ObjectDataItemConfig, ConfQuality, "Image");

                            // The stored bytes are decoded into a Mat, which FeedFrame and the
                            // preview both use. It is disposed in the UI lambda below.
                            file.FrameMatImage = new Converter().ByteToMat(file.FrameByteMedia);
                            file.ObjectDataItemConfig.UnknownAnnotationName = true;
                            file.Type = "Image";

                            // FeedFrame runs on the worker, before the UI update, so the face
                            // counts shown below already include this image.
                            mainWindow.FAI.FeedFrame(file);

                            Dispatcher.Invoke(() =>
                            {
                                #region "Process bar"
                                imgPreview.Source = mainWindow.CONVERT.MatToBitmapSource(file.FrameMatImage);
                                processedImages = processedImages + 1;
                                // Example: 3 images and 1 video done out of 10 items gives
                                // 4×100/10 = 40.0. The denominator cannot be zero because that
                                // case returned earlier.
                                double percent = Math.Round((float)((processedImages + processedVideos) * 100) / (float)(totalImages + totalVideos), 1);
                                lblProgress.Content = percent + "%";
                                radProgressBar.Value = percent;

                                lblImages.Content = "Processed images: " + processedImages.ToString("N0") + " / " + totalImages.ToString("N0");
                                lblImages.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#579A2A");
                                lblImages.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF");
                                // Elapsed seconds are rounded and shown as hh:mm:ss. For example,
                                // 3725.4 s becomes 01:02:05.
                                lblDuration.Content = TimeSpan.FromSeconds(Math.Round(stopWatch.Elapsed.TotalSeconds)).ToString(@"hh\:mm\:ss"); ;
                                #endregion

                                #region "Variabls VA"
                                msgRecognized.Content = mainWindow.FAI.DictionaryDetectedRecognizedFaces.Count;
                                msgUnknown.Content = mainWindow.FAI.DictionaryDetectedUnknownFaces.Count;

                                // The extension is appended here, so the grid row below shows the
                                // full name.
                                file.FileName = file.FileName + file.FileExtension;
                                file.Total = file.ListFaces.Count;

                                // The Mat is released once the preview has been built from it. The
                                // original bytes are kept only when faces were found.
                                file.FrameMatImage.Dispose();
                                file.FrameMatImage = null;
                                if (file.ListFaces.Count == 0) file.FrameByteMedia = null;

                                // Insert at index 0 keeps the newest image at the top of the grid.
                                listItemsGridImages.Insert(0, new ObjectFrame
                                {
                                    FileName = file.FileName,
                                    Total = file.Total,
                                });

                                radGridViewImages.ItemsSource = listItemsGridImages;
                                msgStatus.Content = "Processing image...";
                                #endregion
                            });
                            #endregion
                        }
                        catch { continue; }
                    }

                    // Second pass over the same batch: only FileType "2" (videos).
                    foreach (var file in listItemDataItem)
                    {
                        if (ProcessStatus == "Stop") break;
                        else if (file.FileType != "2") continue;

                        #region "Video process"
                        Dispatcher.Invoke(() => {
                            lblImages.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#579A2A");
                            lblImages.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFF");
                        });

                        // Unlike images, each video reloads its config from the database by its
                        // guid before the overrides are applied.
                        file.ObjectDataItemConfig = mainWindow.dbLocal.dbDataManagementItemConfig.Select(new ObjectDataItem() { GuidDataItem = file.Guid });
                        file.FileName = file.FileName + file.FileExtension;
                        file.Total = 0;

                        if (IsConfRecognitionSet) file.ObjectDataItemConfig.ThresholdRecognition = ConfRecognition;
                        if (IsConfQualitySet) file.ObjectDataItemConfig = new FunctionConfig().SetThresholdQuality(file.ObjectDataItemConfig, ConfQuality, "Image");
                        if (IsConfSamplingSet) file.ObjectDataItemConfig.ThresholdFrequency = ConfSampling;
                        file.ObjectDataItemConfig.UnknownAnnotationName = true;

                        // The path is relative, so it resolves against the process's current
                        // working directory.
                        file.FilePathMedia = "LocalDatabase/Media/" + file.GuidParent + "/" + file.Guid + file.FileExtension;

                        // API.Any lets OpenCV choose the capture backend.
                        VideoCapture video = new VideoCapture(file.FilePathMedia, VideoCapture.API.Any);

                        // Start at frame
                        int iFrame = 0;

                        // Video sampling configuration
                        int frameIncrement = 1;
                        // Both values come from the capture properties as doubles. Sampling and
                        // timestamps depend on the frame rate.
                        double frameRate = video.GetCaptureProperty(CapProp.Fps);

                        double captureFrames = video.GetCaptureProperty(CapProp.FrameCount);

                        // Frequency n samples about n+1 frames per second: the step is fps/(n+1).
                        // For example, 30 fps with n=2 gives a step of 10, so frames 0, 10 and 20
                        // are read each second. Any other value keeps a step of 1, which reads
                        // every frame.
                        if (file.ObjectDataItemConfig.ThresholdFrequency == 0) frameIncrement = Convert.ToInt32(frameRate);
                        else if (file.ObjectDataItemConfig.ThresholdFrequency == 1) frameIncrement = Convert.ToInt32(frameRate / 2);
                        else if (file.ObjectDataItemConfig.ThresholdFrequency == 2) frameIncrement = Convert.ToInt32(frameRate / 3);
                        else if (file.ObjectDataItemConfig.ThresholdFrequency == 3) frameIncrement = Convert.ToInt32(frameRate / 4);
                        else if (file.ObjectDataItemConfig.ThresholdFrequency == 4) frameIncrement = Convert.ToInt32(frameRate / 5);
                        else if (file.ObjectDataItemConfig.ThresholdFrequency == 5) frameIncrement = Convert.ToInt32(frameRate / 6);
                        // Below 1 fps the step rounds to 0, which would never move on.
                        frameIncrement = Math.Max(1, frameIncrement);

                        // FileDuration first holds the frame count, then "current/total" while
                        // frames are read, and "total/total" when the video is done.
                        file.FileDuration = captureFrames.ToString();
                        // The current video is always the last entry in the list. The progress
                        // updates replace that last entry to refresh its Frames column. The list is
                        // bound to the grid, so it is changed on the UI thread.
                        Dispatcher.Invoke(() => listItemsGridVideos.Add(file));

                        // Frames are read by seeking to each sampled position rather than by
                        // decoding every frame in sequence.
                        for (int i = 0; i < captureFrames; i = i + frameIncrement)
                        {
                            if (ProcessStatus == "Stop") break;

                            try
                            {
                                iFrame = i;
                                if (iFrame > captureFrames) break;
                                file.FileDuration = iFrame.ToString() + "/" + captureFrames.ToString();

                                // The capture seeks to the sampled frame before QueryFrame reads
                                // it.
                                video.SetCaptureProperty(CapProp.PosFrames, iFrame);
                                Mat playingImg = video.QueryFrame();

                                // Check if frame exist to process or if the image can be processed
                                System.Drawing.Bitmap playingBitmap = playingImg.ToBitmap();
                                if (playingBitmap == null) continue;

                                // Frame time is rounded up to whole seconds. Frame 4500 at 30 fps
                                // is 150 s (00:02:30), and frame 4510 gives 150.33, rounded up to
                                // 151 (00:02:31).
                                int frametime = Convert.ToInt32(Math.Ceiling(iFrame / frameRate));
                                int hh = Convert.ToInt32(Math.Floor(frametime / 3600.0));
                                int mm = Convert.ToInt32(Math.Floor(frametime / 60.0)) % 60;
                                int ss = (frametime % 60);

                                // A new ObjectFrame is built for each sampled frame and shares the
                                // video's config object. It gets a new guid of its own.
                                ObjectFrame Frame = new ObjectFrame();
                                Frame.Type = "Video";
                                Frame.FrameTimestamp = hh.ToString("D2") + ":" + mm.ToString("D2") + ":" + ss.ToString("D2");
                                Frame.FileName = file.FileName + " " + Frame.FrameTimestamp;
                                Frame.FileNameFull = Frame.FileName + " Frame: " + iFrame.ToString();
                                Frame.ObjectDataItemConfig = file.ObjectDataItemConfig;
                                Frame.FrameMatImage = playingImg;
                                // The frame is also kept as bytes, because the preview below is
                                // built from them after the Mat has been disposed.
                                Frame.FrameByteMedia = new Converter().DrawingImageToByteArray(playingBitmap);
                                playingBitmap.Dispose();
                                Frame.Guid = Guid.NewGuid().ToString();
                                // The Frame returned by ProcessImage replaces the local one. Its
                                // FrameCImage is disposed below along with the Mat.
                                Frame = new FunctionEnroll(mainWindow).ProcessImage(Frame, false, 0, 0, 0);

                                mainWindow.FAI.FeedFrame(Frame);

                                // The frame images are released on the worker right after
                                // FeedFrame, and the video item's image fields are cleared as
                                // well.
                                Frame.FrameBitmapSource = null;
                                Frame.FrameMatImage.Dispose();
                                Frame.FrameCImage.Dispose();
                                file.FrameCImage = null;
                                file.FrameMatImage = null;

                                // Per-frame UI update. The shown video count does not include the
                                // current video; it is incremented only after the whole video is
                                // finished.
                                Dispatcher.Invoke(() =>
                                {
                                    #region "Variables VA"
                                    imgPreview.Source = mainWindow.CONVERT.ByteToBitmapSource(Frame.FrameByteMedia);
                                    lblVideos.Content = "Processed videos: " + (processedVideos).ToString("N0") + " / " + totalVideos.ToString("N0");
                                    lblVideos.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#579A2A");
                                    lblVideos.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFF");
                                    // Here the duration is shown as whole seconds, while the image
                                    // and end-of-video updates use hh:mm:ss.
                                    lblDuration.Content = Math.Round(stopWatch.Elapsed.TotalSeconds) + " s";

                                    msgRecognized.Content = mainWindow.FAI.DictionaryDetectedRecognizedFaces.Count;
                                    msgUnknown.Content = mainWindow.FAI.DictionaryDetectedUnknownFaces.Count;

                                    listItemsGridVideos.RemoveAt(listItemsGridVideos.Count - 1);
                                    listItemsGridVideos.Add(file);
                                    radGridViewVideos.ItemsSource = listItemsGridVideos;
                                    msgStatus.Content = "Processing video...";
                                    #endregion
                                });
                            }
                            catch (Exception)
                            {
                                // Any exception on a frame skips it, and the loop goes on to the
                                // next sampled position.
                                continue;
                            }
                        };

                        // The capture is released after the frame loop, whether it ended normally
                        // or by a stop.
                        if (video != null) video.Dispose();
                        // The video is counted as processed here even when a stop broke off its
                        // frame loop.
                        Dispatcher.Invoke(() =>
                        {
                            file.FileDuration = captureFrames.ToString() + "/" + captureFrames.ToString();
                            listItemsGridVideos.RemoveAt(listItemsGridVideos.Count - 1);
                            listItemsGridVideos.Add(file);

                            processedVideos = processedVideos + 1;
                            // The same percentage formula as for images, using the updated video
                            // count.
                            double percent = Math.Round((float)((processedVideos + processedImages) * 100) / (float)(totalImages + totalVideos), 1);
                            lblVideos.Content = "Processed videos: " + processedVideos.ToString() + " / " + totalVideos.ToString();
                            lblProgress.Content = percent + "%";
                            radProgressBar.Value = percent;

                            msgRecognized.Content = mainWindow.FAI.DictionaryDetectedRecognizedFaces.Count;
                            msgUnknown.Content = mainWindow.FAI.DictionaryDetectedUnknownFaces.Count;

                            msgStatus.Content = "Processing video...";
                            lblDuration.Content = TimeSpan.FromSeconds(Math.Round(stopWatch.Elapsed.TotalSeconds)).ToString(@"hh\:mm\:ss"); ;
                        });
                        #endregion
                    }
                }
                // Sort runs after the loops, so after a stop it works on whatever was fed so far.
                mainWindow.FAI.Sort();
                Dispatcher.Invoke(() =>
                {
                    msgLinks.Content = mainWindow.FAI.DictionaryLinkCount.Count;
                    lblDuration.Content = Math.Round(stopWatch.Elapsed.TotalSeconds) + " s";
                });

                stopWatch.Stop();

                // The flags are set on the worker. Callers should read them only after IsProcessed
                // is true.
                if (mainWindow.FAI.DictionaryDetectedRecognizedFaces.Count > 0) IsFoundRecognized = true;
                if (mainWindow.FAI.DictionaryDetectedUnknownFaces.Count > 0) IsFoundUnknown = true;
                if (mainWindow.FAI.DictionaryLinkCount.Count > 0) IsFoundLink = true;
                if (mainWindow.FAI.ListSortedRecognized.Count > 0 ||
                    mainWindow.FAI.ListSortedUnknown.Count > 0 ||
                    mainWindow.FAI.ListSortedLinks.Count > 0 ||
                    mainWindow.FAI.ListSortedSourceName.Count > 0 ||
                    mainWindow.FAI.ListSortedSourceType.Count > 0 ||
                    mainWindow.FAI.ListSortedExifCameraBrand.Count > 0 ||
                    mainWindow.FAI.ListSortedExifCameraModel.Count > 0 ||
                    mainWindow.FAI.ListSortedExifCameraSerial.Count > 0 ||
                    mainWindow.FAI.ListSortedExifLocationCoordinates.Count > 0 ||
                    mainWindow.FAI.ListSortedDateCreated.Count > 0 ||
                    mainWindow.FAI.ListSortedLocationName.Count > 0 ||
                    mainWindow.FAI.ListSortedLocationCountry.Count > 0 ||
                    mainWindow.FAI.ListSortedLocationState.Count > 0 ||
                    mainWindow.FAI.ListSortedLocationCity.Count > 0 ||
                    mainWindow.FAI.ListSortedLocationAddress.Count > 0 ||
                    mainWindow.FAI.ListSortedLocationPostalCode.Count > 0)
                {
                    IsFoundDashboard = true;
                }

                // Final UI update. Setting "Stop" lets the grid events react and lets the window
                // close without a confirmation prompt.
                Dispatcher.Invoke(() =>
                {
                    lblDuration.Content = Math.Round(stopWatch.Elapsed.TotalSeconds) + " s";

                    msgStatus.Content = "Done";
                    btnStop.Visibility = Visibility.Hidden;
                    ProcessStatus = "Stop";
                    IsProcessed = true;

                    // The main window's va_ views are set to null once a run has produced new FAI
                    // results.
                    mainWindow.va_links = null;
                    mainWindow.va_recognized = null;
                    mainWindow.va_unknown = null;
                    mainWindow.va_network = null;
                    mainWindow.va_dashboard = null;

                    // The Back button is highlighted to show that the run has finished.
                    btnBack.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
                });

            });
        }
        #endregion

        #region "Buttons, closing event windows and events"
        /// <summary>
        /// While a run is active, the user must confirm. Answering No leaves the window and the run
        /// as they are. Either way out removes the blur before closing.
        /// </summary>
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            if (ProcessStatus != "Stop")
            {
                var result = MessageBox.Show("Are you sure you want to close while process is running?", "Warning", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    ProcessStatus = "Stop";
                    mainWindow.Effect = null;
                    this.Close();
                }
            }
            else
            {
                ProcessStatus = "Stop";
                mainWindow.Effect = null;
                this.Close();
            }
        }
        /// <summary>
        /// Stop only sets the flag. The worker finishes its current image or frame, then skips to
        /// Sort and the final UI update, so partial results are still published.
        /// </summary>
        private void RadRibbonRadioButton_Click_Stop(object sender, RoutedEventArgs e)
        {
            var result = MessageBox.Show("Are you sure you want to STOP processing?", "STOP confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                ProcessStatus = "Stop";
                btnStop.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Answering No cancels the close. Answering Yes sets "Stop" and removes the blur, and the
        /// worker ends at its next check.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ProcessStatus != "Stop")
            {
                var result = MessageBox.Show("Are you sure you want to close while process is running?", "Warning", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    ProcessStatus = "Stop";
                    mainWindow.Effect = null;
                }
                else e.Cancel = true;
            }
            else
            {
                ProcessStatus = "Stop";
                mainWindow.Effect = null;
            }
        }

        /// <summary>
        /// Hooked to PreviewKeyDown, so Esc is seen before any focused child control handles it. It
        /// goes through Close like the other paths.
        /// </summary>
        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                if (ProcessStatus != "Stop")
                {
                    var result = MessageBox.Show("Are you sure you want to close while process is running?", "Warning", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        ProcessStatus = "Stop";
                        Close();
                    }
                }
                else
                {
                    ProcessStatus = "Stop";
                    Close();
                }
            }
        }

        #endregion

        #region "Events"
        /// <summary>
        /// Once the run is no longer in the "Process" state, the current-cell border is removed
        /// from the images grid. The videos grid handler below does the same for its own grid.
        /// </summary>
        private void radGridViewImages_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (ProcessStatus != "Process")
            {
                if (radGridViewImages.CurrentCell != null)
                {
                    radGridViewImages.CurrentCell.CurrentBorderBrush = null;
                }
            }
        }
        private void radGridViewVideos_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (ProcessStatus != "Process")
            {
                if (radGridViewVideos.CurrentCell != null)
                {
                    radGridViewVideos.CurrentCell.CurrentBorderBrush = null;
                }
            }
        }
        /// <summary>
        /// After the run, selecting a video row previews its FrameByteThumbnail bytes. A selection
        /// that is not an ObjectFrame is ignored.
        /// </summary>
        private void radGridViewVideos_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            if (ProcessStatus != "Process")
            {
                ObjectFrame Frame = radGridViewVideos.SelectedItem as ObjectFrame;
                if (Frame == null) return;
                imgPreview.Source = mainWindow.CONVERT.ByteToBitmapSource(Frame.FrameByteThumbnail);
            }
        }
        #endregion
    }
}
