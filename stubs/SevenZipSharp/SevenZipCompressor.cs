// Stand-in for SevenZipSharp's SevenZipCompressor (SevenZipSharp and its native 7z.dll are not
// served here). It does not write 7z: whatever format, method and file name are asked for, the
// archive is a zip written with the served SharpZipLib, deflated, and with a non-empty password
// every entry is AES-256 encrypted (7-Zip opens such a zip; Windows Explorer does not).
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SevenZip
{
    public enum CompressionLevel { Normal, Ultra }

    /// <summary>Recorded only: entries are always deflated.</summary>
    public enum CompressionMethod { Lzma, Lzma2 }

    public enum CompressionMode { Create }

    /// <summary>Recorded only: the archive is always a zip.</summary>
    public enum OutArchiveFormat { SevenZip }

    public class SevenZipBase
    {
        /// <summary>The 7z library path last set; no native library is loaded.</summary>
        public static string LibraryPath { get; private set; }

        public static void SetLibraryPath(string libraryPath)
        {
            LibraryPath = libraryPath;
        }
    }

    public class SevenZipCompressor : SevenZipBase
    {
        public CompressionLevel CompressionLevel { get; set; } = CompressionLevel.Normal;
        public CompressionMethod CompressionMethod { get; set; } = CompressionMethod.Lzma2;
        public CompressionMode CompressionMode { get; set; } = CompressionMode.Create;
        public OutArchiveFormat ArchiveFormat { get; set; } = OutArchiveFormat.SevenZip;

        /// <summary>
        /// True keeps each file's path below the folder in its entry name; false stores the bare
        /// file names.
        /// </summary>
        public bool DirectoryStructure { get; set; } = true;

        /// <summary>With DirectoryStructure, also starts every entry name with the folder's own name.</summary>
        public bool PreserveDirectoryRoot { get; set; }

        /// <summary>Archives every file under directory, sub-folders included, into a new archiveName.</summary>
        public void CompressDirectory(string directory, string archiveName, string password)
        {
            string root = Path.GetFullPath(directory).TrimEnd('\\', '/');
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string name = DirectoryStructure ? file.Substring(root.Length + 1) : Path.GetFileName(file);
                if (DirectoryStructure && PreserveDirectoryRoot) name = Path.Combine(Path.GetFileName(root), name);
                files.Add(new KeyValuePair<string, string>(name, file));
            }
            using (FileStream stream = new FileStream(archiveName, FileMode.Create))
                Write(files, stream, password);
        }

        /// <summary>
        /// Writes an archive to archiveStream, which stays open: each key is a name in the archive,
        /// its value the file to store under it.
        /// </summary>
        public void CompressFileDictionary(IDictionary<string, string> fileDictionary, Stream archiveStream, string password)
        {
            Write(fileDictionary, archiveStream, password);
        }

        private void Write(IEnumerable<KeyValuePair<string, string>> files, Stream archiveStream, string password)
        {
            using (ZipOutputStream zip = new ZipOutputStream(archiveStream))
            {
                zip.IsStreamOwner = false;
                zip.SetLevel(CompressionLevel == CompressionLevel.Ultra ? 9 : 6);
                if (!string.IsNullOrEmpty(password)) zip.Password = password;
                foreach (KeyValuePair<string, string> file in files)
                {
                    ZipEntry entry = new ZipEntry(ZipEntry.CleanName(file.Key));
                    entry.DateTime = File.GetLastWriteTime(file.Value);
                    if (!string.IsNullOrEmpty(password)) entry.AESKeySize = 256;
                    zip.PutNextEntry(entry);
                    using (FileStream input = File.OpenRead(file.Value))
                        input.CopyTo(zip);
                    zip.CloseEntry();
                }
                zip.Finish();
            }
        }
    }
}
