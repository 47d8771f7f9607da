/*
 * Drives a filtered browser of posts fetched from a web service, with table, gallery, map and
 * chart tabs. The user builds up a list of typed filter items through search text, autocomplete
 * boxes, date pickers, map clicks and shortcut buttons. Each change reruns the table query from
 * its first page. BuildFilter packs that list with the paging and ordering choices into one
 * request object, which every tab's loader sends to its own service method. Table, gallery and
 * chart loads run the service call on a worker task and hand the results back to the UI thread,
 * with a busy indicator covering the wait.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Charting;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Map;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for OSINT_Live.xaml
    /// </summary>
    public partial class OSINT_Live : Page
    {
        #region Global Variables
        /// <summary>
        /// Owner window that exposes the OSINT web service client; every query and lookup goes
        /// through it.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Filter items the user has added so far; BuildFilter sends them as an array with every
        /// query, and the query grid is rebound to a fresh copy whenever this list changes.
        /// </summary>
        List<ObjectOsintFilterItem> ListOsintFilterItem = new List<ObjectOsintFilterItem>();
        /// <summary>
        /// Post last picked in the table or gallery; OpenDetails reads it and does nothing while it
        /// is null.
        /// </summary>
        ObjectOsintPostItem SelectedObject;
        /// <summary>
        /// Map points built by ShowMap; it is replaced, not appended to, on each map load.
        /// </summary>
        List<MapItem> listMap = new List<MapItem>();
        #endregion
         
        public OSINT_Live()
        {
            // Read before InitializeComponent because Prepare and ShowTable need the web service
            // straight away.
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();
            // Defaults are set before any handlers are attached below, so these assignments do not
            // start a load of their own.
            cbPageSize.SelectedIndex = 1;
            cbOrderBy.SelectedIndex = 0;
            cbOrderDirection.SelectedIndex = 1;
            cbOrderByGallery.SelectedIndex = 0;
            cbOrderDirectionGallery.SelectedIndex = 1;
            
            // Lookup lists and the date default come first; ShowTable then makes the single
            // initial query.
            Prepare();
            ShowTable();

            #region Assign events
            // Attached last so that only user changes from here on trigger reloads.
            cbPageSize.SelectionChanged += cbPageSizeTable_SelectionChanged;
            paggerTable.PageIndexChanged += paggerTable_PageIndexChanged;
            paggerGallery.PageIndexChanged += paggerGallery_PageIndexChanged;
            cbOrderByGallery.SelectionChanged += cbOrderByGallery_SelectionChanged;
            cbOrderDirectionGallery.SelectionChanged += cbOrderDirectionGallery_SelectionChanged;
            cbOrderBy.SelectionChanged += cbOrderByTable_SelectionChanged;
            cbOrderDirection.SelectionChanged += cbOrderDirectionTable_SelectionChanged;
            #endregion
        }

        #region Calls
        public void Prepare()
        {
            #region Boxes
            // Fills every autocomplete box from the service synchronously, so the constructor
            // waits on all eight calls before the first table query starts.
            txt_source.ItemsSource = mainWindow.webServiceOsint.Osint_ParamSourceSelectForProfile("0");
            txt_tag.ItemsSource = new List<ObjectOsintTag>(mainWindow.webServiceOsint.Osint_ParamTagSelect());
            txt_tag_type.ItemsSource = new List<ObjectOsintTagType>(mainWindow.webServiceOsint.Osint_ParamTagTypeSelect());
            txt_source_type.ItemsSource = new List<ObjectOsintSourceType>(mainWindow.webServiceOsint.Osint_ParamSourceTypeSelect());
            txt_category.ItemsSource = new List<ObjectOsintCategory>(mainWindow.webServiceOsint.Osint_ParamCategorySelect());
            txt_subcategory.ItemsSource = new List<ObjectOsintSubCategory>(mainWindow.webServiceOsint.Osint_ParamSubCategorySelect());
            txt_sentiment.ItemsSource = new List<ObjectOsintSentiment>(mainWindow.webServiceOsint.Osint_ParamSentimentSelect());
            txt_data_type.ItemsSource = new List<ObjectOsintDataType>(mainWindow.webServiceOsint.Osint_ParamDataTypeSelect());
            #endregion

            #region Table
            // Only pre-fills the picker with a point 24 hours back; it enters a query only when
            // Button_Click_AddDate turns it into a "Date" filter item.
            dateFrom.SelectedValue = DateTime.Now.Add(new TimeSpan(-24, 0, 0));
            #endregion
        }
        /// <summary>
        /// Loads one page of posts into the grid. The tab is switched to the table first so that
        /// BuildFilter takes page size and page index from the table controls.
        /// </summary>
        public void ShowTable()
        {
            busy.IsIndeterminate = true;
            busy.IsBusy = true;
            // Switching to index 0 raises the tab handler, which takes no action for the table
            // tab.
            tab.SelectedIndex = 0;

            

            // Built on the UI thread before Task.Run, because BuildFilter reads combo boxes and
            // pagers that the worker thread may not touch.
            ObjectOsintFilter filter = BuildFilter();

            Task.Run(() =>
            {
                try
                {
                ObjectOsintPost rez = mainWindow.webServiceOsint.Osint_PostSelectForTable(filter);

                foreach (var i in rez.List)
                {
                    // The service flags come as strings; only an exact "1" counts as set, and any
                    // other value, null included, gets the blank icon.
                    i.IconPathLocation = i.BLocation == "1" ? "../Images/icon_osint_location.png" : "../Images/icon_blank.png";
                    i.IconPathTag = i.BTag == "1" ? "../Images/icon_osint_tag.png" : "../Images/icon_blank.png";
                    i.IconPathSentiment = i.ParamSentiment == "Negative" ? "../Images/icon_osint_negative.png" : i.ParamSentiment == "Positive" ? "../Images/icon_osint_positive.png" : "../Images/icon_blank.png";
                    i.IconPathFR = i.BFR =="1" ? "../Images/icon_osint_fr.png" : "../Images/icon_blank.png";
                }

                // Controls may only be touched on the UI thread, so headers, pager, grid and busy
                // flag are all set here. If the service call or an int.Parse throws, this block
                // does not complete and the catch below clears busy.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    tabTable.Header = "Table (" + int.Parse(rez.TotalTable).ToString("N0") + ")";
                    tabGallery.Header = "Gallery";

                    // The total comes back as a string, so "1234" gives a pager of 1234 items and
                    // a header of "Table (1,234)" under a culture that uses commas as group
                    // separators.
                    paggerTable.ItemCount = int.Parse(rez.TotalTable);
                    radGridViewTable.ItemsSource = new List<ObjectOsintPostItem>(rez.List);

                    txt_search.Focus();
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
        /// Packs the current filter list, page size, page index and sort choices into one service
        /// request. Page size is a string from the selected combo item's Tag on the table tab and a
        /// fixed "35" on the gallery tab. On any other tab, Limit and Page stay empty strings.
        /// </summary>
        public ObjectOsintFilter BuildFilter()
        {
            string _limit = "";
            string _page = "";

            // The tab index decides which pager supplies the page, so callers that need a
            // particular tab's page must select that tab first, as ShowTable does.
            if (tab.SelectedIndex == 0)
            {
                _limit = (cbPageSize.SelectedItem as ComboBoxItem).Tag.ToString();
                _page = paggerTable.PageIndex.ToString();
            }
            else if (tab.SelectedIndex == 1)
            {
                _limit = "35";
                _page = paggerGallery.PageIndex.ToString();
            }

            // Sorting always comes from the table combos; the gallery combos are mirrored into
            // them by the selection handlers, so gallery loads sort the same way.
            ObjectOsintFilter filter = new ObjectOsintFilter()
            {
                Limit = _limit,
                List = ListOsintFilterItem.ToArray(),
                Page = _page,
                OrderBy = (cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString(),
                OrderByDirection = (cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString()
            };
            return filter;
        }
        /// <summary>
        /// Fills the chart series with aggregate counts. The service returns one result per chart,
        /// tagged by its BIArea text, and each item in it becomes one bar or line point.
        /// </summary>
        public void ShowBI()
        {
            busy.IsIndeterminate = true;
            busy.IsBusy = true; 

            ObjectOsintFilter filter = BuildFilter();

            Task.Run(() =>
            {
                try
                {
                ObjectOsintPost[] listObjectOsintPost = mainWindow.webServiceOsint.Osint_PostSelectForBI(filter);
                
                Application.Current.Dispatcher.Invoke(() =>
                {
                    #region Clear
                    // All series are emptied first so that a reload replaces the old points
                    // instead of adding to them.
                    barSeriesSource.DataPoints.Clear();
                    barSeriesSourceType.DataPoints.Clear();
                    barSeriesAuthor.DataPoints.Clear();
                    barSeriesSentiment.DataPoints.Clear();
                    barSeriesCategory.DataPoints.Clear();
                    barSeriesSubcategory.DataPoints.Clear();
                    barSeriesTag.DataPoints.Clear();
                    barSeriesTagType.DataPoints.Clear();
                    lineSeriesDate.DataPoints.Clear();
                    #endregion

                    foreach (ObjectOsintPost p in listObjectOsintPost)
                    {
                        // Points are added in reverse of the service order, so the last item the
                        // service returns is the first point on each chart.
                        foreach (ObjectOsintPostItem o in p.List.Reverse())
                        {
                            // BITotal is parsed with the current culture; a value that does not
                            // parse throws, and the catch below then clears busy and shows the
                            // message.
                            CategoricalDataPoint dp1 = new CategoricalDataPoint()
                            {
                                Category = o.BICaption,
                                Value = double.Parse(o.BITotal),
                                Label = double.Parse(o.BITotal).ToString("N0")
                            };
                            
                            // A result whose BIArea matches none of these strings is skipped, and
                            // its points are created but never shown.
                            if (p.BIArea == "per Source") barSeriesSource.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Source Type") barSeriesSourceType.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Author") barSeriesAuthor.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Sentiment") barSeriesSentiment.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Category") barSeriesCategory.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Subcategory") barSeriesSubcategory.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Tag") barSeriesTag.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Tag Type") barSeriesTagType.DataPoints.Add(dp1);
                            else if (p.BIArea == "per Date") lineSeriesDate.DataPoints.Add(dp1);
                        }
                    }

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
        /// Places one map point per location of each post. Unlike the other loaders, it calls the
        /// service directly on the UI thread and does not show the busy indicator.
        /// </summary>
        public void ShowMap()
        {
            ObjectOsintPost rez = mainWindow.webServiceOsint.Osint_PostSelectForMap(BuildFilter()); ;
            listMap = new List<MapItem>();
            
            foreach (var i in rez.List)
            {
                // Posts without locations are skipped; a post with three locations adds three
                // points that share its Key.
                if (i.ListLocation == null) continue;
                foreach (var k in i.ListLocation)
                {
                    // Commas are turned into dots and then parsed invariantly, so "45,8" and
                    // "45.8" both give 45.8 whatever the machine's culture.
                    listMap.Add(new MapItem(k.Name, i.Key, new Telerik.Windows.Controls.Map.Location(double.Parse(k.Latitude.Replace(",", "."), CultureInfo.InvariantCulture), double.Parse(k.Longitude.Replace(",", "."), CultureInfo.InvariantCulture)), 1.00, new ZoomRange(1, 20), null, "", ""));
                }
            }

            visualizationLayer.ItemsSource = listMap;
            // Every load resets the view to these fixed coordinates at zoom level 5, dropping any
            // pan or zoom the user made.
            radMap.Center = new Telerik.Windows.Controls.Map.Location() { Latitude = 45.815399, Longitude = 15.966568 };
            radMap.ZoomLevel = 5;
        }
        /// <summary>
        /// Loads one gallery page of 35 posts, sets the gallery header and pager count, and binds
        /// the list view.
        /// </summary>
        public void ShowGallery()
        {
            busy.IsIndeterminate = true;
            busy.IsBusy = true;

            ObjectOsintFilter filter = BuildFilter();
            // Forced to 35 even when BuildFilter ran while another tab was selected; the page
            // index in that case is still whatever BuildFilter chose.
            filter.Limit = "35";
            
            
            Task.Run(() =>
            {
                try
                {
                ObjectOsintPost rez = mainWindow.webServiceOsint.Osint_PostSelectForGallery(filter);

                Application.Current.Dispatcher.Invoke(() =>
                {
                   
                    // Only the gallery header is refreshed here; the table header keeps the count
                    // from the last ShowTable.
                    tabGallery.Header = "Gallery (" + int.Parse(rez.TotalGallery).ToString("N0") + ")";

                    paggerGallery.ItemCount = int.Parse(rez.TotalGallery);
                    lvGallery.ItemsSource = new List<ObjectOsintPostItem>(rez.List);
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
        #endregion

        #region Events
        #region OrderBy/Direction
        /// <summary>
        /// Changing page size goes back to page 0. The pager handler is detached during the reset
        /// so that ShowTable runs only once.
        /// </summary>
        private void cbPageSizeTable_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            cbPageSize.SelectionChanged -= cbPageSizeTable_SelectionChanged;
            paggerTable.PageIndexChanged -= paggerTable_PageIndexChanged;
            paggerTable.PageIndex = 0;
            // The combo item's Tag holds the page size as text; a Tag of "50" gives a pager page
            // size of 50, matching the Limit that BuildFilter sends.
            paggerTable.PageSize = int.Parse((cbPageSize.SelectedItem as ComboBoxItem).Tag.ToString());
            ShowTable();
            cbPageSize.SelectionChanged += cbPageSizeTable_SelectionChanged;
            paggerTable.PageIndexChanged += paggerTable_PageIndexChanged;
        }
        /// <summary>
        /// Mirrors the table sort field into the gallery combo, with the gallery handler detached
        /// so that the mirror does not also start a gallery load.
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
        /// The gallery side mirrors back into the table combos, which BuildFilter reads, with their
        /// handlers detached so that only the gallery reloads.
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
        #endregion
        /// <summary>
        /// Each page change reloads the table with the pager's new index, which BuildFilter reads.
        /// </summary>
        private void paggerTable_PageIndexChanged(object sender, Telerik.Windows.Controls.PageIndexChangedEventArgs e)
        {
            ShowTable();
        }
        private void paggerGallery_PageIndexChanged(object sender, Telerik.Windows.Controls.PageIndexChangedEventArgs e)
        {
            ShowGallery();
        }
        /// <summary>
        /// Keeps SelectedObject in step with the grid so that a double click opens the right post.
        /// </summary>
        private void radGridViewTable_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedObject = radGridViewTable.SelectedItem as ObjectOsintPostItem;
        }
        private void radGridViewTable_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OpenDetails();
        }
        /// <summary>
        /// Clears the border that marks the grid's current cell each time that cell changes.
        /// </summary>
        private void radGridViewTable_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewTable.CurrentCell != null)
            {
                radGridViewTable.CurrentCell.CurrentBorderBrush = null;
            }
        }
        /// <summary>
        /// Enter adds the typed text as a "Text" filter item and empties the box; an empty box adds
        /// nothing.
        /// </summary>
        private void txt_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return && !txt_search.Text.Equals(""))
            {
                AddFilterItem(txt_search.Text, "Text");
                txt_search.Text = "";
            }
        }
        /// <summary>
        /// After a Yes confirmation, removes the clicked filter item, rebinds the query grid and
        /// reloads from page 0. The chip is found through the button's DataContext.
        /// </summary>
        private void RadButton_Click_Filter_Delete(object sender, RoutedEventArgs e)
        {
            // The button sits in a filter-item row, so its DataContext is the
            // ObjectOsintFilterItem that row shows.
            ObjectOsintFilterItem filter = (sender as RadButton).DataContext as ObjectOsintFilterItem;
            MessageBoxResult rez = MessageBox.Show("Are you sure you want to remove filter?", "Remove confirmation", MessageBoxButton.YesNo);
            if (rez == MessageBoxResult.Yes)
            {
                try
                {
                    // The grid holds a copy of the list with the same items, which a header click
                    // may sort, so the item itself is removed.
                    ListOsintFilterItem.Remove(filter);
                    radGridViewQuery1.ItemsSource = new List<ObjectOsintFilterItem>(ListOsintFilterItem.ToArray());
                    ShowTableFirstPage();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Reloads the table whenever this handler's combo changes selection.
        /// </summary>
        private void cbOrderBy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowTable();
        }

        /// <summary>
        /// Each autocomplete box follows the same pattern: take the chosen item's value, add it as
        /// a typed filter item, then clear the box. Source and Data Type use the item's Code, while
        /// the other boxes use its Name.
        /// </summary>
        private void txt_source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the box raises SelectionChanged with no item selected; this check stops
            // that event from adding a filter.
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintSource).Code, "Source");
            // Detached while clearing, so the box can be emptied without running this handler
            // again.
            txt_source.SelectionChanged -= txt_source_SelectionChanged;
            txt_source.SelectedItems = null;
            txt_source.SelectionChanged += txt_source_SelectionChanged;
        }
        private void txt_source_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintSourceType).Name, "Source Type");
            txt_source_type.SelectionChanged -= txt_source_type_SelectionChanged;
            txt_source_type.SelectedItems = null;
            txt_source_type.SelectionChanged += txt_source_type_SelectionChanged;
        }
        private void txt_tag_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintTag).Name, "Tag");
            txt_tag.SelectionChanged -= txt_tag_SelectionChanged;
            txt_tag.SelectedItems = null;
            txt_tag.SelectionChanged += txt_tag_SelectionChanged;
        }
        private void txt_tag_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintTagType).Name, "Tag Type");
            txt_tag_type.SelectionChanged -= txt_tag_type_SelectionChanged;
            txt_tag_type.SelectedItems = null;
            txt_tag_type.SelectionChanged += txt_tag_type_SelectionChanged;
        }
        private void txt_category_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintCategory).Name, "Category");
            txt_category.SelectionChanged -= txt_category_SelectionChanged;
            txt_category.SelectedItems = null;
            txt_category.SelectionChanged += txt_category_SelectionChanged;
        }
        private void txt_subcategory_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintSubCategory).Name, "Subcategory");
            txt_subcategory.SelectionChanged -= txt_subcategory_SelectionChanged;
            txt_subcategory.SelectedItems = null;
            txt_subcategory.SelectionChanged += txt_subcategory_SelectionChanged;
        }
        private void txt_sentiment_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintSentiment).Name, "Sentiment");
            txt_sentiment.SelectionChanged -= txt_sentiment_SelectionChanged;
            txt_sentiment.SelectedItems = null;
            txt_sentiment.SelectionChanged += txt_sentiment_SelectionChanged;
        }
        private void txt_data_type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem == null) return;
            AddFilterItem(((sender as Telerik.Windows.Controls.RadAutoCompleteBox).SelectedItem as ObjectOsintDataType).Code, "Data Type");
            txt_data_type.SelectionChanged -= txt_data_type_SelectionChanged;
            txt_data_type.SelectedItems = null;
            txt_data_type.SelectionChanged += txt_data_type_SelectionChanged;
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
            ShowTable();
        }

        /// <summary>
        /// Adds one typed filter item, rebinds the query grid to a fresh copy of the list and
        /// reloads from page 0. Duplicates are not checked, so adding the same value twice sends it
        /// twice.
        /// </summary>
        void AddFilterItem(string _value,string _type)
        {
            ListOsintFilterItem.Add(new ObjectOsintFilterItem() { Value = _value, Type = _type});

            // A new list instance is bound so that the grid sees a changed ItemsSource and
            // redraws.
            radGridViewQuery1.ItemsSource = new List<ObjectOsintFilterItem>(ListOsintFilterItem.ToArray());
            ShowTableFirstPage();
        }
        /// <summary>
        /// After a Yes confirmation, empties every filter item and reloads page 0 with no filters.
        /// </summary>
        private void Button_Click_ClearFilter(object sender, RoutedEventArgs e)
        {
            MessageBoxResult rez = MessageBox.Show("Are you sure you want to clear ALL filters?", "Clear confirmation", MessageBoxButton.YesNo);
            if (rez == MessageBoxResult.Yes)
            {
                ListOsintFilterItem.Clear();
                radGridViewQuery1.ItemsSource = new List<ObjectOsintFilterItem>(ListOsintFilterItem.ToArray());
                ShowTableFirstPage();
            }
        }
        private void Button_Click_Refresh(object sender, RoutedEventArgs e)
        {
            ShowTable();
        }
        /// <summary>
        /// These two buttons only clear the pickers and leave any existing "Date" filter items in
        /// place.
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
        /// Builds a "Date" filter item as "from - to" text with short date and time parts. A
        /// missing end leaves that side blank, for example "from - " or " - to". With both pickers
        /// empty, nothing is added.
        /// </summary>
        private void Button_Click_AddDate(object sender, RoutedEventArgs e)
        {
            if (dateFrom.SelectedValue != null && dateTo.SelectedValue == null) AddFilterItem(dateFrom.SelectedValue.Value.ToShortDateString() + " " + dateFrom.SelectedValue.Value.ToShortTimeString() + " - ", "Date");
            else if (dateFrom.SelectedValue != null && dateTo.SelectedValue != null) AddFilterItem(dateFrom.SelectedValue.Value.ToShortDateString() + " " + dateFrom.SelectedValue.Value.ToShortTimeString() + " - " + dateTo.SelectedValue.Value.ToShortDateString() + " " + dateTo.SelectedValue.Value.ToShortTimeString(), "Date");
            else if (dateFrom.SelectedValue == null && dateTo.SelectedValue != null) AddFilterItem(" - " + dateTo.SelectedValue.Value.ToShortDateString() + " " + dateTo.SelectedValue.Value.ToShortTimeString(), "Date");
        }
        /// <summary>
        /// Opens a modal detail window chosen by the post's view type. Ads get the ad window, while
        /// articles and profile comments share the article window. Any other type does nothing.
        /// </summary>
        private void OpenDetails()
        {
            if (SelectedObject == null) return;
            if (SelectedObject.PostSourceTypeViewType == "Ad")
            {
                OSINT_Live_Ad w = new OSINT_Live_Ad(SelectedObject);
                w.ShowDialog();
            }
            else if (SelectedObject.PostSourceTypeViewType == "Article")
            {
                OSINT_Live_Article w = new OSINT_Live_Article(SelectedObject);
                w.ShowDialog();
            }
            else if (SelectedObject.PostSourceTypeViewType == "Profile" && SelectedObject.PostType == "Comment")
            {
                OSINT_Live_Article w = new OSINT_Live_Article(SelectedObject);
                w.ShowDialog();
            }
        }
        /// <summary>
        /// Loads a tab's data each time it is selected. Index 0 is skipped here because the table
        /// loads through its own handlers and ShowTable selects it itself.
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            if (tab.SelectedIndex == 1)
            {
                ShowGallery();
            }
            else if (tab.SelectedIndex == 2)
            {
                ShowMap();
            }
            else if (tab.SelectedIndex == 3)
            {
                ShowBI();
            }
        }

        /// <summary>
        /// Clicking a map point adds that point's caption as a "Location" filter item, which also
        /// jumps back to the table on page 0.
        /// </summary>
        private void PART_Ellipse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AddFilterItem(((sender as Ellipse).DataContext as MapItem).Caption, "Location");
        }
        /// <summary>
        /// Opens details as soon as a gallery item is selected, so there is no separate double
        /// click as in the table; a null selection is ignored.
        /// </summary>
        private void lvGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvGallery.SelectedItem == null) return;
            SelectedObject = lvGallery.SelectedItem as ObjectOsintPostItem;
            OpenDetails();
        }

        #region Color
        /// <summary>
        /// Half opacity while the pointer is over any element wired to this handler, restored to
        /// full on leave.
        /// </summary>
        private void uiElement_MouseEnter(object sender, MouseEventArgs e)
        {
            UIElement element = (UIElement)sender;
            element.Opacity = 0.5;
        }
        private void uiElement_MouseLeave(object sender, MouseEventArgs e)
        {
            UIElement element = (UIElement)sender;
            element.Opacity = 1.0;
        }
        #endregion

        #region Shortcut
        /// <summary>
        /// Sets a relative start date from the button's own name and clears the end date. The
        /// filter is only added later through Button_Click_AddDate.
        /// </summary>
        private void Button_Click_Date_Shortcut(object sender, RoutedEventArgs e)
        {
            // The name is split on underscores: part 1 is a count and part 2 a unit letter. A name
            // such as "x_3_D" gives a start 72 hours back, and "x_2_W" gives 14 days back.
            string[] partsName = (sender as Button).Name.Split('_');
            dateTo.SelectedValue = null;
            if (partsName[2] == "D") dateFrom.SelectedValue = DateTime.Now.Add(new TimeSpan(-int.Parse(partsName[1]) * 24, 0, 0));
            // D, W, M and Y are each matched separately, so exactly one branch applies for a
            // single unit letter; months and years use calendar arithmetic rather than fixed
            // hours.
            if (partsName[2] == "W") dateFrom.SelectedValue = DateTime.Now.Add(new TimeSpan(-int.Parse(partsName[1]) * 7, 0, 0, 0));
            else if (partsName[2] == "M") dateFrom.SelectedValue = DateTime.Now.AddMonths(-int.Parse(partsName[1]));
            else if (partsName[2] == "Y") dateFrom.SelectedValue = DateTime.Now.AddYears(-int.Parse(partsName[1]));
        }
        /// <summary>
        /// These shortcut buttons each add a fixed "... Exists" filter item with a constant value
        /// and reload the table from page 0.
        /// </summary>
        private void Button_Click_Tag_Shortcut(object sender, RoutedEventArgs e)
        {
            AddFilterItem("Tag", "Tag Exists");
        }
        private void Button_Click_FR_Shortcut(object sender, RoutedEventArgs e)
        {
            AddFilterItem("FR", "FR Exists");
        }
        private void Button_Click_Location_Shortcut(object sender, RoutedEventArgs e)
        {
            AddFilterItem("Location", "Location Exists");
        }
        #endregion
        #endregion
    }
}
