/*
 * Packs a folder into a password-protected 7-Zip archive, then deletes the folder; also turns text
 * into a file name. ExportZip gathers every file below the input path, names each entry by its
 * path after "LocalDatabase/Temp/", and compresses them with LZMA through SevenZipSharp.
 */
using SevenZip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace RaldeDex
{
    public class FunctionExport
    {
        public void ExportZip(string _inputPath, string _outputPath, string _password)
        {
            Dictionary<string, string> entries = new Dictionary<string, string>();
            string[] files = Directory.GetFiles(_inputPath, "*.*", SearchOption.AllDirectories);

            for (int i = 0; i < files.Length; i++)
            {
                // With '/' separators, "LocalDatabase\Temp\a\b.jpg" becomes the entry "a/b.jpg".
                // Paths without that prefix keep their full text.
                string value = files[i].Replace("\\","/");
                entries.Add(value.Replace("LocalDatabase/Temp/", ""), value);
            }
            // Resolved relative to the working directory, so the process must start where
            // x64/7z.dll can be found.
            SevenZipBase.SetLibraryPath("x64/7z.dll");
            using (FileStream stream = new FileStream(_outputPath, FileMode.Create))
            {
                SevenZipCompressor compressor = new SevenZipCompressor();
                compressor.CompressionMethod = CompressionMethod.Lzma;
                compressor.CompressionLevel = CompressionLevel.Normal;
                compressor.CompressionMode = CompressionMode.Create;
                compressor.DirectoryStructure = true;
                compressor.PreserveDirectoryRoot = false;
                compressor.ArchiveFormat = OutArchiveFormat.SevenZip;
                compressor.CompressFileDictionary(entries, stream, _password);
            }

            // Reached only if compression did not throw, so a failed export keeps its source
            // files.
            new Converter().DeleteFilesAndFoldersRecursively(_inputPath);
        }

        public string PrepareFileName(string _input)
        {
            // Turns, for example, "12:30.5" into "12_30_5". The dot in any extension is replaced
            // as well, and so is every character a file name cannot hold, such as "/" in a date.
            foreach (char invalid in System.IO.Path.GetInvalidFileNameChars())
                _input = _input.Replace(invalid, '_');
            return _input.Replace(":", "_").Replace(".", "_").Trim();
        }
    }
}
