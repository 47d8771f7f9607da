/*
 * Runs the project's hashing, configuration, EXIF, thumbnail and zip-export helpers against fixed
 * inputs. Hashing and thumbnails use data built in memory by Item and Jpeg. The EXIF test reads a
 * sample image from a data folder beside the test assembly. The config test sends a default
 * ObjectDataItemConfig through XmlSerializer and compares every public property. The export test
 * writes under LocalDatabase/Temp in the working directory, and removes LocalDatabase afterwards
 * only if the test created it.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using RaldeDex.RaldeDexWS_IIS;
using Xunit;

namespace RaldeDex.Tests
{
    /// <summary>
    /// The import, analysis and export helpers. ObjectFrame holds a WPF field and cannot load
    /// under Mono, so the ObjectTargetItem overloads (the same logic) stand for the frame ones.
    /// </summary>
    public class FunctionTests
    {
        /// <summary>
        /// Returns a new item on each call, so a test can change one field without changing the
        /// baseline it compares against.
        /// </summary>
        private static ObjectTargetItem Item()
        {
            return new ObjectTargetItem { FrameByteThumbnail = new byte[] { 1, 2, 3 }, FileName = "IMG_0001", FileExtension = ".jpg", FileType = "Image", FileLocationCoordinates = "45,815;15,97", FileExifCameraBrand = "Canon" };
        }

        [Fact]
        public void ImportHashIsEqualForEqualContentAndChangesWithAFieldOrTheThumbnail()
        {
            string hash = new FunctionMD5().GenerateHash(Item()).FileHash;
            // The hash must be 32 lowercase hex digits and must match for two separately built but
            // equal items, so it depends on content, not on the instance.
            Assert.Matches("^[0-9a-f]{32}$", hash);
            Assert.Equal(hash, new FunctionMD5().GenerateHash(Item()).FileHash);

            // Each variant differs from the baseline in one value only: one coordinate digit, or
            // the last thumbnail byte. Both must change the hash.
            ObjectTargetItem moved = Item();
            moved.FileLocationCoordinates = "45,816;15,97";
            ObjectTargetItem retouched = Item();
            retouched.FrameByteThumbnail = new byte[] { 1, 2, 4 };
            Assert.NotEqual(hash, new FunctionMD5().GenerateHash(moved).FileHash);
            Assert.NotEqual(hash, new FunctionMD5().GenerateHash(retouched).FileHash);
        }

        [Fact]
        public void DefaultConfigKeepsEveryValueItSetsWhenSentToTheService()
        {
            ObjectDataItemConfig config = new FunctionConfig().Initialize();
            // The digital focus margins are set later, by FocusDigital, and must survive as well.
            config.FocusUp = config.FocusDown = config.FocusLeft = config.FocusRight = 50;
            XmlSerializer serializer = new XmlSerializer(typeof(ObjectDataItemConfig));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, config);
            object sent = serializer.Deserialize(new StringReader(xml.ToString()));

            // Initialize must leave IsDefined false. The loop then compares each public property
            // with Equals before and after XML serialization, and passes the property name as the
            // failure message.
            Assert.False(config.IsDefined);
            foreach (PropertyInfo property in typeof(ObjectDataItemConfig).GetProperties())
                Assert.True(Equals(property.GetValue(config), property.GetValue(sent)), property.Name);
        }

        [Fact]
        public void QualitySetsTheResolutionOfItsItemType()
        {
            FunctionConfig functionConfig = new FunctionConfig();

            // Each call starts from a fresh Initialize result. At quality 2, a Stream item gets
            // resolution 200 and an Image item gets 300.
            Assert.Equal(200, functionConfig.SetThresholdQuality(functionConfig.Initialize(), 2, "Stream").ThresholdResolution);
            Assert.Equal(300, functionConfig.SetThresholdQuality(functionConfig.Initialize(), 2, "Image").ThresholdResolution);
            // A Video item at quality 4 keeps quality 4 and gets resolution 384.
            ObjectDataItemConfig other = functionConfig.SetThresholdQuality(functionConfig.Initialize(), 4, "Video");
            Assert.Equal(4, other.ThresholdQuality);
            Assert.Equal(384, other.ThresholdResolution);
        }

        [Fact]
        public void ExifGivesCameraSerialAuthorDateAndGpsLocation()
        {
            // The path starts at the app domain's base directory, so data/exif_gps.jpg must be
            // copied next to the test assembly.
            ObjectTargetItem item = new FunctionMetadata().ExtractExif(new ObjectTargetItem { FilePathMedia = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "data", "exif_gps.jpg") });

            Assert.Equal("Canon", item.FileExifCameraBrand);
            Assert.Equal("EOS 80D", item.FileExifCameraModel);
            Assert.Equal("123456789", item.FileExifCameraSerial);
            Assert.Equal("Ivana Horvat", item.FileExifAuthor);
            Assert.Equal("1559390400", item.FileDateCreated);
            // Read back the way DM_Details and VA_Dashboard read it. The image is at S 0° 52' 12",
            // where the sign comes from the reference alone.
            string[] location = item.FileExifLocationCoordinates.Split(';');
            // The third argument, 2, compares to two decimal places. 52' 12" is 52/60 + 12/3600 =
            // 0.87°, and the south reference alone makes it negative.
            Assert.Equal(-0.87, double.Parse(location[0]), 2);
            Assert.Equal(151.21, double.Parse(location[1]), 2);
            // The found flag is the string "1", not a bool.
            Assert.Equal("1", item.Is_exif_location_found);
        }

        /// <summary>
        /// Encodes a blank bitmap of the given size as JPEG bytes, used as input for the thumbnail
        /// and export tests.
        /// </summary>
        private static byte[] Jpeg(int width, int height)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new Bitmap(width, height).Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        [Fact]
        public void LandscapeThumbnailIs480Wide()
        {
            // 960x540 must shrink to 480x270: for a landscape image the width limit of 480 applies
            // and the aspect ratio is kept. The result must still be encoded as JPEG.
            System.Drawing.Image thumbnail = System.Drawing.Image.FromStream(new MemoryStream(new FunctionImage().CreateThumbnailFromByte(Jpeg(960, 540))));

            Assert.Equal(new Size(480, 270), thumbnail.Size);
            Assert.Equal(ImageFormat.Jpeg.Guid, thumbnail.RawFormat.Guid);
        }

        [Fact]
        public void PortraitThumbnailIs270HighAndLeavesTheImage()
        {
            Bitmap image = new Bitmap(540, 960);

            // For 540x960 the height limit of 270 applies: 540 * 270 / 960 = 151.875, expected as
            // 152. The second assert requires the source bitmap to keep its size.
            Assert.Equal(new Size(152, 270), new FunctionImage().CreateThumbnailFromImage(image).Size);
            Assert.Equal(new Size(540, 960), image.Size);
        }

        [Fact]
        public void ExportZipArchivesTheFrameFolderWithThePasswordAndDeletesIt()
        {
            // Records whether LocalDatabase already existed, so the finally block deletes it only
            // when this test created it.
            bool existed = Directory.Exists("LocalDatabase");
            // PrepareFileName must turn the slashes, the colon and the dot into underscores and
            // drop the trailing space, giving the name that the zip entry shows.
            string name = new FunctionExport().PrepareFileName("cam1 1/2/2024 12:30.5 ");
            string folder = "LocalDatabase/Temp/" + name;
            string archive = Path.GetTempFileName();
            try
            {
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(folder + "/" + name + ".jpg", Jpeg(8, 8));

                // ExportZip must delete the source folder. The archive must hold its one file
                // under the folder name, encrypted with the password.
                new FunctionExport().ExportZip(folder, archive, "secret");

                Assert.False(Directory.Exists(folder));
                using (ZipFile zip = new ZipFile(archive))
                {
                    Assert.Equal(1, zip.Count);
                    Assert.Equal("cam1 1_2_2024 12_30_5/cam1 1_2_2024 12_30_5.jpg", zip[0].Name);
                    Assert.True(zip[0].IsCrypted);
                }
            }
            finally
            {
                File.Delete(archive);
                if (!existed) Directory.Delete("LocalDatabase", true);
            }
        }
    }
}
