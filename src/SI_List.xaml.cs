/*
 * Loads the first 16 data items of the project's data sets and shows them as tiles in lvFiles and
 * as pins on a map, then plays them as live streams. GetList loads the items and their configs,
 * but returns early while streams play. PlayAll starts one SI_Stream per item, keyed by Guid in
 * dictionaryPlay, and runs a background loop that every 500 ms copies each stream's current frame
 * into the grid or rebuilds the map layer, depending on SelectedView set by the tabs. The public
 * counters streamOpened and streamClosed are only reset and read here; background tasks poll them
 * to drive the main window's busy indicator. StopAll clears statusPlay, which ends the loop, and
 * stops every stream, while selecting a tile or pin of a streamed item shows that stream in
 * frameMain beside the details column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for SI_List.xaml
    /// </summary>
    public partial class SI_List : System.Windows.Controls.Page
    {
        /// <summary>
        /// The page last loaded by GetList; PlayAll and SetGrid read it, so GetList must have
        /// loaded it first.
        /// </summary>
        private ObservableCollection<ObjectFrame> listItems;
        private MainWindow mainWindow;
        /// <summary>
        /// Reused across calls; GetList rewrites every field it sets before each Select.
        /// </summary>
        private DataManagementSearch dataManagementSearch = new DataManagementSearch();
        /// <summary>
        /// Keyed by item Guid. While the streams play, GetList returns early so the live tiles
        /// are not replaced.
        /// </summary>
        public Dictionary<string, SI_Stream> dictionaryPlay = new Dictionary<string, SI_Stream>();

        /// <summary>
        /// True from PlayAll until StopAll; it gates GetList, the refresh loop and the list rebuild
        /// on selection.
        /// </summary>
        private bool statusPlay = false;
        /// <summary>
        /// "Grid" or "Map", set by tabMain and read by the refresh loop to choose which view it
        /// updates.
        /// </summary>
        private string SelectedView = "Grid";
        /// <summary>
        /// Holds the ribbon application name from before PlayAll prefixed it, so StopAll can put it
        /// back.
        /// </summary>
        private string mainWindowTitle = "";
        public int streamOpened = 0;
        public int streamClosed = 0;

        /// <summary>
        /// The frame last selected in lvFiles; the map tab centres on its coordinates.
        /// </summary>
        public ObjectFrame selectedFile;

        public SI_List()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        public void GetList()
        {
            // The details group is hidden on every call, including the early return while playing.
            mainWindow.groupSIShowDetails.Visibility = Visibility.Hidden;

            if(statusPlay)
            {
                return;
            }
            // Streams of a stopped run are dropped, so the reloaded tiles are not replaced by them.
            dictionaryPlay = new Dictionary<string, SI_Stream>();

            if (mainWindow.totalProjectManagementDataItem > 0)
            {
                // Clears any stream shown in frameMain; this happens only when the project has
                // data items.
                frameMain.Content = null;

                dataManagementSearch.ListGuidDataSet = new List<string>();
                // Only the dictionary's values are used as data-set guids; its keys are ignored.
                foreach(var item in mainWindow.dictionaryProjectManagementDataItem)
                {
                    dataManagementSearch.ListGuidDataSet.Add(item.Value);
                }
                dataManagementSearch.OrderBy = mainWindow.SelectedProject.OrderBy;
                dataManagementSearch.OrderDirection = mainWindow.SelectedProject.OrderDirection;
                dataManagementSearch.SearchType = "3";
                dataManagementSearch.Page = 0;
                // Page 0 with a limit of "16" asks for the first page only, so at most that many
                // tiles and streams exist.
                dataManagementSearch.Limit = "16";
                listItems = mainWindow.dbLocal.dbDataManagementItem.Select(dataManagementSearch);

                if (listItems.Count > 0)
                {
                    ObservableCollection<MapItem> mapItems = new ObservableCollection<MapItem>();

                    foreach (ObjectFrame item in listItems)
                    {
                        // Each item's config is loaded by its Guid, one query per item, before the
                        // tiles are shown.
                        item.ObjectDataItemConfig = mainWindow.dbLocal.dbDataManagementItemConfig.Select(
                            new RaldeDexWS_IIS.ObjectDataItem()
                            {
                                GuidDataItem = item.Guid
                            });

                        item.BorderColor = "#000";
                        item.Background = "#000";

                        // Coordinates are stored as "latitude;longitude", so "48.2;16.37" gives
                        // 48.2 and 16.37, read with the current culture's number format; an empty
                        // string means no pin.
                        if(item.FileLocationCoordinates != "")
                        {
                            string[] locationCoordinates = item.FileLocationCoordinates.Split(';');
                            double locationLatitude = double.Parse(locationCoordinates[0]);
                            double locationLongitude = double.Parse(locationCoordinates[1]);

                            mapItems.Add(new MapItem(
                                item.FileName,
                                item.Guid,
                                new Telerik.Windows.Controls.Map.Location(locationLatitude, locationLongitude),
                                1, new ZoomRange(1, 20), item.FrameBitmapSource, "#000", "#000"));
                        }
                    }

                    // After every load the map is reset to a world view centred on 0,0 at zoom
                    // level 2.
                    Telerik.Windows.Controls.Map.Location mapLocation = new Location();
                    mapLocation.Latitude = 0;
                    mapLocation.Longitude = 0;
                    radMapLocation.Center = mapLocation;
                    radMapLocation.ZoomLevel = 2;
                    visualizationLayer.ItemsSource = mapItems;

                    lvFiles.ItemsSource = listItems;
                    // Play is enabled only when the page has at least one item.
                    mainWindow.btnSurveillanceIntelligencePlay.IsEnabled = true;
                }
                else
                {
                    this.visualizationLayer.ItemsSource = null;
                    lvFiles.ItemsSource = null;
                    mainWindow.btnSurveillanceIntelligencePlay.IsEnabled = false;
                }

                SetGrid();
            }
            else
            {
                this.visualizationLayer.ItemsSource = null;
                lvFiles.ItemsSource = null;
                mainWindow.btnSurveillanceIntelligencePlay.IsEnabled = false;
            }
        }

        public void SetGrid()
        {
            // Exactly three items get two rows, while any other count, such as 2 or 4, sets
            // RowsCount to -1.
            if (listItems.Count == 3) lvFiles.RowsCount = 2;
            else lvFiles.RowsCount = -1;
        }

        public void PlayAll()
        {
            // The selection is cleared before the grid's source is swapped for the live
            // collection.
            lvFiles.SelectedIndex = -1;

            statusPlay = true;

            mainWindow.btnSurveillanceIntelligencePlay.Visibility = Visibility.Hidden;
            mainWindow.btnSurveillanceIntelligenceStop.Visibility = Visibility.Visible;

            // The saved name is what StopAll restores once the "[LIVE MODE] " prefix comes off.
            mainWindowTitle = mainWindow.radRibbonView.ApplicationName;
            mainWindow.radRibbonView.ApplicationName = "[LIVE MODE] " + mainWindowTitle;
            mainWindow.busy.IsBusy = true;
            mainWindow.busy.IsIndeterminate = false;
            mainWindow.busy.BusyContent = "Opening stream(s)...";

            // Both counters are reset before any stream starts, so the progress counts only this
            // run.
            streamOpened = 0;
            streamClosed = 0;
            dictionaryPlay = new Dictionary<string, SI_Stream>();

            foreach (ObjectFrame objectFrame in listItems)
            {
                SI_Stream sI_Stream = new SI_Stream(objectFrame, this);
                sI_Stream.Play();
                // Dictionary.Add throws on a repeated key, so every item on the page needs its own
                // Guid.
                dictionaryPlay.Add(objectFrame.Guid, sI_Stream);
            }

            // Polls streamOpened until it reaches the item count, posting the percentage each
            // pass: 3 of 4 opened gives 100*3/4 = 75 with integer division.
            Task.Run(() =>
            {
                while (streamOpened < listItems.Count)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        mainWindow.busy.ProgressValue = 100 * streamOpened / listItems.Count;
                    });
                }

                this.Dispatcher.Invoke(() =>
                {
                    mainWindow.busy.IsBusy = false;
                });
            });

            // The grid starts empty and the loop adds each stream's frame on its first pass, so
            // tiles appear as the loop reaches them.
            ObservableCollection<ObjectFrame> gridListItems = new ObservableCollection<ObjectFrame>();
            lvFiles.ItemsSource = gridListItems;

            Task.Run(() =>
            {
                // Runs until StopAll clears statusPlay, sleeping 500 ms after each pass.
                while (statusPlay)
                {
                        if(SelectedView == "Grid")
                        {
                            foreach (var dictionaryPlayItem in dictionaryPlay)
                            {
                                bool found = false;

                                for(int i=0; i< gridListItems.Count; i++)
                                {
                                    // A tile already present only has BorderColor and
                                    // FrameBitmapSource copied from the stream's
                                    // SelectedObjectFrame.
                                    if (gridListItems[i].Guid == dictionaryPlayItem.Key)
                                    {
                                        gridListItems[i].BorderColor = dictionaryPlayItem.Value.SelectedObjectFrame.BorderColor;
                                        gridListItems[i].FrameBitmapSource = dictionaryPlayItem.Value.SelectedObjectFrame.FrameBitmapSource;
                                        found = true;

                                        break;
                                    }
                                }

                                if (!found)
                                {
                                    // New tiles are added on the UI thread because the collection
                                    // is bound to lvFiles.
                                    Application.Current.Dispatcher.Invoke(() => gridListItems.Add(dictionaryPlayItem.Value.SelectedObjectFrame));
                                }
                            }
                        }
                        else if (SelectedView == "Map")
                        {
                            // The map view builds a fresh MapItem collection each pass and swaps
                            // it in, instead of updating pins in place as the grid does.
                            ObservableCollection<MapItem> data = new ObservableCollection<MapItem>();

                            foreach (var dictionaryPlayItem in dictionaryPlay)
                            {
                                if (dictionaryPlayItem.Value.SelectedObjectFrame.FileLocationCoordinates != "")
                                {
                                    string[] locationCoordinates = dictionaryPlayItem.Value.SelectedObjectFrame.FileLocationCoordinates.Split(';');
                                    double locationLatitude = double.Parse(locationCoordinates[0]);
                                    double locationLongitude = double.Parse(locationCoordinates[1]);

                                    // Live pins take Background and BorderColor from the stream's
                                    // frame, whereas GetList's pins always use "#000".
                                    data.Add(new MapItem(
                                        dictionaryPlayItem.Value.SelectedObjectFrame.FileName, 
                                        dictionaryPlayItem.Value.SelectedObjectFrame.Guid, 
                                        new Telerik.Windows.Controls.Map.Location(locationLatitude, locationLongitude), 
                                        1, new ZoomRange(1, 20), 
                                        dictionaryPlayItem.Value.SelectedObjectFrame.FrameBitmapSource, 
                                        dictionaryPlayItem.Value.SelectedObjectFrame.Background, 
                                        dictionaryPlayItem.Value.SelectedObjectFrame.BorderColor));
                                }
                            }

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                visualizationLayer.ItemsSource = data;
                            });
                        }

                    Thread.Sleep(500);
                }
            });
        }

        public void StopAll()
        {
            // Clearing the flag ends the refresh loop after its current pass and lets GetList load
            // again.
            statusPlay = false;

            mainWindow.btnSurveillanceIntelligencePlay.Visibility = Visibility.Visible;
            mainWindow.btnSurveillanceIntelligenceStop.Visibility = Visibility.Hidden;

            mainWindow.radRibbonView.ApplicationName = mainWindowTitle;

            // Only the close count is reset, before the streams stop, as a stream that never opened
            // closes at once. The wait below compares it with the number of streams that opened in
            // the last run.
            streamClosed = 0;
            // dictionaryPlay is kept after stopping, so selection can still show stopped streams
            // until GetList drops them on its next load.
            foreach (var item in dictionaryPlay)
            {
                item.Value.Stop();
            }

            mainWindow.busy.BusyContent = "Stopping stream(s)...";
            mainWindow.busy.IsBusy = true;
            mainWindow.busy.IsIndeterminate = false;

            // Polls until every opened stream has closed: 2 of 4 closed shows 50; with none opened
            // the loop never runs and busy clears at once.
            Task.Run(() =>
            {
                while (streamClosed < streamOpened)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        if (streamOpened != 0) mainWindow.busy.ProgressValue = (100 * streamClosed / streamOpened);
                    });
                }

                this.Dispatcher.Invoke(() =>
                {
                    mainWindow.busy.IsBusy = false;
                });
            });
        }

        public void ShowDetails()
        {
            // The details column takes one star of width and the details button turns grey while
            // details are shown.
            grid.ColumnDefinitions[1].Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            mainWindow.btnSurveillanceIntelligenceDetails.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#C0C0C0");
            mainWindow.groupSIShowDetails.Visibility = Visibility.Visible;
        }

        public void HideDetails()
        {
            // A zero width collapses the details column that ShowDetails opened.
            grid.ColumnDefinitions[1].Width = new System.Windows.GridLength(0);
            mainWindow.btnSurveillanceIntelligenceDetails.Background = null;
            mainWindow.groupSIShowDetails.Visibility = Visibility.Hidden;
        }

        private void lvFiles_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            selectedFile = lvFiles.SelectedItem as ObjectFrame;

            // A null selection, such as after PlayAll sets SelectedIndex to -1, ends the handler
            // before anything changes.
            if (selectedFile == null)
            {
                return;
            }

            // With no streams, the grid is refilled with a copy of listItems.
            if (dictionaryPlay.Count == 0)
            {
                ObservableCollection<ObjectFrame> items = new ObservableCollection<ObjectFrame>();
                foreach (ObjectFrame objectFrame in listItems)
                {
                    items.Add(objectFrame);
                }
                lvFiles.ItemsSource = items;
            }
            else
            {
                // After stopping, the grid shows each stream's last frame; while playing, the live
                // collection stays bound.
                if (!statusPlay)
                {
                    ObservableCollection<ObjectFrame> items = new ObservableCollection<ObjectFrame>();
                    foreach (var item in dictionaryPlay)
                    {
                        items.Add(item.Value.SelectedObjectFrame);
                    }
                    lvFiles.ItemsSource = items;
                }

                // Only an item that has a stream is shown in frameMain; selecting any other hides
                // the details.
                if (selectedFile != null && dictionaryPlay.ContainsKey(selectedFile.Guid))
                {
                    frameMain.Content = dictionaryPlay[selectedFile.Guid];
                    ShowDetails();
                }
                else
                {
                    HideDetails();
                }
            }
        }

        private void visualizationLayer_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Pins are matched to streams by MapItem.Guid; pins without a stream are ignored, and
            // with several added, the last match stays in frameMain.
            foreach (MapItem mapItem in e.AddedItems)
            {
                if (dictionaryPlay.ContainsKey(mapItem.Guid))
                {
                    frameMain.Content = dictionaryPlay[mapItem.Guid];
                    ShowDetails();
                }
            }
        }

        private void tabMain_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            // Index 0 selects the grid and index 1 the map; any other index leaves SelectedView as
            // it was.
            if(tabMain.SelectedIndex == 0)
            {
                SelectedView = "Grid";
            }
            else if (tabMain.SelectedIndex == 1)
            {
                SelectedView = "Map";

                // Opening the map centres it at zoom 17 on the selected file when that file has
                // coordinates; otherwise the map view is left as it was.
                if (selectedFile != null)
                {
                    if (selectedFile.FileLocationCoordinates != "")
                    {
                        string[] locationCoordinates = selectedFile.FileLocationCoordinates.Split(';');

                        Telerik.Windows.Controls.Map.Location mapLocation = new Location();
                        mapLocation.Latitude = double.Parse(locationCoordinates[0]);
                        mapLocation.Longitude = double.Parse(locationCoordinates[1]);
                        radMapLocation.Center = mapLocation;
                        radMapLocation.ZoomLevel = 17;
                    }
                }
            }
        }
    }
}
