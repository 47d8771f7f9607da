// Stand-in for Telerik UI for WPF: the grid view (RadGridView on the WPF DataGrid), its columns,
// its current cell and its HTML export.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// This stub's arguments carry no data, while Telerik's SelectionChangeEventArgs gives the
    /// added and removed items.
    /// </summary>
    public class SelectionChangeEventArgs : EventArgs { }

    /// <summary>
    /// This stub's arguments carry no data, while Telerik's version gives the old and new cell.
    /// </summary>
    public class GridViewCurrentCellChangedEventArgs : EventArgs { }

    /// <summary>
    /// This stub has only Html, while Telerik's ExportFormat also has Csv, Text and ExcelML.
    /// </summary>
    public enum ExportFormat { Html }

    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }
        public bool ShowColumnHeaders { get; set; }
        /// <summary>The grid has no column or group footers, so these two write nothing.</summary>
        public bool ShowColumnFooters { get; set; }
        public bool ShowGroupFooters { get; set; }
    }

    public class RadGridView : DataGrid
    {
        public static readonly DependencyProperty RowIndicatorVisibilityProperty = Build.Property<RadGridView>("RowIndicatorVisibility", typeof(Visibility), Visibility.Visible,
            (d, e) => ((DataGrid)d).HeadersVisibility = (Visibility)e.NewValue == Visibility.Visible ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.Column);
        /// <summary>Held only: the grid has no grouping panel.</summary>
        public static readonly DependencyProperty ShowGroupPanelProperty = Build.Property<RadGridView>("ShowGroupPanel", typeof(bool), true);

        public Visibility RowIndicatorVisibility { get { return (Visibility)GetValue(RowIndicatorVisibilityProperty); } set { SetValue(RowIndicatorVisibilityProperty, value); } }
        public bool ShowGroupPanel { get { return (bool)GetValue(ShowGroupPanelProperty); } set { SetValue(ShowGroupPanelProperty, value); } }

        public new event EventHandler<SelectionChangeEventArgs> SelectionChanged;
        public new event EventHandler<GridViewCurrentCellChangedEventArgs> CurrentCellChanged;
        /// <summary>Raised after each new ItemsSource.</summary>
        public event EventHandler<EventArgs> DataLoaded;

        /// <summary>The cell that has the current-cell mark, or null.</summary>
        public new GridViewCell CurrentCell
        {
            get
            {
                DataGridCellInfo info = base.CurrentCell;
                FrameworkElement content = info.Column?.GetCellContent(info.Item);
                var cell = content?.Parent as DataGridCell;
                return cell == null ? null : new GridViewCell(cell);
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new SelectionChangeEventArgs());
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            CurrentCellChanged?.Invoke(this, new GridViewCurrentCellChangedEventArgs());
        }

        protected override void OnItemsSourceChanged(System.Collections.IEnumerable oldValue, System.Collections.IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            DataLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the rows in view order as an HTML table of the columns in display order.</summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            // This stub never reads options.Format and always writes HTML, while Telerik writes
            // the format the options ask for.
            var columns = Columns.OrderBy(c => c.DisplayIndex).Where(c => c.Visibility == Visibility.Visible).ToList();
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">\n");
            if (options.ShowColumnHeaders)
                html.Append("<tr>").Append(string.Concat(columns.Select(c => "<th>" + WebUtility.HtmlEncode(Convert.ToString(c.Header)) + "</th>"))).Append("</tr>\n");
            foreach (object item in Items)
            {
                if (item == CollectionView.NewItemPlaceholder) continue;
                html.Append("<tr>").Append(string.Concat(columns.Select(c => "<td>" + WebUtility.HtmlEncode(Convert.ToString(c.OnCopyingCellClipboardContent(item))) + "</td>"))).Append("</tr>\n");
            }
            html.Append("</table></body></html>");
            byte[] bytes = Encoding.UTF8.GetBytes(html.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>Text column bound to DataMemberBinding.</summary>
    public class GridViewDataColumn : DataGridTextColumn
    {
        public BindingBase DataMemberBinding { get { return Binding; } set { Binding = value; } }
    }

    /// <summary>Column showing CellTemplate in each cell.</summary>
    public class GridViewColumn : DataGridTemplateColumn { }

    /// <summary>Column showing the image that DataMemberBinding gives.</summary>
    public class GridViewImageColumn : DataGridBoundColumn
    {
        public BindingBase DataMemberBinding { get { return Binding; } set { Binding = value; } }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var image = new Image { Stretch = Stretch.Uniform };
            if (Binding != null) BindingOperations.SetBinding(image, Image.SourceProperty, Binding);
            return image;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    /// <summary>A grid cell; CurrentBorderBrush is the border drawn around it as the current cell.</summary>
    public class GridViewCell
    {
        private readonly DataGridCell cell;

        internal GridViewCell(DataGridCell cell)
        {
            this.cell = cell;
        }

        public Brush CurrentBorderBrush { get { return cell.BorderBrush; } set { cell.BorderBrush = value; } }
    }
}
