/*
 * Finds likely duplicate profiles in one target set and lets the user merge them. The constructor
 * blurs the main window and starts Process, which matches every stored face template against every
 * template of a different profile on a background task. It records, per profile, the best score
 * for each other profile that passes the threshold. ShowGrid then lists profiles by their number
 * of such matches. Picking a left row fills the right grid with that profile's matches, and
 * picking one on each side reveals the merge buttons. A merge reassigns items in the local store,
 * drops the merged profile from both dictionaries and rebuilds the left grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Media;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Newtonsoft.Json;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
    public partial class TM_Similarity : Window
    {
        private MainWindow mainWindow;
        private RaldeDexWS_IIS.ObjectTargetSet SelectedTargetSet;
        /// <summary>
        /// Largest allowed gap, in percentage points, between a rounded match score and 100; for
        /// example 15 accepts scores of 85 and above.
        /// </summary>
        private int SelectedSimilarity = 0;
        private List<RaldeDexWS_IIS.ObjectDataTemplate> ListTemplate = new List<RaldeDexWS_IIS.ObjectDataTemplate>();

        /// <summary>
        /// First template seen for each profile GUID, used for its name and image; a GUID missing
        /// here is skipped when grids are built, which is how merged-away profiles drop out of
        /// other profiles' match lists.
        /// </summary>
        private Dictionary<string, RaldeDexWS_IIS.ObjectTargetTemplate> DictionaryProfileNames = new Dictionary<string, RaldeDexWS_IIS.ObjectTargetTemplate>();
        /// <summary>
        /// Profile GUID to (matched profile GUID to best rounded score in 0..100); filled by
        /// Process, read by both grids.
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> DictionaryProfiles = new Dictionary<string, Dictionary<string, int>>();
        /// <summary>
        /// Set while matching runs; the background loop checks it before each template, and Back
        /// and window closing are refused while it is true.
        /// </summary>
        private bool IsRunning = false;
        /// <summary>
        /// Left and right picks; an empty string means nothing is picked, and CheckMergeConditions
        /// shows the merge group only when both are set.
        /// </summary>
        private string merge_1_guid_profile = "";
        private string merge_2_guid_profile = "";
        private string merge_1_title = "";
        private string merge_2_title = "";

        /// <summary>
        /// The blur set here is removed in Window_Closing; Process is started right away, so the
        /// window opens already busy.
        /// </summary>
        public TM_Similarity(RaldeDexWS_IIS.ObjectTargetSet _SelectedTargetSet, int _SelectedSimilarity)
        {
            SelectedTargetSet = _SelectedTargetSet;
            SelectedSimilarity = _SelectedSimilarity;
            // The application's main window must be a MainWindow, or this cast throws.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            InitializeComponent();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
            Process();
        }
        /// <summary>
        /// Runs the quadratic template comparison on a thread-pool task and marshals progress and
        /// the final grid update to the UI dispatcher.
        /// </summary>
        public void Process()
        {
            IsRunning = true;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;

            int countProcessed = 0;
            int countTotal = 0;
            Task.Run(() =>
            { 
                try
                {
                    DataManagementSearch dataManagementSearch = new DataManagementSearch();
                    dataManagementSearch.GuidTargetSet = SelectedTargetSet.GuidTargetSet;
                    // Several templates can share one profile GUID, so one profile pair may be
                    // compared several times.
                    List<RaldeDexWS_IIS.ObjectTargetTemplate> _List = mainWindow.dbLocal.dbTargetManagementItemTemplate.SelectByParent(dataManagementSearch);
                    
                    // Progress counts templates, not distinct profiles; the loop body runs only
                    // when the list is non-empty, so the later division never has a zero divisor.
                    countTotal = _List.Count;
                    foreach (RaldeDexWS_IIS.ObjectTargetTemplate profile in _List)
                    {
                        // A double click on the busy indicator clears the flag; the loop stops and
                        // ShowGrid still runs, showing partial results.
                        if (!IsRunning)
                        {
                            break;
                        }

                        // Only the first template of a profile creates its entries, so the name
                        // and image come from that template.
                        if (!DictionaryProfiles.ContainsKey(profile.GuidTargetProfile))
                        {
                            DictionaryProfiles.Add(profile.GuidTargetProfile, new Dictionary<string, int>());
                            DictionaryProfileNames.Add(profile.GuidTargetProfile, profile);
                        }

                        foreach (RaldeDexWS_IIS.ObjectTargetTemplate target in _List)
                        {
                            // Templates of the same profile are never compared with each other.
                            if (profile.GuidTargetProfile != target.GuidTargetProfile)
                            {
                                float Similarity = 0;
                                byte[] _Template = profile.Template;
                                byte[] _Target = target.Template;
                                Luxand.FSDK.MatchFaces(ref _Template, ref _Target, ref Similarity);

                                // Similarity is scaled to a percentage and rounded half to even;
                                // for example 0.875 gives 87.5, which rounds to 88, a gap of 12,
                                // so it passes when SelectedSimilarity is 12 or more.
                                if (100 - int.Parse(Math.Round((Similarity * 100), 0, MidpointRounding.ToEven).ToString()) <= SelectedSimilarity)
                                {
                                    if (!DictionaryProfiles[profile.GuidTargetProfile].ContainsKey(target.GuidTargetProfile))
                                    {
                                        DictionaryProfiles[profile.GuidTargetProfile].Add(target.GuidTargetProfile, int.Parse(Math.Round((Similarity * 100), 0, MidpointRounding.ToEven).ToString()));
                                    }
                                    else
                                    {
                                        // When several template pairs link the same two profiles,
                                        // only the highest rounded score is kept.
                                        if (DictionaryProfiles[profile.GuidTargetProfile][target.GuidTargetProfile] < int.Parse(Math.Round((Similarity * 100), 0, MidpointRounding.ToEven).ToString()))
                                        {
                                            DictionaryProfiles[profile.GuidTargetProfile][target.GuidTargetProfile] = int.Parse(Math.Round((Similarity * 100), 0, MidpointRounding.ToEven).ToString());
                                        }
                                    }
                                }
                            }
                        }

                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            busy.BusyContent = "Processed " + (++countProcessed).ToString() + "/" + countTotal.ToString() + " profiles...\nDouble click to stop process.";
                            // Integer percentage; for example 3 of 8 templates gives 37.
                            busy.ProgressValue = 100 * countProcessed / countTotal;
                        });
                    }

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        ShowGrid();
                    });
                }
                catch (Exception ex)
                {
                    // On failure the results so far are not shown; the busy state is cleared so
                    // the window can be closed.
                    MessageBox.Show(ex.Message, "Error");
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        IsRunning = false;
                        busy.IsBusy = false;
                    });
                }
            });
        }
        /// <summary>
        /// Ranks profiles by how many other profiles matched them and binds the left grid; it runs
        /// on the UI thread, both from Process and from the merge handlers.
        /// </summary>
        public void ShowGrid()
        {
            Dictionary<string, int> Data = new Dictionary<string, int>();
            foreach(KeyValuePair<string, Dictionary<string, int>> pair in DictionaryProfiles)
            {
                Data.Add(pair.Key, pair.Value.Count);
            }

            ObservableCollection<ListViewItem> DataSimilarity = new ObservableCollection<ListViewItem>();
            // Sorted descending, so the first zero count means every later profile has zero
            // matches too.
            foreach (KeyValuePair<string, int> pair in Data.OrderByDescending(i => i.Value))
            {
                if (pair.Value == 0)
                {
                    break;
                }

                ListViewItem item = new ListViewItem();
                item.Guid = pair.Key;
                // The row is built before this check, but it is only added when the profile still
                // has a name entry.
                if (!DictionaryProfileNames.ContainsKey(pair.Key))
                {
                    continue;
                }
                item.DetectedFace1 = mainWindow.CONVERT.ByteToBitmapSource(DictionaryProfileNames[pair.Key].Image);
                item.Title1 = DictionaryProfileNames[pair.Key].TargetName + " (" + pair.Value.ToString() + ")";
                DataSimilarity.Add(item);
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                radGridView.ItemsSource = DataSimilarity;
                radGridViewRight.ItemsSource = null;
                // The flag is cleared here, or in Process on an error, so the Back button and
                // window closing stay blocked while matching runs.
                IsRunning = false;
                busy.IsBusy = false;
            });
        }
        /// <summary>
        /// Loads the matches of the picked left profile into the right grid, best score first.
        /// </summary>
        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (radGridView.SelectedItem == null)
            {
                return;
            }

            string GuidTargetProfile = (radGridView.SelectedItem as ListViewItem).Guid;
            merge_1_guid_profile = GuidTargetProfile;
            merge_1_title = (radGridView.SelectedItem as ListViewItem).Title1;
            // The right grid is rebuilt below, so its previous pick no longer applies.
            merge_2_guid_profile = "";
            merge_2_title = "";
            CheckMergeConditions();

            ObservableCollection<ListViewItem> DataSimilarity = new ObservableCollection<ListViewItem>();
            // Indexing assumes the picked GUID is still a key; ShowGrid builds rows only from
            // current keys.
            foreach (KeyValuePair<string, int> pair in DictionaryProfiles[GuidTargetProfile].OrderByDescending(i => i.Value))
            {
                // A stored score of zero is possible only when SelectedSimilarity is 100 or more;
                // the descending order makes every later score zero as well.
                if (pair.Value == 0)
                {
                    break;
                }

                if (!DictionaryProfileNames.ContainsKey(pair.Key))
                {
                    continue;
                }

                ListViewItem item = new ListViewItem();
                item.Guid = pair.Key;
                item.DetectedFace1 = mainWindow.CONVERT.ByteToBitmapSource(DictionaryProfileNames[pair.Key].Image);
                item.Title1 = DictionaryProfileNames[pair.Key].TargetName + " (" + pair.Value.ToString() + ")";
                DataSimilarity.Add(item);
            }

            radGridViewRight.ItemsSource = DataSimilarity;
        }
        private void radGridViewRight_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            if (radGridViewRight.SelectedItem == null)
            {
                return;
            }

            merge_2_guid_profile = (radGridViewRight.SelectedItem as ListViewItem).Guid;
            merge_2_title = (radGridViewRight.SelectedItem as ListViewItem).Title1;
            CheckMergeConditions();
        }
        /// <summary>
        /// Toggles the merge group so a merge can start only with both sides picked.
        /// </summary>
        public void CheckMergeConditions()
        {
            if (merge_1_guid_profile != "" && merge_2_guid_profile != "")
            {
                group.Visibility= Visibility.Visible;
            }
            else
            {
                group.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Folds the left profile into the right one: items whose profile is the left GUID are
        /// reassigned to the right GUID within this target set.
        /// </summary>
        private void RadRibbonButton_Click_Merge_1(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to merge profile \"" + merge_1_title + "\" TO \"" + merge_2_title + "\"?", "Merge confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                mainWindow.dbLocal.dbTargetManagementItem.UpdateProfileGuid(new ObjectFrame() { GuidParent = merge_1_guid_profile, GuidTargetProfile = merge_2_guid_profile, GuidTargetSet=SelectedTargetSet.GuidTargetSet });
                MessageBox.Show("Merge completed.", "Info");
                // Only the local maps change; no templates are compared again, so other profiles'
                // counts are not recomputed.
                DictionaryProfiles.Remove(merge_1_guid_profile);
                DictionaryProfileNames.Remove(merge_1_guid_profile);
                // Both picks are cleared, as the grids are rebuilt.
                merge_1_guid_profile = merge_2_guid_profile = "";
                CheckMergeConditions();
                ShowGrid();
            }
        }
        /// <summary>
        /// Same as the first merge with the direction reversed: the right profile is folded into
        /// the left one.
        /// </summary>
        private void RadRibbonButton_Click_Merge_2(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to merge profile \"" + merge_2_title + "\" TO \"" + merge_1_title + "\"?", "Merge confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                mainWindow.dbLocal.dbTargetManagementItem.UpdateProfileGuid(new ObjectFrame() { GuidParent = merge_2_guid_profile, GuidTargetProfile = merge_1_guid_profile, GuidTargetSet = SelectedTargetSet.GuidTargetSet });
                MessageBox.Show("Merge completed.", "Info");
                DictionaryProfiles.Remove(merge_2_guid_profile);
                DictionaryProfileNames.Remove(merge_2_guid_profile);
                // Both picks are cleared, as the grids are rebuilt.
                merge_1_guid_profile = merge_2_guid_profile = "";
                CheckMergeConditions();
                ShowGrid();
            }
        }
        /// <summary>
        /// Only asks the background loop to stop; the loop finishes its current template and then
        /// shows the grid.
        /// </summary>
        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsRunning = false;
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            if (IsRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
            }
            else
            {
                Close();
            }
        }
        /// <summary>
        /// Also runs when Esc or Back calls Close, so an active run blocks every way of closing;
        /// the main window's blur is removed only when the close goes ahead.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsRunning)
            {
                MessageBox.Show("Please STOP the copy process first!", "Error");
                e.Cancel = true;
            }
            else
            {
                mainWindow.Effect = null;
            }
        }
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {

                Close();
            }
        }
        /// <summary>
        /// Opens the editor modally for the picked profile; the grids are not refreshed afterwards.
        /// </summary>
        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (radGridView.SelectedItem != null)
            {
                ObjectList objectList = new ObjectList();
                objectList.GuidTargetProfile = (radGridView.SelectedItem as ListViewItem).Guid;

                TMI_Edit window = new TMI_Edit(objectList);
                window.ShowDialog();
            }
        }
        private void radGridViewRight_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (radGridViewRight.SelectedItem != null)
            {
                ObjectList objectList = new ObjectList();
                objectList.GuidTargetProfile = (radGridViewRight.SelectedItem as ListViewItem).Guid;

                TMI_Edit window = new TMI_Edit(objectList);
                window.ShowDialog();
            }
        }
        /// <summary>
        /// Clearing the border brush hides the current-cell outline each time the current cell
        /// moves.
        /// </summary>
        private void radGridViewLeft_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }

        }
        private void radGridViewRight_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewRight.CurrentCell != null)
            {
                radGridViewRight.CurrentCell.CurrentBorderBrush = null;
            }

        }


    }
}
