// Stand-in for Spire.PDF (not served here): it hands on to the served PdfPig, which reads the
// text and the embedded pictures of each page. Pictures PdfPig can turn into PNG, and JPEG
// pictures, come back as images; others (JPEG 2000, JBIG2) are left out.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace Spire.Pdf
{
    public class PdfDocument
    {
        public PdfPageCollection Pages { get; private set; } = new PdfPageCollection(new PdfPageBase[0]);

        /// <summary>Reads every page of the file, which is closed again before this returns.</summary>
        public void LoadFromFile(string fileName)
        {
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(fileName))
                Pages = new PdfPageCollection(document.GetPages().Select(page => new PdfPageBase(page)).ToList());
        }
    }

    public class PdfPageCollection : ReadOnlyCollection<PdfPageBase>
    {
        internal PdfPageCollection(IList<PdfPageBase> pages) : base(pages) { }
    }

    public class PdfPageBase
    {
        private readonly string text;
        private readonly Image[] images;

        internal PdfPageBase(Page page)
        {
            text = ContentOrderTextExtractor.GetText(page);
            images = page.GetImages().Select(ToImage).Where(image => image != null).ToArray();
        }

        /// <summary>The page's text in the order it is drawn, lines broken where the text moves down.</summary>
        public string ExtractText()
        {
            return text;
        }

        public Image[] ExtractImages()
        {
            return images;
        }

        private static Image ToImage(IPdfImage picture)
        {
            byte[] bytes;
            if (!picture.TryGetPng(out bytes)) bytes = picture.RawBytes.ToArray();
            // The image keeps reading from its stream, so the stream is not closed.
            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
    }
}
