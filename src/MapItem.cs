using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.Map;

namespace RaldeDex
{
    /// <summary>
    /// A marker on a map layer; the item templates bind Location, ZoomRange and Caption. Guid is
    /// the key of the file or post that the marker stands for.
    /// </summary>
    public class MapItem
    {
        public string Caption { get; set; }
        public string Guid { get; set; }
        public Location Location { get; set; }
        public double BaseZoomLevel { get; set; }
        public ZoomRange ZoomRange { get; set; }
        public BitmapSource Icon { get; set; }
        public string Background { get; set; }
        public string BorderColor { get; set; }

        public MapItem(string _caption, string _guid, Location _location, double _baseZoomLevel, ZoomRange _zoomRange, BitmapSource _icon, string _background, string _borderColor)
        {
            Caption = _caption;
            Guid = _guid;
            Location = _location;
            BaseZoomLevel = _baseZoomLevel;
            ZoomRange = _zoomRange;
            Icon = _icon;
            Background = _background;
            BorderColor = _borderColor;
        }
    }
}
