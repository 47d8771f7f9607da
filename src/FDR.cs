using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Emgu.CV;
using Luxand;
using Color = System.Drawing.Color;
using Brush = System.Drawing.Brush;
using Pen = System.Drawing.Pen;
using Rectangle = System.Drawing.Rectangle;

namespace RaldeDex
{
    /// <summary>
    /// Face detection and recognition of the application (mainWindow.FDR): the templates of the
    /// open project's target sets, the recognition of a face against them, the annotation of a
    /// frame and the thermal detection model.
    /// </summary>
    public class FDR
    {
        /// <summary>
        /// The templates of the open project's target sets, filled by
        /// dbTargetManagementItemTemplate.SelectActiveTemplate for each set.
        /// </summary>
        public List<ObjectTemplate> ListTargets = new List<ObjectTemplate>();

        #region "Recognition"
        /// <summary>
        /// Matches the face's template with every target template and takes the best one that
        /// reaches the threshold: the target set's own ThresholdRecognition (percent) when it has
        /// one, else the face's config. The face is returned with the target's details; without a
        /// match it is returned as it came, RecognizedGuidTargetProfile still null.
        /// </summary>
        public ObjectFace RecognizeFace(ObjectFace _objectFace)
        {
            float threshold = (_objectFace.ObjectDataManagementItemConfig ?? new FunctionConfig().Initialize()).ThresholdRecognition;
            ObjectTemplate bestTarget = null;
            float bestSimilarity = 0;

            // A copy of the list, since a gate or thermal view may replace it while this runs.
            foreach (ObjectTemplate target in ListTargets.ToList())
            {
                if (target.Template == null) continue;

                float similarity = 0;
                if (FSDK.MatchFaces(ref _objectFace.DetectedTemplate, ref target.Template, ref similarity) != 0) continue;

                float targetThreshold = target.ThresholdRecognition > 0 ? target.ThresholdRecognition / 100f : threshold;
                if (similarity >= targetThreshold && similarity > bestSimilarity)
                {
                    bestSimilarity = similarity;
                    bestTarget = target;
                }
            }

            if (bestTarget != null)
            {
                _objectFace.RecognizedName = bestTarget.TargetName;
                _objectFace.RecognizedGuidTargetProfile = bestTarget.GuidTargetProfile;
                _objectFace.RecognizedGuidTargetSet = bestTarget.GuidTargetSet;
                _objectFace.RecognizedGuidTargetItem = bestTarget.GuidTargetItem;
                _objectFace.RecognizedGuidTargetTemplate = bestTarget.Guid;
                _objectFace.RecognizedTargetSetName = bestTarget.TargetSetName;
                _objectFace.RecognizedAge = bestTarget.TargetAge;
                _objectFace.RecognizedGender = bestTarget.TargetGender;
                _objectFace.RecognizedCountry = bestTarget.TargetCountry;
                _objectFace.RecognizedDescription = bestTarget.TargetDescription;
                _objectFace.RecognizedPriority = bestTarget.TargetPriority;
                _objectFace.RecognizedPriorityColor = bestTarget.TargetPriorityColor;
                _objectFace.RecognizedType = bestTarget.TargetType;
                _objectFace.RecognizedTemplate = bestTarget.Template;
                _objectFace.RecognizedByte = bestTarget.Image;
                _objectFace.RecognizedSimilarityDouble = bestSimilarity;
                _objectFace.RecognizedSimilarity = (int)Math.Round(bestSimilarity * 100);
                _objectFace.AlertRetention = bestTarget.AlertRetention;
                _objectFace.AlertEmail = bestTarget.AlertEmail;
                _objectFace.AlertSms = bestTarget.AlertSms;
                _objectFace.AlertApplication = bestTarget.AlertApplication;
                _objectFace.AlertRecipientsEmail = bestTarget.AlertRecipientsEmail;
                _objectFace.AlertRecipientsSms = bestTarget.AlertRecipientsSms;
            }

            return _objectFace;
        }
        #endregion

