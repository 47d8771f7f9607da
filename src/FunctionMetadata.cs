/*
 * Fills a frame object or a web-service item with metadata read from the media file at
 * FilePathMedia. ExtractExif clears the EXIF fields, reads all metadata directories with
 * MetadataExtractor and stores the original capture time as epoch seconds. It also keeps a text
 * dump of every tag and picks out make, model, serial, author and GPS position.
 * ExtractVideoMetadata opens the file with Emgu CV, computes a duration in seconds and builds a
 * watermarked thumbnail from its second frame. Each overload pair runs the same steps on its own
 * type; exceptions are swallowed and the object is returned as far as it was filled.
 */
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using System;
using System.Collections.Generic;
using System.Linq;


namespace RaldeDex
{
    public class FunctionMetadata
    {
        /// <summary>
        /// FilePathMedia must name a readable file. If reading fails, the EXIF fields stay cleared,
        /// FileDateCreated stays empty and the location flag keeps its old value.
        /// </summary>
        public ObjectFrame ExtractExif(ObjectFrame _objectFrame)
        {
            try
            {
                // Both stay 0 unless a GPS directory yields a position.
                double latitude = 0, longitude = 0;

                // Every EXIF field is reset first, so values from an earlier read never survive
                // into this one.
                _objectFrame.FileExifCameraBrand = "";
                _objectFrame.FileExifCameraBrand = "";
                _objectFrame.FileExifCameraBrand = "";
                _objectFrame.FileExifCameraModel = "";
                _objectFrame.FileExifCameraSerial = "";
                _objectFrame.FileExifLocationCoordinates = "";
                _objectFrame.FileExifAuthor = "";
                _objectFrame.FileExif = "";
                _objectFrame.FileDateCreated = "";

                IEnumerable<MetadataExtractor.Directory> directories = ImageMetadataReader.ReadMetadata(_objectFrame.FilePathMedia);

                try
                {
                    var subIfdDirectory = directories.OfType<ExifSubIfdDirectory>().FirstOrDefault();
                    // The ?. gives null when the file has no Exif SubIFD. When the tag is absent,
                    // GetDateTime throws and the empty catch below absorbs it.
                    DateTime? date = subIfdDirectory?.GetDateTime(ExifDirectoryBase.TagDateTimeOriginal);
                    if (date != null)
                    {
                        // Converts to seconds since the Unix epoch, taking the camera's time as it
                        // is with no time-zone conversion.
                        _objectFrame.FileDateCreated = ((int)(((DateTime)date) - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    }
                }
                catch
                {

                }

                if (_objectFrame.FileDateCreated == "")
                {
                    // Fallback: the current local time, converted the same way, so files without a
                    // capture time are dated to when they were read.
                    _objectFrame.FileDateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                }

                foreach (var directory in directories)
                {
                    foreach (var tag in directory.Tags)
                    {
                        // Every tag is appended as "Directory : Tag=Description" and a newline, so
                        // FileExif keeps a full dump, including tags not mapped below.
                        _objectFrame.FileExif = _objectFrame.FileExif + directory.Name + " : " + tag.Name + "=" + tag.Description + "\n";
                        // Tags are matched by display name. A later tag with the same name
                        // overwrites an earlier one, so when several directories hold Make, the
                        // last one read wins.
                        if (tag.Name == "GPS Latitude")
                        {
                            // Read from the GPS directory, whose value is already signed by the
                            // N/S and E/W refs. The tag description drops the sign below 1°.
                            latitude = (directory as GpsDirectory)?.GetGeoLocation()?.Latitude ?? 0;
                        }
                        else if (tag.Name == "GPS Longitude")
                        {
                            longitude = (directory as GpsDirectory)?.GetGeoLocation()?.Longitude ?? 0;
                        }
                        else if (tag.Name == "Make")
                        {
                            _objectFrame.FileExifCameraBrand = tag.Description;
                        }
                        else if(tag.Name.ToLower().Contains("author") || tag.Name.ToLower().Contains("artist"))
                        {
                            _objectFrame.FileExifAuthor = tag.Description;
                        }
                        else if (tag.Name == "Model")
                        {
                            _objectFrame.FileExifCameraModel = tag.Description;
                        }
                        else if (tag.Name == "Body Serial Number")
                        {
                            _objectFrame.FileExifCameraSerial = tag.Description;
                        }
                    }
                }

                // A coordinate of exactly 0 counts as absent, so a position on the equator or the
                // prime meridian is stored as not found.
                if (latitude != 0 && longitude != 0)
                {
                    // "lat;lon" in the current culture, as DM_Details writes a map click and as
                    // every reader of this field parses it.
                    _objectFrame.FileExifLocationCoordinates = latitude.ToString() + ";" + longitude.ToString();
                    _objectFrame.IsExifLocationFound = "1";
                }
                else
                {
                    _objectFrame.IsExifLocationFound = "0";
                }
            }
            catch (Exception)
            {
            }

            // Runs outside the try, so it also applies after a failure; NUL characters in tag text
            // become spaces.
            _objectFrame.FileExif = _objectFrame.FileExif.Replace('\0', ' ');

            return _objectFrame;
        }

        /// <summary>
        /// Runs the same steps as the ObjectFrame overload; the location flag here is
        /// Is_exif_location_found.
        /// </summary>
        public RaldeDexWS_IIS.ObjectTargetItem ExtractExif(RaldeDexWS_IIS.ObjectTargetItem _item)
        {
            try
            {
                double latitude = 0, longitude = 0;

                _item.FileExifCameraBrand = "";
                _item.FileExifCameraBrand = "";
                _item.FileExifCameraBrand = "";
                _item.FileExifCameraModel = "";
                _item.FileExifCameraSerial = "";
                _item.FileExifLocationCoordinates = "";
                _item.FileExif = "";
                _item.FileExifAuthor = "";
                _item.FileDateCreated = "";

                IEnumerable<MetadataExtractor.Directory> directories = ImageMetadataReader.ReadMetadata(_item.FilePathMedia);

                try
                {
                    var subIfdDirectory = directories.OfType<ExifSubIfdDirectory>().FirstOrDefault();
                    DateTime? date = subIfdDirectory?.GetDateTime(ExifDirectoryBase.TagDateTimeOriginal);
                    if (date != null)
                    {
                        _item.FileDateCreated = ((int)(((DateTime)date) - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    }
                }
                catch
                {

                }

                if (_item.FileDateCreated == "")
                {
                    _item.FileDateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                }

                foreach (var directory in directories)
                {
                    foreach (var tag in directory.Tags)
                    {
                        _item.FileExif = _item.FileExif + directory.Name + " : " + tag.Name + "=" + tag.Description + "\n";
                        if (tag.Name == "GPS Latitude")
                        {
                            latitude = (directory as GpsDirectory)?.GetGeoLocation()?.Latitude ?? 0;
                        }
                        else if (tag.Name == "GPS Longitude")
                        {
                            longitude = (directory as GpsDirectory)?.GetGeoLocation()?.Longitude ?? 0;
                        }
                        else if (tag.Name == "Make")
                        {
                            _item.FileExifCameraBrand = tag.Description;
                        }
                        else if (tag.Name.ToLower().Contains("author") || tag.Name.ToLower().Contains("artist"))
                        {
                            _item.FileExifAuthor = tag.Description;
                        }
                        else if (tag.Name == "Model")
                        {
                            _item.FileExifCameraModel = tag.Description;
                        }
                        else if (tag.Name == "Body Serial Number")
                        {
                            _item.FileExifCameraSerial = tag.Description;
                        }
                    }
                }

                if(latitude != 0 && longitude != 0)
                {
                    _item.FileExifLocationCoordinates = latitude.ToString() + ";" + longitude.ToString();
                    _item.Is_exif_location_found = "1";
                }
                else
                {
                    _item.Is_exif_location_found = "0";
                }
               
            }
            catch
            {
                
            }

            _item.FileExif = _item.FileExif.Replace('\0', ' ');

            return _item;
        }

        public ObjectFrame ExtractVideoMetadata(ObjectFrame _objectFrame)
        {
            try
            {
                // API.Any lets OpenCV choose a backend. A file it cannot open leaves IsOpened
                // false, and the object comes back unchanged.
                VideoCapture vdo = new VideoCapture(_objectFrame.FilePathMedia, VideoCapture.API.Any);
                if (vdo != null && vdo.IsOpened)
                {
                    // Duration is ceil((frameCount - 1) / fps): 301 frames at 30 fps give 10
                    // seconds, and 302 frames give 11. If fps reads as 0 the quotient is infinite,
                    // Convert.ToInt32 throws, and the catch leaves FileDuration as it was.
                    var frames = vdo.GetCaptureProperty(CapProp.FrameCount) - 1;
                    var fps = vdo.GetCaptureProperty(CapProp.Fps);

                    _objectFrame.FileDuration = Convert.ToInt32(Math.Ceiling(frames / fps)).ToString();

                    // The first frame is read and dropped; the thumbnail comes from the second. If
                    // no second frame is returned, the call below fails and the catch keeps the
                    // old thumbnail.
                    vdo.QueryFrame();
                    Image<Bgr, byte> frame = vdo.QueryFrame().ToImage<Bgr, byte>();
                    // Each stage replaces FrameByteThumbnail: first raw frame bytes, then a
                    // 480-wide or 270-high JPEG, then that JPEG with the play icon. A failure
                    // part-way leaves the last finished stage stored.
                    _objectFrame.FrameByteThumbnail = new Converter().DrawingImageToByteArray(frame.ToBitmap());
                    _objectFrame.FrameByteThumbnail = new FunctionImage().CreateThumbnailFromByte(_objectFrame.FrameByteThumbnail);
                    _objectFrame.FrameByteThumbnail = new FunctionImage().WatermarkVideo(_objectFrame.FrameByteThumbnail);

                    vdo.Dispose();

                    vdo = null;
                }
            }
            catch(Exception)
            {

            }

            return _objectFrame;
        }

        /// <summary>
        /// Runs the same steps as the ObjectFrame overload, applied to a web-service item.
        /// </summary>
        public RaldeDexWS_IIS.ObjectTargetItem ExtractVideoMetadata(RaldeDexWS_IIS.ObjectTargetItem _item)
        {
            try
            {
                VideoCapture vdo = new VideoCapture(_item.FilePathMedia, VideoCapture.API.Any);
                if (vdo != null && vdo.IsOpened)
                {
                    var frames = vdo.GetCaptureProperty(CapProp.FrameCount) - 1;
                    var fps = vdo.GetCaptureProperty(CapProp.Fps);

                    _item.FileDuration = Convert.ToInt32(Math.Ceiling(frames / fps)).ToString();

                    vdo.QueryFrame();
                    Image<Bgr, byte> frame = vdo.QueryFrame().ToImage<Bgr, byte>();
                    _item.FrameByteThumbnail = new Converter().DrawingImageToByteArray(frame.ToBitmap());
                    _item.FrameByteThumbnail = new FunctionImage().CreateThumbnailFromByte(_item.FrameByteThumbnail);
                    _item.FrameByteThumbnail = new FunctionImage().WatermarkVideo(_item.FrameByteThumbnail);

                    vdo.Dispose();
                }
            }
            catch (Exception)
            {
                
            }

            return _item;
        }

        /// <summary>
        /// Example: 51, 30, 26.4 gives 51 + 0.5 + 0.00733 = 51.50733; -51, 30, 26.4 gives -51.50733.
        /// </summary>
        public double ConvertDegreeAngleToDouble(double degrees, double minutes, double seconds)
        {
            // The sign comes from degrees alone: with degrees 0 the result is positive whatever
            // minutes and seconds hold.
            return degrees < 0 ? degrees - (minutes / 60) - (seconds / 3600) : degrees + (minutes / 60) + (seconds / 3600);
        }
    }
}
