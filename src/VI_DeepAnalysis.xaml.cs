using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Emgu.CV;
using Luxand;

namespace RaldeDex
{
    /// <summary>
    /// Deep analysis of an image: the image is cut into overlapping segments and each segment is
    /// fed to the image view's FML on its own, so faces too small to be found in the whole image
    /// are found in the larger segment. VI_Image merges the faces into its frame when this closes.
    /// </summary>
    public partial class VI_DeepAnalysis : Window
    {
        MainWindow mainWindow;
        ObjectFrame SelectedObjectFrame;
        FML FML;
        bool IsRunning = false;

        public VI_DeepAnalysis(ObjectFrame _selectedObjectFrame)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            SelectedObjectFrame = _selectedObjectFrame;
            // The faces found go into the FML of the image view that opened this window.
            FML = mainWindow.vi_list.DictionaryImage[SelectedObjectFrame.Guid].FML;
            InitializeComponent();
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
            imgPreview.Source = SelectedObjectFrame.FrameBitmapSource;
        }

        /// <summary>
        /// With n segments a side, each segment is a 1/n part of the image widened by a fifth of a
        /// segment on every inner border, so a face on a border lies whole in one segment. Each
        /// face found keeps its segment's top-left corner (segmentXStart, segmentYStart).
        /// </summary>
        private void RadRibbonButton_Click_Start(object sender, RoutedEventArgs e)
        {
            int segments = cbSegments.SelectedIndex + 2;
            Mat image = SelectedObjectFrame.FrameMatImage ?? mainWindow.CONVERT.ByteToMat(SelectedObjectFrame.FrameByteMedia);
            IsRunning = true;
            btnStart.IsEnabled = false;
            busy.IsIndeterminate = true;
            busy.IsBusy = true;
            Task.Run(() =>
            {
                try
                {
                    List<ObjectFace> listFaces = new List<ObjectFace>();
                    int width = image.Width / segments;
                    int height = image.Height / segments;
                    for (int row = 0; row < segments; row++)
                    {
                        for (int column = 0; column < segments; column++)
                        {
                            int x = Math.Max(0, column * width - width / 5);
                            int y = Math.Max(0, row * height - height / 5);
                            System.Drawing.Rectangle segmentArea = new System.Drawing.Rectangle(x, y,
                                Math.Min(image.Width, (column + 1) * width + width / 5) - x, Math.Min(image.Height, (row + 1) * height + height / 5) - y);

                            ObjectFrame segment = SelectedObjectFrame.Clone();
                            segment.ListFaces = new List<ObjectFace>();
                            segment.FrameMatImage = new Mat(image, segmentArea);
                            segment.FrameDrawingImage = segment.FrameMatImage.ToBitmap();
                            segment.FrameCImage = new FSDK.CImage(segment.FrameDrawingImage);
                            segment.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(segment.FrameDrawingImage);
                            segment.FrameTimestamp = SelectedObjectFrame.FileName;
                            segment.segmentXStart = x;
                            segment.segmentYStart = y;
                            FML.FeedFrame(segment);

                            foreach (ObjectFace face in segment.ListFaces)
                            {
                                face.segmentXStart = x;
                                face.segmentYStart = y;
                                listFaces.Add(face);
                            }
                        }
                    }
                    this.Dispatcher.Invoke(() => ShowFaces(image, listFaces));
                }
                catch (Exception ex)
                {
                    this.Dispatcher.Invoke(() => MessageBox.Show(ex.Message, "Error"));
                }
                this.Dispatcher.Invoke(() =>
                {
                    busy.IsBusy = false;
                    btnStart.IsEnabled = true;
                    IsRunning = false;
                });
            });
        }

        /// <summary>
        /// Draws every face found on a copy of the whole image and lists them with their
        /// attributes. The drawn faces are copies moved to whole-image coordinates, because VI_Image
        /// moves the faces themselves when it merges them.
        /// </summary>
        private void ShowFaces(Mat _image, List<ObjectFace> _listFaces)
        {
            ObjectFrame annotatedFrame = SelectedObjectFrame.Clone();
            annotatedFrame.ListFaces = new List<ObjectFace>();
            ObservableCollection<ListViewItem> listItems = new ObservableCollection<ListViewItem>();
            foreach (ObjectFace face in _listFaces)
            {
                ObjectFace shiftedFace = face.Clone();
                shiftedFace.DetectedPosition.xc = shiftedFace.DetectedPosition.xc + face.segmentXStart;
                shiftedFace.DetectedPosition.yc = shiftedFace.DetectedPosition.yc + face.segmentYStart;
                annotatedFrame.ListFaces.Add(shiftedFace);

                listItems.Add(new ListViewItem
                {
                    Title1 = face.RecognizedName,
                    // Only recognised faces have a similarity to a target.
                    Probability1 = face.RecognizedGuidTargetProfile != null ? face.RecognizedSimilarity.ToString() + "%" : "",
                    Age1 = face.RecognizedAge,
                    Gender1 = face.RecognizedGender,
                    Description = face.segmentXStart.ToString() + ", " + face.segmentYStart.ToString(),
                    DetectedFace1 = face.DetectedDrawingImage != null ? mainWindow.CONVERT.DrawingImageToBitmapSource(face.DetectedDrawingImage) : null,
                    ObjectFace1 = face
                });
            }
            annotatedFrame.FrameMatImage = _image.Clone();
            annotatedFrame = mainWindow.FDR.DrawAnnotation(annotatedFrame);
            imgPreview.Source = annotatedFrame.FrameBitmapSource;
            radGridView.ItemsSource = listItems;
            lblStatus.Content = "Faces found: " + listItems.Count.ToString();
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The window stays open while segments are still being fed, so VI_Image does not merge a
        /// half-finished analysis.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (IsRunning)
            {
                e.Cancel = true;
                return;
            }
            mainWindow.Effect = null;
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
