// Stand-in for Telerik UI for WPF: the map. RadMap is a renderer, so this one draws no map; it
// holds its layers, centre and zoom level, and reports clicks as geographic locations.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telerik.Windows.Controls.Map
{
    /// <summary>A geographic point in degrees.</summary>
    public struct Location
    {
        public Location(double latitude, double longitude) : this()
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    /// <summary>Zoom levels between which an item is shown.</summary>
    public struct ZoomRange
    {
        public ZoomRange(double min, double max) : this()
        {
            Min = min;
            Max = max;
        }

        public double Min { get; set; }
        public double Max { get; set; }
    }

    /// <summary>Where an item of a layer lies on the map, and at which zoom levels it shows.</summary>
    public static class MapLayer
    {
        public static readonly DependencyProperty LocationProperty = DependencyProperty.RegisterAttached("Location", typeof(Location), typeof(MapLayer), new PropertyMetadata(new Location()));
        public static readonly DependencyProperty ZoomRangeProperty = DependencyProperty.RegisterAttached("ZoomRange", typeof(ZoomRange), typeof(MapLayer), new PropertyMetadata(new ZoomRange()));

        public static Location GetLocation(DependencyObject element) { return (Location)element.GetValue(LocationProperty); }
        public static void SetLocation(DependencyObject element, Location value) { element.SetValue(LocationProperty, value); }
        public static ZoomRange GetZoomRange(DependencyObject element) { return (ZoomRange)element.GetValue(ZoomRangeProperty); }
        public static void SetZoomRange(DependencyObject element, ZoomRange value) { element.SetValue(ZoomRangeProperty, value); }
    }

    /// <summary>Layer holding the items shown on a map; an item can be selected.</summary>
    public class VisualizationLayer : ListBox { }

    public class MapMouseRoutedEventArgs : RoutedEventArgs
    {
        public MapMouseRoutedEventArgs(RoutedEvent routedEvent, object source, Location location) : base(routedEvent, source)
        {
            Location = location;
        }

        public Location Location { get; private set; }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((EventHandler<MapMouseRoutedEventArgs>)genericHandler)(genericTarget, this);
        }
    }

    public class RadMap : ItemsControl
    {
        public static readonly DependencyProperty CenterProperty = Build.Property<RadMap>("Center", typeof(Location), new Location());
        public static readonly DependencyProperty ZoomLevelProperty = Build.Property<RadMap>("ZoomLevel", typeof(double), 1d);
        public static readonly RoutedEvent MapMouseClickEvent = EventManager.RegisterRoutedEvent("MapMouseClick", RoutingStrategy.Bubble, typeof(EventHandler<MapMouseRoutedEventArgs>), typeof(RadMap));

        public RadMap()
        {
            AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler((sender, e) =>
                RaiseEvent(new MapMouseRoutedEventArgs(MapMouseClickEvent, this, LocationAt(e.GetPosition(this))))), true);
        }

        public Location Center { get { return (Location)GetValue(CenterProperty); } set { SetValue(CenterProperty, value); } }
        public double ZoomLevel { get { return (double)GetValue(ZoomLevelProperty); } set { SetValue(ZoomLevelProperty, value); } }

        public event EventHandler<MapMouseRoutedEventArgs> MapMouseClick { add { AddHandler(MapMouseClickEvent, value); } remove { RemoveHandler(MapMouseClickEvent, value); } }

        /// <summary>
        /// The location under a point of the control, on a Web Mercator world of 256 * 2^ZoomLevel
        /// pixels whose Center lies in the middle of the control.
        /// </summary>
        private Location LocationAt(Point point)
        {
            double world = 256 * Math.Pow(2, ZoomLevel);
            double sin = Math.Sin(Center.Latitude * Math.PI / 180);
            double x = (Center.Longitude + 180) / 360 + (point.X - ActualWidth / 2) / world;
            double y = 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI) + (point.Y - ActualHeight / 2) / world;
            double latitude = 90 - 360 * Math.Atan(Math.Exp((y - 0.5) * 2 * Math.PI)) / Math.PI;
            return new Location(latitude, x * 360 - 180);
        }
    }
}
