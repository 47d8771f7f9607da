// Stand-in for Telerik UI for WPF: the ribbon, buttons, tabs, busy indicator, input boxes,
// context menu, tile view and data pager that the project uses, each built on the nearest WPF
// control and keeping that control's behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Telerik.Windows
{
    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);

    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((RadRoutedEventHandler)genericHandler)(genericTarget, this);
        }
    }
}

namespace Telerik.Windows.Controls
{
    internal static class Build
    {
        // Reads a control template for the given WPF target type from XAML text.
        public static ControlTemplate Template(string targetType, string body)
        {
            return (ControlTemplate)XamlReader.Parse("<ControlTemplate TargetType='" + targetType + "'"
                + " xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'"
                + " xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>" + body + "</ControlTemplate>");
        }

        public static DependencyProperty Property<TOwner>(string name, Type type, object defaultValue, PropertyChangedCallback changed = null)
        {
            return DependencyProperty.Register(name, type, typeof(TOwner), new FrameworkPropertyMetadata(defaultValue, changed));
        }
    }

    public enum ButtonSize { Small, Medium, Large }

    public class RadButton : Button { }

    public class RadToggleButton : ToggleButton { }

    /// <summary>Ribbon button: Text is shown as its content unless the content was set apart.</summary>
    public class RadRibbonButton : Button
    {
        public static readonly DependencyProperty TextProperty = Build.Property<RadRibbonButton>("Text", typeof(string), null, OnTextChanged);
        /// <summary>
        /// Size is only stored in this stub and changes nothing on screen, while in Telerik's
        /// ribbon it sets how large the button is drawn.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = Build.Property<RadRibbonButton>("Size", typeof(ButtonSize), ButtonSize.Medium);

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        public ButtonSize Size { get { return (ButtonSize)GetValue(SizeProperty); } set { SetValue(SizeProperty, value); } }

