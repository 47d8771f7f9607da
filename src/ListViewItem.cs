using System.Windows.Media.Imaging;

namespace RaldeDex
{
    /// <summary>
    /// A face tile of the project's lists. Type names the kind of tile ("Recognized",
    /// "AnalysisUnknown", "TargetEnroll", ...), which decides the tile's menu; the "2" members
    /// describe a second, linked face. Colours are brush names or hex strings.
    /// </summary>
    public class ListViewItem
    {
        public string Guid { get; set; }
        public int Id1 { get; set; }
        public int ListIndex { get; set; }
        public string Type { get; set; }
        public string Type2 { get; set; }
        public string Title1 { get; set; }
        public string Title2 { get; set; }
        public string Name1 { get; set; }
        public string Description { get; set; }
        public string Age1 { get; set; }
        public string Gender1 { get; set; }
        public string Probability1 { get; set; }
        public string ProbabilityFontColor1 { get; set; }
        public int RecognizedQuality { get; set; }
        public string TargetSetName { get; set; }
        public string TargetPriority { get; set; }
        public string TargetType { get; set; }
        public string TileColor1 { get; set; }
        public string BorderColor1 { get; set; }
        public double Timeframe { get; set; }

        public BitmapSource DetectedFace1 { get; set; }
        public BitmapSource DetectedFace2 { get; set; }
        public BitmapSource SourceImage { get; set; }
        public string SourceName { get; set; }
        public ObjectFace ObjectFace1 { get; set; }
        public ObjectFace ObjectFace2 { get; set; }
        public ObjectFrame ObjectFrame1 { get; set; }
        public ObjectFrame ObjectFrame2 { get; set; }
        public FML Train_FML { get; set; }
    }
}
