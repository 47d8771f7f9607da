// Stand-in for Telerik UI for WPF: the diagram. A diagram is a renderer, so this one draws no links
// and computes no layout; it lists the graph's nodes as selectable shapes and holds its settings.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Diagrams.Core;

namespace Telerik.Windows.Diagrams.Core
{
    public enum LayoutType { Tree }

    /// <summary>The project picks its tree layout type by number.</summary>
    public enum TreeLayoutType { }

    public enum MouseTool { PointerTool }

    public abstract class LayoutSettings { }

    public class TreeLayoutSettings : LayoutSettings
    {
        public TreeLayoutType TreeLayoutType { get; set; }
        public double VerticalDistance { get; set; }
    }

    /// <summary>A graph given to a diagram: its nodes are the diagram's shapes.</summary>
    public interface IGraphSource
    {
        IEnumerable Items { get; }
    }
}

namespace Telerik.Windows.Controls.Diagrams.Extensions.ViewModels
{
    public class NodeViewModelBase
    {
        public Point Position { get; set; }
    }

    public class LinkViewModelBase<T> where T : NodeViewModelBase
    {
        public LinkViewModelBase(T source, T target)
        {
            Source = source;
            Target = target;
        }

        public T Source { get; private set; }
        public T Target { get; private set; }
    }

    public class ObservableGraphSourceBase<TNode, TLink> : IGraphSource where TNode : NodeViewModelBase where TLink : LinkViewModelBase<TNode>
    {
        private readonly ObservableCollection<TNode> internalItems = new ObservableCollection<TNode>();
        private readonly ObservableCollection<TLink> internalLinks = new ObservableCollection<TLink>();

        public ObservableCollection<TNode> InternalItems { get { return internalItems; } }
        IEnumerable IGraphSource.Items { get { return internalItems; } }

        public void AddNode(TNode node) { internalItems.Add(node); }
        public void AddLink(TLink link) { internalLinks.Add(link); }
    }
}

namespace Telerik.Windows.Controls
{
    public class RadDiagramShape : ListBoxItem
    {
        public static readonly DependencyProperty PositionProperty = Build.Property<RadDiagramShape>("Position", typeof(Point), new Point());

        public Point Position { get { return (Point)GetValue(PositionProperty); } set { SetValue(PositionProperty, value); } }
    }

    public class RadDiagram : ListBox
    {
        public static readonly DependencyProperty GraphSourceProperty = Build.Property<RadDiagram>("GraphSource", typeof(IGraphSource), null,
            (d, e) => ((RadDiagram)d).ItemsSource = ((IGraphSource)e.NewValue)?.Items);
        public static readonly DependencyProperty ShapeStyleProperty = Build.Property<RadDiagram>("ShapeStyle", typeof(Style), null,
            (d, e) => ((RadDiagram)d).ItemContainerStyle = (Style)e.NewValue);
        public static readonly DependencyProperty ActiveToolProperty = Build.Property<RadDiagram>("ActiveTool", typeof(MouseTool), MouseTool.PointerTool);
        public static readonly DependencyProperty ZoomProperty = Build.Property<RadDiagram>("Zoom", typeof(double), 1d);

        public IGraphSource GraphSource { get { return (IGraphSource)GetValue(GraphSourceProperty); } set { SetValue(GraphSourceProperty, value); } }
        public Style ShapeStyle { get { return (Style)GetValue(ShapeStyleProperty); } set { SetValue(ShapeStyleProperty, value); } }
        public MouseTool ActiveTool { get { return (MouseTool)GetValue(ActiveToolProperty); } set { SetValue(ActiveToolProperty, value); } }
        public double Zoom { get { return (double)GetValue(ZoomProperty); } set { SetValue(ZoomProperty, value); } }

        /// <summary>Shapes are listed in node order, so there is no layout to compute.</summary>
        public void LayoutAsync(LayoutType type, LayoutSettings settings) { }

        /// <summary>The list scrolls to its shapes itself, so there is nothing to fit.</summary>
        public void AutoFit() { }

        protected override DependencyObject GetContainerForItemOverride() { return new RadDiagramShape(); }

        protected override bool IsItemItsOwnContainerOverride(object item) { return item is RadDiagramShape; }
    }
}
