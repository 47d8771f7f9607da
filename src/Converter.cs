using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Emgu.CV;

namespace RaldeDex
{
    /// <summary>
    /// Encrypts the texts the program stores (passwords, mail and SMS settings, licences) and
    /// converts images between byte arrays, System.Drawing images, WPF bitmaps and Mats. The
    /// image conversions return null for a null input.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// 64 bytes: the first 32 are the AES-256 key, the last 32 the HMAC-SHA256 key.
        /// </summary>
        private const string KeyMaterial = "ytCUsAt1h8xqqV2d9Tmc0UCqqQ4hLw+4WSH98bIHHLWKKGrECSum8e7IclyVXL1L9qJJPm0F76D4Mc2xXb6QtQ==";
        private const int IvLength = 16;
        private const int TagLength = 32;

        /// <summary>
        /// Returns Base64 of IV + AES-CBC ciphertext + HMAC over both. A fresh IV is drawn each
        /// time, so the same text encrypts differently on every call.
        /// </summary>
        public string Encrypt(string _text)
        {
            byte[] plain = Encoding.UTF8.GetBytes(_text);
            byte[] cipher;
            byte[] iv;
            using (Aes aes = CreateAes())
            {
                aes.GenerateIV();
                iv = aes.IV;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
            }

            byte[] output = new byte[IvLength + cipher.Length + TagLength];
            Buffer.BlockCopy(iv, 0, output, 0, IvLength);
            Buffer.BlockCopy(cipher, 0, output, IvLength, cipher.Length);
            Buffer.BlockCopy(ComputeTag(output, IvLength + cipher.Length), 0, output, IvLength + cipher.Length, TagLength);
            return System.Convert.ToBase64String(output);
        }

        /// <summary>
        /// Throws CryptographicException for any text that Encrypt did not produce, before
        /// anything of it is decrypted.
        /// </summary>
        public string Decrypt(string _text)
        {
            byte[] input;
            try
            {
                input = System.Convert.FromBase64String(_text);
            }
            catch (FormatException)
            {
                throw new CryptographicException("The text is not encrypted by RaldeDex.");
            }
            // The shortest valid text holds the IV, one AES block and the tag.
            if (input.Length < IvLength + 16 + TagLength)
                throw new CryptographicException("The text is not encrypted by RaldeDex.");

            int signedLength = input.Length - TagLength;
            byte[] tag = ComputeTag(input, signedLength);
            // Every byte is compared, so the time taken does not tell how much of the tag matched.
            int difference = 0;
            for (int i = 0; i < TagLength; i++)
                difference |= tag[i] ^ input[signedLength + i];
            if (difference != 0)
                throw new CryptographicException("The text is not encrypted by RaldeDex.");

            byte[] iv = new byte[IvLength];
            Buffer.BlockCopy(input, 0, iv, 0, IvLength);
            using (Aes aes = CreateAes())
            {
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, IvLength, signedLength - IvLength));
            }
        }

        private Aes CreateAes()
        {
            byte[] key = new byte[32];
            Buffer.BlockCopy(System.Convert.FromBase64String(KeyMaterial), 0, key, 0, 32);
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key;
            return aes;
        }

        private byte[] ComputeTag(byte[] _data, int _length)
        {
            byte[] key = new byte[32];
            Buffer.BlockCopy(System.Convert.FromBase64String(KeyMaterial), 32, key, 0, 32);
            using (HMACSHA256 hmac = new HMACSHA256(key))
                return hmac.ComputeHash(_data, 0, _length);
        }

        public BitmapSource ByteToBitmapSource(byte[] _bytes)
        {
            if (_bytes == null) return null;
            BitmapImage bitmapImage = new BitmapImage();
            using (MemoryStream ms = new MemoryStream(_bytes))
            {
                bitmapImage.BeginInit();
                // OnLoad reads the whole stream now, so it can be closed here.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = ms;
                bitmapImage.EndInit();
            }
            // Frozen bitmaps can be made on a worker thread and shown on the UI thread.
            bitmapImage.Freeze();
            return bitmapImage;
        }

        /// <summary>
        /// Goes through PNG, which keeps every pixel and the alpha channel.
        /// </summary>
        public BitmapSource DrawingImageToBitmapSource(System.Drawing.Image _image)
        {
            if (_image == null) return null;
            using (MemoryStream ms = new MemoryStream())
            {
                _image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return ByteToBitmapSource(ms.ToArray());
            }
        }

        /// <summary>
        /// The bytes are JPEG, the format the program stores media and thumbnails in.
        /// </summary>
        public byte[] BitmapSourceToByte(BitmapSource _bitmapSource)
        {
            if (_bitmapSource == null) return null;
            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(_bitmapSource));
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return ms.ToArray();
            }
        }

        public byte[] DrawingImageToByteArray(System.Drawing.Image _image)
        {
            if (_image == null) return null;
            using (MemoryStream ms = new MemoryStream())
            {
                _image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        public System.Drawing.Image ByteArrayToDrawingImage(byte[] _bytes)
        {
            if (_bytes == null) return null;
            // GDI+ reads from the stream for the image's whole life, so it is not disposed here.
            return System.Drawing.Image.FromStream(new MemoryStream(_bytes));
        }

        public System.Drawing.Image BitmapSourceToDrawingImage(BitmapSource _bitmapSource)
        {
            if (_bitmapSource == null) return null;
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(_bitmapSource));
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return ByteArrayToDrawingImage(ms.ToArray());
            }
        }

        public Mat ByteToMat(byte[] _bytes)
        {
            if (_bytes == null) return null;
            Mat mat = new Mat();
            // The EXIF orientation is ignored, as System.Drawing, which finds the faces, ignores it.
            CvInvoke.Imdecode(_bytes, Emgu.CV.CvEnum.ImreadModes.Color | Emgu.CV.CvEnum.ImreadModes.IgnoreOrientation, mat);
            return mat;
        }

        public ImageSource MatToBitmapSource(Mat _mat)
        {
            if (_mat == null) return null;
            using (System.Drawing.Bitmap bitmap = _mat.ToBitmap())
                return DrawingImageToBitmapSource(bitmap);
        }

        /// <summary>
        /// Accepts what WPF colour strings accept: "#RGB", "#RRGGBB", "#AARRGGBB" or a name.
        /// </summary>
        public Brush HexToMediaBrush(string _hex)
        {
            SolidColorBrush brush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(_hex));
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Gives "#RRGGBB", the form of the default annotation colours; alpha is dropped.
        /// </summary>
        public string MediaColorToHex(Color _color)
        {
            return "#" + _color.R.ToString("X2") + _color.G.ToString("X2") + _color.B.ToString("X2");
        }

        /// <summary>
        /// Deletes the folder with all its files and subfolders; read-only files too. A folder
        /// that does not exist is left alone.
        /// </summary>
        public void DeleteFilesAndFoldersRecursively(string _path)
        {
            if (!Directory.Exists(_path)) return;
            foreach (string file in Directory.GetFiles(_path))
            {
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }
            foreach (string folder in Directory.GetDirectories(_path))
                DeleteFilesAndFoldersRecursively(folder);
            Directory.Delete(_path);
        }
    }
}
