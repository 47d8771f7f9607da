/*
 * Lists the current project's media items sixteen to a page, marks the chosen one with a green
 * border and shows its view in a frame beside the list, while setting up the main window's ribbon
 * to suit that item. GetList loads a page on a background task, then on the UI thread binds it and
 * either clears the view or re-marks a selection that is still on the page through SelectFile.
 * SelectFile builds or reuses a view per item, cached in three dictionaries keyed by the item's
 * Guid, and makes selectedFile that view's own frame. The ribbon handlers then edit selectedFile's
 * configuration, and SaveConfiguration stores it. LiveMode locks the ribbon and hides the list
 * while a video or stream plays live, and StopModeTimeout undoes that and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Interop;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using Telerik.Windows.Controls.ExportPanel;
using Telerik.Windows.Controls.DataPager;
using Telerik.Windows.Controls.Primitives;
using Telerik.Windows.Diagrams.Core;
using Telerik.Windows.Media.Imaging;
using Newtonsoft.Json;
using Emgu.CV;
using Emgu.CV.Structure;
using Emgu.CV.Util;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for VI_List.xaml
    /// </summary>
    public partial class VI_List : Page
    {
        /// <summary>
        /// The current page of items as GetList loaded it. SelectFile rebinds the list to a new
        /// collection holding these same objects after it sets their border colours.
        /// </summary>
        private ObservableCollection<ObjectFrame> listItems;
        
        /// <summary>
        /// Taken from the application's main window. Every ribbon group, button and setting control
        /// that this page shows, hides or reads belongs to it.
        /// </summary>
        private MainWindow mainWindow;

        public ObjectList selectedItem;
       
        /// <summary>
        /// The item whose view is shown and whose ObjectDataItemConfig the ribbon edits. After
        /// SelectFile it is the cached view's SelectedObjectFrame rather than the list entry, so
        /// ribbon changes reach the frame that the view uses.
        /// </summary>
        public ObjectFrame selectedFile;

        /// <summary>
        /// Holds at most one focus dialog. Opening another from a double-click closes this one
        /// first, and StopMode closes it too.
        /// </summary>
        private FocusDigital dialog;

        /// <summary>
        /// Reused by every GetList call, which rebuilds its dataset list and sets the page, limit
        /// and ordering before each query.
        /// </summary>
        private DataManagementSearch dataManagementSearch = new DataManagementSearch();

        /// <summary>
        /// Views are cached by item Guid, so selecting an item again shows the same view object
        /// with its state. Removing an entry makes the next SelectFile load the item's details and
        /// build a new view.
        /// </summary>
        public Dictionary<string, VI_Video> DictionaryVideo = new Dictionary<string, VI_Video>();

        public Dictionary<string, VI_Image> DictionaryImage = new Dictionary<string, VI_Image>();
        
        public Dictionary<string, VI_Stream> DictionaryStream = new Dictionary<string, VI_Stream>();

        /// <summary>
        /// The ribbon's application name, saved by LiveMode before it adds the live prefix and
        /// restored by StopModeTimeout.
        /// </summary>
        private string mainWindowTitle = "";

        //FUNCTIONS


        public VI_List()
        {
            // The main window is fetched first, because the calls below this one change its ribbon
            // controls.
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            // Each page change reloads the list through GetList.
            pagger.PageIndexChanged += new EventHandler<Telerik.Windows.Controls.PageIndexChangedEventArgs>(pagger_PageIndexChanged);

            // An image of the page this one replaces may have been left in Edit mode; a new page
            // starts in View mode.
            EnableImageTools(true);
            mainWindow.VisualIntelligenceImageEdit.ClearValue(Control.BackgroundProperty);

            // A new page has no selection yet, so only the message group is shown and the file
            // groups are hidden.
            HideSetup();
        }

        /// <summary>
        /// Counts the project's items, sets the pager and tab header, and loads the current page.
        /// Any loaded page is followed by a view update: the view is cleared if the previous
        /// selection is gone, or the selection is re-marked if it is still there.
        /// </summary>
        public void GetList()
        {
            // The pager needs the total count, not the page count, to work out how many pages
            // there are; it is counted afresh, as files may have been added since.
            mainWindow.CountProjectDataItem();
            pagger.ItemCount = mainWindow.totalProjectManagementDataItem;

            // N0 formats the total with group separators and no decimals in the current culture,
            // e.g. 1234 shows as "Documents (1,234)" under en-US.
            tabFiles.Header = "Documents (" + mainWindow.totalProjectManagementDataItem.ToString("N0") + ")";

            if (mainWindow.totalProjectManagementDataItem > 0)
            {
                // The busy indicator is set here on the UI thread and cleared inside the
                // dispatcher callback once the page is bound.
                mainWindow.busy.IsBusy = true;
                // The page index is read before the task starts, because the pager is a UI control
                // and must not be read from the background thread.
                int page = pagger.PageIndex;

                Task.Run(() => 
                {
                    // The query is limited to the Guids held as values in the project's item
                    // dictionary, and the list is rebuilt each time so it follows changes to that
                    // dictionary.
                    dataManagementSearch.ListGuidDataSet = new List<string>();

                    foreach (KeyValuePair<string, string> item in mainWindow.dictionaryProjectManagementDataItem)
                    {
                        dataManagementSearch.ListGuidDataSet.Add(item.Value);
                    }

                    dataManagementSearch.Page = page;
                    // Page and Limit pick out one page of sixteen items, in the order the selected
                    // project specifies.
                    dataManagementSearch.Limit = "16";
                    dataManagementSearch.OrderBy = mainWindow.SelectedProject.OrderBy;
                    dataManagementSearch.OrderDirection = mainWindow.SelectedProject.OrderDirection;

                    // The page is loaded off the UI thread. Nothing binds it until the dispatcher
                    // callback below.
                    listItems = mainWindow.dbLocal.dbDataManagementItem.Select(dataManagementSearch);

                    // Looks for the previous selection on the new page and resets every border to
                    // black. A selection that is missing here is dropped, so that the view is
                    // closed below.
                    bool found = false;

                    foreach (ObjectFrame file in listItems)
                    {
                        if (selectedFile != null && file.Guid == selectedFile.Guid) found = true;

                        file.BorderColor = "#000";
                    }

                    if(!found)
                    {
                        selectedFile = null;
                    }

                    // Binding the list and changing the frame and ribbon must happen on the UI
                    // thread.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (selectedFile == null)
                        {
                            // The grid is sized to the page's count before the items are bound.
                            SetGrid(listItems.Count);
                            lvFiles.ItemsSource = listItems;
                            ClearView();
                        }
                        else
                        {
                            SetGrid(listItems.Count);
                            lvFiles.ItemsSource = listItems;
                            // SelectFile(false) only puts the green border back on the kept item.
                            // Its view and the ribbon stay as they are.
                            SelectFile(false);
                        }

                        mainWindow.busy.IsBusy = false;
                    });
                });
            }
            else
            {
                // With no items, an empty collection is bound so that later SelectFile calls have
                // nothing to walk.
                listItems = new ObservableCollection<ObjectFrame>();

                SetGrid(listItems.Count);

                lvFiles.ItemsSource = listItems;
                // Nothing is left to show, so the view of the last file is cleared as well.
                selectedFile = null;
                ClearView();
            }
        }

        /// <summary>
        /// Closes the right-hand view and hides the ribbon groups of a selected file.
        /// </summary>
        private void ClearView()
        {
            HideSetup();
            // The frame's last journal entry is removed before its content is cleared, so the back
            // history keeps no old view.
            frameMain.NavigationService.RemoveBackEntry();
            frameMain.Content = null;
            mainWindow.groupVisualIntelligenceAdjustments.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceDeepAnalysis.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The ribbon groups and image filters that an image's Edit mode disables while the editor
        /// holds an unsaved copy, and that View mode enables.
        /// </summary>
        public void EnableImageTools(bool _enabled)
        {
            // Only IsEnabled is changed here. Whether these elements are visible is left to
            // ShowSetup, HideSetup and SelectFile.
            foreach (UIElement element in new UIElement[] { mainWindow.groupVisualIntelligenceSave, mainWindow.groupVisualIntelligenceThreshold, mainWindow.groupVisualIntelligenceQuality, mainWindow.groupVisualIntelligenceAnnotation, mainWindow.groupVisualIntelligenceRecognized, mainWindow.groupVisualIntelligenceUnknown, mainWindow.groupVisualIntelligenceDeepAnalysis, mainWindow.VisualIntelligenceAutolevel, mainWindow.VisualIntelligenceSharpen, mainWindow.VisualIntelligenceSoften, mainWindow.VisualIntelligenceGrayscale })
                element.IsEnabled = _enabled;
        }

        /// <summary>
        /// Redraws only an image view. It needs selectedFile to be set and the frame to hold that
        /// item's VI_Image.
        /// </summary>
        public void Refresh()
        {
            if (selectedFile.FileType == "1") (frameMain.Content as VI_Image).Show();
        }

        /// <summary>
        /// Chooses columns and row height from the item count. For example, 3 items give one column
        /// of 200-pixel rows, 5 items give one column whose rows share the height, and 10 items
        /// give two columns whose rows share the height.
        /// </summary>
        private void SetGrid(int _count)
        {
            if (_count < 7)
            {
                lvFiles.ColumnsCount = 1;
            }
            else
            {
                lvFiles.ColumnsCount = 2;
            }

            if (_count < 4)
            {
                lvFiles.RowHeight = new GridLength(200);
            }
            else
            {
                lvFiles.RowHeight = new GridLength(1, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Hides the file column, disables the application button and every other ribbon tab, and
        /// shows the Back group instead of the save button. This keeps the user on the playing item
        /// until StopModeTimeout restores them.
        /// </summary>
        public void LiveMode()
        {
            gridFileColumn.Width = new GridLength(0);
            mainWindow.radRibbonView.IsApplicationButtonEnabled = false;
            mainWindow.tabMediaManagement.IsEnabled = false;
            mainWindow.tabTargetManagement.IsEnabled = false;
            mainWindow.tabProjectManagement.IsEnabled = false;
            mainWindow.tabSurveillanceIntelligence.IsEnabled = false;
            mainWindow.tabVisualAnalysis.IsEnabled = false;
            mainWindow.tabGateMode.IsEnabled = false;
            mainWindow.tabUserManagement.IsEnabled = false;
            mainWindow.tabRPA.IsEnabled = false;
            mainWindow.tabJOB.IsEnabled = false;
            mainWindow.groupVisualIntelligenceBack.Visibility = Visibility.Visible;
            mainWindow.btnVISave.Visibility = Visibility.Collapsed;
            // The current name is stored before the prefix is added, so StopModeTimeout can
            // restore it.
            mainWindowTitle = mainWindow.radRibbonView.ApplicationName;
            mainWindow.radRibbonView.ApplicationName = "[LIVE MODE] " + mainWindowTitle;

        }

        /// <summary>
        /// Closes the focus dialog and stops playback of the selected video or stream, but leaves
        /// the ribbon locked. It needs selectedFile to be set and the frame to hold that item's
        /// view.
        /// </summary>
        public void StopMode()
        {
            if (dialog != null) dialog.Close();

            if (selectedFile.FileType == "2") (frameMain.Content as VI_Video).CloseStream();
            else if (selectedFile.FileType == "3") (frameMain.Content as VI_Stream).Stop();
        }

        /// <summary>
        /// Reverses each change LiveMode made, puts the file column back at 320 pixels, then
        /// reloads the list. The reload keeps the selection if it is still on the current page.
        /// </summary>
        public void StopModeTimeout()
        {
            gridFileColumn.Width = new GridLength(320);
            mainWindow.radRibbonView.IsApplicationButtonEnabled = true;
            mainWindow.tabMediaManagement.IsEnabled = true;
            mainWindow.tabTargetManagement.IsEnabled = true;
            mainWindow.tabProjectManagement.IsEnabled = true;
            mainWindow.tabVisualAnalysis.IsEnabled = true;
            mainWindow.tabSurveillanceIntelligence.IsEnabled = true;
            mainWindow.tabGateMode.IsEnabled = true;
            mainWindow.tabUserManagement.IsEnabled = true;
            mainWindow.tabRPA.IsEnabled = true;
            mainWindow.tabJOB.IsEnabled = true;
            mainWindow.groupVisualIntelligenceBack.Visibility = Visibility.Collapsed;
            mainWindow.btnVISave.Visibility = Visibility.Visible;
            mainWindow.radRibbonView.ApplicationName = mainWindowTitle;
            GetList();
        }


        //EVENT FUNCTIONS


        private void pagger_PageIndexChanged(object sender, Telerik.Windows.Controls.PageIndexChangedEventArgs e)
        {
            GetList();
        }

        /// <summary>
        /// Images and videos open a details dialog; a stream opens its digital focus, which stays
        /// open beside the playing stream until closed or StopMode ends live mode.
        /// </summary>
        private void lvFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (lvFiles.SelectedItem == null) return;

            selectedFile = lvFiles.SelectedItem as ObjectFrame;

            // For images and videos the details dialog is shown only when it reports itself ready.
            // RefreshRequired is checked either way.
            if (selectedFile.FileType == "1" || selectedFile.FileType == "2")
            {
                DM_Details details = new DM_Details(selectedFile, "DataItem");

                if (details.IsReady)
                {
                    details.ShowDialog();
                }         

                if (details.RefreshRequired)
                {
                    // The cached view is dropped, so that it is rebuilt with the saved details.
                    DictionaryImage.Remove(selectedFile.Guid);
                    DictionaryVideo.Remove(selectedFile.Guid);
                    selectedFile = null;
                    // With selectedFile cleared, GetList finds no selection to keep and closes the
                    // view.
                    GetList();
                }
                // Otherwise the open view's frame stays the selection that the ribbon edits.
                else if (DictionaryImage.ContainsKey(selectedFile.Guid))
                {
                    selectedFile = DictionaryImage[selectedFile.Guid].SelectedObjectFrame;
                }
                else if (DictionaryVideo.ContainsKey(selectedFile.Guid))
                {
                    selectedFile = DictionaryVideo[selectedFile.Guid].SelectedObjectFrame;
                }
            }
            else if (selectedFile.FileType == "3")
            {
                // The stream view crops with the margins of its own frame, bounded by the size it
                // last opened at, so the dialog edits that frame.
                if (!DictionaryStream.ContainsKey(selectedFile.Guid)) return;
                // The stream view's own frame becomes the selection, so the dialog and the ribbon
                // edit the same object.
                ObjectFrame streamFrame = DictionaryStream[selectedFile.Guid].SelectedObjectFrame;
                selectedFile = streamFrame;
                if (dialog != null) dialog.Close();
                // The dialog is sized from the frame's stored width and height.
                dialog = new FocusDigital(streamFrame, streamFrame.FrameWidth, streamFrame.FrameHeight);
                dialog.Show();
            }
        }
        
        /// <summary>
        /// Drops the cached image view and selects the item again. Because the Guid is now missing
        /// from the cache, SelectFile reloads the item's details and builds a new view with fresh
        /// defaults where none are saved.
        /// </summary>
        public void ResetSelectedFile()
        {
            DictionaryImage.Remove(selectedFile.Guid);

            SelectFile(true);
        }

        private void lvFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvFiles.SelectedItem == null) return;
            
            // A clone is taken, so the list's own entry is not the object that SelectFile replaces
            // or the ribbon edits.
            selectedFile = (lvFiles.SelectedItem as ObjectFrame).Clone();

            SelectFile(true);
        }

        /// <summary>
        /// With _decision false, the list's borders are only refreshed. With true, the ribbon is
        /// also set up for the item's type and its view is built or reused and shown in the frame.
        /// </summary>
        public void SelectFile(bool _decision)
        {
            ObservableCollection<ObjectFrame> temp = new ObservableCollection<ObjectFrame>();

            foreach (ObjectFrame file in listItems)
            {
                // Items are matched by Guid, because selectedFile is often a clone or a view's
                // frame rather than the list object itself.
                if (file.Guid == selectedFile.Guid)
                {
                    file.BorderColor = "#579A2A";
                }
                else
                {
                    file.BorderColor = "#000";
                }

                temp.Add(file);
            }

            // The list is bound to a fresh collection of the same objects after their border
            // colours are set.
            lvFiles.ItemsSource = temp;

            if (selectedFile == null || !_decision)
            {
            }
            else
            {
                // ShowSetup runs first, and each type branch then adjusts it. For example, the
                // image branch collapses the Size group that ShowSetup has just shown.
                ShowSetup();

                if (selectedFile.FileType == "1")
                {
                    mainWindow.SetConfVIThresholdQuality("Image");
                    mainWindow.groupVisualIntelligenceAdjustments.Visibility = Visibility.Visible;
                    mainWindow.btnRecheck.Visibility = Visibility.Visible;
                    mainWindow.btnReset.Visibility = Visibility.Visible;
                    mainWindow.groupVisualIntelligenceDeepAnalysis.Visibility = Visibility.Visible;
                    mainWindow.groupVisualIntelligenceSize.Visibility = Visibility.Collapsed;
                    mainWindow.cbSamplingFrequencyContainer.Visibility = Visibility.Collapsed;
                    mainWindow.groupConfVIThresholdSlider.Visibility = Visibility.Visible;

                    // The first time an image is selected, its details are loaded from the
                    // database and a view is built for it. Later selections reuse the cached view.
                    if (!DictionaryImage.ContainsKey(selectedFile.Guid))
                    {
                        selectedFile = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(selectedFile).Clone();
                        // The configuration is tied to the item and its dataset, so
                        // SaveConfiguration stores it under them.
                        selectedFile.ObjectDataItemConfig.GuidDataItem = selectedFile.Guid;
                        selectedFile.ObjectDataItemConfig.GuidDataSet = selectedFile.GuidParent;

                        // Defaults apply only when no configuration has been saved for the item.
                        if (!selectedFile.ObjectDataItemConfig.IsDefined)
                        {
                            selectedFile.ObjectDataItemConfig = new FunctionConfig().SetThresholdQuality(selectedFile.ObjectDataItemConfig, 4, "Image");

                            // Annotation size grows with the image, using the first band that
                            // either side exceeds. For example, 1920x1080 gives thickness 6 and
                            // font 25, 800x1300 gives 4 and 20, and 1000x800 gives 3 and 14. An
                            // image no larger than 400 on both sides keeps the values from
                            // SetThresholdQuality.
                            if (selectedFile.FrameBitmapSource.Width > 1500 || selectedFile.FrameBitmapSource.Height > 1500)
                            {
                                selectedFile.ObjectDataItemConfig.AnnotationBorderThickness = 6;
                                selectedFile.ObjectDataItemConfig.AnnotationFontSize = 25;
                            }
                            else if (selectedFile.FrameBitmapSource.Width > 1200 || selectedFile.FrameBitmapSource.Height > 1200)
                            {
                                selectedFile.ObjectDataItemConfig.AnnotationBorderThickness = 4;
                                selectedFile.ObjectDataItemConfig.AnnotationFontSize = 20;
                            }
                            else if (selectedFile.FrameBitmapSource.Width > 900 || selectedFile.FrameBitmapSource.Height > 900)
                            {
                                selectedFile.ObjectDataItemConfig.AnnotationBorderThickness = 3;
                                selectedFile.ObjectDataItemConfig.AnnotationFontSize = 14;
                            }
                            else if (selectedFile.FrameBitmapSource.Width > 600 || selectedFile.FrameBitmapSource.Height > 600)
                            {
                                selectedFile.ObjectDataItemConfig.AnnotationBorderThickness = 2;
                                selectedFile.ObjectDataItemConfig.AnnotationFontSize = 12;
                            }
                            else if (selectedFile.FrameBitmapSource.Width > 400 || selectedFile.FrameBitmapSource.Height > 400)
                            {
                                selectedFile.ObjectDataItemConfig.AnnotationBorderThickness = 1;
                                selectedFile.ObjectDataItemConfig.AnnotationFontSize = 9;
                            }
                        }

                        // The view is built from this selectedFile, and the new cache entry takes
                        // its Guid.
                        DictionaryImage[selectedFile.Guid] = new VI_Image(selectedFile);

                    }
                    else
                    {
                        // Reusing a view means the ribbon edits the frame that this view already
                        // holds.
                        selectedFile = DictionaryImage[selectedFile.Guid].SelectedObjectFrame;
                    }

                    frameMain.Content = DictionaryImage[selectedFile.Guid];

                    // The Edit button turns yellow while the chosen image's view is in any mode
                    // other than View. Its plain background comes back when an image in View mode
                    // is selected.
                    if (DictionaryImage[selectedFile.Guid].Mode == "View")
                    {
                        mainWindow.VisualIntelligenceImageEdit.ClearValue(Control.BackgroundProperty);
                    }
                    else
                    {
                        mainWindow.VisualIntelligenceImageEdit.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
                    }
                }
                else if (selectedFile.FileType == "2")
                {
                    mainWindow.SetConfVIThresholdQuality("Video");
                    mainWindow.groupVisualIntelligenceAdjustments.Visibility = Visibility.Collapsed;
                    mainWindow.groupVisualIntelligenceDeepAnalysis.Visibility = Visibility.Collapsed;
                    mainWindow.btnRecheck.Visibility = Visibility.Collapsed;
                    mainWindow.btnReset.Visibility = Visibility.Collapsed;
                    mainWindow.cbSamplingFrequencyContainer.Visibility = Visibility.Visible;
                    mainWindow.groupVisualIntelligenceSize.Visibility = Visibility.Visible;
                    mainWindow.groupConfVIThresholdSlider.Visibility = Visibility.Collapsed;

                    if (DictionaryVideo.ContainsKey(selectedFile.Guid))
                    {
                        frameMain.Content = DictionaryVideo[selectedFile.Guid];

                        // A video that has already been played asks how to continue. Only a dialog
                        // result of false acts on the user's choice.
                        if (DictionaryVideo[selectedFile.Guid].IsReproduced)
                        {
                            VI_Decision decision = new VI_Decision();

                            decision.SetMessage("Video");

                            bool? result = decision.ShowDialog();

                            if (result == false)
                            {
                                if (decision.selection == "Cancel") { }
                                else if (decision.selection == "Open")
                                {
                                    // Open locks the ribbon for live mode before it opens the
                                    // video's stream.
                                    LiveMode();
                                    (frameMain.Content as VI_Video).OpenStream(false);
                                }
                                else if (decision.selection == "Restart")
                                {
                                    // Restart reloads the item and replaces the cached view, so
                                    // the old view's state is dropped.
                                    selectedFile = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(selectedFile);
                                    DictionaryVideo[selectedFile.Guid] = new VI_Video(selectedFile, this);
                                    frameMain.Content = DictionaryVideo[selectedFile.Guid];
                                }
                                else if (decision.selection == "Resume")
                                {
                                    (frameMain.Content as VI_Video).Play();
                                }
                            }
                        }         
                        
                        // Whatever was chosen, the selection becomes the frame of the cached view,
                        // which is the new one after a Restart.
                        selectedFile = DictionaryVideo[selectedFile.Guid].SelectedObjectFrame;
                    }
                    else
                    {
                        selectedFile = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(selectedFile);
                        // A video seen for the first time gets a view built from its freshly
                        // loaded details.
                        DictionaryVideo[selectedFile.Guid] = new VI_Video(selectedFile, this);
                        // The bitmap's size is carried into integer frame dimensions by converting
                        // through its string form. A video whose frames could not be read has no
                        // poster.
                        if (selectedFile.FrameBitmapSource != null)
                        {
                            // A whole-number size such as 1920 prints as "1920" and parses back. A
                            // size whose string has a fractional part would make int.Parse throw.
                            selectedFile.FrameWidth = int.Parse(selectedFile.FrameBitmapSource.Width.ToString());
                            selectedFile.FrameHeight = int.Parse(selectedFile.FrameBitmapSource.Height.ToString());
                        }

                        if (!selectedFile.ObjectDataItemConfig.IsDefined)
                        {
                            // Videos without a saved configuration get the same defaults that
                            // SetThresholdQuality gives for "Image".
                            selectedFile.ObjectDataItemConfig = new FunctionConfig().SetThresholdQuality(selectedFile.ObjectDataItemConfig, 4, "Image");
                        }

                        frameMain.Content = DictionaryVideo[selectedFile.Guid];
                    }
                }
                else if (selectedFile.FileType == "3")
                {
                    mainWindow.SetConfVIThresholdQuality("Stream");
                    mainWindow.groupVisualIntelligenceAdjustments.Visibility = Visibility.Collapsed;
                    mainWindow.groupVisualIntelligenceDeepAnalysis.Visibility = Visibility.Collapsed;
                    mainWindow.btnRecheck.Visibility = Visibility.Collapsed;
                    mainWindow.btnReset.Visibility = Visibility.Collapsed;
                    mainWindow.cbSamplingFrequencyContainer.Visibility = Visibility.Collapsed;
                    mainWindow.groupVisualIntelligenceSize.Visibility = Visibility.Visible;
                    mainWindow.groupConfVIThresholdSlider.Visibility = Visibility.Collapsed;

                    // Streams follow the video pattern: a cached stream that has already played
                    // asks how to continue, and a new one gets a freshly built view.
                    if (DictionaryStream.ContainsKey(selectedFile.Guid))
                    {
                        frameMain.Content = DictionaryStream[selectedFile.Guid];

                        if (DictionaryStream[selectedFile.Guid].IsReproduced)
                        {
                            VI_Decision decision = new VI_Decision();

                            decision.SetMessage("Stream");

                            bool? result = decision.ShowDialog();

                            if (result == false)
                            {
                                if (decision.selection == "Cancel") { }
                                else if (decision.selection == "Open")
                                {
                                    // Open locks the ribbon for live mode before it shows the
                                    // stream's details.
                                    LiveMode();
                                    (frameMain.Content as VI_Stream).ShowDetails();
                                }
                                else if (decision.selection == "Restart")
                                {
                                    // Restart reloads the item and replaces the cached stream
                                    // view, dropping the old view's state.
                                    selectedFile = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(selectedFile);
                                    DictionaryStream[selectedFile.Guid] = new VI_Stream(selectedFile, this);
                                    frameMain.Content = DictionaryStream[selectedFile.Guid];
                                }
                                else if (decision.selection == "Resume")
                                {
                                    (frameMain.Content as VI_Stream).Play();
                                }
                            }
                        }

                        // The selection becomes the cached stream view's frame, which the focus
                        // dialog and the ribbon then edit.
                        selectedFile = DictionaryStream[selectedFile.Guid].SelectedObjectFrame;
                    }
                    else
                    {
                        selectedFile = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(selectedFile);
                        DictionaryStream[selectedFile.Guid] = new VI_Stream(selectedFile, this);

                        frameMain.Content = DictionaryStream[selectedFile.Guid];
                    }
                }

                // A Client licence hides deep analysis for every file type. This runs after the
                // type branches, so it overrides them.
                if (mainWindow.objectLicense.Type == "Client")
                {
                    mainWindow.groupVisualIntelligenceDeepAnalysis.Visibility = Visibility.Collapsed;
                }

                // The ribbon's setting controls are loaded from the selection's configuration, so
                // they show this item's values.
                mainWindow.SetConfVI(selectedFile.ObjectDataItemConfig);
            }
        }

        /// <summary>
        /// The opposite of HideSetup: the message group is shown only while nothing is selected,
        /// and the file groups only while something is.
        /// </summary>
        private void ShowSetup()
        {
            mainWindow.groupVisualIntelligenceMessage.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceSave.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceThreshold.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceQuality.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceAnnotation.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceRecognized.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceUnknown.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceSize.Visibility = Visibility.Visible;
        }
        public void HideSetup()
        {
            mainWindow.groupVisualIntelligenceMessage.Visibility = Visibility.Visible;
            mainWindow.groupVisualIntelligenceSave.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceThreshold.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceQuality.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceAnnotation.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceRecognized.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceUnknown.Visibility = Visibility.Collapsed;
            mainWindow.groupVisualIntelligenceSize.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Passes a ribbon button's name to the current view. Images support editing, filters, deep
        /// analysis and exports, while videos and streams support exports only. Names that match no
        /// branch are ignored. The frame must hold the view that matches selectedFile's type.
        /// </summary>
        public void ConfigurationImageAdjustment_Click(string _btn)
        {
            if(selectedFile.FileType == "1")
            {
                VI_Image view = frameMain.Content as VI_Image;

                if (_btn == "VisualIntelligenceImageEdit") view.ImageEdit();
                else if (_btn == "VisualIntelligenceImageReset") view.ImageReset();
                else if (_btn == "VisualIntelligenceSharpen") view.ImageSharpen();
                else if (_btn == "VisualIntelligenceSoften") view.ImageSoften();
                else if (_btn == "VisualIntelligenceAutolevel") view.ImageAutoLevel();
                else if (_btn == "VisualIntelligenceImageExport") view.ExportFolder();
                else if (_btn == "VisualIntelligenceImageCopy") view.ExportCopy();
                else if (_btn == "VisualIntelligenceImageClone") view.ExportDuplicate();
                else if (_btn == "VisualIntelligenceImageZip") view.ExportZip();
                else if (_btn == "VisualIntelligenceImageDeepAnalysis") view.ImageDeepAnalysis();
                else if (_btn == "VisualIntelligenceGrayscale") view.ImageGrayscale();
            }
            else if (selectedFile.FileType == "2")
            {
                VI_Video view = frameMain.Content as VI_Video;

                if (_btn == "VisualIntelligenceImageExport") view.ExportFolder();
                else if (_btn == "VisualIntelligenceImageCopy") view.ExportCopy();
                else if (_btn == "VisualIntelligenceImageClone") view.ExportDuplicate();
                else if (_btn == "VisualIntelligenceImageZip") view.ExportZip();
            }
            else if (selectedFile.FileType == "3")
            {
                VI_Stream view = frameMain.Content as VI_Stream;

                if (_btn == "VisualIntelligenceImageExport") view.ExportFolder();
                else if (_btn == "VisualIntelligenceImageCopy") view.ExportCopy();
                else if (_btn == "VisualIntelligenceImageClone") view.ExportDuplicate();
                else if (_btn == "VisualIntelligenceImageZip") view.ExportZip();
            }
        }
        public void ChangeNumericStepper()
        {
            // Empty steppers are filled with defaults first, because casting a null value below
            // would throw.
            if (mainWindow.confVIThresholdDetection.Value == null) mainWindow.confVIThresholdDetection.Value = 80;
            if (mainWindow.confVIThresholdRecognition.Value == null) mainWindow.confVIThresholdRecognition.Value = 98;
            if (mainWindow.confVIAnnotationBorderThickness.Value == null) mainWindow.confVIAnnotationBorderThickness.Value = 2;
            if (mainWindow.confVIAnnotationFontSize.Value == null) mainWindow.confVIAnnotationFontSize.Value = 10;

            // Casting to int comes before the division, so the division is an integer one: 80
            // becomes 8 and 85 also becomes 8. Recognition is scaled by 100, so 98 becomes 0.98.
            mainWindow.vi_list.selectedFile.ObjectDataItemConfig.ThresholdDetection = (int)mainWindow.confVIThresholdDetection.Value / 10;
            mainWindow.vi_list.selectedFile.ObjectDataItemConfig.ThresholdRecognition = (float)mainWindow.confVIThresholdRecognition.Value / 100;
            mainWindow.vi_list.selectedFile.ObjectDataItemConfig.AnnotationBorderThickness = (int)mainWindow.confVIAnnotationBorderThickness.Value;
            mainWindow.vi_list.selectedFile.ObjectDataItemConfig.AnnotationFontSize = (int)mainWindow.confVIAnnotationFontSize.Value;

            // For images the Recheck button turns yellow to show that the settings have changed
            // since the last check.
            if (selectedFile.FileType == "1")
            {
                mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
            }
        }

        public void ChangeToggleButton()
        {
            // IsChecked.Value needs each toggle to be checked or unchecked. An indeterminate
            // toggle has no value and would throw here.
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationArea = mainWindow.confVIRecognizedAnnotationArea.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationName = mainWindow.confVIRecognizedAnnotationName.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationReliability = mainWindow.confVIRecognizedAnnotationReliability.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationGender = mainWindow.confVIRecognizedAnnotationGender.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationAge = mainWindow.confVIRecognizedAnnotationAge.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.RecognizedBlur = mainWindow.confVIRecognizedBlur.IsChecked.Value;

            selectedFile.ObjectDataItemConfig.UnknownAnnotationArea = mainWindow.confVIUnknownAnnotationArea.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.UnknownAnnotationName = mainWindow.confVIUnknownAnnotationName.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.UnknownAnnotationGender = mainWindow.confVIUnknownAnnotationGender.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.UnknownAnnotationAge = mainWindow.confVIUnknownAnnotationAge.IsChecked.Value;
            selectedFile.ObjectDataItemConfig.UnknownBlur = mainWindow.confVIUnknownBlur.IsChecked.Value;
            if (selectedFile.FileType == "1")
            {
                mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
            }
        }
        public void ChangeFont()
        {
            // Each picker's colour is stored in the configuration as a hex string produced by
            // Converter.
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationBorderColor = new Converter().MediaColorToHex(mainWindow.confVIRecognizedAnnotationBorderColor.SelectedColor);
            selectedFile.ObjectDataItemConfig.RecognizedAnnotationFontColor = new Converter().MediaColorToHex(mainWindow.confVIRecognizedAnnotationFontColor.SelectedColor);
            selectedFile.ObjectDataItemConfig.UnknownAnnotationBorderColor = new Converter().MediaColorToHex(mainWindow.confVIUnknownAnnotationBorderColor.SelectedColor);
            selectedFile.ObjectDataItemConfig.UnknownAnnotationFontColor = new Converter().MediaColorToHex(mainWindow.confVIUnknownAnnotationFontColor.SelectedColor);
            if (selectedFile.FileType == "1")
            {
                mainWindow.btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
            }
        }

        /// <summary>
        /// After the user confirms, the configuration is tied to the item and its dataset again
        /// before it is inserted. Only the image path in SelectFile sets these fields, so videos
        /// and streams get them here.
        /// </summary>
        public void SaveConfiguration()
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to save configuration?", "Save confirmation", MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                selectedFile.ObjectDataItemConfig.GuidDataItem = selectedFile.Guid;
                selectedFile.ObjectDataItemConfig.GuidDataSet = selectedFile.GuidParent;
                mainWindow.dbLocal.dbDataManagementItemConfig.Insert(selectedFile.ObjectDataItemConfig);
                if (selectedFile.FileType == "1")
                {

                }
                MessageBox.Show("Configuration successfully saved.", "Info");
            }
        }
    }
}
