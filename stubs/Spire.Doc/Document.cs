// Stand-in for Spire.Doc (not served here): reads a Word .docx from its own zip parts with
// System.IO.Compression and XML. Sections hold the paragraphs of the document body (not those in
// tables), each with its text and, as child objects, its pictures. A .doc (binary Word) file is
// not a zip and is not read: opening one throws InvalidDataException.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Spire.Doc.Collections;
using Spire.Doc.Documents;
using Spire.Doc.Fields;

namespace Spire.Doc
{
    public class Document
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private static readonly XNamespace Relationships = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly XNamespace Drawing = "http://schemas.openxmlformats.org/drawingml/2006/main";
        private static readonly XNamespace Vml = "urn:schemas-microsoft-com:vml";
        private static readonly XNamespace Compatibility = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        public Document(string fileName)
        {
            List<Section> sections = new List<Section>();
            using (ZipArchive zip = new ZipArchive(File.OpenRead(fileName), ZipArchiveMode.Read))
            {
                XElement body = Load(zip, "word/document.xml").Root.Element(W + "body");
                ZipArchiveEntry relationsEntry = zip.GetEntry("word/_rels/document.xml.rels");
                Dictionary<string, string> targets = relationsEntry == null ? new Dictionary<string, string>() :
                    Load(zip, relationsEntry.FullName).Root.Elements(Relationships + "Relationship")
                        .Where(relation => (string)relation.Attribute("TargetMode") != "External")
                        .ToDictionary(relation => (string)relation.Attribute("Id"), relation => (string)relation.Attribute("Target"));

                List<Paragraph> paragraphs = new List<Paragraph>();
                foreach (XElement p in body.Elements(W + "p"))
                {
                    paragraphs.Add(ReadParagraph(zip, p, targets));
                    // A paragraph that carries section properties is the last of its section.
                    if (p.Elements(W + "pPr").Elements(W + "sectPr").Any())
                    {
                        sections.Add(new Section(paragraphs));
                        paragraphs = new List<Paragraph>();
                    }
                }
                sections.Add(new Section(paragraphs));
            }
            Sections = new SectionCollection(sections);
        }

        public SectionCollection Sections { get; private set; }

        private static XDocument Load(ZipArchive zip, string part)
        {
            using (Stream stream = zip.GetEntry(part).Open())
                return XDocument.Load(stream);
        }

        private static Paragraph ReadParagraph(ZipArchive zip, XElement p, Dictionary<string, string> targets)
        {
            // The VML fallback of a drawing repeats its picture, so fallbacks are passed over.
            IEnumerable<XElement> content = p.Descendants().Where(e => !e.Ancestors(Compatibility + "Fallback").Any());
            string text = string.Concat(content.Where(e => e.Parent.Name == W + "r")
                .Select(e => e.Name == W + "t" ? e.Value : e.Name == W + "tab" ? "\t" : e.Name == W + "br" || e.Name == W + "cr" ? "\n" : ""));

            List<DocumentObject> pictures = new List<DocumentObject>();
            foreach (XElement reference in content.Where(e => e.Name == Drawing + "blip" || e.Name == Vml + "imagedata"))
            {
                string id = (string)reference.Attribute(R + "embed") ?? (string)reference.Attribute(R + "id");
                string target;
                if (id == null || !targets.TryGetValue(id, out target)) continue;
                Image image = ReadImage(zip, target.StartsWith("/") ? target.Substring(1) : "word/" + target);
                if (image != null) pictures.Add(new DocPicture(image));
            }
            return new Paragraph(text, pictures);
        }

        /// <summary>Null when the part is missing or is not a picture GDI+ can read.</summary>
        private static Image ReadImage(ZipArchive zip, string part)
        {
            ZipArchiveEntry entry = zip.GetEntry(part);
            if (entry == null) return null;
            // The image keeps reading from its stream, so the stream is not closed.
            MemoryStream memory = new MemoryStream();
            using (Stream stream = entry.Open())
                stream.CopyTo(memory);
            try
            {
                return Image.FromStream(memory);
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
    }

    /// <summary>A part of the document and the objects it directly holds.</summary>
    public abstract class DocumentObject
    {
        protected DocumentObject(IList<DocumentObject> childObjects)
        {
            ChildObjects = new DocumentObjectCollection(childObjects);
        }

        public DocumentObjectCollection ChildObjects { get; private set; }

        public abstract DocumentObjectType DocumentObjectType { get; }
    }

    public class Section
    {
        internal Section(IList<Paragraph> paragraphs)
        {
            Paragraphs = new ParagraphCollection(paragraphs);
        }

        public ParagraphCollection Paragraphs { get; private set; }
    }
}

namespace Spire.Doc.Documents
{
    public enum DocumentObjectType { Paragraph, Picture }

    /// <summary>A paragraph: its text, and its pictures as child objects.</summary>
    public class Paragraph : DocumentObject
    {
        internal Paragraph(string text, IList<DocumentObject> pictures) : base(pictures)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override DocumentObjectType DocumentObjectType { get { return DocumentObjectType.Paragraph; } }
    }
}

namespace Spire.Doc.Fields
{
    public class DocPicture : DocumentObject
    {
        internal DocPicture(Image image) : base(new DocumentObject[0])
        {
            Image = image;
        }

        public Image Image { get; private set; }

        public override DocumentObjectType DocumentObjectType { get { return DocumentObjectType.Picture; } }
    }
}

namespace Spire.Doc.Collections
{
    public class SectionCollection : ReadOnlyCollection<Section>
    {
        internal SectionCollection(IList<Section> sections) : base(sections) { }
    }

    public class ParagraphCollection : ReadOnlyCollection<Paragraph>
    {
        internal ParagraphCollection(IList<Paragraph> paragraphs) : base(paragraphs) { }
    }

    public class DocumentObjectCollection : ReadOnlyCollection<DocumentObject>
    {
        internal DocumentObjectCollection(IList<DocumentObject> objects) : base(objects) { }
    }
}