        internal static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (ContentControl)d;
            if (button.Content == null || Equals(button.Content, e.OldValue)) button.Content = e.NewValue;
        }
    }

    public class RadRibbonSplitButton : RadRibbonButton { }

    public class RadRibbonToggleButton : ToggleButton
    {
        public static readonly DependencyProperty TextProperty = Build.Property<RadRibbonToggleButton>("Text", typeof(string), null, RadRibbonButton.OnTextChanged);

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
    }

    public class RadRibbonView : TabControl
    {
        /// <summary>
        /// These five properties are only stored: this stub is a plain TabControl and shows no
        /// title, application button, help button or minimize button, all of which Telerik's
        /// RadRibbonView draws.
        /// </summary>
        public static readonly DependencyProperty ApplicationNameProperty = Build.Property<RadRibbonView>("ApplicationName", typeof(string), null);
        public static readonly DependencyProperty IsApplicationButtonEnabledProperty = Build.Property<RadRibbonView>("IsApplicationButtonEnabled", typeof(bool), true);
        public static readonly DependencyProperty ApplicationButtonVisibilityProperty = Build.Property<RadRibbonView>("ApplicationButtonVisibility", typeof(Visibility), Visibility.Visible);
        public static readonly DependencyProperty HelpButtonVisibilityProperty = Build.Property<RadRibbonView>("HelpButtonVisibility", typeof(Visibility), Visibility.Visible);
        public static readonly DependencyProperty MinimizeButtonVisibilityProperty = Build.Property<RadRibbonView>("MinimizeButtonVisibility", typeof(Visibility), Visibility.Visible);

        public string ApplicationName { get { return (string)GetValue(ApplicationNameProperty); } set { SetValue(ApplicationNameProperty, value); } }
        public bool IsApplicationButtonEnabled { get { return (bool)GetValue(IsApplicationButtonEnabledProperty); } set { SetValue(IsApplicationButtonEnabledProperty, value); } }
        public Visibility ApplicationButtonVisibility { get { return (Visibility)GetValue(ApplicationButtonVisibilityProperty); } set { SetValue(ApplicationButtonVisibilityProperty, value); } }
        public Visibility HelpButtonVisibility { get { return (Visibility)GetValue(HelpButtonVisibilityProperty); } set { SetValue(HelpButtonVisibilityProperty, value); } }
        public Visibility MinimizeButtonVisibility { get { return (Visibility)GetValue(MinimizeButtonVisibilityProperty); } set { SetValue(MinimizeButtonVisibilityProperty, value); } }
    }

    /// <summary>Ribbon tab showing its groups side by side.</summary>
    [ContentProperty("Items")]
    public class RadRibbonTab : TabItem
    {
        private readonly StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };

        public RadRibbonTab()
        {
            Content = row;
        }

        public UIElementCollection Items { get { return row.Children; } }
    }

    /// <summary>Group of ribbon buttons laid out in a row, with its header underneath.</summary>
    public class RadRibbonGroup : HeaderedItemsControl
    {
        private static readonly ControlTemplate GroupTemplate = Build.Template("HeaderedItemsControl",
            "<Border BorderBrush='#FFCCCCCC' BorderThickness='0,0,1,0' Padding='2'><DockPanel>"
            + "<ContentPresenter DockPanel.Dock='Bottom' HorizontalAlignment='Center' Content='{TemplateBinding Header}'/>"
            + "<ItemsPresenter/></DockPanel></Border>");
        private static readonly ItemsPanelTemplate Row = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));

        public RadRibbonGroup()
        {
            Template = GroupTemplate;
            ItemsPanel = Row;
        }
    }

    public class RadTabControl : TabControl
    {
        /// <summary>Raised for this tab control's own selection only, not for selectors inside its tabs.</summary>
        public static readonly new RoutedEvent SelectionChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectionChanged", RoutingStrategy.Bubble, typeof(RadSelectionChangedEventHandler), typeof(RadTabControl));

        public new event RadSelectionChangedEventHandler SelectionChanged
        {
            add { AddHandler(SelectionChangedEvent, value); }
            remove { RemoveHandler(SelectionChangedEvent, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            RaiseEvent(new RadSelectionChangedEventArgs(SelectionChangedEvent, e.RemovedItems, e.AddedItems));
        }
    }

    public class RadTabItem : TabItem { }

    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent routedEvent, IList removedItems, IList addedItems) : base(routedEvent, removedItems, addedItems) { }

        protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget)
        {
            ((RadSelectionChangedEventHandler)genericHandler)(genericTarget, this);
        }
    }

    /// <summary>Shows its content; while IsBusy, covers it with BusyContent and a progress bar.</summary>
    public class RadBusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = Build.Property<RadBusyIndicator>("IsBusy", typeof(bool), false);
        public static readonly DependencyProperty BusyContentProperty = Build.Property<RadBusyIndicator>("BusyContent", typeof(object), null);
        public static readonly DependencyProperty IsIndeterminateProperty = Build.Property<RadBusyIndicator>("IsIndeterminate", typeof(bool), true);
        public static readonly DependencyProperty ProgressValueProperty = Build.Property<RadBusyIndicator>("ProgressValue", typeof(double), 0d);

        public bool IsBusy { get { return (bool)GetValue(IsBusyProperty); } set { SetValue(IsBusyProperty, value); } }
        public object BusyContent { get { return GetValue(BusyContentProperty); } set { SetValue(BusyContentProperty, value); } }
        public bool IsIndeterminate { get { return (bool)GetValue(IsIndeterminateProperty); } set { SetValue(IsIndeterminateProperty, value); } }
        public double ProgressValue { get { return (double)GetValue(ProgressValueProperty); } set { SetValue(ProgressValueProperty, value); } }

        private const string FromParent = ", RelativeSource={RelativeSource TemplatedParent}";
        private static readonly ControlTemplate BusyTemplate = Build.Template("ContentControl",
            "<ControlTemplate.Resources><BooleanToVisibilityConverter x:Key='visible'/></ControlTemplate.Resources>"
            + "<Grid><ContentPresenter/>"
            + "<Border Background='#99FFFFFF' Visibility='{Binding IsBusy" + FromParent + ", Converter={StaticResource visible}}'>"
            + "<StackPanel HorizontalAlignment='Center' VerticalAlignment='Center'>"
            + "<ContentPresenter HorizontalAlignment='Center' Content='{Binding BusyContent" + FromParent + "}'/>"
            + "<ProgressBar Width='160' Height='12' Margin='0,4' IsIndeterminate='{Binding IsIndeterminate" + FromParent + "}' Value='{Binding ProgressValue" + FromParent + "}'/>"
            + "</StackPanel></Border></Grid>");

        public RadBusyIndicator()
        {
            Template = BusyTemplate;
        }
    }

    /// <summary>Password input: a PasswordBox (sealed in WPF) wrapped in a content control.</summary>
    public class RadPasswordBox : ContentControl
    {
        private readonly PasswordBox box = new PasswordBox();

        public RadPasswordBox()
        {
            Content = box;
            Focusable = false;
            IsTabStop = false;
        }

        public string Password { get { return box.Password; } set { box.Password = value; } }

        /// <summary>Focuses the password box inside; the wrapper itself takes no focus.</summary>
        public new bool Focus()
        {
            return box.Focus();
        }
    }

    /// <summary>Number box: Up/Down keys and the mouse wheel step the value, typed text is read on Enter or on leaving.</summary>
    public class RadNumericUpDown : TextBox
    {
        /// <summary>
        /// This stub is a text box with no spin buttons, so only the keys and the wheel step the
        /// value, whereas Telerik's RadNumericUpDown also shows increase and decrease buttons.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double?), typeof(RadNumericUpDown),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((RadNumericUpDown)d).ShowValue(), (d, v) => ((RadNumericUpDown)d).Coerce((double?)v)));
        public static readonly DependencyProperty MinimumProperty = Build.Property<RadNumericUpDown>("Minimum", typeof(double), double.MinValue, Recoerce);
        public static readonly DependencyProperty MaximumProperty = Build.Property<RadNumericUpDown>("Maximum", typeof(double), double.MaxValue, Recoerce);
        public static readonly DependencyProperty IsIntegerProperty = Build.Property<RadNumericUpDown>("IsInteger", typeof(bool), false, Recoerce);
        public static readonly DependencyProperty NumberDecimalDigitsProperty = Build.Property<RadNumericUpDown>("NumberDecimalDigits", typeof(int), 2, Recoerce);

        public double? Value { get { return (double?)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public double Minimum { get { return (double)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public bool IsInteger { get { return (bool)GetValue(IsIntegerProperty); } set { SetValue(IsIntegerProperty, value); } }
        public int NumberDecimalDigits { get { return (int)GetValue(NumberDecimalDigitsProperty); } set { SetValue(NumberDecimalDigitsProperty, value); } }

        private int Digits { get { return IsInteger ? 0 : Math.Max(0, NumberDecimalDigits); } }

        private static void Recoerce(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(ValueProperty);
            ((RadNumericUpDown)d).ShowValue();
        }

        private double? Coerce(double? value)
        {
            if (value == null) return null;
            return Math.Round(Math.Max(Minimum, Math.Min(Maximum, value.Value)), Digits);
        }

        private void ShowValue()
        {
            Text = Value == null ? "" : Value.Value.ToString("F" + Digits);
        }

        private void ReadText()
        {
            double parsed;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (double.TryParse(Text, out parsed)) Value = parsed;
            ShowValue();
        }

        private void Step(int direction)
        {
            ReadText();
            Value = (Value ?? 0) + direction;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Up || e.Key == Key.Down) { Step(e.Key == Key.Up ? 1 : -1); e.Handled = true; }
            else if (e.Key == Key.Enter) ReadText();
            base.OnPreviewKeyDown(e);
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (IsKeyboardFocusWithin) { Step(Math.Sign(e.Delta)); e.Handled = true; }
            base.OnMouseWheel(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            ReadText();
            base.OnLostKeyboardFocus(e);
        }
    }

    /// <summary>Date picker whose SelectedValue also keeps the time of day that code sets.</summary>
    public class RadDateTimePicker : DatePicker
    {
        /// <summary>
        /// Only a date can be picked here, because a WPF DatePicker shows no clock, whereas
        /// Telerik's RadDateTimePicker also lets the user pick a time of day.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.Register("SelectedValue", typeof(DateTime?), typeof(RadDateTimePicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((RadDateTimePicker)d).SelectedDate = ((DateTime?)e.NewValue)?.Date));

        public DateTime? SelectedValue { get { return (DateTime?)GetValue(SelectedValueProperty); } set { SetValue(SelectedValueProperty, value); } }

        protected override void OnSelectedDateChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectedDateChanged(e);
            DateTime? date = SelectedDate;
            if (date?.Date != SelectedValue?.Date) SelectedValue = date?.Date + (SelectedValue?.TimeOfDay ?? TimeSpan.Zero);
        }
    }

    /// <summary>Colour list holding the named WPF colours; SelectedColor follows the chosen entry.</summary>
    public class RadColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register("SelectedColor", typeof(Color), typeof(RadColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((RadColorPicker)d).SelectedValue = e.NewValue));

        public RadColorPicker()
        {
            SelectedValuePath = "Color";
            ItemsSource = typeof(Colors).GetProperties().Select(p => new SolidColorBrush((Color)p.GetValue(null))).ToList();
            ItemTemplate = (DataTemplate)XamlReader.Parse("<DataTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'>"
                + "<Rectangle Width='40' Height='14' Fill='{Binding}'/></DataTemplate>");
            SelectedValue = SelectedColor;
        }

        public Color SelectedColor { get { return (Color)GetValue(SelectedColorProperty); } set { SetValue(SelectedColorProperty, value); } }

        /// <summary>SelectedColor is set before the handlers run, so that they read the new colour.</summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            if (SelectedValue is Color) SelectedColor = (Color)SelectedValue;
            base.OnSelectionChanged(e);
        }
    }

    /// <summary>
    /// Only Single exists in this stub, and SelectedItems holds at most one item, whereas Telerik's
    /// AutoCompleteSelectionMode also has Multiple.
    /// </summary>
    public enum AutoCompleteSelectionMode { Single }

    /// <summary>Editable combo box that completes typed text from the items' TextSearchPath.</summary>
    public class RadAutoCompleteBox : ComboBox
    {
        public static readonly DependencyProperty TextSearchPathProperty = Build.Property<RadAutoCompleteBox>("TextSearchPath", typeof(string), null,
            (d, e) => TextSearch.SetTextPath(d, (string)e.NewValue));
        public static readonly DependencyProperty SelectionModeProperty = Build.Property<RadAutoCompleteBox>("SelectionMode", typeof(AutoCompleteSelectionMode), AutoCompleteSelectionMode.Single);

        public RadAutoCompleteBox()
        {
            IsEditable = true;
        }

        public string TextSearchPath { get { return (string)GetValue(TextSearchPathProperty); } set { SetValue(TextSearchPathProperty, value); } }
        public AutoCompleteSelectionMode SelectionMode { get { return (AutoCompleteSelectionMode)GetValue(SelectionModeProperty); } set { SetValue(SelectionModeProperty, value); } }

        /// <summary>The selected items (at most one); setting null clears the selection and the text.</summary>
        public IEnumerable SelectedItems
        {
            get { return SelectedItem == null ? new object[0] : new[] { SelectedItem }; }
            set
            {
                SelectedItem = value?.Cast<object>().FirstOrDefault();
                if (SelectedItem == null) Text = "";
            }
        }
    }

    public class RadProgressBar : ProgressBar { }

    public class RadMenuItem : MenuItem { }

    /// <summary>
    /// Context menu set on an element through the attached RadContextMenu.ContextMenu. It opens
    /// on right click and, with EventName "Click", on the element's Click; a click on one of its
    /// items raises ItemClick with that item as OriginalSource.
    /// </summary>
    public class RadContextMenu : ContextMenu
    {
        public static readonly new DependencyProperty ContextMenuProperty = DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu),
            new PropertyMetadata(null, OnContextMenuChanged));
        public static readonly DependencyProperty EventNameProperty = Build.Property<RadContextMenu>("EventName", typeof(string), null);
        public static readonly RoutedEvent ItemClickEvent = EventManager.RegisterRoutedEvent("ItemClick", RoutingStrategy.Bubble, typeof(RadRoutedEventHandler), typeof(RadContextMenu));

        public RadContextMenu()
        {
            AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((sender, e) => RaiseEvent(new RadRoutedEventArgs(ItemClickEvent, e.OriginalSource))));
        }

        public string EventName { get { return (string)GetValue(EventNameProperty); } set { SetValue(EventNameProperty, value); } }

        public event RadRoutedEventHandler ItemClick { add { AddHandler(ItemClickEvent, value); } remove { RemoveHandler(ItemClickEvent, value); } }

        public static RadContextMenu GetContextMenu(DependencyObject element) { return (RadContextMenu)element.GetValue(ContextMenuProperty); }
        public static void SetContextMenu(DependencyObject element, RadContextMenu value) { element.SetValue(ContextMenuProperty, value); }

        private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as FrameworkElement;
            var menu = e.NewValue as RadContextMenu;
            if (owner == null || menu == null) return;
            owner.ContextMenu = menu;
            menu.PlacementTarget = owner;
            owner.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((sender, args) =>
            {
                // Only the name Click opens the menu on the owner here, whereas Telerik's
                // RadContextMenu opens on whichever event EventName names.
                if (menu.EventName == "Click" && GetContextMenu(owner) == menu) menu.IsOpen = true;
            }));
        }
    }

    /// <summary>Tiles in a grid of ColumnsCount columns and RowsCount rows (0 or less: as many as needed).</summary>
    public class RadTileView : ListBox
    {
        public static readonly DependencyProperty ColumnsCountProperty = Build.Property<RadTileView>("ColumnsCount", typeof(int), 0);
        public static readonly DependencyProperty RowsCountProperty = Build.Property<RadTileView>("RowsCount", typeof(int), -1);
        public static readonly DependencyProperty RowHeightProperty = Build.Property<RadTileView>("RowHeight", typeof(GridLength), new GridLength(1, GridUnitType.Star), OnRowHeightChanged);
        /// <summary>
        /// IsSelectionEnabled is only stored in this stub, so the ListBox still selects tiles when
        /// it is false, whereas Telerik's tile view then allows no selection.
        /// </summary>
        public static readonly DependencyProperty IsSelectionEnabledProperty = Build.Property<RadTileView>("IsSelectionEnabled", typeof(bool), true);
        public static readonly DependencyProperty ContentTemplateProperty = Build.Property<RadTileView>("ContentTemplate", typeof(DataTemplate), null);

        public RadTileView()
        {
            var grid = new FrameworkElementFactory(typeof(UniformGrid));
            grid.SetBinding(UniformGrid.ColumnsProperty, new System.Windows.Data.Binding("ColumnsCount") { Source = this });
            grid.SetBinding(UniformGrid.RowsProperty, new System.Windows.Data.Binding("RowsCount") { Source = this, Converter = new AtLeastZero() });
            ItemsPanel = new ItemsPanelTemplate(grid);
            ScrollViewer.SetHorizontalScrollBarVisibility(this, ScrollBarVisibility.Disabled);
        }

        public int ColumnsCount { get { return (int)GetValue(ColumnsCountProperty); } set { SetValue(ColumnsCountProperty, value); } }
        public int RowsCount { get { return (int)GetValue(RowsCountProperty); } set { SetValue(RowsCountProperty, value); } }
        public GridLength RowHeight { get { return (GridLength)GetValue(RowHeightProperty); } set { SetValue(RowHeightProperty, value); } }
        public bool IsSelectionEnabled { get { return (bool)GetValue(IsSelectionEnabledProperty); } set { SetValue(IsSelectionEnabledProperty, value); } }
        /// <summary>Template of a tile's body; ItemTemplate is then its header.</summary>
        public DataTemplate ContentTemplate { get { return (DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }

        protected override DependencyObject GetContainerForItemOverride() { return new TileView.RadTileViewItem(); }

        protected override bool IsItemItsOwnContainerOverride(object item) { return item is TileView.RadTileViewItem; }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            var tile = (ListBoxItem)element;
            SetHeight(tile);
            if (ContentTemplate == null) return;
            var header = new ContentPresenter { Content = item, ContentTemplate = ItemTemplate };
            DockPanel.SetDock(header, Dock.Top);
            var body = new DockPanel();
            body.Children.Add(header);
            body.Children.Add(new ContentPresenter { Content = item, ContentTemplate = ContentTemplate });
            tile.ContentTemplate = null;
            tile.Content = body;
        }

        private static void OnRowHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var view = (RadTileView)d;
            foreach (object item in view.Items)
            {
                var tile = view.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;
                if (tile != null) view.SetHeight(tile);
            }
        }

        private void SetHeight(ListBoxItem tile)
        {
            tile.Height = RowHeight.IsAbsolute ? RowHeight.Value : double.NaN;
        }

        private class AtLeastZero : System.Windows.Data.IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return Math.Max(0, (int)value); }
            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { return value; }
        }
    }

    /// <summary>
    /// These arguments carry nothing in this stub, whereas Telerik's PageIndexChangedEventArgs
    /// gives the old and the new page index; a handler here has to read PageIndex from the pager.
    /// </summary>
    public class PageIndexChangedEventArgs : EventArgs { }

    /// <summary>
    /// Pager over ItemCount items in pages of PageSize: its buttons move PageIndex, and each change
    /// of PageIndex raises PageIndexChanged. DisplayMode picks the buttons shown.
    /// </summary>
    public class RadDataPager : ContentControl
    {
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register("PageIndex", typeof(int), typeof(RadDataPager),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnPageIndexChanged));
        public static readonly DependencyProperty PageSizeProperty = Build.Property<RadDataPager>("PageSize", typeof(int), 10, (d, e) => ((RadDataPager)d).ShowButtons());
        public static readonly DependencyProperty ItemCountProperty = Build.Property<RadDataPager>("ItemCount", typeof(int), 0, (d, e) => ((RadDataPager)d).ShowButtons());
        public static readonly DependencyProperty DisplayModeProperty = Build.Property<RadDataPager>("DisplayMode", typeof(DataPager.PagerDisplayModes),
            DataPager.PagerDisplayModes.FirstLastPreviousNextNumeric, (d, e) => ((RadDataPager)d).ShowButtons());

        public RadDataPager()
        {
            ShowButtons();
        }

        public int PageIndex { get { return (int)GetValue(PageIndexProperty); } set { SetValue(PageIndexProperty, value); } }
        public int PageSize { get { return (int)GetValue(PageSizeProperty); } set { SetValue(PageSizeProperty, value); } }
        public int ItemCount { get { return (int)GetValue(ItemCountProperty); } set { SetValue(ItemCountProperty, value); } }
        public DataPager.PagerDisplayModes DisplayMode { get { return (DataPager.PagerDisplayModes)GetValue(DisplayModeProperty); } set { SetValue(DisplayModeProperty, value); } }

        public event EventHandler<PageIndexChangedEventArgs> PageIndexChanged;

        private int PageCount { get { return PageSize <= 0 ? 1 : Math.Max(1, (ItemCount + PageSize - 1) / PageSize); } }

        private static void OnPageIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pager = (RadDataPager)d;
            pager.ShowButtons();
            pager.PageIndexChanged?.Invoke(pager, new PageIndexChangedEventArgs());
        }

        private void ShowButtons()
        {
            var modes = DisplayMode;
            int last = PageCount - 1;
            var bar = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            Action<string, int, bool> add = (text, page, shown) =>
            {
                if (!shown) return;
                var button = new Button { Content = text, MinWidth = 24, Margin = new Thickness(1), IsEnabled = page != PageIndex && page >= 0 && page <= last };
                button.Click += (sender, e) => PageIndex = page;
                bar.Children.Add(button);
            };
            add("|<", 0, modes.HasFlag(DataPager.PagerDisplayModes.First));
            add("<", PageIndex - 1, modes.HasFlag(DataPager.PagerDisplayModes.Previous));
            if (modes.HasFlag(DataPager.PagerDisplayModes.Numeric))
            {
                int first = Math.Max(0, Math.Min(PageIndex - 5, last - 9));
                for (int page = first; page <= Math.Min(last, first + 9); page++) add((page + 1).ToString(), page, true);
            }
            add(">", PageIndex + 1, modes.HasFlag(DataPager.PagerDisplayModes.Next));
            add(">|", last, modes.HasFlag(DataPager.PagerDisplayModes.Last));
            if (modes.HasFlag(DataPager.PagerDisplayModes.Text))
                bar.Children.Add(new TextBlock { Text = "Page " + (PageIndex + 1) + " of " + PageCount, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(6, 0, 0, 0) });
            Content = bar;
        }
    }

    public static class ChildrenOfTypeExtensions
    {
        /// <summary>All elements of type T below the element in the visual tree, depth first.</summary>
        public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (child is T) yield return (T)child;
                foreach (T descendant in child.ChildrenOfType<T>()) yield return descendant;
            }
        }
    }
}

namespace Telerik.Windows.Controls.TileView
{
    /// <summary>Container of one tile of a RadTileView.</summary>
    public class RadTileViewItem : ListBoxItem { }
}

namespace Telerik.Windows.Controls.DataPager
{
    [Flags]
    public enum PagerDisplayModes
    {
        First = 1, Last = 2, Previous = 4, Next = 8, Numeric = 16, Text = 32,
        FirstLastPreviousNextNumeric = First | Last | Previous | Next | Numeric,
        All = FirstLastPreviousNextNumeric | Text,
    }
}
