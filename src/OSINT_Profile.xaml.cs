/*
 * Fetches profile records from a web service through the main window and shows them in three tabs:
 * a paged grid, a paged gallery and a map. The user builds up a list of filter criteria from
 * search boxes, pickers, date ranges and shortcuts, and each change reloads the grid from its
 * first page. BuildFilter reads the active tab, pager and sort controls on the UI thread, so every
 * load calls it before any background work starts. Grid and gallery loads run the service call on
 * a worker thread and hand results back through the Dispatcher, while the map loads synchronously.
 * Sort selections are mirrored between grid and gallery with handlers detached, so that setting a
 * control in code does not start a second load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.Map;

namespace RaldeDex
{
    public partial class OSINT_Profile : Page
    {
        /// <summary>
        /// Taken from the application's main window, whose webServiceOsint provides every service
        /// call on this page.
        /// </summary>
        MainWindow mainWindow;

        public OSINT_Profile()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            // These indexes are set before the handlers below are attached, so the defaults do not
            // each trigger a reload.
            cbPageSize.SelectedIndex = 1;
            cbOrderBy.SelectedIndex = 0;
            cbOrderDirection.SelectedIndex = 1;

            cbOrderByGallery.SelectedIndex = 0;
            cbOrderDirectionGallery.SelectedIndex = 1;

            Prepare();
            ShowTable();

            cbPageSize.SelectionChanged += cbPageSizeTable_SelectionChanged;
            paggerTable.PageIndexChanged += paggerTable_PageIndexChanged;
            paggerGallery.PageIndexChanged += paggerGallery_PageIndexChanged;

            cbOrderByGallery.SelectionChanged += cbOrderByGallery_SelectionChanged;
            cbOrderDirectionGallery.SelectionChanged += cbOrderDirectionGallery_SelectionChanged;
            cbOrderBy.SelectionChanged += cbOrderByTable_SelectionChanged;
            cbOrderDirection.SelectionChanged += cbOrderDirectionTable_SelectionChanged;
        }

        public void Prepare()
        {
            txt_source.ItemsSource = mainWindow.webServiceOsint.Osint_ParamSourceSelectForProfile("1");
            txt_source_type.ItemsSource = mainWindow.webServiceOsint.Osint_ParamSourceTypeSelect();
            txt_data_type.ItemsSource = mainWindow.webServiceOsint.Osint_ParamDataTypeSelect();
            // The start date defaults to 24 hours before now, but it only reaches a query once the
            // date filter is added.
            dateFrom.SelectedValue = DateTime.Now.Add(new TimeSpan(-24, 0, 0));
        }

        /// <summary>
        /// Switches to the grid tab first so that BuildFilter takes the grid's page size and page
        /// index. The tab change itself loads nothing, because the tab handler only acts on indexes
        /// 1 and 2.
        /// </summary>
        public void ShowTable()
        {
            busy.IsIndeterminate = true;
            busy.IsBusy = true;

            tab.SelectedIndex = 0;

            RaldeDexWS_IIS.ObjectOsintFilter _filter = BuildFilter();

            Task.Run(() =>
            {
                try
                {
                RaldeDexWS_IIS.ObjectOsintProfile _ObOsintProfileList = mainWindow.webServiceOsint.Osint_ProfileSelectForTable(_filter);

                // Each row gets an icon path for its two flags: the specific icon when the flag is
                // the string "1", and a blank icon otherwise.
                foreach (var item in _ObOsintProfileList.List) { item.IconPathFR = (item.BFR == "1") ? "../Images/icon_osint_fr.png" : "../Images/icon_blank.png"; item.IconPathLocation = (item.BLocation == "1") ? "../Images/icon_osint_location.png" : "../Images/icon_blank.png"; }

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // TotalTable arrives as a string. "N0" adds group separators in the current
                    // culture, so 12345 shows as "Profile (12,345)" in an English culture. A
                    // non-numeric total throws here and ends up in the catch below.
                    tabTable.Header = "Profile (" + int.Parse(_ObOsintProfileList.TotalTable).ToString("N0") + ")";
                    tabGallery.Header = "Gallery";

                    paggerTable.ItemCount = int.Parse(_ObOsintProfileList.TotalTable);

                    radGridViewTable.ItemsSource = _ObOsintProfileList.List;

                    txt_search_name.Focus();

                    busy.IsBusy = false;
                });
                }
                catch (Exception ex)
                {
                    // Errors from the worker thread are shown on the UI thread, and the busy
                    // indicator is cleared so the page stays usable.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    });
                }
            });
        }

        /// <summary>
        /// The active filter criteria in the order they were added. Duplicates are allowed, and
        /// every query sends a snapshot array of this list.
        /// </summary>
        List<RaldeDexWS_IIS.ObjectOsintFilterItem> ListOsintFilterItem = new List<RaldeDexWS_IIS.ObjectOsintFilterItem>();
        /// <summary>
        /// Limit and page come from the grid controls on tab 0, and from a fixed 35 plus the
        /// gallery pager on tab 1. On any other tab both are left empty. Sort fields always come
        /// from the grid's combo boxes, which the gallery's combo boxes are kept in step with.
        /// </summary>
        public RaldeDexWS_IIS.ObjectOsintFilter BuildFilter()
        {
            string paging_limit = "";
            string paging_page = "";

            if (tab.SelectedIndex == 0)
            {
                paging_limit = (cbPageSize.SelectedItem as ComboBoxItem).Tag.ToString();
                paging_page = paggerTable.PageIndex.ToString();
            }
            else if (tab.SelectedIndex == 1)
            {
                paging_limit = "35";
                paging_page = paggerGallery.PageIndex.ToString();
            }

            RaldeDexWS_IIS.ObjectOsintFilter _ObOsintFilter = new RaldeDexWS_IIS.ObjectOsintFilter() { Limit = paging_limit, List = ListOsintFilterItem.ToArray(), Page = paging_page, OrderBy = (cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString(), OrderByDirection = (cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString() };

            return _ObOsintFilter;
        }

        List<MapItem> listMap = new List<MapItem>();

        /// <summary>
        /// Runs on the UI thread with no busy indicator, using the limit and page BuildFilter gives
        /// for the map tab.
        /// </summary>
        public void ShowMap()
        {
            RaldeDexWS_IIS.ObjectOsintProfile _ObOsintProfileList = mainWindow.webServiceOsint.Osint_ProfileSelectForMap(BuildFilter());

            // The list is replaced rather than cleared, so the layer is rebound to a new
            // collection.
            listMap = new List<MapItem>();

            // As in OSINT_Live, a comma decimal mark becomes a point and is parsed with
            // InvariantCulture, so "45,81" and "45.81" both give 45.81 whatever the culture.
            foreach (var item in _ObOsintProfileList.List.Where(p => p.ListLocation != null))
                foreach (var _location in item.ListLocation)
                    listMap.Add(new MapItem(_location.Name, item.Key, new Location(double.Parse(_location.Latitude.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture), double.Parse(_location.Longitude.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture)), 1, new ZoomRange(1, 20), null, "", ""));

            visualizationLayer.ItemsSource = listMap;
            // Every load resets the view to the same fixed centre and zoom, whatever the results
            // contain.
            radMap.Center = new Location(45.815399, 15.966568);
            radMap.ZoomLevel = 5;
        }

        public void ShowGallery()
        {
            busy.IsIndeterminate = true;
            busy.IsBusy = true;

            RaldeDexWS_IIS.ObjectOsintFilter _filter = BuildFilter();
            // The limit is forced to 35 even when the current tab is not the gallery, so gallery
            // pages always hold 35 items.
            _filter.Limit = "35";

            Task.Run(() =>
            {
                try
                {
                RaldeDexWS_IIS.ObjectOsintProfile _ObOsintProfileList = mainWindow.webServiceOsint.Osint_ProfileSelectForGallery(_filter);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    tabGallery.Header = "Gallery (" + int.Parse(_ObOsintProfileList.TotalGallery).ToString("N0") + ")";
                    paggerGallery.ItemCount = int.Parse(_ObOsintProfileList.TotalGallery);
                    lvGallery.ItemsSource = _ObOsintProfileList.List;

                    busy.IsBusy = false;
                });
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        busy.IsBusy = false;
                        MessageBox.Show(ex.Message);
                    });
                }
            });
        }

        /// <summary>
        /// Both handlers are detached while the pager is reset, so that changing PageIndex and
        /// PageSize does not start extra loads before the single ShowTable call.
        /// </summary>
        private void cbPageSizeTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbPageSize.SelectionChanged -= cbPageSizeTable_SelectionChanged;
            paggerTable.PageIndexChanged -= paggerTable_PageIndexChanged;

            paggerTable.PageIndex = 0;
            paggerTable.PageSize = int.Parse((cbPageSize.SelectedItem as ComboBoxItem).Tag.ToString());

            ShowTable();

            cbPageSize.SelectionChanged += cbPageSizeTable_SelectionChanged;
            paggerTable.PageIndexChanged += paggerTable_PageIndexChanged;
        }

        /// <summary>
        /// Copies the choice to the gallery's combo box with its handler detached; otherwise that
        /// handler would load the gallery and copy the value back.
        /// </summary>
        private void cbOrderByTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbOrderByGallery.SelectionChanged -= cbOrderByGallery_SelectionChanged;
            cbOrderByGallery.SelectedIndex = cbOrderBy.SelectedIndex;
            cbOrderByGallery.SelectionChanged += cbOrderByGallery_SelectionChanged;

            ShowTable();
        }

        private void cbOrderDirectionTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbOrderDirectionGallery.SelectionChanged -= cbOrderDirectionGallery_SelectionChanged;
            cbOrderDirectionGallery.SelectedIndex = cbOrderDirection.SelectedIndex;
            cbOrderDirectionGallery.SelectionChanged += cbOrderDirectionGallery_SelectionChanged;

            ShowTable();
        }

        /// <summary>
        /// Copying into the grid's combo box is what makes the gallery sort take effect, because
        /// BuildFilter reads only the grid's sort controls.
        /// </summary>
        private void cbOrderByGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbOrderBy.SelectionChanged -= cbOrderByTable_SelectionChanged;
            cbOrderBy.SelectedIndex = cbOrderByGallery.SelectedIndex;
            cbOrderBy.SelectionChanged += cbOrderByTable_SelectionChanged;

            ShowGallery();
        }

        private void cbOrderDirectionGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbOrderDirection.SelectionChanged -= cbOrderDirectionTable_SelectionChanged;
            cbOrderDirection.SelectedIndex = cbOrderDirectionGallery.SelectedIndex;
            cbOrderDirection.SelectionChanged += cbOrderDirectionTable_SelectionChanged;

            ShowGallery();
        }

        private void paggerTable_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ShowTable();
        }

        private void paggerGallery_PageIndexChanged(object sender, PageIndexChangedEventArgs e)
        {
            ShowGallery();
        }

        private void radGridViewTable_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridViewTable.SelectedItem as RaldeDexWS_IIS.ObjectOsintProfileItem;
        }

        RaldeDexWS_IIS.ObjectOsintProfileItem SelectedObject;

        private void radGridViewTable_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenDetails();
        }

        private void radGridViewTable_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            // Removes the highlight border from the current cell.
            if (radGridViewTable.CurrentCell != null)
            {
                radGridViewTable.CurrentCell.CurrentBorderBrush = null;
            }
        }

        /// <summary>
        /// Enter with non-empty text adds the text as a "Name" filter and empties the box. The next
        /// two handlers do the same for "Username" and "ID".
        /// </summary>
        private void txt_search_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && txt_search_name.Text != "")
            { AddFilterItem(txt_search_name.Text, "Name"); txt_search_name.Text = ""; }
        }

        private void txt_search_username_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && txt_search_username.Text != "")
            { AddFilterItem(txt_search_username.Text, "Username"); txt_search_username.Text = ""; }
        }

        private void txt_search_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && txt_search_id.Text != "")
            { AddFilterItem(txt_search_id.Text, "ID"); txt_search_id.Text = ""; }
        }

        /// <summary>
        /// The button's DataContext is the filter row it sits in. Any exception during removal or
        /// reload is swallowed.
        /// </summary>
        private void RadButton_Click_Filter_Delete(object sender, RoutedEventArgs e)
        {
            var filter = (sender as RadButton).DataContext as RaldeDexWS_IIS.ObjectOsintFilterItem;

            MessageBoxResult result = MessageBox.Show("Are you sure you want to remove filter?", "Remove confirmation", MessageBoxButton.YesNo);

            // The grid holds a copy of ListOsintFilterItem with the same items, which a header
            // click may sort, so the item itself is removed.
            if (result == MessageBoxResult.Yes)
                try { ListOsintFilterItem.Remove(filter); radGridViewQuery1.ItemsSource = new List<RaldeDexWS_IIS.ObjectOsintFilterItem>(ListOsintFilterItem.ToArray()); ShowTableFirstPage(); } catch { }
        }

        /// <summary>
        /// Reloads the grid with the current sort.
        /// </summary>
        private void cbOrderBy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowTable();
        }

        /// <summary>
        /// The source's Code, not its display name, becomes the filter value. The selection is then
        /// cleared with the handler detached so that the clearing does not call this method again.
        /// </summary>
        private void txt_source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as RadAutoCompleteBox).SelectedItem == null) return;

            AddFilterItem(((sender as RadAutoCompleteBox).SelectedItem as RaldeDexWS_IIS.ObjectOsintSource).Code, "Source");
            txt_source.SelectionChanged -= txt_source_SelectionChanged;
            txt_source.SelectedItems = null;
            txt_source.SelectionChanged += txt_source_SelectionChanged;
        }

        private void txt_source_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as RadAutoCompleteBox).SelectedItem == null) return;

            // Source types and data types add their Name as the filter value.
            AddFilterItem(((sender as RadAutoCompleteBox).SelectedItem as RaldeDexWS_IIS.ObjectOsintSourceType).Name, "Source Type");
            txt_source_type.SelectionChanged -= txt_source_type_SelectionChanged;
            txt_source_type.SelectedItems = null;
            txt_source_type.SelectionChanged += txt_source_type_SelectionChanged;
        }

        private void txt_data_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any exception, such as a selected item that is not a data type, is swallowed.
            try
            {
                if ((sender as RadAutoCompleteBox).SelectedItem == null) return;

                AddFilterItem(((sender as RadAutoCompleteBox).SelectedItem as RaldeDexWS_IIS.ObjectOsintDataType).Name, "Data Type");
                txt_data_type.SelectionChanged -= txt_data_type_SelectionChanged;
                txt_data_type.SelectedItems = null;
                txt_data_type.SelectionChanged += txt_data_type_SelectionChanged;
            }
            catch { }
        }

        /// <summary>
        /// A changed filter starts again on the first page; the pager's handler is detached so
        /// that the reset does not load the table a second time.
        /// </summary>
        private void ShowTableFirstPage()
        {
            paggerTable.PageIndexChanged -= paggerTable_PageIndexChanged;
            paggerTable.PageIndex = 0;
            paggerTable.PageIndexChanged += paggerTable_PageIndexChanged;
            // The page reset must come before ShowTable, because BuildFilter reads PageIndex.
            ShowTable();
        }

        /// <summary>
        /// The grid gets a new list each time, so it rebinds and shows the change.
        /// </summary>
        private void AddFilterItem(string _value, string _type)
        {
            ListOsintFilterItem.Add(new RaldeDexWS_IIS.ObjectOsintFilterItem() { Value = _value, Type = _type });

            radGridViewQuery1.ItemsSource = new List<RaldeDexWS_IIS.ObjectOsintFilterItem>(ListOsintFilterItem.ToArray());
            ShowTableFirstPage();
        }

        private void Button_Click_ClearFilter(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to clear ALL filters?", "Clear confirmation", MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                ListOsintFilterItem.Clear();
                radGridViewQuery1.ItemsSource = new List<RaldeDexWS_IIS.ObjectOsintFilterItem>(ListOsintFilterItem.ToArray());
                ShowTableFirstPage();
            }
        }

        /// <summary>
        /// Only empties the picker. A date filter that was already added stays in the list.
        /// </summary>
        private void Button_Click_ClearFromDate(object sender, RoutedEventArgs e)
        {
            dateFrom.SelectedValue = null;
        }

        private void Button_Click_ClearToDate(object sender, RoutedEventArgs e)
        {
            dateTo.SelectedValue = null;
        }

        /// <summary>
        /// The value holds only the ends that are set, written with the culture's short date and
        /// time formats. From alone gives "&lt;date&gt; &lt;time&gt; - ", both give "&lt;date&gt;
        /// &lt;time&gt; - &lt;date&gt; &lt;time&gt;", to alone gives " - &lt;date&gt;
        /// &lt;time&gt;". With neither set nothing is added.
        /// </summary>
        private void Button_Click_AddDate(object sender, RoutedEventArgs e)
        {
            if (dateFrom.SelectedValue != null && dateTo.SelectedValue == null)
                AddFilterItem(dateFrom.SelectedValue.Value.ToShortDateString() + " " + dateFrom.SelectedValue.Value.ToShortTimeString() + " - ", "Date");
            if (dateFrom.SelectedValue != null && dateTo.SelectedValue != null)
                AddFilterItem(dateFrom.SelectedValue.Value.ToShortDateString() + " " + dateFrom.SelectedValue.Value.ToShortTimeString() + " - " + dateTo.SelectedValue.Value.ToShortDateString() + " " + dateTo.SelectedValue.Value.ToShortTimeString(), "Date");
            if (dateFrom.SelectedValue == null && dateTo.SelectedValue != null)
                AddFilterItem(" - " + dateTo.SelectedValue.Value.ToShortDateString() + " " + dateTo.SelectedValue.Value.ToShortTimeString(), "Date");
        }

        /// <summary>
        /// Index 0 loads nothing here, because the grid is loaded by ShowTable, which also selects
        /// that tab.
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            if (tab.SelectedIndex == 1)
            {
                ShowGallery();
            }
            else if (tab.SelectedIndex == 2)
            {
                ShowMap();
            }
        }

        private void lvGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting a gallery item opens its details straight away, without a double-click as
            // in the grid.
            if (lvGallery.SelectedItem == null) return;

            SelectedObject = (lvGallery.SelectedItem as RaldeDexWS_IIS.ObjectOsintProfileItem);

            OpenDetails();
        }

        /// <summary>
        /// The window type depends on ProfileSourceTypeViewType: "Profile" and "Phone" each open a
        /// modal dialog, and any other value opens nothing.
        /// </summary>
        private void OpenDetails()
        {
            if (SelectedObject == null) return;

            if (SelectedObject.ProfileSourceTypeViewType == "Profile")
            {
                OSINT_Profile_Details window = new OSINT_Profile_Details(SelectedObject);
                window.ShowDialog();
            }
            else if (SelectedObject.ProfileSourceTypeViewType == "Phone")
            {
                OSINT_Profile_Phone window = new OSINT_Profile_Phone(SelectedObject);
                window.ShowDialog();
            }
        }

        /// <summary>
        /// The button's Name is split on underscores into a count and a unit. A name of the form
        /// prefix_2_W sets the start date 14 days back, and prefix_3_D sets it 72 hours back. The
        /// end date is cleared, and the range only becomes a filter through the add-date button.
        /// </summary>
        private void Button_Click_Date_Shortcut(object sender, RoutedEventArgs e)
        {
            string tag = (sender as Button).Name;
            string[] split = tag.Split('_');
            dateTo.SelectedValue = null;

            if (split[2] == "D") dateFrom.SelectedValue = DateTime.Now.Add(new TimeSpan(-int.Parse(split[1]) * 24, 0, 0));
            if (split[2] == "W") dateFrom.SelectedValue = DateTime.Now.Add(new TimeSpan(-int.Parse(split[1]) * 7, 0, 0, 0));
            else if (split[2] == "M") dateFrom.SelectedValue = DateTime.Now.AddMonths(-int.Parse(split[1]));
            else if (split[2] == "Y") dateFrom.SelectedValue = DateTime.Now.AddYears(-int.Parse(split[1]));
        }

        /// <summary>
        /// Adds a fixed criterion with the value "FR" and type "FR Exists". The next handler does
        /// the same for "Location Exists".
        /// </summary>
        private void Button_Click_FR_Shortcut(object sender, RoutedEventArgs e)
        {
            AddFilterItem("FR", "FR Exists");
        }

        private void Button_Click_Location_Shortcut(object sender, RoutedEventArgs e)
        {
            AddFilterItem("Location", "Location Exists");
        }

        /// <summary>
        /// Clicking a map marker adds its caption, the location name, as a "Location" filter. The
        /// reload then switches back to the grid tab.
        /// </summary>
        private void PART_Ellipse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AddFilterItem(((sender as Ellipse).DataContext as MapItem).Caption, "Location");
        }

        /// <summary>
        /// Reloads the grid without resetting its page.
        /// </summary>
        private void Button_Click_Refresh(object sender, RoutedEventArgs e)
        {
            ShowTable();
        }
    }
}
