/*
 * Runs face biometrics on one list item's detected-face image and shows the results in a
 * modal-looking window over a blurred main window. The constructor rejects faces smaller than 20
 * pixels on either side; otherwise it hooks up Escape and calls the private Show, which hides
 * Window.Show. Show converts the image for the Luxand SDK, takes the first detected face, and
 * optionally marks its feature points. It then reads gender, age, smile and open-eye confidences
 * into labels and shows the image. The annotation toggle re-runs Show. The download button saves
 * the untouched face image as a JPEG in a chosen folder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Luxand;
using Telerik.Windows.Controls;
using System.IO;
using MySql.Data.MySqlClient;
using MimeKit;
using MailKit.Net.Smtp;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Drawing;
namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for DF_Bio.xaml
    /// </summary>
    public partial class DF_Bio : Window
    {
        /// <summary>
        /// Item whose DetectedFace1 is analysed and exported; it may be null, in which case Show
        /// does nothing.
        /// </summary>
        ListViewItem selectedListViewItem;
        /// <summary>
        /// Main window, blurred while this window is open and also used for its CONVERT image
        /// converters.
        /// </summary>
        MainWindow mainWindow;

        public DF_Bio(ListViewItem _selectedListViewItem)
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            selectedListViewItem = _selectedListViewItem;
            InitializeComponent();
            // A null item skips this check and reaches Show, which returns at once. Otherwise
            // either side under 20 pixels is rejected, so an 18 x 40 face gets only the error and
            // no Escape handler.
            if (selectedListViewItem != null && (selectedListViewItem.DetectedFace1.Width < 20 || selectedListViewItem.DetectedFace1.Height < 20))
            {
                System.Windows.MessageBox.Show("Image is to small for biometric sampling", "Error");
            }
            else
            {
                this.PreviewKeyDown += HandleEsc;
                // Calls the private Show declared below, not Window.Show, so this runs the
                // analysis and fills the controls.
                Show();
            }
        }
        
        private void Show()
        {
            if (selectedListViewItem == null) return;

            System.Drawing.Image drawingImage = mainWindow.CONVERT.BitmapSourceToDrawingImage(selectedListViewItem.DetectedFace1);

            FSDK.CImage faceImage = new FSDK.CImage(drawingImage);
            FSDK.TFacePosition[] facePositions = faceImage.DetectMultipleFaces();

            // Drawing happens on a separate CLR image from the SDK, so each run of Show starts
            // from the unmarked face. Turning annotation off and re-running therefore removes the
            // marks.
            System.Drawing.Image image = faceImage.ToCLRImage();
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image);

            if (facePositions.Length == 0)
            {
                System.Windows.MessageBox.Show("Biometric details are not available", "Biometrics");
            }
            else
            {
                // Only the first detected face is measured, even when several are found.
                FSDK.TFacePosition facePosition = facePositions[0];
                FSDK.TPoint[] facialFeatures = faceImage.DetectFacialFeaturesInRegion(ref facePosition);
                int imageHandle = faceImage.ImageHandle;
                if (annotation.IsChecked == true)
                {
                    int pointsCounter = 0;
                    // The prefix increment makes the first two feature points blue and every later
                    // point light green; each is marked with a 3 x 3 ellipse.
                    foreach (FSDK.TPoint featurePoint in facialFeatures)
                        graphics.DrawEllipse((++pointsCounter > 2) ? Pens.LightGreen : Pens.Blue, featurePoint.x, featurePoint.y, 3, 3);
                    graphics.Flush();
                }

                //--GENDER

                float maleConfidence = 0.0f;
                float femaleConfidence = 0.0f;

                string genderValues;

                // The SDK fills genderValues with a text result, and GetValueConfidence pulls each
                // named confidence out of it.
                FSDK.DetectFacialAttributeUsingFeatures(imageHandle, ref facialFeatures, "Gender", out genderValues, 1024);
                FSDK.GetValueConfidence(genderValues, "Male", ref maleConfidence);
                FSDK.GetValueConfidence(genderValues, "Female", ref femaleConfidence);

                // The larger confidence wins and a tie reports Female. For male 0.736 and female
                // 0.264 the label reads "Male, 73%", because the cast truncates 73.6.
                lbl_bioGender.Content = (((maleConfidence > femaleConfidence) ? "Male" : "Female") + ", " + (int)((maleConfidence > femaleConfidence) ? maleConfidence * 100 : femaleConfidence * 100) + "%");

                //--AGE
                float age = 0.0f;
                string age_value;
                FSDK.DetectFacialAttributeUsingFeatures(imageHandle, ref facialFeatures, "Age", out age_value, 1024);
                FSDK.GetValueConfidence(age_value, "Age", ref age);

                // The cast truncates the age, so 34.8 shows as 34.
                lbl_bioAge.Content = (int)age;

                //--EXPRESSION SMILE

                float SmileConfidence = 0.0f;
                string expression;
                FSDK.DetectFacialAttributeUsingFeatures(imageHandle, ref facialFeatures, "Expression", out expression, 1024);
                FSDK.GetValueConfidence(expression, "Smile", ref SmileConfidence);
                lbl_bioSmile.Content = (int)(SmileConfidence * 100) + "%";

                //--EXPRESSION OPEN EYE

                float EyesOpenConfidence = 0.0f;
                // Runs the Expression detection a second time and reads EyesOpen from that new
                // result string.
                FSDK.DetectFacialAttributeUsingFeatures(imageHandle, ref facialFeatures, "Expression", out expression, 1024);
                FSDK.GetValueConfidence(expression, "EyesOpen", ref EyesOpenConfidence);
                lbl_bioEye.Content = (int)(EyesOpenConfidence * 100) + "%";
            }

            // Dimensions and preview are set whether or not a face was found.
            lbl_dimension.Content = faceImage.Width.ToString() + " x " + faceImage.Height.ToString();

            previewImage.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(image);
        }

        /// <summary>
        /// Saves the original DetectedFace1 (no annotations) as a quality-100 JPEG named from the
        /// item's title after PrepareFileName; an existing file is only replaced after a Yes.
        /// </summary>
        private void RadRibbonButton_Click_Download(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog _dialog = new System.Windows.Forms.FolderBrowserDialog
            {

            };
            var results = _dialog.ShowDialog();

            if (results == System.Windows.Forms.DialogResult.OK)
            {
                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(selectedListViewItem.DetectedFace1));
                encoder.QualityLevel = 100;
                string fileName = _dialog.SelectedPath + @"\" + new FunctionExport().PrepareFileName(selectedListViewItem.Title1) + ".jpg";
                if (File.Exists(fileName))
                {
                    MessageBoxResult result = System.Windows.MessageBox.Show("The destination already has a file named \"" +
                        new FunctionExport().PrepareFileName(selectedListViewItem.Title1) + ".jpg\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        // File.Create truncates the existing file, so the new JPEG fully replaces
                        // the old one.
                        using (FileStream destination = File.Create(fileName))
                        {
                            encoder.Save(destination);
                        }
                        System.Windows.MessageBox.Show("Image \"" + new FunctionExport().PrepareFileName(selectedListViewItem.Title1) + ".jpg\" downloaded to " + _dialog.SelectedPath, "Download Info");

                    }
                }
                else
                {
                    // The file does not exist on this branch, so OpenWrite creates it.
                    using (FileStream destination = File.OpenWrite(fileName))
                    {
                        encoder.Save(destination);
                    }
                    System.Windows.MessageBox.Show("Image \"" + new FunctionExport().PrepareFileName(selectedListViewItem.Title1) + ".jpg\" downloaded to " + _dialog.SelectedPath, "Download Info");

                }
            }
        }

        //------------------------BACK BUTTON----------------------------------
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //------------------------------------------ANNOTATION BUTTON------------------------------
        private void AnnotationSquare_Click(object sender, RoutedEventArgs e)
        {
            // Re-runs the whole analysis so the preview matches the new state of the annotation
            // checkbox.
            Show();
        }



        //-------------------------BLURRED BACKGROUND--------------------------
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removes the blur the constructor put on the main window.
            mainWindow.Effect = null;
        }
        //---------------------------------------------------------------------

        //------------------------ESCAPE BUTTON HANDLE-------------------------
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        //---------------------------------------------------------------------
    }
}
