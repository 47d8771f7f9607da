using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Luxand;

namespace RaldeDex
{
    /// <summary>
    /// Enrolment of files into the media and target sets: the frame gets its hash, thumbnail,
    /// size and EXIF, the faces FaceSDK finds in it with their templates, and is stored through
    /// the Db classes of the current connection.
    /// </summary>
    public class FunctionEnroll
    {
        MainWindow mainWindow;

        public FunctionEnroll(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        #region "Media"
        /// <summary>
        /// Stores the image in FrameByteMedia as a new file of the media set GuidParent, with a
        /// template row for each face. _paramCalculateAgeGender 1 estimates age and gender,
        /// _paramExpectedFaces above 0 keeps that many of the largest faces, and
        /// _paramRotationCheck 1 turns an image without faces until faces are found.
        /// </summary>
        public ObjectFrame EnrollImage(ObjectFrame output, int _paramCalculateAgeGender = 0, int _paramExpectedFaces = 0, int _paramRotationCheck = 0)
        {
            // Always a new file, also when the frame is a copy of a stored one.
            output.Guid = Guid.NewGuid().ToString();
            output.FileType = "1";
            output.IsImage = "1";
            output.IsVideo = "0";
            output.IsStream = "0";
            PrepareImage(output);

            output = ProcessImage(output, true, _paramCalculateAgeGender, _paramExpectedFaces, _paramRotationCheck);

            DescribeImage(output);
            output.IsProcessed = "False";
            mainWindow.dbLocal.dbDataManagementItem.Insert(output);
            output.ProcessStatus = "Imported";
            return output;
        }

        /// <summary>
        /// Stores the video in FrameByteMedia as a new file of the media set GuidParent, with its
        /// duration and poster thumbnail. Its faces are left to the analysis and revalidation, so
        /// it is stored as not processed. FrameCImage holds the poster, null when no frame could be
        /// read.
        /// </summary>
        public ObjectFrame EnrollVideo(ObjectFrame output)
        {
            output.Guid = Guid.NewGuid().ToString();
            output.FileType = "2";
            output.IsImage = "0";
            output.IsVideo = "1";
            output.IsStream = "0";
            output.ListFaces = new List<ObjectFace>();
            output.ListFaceCount = 0;
            output.IsFaceDetected = "0";

            DescribeVideo(output);
            output.IsProcessed = "False";
            mainWindow.dbLocal.dbDataManagementItem.Insert(output);
            output.ProcessStatus = "Imported";
            return output;
        }

        /// <summary>
        /// Finds the faces of the frame's image (FrameCImage, else FrameDrawingImage,
        /// FrameMatImage or FrameByteMedia) with the frame's config: each face in ListFaces with
        /// its position, template, cut-out image (DetectedDrawingImage and DetectedByte) and
        /// timestamp. _insertTemplates stores them as template rows of the media file Guid.
        /// _paramCalculateAgeGender, _paramExpectedFaces and _paramRotationCheck as in
        /// EnrollImage; a turned image replaces the frame's image and FrameByteMedia.
        /// </summary>
        public ObjectFrame ProcessImage(ObjectFrame _objectFrame, bool _insertTemplates, int _paramCalculateAgeGender, int _paramExpectedFaces, int _paramRotationCheck)
        {
            RaldeDexWS_IIS.ObjectDataItemConfig config = _objectFrame.ObjectDataItemConfig ?? new FunctionConfig().Initialize();

            if (_objectFrame.FrameCImage == null)
            {
                if (_objectFrame.FrameDrawingImage != null)
                {
                    _objectFrame.FrameCImage = new FSDK.CImage(_objectFrame.FrameDrawingImage);
                }
                else
                {
                    using (System.Drawing.Image image = _objectFrame.FrameMatImage != null ? _objectFrame.FrameMatImage.ToBitmap() : mainWindow.CONVERT.ByteArrayToDrawingImage(_objectFrame.FrameByteMedia))
                        _objectFrame.FrameCImage = new FSDK.CImage(image);
                }
            }

            FSDK.SetFaceDetectionThreshold(config.ThresholdDetection);
            FSDK.SetFaceDetectionParameters(config.ThresholdFaceRotation, true, config.ThresholdResolution);
            FSDK.TFacePosition[] facePositions = _objectFrame.FrameCImage.DetectMultipleFaces();

            if (facePositions.Length == 0 && _paramRotationCheck == 1)
            {
                // Turned by 90 degrees at a time; the first turn with faces is kept.
                System.Drawing.Image rotated = _objectFrame.FrameCImage.ToCLRImage();
                for (int turn = 1; turn <= 3 && facePositions.Length == 0; turn++)
                {
                    rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    FSDK.CImage rotatedCImage = new FSDK.CImage(rotated);
                    facePositions = rotatedCImage.DetectMultipleFaces();
                    if (facePositions.Length > 0)
                    {
                        _objectFrame.FrameCImage.Dispose();
                        _objectFrame.FrameCImage = rotatedCImage;
                        _objectFrame.FrameDrawingImage = rotated;
                        _objectFrame.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(rotated);
                    }
                    else
                    {
                        rotatedCImage.Dispose();
                    }
                }
            }

            if (_paramExpectedFaces > 0)
            {
                facePositions = facePositions.OrderByDescending(position => position.w).Take(_paramExpectedFaces).ToArray();
            }

            List<ObjectFace> listFaces = new List<ObjectFace>();
            using (System.Drawing.Image image = _objectFrame.FrameCImage.ToCLRImage())
            {
                for (int i = 0; i < facePositions.Length; i++)
                {
                    FSDK.TFacePosition facePosition = facePositions[i];
                    Rectangle area = FDR.FaceArea(facePosition, image.Width, image.Height);
                    if (area.Width <= 0 || area.Height <= 0) continue;

                    ObjectFace face = new ObjectFace();
                    face.Guid = Guid.NewGuid().ToString();
                    face.ObjectDataManagementItemConfig = config;
                    face.DetectedId = i;
                    face.DetectedPosition = facePosition;
                    face.DetectedTimestamp = _objectFrame.FrameTimestamp ?? _objectFrame.FileNameFull;
                    face.DetectedTimeframe = _objectFrame.FrameTimeframe;
                    face.DetectedTemplate = _objectFrame.FrameCImage.GetFaceTemplateInRegion(ref facePosition);

                    Bitmap cutOut = new Bitmap(area.Width, area.Height);
                    using (Graphics graphics = Graphics.FromImage(cutOut))
                        graphics.DrawImage(image, new Rectangle(0, 0, area.Width, area.Height), area, GraphicsUnit.Pixel);
                    face.DetectedDrawingImage = cutOut;
                    face.DetectedByte = mainWindow.CONVERT.DrawingImageToByteArray(cutOut);

                    if (_paramCalculateAgeGender == 1) CalculateAgeGender(_objectFrame.FrameCImage, face);

                    listFaces.Add(face);
                }
            }

            _objectFrame.ListFaces = listFaces;
            _objectFrame.ListFaceCount = listFaces.Count;
            _objectFrame.IsFaceDetected = listFaces.Count > 0 ? "1" : "0";

            if (_insertTemplates)
            {
                foreach (ObjectFace face in listFaces)
                {
                    mainWindow.dbLocal.dbDataManagementItemTemplate.Insert(new RaldeDexWS_IIS.ObjectDataTemplate()
                    {
                        GuidDataTemplate = face.Guid,
                        GuidDataItem = _objectFrame.Guid,
                        GuidDataSet = _objectFrame.GuidParent,
                        UserCreatedGuid = _objectFrame.UserCreatedGuid,
                        UserCreatedUsername = _objectFrame.UserCreatedUsername,
                        Name = _objectFrame.FileNameFull,
                        DateCreated = Now(),
                        Template = face.DetectedTemplate,
                        Image = face.DetectedByte,
                        Age = face.RecognizedAge,
                        Gender = face.RecognizedGender,
                        xc = face.DetectedPosition.xc.ToString(),
                        yc = face.DetectedPosition.yc.ToString(),
                        w = face.DetectedPosition.w.ToString()
                    });
                }
            }

            return _objectFrame;
        }
        #endregion

        #region "Target"
        /// <summary>
        /// Stores the image in FrameByteMedia as a new item of the target GuidTargetProfile (set
        /// GuidTargetSet) with its faces as the target's templates, age and gender estimated.
        /// _paramExpectedFaces as in EnrollImage. IsCheckRotate turns an image without faces;
        /// IsCheckQuality leaves out the faces that FDR.ImageQuality rates unusable (5).
        /// </summary>
        public ObjectFrame EnrollTargetImage(ObjectFrame _objectFrame, int _paramExpectedFaces = 0)
        {
            _objectFrame.GuidTargetItem = Guid.NewGuid().ToString();
            _objectFrame.FileType = "1";
            PrepareImage(_objectFrame);

            _objectFrame = ProcessImage(_objectFrame, false, 1, _paramExpectedFaces, _objectFrame.IsCheckRotate ? 1 : 0);
            if (_objectFrame.IsCheckQuality)
            {
                _objectFrame.ListFaces = _objectFrame.ListFaces.Where(face => Math.Abs(mainWindow.FDR.ImageQuality(face.DetectedDrawingImage)) < 5).ToList();
                _objectFrame.ListFaceCount = _objectFrame.ListFaces.Count;
            }

            DescribeImage(_objectFrame);
            mainWindow.dbLocal.dbTargetManagementItem.InsertRow(ToTargetItem(_objectFrame));
            mainWindow.dbLocal.dbTargetManagementItemTemplate.Insert(_objectFrame);
            _objectFrame.ProcessStatus = "Imported";
            return _objectFrame;
        }

        /// <summary>
        /// Stores the video in FrameByteMedia as a new item of the target GuidTargetProfile. Its
        /// faces come from ProcessTargetVideo.
        /// </summary>
        public ObjectFrame EnrollTargetVideo(ObjectFrame _objectFrame)
        {
            _objectFrame.GuidTargetItem = Guid.NewGuid().ToString();
            _objectFrame.FileType = "2";
            _objectFrame.ListFaces = new List<ObjectFace>();

            DescribeVideo(_objectFrame);
            mainWindow.dbLocal.dbTargetManagementItem.InsertRow(ToTargetItem(_objectFrame));
            _objectFrame.ProcessStatus = "Processing";
            return _objectFrame;
        }

        /// <summary>
        /// Finds the faces of the video at FilePathMedia, sampled as the analysis samples
        /// (ThresholdFrequency n: n+1 frames a second), with age and gender. A face is kept when
        /// it is not a near copy (ThresholdTraining) of one already kept, so a person standing
        /// still gives one template and a turning one several. The caller stores ListFaces.
        /// </summary>
        public ObjectFrame ProcessTargetVideo(ObjectFrame _objectFrame)
        {
            RaldeDexWS_IIS.ObjectDataItemConfig config = _objectFrame.ObjectDataItemConfig ?? new FunctionConfig().Initialize();
            _objectFrame.ListFaces = new List<ObjectFace>();
            _objectFrame.ListFaceCount = 0;
            _objectFrame.ProcessStatus = "Processing";

            VideoCapture video = new VideoCapture(_objectFrame.FilePathMedia, VideoCapture.API.Any);
            if (video.IsOpened)
            {
                double frameRate = video.GetCaptureProperty(CapProp.Fps);
                double captureFrames = video.GetCaptureProperty(CapProp.FrameCount);
                int step = 1;
                if (config.ThresholdFrequency >= 0 && config.ThresholdFrequency <= 5) step = Math.Max(1, Convert.ToInt32(frameRate / (config.ThresholdFrequency + 1)));

                for (int i = 0; i < captureFrames; i = i + step)
                {
                    video.SetCaptureProperty(CapProp.PosFrames, i);
                    Mat playingImg = video.QueryFrame();
                    if (playingImg == null) continue;

                    int frametime = frameRate > 0 ? Convert.ToInt32(Math.Ceiling(i / frameRate)) : 0;
                    ObjectFrame frame = new ObjectFrame();
                    frame.ObjectDataItemConfig = config;
                    frame.FrameMatImage = playingImg;
                    frame.FrameTimeframe = i;
                    frame.FrameTimestamp = (_objectFrame.FileNameFull ?? _objectFrame.FileName) + " " + (frametime / 3600).ToString("D2") + ":" + (frametime / 60 % 60).ToString("D2") + ":" + (frametime % 60).ToString("D2");
                    frame = ProcessImage(frame, false, 1, 0, 0);

                    foreach (ObjectFace face in frame.ListFaces)
                    {
                        bool isKept = _objectFrame.ListFaces.Any(kept =>
                        {
                            float similarity = 0;
                            return FSDK.MatchFaces(ref face.DetectedTemplate, ref kept.DetectedTemplate, ref similarity) == 0 && similarity >= config.ThresholdTraining;
                        });
                        if (!isKept) _objectFrame.ListFaces.Add(face);
                    }

                    frame.FrameCImage.Dispose();
                    playingImg.Dispose();
                    _objectFrame.ListFaceCount = _objectFrame.ListFaces.Count;
                }
            }
            video.Dispose();

            _objectFrame.IsFaceDetected = _objectFrame.ListFaces.Count > 0 ? "1" : "0";
            _objectFrame.ProcessStatus = "Processed";
            return _objectFrame;
        }
        #endregion

        #region "Preparation"
        /// <summary>
        /// New images from FrameByteMedia and no faces yet: a copied frame's images and faces
        /// belong to the frame it was copied from. The current user enrols the file.
        /// </summary>
        private void PrepareImage(ObjectFrame _objectFrame)
        {
            _objectFrame.ListFaces = new List<ObjectFace>();
            _objectFrame.FrameMatImage = null;
            _objectFrame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(_objectFrame.FrameByteMedia);
            _objectFrame.FrameCImage = new FSDK.CImage(_objectFrame.FrameDrawingImage);
            _objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
            _objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
        }

        /// <summary>
        /// EXIF (when FilePathMedia is a file), dates, size, thumbnail and hash of an image.
        /// </summary>
        private void DescribeImage(ObjectFrame _objectFrame)
        {
            if (File.Exists(_objectFrame.FilePathMedia)) new FunctionMetadata().ExtractExif(_objectFrame);
            Dates(_objectFrame);

            _objectFrame.FrameWidth = _objectFrame.FrameDrawingImage.Width;
            _objectFrame.FrameHeight = _objectFrame.FrameDrawingImage.Height;
            _objectFrame.FileSize = _objectFrame.FrameByteMedia.Length.ToString();

            _objectFrame.FrameDrawingImageThumbnail = new FunctionImage().CreateThumbnailFromImage(_objectFrame.FrameDrawingImage);
            _objectFrame.FrameByteThumbnail = mainWindow.CONVERT.DrawingImageToByteArray(_objectFrame.FrameDrawingImageThumbnail);
            new FunctionMD5().GenerateHash(_objectFrame);
        }

        /// <summary>
        /// Duration, poster thumbnail, EXIF, dates, size and hash of a video. A video that is not
        /// a file yet is read from a copy in LocalDatabase/Temp. Without a readable frame there is
        /// no thumbnail, and the hash is the media's.
        /// </summary>
        private void DescribeVideo(ObjectFrame _objectFrame)
        {
            _objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
            _objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;

            string temporaryPath = null;
            if (!File.Exists(_objectFrame.FilePathMedia) && _objectFrame.FrameByteMedia != null)
            {
                temporaryPath = "LocalDatabase/Temp/" + Guid.NewGuid().ToString() + _objectFrame.FileExtension;
                File.WriteAllBytes(temporaryPath, _objectFrame.FrameByteMedia);
                _objectFrame.FilePathMedia = temporaryPath;
            }

            new FunctionMetadata().ExtractVideoMetadata(_objectFrame);
            if (File.Exists(_objectFrame.FilePathMedia)) new FunctionMetadata().ExtractExif(_objectFrame);
            Dates(_objectFrame);
            if (_objectFrame.FrameByteMedia != null) _objectFrame.FileSize = _objectFrame.FrameByteMedia.Length.ToString();

            if (_objectFrame.FrameByteThumbnail != null)
            {
                _objectFrame.FrameDrawingImageThumbnail = mainWindow.CONVERT.ByteArrayToDrawingImage(_objectFrame.FrameByteThumbnail);
                _objectFrame.FrameDrawingImage = _objectFrame.FrameDrawingImageThumbnail;
                _objectFrame.FrameCImage = new FSDK.CImage(_objectFrame.FrameDrawingImage);
                new FunctionMD5().GenerateHash(_objectFrame);
            }
            else
            {
                _objectFrame.FileHash = new FunctionMD5().GenerateHashFromByte(_objectFrame.FrameByteMedia);
            }

            if (temporaryPath != null)
            {
                File.Delete(temporaryPath);
                _objectFrame.FilePathMedia = null;
            }
        }

        /// <summary>
        /// A file without an import date is imported now; one without a creation date (no EXIF
        /// date) was created when it was imported.
        /// </summary>
        private void Dates(ObjectFrame _objectFrame)
        {
            if (string.IsNullOrEmpty(_objectFrame.FileDateImported)) _objectFrame.FileDateImported = Now();
            if (string.IsNullOrEmpty(_objectFrame.FileDateCreated)) _objectFrame.FileDateCreated = _objectFrame.FileDateImported;
        }

        /// <summary>
        /// Estimates the face's gender ("Male"/"Female") and age from its facial features; values
        /// the engine does not give stay as they were.
        /// </summary>
        private void CalculateAgeGender(FSDK.CImage _image, ObjectFace _objectFace)
        {
            FSDK.TFacePosition facePosition = _objectFace.DetectedPosition;
            FSDK.TPoint[] facialFeatures = _image.DetectFacialFeaturesInRegion(ref facePosition);
            _objectFace.DetectedFeatures = facialFeatures;

            string values;
            float maleConfidence = 0, femaleConfidence = 0, age = 0;
            if (FSDK.DetectFacialAttributeUsingFeatures(_image.ImageHandle, ref facialFeatures, "Gender", out values, 1024) == 0)
            {
                FSDK.GetValueConfidence(values, "Male", ref maleConfidence);
                FSDK.GetValueConfidence(values, "Female", ref femaleConfidence);
                _objectFace.RecognizedGender = maleConfidence > femaleConfidence ? "Male" : "Female";
            }
            if (FSDK.DetectFacialAttributeUsingFeatures(_image.ImageHandle, ref facialFeatures, "Age", out values, 1024) == 0)
            {
                FSDK.GetValueConfidence(values, "Age", ref age);
                _objectFace.RecognizedAge = ((int)age).ToString();
            }
        }

        /// <summary>
        /// The target item row of the frame: the properties the two share by name and type.
        /// </summary>
        private RaldeDexWS_IIS.ObjectTargetItem ToTargetItem(ObjectFrame _objectFrame)
        {
            RaldeDexWS_IIS.ObjectTargetItem item = new RaldeDexWS_IIS.ObjectTargetItem();
            foreach (PropertyInfo property in typeof(RaldeDexWS_IIS.ObjectTargetItem).GetProperties().Where(property => property.CanWrite))
            {
                PropertyInfo source = typeof(ObjectFrame).GetProperty(property.Name);
                if (source != null && source.PropertyType == property.PropertyType) property.SetValue(item, source.GetValue(_objectFrame));
            }
            item.Is_exif_location_found = _objectFrame.IsExifLocationFound;
            return item;
        }

        /// <summary>
        /// Seconds since 1970 as text, the dates' form in the database.
        /// </summary>
        private string Now()
        {
            return ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }
        #endregion
    }
}