        #region "Annotation"
        /// <summary>
        /// Draws the frame's faces on a copy of its image (FrameMatImage, else FrameCImage, else
        /// FrameByteMedia) by the frame's config: the Recognized* settings for faces with a target
        /// profile, the Unknown* ones for the rest. Area draws the box, Blur hides the face, and
        /// Name, Reliability, Gender and Age make up the label under the box. The result is the
        /// frame's FrameBitmapSource, frozen, so any thread may show it.
        /// </summary>
        public ObjectFrame DrawAnnotation(ObjectFrame _objectFrame)
        {
            RaldeDexWS_IIS.ObjectDataItemConfig config = _objectFrame.ObjectDataItemConfig ?? new FunctionConfig().Initialize();

            System.Drawing.Image source;
            if (_objectFrame.FrameMatImage != null) source = _objectFrame.FrameMatImage.ToBitmap();
            else if (_objectFrame.FrameCImage != null) source = _objectFrame.FrameCImage.ToCLRImage();
            else source = new Converter().ByteArrayToDrawingImage(_objectFrame.FrameByteMedia);

            // Drawn on a 24-bit copy, since a grey or indexed image gives no Graphics.
            Bitmap canvas = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(canvas))
            {
                graphics.DrawImage(source, 0, 0, source.Width, source.Height);
                source.Dispose();

                int thickness = Math.Max(1, config.AnnotationBorderThickness);
                using (Font font = new Font(System.Drawing.FontFamily.GenericSansSerif, Math.Max(6, config.AnnotationFontSize), GraphicsUnit.Pixel))
                {
                    foreach (ObjectFace face in _objectFrame.ListFaces)
                    {
                        bool isRecognized = face.RecognizedGuidTargetProfile != null;
                        Rectangle area = FaceArea(face.DetectedPosition, canvas.Width, canvas.Height);
                        if (area.Width <= 0 || area.Height <= 0) continue;

                        if (isRecognized ? config.RecognizedBlur : config.UnknownBlur) Blur(graphics, canvas, area);

                        Color borderColor = HexToColor(isRecognized ? config.RecognizedAnnotationBorderColor : config.UnknownAnnotationBorderColor);
                        Color fontColor = HexToColor(isRecognized ? config.RecognizedAnnotationFontColor : config.UnknownAnnotationFontColor);

                        if (isRecognized ? config.RecognizedAnnotationArea : config.UnknownAnnotationArea)
                        {
                            using (Pen pen = new Pen(borderColor, thickness))
                                graphics.DrawRectangle(pen, area);
                        }

                        List<string> label = new List<string>();
                        if ((isRecognized ? config.RecognizedAnnotationName : config.UnknownAnnotationName) && !string.IsNullOrEmpty(face.RecognizedName)) label.Add(face.RecognizedName);
                        if (isRecognized && config.RecognizedAnnotationReliability) label.Add(face.RecognizedSimilarity.ToString() + "%");
                        if ((isRecognized ? config.RecognizedAnnotationGender : config.UnknownAnnotationGender) && !string.IsNullOrEmpty(face.RecognizedGender)) label.Add(face.RecognizedGender);
                        // Age "0" is the face's default: no age was estimated.
                        if ((isRecognized ? config.RecognizedAnnotationAge : config.UnknownAnnotationAge) && !string.IsNullOrEmpty(face.RecognizedAge) && face.RecognizedAge != "0") label.Add("Age " + face.RecognizedAge);
                        if (label.Count == 0) continue;

                        string text = string.Join(", ", label);
                        SizeF textSize = graphics.MeasureString(text, font);
                        // Under the box, or over it when the image ends first.
                        float y = area.Bottom + thickness;
                        if (y + textSize.Height > canvas.Height) y = Math.Max(0, area.Top - thickness - textSize.Height);
                        using (Brush background = new SolidBrush(borderColor))
                            graphics.FillRectangle(background, area.Left, y, textSize.Width, textSize.Height);
                        using (Brush foreground = new SolidBrush(fontColor))
                            graphics.DrawString(text, font, foreground, area.Left, y);
                    }
                }
            }

            _objectFrame.FrameBitmapSource = ToBitmapSource(canvas);
            canvas.Dispose();
            return _objectFrame;
        }

        /// <summary>
        /// The box the application draws and cuts for a face: 1.4 face widths wide and 1.6 high
        /// around the centre, inside the image.
        /// </summary>
        internal static Rectangle FaceArea(FSDK.TFacePosition _position, int _width, int _height)
        {
            int xMin = (int)(_position.xc - Math.Round(_position.w * 0.7));
            int yMin = (int)(_position.yc - Math.Round(_position.w * 0.8));
            int xMax = (int)(_position.xc + Math.Round(_position.w * 0.7));
            int yMax = (int)(_position.yc + Math.Round(_position.w * 0.8));
            return Rectangle.Intersect(Rectangle.FromLTRB(xMin, yMin, xMax, yMax), new Rectangle(0, 0, _width, _height));
        }

