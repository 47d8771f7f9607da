/*
 * Imports a batch of files on a background task, one file at a time, and shows progress and
 * results in two grids. Each path in filePaths gets its own clone of the template frame. The mode
 * string picks one of two paths. "Media" uses the FunctionEnroll methods EnrollImage and
 * EnrollVideo. "Target" uses EnrollTargetImage, EnrollTargetVideo and ProcessTargetVideo. Results
 * go into ListAll, and failures also go into ListNotImported. The string field ProcessStatus is
 * shared between the worker and the UI handlers: the worker checks it before each file, and the
 * close and back handlers only let the window close once it reads "Stop".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Emgu.CV;
using Npgsql;
using Spire.Doc;
using Spire.Doc.Collections;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Pdf;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    public partial class DM_ImportWindow : Window
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor. It is used to blur and
        /// unblur that window, to build FunctionEnroll instances, to reach its dbLocal store and to
        /// use its CONVERT helper for previews.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Run flag shared by the worker task and the UI handlers. The worker stops before its next
        /// file once this reads "Stop". Closing is allowed only in that state. It holds "Stop" once
        /// the worker has finished, or once the user has confirmed a stop or close.
        /// </summary>
        private string ProcessStatus = "Process";

        /// <summary>
        /// Holds one entry per processed file, whether it succeeded or failed. The worker only
        /// changes it through Dispatcher.Invoke. Its Count drives the progress figures.
        /// </summary>
        public ObservableCollection<ObjectFrame> ListAll = new ObservableCollection<ObjectFrame>();
        /// <summary>
        /// Holds the frames whose processing threw. Each of them is also in ListAll, so this count
        /// is a subset of the processed count.
        /// </summary>
        public ObservableCollection<ObjectFrame> ListNotImported = new ObservableCollection<ObjectFrame>();

        /// <summary>
        /// Starts the import as soon as the window is built; no separate start call is needed.
        /// _mode chooses the Media or Target path. The three int parameters are passed through to
        /// the enroll methods. _paramRotationCheck is also compared with 1 to set IsCheckRotate in
        /// Target mode. A mode other than "Media" or "Target" adds nothing to ListAll, so progress
        /// stays at 0.
        /// </summary>
        public DM_ImportWindow(ObjectFrame _objectFrameInput, string[] filePaths, string _mode, int _paramCalculateAgeGender = 0, int _paramExpectedFaces = 0, int _paramRotationCheck = 0)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Blurs the main window while this window is open. Window_Closing and the back button
            // set Effect back to null, so every close path that is allowed removes the blur.
            mainWindow.Effect = new BlurEffect();
            this.InitializeComponent();
            // Lets Escape request a close. That request still goes through Window_Closing, so it
            // is refused while the import runs.
            this.PreviewKeyDown += HandleEsc;

            // Created outside the task so that the progress update, which runs on the UI thread,
            // can read the elapsed time.
            var stopwatch = new Stopwatch();
            // The task is not awaited and no handle is kept. The only ways to reach it are
            // ProcessStatus and the lists it fills through the dispatcher.
            System.Threading.Tasks.Task.Run(() =>
             {
                 stopwatch.Start();
                 foreach (var item in filePaths)
                 {
                     // Stop is checked only between files. A file already in progress runs to the
                     // end of its enrollment before the loop exits.
                     if (ProcessStatus == "Stop")
                         break;

                     // Each file starts from a fresh copy of the template frame, so fields set for
                     // one file do not carry over to the next. FileDescription still starts from
                     // the template's value and is appended to.
                     ObjectFrame objectFrame = _objectFrameInput.Clone();

                     try
                     {
                         // In Media mode, FileType on the template decides the handling. "1" is
                         // enrolled as one image, "2" as a video, and "4" is searched for embedded
                         // images. Any other FileType gets no enrollment, but its frame is still
                         // added to ListAll.
                         if (_mode == "Media")
                         {
                             // The whole file is read into memory and enrolled once. After that
                             // the image objects, media bytes and face list are released, so the
                             // frame kept in the grid holds only metadata and what enrollment
                             // produced, such as thumbnail bytes.
                             if (objectFrame.FileType == "1")
                             {
                                 objectFrame.FilePathMedia = item;
                                 // The name is the text after the last backslash. For example,
                                 // C:\in\photo.jpg gives FileName photo, FileExtension .jpg and
                                 // FileNameFull photo.jpg.
                                 objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                                 objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                                 objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                                 objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                                 // Whole seconds since 1970-01-01, taken from the local clock
                                 // rather than UTC and truncated to int. For example, a Now of
                                 // 1970-01-02 00:00:30 gives "86430".
                                 objectFrame.FileDateImported = ((int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                                 objectFrame.FrameByteMedia = File.ReadAllBytes(objectFrame.FilePathMedia);

                                 // WebP bytes are decoded through Emgu CV into a Mat and
                                 // re-encoded through a System.Drawing bitmap. Enrollment then
                                 // receives bytes in the format that Converter writes, not raw
                                 // WebP.
                                 if (objectFrame.FileExtension.ToLower() == ".webp")
                                 {
                                     var mat = new Converter().ByteToMat(objectFrame.FrameByteMedia);
                                     objectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(mat.ToBitmap());
                                 }

                                 // The frame is replaced by whatever EnrollImage returns, so all
                                 // the clean-up below works on the returned object.
                                 objectFrame = new FunctionEnroll(mainWindow).EnrollImage(output: objectFrame, _paramCalculateAgeGender: _paramCalculateAgeGender, _paramExpectedFaces: _paramExpectedFaces, _paramRotationCheck: _paramRotationCheck);

                                 // Each disposable image is disposed and set to null only if it is
                                 // present. Enrollment may leave any of them unset.
                                 if (objectFrame.FrameDrawingImage != null)
                                 {
                                     objectFrame.FrameDrawingImage.Dispose();
                                     objectFrame.FrameDrawingImage = null;
                                 }

                                 if (objectFrame.FrameDrawingImageThumbnail != null)
                                 {
                                     objectFrame.FrameDrawingImageThumbnail.Dispose();
                                     objectFrame.FrameDrawingImageThumbnail = null;
                                 }

                                 if (objectFrame.FrameCImage != null)
                                 {
                                     objectFrame.FrameCImage.Dispose();
                                     objectFrame.FrameCImage = null;
                                 }

                                 if (objectFrame.FrameByteMedia != null)
                                 {
                                     objectFrame.FrameByteMedia = null;
                                 }

                                 // Dropping the face list as well keeps the rows held in ListAll
                                 // for the whole batch small.
                                 objectFrame.ListFaces = null;
                             }
                             else if (objectFrame.FileType == "2")
                             {
                                 // Video bytes are copied into a MemoryStream in 32 KB reads. A
                                 // MemoryStream cannot grow past about 2 GB, and the failure it
                                 // raises is what the outer catch looks for when it shows the size
                                 // message.
                                 objectFrame.FilePathMedia = item;
                                 objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                                 objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                                 objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                                 objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                                 objectFrame.FileDateImported = ((int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                                 Stream sourceStream = File.OpenRead(objectFrame.FilePathMedia);
                                 byte[] buffer = new byte[32768];
                                 MemoryStream ms = new MemoryStream();
                                 int read;

                                 while ((read = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                                 {
                                     ms.Write(buffer, 0, read);
                                 }

                                 objectFrame.FrameByteMedia = ms.ToArray();
                                 sourceStream.Close();

                                 // EnrollVideo receives the full video bytes. Only its thumbnail
                                 // fields are cleared afterwards; FrameByteMedia is cleared after
                                 // the branch.
                                 objectFrame = new FunctionEnroll(mainWindow).EnrollVideo(objectFrame);
                                 sourceStream = null;
                                 ms = null;
                                 objectFrame.FrameByteThumbnail = null;
                                 objectFrame.FrameDrawingImageThumbnail = null;
                             }
                             else if (objectFrame.FileType == "4")
                             {
                                 // The frame is switched to type "1" before extraction. Each
                                 // embedded picture is then enrolled as an image, and the grid
                                 // later treats the row as an image, including for its preview.
                                 objectFrame.FileType = "1";
                                 objectFrame.FilePathMedia = item;
                                 objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                                 objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                                 objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                                 objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                                 objectFrame.FileDateImported = ((int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

                                 if (objectFrame.FileExtension.ToLower() == ".pdf")
                                 {
                                     // Text and images are gathered from every page first. The
                                     // text is appended page by page to FileDescription, each page
                                     // followed by a newline.
                                     var images = new List<Image>();
                                     PdfDocument pdf = new PdfDocument();
                                     pdf.LoadFromFile(item);
                                     for (int i = 0; i < pdf.Pages.Count; i++)
                                     {
                                         PdfPageBase page = pdf.Pages[i];
                                         System.Drawing.Image[] imgarray = page.ExtractImages();
                                         objectFrame.FileDescription = objectFrame.FileDescription + page.ExtractText() + "\n";

                                         if ((null != imgarray) && (imgarray.Length > 0))
                                         {
                                             images.AddRange(imgarray);
                                         }

                                         // Removes this fixed Spire.PDF notice text from the
                                         // accumulated description after each page, so it does not
                                         // stay in FileDescription.
                                         objectFrame.FileDescription = objectFrame.FileDescription.Replace("Evaluation Warning : The document was created with Spire.PDF for .NET.", "");
                                     }

                                     // Every collected picture is enrolled into the same frame
                                     // object, and each result replaces the previous one. ListAll
                                     // therefore gets one row per document, carrying the state
                                     // left by the last enrolled picture.
                                     if (images.Count > 0)
                                     {
                                         for (int z = 0; z < images.Count; z++)
                                         {
                                             try
                                             {
                                                 // The extracted pictures are encoded by Converter
                                                 // and then labelled .jpg, which is the extension
                                                 // enrollment sees.
                                                 objectFrame.FileExtension = ".jpg";

                                                 // Scaling to a 1×1 bitmap reduces the picture to one
                                                 // colour sample. A result of pure black (R, G and B
                                                 // all 0) counts as blank and is skipped.
                                                 Bitmap bmp = new Bitmap(images[z], new System.Drawing.Size(1, 1));

                                                 System.Drawing.Color c = bmp.GetPixel(0, 0);

                                                 // A picture is enrolled only if at least one channel
                                                 // of the sample is non-zero. For example, (0,0,0) is
                                                 // skipped and (0,0,1) is enrolled.
                                                 if (c.R != 0 || c.G != 0 || c.B != 0)
                                                 {
                                                     objectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(images[z]);
                                                     // The returned image objects are disposed but not
                                                     // set to null. FrameByteMedia is cleared once, after
                                                     // the whole branch.
                                                     objectFrame = new FunctionEnroll(mainWindow).EnrollImage(output: objectFrame, _paramCalculateAgeGender: _paramCalculateAgeGender, _paramExpectedFaces: _paramExpectedFaces, _paramRotationCheck: _paramRotationCheck);

                                                     objectFrame.FrameDrawingImage.Dispose();
                                                     objectFrame.FrameDrawingImageThumbnail.Dispose();
                                                     objectFrame.FrameCImage.Dispose();
                                                 }

                                             }
                                             catch (Exception ex)
                                             {
                                                 // A failure on one picture, including a decode
                                                 // failure on the 1×1 resize, skips only that
                                                 // picture. The document still counts as imported.
                                                 continue;
                                             }
                                         }
                                     }
                                 }
                                 else if (objectFrame.FileExtension.ToLower() == ".docx" || objectFrame.FileExtension.ToLower() == ".doc")
                                 {
                                     var images = new List<Image>();
                                     // Word files (.doc and .docx) are handled like PDFs. The
                                     // paragraph text of all sections is joined one line per
                                     // paragraph and appended once, followed by a newline.
                                     Document doc = new Document(item);

                                     StringBuilder sb = new StringBuilder();

                                     foreach (Section section in doc.Sections)
                                     {
                                         foreach (Paragraph paragraph in section.Paragraphs)
                                         {
                                             sb.AppendLine(paragraph.Text);
                                         }
                                     }
                                     objectFrame.FileDescription = objectFrame.FileDescription + sb.ToString() + "\n";
                                     
                                     // A second pass over the same sections collects the inline
                                     // pictures, in document order, from the child objects of each
                                     // paragraph.
                                     foreach (Section section in doc.Sections)
                                     {
                                         foreach (Paragraph paragraph in section.Paragraphs)
                                         {
                                             foreach (DocumentObject obj in paragraph.ChildObjects)
                                             {
                                                 if (obj.DocumentObjectType == DocumentObjectType.Picture)
                                                 {
                                                     DocPicture pic = obj as DocPicture;
                                                     images.Add(pic.Image);
                                                 }

                                             }
                                         }
                                     }

                                     if (images.Count > 0)
                                     {
                                         for (int z = 0; z < images.Count; z++)
                                         {
                                             try
                                             {
                                                 objectFrame.FileExtension = ".jpg";

                                                 Bitmap bmp = new Bitmap(images[z], new System.Drawing.Size(1, 1));

                                                 System.Drawing.Color c = bmp.GetPixel(0, 0);

                                                 if (c.R != 0 || c.G != 0 || c.B != 0)
                                                 {
                                                     objectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(images[z]);
                                                     objectFrame = new FunctionEnroll(mainWindow).EnrollImage(output: objectFrame, _paramCalculateAgeGender: _paramCalculateAgeGender, _paramExpectedFaces: _paramExpectedFaces, _paramRotationCheck: _paramRotationCheck);

                                                     objectFrame.FrameDrawingImage.Dispose();
                                                     objectFrame.FrameDrawingImageThumbnail.Dispose();
                                                     objectFrame.FrameCImage.Dispose();
                                                 }

                                             }
                                             catch (Exception ex)
                                             {
                                                 continue;
                                             }
                                         }
                                     }
                                 }
                             }

                             // Releases the media bytes before the frame is kept in ListAll. The
                             // add is synchronous, so the worker waits until the UI thread has
                             // taken the item.
                             objectFrame.FrameByteMedia = null;
                             // The grids are bound to the lists, so the lists change on the UI
                             // thread only.
                             Application.Current.Dispatcher.Invoke(() => ListAll.Add(objectFrame));
                         }
                         else if (_mode == "Target")
                         {
                             // In Target mode, rotation checking is stored on the frame itself
                             // rather than passed to the enroll call. Only the value 1 turns it
                             // on.
                             objectFrame.IsCheckRotate = _paramRotationCheck == 1;
                             if (objectFrame.FileType == "1")
                             {
                                 objectFrame.FilePathMedia = item;
                                 objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                                 objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                                 objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                                 objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                                 // FrameTimestamp is set to the full file name, such as photo.jpg,
                                 // for target images.
                                 objectFrame.FrameTimestamp = objectFrame.FileNameFull;
                                 objectFrame.FileDateImported = ((int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                                 objectFrame.FrameByteMedia = File.ReadAllBytes(item);
                                 // WebP is decoded as for media imports.
                                 if (objectFrame.FileExtension.ToLower() == ".webp")
                                 {
                                     objectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(new Converter().ByteToMat(objectFrame.FrameByteMedia).ToBitmap());
                                 }
                                 // EnrollTargetImage receives only the frame and the expected face
                                 // count. Age/gender and rotation settings reach it only through
                                 // the frame.
                                 objectFrame = new FunctionEnroll(mainWindow).EnrollTargetImage(objectFrame, _paramExpectedFaces);
                                 // As in the Media branch, the frame kept in ListAll holds only
                                 // metadata and thumbnail bytes; the bytes themselves are dropped
                                 // below.
                                 objectFrame.FrameDrawingImage.Dispose();
                                 objectFrame.FrameDrawingImage = null;
                                 objectFrame.FrameDrawingImageThumbnail.Dispose();
                                 objectFrame.FrameDrawingImageThumbnail = null;
                                 objectFrame.FrameCImage.Dispose();
                                 objectFrame.FrameCImage = null;
                                 objectFrame.ListFaces = null;
                             }
                             else if (objectFrame.FileType == "2")
                             {
                                 objectFrame.FilePathMedia = item;
                                 objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                                 objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                                 objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                                 objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                                 objectFrame.FrameTimestamp = objectFrame.FileNameFull;
                                 objectFrame.FileDateImported = ((int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

                                 // The same 32 KB copy as in Media mode. Here the MemoryStream is
                                 // disposed after ToArray, which is safe because ToArray already
                                 // returned a separate array.
                                 Stream sourceStream = File.OpenRead(objectFrame.FilePathMedia);
                                 byte[] buffer = new byte[32768];
                                 MemoryStream ms = new MemoryStream();
                                 int read;

                                 while ((read = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                                 {
                                     ms.Write(buffer, 0, read);
                                 }

                                 objectFrame.FrameByteMedia = ms.ToArray();

                                 ms.Dispose();
                                 sourceStream.Close();


                                 objectFrame = new FunctionEnroll(mainWindow).EnrollTargetVideo(objectFrame);

                                 // In Target mode a video frame is added to ListAll here, before
                                 // ProcessTargetVideo runs, and the grid is rebound at once so the
                                 // row shows while the longer processing continues. The FileType
                                 // check below keeps this item from being added a second time.
                                 Application.Current.Dispatcher.Invoke(() => ListAll.Add(objectFrame));

                                 Application.Current.Dispatcher.Invoke(new Action(() =>
                                 {
                                     radGridViewAll.ItemsSource = ListAll;
                                 }));

                                 // ProcessTargetVideo runs after the row is shown and returns a
                                 // new frame object. The row in ListAll still refers to the frame
                                 // that was added earlier.
                                 objectFrame = new FunctionEnroll(mainWindow).ProcessTargetVideo(objectFrame);
                                 // The processed target video frame is written to the local
                                 // database here. No other Target branch in this method inserts
                                 // into dbLocal.
                                 mainWindow.dbLocal.dbTargetManagementItemTemplate.Insert(objectFrame);
                             }
                             else if (objectFrame.FileType == "4")
                             {
                                 // Same extraction as the Media path for PDF and Word files. The
                                 // differences are that FrameTimestamp is set, and each non-blank
                                 // picture goes through EnrollTargetImage instead of EnrollImage.
                                 objectFrame.FileType = "1";
                                 objectFrame.FilePathMedia = item;
                                 objectFrame.FileName = objectFrame.FilePathMedia.Split('\\')[objectFrame.FilePathMedia.Split('\\').Length - 1];
                                 objectFrame.FileExtension = Path.GetExtension(objectFrame.FileName);
                                 objectFrame.FileName = objectFrame.FileName.Replace(objectFrame.FileExtension, "");
                                 objectFrame.FileNameFull = objectFrame.FileName + objectFrame.FileExtension;
                                 objectFrame.FrameTimestamp = objectFrame.FileNameFull;
                                 objectFrame.FileDateImported = ((int)(System.DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

                                 if (objectFrame.FileExtension.ToLower() == ".pdf")
                                 {
                                     var images = new List<Image>();
                                     PdfDocument pdf = new PdfDocument();
                                     pdf.LoadFromFile(item);
                                     for (int i = 0; i < pdf.Pages.Count; i++)
                                     {
                                         PdfPageBase page = pdf.Pages[i];
                                         Image[] imgarray = page.ExtractImages();
                                         objectFrame.FileDescription = objectFrame.FileDescription + page.ExtractText() + "\n";

                                         if ((null != imgarray) && (imgarray.Length > 0))
                                         {
                                             images.AddRange(imgarray);
                                         }

                                         objectFrame.FileDescription = objectFrame.FileDescription.Replace("Evaluation Warning : The document was created with Spire.PDF for .NET.", "");
                                     }

                                     if (images.Count > 0)
                                     {
                                         for (int z = 0; z < images.Count; z++)
                                         {
                                             try
                                             {
                                                 objectFrame.FileExtension = ".jpg";

                                                 Bitmap bmp = new Bitmap(images[z], new System.Drawing.Size(1, 1));

                                                 System.Drawing.Color c = bmp.GetPixel(0, 0);

                                                 if (c.R != 0 || c.G != 0 || c.B != 0)
                                                 {
                                                     objectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(images[z]);
                                                     objectFrame = new FunctionEnroll(mainWindow).EnrollTargetImage(objectFrame, _paramExpectedFaces);

                                                     objectFrame.FrameDrawingImage.Dispose();
                                                     objectFrame.FrameDrawingImageThumbnail.Dispose();
                                                     objectFrame.FrameCImage.Dispose();
                                                 }

                                             }
                                             catch (Exception ex)
                                             {
                                                 continue;
                                             }
                                         }
                                     }
                                 }
                                 else if (objectFrame.FileExtension.ToLower() == ".docx" || objectFrame.FileExtension.ToLower() == ".doc")
                                 {
                                     var images = new List<Image>();
                                     Document doc = new Document(item);

                                     StringBuilder sb = new StringBuilder();

                                     foreach (Section section in doc.Sections)
                                     {
                                         foreach (Paragraph paragraph in section.Paragraphs)
                                         {
                                             sb.AppendLine(paragraph.Text);
                                         }
                                     }

                                     objectFrame.FileDescription = objectFrame.FileDescription + sb.ToString() + "\n";

                                     foreach (Section section in doc.Sections)
                                     {
                                         foreach (Paragraph paragraph in section.Paragraphs)
                                         {
                                             foreach (DocumentObject obj in paragraph.ChildObjects)
                                             {
                                                 if (obj.DocumentObjectType == DocumentObjectType.Picture)
                                                 {
                                                     DocPicture pic = obj as DocPicture;
                                                     images.Add(pic.Image);
                                                 }

                                             }
                                         }
                                     }
                                     if (images.Count > 0)
                                     {
                                         for (int z = 0; z < images.Count; z++)
                                         {
                                             try
                                             {
                                                 objectFrame.FileExtension = ".jpg";

                                                 Bitmap bmp = new Bitmap(images[z], new System.Drawing.Size(1, 1));

                                                 System.Drawing.Color c = bmp.GetPixel(0, 0);

                                                 if (c.R != 0 || c.G != 0 || c.B != 0)
                                                 {
                                                     objectFrame.FrameByteMedia = new Converter().DrawingImageToByteArray(images[z]);
                                                     objectFrame = new FunctionEnroll(mainWindow).EnrollTargetImage(objectFrame, _paramExpectedFaces);

                                                     objectFrame.FrameDrawingImage.Dispose();
                                                     objectFrame.FrameDrawingImageThumbnail.Dispose();
                                                     objectFrame.FrameCImage.Dispose();
                                                 }

                                             }
                                             catch (Exception ex)
                                             {
                                                 continue;
                                             }
                                         }
                                     }
                                 }
                             }

                             objectFrame.FrameByteMedia = null;

                             // Video targets were already added above, so only non-video items
                             // are added here.
                             if (objectFrame.FileType != "2")
                                 Application.Current.Dispatcher.Invoke(() => ListAll.Add(objectFrame));

                             // Forces a garbage collection after each Target file so that the
                             // large buffers and images released above are reclaimed before the
                             // next file is read.
                             GC.Collect();
                         }

                     }
                     catch (Exception ex)
                     {
                         // Any failure within a file lands here, and the loop moves on to the next
                         // path. The size message is chosen by matching the exception text. Every
                         // other failure is recorded silently.
                         if (ex.Message.ToLower().Contains("stream was too long"))
                         {
                             MessageBox.Show(objectFrame.FileName + " is to big. Try to split document into 2GB parts.", "Error");
                         }

                         // The possibly half-filled frame goes into both lists, so failed files
                         // still advance the processed count and the progress bar.
                         Application.Current.Dispatcher.Invoke(() =>
                         {
                             ListAll.Add(objectFrame);
                             ListNotImported.Add(objectFrame);
                         });
                     }

                     // Runs after every file, including failures. It refreshes the bindings and
                     // recomputes all the labels from the current list counts.
                     Application.Current.Dispatcher.Invoke(new Action(() =>
                     {
                         radGridViewAll.ItemsSource = ListAll;
                         radGridViewNotImported.ItemsSource = ListNotImported;
                         // The percentage is processed items over total paths, rounded to one
                         // decimal place. For example, 3 of 8 gives 300/8 = 37.5.
                         var progressPercent = Math.Round((float)(ListAll.Count * 100) / filePaths.Length, 1);
                         progress.Value = progressPercent;
                         lblProgress.Content = progressPercent + "%";
                         lblProcessed.Content = ListAll.Count.ToString("N0") + " / " + filePaths.Length.ToString("N0");
                         lblAll.Content = "Processed documents: " + ListAll.Count.ToString();
                         lblNotEnrolled.Content = "Not imported documents: " + ListNotImported.Count.ToString("N0");
                         // Elapsed time is rounded to whole seconds and shown as hh:mm:ss. For
                         // example, 3725.6 s becomes 3726 s, shown as 01:02:06. Whole days are not
                         // shown.
                         lblElapsed.Content = TimeSpan.FromSeconds(Math.Round(stopwatch.Elapsed.TotalSeconds)).ToString(@"hh\:mm\:ss");
                     }));
                 }
                 // Runs once the loop ends, whether by finishing or by stopping. It sets the flag
                 // to "Stop" so Window_Closing allows the close, hides the stop button and
                 // highlights the back button.
                 Application.Current.Dispatcher.Invoke(new Action(() =>
                 {
                     btnStop.Visibility = Visibility.Collapsed;
                     this.ProcessStatus = "Stop";
                     btnBack.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
                 }));

             });
        }

        /// <summary>
        /// Asks for confirmation, then only sets the flag and hides the button. The worker notices
        /// the flag before its next file, and the final block of the task then runs as usual.
        /// </summary>
        private void RadRibbonRadioButton_Click_Stop(object sender, RoutedEventArgs e)
        {
            MessageBoxResult dlgResult = MessageBox.Show("Are you sure you want to STOP processing?", "STOP confirmation", MessageBoxButton.YesNo);
            if (dlgResult == MessageBoxResult.Yes)
            {
                this.ProcessStatus = "Stop";
                btnStop.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Replaces the last row of ListAll with the given frame, on the UI thread, and rebinds the
        /// grid. With an empty list the index is -1, and the indexer throws.
        /// </summary>
        public void UpdateStatusAll(ObjectFrame _objectFrame)
        {
            this.Dispatcher.Invoke(() =>
            {
                ListAll[ListAll.Count - 1] = _objectFrame;
                radGridViewAll.ItemsSource = ListAll;
            });
        }

        /// <summary>
        /// Close still passes through Window_Closing, so Escape has no effect until ProcessStatus
        /// is "Stop".
        /// </summary>
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Cancels any close while the import runs and shows a notice. Otherwise it removes the
        /// blur from the main window.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.ProcessStatus != "Stop")
            {
                MessageBox.Show("Window cannot be closed. Process is still running.", "Info");
                e.Cancel = true;
            }
            else
            {
                mainWindow.Effect = null;
            }
        }

        /// <summary>
        /// While the import runs, the user must confirm. Confirming sets the flag to "Stop" before
        /// Close, so Window_Closing lets the close go through. The worker may still finish its
        /// current file after the window closes.
        /// </summary>
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            if (this.ProcessStatus != "Stop")
            {
                MessageBoxResult dlgResult = MessageBox.Show("Are you sure you want to close while process is running?", "Warning", MessageBoxButton.YesNo);
                if (dlgResult == MessageBoxResult.Yes)
                {
                    this.ProcessStatus = "Stop";
                    mainWindow.Effect = null;
                    this.Close();
                }
            }
            else
            {
                this.ProcessStatus = "Stop";
                mainWindow.Effect = null;
                this.Close();
            }
        }

        /// <summary>
        /// Clears the other grid's selection so that only one row is selected across both grids.
        /// The preview is replaced only for type "1" rows; for other rows the previous image stays.
        /// </summary>
        private void radGridViewAll_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            radGridViewNotImported.SelectedItem = null;

            if (radGridViewAll.SelectedItem != null)
            {
                try
                {
                    var item = (ObjectFrame)radGridViewAll.SelectedItem;
                    if (item.FileType == "1")
                    {
                        // The preview is built from the thumbnail bytes, because the full media
                        // bytes were released during import. Any failure in the conversion or the
                        // cast is ignored.
                        imgPreview.Source = mainWindow.CONVERT.ByteToBitmapSource(item.FrameByteThumbnail);
                    }
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        /// <summary>
        /// Unlike the All grid's handler, this one clears the preview first, so selecting a
        /// non-image failed row leaves the preview empty.
        /// </summary>
        private void radGridViewNotImported_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            radGridViewAll.SelectedItem = null;
            imgPreview.Source = null;

            if (radGridViewNotImported.SelectedItem != null)
            {
                try
                {
                    var item = (ObjectFrame)radGridViewNotImported.SelectedItem;
                    if (item.FileType == "1")
                    {
                        imgPreview.Source = mainWindow.CONVERT.ByteToBitmapSource(item.FrameByteThumbnail);
                    }
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        /// <summary>
        /// Removes the highlight border from the current cell each time the current cell changes in
        /// the All grid.
        /// </summary>
        private void radGridViewAll_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewAll.CurrentCell != null)
            {
                radGridViewAll.CurrentCell.CurrentBorderBrush = null;
            }
        }

        /// <summary>
        /// Does the same for the failed-items grid: the current cell shows no border.
        /// </summary>
        private void radGridViewNotImported_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewNotImported.CurrentCell != null)
            {
                radGridViewNotImported.CurrentCell.CurrentBorderBrush = null;
            }
        }
    }

}
