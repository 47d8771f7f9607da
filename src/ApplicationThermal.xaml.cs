/*
 * Runs a full-screen window that shows a thermal camera image next to an optical camera feed. It
 * compares the thermal target temperature with a configured threshold, uses two face-detection
 * passes per optical frame to decide a mask status, and raises popup, email, SMS and sound alerts.
 * The constructor saves a snapshot of the main window's settings, registers IPC2 callbacks for
 * thermal frames, starts background loops for the clock, the charts and the ambient value, and
 * then calls Play, which leads through Start to PlayOptical to open the capture device. Thermal
 * frames arrive through OnNewFrameEx2 and NewFrame, which fill per-second dictionaries keyed by
 * whole seconds since 1970; ChartLive reads and prunes them. Optical frames land in
 * CurrentFrameActive through ProcessFrame and are analysed by the ResumePlay loop. Stop releases
 * the thermal device, and CloseStream tears down the capture and closes the window.
 */
using Emgu.CV;
using Emgu.CV.CvEnum;
using Luxand;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Twilio;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace RaldeDex
{
    public partial class Thermal_XI400 : Window
    {
        private Thread _imageGrabberThread;
        /// <summary>
        /// The application's main window. It supplies the settings controls, the local database,
        /// the image conversion helpers and the busy indicator used throughout this window.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// The project whose data sets and targets Start queries to find the camera record.
        /// </summary>
        private RaldeDex.RaldeDexWS_IIS.ObjectProjectSet SelectedProject;
        /// <summary>
        /// The camera record chosen by Start. Its FileSourceType picks the capture backend, and its
        /// config supplies resolution, crop margins, flip and detection settings.
        /// </summary>
        private ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// The task running the ResumePlay loop. CloseStream uses it being non-null to choose the
        /// cancel-and-wait path.
        /// </summary>
        private Task t_stream;
        /// <summary>
        /// Null until PlayOptical has opened a device. PlayOptical tests for null to decide whether
        /// to open the device or to start the capture that is already open.
        /// </summary>
        private VideoCapture Capture { get; set; }
        private CancellationTokenSource cts_stream;
        private CancellationToken ct_stream;
        /// <summary>
        /// Rebuilt for every optical frame in the ResumePlay loop and replaced by the annotated
        /// result of DrawAnnotation.
        /// </summary>
        private ObjectFrame ActiveObjectFrame;
        private const int OS = 64;

        /// <summary>
        /// Set by Init from the thermal frame size. FrameSize is the number of 16-bit samples
        /// NewFrame reads per frame.
        /// </summary>
        private int FrameWidth;
        private int FrameHeight;
        private int FrameSize;
        public IPC2 ipc;
        /// <summary>
        /// Thermal rendering target. Init replaces it with a new bitmap of the current frame size,
        /// and GetBitmap overwrites its pixels on each frame.
        /// </summary>
        private Bitmap bmp;
        /// <summary>
        /// Pixel buffer of stride times height bytes, filled row by row in GetBitmap and copied
        /// into bmp in one block.
        /// </summary>
        private byte[] rgbValues;
        /// <summary>
        /// Raw 16-bit samples of the latest thermal frame, one per pixel.
        /// </summary>
        private short[] Values;
        /// <summary>
        /// Snapshot of the alert settings. Param_3, Param_4, Param_5 and Param_8 hold nullable-bool
        /// text ("True", "False" or empty) parsed in NewFrame, Param_6 holds email recipients, and
        /// Param_7 holds semicolon-separated phone numbers.
        /// </summary>
        private ObjectCustom objectCustom;
        private bool _grabImages = true;
        private string DeviceType = "";
        public bool IsReproduced = false;
        /// <summary>
        /// "Play" or "Stop". ProcessFrame tears down the capture once it reads "Stop".
        /// </summary>
        private string StatusPlay = "Stop";
        /// <summary>
        /// CurrentFrameActive is overwritten by ProcessFrame on every grabbed frame, and the
        /// ResumePlay loop clones it into CurrentFrame before working on it.
        /// </summary>
        private Mat CurrentFrame = new Mat();
        private Mat CurrentFrameActive = new Mat();
        private FML FML = new FML();
        private BitmapSource previewImageThermal;
        private BitmapSource previewImageBitmapSource;
        /// <summary>
        /// Maps whole seconds since 1970 to the highest rounded target temperature recorded in that
        /// second.
        /// </summary>
        private Dictionary<int, float> ListMaxTempSeconds = new Dictionary<int, float>();
        /// <summary>
        /// Maps whole seconds since 1970 to a count of each 0.1-rounded temperature seen in that
        /// second, for the histogram.
        /// </summary>
        private Dictionary<int, Dictionary<float, int>> ListMaxTempHistogram = new Dictionary<int, Dictionary<float, int>>();
        /// <summary>
        /// Per-second counts of optical frames in which the first detection pass (ListMaskOn) or
        /// the second pass (ListMaskOff) found at least one face.
        /// </summary>
        private Dictionary<int, int> ListMaskOn = new Dictionary<int, int>();
        private Dictionary<int, int> ListMaskOff = new Dictionary<int, int>();
        /// <summary>
        /// ipcInitialized is true only after IPC2.Run succeeded. frameInitialized gates
        /// OnNewFrameEx2 until buffers exist.
        /// </summary>
        private bool ipcInitialized = false;
        private bool frameInitialized = false;
        /// <summary>
        /// Latest temperature and mask verdicts. WarningPopUp copies them into its dialog.
        /// </summary>
        private bool temperature = false;
        private bool mask = false;
        /// <summary>
        /// Return codes handed back to the IPC2 callbacks and compared with IPC2 results.
        /// </summary>
        public static readonly int S_OK = 0;
        public static readonly int S_FALSE = 1;
        private bool Connected = false;
        /// <summary>
        /// Set in OnInitCompleted. When true, GetBitmap decodes frames as packed YUV colour;
        /// otherwise it renders a grayscale image.
        /// </summary>
        private bool Colors = false;
        private SoundEffect soundEffect = new SoundEffect();
        /// <summary>
        /// Refreshed from the settings control every 300 ms by ChartLive. NewFrame reads the
        /// control directly instead.
        /// </summary>
        private double threshold = 0;
        private bool faceFound = false;
        private bool IsSoundRunning = false;
        /// <summary>
        /// Throttle timestamps for WarningEmail and WarningSMS. Both start at construction time, so
        /// neither sends within the first 5 seconds.
        /// </summary>
        private DateTime sentEmail = DateTime.Now;
        private DateTime sentSMS = DateTime.Now;
        /// <summary>
        /// Setup order matters: the settings snapshot is saved first, then buffers are allocated by
        /// Init before IPC callbacks are registered, so a frame arriving early finds Values and
        /// rgbValues ready. The chart loops start before Play opens the optical device. Any
        /// exception in this sequence is shown in a message box and the rest of the setup is
        /// skipped.
        /// </summary>
        public Thermal_XI400()
        {
            try
            {
                InitializeComponent();
                mainWindow = (MainWindow)Application.Current.MainWindow;
                // Nullable IsChecked values turn into "True", "False" or an empty string here.
                // NewFrame later parses them with bool.Parse.
                objectCustom = new ObjectCustom()
                {
                    Param_1 = mainWindow.confThermalThreshold.Value.ToString(),
                    Param_2 = mainWindow.confThermalAmbient.Value.ToString(),
                    Param_3 = mainWindow.confThermalPopUp.IsChecked.ToString(),
                    Param_4 = mainWindow.confThermalEmail.IsChecked.ToString(),
                    Param_5 = mainWindow.confThermalSMS.IsChecked.ToString(),
                    Param_6 = mainWindow.confThermalEmailSetup.Text,
                    Param_7 = mainWindow.confThermalSMSSetup.Text,
                    Param_8 = mainWindow.confThermalSound.IsChecked.ToString(),
                };
                // Shows the ambient value with one decimal place, for example 23.456 as "23.5 °C"
                // (digits follow the current culture).
                lblAmbient.Content = double.Parse(mainWindow.confThermalAmbient.Value.ToString()).ToString("N1") + " °C";
                new DbCustomThermal(mainWindow).Insert(objectCustom);

                groupMeasurement.Visibility = Visibility.Visible;
                SelectedProject = mainWindow.SelectedProject;
                threshold = mainWindow.confThermalThreshold.Value.Value;
                bmp = new Bitmap(1200, 900, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                // Allocates buffers for 1200 x 900 so NewFrame has valid arrays before OnFrameInit
                // supplies the device's own size. Init also replaces the bitmap created on the
                // line above.
                Init(bmp.Width, bmp.Height, 2);
                ipc = new IPC2(1);
                InitIPC();
                ChartLive();
                Mat myMat = new Mat("Resources/companyLogo.png", ImreadModes.Color);
                System.Drawing.Image imgReader = System.Drawing.Image.FromFile("Resources/companyLogo.png");
                imgLogo.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(imgReader);
                mainWindow.FDR.InitThermal();
                // Start replaces this instance once a camera record is found. This one only
                // carries an empty frame until then.
                FML = new FML();
                FML.Type = "Stream";
                FML.mainWindow = mainWindow;
                FML.SelectedObjectFrame = new ObjectFrame();
                PreviewKeyDown += new KeyEventHandler(HandleEsc);
               
                // Play opens the optical source, and Reminder starts the clock and the periodic
                // ambient prompt.
                Play();
                Reminder();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error"); }
        }
        /// <summary>
        /// A background loop that updates the clock label and, when the hour is a multiple of 3 at
        /// minute 0 and second 0, opens a modal ThermalWarning. For example, at 15:00:00 the check
        /// is 15 % 3 = 0, so the dialog opens; at 16:00:00 it is 1, so it does not. The loop has no
        /// sleep, and each pass waits on the dispatcher, so the modal dialog also holds this loop
        /// until it closes.
        /// </summary>
        private void Reminder()
        {
            Task.Run(() =>
            {
                while (true)
                {
                    DateTime date = DateTime.Now;
                    int hourModulus = date.Hour % 3;
                    int minute = date.Minute;
                    int second = date.Second;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        lblDate.Content = date.ToShortTimeString() + ":" + string.Format("{0:00}", second);
                    }));
                    if (hourModulus == 0 && minute == 0 && second == 0)
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            ThermalWarning thermalWarning = new ThermalWarning(mainWindow);
                            thermalWarning.lblAmbient.Content = lblAmbient.Content;
                            // When the dialog returns false, the configured ambient value is
                            // pushed to device 0 again and the label is refreshed. Parse or device
                            // errors are ignored, which leaves the label unchanged.
                            if (thermalWarning.ShowDialog() == false)
                            {
                                try
                                {
                                    IPC2.SetFixedTempAmbient(0, float.Parse(mainWindow.confThermalAmbient.Value.ToString()));
                                    lblAmbient.Content = double.Parse(mainWindow.confThermalAmbient.Value.ToString()).ToString("N1") + " °C";
                                }
                                catch (Exception) { }
                            }
                        }));
                    }
                }
            });
        }
        /// <summary>
        /// Starts two endless background loops. Every 300 ms the first rebuilds the charts on the
        /// UI thread from the per-second dictionaries and prunes them. Every 10 seconds the second
        /// pushes the configured ambient temperature to device 0.
        /// </summary>
        private void ChartLive()
        {
            Task.Run(() =>
            {
                while (true)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        threshold = mainWindow.confThermalThreshold.Value.Value;
                        // The keys are copied into a list so the Remove calls further down do not
                        // change the collection being enumerated.
                        List<int> sortedTemp = ListMaxTempSeconds.Keys.ToList<int>();
                        sortedTemp.Sort();

                        lineSeries.DataPoints.Clear();
                        lineSeriesThreshold.DataPoints.Clear();
                        foreach (int key in sortedTemp)
                        {
                            var point = new Telerik.Charting.CategoricalDataPoint();
                            point.Category = key.ToString();
                            point.Value = ListMaxTempSeconds[key];
                            point.Label = ListMaxTempSeconds[key];
                            lineSeries.DataPoints.Add(point);

                            var pointThreshold = new Telerik.Charting.CategoricalDataPoint();
                            pointThreshold.Category = key.ToString();
                            // The threshold series repeats the configured threshold at each
                            // recorded second, which draws a flat reference line beside the peaks.
                            // Its label shows the measured peak.
                            pointThreshold.Value = mainWindow.confThermalThreshold.Value;
                            pointThreshold.Label = ListMaxTempSeconds[key];
                            lineSeriesThreshold.DataPoints.Add(pointThreshold);

                        }

                        barSeries.DataPoints.Clear();
                        // Sums histogram counts across all retained seconds. For example, second
                        // 100 with {36.5:3} and second 101 with {36.5:2, 36.7:1} give bars of
                        // 36.5→5 and 36.7→1.
                        Dictionary<float, int> ResultOrder = new Dictionary<float, int>();
                        foreach (KeyValuePair<int, Dictionary<float, int>> tempKeyValue in ListMaxTempHistogram)
                        {
                            foreach(KeyValuePair<float,int> tempValue in tempKeyValue.Value)
                            {
                                if(!ResultOrder.ContainsKey(tempValue.Key))
                                    ResultOrder.Add(tempValue.Key, 0);
                                ResultOrder[tempValue.Key] += tempValue.Value;
                            }
                        }
                        List<float> sortedHist = ResultOrder.Keys.ToList<float>();
                        sortedHist.Sort();

                        foreach (float key in sortedHist)
                        {
                            var point = new Telerik.Charting.CategoricalDataPoint();
                            point.Category = key.ToString();
                            point.Value = ResultOrder[key];
                            point.Label = ResultOrder[key];
                            barSeries.DataPoints.Add(point);
                        }

                        // Uses the same local-time seconds-since-1970 formula as NewFrame and
                        // ResumePlay, so keys from all three line up.
                        int currentSeconds = (int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
                        // If the newest reading is more than 1 second old, both dictionaries are
                        // emptied at once. With last key 1000, now 1002 clears them but now 1001
                        // does not. This is also what makes NewFrame fall back to its neutral
                        // display shortly after readings stop.
                        if (sortedTemp.Count > 0 && currentSeconds - sortedTemp[sortedTemp.Count - 1] > 1)
                        {
                            ListMaxTempSeconds.Clear();
                            ListMaxTempHistogram.Clear();
                        }
                        else
                        {
                            // Otherwise only seconds older than 10 are dropped, so the charts
                            // cover roughly the last 11 seconds.
                            foreach (int key in sortedTemp)
                            {
                                if (currentSeconds - key > 10)
                                {
                                    ListMaxTempSeconds.Remove(key);
                                    ListMaxTempHistogram.Remove(key);
                                }
                            }
                        }
                    }));
                    Thread.Sleep(300);
                }
            });
            // The ambient value is read from a WPF control, so both the read and the device call
            // go through the dispatcher.
            Task.Run(() =>
            {
                while (true)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        IPC2.SetFixedTempAmbient(0, float.Parse(mainWindow.confThermalAmbient.Value.ToString()));
                    }));
                    Thread.Sleep(10000);
                }
            });
        }
        /// <summary>
        /// Runs at most once while ipc exists and ipcInitialized is false. A failed IPC2.Init on
        /// device 0 also clears frameInitialized, so OnNewFrameEx2 ignores every frame. On success,
        /// the serial number is shown, four callbacks are registered, and Run is started.
        /// </summary>
        private void InitIPC()
        {
            if (ipc != null &&
                ipcInitialized == false)
            {
                long ret = IPC2.Init(0, "");
                if (ret != S_OK)
                {
                    ipcInitialized = frameInitialized = false;
                    return;
                }
                else
                {
                    // lbl_3 shows the serial number only until NewFrame overwrites it with the
                    // first temperature.
                    this.lbl_3.Content = "#" + IPC2.GetSerialNumber(0).ToString();
                    // Each delegate is stored in a field of ipc before it is registered, so it
                    // stays referenced for as long as ipc does.
                    ipc.OnServerStopped = new IPC2.delOnServerStopped(OnServerStopped);
                    IPC2.SetCallback_OnServerStopped(0, ipc.OnServerStopped);
                    ipc.OnFrameIRInit = new IPC2.delOnFrameInit(OnFrameInit);
                    int errorCode = IPC2.SetCallback_OnFrameInit(0, ipc.OnFrameIRInit);
                    ipc.OnNewFrameIREx2 = new IPC2.delOnNewFrameEx2(OnNewFrameEx2);
                    IPC2.SetCallback_OnNewFrameEx2(0, ipc.OnNewFrameIREx2);
                    ipc.OnInitCompleted = new IPC2.delOnInitCompleted(OnInitCompleted);
                    IPC2.SetCallback_OnInitCompleted(0, ipc.OnInitCompleted);

                    ret = IPC2.Run(0);
                    // ipcInitialized reflects only the Run result. ReleaseIPC checks it before
                    // calling IPC2.Release.
                    ipcInitialized = ret == S_OK ? true : false;
                    return;
                }
            }
        }
        /// <summary>
        /// Records whether the device reports mode 0, which switches GetBitmap to colour decoding,
        /// and marks the link as connected.
        /// </summary>
        private Int32 OnInitCompleted()
        {

            Colors = IPC2.GetIPCMode(0) == 0;
            Connected = true;
            return S_OK;
        }
        /// <summary>
        /// When the device stops, releases it and paints the thermal bitmap black so the last image
        /// is not left on it.
        /// </summary>
        private Int32 OnServerStopped(Int32 reason)
        {
            ReleaseIPC();
            Graphics graph = Graphics.FromImage(bmp);
            graph.FillRectangle(new SolidBrush(System.Drawing.Color.Black), 0, 0, bmp.Width, bmp.Height);
            return S_OK;
        }
        /// <summary>
        /// Reallocates bmp, rgbValues and Values to the frame size the device reports.
        /// </summary>
        private Int32 OnFrameInit(Int32 frameWidth, Int32 frameHeight, Int32 frameDepth)
        {
            Init(frameWidth,
            frameHeight,
            frameDepth);
            return S_OK;
        }
        /// <summary>
        /// Returns S_FALSE without reading anything until Init has run. Otherwise it copies the
        /// native metadata into an IPC2.FrameMetadata2 and hands both to NewFrame.
        /// </summary>
        private int OnNewFrameEx2(IntPtr data, IntPtr Metadata)
        {
            if (!frameInitialized) return S_FALSE;

            return NewFrame(
            data,
            (IPC2.FrameMetadata2)System.Runtime.InteropServices.Marshal.PtrToStructure(Metadata, typeof(IPC2.FrameMetadata2)));

        }
        /// <summary>
        /// Reads FrameSize 16-bit samples (sample i at byte offset i * 2), renders them into bmp
        /// with a 20 x 20 box whose top-left corner is at the hotspot, and shows the result. It
        /// then records near-threshold readings for the charts and sets the temperature verdict,
        /// icons and alerts.
        /// </summary>
        private int NewFrame(IntPtr data, IPC2.FrameMetadata2 Metadata)
        {
            double domainUpDownThreshold = mainWindow.confThermalThreshold.Value.Value;
            for (int i = 0; i < FrameSize; i++)
                Values[i] = System.Runtime.InteropServices.Marshal.ReadInt16(data, i * 2);

            GetBitmap(bmp, Values);
            IPC2.FCOORD coord = Metadata.HotSpot;
            System.Drawing.Rectangle hotSpot;
            using (Graphics g = Graphics.FromImage(bmp))
            {
                hotSpot = new System.Drawing.Rectangle(int.Parse(coord.x.ToString()), int.Parse(coord.y.ToString()), 20, 20);
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Red, 1))
                {
                    g.DrawRectangle(pen, hotSpot);
                }
            }

            previewImageThermal = mainWindow.CONVERT.DrawingImageToBitmapSource(bmp);
            previewImage.Source = previewImageThermal;

            double dTempTarget = IPC2.GetTempTarget(0);
            // Rounding to one decimal makes the histogram keys coarse, so readings such as 36.54
            // and 36.46 both count under 36.5.
            float tempTarget = (float)Math.Round(dTempTarget, 1);

            lbl_3.Content = tempTarget.ToString("N1") + "°C";
            // Records only readings within 2 degrees below the threshold or above it. With
            // threshold 37.5, a reading of 35.6 gives 1.9 and is recorded, while 35.5 gives 2.0
            // and is not.
            if (domainUpDownThreshold - Math.Round(dTempTarget, 1) < 2)
            {
                // The key is whole seconds since 1970. The line chart keeps the peak reading for
                // each second, and the histogram counts every 0.1-rounded reading within that
                // second.
                int currentSeconds = (int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
                // The first qualifying reading of a second creates both entries, so the peak and
                // histogram dictionaries always have the same keys.
                if (!ListMaxTempSeconds.ContainsKey(currentSeconds))
                {
                    ListMaxTempSeconds.Add(currentSeconds, tempTarget);
                    ListMaxTempHistogram.Add(currentSeconds, new Dictionary<float, int>());
                }
                if (ListMaxTempSeconds[currentSeconds] < tempTarget)
                    ListMaxTempSeconds[currentSeconds] = tempTarget;
                if (!ListMaxTempHistogram[currentSeconds].ContainsKey(tempTarget))
                    ListMaxTempHistogram[currentSeconds].Add(tempTarget, 1);
                else
                    ListMaxTempHistogram[currentSeconds][tempTarget]++;
            }

            // The verdict is shown only while at least one recent qualifying reading is retained.
            // It then compares the current reading, which may itself be below the recording band.
            if (ListMaxTempSeconds.Count > 0)
            {
                // Rounded difference from the threshold. With threshold 37.5, a reading of 37.5
                // gives 0 (ok) and 37.6 gives 0.1 (alert).
                double compareTemp = Math.Round(dTempTarget - domainUpDownThreshold, 1);
                if (compareTemp <= 0)
                {
                    lbl_3.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#3BE23B");
                    imgtemp_ok.Visibility = Visibility.Visible;
                    imgtemp_nok.Visibility = Visibility.Hidden;
                    temperature = true;
                }
                else
                {
                    lbl_3.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#F44336");
                    imgtemp_ok.Visibility = Visibility.Hidden;
                    imgtemp_nok.Visibility = Visibility.Visible;
                    temperature = false;
                    try
                    {
                        // The popup is modal and runs first, so email, SMS and sound wait until it
                        // closes. An empty setting string makes bool.Parse throw, and that
                        // exception, like SMS or email failures, ends up in the message box below.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            if (bool.Parse(objectCustom.Param_3))
                                WarningPopUp();
                            if (bool.Parse(objectCustom.Param_4))
                                WarningEmail();
                            if (bool.Parse(objectCustom.Param_5))
                                WarningSMS();
                            if (bool.Parse(objectCustom.Param_8))
                                WarningSound();
                        });
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                }
            }
            else
            {
                // With no retained readings, both icons are hidden and the temperature flag counts
                // as ok.
                lbl_3.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#3BE23B");
                imgtemp_nok.Visibility = Visibility.Hidden;
                imgtemp_ok.Visibility = Visibility.Hidden;
                temperature = true;
            }
            return S_OK;
        }
        /// <summary>
        /// Sets the frame dimensions and allocates the thermal bitmap and buffers. The bitmap is
        /// locked briefly only to learn its stride, which GDI+ pads to a multiple of 4 bytes. For
        /// example, a width of 382 gives 1146 pixel bytes and a stride of 1148, so rgbValues is
        /// 1148 * height bytes.
        /// </summary>
        private void Init(int frameWidth, int frameHeight, int frameDepth)
        {
            FrameWidth = frameWidth;
            FrameHeight = frameHeight;
            FrameSize = FrameWidth * FrameHeight;

            bmp = new Bitmap(FrameWidth, FrameHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
            int byteTotal = bmpData.Stride;
            bmp.UnlockBits(bmpData);
            this.rgbValues = new byte[byteTotal * FrameHeight];
            this.Values = new short[FrameSize];
            frameInitialized = true;
        }
        #region EmguCV - Video Capture
        /// <summary>
        /// Switches the window to borderless full screen and shows the busy indicator before Start
        /// searches for the camera. A failure here is reported and the indicator is cleared.
        /// </summary>
        public void Play()
        {
            try
            {
                this.WindowState = WindowState.Maximized;
                this.WindowStyle = WindowStyle.None;
                mainWindow.busy.IsBusy = true;
                mainWindow.busy.IsIndeterminate = true;
                mainWindow.busy.BusyContent = "Please wait. Calibration in progress...";
                groupMeasurement.Visibility = Visibility.Visible;
                Start();
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message,"Error");
                mainWindow.busy.IsBusy = false;
            }
 
        }
        /// <summary>
        /// Hides the measurement panel, releases the thermal device and then calls CloseStream,
        /// which ends by closing this window.
        /// </summary>
        public void Stop()
        {
            _grabImages = false;
            groupMeasurement.Visibility = Visibility.Hidden;
            ReleaseIPC();
            CloseStream();
        }

        private void Start()
        {
            // get current camera (SearchType "3": cameras and IP streams only)
            DataManagementSearch dataSearch = new DataManagementSearch();
            // Page -1 with Limit "1", sorted by file_name ascending, means the first matching
            // camera by file name is the one used.
            dataSearch.Page = -1;
            dataSearch.Limit = "1";
            dataSearch.SearchType = "3";
            Dictionary<string, string> ListGuidDataSet = mainWindow.dbLocal.dbProjectManagementItem.SelectDataManagement(SelectedProject);
            foreach (KeyValuePair<string, string> tempItem in ListGuidDataSet)
            {
                dataSearch.ListGuidDataSet.Add(tempItem.Value);
            }
            // Rebuilds the face-recognition target list from the active templates of every target
            // linked to the project.
            Dictionary<string, string> ListGuidTarget = mainWindow.dbLocal.dbProjectManagementItem.SelectTargetManagement(SelectedProject);
            mainWindow.FDR.ListTargets = new List<ObjectTemplate>();
            foreach (KeyValuePair<string, string> tempItem in ListGuidTarget)
            {
                mainWindow.dbLocal.dbTargetManagementItemTemplate.SelectActiveTemplate(tempItem.Value, mainWindow.FDR.ListTargets);
            }
            dataSearch.OrderBy = "file_name";
            dataSearch.OrderDirection = "ASC";
            ObservableCollection<ObjectFrame> ListObjectFrame = mainWindow.dbLocal.dbDataManagementItem.Select(dataSearch);
            // Without a camera record, the busy indicator is cleared and no capture is started.
            if (ListObjectFrame.Count == 0)
            {
                MessageBox.Show("Camera not found", "Error");
                mainWindow.busy.IsBusy = false;
                return;
            }
            SelectedObjectFrame = ListObjectFrame[0];
            // Reloads the chosen record with its details, which include the config used for
            // resolution, crop, flip and detection.
            SelectedObjectFrame = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(SelectedObjectFrame);
            FML = new FML();
            FML.Type = "Stream";
            FML.mainWindow = mainWindow;
            FML.SelectedObjectFrame = SelectedObjectFrame;

            // "t11" is labelled an IP stream and every other type a camera. The label only feeds
            // the busy and error messages.
            if (SelectedObjectFrame.FileSourceType == "t11")
            {
                DeviceType = "IP Stream";
            }
            else
            {
                DeviceType = "Camera";
            }
            PlayOptical();
        }
        /// <summary>
        /// Works in two phases. On the first call Capture is null, so the device is opened on a
        /// worker task, and then on the UI thread it checks IsOpened, subscribes ProcessFrame and
        /// calls itself again. On the second call Capture exists, so capture starts and ResumePlay
        /// begins the analysis loop.
        /// </summary>
        public void PlayOptical()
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
                            // A "t11" source is opened from its URL through FFmpeg.
                            Capture = new VideoCapture(SelectedObjectFrame.FileUrl, VideoCapture.API.Ffmpeg);
                        }
                        else if (SelectedObjectFrame.FileSourceType == "t2")
                        {
                            // A "t2" source treats FileUrl as a DirectShow device index.
                            // InputResolution 0 to 3 selects 640x480, 800x600, 1280x720 or
                            // 1920x1080, and any other value keeps the device default.
                            Capture = new VideoCapture(int.Parse(SelectedObjectFrame.FileUrl), VideoCapture.API.DShow);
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

                        // The open check and the subscription run on the UI thread, where the busy
                        // indicator and message boxes live.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            if (Capture.IsOpened == false)
                            {
                                MessageBox.Show(DeviceType + " cannot be opened!","Error");
                                mainWindow.busy.IsBusy = false;
                                StatusPlay = "Stop";
                                return;
                            }
                            else
                            {
                         
                                mainWindow.busy.IsBusy = false;
                                // The handler is added once, after a successful open. ProcessFrame
                                // removes it again when StatusPlay turns to "Stop".
                                Capture.ImageGrabbed += ProcessFrame;
                                
                                PlayOptical();
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            mainWindow.busy.IsBusy = false;
                        });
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
        /// Called for each grabbed frame. It copies the frame into CurrentFrameActive for the
        /// ResumePlay loop, and when StatusPlay is "Stop" it stops the capture, unhooks itself and
        /// calls CloseStream. Errors are ignored so that a bad frame does not raise out of the
        /// capture callback.
        /// </summary>
        private void ProcessFrame(object sender, EventArgs arg)
        {
            try
            {
                Capture.Retrieve(CurrentFrameActive, 0);
                if (StatusPlay == "Stop")
                {
                    Capture.Stop();
                    Capture.ImageGrabbed -= ProcessFrame;
                    CloseStream();
                }
            }
            catch { }
        }


        #endregion
        #region "My Code"
        /// <summary>
        /// Tears down the optical side and closes the window, on one of two paths depending on
        /// whether the analysis loop was started.
        /// </summary>
        public void CloseStream()
        {
            if (t_stream != null)
            {
                // Cancelling and waiting runs on a worker task because the loop calls
                // Dispatcher.Invoke synchronously. Waiting on the UI thread would block that call,
                // and the loop would never reach its cancellation check.
                Task.Run(() =>
                {
                    if (cts_stream != null)
                    {
                        cts_stream.Cancel();
                        // The loop sees the cancellation on its next pass, sleeps 200 ms and
                        // returns. Only then is Capture disposed and the window closed.
                        t_stream.Wait();
                        Capture.Dispose();
                        Capture = null;
                        t_stream = null;

                        Dispatcher.Invoke(new Action(() =>
                        {
                            this.Close();
                        }));
                    }
                });
            }
            else
            {
                // Without a loop task there is nothing to wait for, so the capture is disposed and
                // the window closed directly.
                if (Capture != null)
                {
                    Capture.Dispose();
                    Capture = null;
                }
                StatusPlay = "Stop";
                this.Close();
            }
        }
        /// <summary>
        /// Starts the analysis loop, which runs until cancelled with no pause between passes. Each
        /// pass crops and optionally flips the latest frame, runs two face-detection passes, counts
        /// per second which pass found faces, annotates the frame and updates the mask icons and
        /// preview. Exceptions from any pass are swallowed and the loop continues.
        /// </summary>
        private void ResumePlay()
        {
            Luxand.FSDK.SetFaceDetectionThreshold(7);
            Luxand.FSDK.SetFaceDetectionParameters(true, true, 384);

            // A fresh token source per start. CloseStream cancels it to end the loop.
            cts_stream = new CancellationTokenSource();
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
                        if (CurrentFrameActive != null)
                        {
                            // Any non-zero margin crops the frame. For example, 1280x720 with left
                            // 100, right 100, up 50 and down 50 gives the rectangle (100, 50,
                            // 1080, 620).
                            if (SelectedObjectFrame.ObjectDataItemConfig.FocusDown != 0 ||
                            SelectedObjectFrame.ObjectDataItemConfig.FocusLeft != 0 ||
                            SelectedObjectFrame.ObjectDataItemConfig.FocusRight != 0 ||
                            SelectedObjectFrame.ObjectDataItemConfig.FocusUp != 0)
                            {
                                Rectangle rect = new Rectangle(
                                SelectedObjectFrame.ObjectDataItemConfig.FocusLeft,
                                SelectedObjectFrame.ObjectDataItemConfig.FocusUp,
                                CurrentFrameActive.Width - SelectedObjectFrame.ObjectDataItemConfig.FocusRight - SelectedObjectFrame.ObjectDataItemConfig.FocusLeft,
                                CurrentFrameActive.Height - SelectedObjectFrame.ObjectDataItemConfig.FocusUp - SelectedObjectFrame.ObjectDataItemConfig.FocusDown);
                                CurrentFrame = new Mat(CurrentFrameActive.Clone(), rect);
                            }
                            else
                            {
                                CurrentFrame = CurrentFrameActive.Clone();
                            }
                            if (SelectedObjectFrame.ObjectDataItemConfig.FlipHorizontal)
                            {
                                Emgu.CV.CvInvoke.Flip(CurrentFrame, CurrentFrame, Emgu.CV.CvEnum.FlipType.Horizontal);
                            }
                            // The cropped and flipped frame is wrapped as a Luxand image and the
                            // temporary bitmap is disposed. FrameMatImage keeps the Mat for
                            // DrawAnnotation.
                            Bitmap frameBitmap = CurrentFrame.ToBitmap();
                            if (frameBitmap != null)
                            {
                                int keyTemp = (int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
                                ActiveObjectFrame = new ObjectFrame();
                                ActiveObjectFrame.FrameCImage = new Luxand.FSDK.CImage(frameBitmap);
                                frameBitmap.Dispose();
                                ActiveObjectFrame.ObjectDataItemConfig = SelectedObjectFrame.ObjectDataItemConfig;
                                // The detection threshold is forced to 8 on every frame,
                                // overriding whatever the config held.
                                ActiveObjectFrame.ObjectDataItemConfig.ThresholdDetection = 8;
                                mainWindow.FDR.InitThermal();

                                ActiveObjectFrame.FrameMatImage = CurrentFrame;

                                //detecting
                                Luxand.FSDK.SetFaceDetectionThreshold(ActiveObjectFrame.ObjectDataItemConfig.ThresholdDetection);
                                Luxand.FSDK.SetFaceDetectionParameters(true,
                                true,
                                ActiveObjectFrame.ObjectDataItemConfig.ThresholdResolution);
                                // First pass, run with the rotation flag set to true. Any face
                                // found here adds to ListMaskOn for the current second.
                                Luxand.FSDK.TFacePosition[] FacePositionArray = ActiveObjectFrame.FrameCImage.DetectMultipleFaces();
                                /// mask -> true
                                if (FacePositionArray.Length != 0)
                                {
                                    if (!ListMaskOn.ContainsKey(keyTemp))
                                        ListMaskOn.Add(keyTemp, 0);
                                    ListMaskOn[keyTemp]++;
                                }
                                // The face list comes from the first pass. The second pass fills
                                // it only when the first found nothing.
                                List<ObjectFace> ListTempObjectFace = new List<ObjectFace>();
                                for (int i = 0; i < FacePositionArray.Length; i++)
                                {
                                    ObjectFace tempObjectFace = new ObjectFace();
                                    tempObjectFace.Guid = Guid.NewGuid().ToString();
                                    tempObjectFace.DetectedPosition = FacePositionArray[i];
                                    tempObjectFace.ObjectDataManagementItemConfig = ActiveObjectFrame.ObjectDataItemConfig;

                                    int xMin = (int)(tempObjectFace.DetectedPosition.xc - Math.Round(tempObjectFace.DetectedPosition.w * 0.7));
                                    int yMin = (int)(tempObjectFace.DetectedPosition.yc - Math.Round(tempObjectFace.DetectedPosition.w * 0.8));
                                    int xMax = (int)(tempObjectFace.DetectedPosition.xc + Math.Round(tempObjectFace.DetectedPosition.w * 0.7));
                                    int yMax = (int)(tempObjectFace.DetectedPosition.yc + Math.Round(tempObjectFace.DetectedPosition.w * 0.8));
                                    ListTempObjectFace.Add(tempObjectFace);
                                }
                                mainWindow.FDR.DisposeThermal();

                                //detecting
                                Luxand.FSDK.SetFaceDetectionThreshold(ActiveObjectFrame.ObjectDataItemConfig.ThresholdDetection);
                                // Second pass, run with the configured rotation setting. A hit
                                // adds to ListMaskOff for the same second.
                                Luxand.FSDK.SetFaceDetectionParameters((ActiveObjectFrame.ObjectDataItemConfig.ThresholdFaceRotation),
                                true,
                                ActiveObjectFrame.ObjectDataItemConfig.ThresholdResolution);
                                FacePositionArray = ActiveObjectFrame.FrameCImage.DetectMultipleFaces();


                                /// mask -> false , continue the execution
                                if (FacePositionArray.Length != 0)
                                {
                                    if (!ListMaskOff.ContainsKey(keyTemp))
                                        ListMaskOff.Add(keyTemp, 0);
                                    ListMaskOff[keyTemp]++;
                                }
                                if (ListTempObjectFace.Count == 0)
                                {
                                    for (int i = 0; i < FacePositionArray.Length; i++)
                                    {
                                        ObjectFace tempObjectFace = new ObjectFace();
                                        tempObjectFace.Guid = Guid.NewGuid().ToString();
                                        tempObjectFace.DetectedPosition = FacePositionArray[i];
                                        tempObjectFace.ObjectDataManagementItemConfig = ActiveObjectFrame.ObjectDataItemConfig;

                                        int xMin = (int)(tempObjectFace.DetectedPosition.xc - Math.Round(tempObjectFace.DetectedPosition.w * 0.7));
                                        int yMin = (int)(tempObjectFace.DetectedPosition.yc - Math.Round(tempObjectFace.DetectedPosition.w * 0.8));
                                        int xMax = (int)(tempObjectFace.DetectedPosition.xc + Math.Round(tempObjectFace.DetectedPosition.w * 0.7));
                                        int yMax = (int)(tempObjectFace.DetectedPosition.yc + Math.Round(tempObjectFace.DetectedPosition.w * 0.8));
                                        ListTempObjectFace.Add(tempObjectFace);
                                    }
                                }
                                ActiveObjectFrame.ListFaces = ListTempObjectFace;

                                // DrawAnnotation returns the frame object that supplies
                                // FrameBitmapSource for the preview.
                                ActiveObjectFrame = mainWindow.FDR.DrawAnnotation(ActiveObjectFrame);
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    imgValidationMask_ok.Visibility = Visibility.Hidden;
                                    imgValidationMask_nok.Visibility = Visibility.Hidden;
                                    // Judges the previous, completed second rather than the one
                                    // still being counted. For example, 7 mask-off and 3 mask-on
                                    // frames give the nok icon and mask = false, while 4 off and 6
                                    // on give ok and mask = true.
                                    int keyToCheck = keyTemp - 1;
                                    if (ListMaskOn.ContainsKey(keyToCheck) || ListMaskOff.ContainsKey(keyToCheck))
                                    {
                                        faceFound = true;
                                        int valueMaskOff = ListMaskOff.ContainsKey(keyToCheck) ? ListMaskOff[keyToCheck] : 0;
                                        int valueMaskOn = ListMaskOn.ContainsKey(keyToCheck) ? ListMaskOn[keyToCheck] : 0;
                                        // Mask-off is checked first, so it wins when both counts
                                        // exceed 5. If neither does, both icons stay hidden and
                                        // mask keeps its earlier value.
                                        if (valueMaskOff > 5)
                                        {
                                            imgValidationMask_ok.Visibility = Visibility.Hidden;
                                            imgValidationMask_nok.Visibility = Visibility.Visible;
                                            mask = false;
                                        }
                                        else if (valueMaskOn > 5)
                                        {
                                            imgValidationMask_ok.Visibility = Visibility.Visible;
                                            imgValidationMask_nok.Visibility = Visibility.Hidden;
                                            mask = true;
                                        }
                                    }
                                    else
                                    {
                                        faceFound = false;
                                    }
                                    // The stored BitmapSource is what WarningPopUp and
                                    // WarningEmail use as the optical snapshot.
                                    previewImageOptical.Source = ActiveObjectFrame.FrameBitmapSource;
                                    previewImageBitmapSource = ActiveObjectFrame.FrameBitmapSource;
                                })); ;


                            }
                        }
                    }
                    catch(Exception)
                    {
                       
                    }
                }
            });
        }
        #endregion
        /// <summary>
        /// Plays the alert sound on the application dispatcher.
        /// </summary>
        private void WarningSound()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                soundEffect.Play();
            });
        
        }
        /// <summary>
        /// Shows a modal dialog that copies the latest optical and thermal previews, the
        /// temperature text and the current mask and temperature verdicts. It blocks its caller
        /// until the dialog is closed.
        /// </summary>
        private void WarningPopUp()
        {
            ThermalDialog ed = new ThermalDialog();
            ed.imgPreview.Source = previewImageBitmapSource;
            ed.imgPreviewThermal.Source = previewImageThermal;
            ed.lbl_3.Content = lbl_3.Content;
            if (mask)
            {
                ed.imgValidationMask_ok.Visibility = Visibility.Visible;
                ed.imgValidationMask_nok.Visibility = Visibility.Hidden;
            }
            else
            {
                ed.imgValidationMask_ok.Visibility = Visibility.Hidden;
                ed.imgValidationMask_nok.Visibility = Visibility.Visible;
            }
            if (temperature)
            {
                ed.lbl_3.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#3BE23B");
                ed.imgtemp_ok.Visibility = Visibility.Visible;
                ed.imgtemp_nok.Visibility = Visibility.Hidden;
            }
            else
            {
                ed.lbl_3.Foreground = (SolidColorBrush)new BrushConverter().ConvertFrom("#F44336");
                ed.imgtemp_ok.Visibility = Visibility.Hidden;
                ed.imgtemp_nok.Visibility = Visibility.Visible;
            }
            ed.ShowDialog();
        }
        /// <summary>
        /// Emails the temperature text with the optical snapshot attached to the Param_6
        /// recipients. The timestamp is reset on every call, sent or not, so a message goes out
        /// only after a gap of more than 5 seconds since the previous call.
        /// </summary>
        private void WarningEmail()
        {
            TimeSpan diff = DateTime.Now.Subtract(sentEmail);
            if (diff.TotalSeconds > 5)
            {
                new FunctionComm(mainWindow).SendEmail(mainWindow.objectSystemConfiguration, new RaldeDex.RaldeDexWS_IIS.ObjectEmail()

                {
                    Recipients = objectCustom.Param_6,
                    Description = "Temperature " + lbl_3.Content,
                    Subject = "High temperature alert",
                    Attachment = mainWindow.CONVERT.BitmapSourceToByte(previewImageBitmapSource),
                });
              
            }
            sentEmail = DateTime.Now;
        }
        /// <summary>
        /// Sends one Twilio SMS per semicolon-separated entry in Param_7, trimmed, from the
        /// configured sender number. Throttling matches WarningEmail: the timestamp is reset on
        /// every call, so sending needs a pause of more than 5 seconds between calls.
        /// </summary>
        private void WarningSMS()
        {
            TimeSpan diff = DateTime.Now.Subtract(sentSMS);
            if (diff.TotalSeconds > 5)
            {
                   var recipients = objectCustom.Param_7.Split(';');
                // Credentials come from the system configuration, and the client is initialized
                // again on each send.
                TwilioClient.Init(mainWindow.objectSystemConfiguration.SmsSID, mainWindow.objectSystemConfiguration.SmsToken);
                foreach(var recipient in recipients)
                {
                    string message_body = "Temperature: " + lbl_3.Content;
                    var message = MessageResource.Create(
     to: new PhoneNumber(recipient.Trim()),
     from: new PhoneNumber(mainWindow.objectSystemConfiguration.SmsSenderPhone),
     body: message_body);
                }
            }
         
            sentSMS = DateTime.Now;
        }
        /// <summary>
        /// Marks the device as disconnected and releases it only if Run had succeeded. Clearing the
        /// flag makes a second call, such as Stop after OnServerStopped, skip the release.
        /// </summary>
        private void ReleaseIPC()
        {
            Connected = false;
            if (ipc != null &&
               ipcInitialized)
            {
                IPC2.Release(0);
                ipcInitialized = false;
            }
        }
        /// <summary>
        /// BitConverter.GetBytes follows the platform byte order. On little-endian machines, 0x1234
        /// gives 0x34 at index 0 and 0x12 at index 1, which is what LoByte and HiByte rely on.
        /// </summary>
        private byte LoByte(short val)
        {
            return BitConverter.GetBytes(val)[0];
        }
        private byte HiByte(short val)
        {
            return BitConverter.GetBytes(val)[1];
        }
        /// <summary>
        /// Clamps to the byte range, for example -20 to 0 and 300 to 255.
        /// </summary>
        private byte clip(int val)
        {
            return (byte)(val <= 255 ? (val > 0 ? val : 0) : 255);
        }
        /// <summary>
        /// Renders the raw samples into the bitmap either as colour, when the device reported
        /// colour mode, or as a contrast-stretched grayscale image. It writes rgbValues in the B,
        /// G, R byte order of 24-bit GDI+ bitmaps, skips the row padding, and copies the buffer
        /// into the locked bitmap in one step.
        /// </summary>
        private void GetBitmap(Bitmap Bmp, short[] values)
        {
            int nOffset;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0,
            0,
           Bmp.Width,
            Bmp.Height);
            BitmapData bmpData = Bmp.LockBits(rect,
                                              ImageLockMode.ReadWrite,
                                              Bmp.PixelFormat);
            // The padding bytes at the end of each row, stride minus 3 bytes per pixel, which
            // nPixel skips after each row.
            nOffset = bmpData.Stride - FrameWidth * 3;
            IntPtr nPos = bmpData.Scan0;

            if (Colors)
            {
                for (Int32 y = 0, ValuesPos = 0, nPixel = 0; y < FrameHeight; y++, nPixel += nOffset)
                {
                    for (Int32 x = 0; x < FrameWidth; x++, ValuesPos++, nPixel += 3)
                    {
                        // Each sample packs luma in its low byte. Pixel pairs share chroma: U is
                        // the high byte of the even sample and V the high byte of the odd one. For
                        // example, pixel 5 takes U from values[4] and V from values[5].
                        Int32 Y = LoByte(values[ValuesPos]) - 16;

                        Int32 U = HiByte(values[ValuesPos - ValuesPos % 2]) - 128;
                        Int32 V = HiByte(values[ValuesPos - ValuesPos % 2 + 1]) - 128;

                        // Standard integer YUV-to-RGB conversion scaled by 256, with +128 for
                        // rounding and >> 8 to rescale. Index 0 receives blue, 1 green and 2 red.
                        this.rgbValues[nPixel] = clip((298 * Y + 516 * U + 128) >> 8);
                        this.rgbValues[nPixel + 1] = clip((298 * Y - 100 * U - 208 * V + 128) >> 8);
                        this.rgbValues[nPixel + 2] = clip((298 * Y + 409 * V + 128) >> 8);
                    }
                }
            }
            else
            {
                short min, max;
                // Maps the mean plus or minus 3 standard deviations onto 0 to 255. For example,
                // with mean 3000 and deviation 100 the range is 2700 to 3300 and the scale 0.425,
                // so a sample of 3150 becomes 191. Values outside the range are clamped to 0 or
                // 255.
                GetBitmap_Limits(values,
                out min,
                out max);
                double fScale = (255.0 / (max - min));

                for (Int32 y = 0, nPixel = 0, ValuesPos = 0; y < FrameHeight; y++, nPixel += nOffset)
                {
                    for (Int32 x = 0; x < FrameWidth; x++, ValuesPos++, nPixel += 3)
                        this.rgbValues[nPixel + 2] =
                        this.rgbValues[nPixel + 1] =
                        this.rgbValues[nPixel + 0] = (byte)Math.Min(Math.Max((int)(fScale * (values[ValuesPos] - min)), 0), 0xFF);
                }
            }
            Marshal.Copy(rgbValues, 0, nPos, rgbValues.Length);
            Bmp.UnlockBits(bmpData);
        }
        /// <summary>
        /// Raises the ambient temperature by 0.1, saves a fresh settings snapshot that also picks
        /// up any changed alert options, updates the label and pushes the value to device 0. Device
        /// errors are ignored.
        /// </summary>
        private void Image_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            mainWindow.confThermalAmbient.Value = mainWindow.confThermalAmbient.Value + 0.1;
            objectCustom = new ObjectCustom()
            {
                Param_1 = mainWindow.confThermalThreshold.Value.ToString(),
                Param_2 = mainWindow.confThermalAmbient.Value.ToString(),
                Param_3 = mainWindow.confThermalPopUp.IsChecked.ToString(),
                Param_4 = mainWindow.confThermalEmail.IsChecked.ToString(),
                Param_5 = mainWindow.confThermalSMS.IsChecked.ToString(),
                Param_6 = mainWindow.confThermalEmailSetup.Text,
                Param_7 = mainWindow.confThermalSMSSetup.Text,
                Param_8 = mainWindow.confThermalSound.IsChecked.ToString(),
            };
            lblAmbient.Content = double.Parse(mainWindow.confThermalAmbient.Value.ToString()).ToString("N1") + " °C";
            new DbCustomThermal(mainWindow).Insert(objectCustom);
            try
            {
                IPC2.SetFixedTempAmbient(0, float.Parse(mainWindow.confThermalAmbient.Value.ToString()));

            }
            catch { }
        }

        /// <summary>
        /// Same as Image_MouseUp but lowers the ambient temperature by 0.1.
        /// </summary>
        private void Image_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            mainWindow.confThermalAmbient.Value = mainWindow.confThermalAmbient.Value - 0.1;
            objectCustom = new ObjectCustom()
            {
                Param_1 = mainWindow.confThermalThreshold.Value.ToString(),
                Param_2 = mainWindow.confThermalAmbient.Value.ToString(),
                Param_3 = mainWindow.confThermalPopUp.IsChecked.ToString(),
                Param_4 = mainWindow.confThermalEmail.IsChecked.ToString(),
                Param_5 = mainWindow.confThermalSMS.IsChecked.ToString(),
                Param_6 = mainWindow.confThermalEmailSetup.Text,
                Param_7 = mainWindow.confThermalSMSSetup.Text,
                Param_8 = mainWindow.confThermalSound.IsChecked.ToString(),
            };
            lblAmbient.Content = double.Parse(mainWindow.confThermalAmbient.Value.ToString()).ToString("N1") + " °C";
            new DbCustomThermal(mainWindow).Insert(objectCustom);
            try
            {
                IPC2.SetFixedTempAmbient(0, float.Parse(mainWindow.confThermalAmbient.Value.ToString()));

            }
            catch { }
        }

        /// <summary>
        /// Returns mean minus and plus three population standard deviations of the current frame.
        /// Without data, the limits stay at the full short range. Both sums iterate FrameSize
        /// samples, so Values must hold at least that many.
        /// </summary>
        private void GetBitmap_Limits(short[] Values, out short min, out short max)
        {
            min = short.MinValue;
            max = short.MaxValue;
            if (Values == null) return;
            double F = 0;
            for (int P = 0; P < FrameSize; ++P)
                F += Values[P];

            double mean = F / FrameSize;
            F = 0;
            for (int P = 0; P < FrameSize; ++P)
                F += (mean - Values[P]) * (mean - Values[P]);

            double Lambda = F / FrameSize;
            Lambda = Math.Sqrt(Lambda);//Standard deviation
            Lambda *= 3;// 3 Sigma - all values stay in that limits
            min = (short)(mean - Lambda);
            max = (short)(mean + Lambda);
        }
        /// <summary>
        /// Asks for confirmation. Yes stops the thermal and optical sources and closes the main
        /// window; No does nothing.
        /// </summary>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to exit application?", "Exit confirmation", MessageBoxButton.YesNo);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    this.Stop();
                    mainWindow.Close();
                    break;
                case MessageBoxResult.No:
                    break;
            }
        }
        /// <summary>
        /// Only Escape is handled; it asks the same exit question as a mouse click on the window.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape) return;
            MessageBoxResult result = MessageBox.Show("Are you sure you want to exit application?", "Exit confirmation", MessageBoxButton.YesNo);
            switch (result)
            {
                case MessageBoxResult.Yes:
                    this.Stop();
                    mainWindow.Close();
                    break;
                case MessageBoxResult.No:
                    break;
            }
        }
    }
}
