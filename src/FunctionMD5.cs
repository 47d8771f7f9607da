/*
 * Computes MD5 digests as 32-character lowercase hex text and reads a machine identifier through
 * WMI. The two object overloads hash the Base64 thumbnail followed by a fixed run of file,
 * location, camera and source fields. They store the result in the object's FileHash and return
 * that same object. The string and byte overloads only return the hex text.
 */
using System;
using System.Linq;
using System.Text;

namespace RaldeDex
{
    public class FunctionMD5
    {
        public ObjectFrame GenerateHash(ObjectFrame _objectFrame)
        {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            // Order matters: the same values in another order hash differently. A null thumbnail
            // makes ToBase64String throw, while null text fields count as empty.
            string str_to_hash = System.Convert.ToBase64String(_objectFrame.FrameByteThumbnail) + _objectFrame.FileName + _objectFrame.FileExtension + _objectFrame.FileType + _objectFrame.FileSecondaryId + _objectFrame.FileAuthor + _objectFrame.FileAuthorUsername + _objectFrame.FileLocationName + _objectFrame.FileLocationCity + _objectFrame.FileLocationCountry + _objectFrame.FileLocationState + _objectFrame.FileLocationCoordinates + _objectFrame.FileExifCameraBrand + _objectFrame.FileExifCameraModel + _objectFrame.FileSourceDomain + _objectFrame.FileSourceUrl + _objectFrame.FileUrl;
            // ASCII encoding turns each non-ASCII character into '?' before hashing.
            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(str_to_hash));
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Format "x2" writes each of the 16 digest bytes as two lowercase hex digits,
                // giving 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            _objectFrame.FileHash = sBuilder.ToString();

            return _objectFrame;
        }

        public RaldeDexWS_IIS.ObjectTargetItem GenerateHash(RaldeDexWS_IIS.ObjectTargetItem _item)
        {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            // Lists the same fields in the same order as the ObjectFrame overload.
            string str_to_hash = System.Convert.ToBase64String(_item.FrameByteThumbnail) + _item.FileName + _item.FileExtension + _item.FileType + _item.FileSecondaryId + _item.FileAuthor + _item.FileAuthorUsername + _item.FileLocationName + _item.FileLocationCity + _item.FileLocationCountry + _item.FileLocationState + _item.FileLocationCoordinates + _item.FileExifCameraBrand + _item.FileExifCameraModel + _item.FileSourceDomain + _item.FileSourceUrl + _item.FileUrl;
            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(str_to_hash));
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            _item.FileHash = sBuilder.ToString();

            return _item;
        }

        public string GenerateHash(string _item)
        {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();

            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(_item));
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

           

            return sBuilder.ToString();
        }

        /// <summary>
        /// Returns the C: volume serial followed directly by the first processor's ID, with no
        /// separator. WMI errors are not caught here.
        /// </summary>
        public string GetHardwareFingerprint()
        {
            System.Management.ManagementObject dsk = new System.Management.ManagementObject(@"win32_logicaldisk.deviceid=""c:""");
            dsk.Get();

            string volumeSerial = dsk["VolumeSerialNumber"].ToString();
            dsk.Dispose();

            string cpuSerial = "";
            System.Management.ManagementClass mc = new System.Management.ManagementClass("win32_processor");
            System.Management.ManagementObjectCollection moc = mc.GetInstances();

            foreach (System.Management.ManagementObject mo in moc)
            {
                // With the break, only the first processor instance is read.
                if (cpuSerial == "")
                {
                    cpuSerial = mo.Properties["processorID"].Value.ToString();
                    break;
                }
            }

            return volumeSerial + cpuSerial;
        }

        public string GenerateHashFromByte(byte[] buffer)
        {
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();

            // Hashes the raw bytes directly, with no text-encoding step.
            byte[] data = md5Hash.ComputeHash(buffer);
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }



            return sBuilder.ToString();
        }
    }
}
