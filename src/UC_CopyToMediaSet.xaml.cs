/*
 * Copies data items from the current connection into a chosen media set on another connection,
 * then enrolls a list of extra frames into that set, showing progress in a busy indicator. GetList
 * fills the grid with the destination connection's data sets. A row's Copy button records that set
 * and, after confirmation, starts CopyMediaSet on a worker task. The worker keeps switching the
 * main window's shared connection: it reads under the original connection, inserts under the
 * destination one, and restores the original on the UI thread at the end. Double-clicking the busy
 * indicator sets the main window's StopProcess flag, which the copy loops check after each item.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UC_CopyToMediaSet.xaml
    /// </summary>
    public partial class UC_CopyToMediaSet : UserControl
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow; every database call and connection switch in
        /// this control goes through it.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Search passed in by the caller; CopyMediaSet pages through it by changing its Page, and
        /// reads Total from it for the progress text.
        /// </summary>
        public DataManagementSearch dataManagementSearch;
        /// <summary>
        /// Destination set, set by the row's Copy button before CopyMediaSet runs; its GuidDataSet
        /// becomes the parent of every copied row.
        /// </summary>
        public ObjectDataSet selectedDataSet;
        /// <summary>
        /// Connection that holds the destination sets and receives the inserts.
        /// </summary>
        public ObjectSysConnection SelectedConnection;
        public List<ObjectDataSet> ListDataSet;
        /// <summary>
        /// Frames enrolled into the destination set after the paged item copy; each is cloned
        /// first, so the caller's objects are not changed.
        /// </summary>
        private List<ObjectFrame> ListFrames;
        /// <summary>
        /// The cast throws if the application's main window is not a MainWindow. The fields are
        /// assigned before InitializeComponent.
        /// </summary>
        public UC_CopyToMediaSet(ObjectSysConnection _connection, DataManagementSearch _dataManagementSearch, List<ObjectFrame> _ListFrames)
        {
            ListFrames = _ListFrames;
            dataManagementSearch = _dataManagementSearch;
            SelectedConnection = _connection;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Runs the query on a worker task and binds the result on the UI thread. The original
        /// connection is read inside the task, so it is whatever is active when the task starts.
        /// </summary>
        public void GetList()
        {
            busy.IsBusy = true;
            busy.IsIndeterminate = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                var originalConnection = mainWindow.selectedObjectSysConnection;
                // The shared connection must point at the destination before the query, because
                // Select reads from whichever connection is active.
                mainWindow.Connect(SelectedConnection);

                // An empty DataManagementSearch is used, so the selection is not narrowed by the
                // caller's search.
                ListDataSet = mainWindow.dbLocal.dbDataManagement.Select(new DataManagementSearch());

                Application.Current.Dispatcher.Invoke(() =>
                {
                    radGridView.ItemsSource = ListDataSet;
                    // The original connection is restored only after the results are bound, on the
                    // UI thread.
                    mainWindow.Connect(originalConnection);
                    busy.IsBusy = false;
                });
            });
        }

        #region Control

        /// <summary>
        /// The clicked button's DataContext is the grid row's data set. If the sender is not a
        /// RadButton, or its context is not an ObjectDataSet, nothing happens.
        /// </summary>
        private void RadButton_Click_Copy(object sender, RoutedEventArgs e)
        {
            selectedDataSet = ((sender as Telerik.Windows.Controls.RadButton)).DataContext as ObjectDataSet;
            if (selectedDataSet != null)
            {
                var response = MessageBox.Show("Are you sure you want to copy to \"" + selectedDataSet.Name + "\"?", "Copy confirmation", MessageBoxButton.YesNo);
                if (response == MessageBoxResult.Yes)
                {
                    CopyMediaSet();
                }
            }
        }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell!=null)
            {
                /// set the CurrentBorderBrush to null making the border invisible
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }

        }
        /// <summary>
        /// Switches to the destination connection before showing the DM_New dialog, so the dialog
        /// works against that connection. The original connection is restored and the list reloaded
        /// only when ShowDialog returns false.
        /// </summary>
        public void DataManagementNew()
        {
            var originalConnection = mainWindow.selectedObjectSysConnection;
            mainWindow.Connect(SelectedConnection);

            var win = new DM_New();
            if (win.ShowDialog() == false)
            {
                mainWindow.Connect(originalConnection);
                GetList();
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Sets the shared stop flag. The copy loops poll it after each item, so the current item
        /// still finishes before the copy stops.
        /// </summary>
        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            mainWindow.StopProcess = true;
        }

        /// <summary>
        /// Runs in two phases on a worker task. First it pages through the search, copying each
        /// item together with its templates and config. Then it enrolls ListFrames. countFile
        /// counts both phases, and the final message compares it with the search's Total.
        /// </summary>
        private void CopyMediaSet()
        {
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;
            int countFile = 0;
            // Paging restarts from the first page for each copy run.
            dataManagementSearch.Page = 0;

            // Captured on the UI thread before the task starts. It is the source connection for
            // reads and the one restored at the end.
            var originalConnection = mainWindow.selectedObjectSysConnection;
            System.Threading.Tasks.Task.Run(() =>
            {
                while (true)
                {
                    try
                    {
                        // Reconnects on every page, because the previous item in the loop left the
                        // destination connection active.
                        mainWindow.Connect(originalConnection);
                        List<ObjectDataItem> ListDataItem = new List<ObjectDataItem>();
                        // Rows are fetched only when the search names at least one set or item
                        // GUID. Otherwise the list stays empty and the check below ends the loop
                        // after this first pass.
                        if (dataManagementSearch.ListGuidDataSet.Count > 0 || dataManagementSearch.ListGuidDataItem.Count > 0) ListDataItem = mainWindow.dbLocal.dbDataManagementItem.GetRows(dataManagementSearch);
                        foreach (var DataItem in ListDataItem)
                        {
                            mainWindow.Connect(originalConnection);
                            // Templates and config are looked up by the item's source GUID, so
                            // both lookups must happen before that GUID is replaced on the next
                            // line.
                            var ListDataItemTemplate = mainWindow.dbLocal.dbDataManagementItemTemplate.Select(new ObjectList() { Guid= DataItem .GuidDataItem});
                            var DataItemConfig = mainWindow.dbLocal.dbDataManagementItemConfig.Select(new ObjectDataItem() { GuidDataItem = DataItem.GuidDataItem });
                            // The copied item gets a fresh GUID. Its templates and config are
                            // re-pointed to this GUID and to the destination set.
                            DataItem.GuidDataItem = Guid.NewGuid().ToString();
                            DataItem.GuidDataSet = selectedDataSet.GuidDataSet;

                            // From here until the next item, every insert goes to the destination
                            // connection.
                            mainWindow.Connect(SelectedConnection);
                            foreach (var DataItemTemplate in ListDataItemTemplate)
                            {
                                DataItemTemplate.GuidDataTemplate = Guid.NewGuid().ToString();
                                DataItemTemplate.GuidDataItem = DataItem.GuidDataItem;
                                DataItemTemplate.GuidDataSet = DataItem.GuidDataSet;
                                mainWindow.dbLocal.dbDataManagementItemTemplate.Insert(DataItemTemplate);
                            }
                            // Config is copied only when the lookup returned a record with a
                            // GuidDataItem set.
                            if (DataItemConfig.GuidDataItem != null)
                            {
                                DataItemConfig.GuidDataItem = DataItem.GuidDataItem;
                                DataItemConfig.GuidDataSet = DataItem.GuidDataSet;
                                mainWindow.dbLocal.dbDataManagementItemConfig.Insert(DataItemConfig);
                            }
                            // The item is inserted as an ObjectFrame whose Guid and GuidParent
                            // carry the new item GUID and the destination set GUID. The remaining
                            // fields are carried over from the source item.
                            mainWindow.dbLocal.dbDataManagementItem.Insert(new ObjectFrame
                            {
                                Guid = DataItem.GuidDataItem,
                                GuidParent = DataItem.GuidDataSet,
                                FileSecondaryId = DataItem.FileSecondaryId,
                                FileHash = DataItem.FileHash,
                                FileName = DataItem.FileName,
                                FileExtension = DataItem.FileExtension,
                                FileType = DataItem.FileType,
                                FileAuthor = DataItem.FileAuthor,
                                FileAuthorUsername = DataItem.FileAuthorUsername,
                                FileDateCreated = DataItem.FileDateCreated,
                                FileDateImported = DataItem.FileDateImported,
                                FileSourceName = DataItem.FileSourceName,
                                FileSourceType = DataItem.FileSourceType,
                                FileSourceDomain = DataItem.FileSourceDomain,
                                FileSourceUrl = DataItem.FileSourceUrl,
                                FileExif = DataItem.FileExif,
                                FileDescription = DataItem.FileDescription,
                                FileUrl = DataItem.FileUrl,
                                FileDuration = DataItem.FileDuration,
                                FileCameraName = DataItem.FileCameraName,
                                FileExifCameraBrand = DataItem.FileExifCameraBrand,
                                FileExifCameraModel = DataItem.FileExifCameraModel,
                                FileExifCameraSerial = DataItem.FileExifCameraSerial,
                                FileExifLocationCoordinates = DataItem.FileExifLocationCoordinates,
                                FileExifAuthor = DataItem.FileExifAuthor,
                                UserCreatedGuid = DataItem.UserCreatedGuid,
                                UserCreatedUsername = DataItem.UserCreatedUsername,
                                FileLocationName = DataItem.FileLocationName,
                                FileLocationCountry = DataItem.FileLocationCountry,
                                FileLocationState = DataItem.FileLocationState,
                                FileLocationCity = DataItem.FileLocationCity,
                                FileLocationAddress = DataItem.FileLocationAddress,
                                FileLocationPostalCode = DataItem.FileLocationPostalCode,
                                FileLocationDescription = DataItem.FileLocationDescription,
                                FileLocationCoordinates = DataItem.FileLocationCoordinates,
                                IsFaceDetected = DataItem.IsFaceDetected,
                                IsImage = DataItem.IsImage,
                                IsVideo = DataItem.IsVideo,
                                IsStream = DataItem.IsStream,
                                IsProcessed = DataItem.IsProcessed,
                                IsLocationDefined = DataItem.IsLocationDefined,
                                IsExifLocationFound = DataItem.IsExifLocationFound,
                                FrameByteMedia= DataItem.FrameByteMedia,
                                FrameByteThumbnail= DataItem.FrameByteThumbnail,
                            });

                            countFile++;

                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                busy.BusyContent = "Copied " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + " file(s)...\nDouble click to stop process.";
                                // Integer percentage. For example, 3 copied of a Total of 12 gives
                                // 100*3/12 = 25.
                                busy.ProgressValue = (100 * countFile / dataManagementSearch.Total);
                            }));

                            // Checked after each item. The break leaves only the foreach; the
                            // StopProcess test below then ends the paging loop.
                            if (mainWindow.StopProcess)
                            {
                                mainWindow.IsProcessRunning = false;
                                break;
                            }
                        }
                        // Moves to the next page only while not stopped and the current page
                        // returned rows, so an empty page ends the copy.
                        if (!mainWindow.StopProcess && ListDataItem.Count > 0)
                        {
                            dataManagementSearch.Page++;
                        }
                        else {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception shows its message and ends the paging loop. The frame
                        // enrollment below still runs.
                        MessageBox.Show(ex.Message, "Error");
                        break;
                    }
                }
                
                // Frames are enrolled under the destination connection, with their parent set to
                // the destination set.
                mainWindow.Connect(SelectedConnection);
                for (int i = 0; i < ListFrames.Count; i++)
                {
                    if (mainWindow.StopProcess)
                    {
                        mainWindow.IsProcessRunning = false;
                        break;
                    }
                    // The clone is enrolled, so the caller's frame keeps its original parent.
                    var Frame = ListFrames[i].Clone();
                    Frame.GuidParent = selectedDataSet.GuidDataSet;
                    try
                    {
                        // A frame whose enrollment throws is skipped silently and is not counted.
                        new FunctionEnroll(mainWindow).EnrollImage(Frame, 0, 0, 0);
                        countFile++;
                    }
                    catch
                    {

                    }
                    
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        busy.BusyContent = "Copied " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + " file(s)...\nDouble click to stop process.";
                        // A Total of 0 shows 0 percent instead of dividing.
                        busy.ProgressValue = dataManagementSearch.Total > 0 ? (100 * countFile / dataManagementSearch.Total) : 0;
                    }));
                }

                // Final step on the UI thread: restores the original connection, clears the
                // running flag and the busy state, reports the count and reloads the grid.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mainWindow.Connect(originalConnection);
                    mainWindow.IsProcessRunning = false;
                    busy.IsBusy = false;
                    busy.IsIndeterminate = false;
                    busy.BusyContent = "";
                    if (countFile>0) MessageBox.Show("Successfully copied " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + " document(s).", "Info");
                    else MessageBox.Show("Nothing was copied.", "Info");
                    // GetList switches connections again on its own worker task, starting from the
                    // original connection restored above.
                    GetList();
                }));

            });
        }
        #endregion
    }
}
