// Stand-in for Telerik UI for WPF: the cartesian chart. A chart is a renderer, so this one draws
// nothing; it holds its axes, series, data points and behaviours.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Charting;

namespace Telerik.Charting
{
    public abstract class DataPoint
    {
        public object Label { get; set; }
        public bool IsSelected { get; set; }
    }

    public abstract class CategoricalDataPointBase : DataPoint
    {
        public object Category { get; set; }
    }

    public class CategoricalDataPoint : CategoricalDataPointBase
    {
        public double? Value { get; set; }
    }

    public class DataPointCollection<T> : ObservableCollection<T> where T : DataPoint { }
}

namespace Telerik.Windows.Controls.ChartView
{
    /// <summary>
    /// Only None and Rotate exist in this stub, whereas Telerik's AxisLabelFitMode also has
    /// MultiLine.
    /// </summary>
    public enum AxisLabelFitMode { None, Rotate }

    /// <summary>
    /// Only None and Single exist in this stub, whereas Telerik's ChartDataPointSelectionMode also
    /// has Multiple.
    /// </summary>
    public enum ChartDataPointSelectionMode { None, Single }

    public abstract class CartesianAxis : Control
    {
        public static readonly DependencyProperty TitleProperty = Build.Property<CartesianAxis>("Title", typeof(object), null);

        public object Title { get { return GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
    }

    public class LinearAxis : CartesianAxis { }

    public class CategoricalAxis : CartesianAxis
    {
        public static readonly DependencyProperty LabelFitModeProperty = Build.Property<CategoricalAxis>("LabelFitMode", typeof(AxisLabelFitMode), AxisLabelFitMode.None);

        public AxisLabelFitMode LabelFitMode { get { return (AxisLabelFitMode)GetValue(LabelFitModeProperty); } set { SetValue(LabelFitModeProperty, value); } }
    }

    public abstract class CategoricalSeriesBase : Control
    {
        public static readonly DependencyProperty ShowLabelsProperty = Build.Property<CategoricalSeriesBase>("ShowLabels", typeof(bool), false);

        private readonly DataPointCollection<CategoricalDataPoint> dataPoints = new DataPointCollection<CategoricalDataPoint>();

        public DataPointCollection<CategoricalDataPoint> DataPoints { get { return dataPoints; } }
        public bool ShowLabels { get { return (bool)GetValue(ShowLabelsProperty); } set { SetValue(ShowLabelsProperty, value); } }
    }

    public class BarSeries : CategoricalSeriesBase
    {
        public static readonly DependencyProperty PointTemplateProperty = Build.Property<BarSeries>("PointTemplate", typeof(DataTemplate), null);

        public DataTemplate PointTemplate { get { return (DataTemplate)GetValue(PointTemplateProperty); } set { SetValue(PointTemplateProperty, value); } }
    }

    public class LineSeries : CategoricalSeriesBase
    {
        public static readonly DependencyProperty StrokeProperty = Build.Property<LineSeries>("Stroke", typeof(Brush), null);

        public Brush Stroke { get { return (Brush)GetValue(StrokeProperty); } set { SetValue(StrokeProperty, value); } }
    }

    public class ChartSelectionChangedEventArgs : EventArgs { }

    public abstract class ChartBehavior : DependencyObject { }

    /// <summary>Selection of data points; the stand-in chart draws no points to click, so it holds the mode only.</summary>
    public class ChartSelectionBehavior : ChartBehavior
    {
        public static readonly DependencyProperty DataPointSelectionModeProperty = DependencyProperty.Register("DataPointSelectionMode", typeof(ChartDataPointSelectionMode),
            typeof(ChartSelectionBehavior), new PropertyMetadata(ChartDataPointSelectionMode.Single));

        public ChartDataPointSelectionMode DataPointSelectionMode { get { return (ChartDataPointSelectionMode)GetValue(DataPointSelectionModeProperty); } set { SetValue(DataPointSelectionModeProperty, value); } }

#pragma warning disable CS0067 // nothing raises it: no points are drawn to be clicked
        public event EventHandler<ChartSelectionChangedEventArgs> SelectionChanged;
#pragma warning restore CS0067
    }

    [ContentProperty("Series")]
    public class RadCartesianChart : Control
    {
        public static readonly DependencyProperty HorizontalAxisProperty = Build.Property<RadCartesianChart>("HorizontalAxis", typeof(CartesianAxis), null);
        public static readonly DependencyProperty VerticalAxisProperty = Build.Property<RadCartesianChart>("VerticalAxis", typeof(CartesianAxis), null);

        private readonly ObservableCollection<CategoricalSeriesBase> series = new ObservableCollection<CategoricalSeriesBase>();
        private readonly ObservableCollection<ChartBehavior> behaviors = new ObservableCollection<ChartBehavior>();

        public CartesianAxis HorizontalAxis { get { return (CartesianAxis)GetValue(HorizontalAxisProperty); } set { SetValue(HorizontalAxisProperty, value); } }
        public CartesianAxis VerticalAxis { get { return (CartesianAxis)GetValue(VerticalAxisProperty); } set { SetValue(VerticalAxisProperty, value); } }
        /// <summary>
        /// Series takes only categorical series in this stub, while Telerik's RadCartesianChart
        /// also takes other cartesian series, such as scatter series.
        /// </summary>
        public ObservableCollection<CategoricalSeriesBase> Series { get { return series; } }
        public ObservableCollection<ChartBehavior> Behaviors { get { return behaviors; } }
    }
}