        /// <summary>
        /// Pixelates the area: it is shrunk to a tenth and drawn back without smoothing.
        /// </summary>
        private void Blur(Graphics _graphics, Bitmap _canvas, Rectangle _area)
        {
            using (Bitmap small = new Bitmap(Math.Max(1, _area.Width / 10), Math.Max(1, _area.Height / 10)))
            {
                using (Graphics smallGraphics = Graphics.FromImage(small))
                {
                    smallGraphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    smallGraphics.DrawImage(_canvas, new Rectangle(0, 0, small.Width, small.Height), _area, GraphicsUnit.Pixel);
                }
                _graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                _graphics.PixelOffsetMode = PixelOffsetMode.Half;
                _graphics.DrawImage(small, _area, new Rectangle(0, 0, small.Width, small.Height), GraphicsUnit.Pixel);
                _graphics.InterpolationMode = InterpolationMode.Default;
                _graphics.PixelOffsetMode = PixelOffsetMode.Default;
            }
        }

        /// <summary>
        /// The config's colours are WPF colour strings ("#FFF", "#5CE500", a name); white when
        /// unreadable.
        /// </summary>
        private Color HexToColor(string _hex)
        {
            try
            {
                System.Windows.Media.Color color = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(_hex);
                return Color.FromArgb(color.A, color.R, color.G, color.B);
            }
            catch
            {
                return Color.White;
            }
        }

        private BitmapSource ToBitmapSource(Bitmap _bitmap)
        {
            BitmapData data = _bitmap.LockBits(new Rectangle(0, 0, _bitmap.Width, _bitmap.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            try
            {
                BitmapSource bitmapSource = BitmapSource.Create(data.Width, data.Height, 96, 96, PixelFormats.Bgr24, null, data.Scan0, data.Stride * data.Height, data.Stride);
                bitmapSource.Freeze();
                return bitmapSource;
            }
            finally
            {
                _bitmap.UnlockBits(data);
            }
        }
        #endregion

        #region "Quality"
        /// <summary>
        /// Rates how usable a face image is, from -5 to 5: 0 is good, the size is the loss, and
        /// it is negative when the loss is a too dark image. The loss is the larger of the exposure
        /// (mean grey level away from 128, 128 levels = 5) and the blur (a mean grey step of 10
        /// or more between neighbours at 64 x 64 is sharp, 0 is 5).
        /// </summary>
        public int ImageQuality(System.Drawing.Image _image)
        {
            if (_image == null) return 5;

            const int size = 64;
            double[,] grey = new double[size, size];
            double sum = 0;
            double steps = 0;
            using (Bitmap sample = new Bitmap(_image, size, size))
            {
                for (int y = 0; y < size; y++)
                {
                    for (int x = 0; x < size; x++)
                    {
                        Color color = sample.GetPixel(x, y);
                        grey[x, y] = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
                        sum += grey[x, y];
                        if (x > 0) steps += Math.Abs(grey[x, y] - grey[x - 1, y]);
                        if (y > 0) steps += Math.Abs(grey[x, y] - grey[x, y - 1]);
                    }
                }
            }

            double exposure = (sum / (size * size) - 128) / 128 * 5;
            double blur = Math.Max(0, 5 - steps / (2 * size * (size - 1)) / 2);
            int loss = (int)Math.Round(Math.Min(5, Math.Max(Math.Abs(exposure), blur)));
            return exposure < 0 && -exposure >= blur ? -loss : loss;
        }
        #endregion

        #region "Thermal"
        /// <summary>
        /// Switches face detection to the thermal model: the thermal view counts the faces it
        /// still finds as faces with a mask.
        /// </summary>
        public void InitThermal()
        {
            FSDK.SetParameter("FaceDetectionModel", "thermal.bin");
            FSDK.SetParameter("TrimFacesWithUncertainFacialFeatures", "false");
        }

        /// <summary>
        /// Switches face detection back to the default model.
        /// </summary>
        public void DisposeThermal()
        {
            FSDK.SetParameter("FaceDetectionModel", "default");
            FSDK.SetParameter("TrimFacesWithUncertainFacialFeatures", "true");
        }
        #endregion
    }
}
