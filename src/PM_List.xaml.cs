/*
 * Lists project sets in a grid and shows, for the selected project, which media sets and target
 * sets belong to it. Clicking a row in either of those grids adds that set to the project or
 * removes it. GetList loads all three lists from the local database on a worker thread, then binds
 * the projects grid on the UI thread and restores the selection. A selection change runs
 * ValidateList, which looks up the project's items on another worker thread and then checks and
 * colours the media and target rows. SelectedProjectSet is the shared state that New, Edit and the
 * open button set before calling GetList, so the chosen project is selected again after the
 * reload.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for PM_List.xaml
    /// </summary>
    public partial class PM_List : Page
    {
        /// <summary>
        /// All project sets from the last GetList; CheckSelected searches it by guid to restore the
        /// selection.
        /// </summary>
        private List<ObjectProjectSet> ListProjectSet;
        /// <summary>
        /// Every media set from the last GetList; ValidateList sets IsChecked and colours on these
        /// same objects, and the export methods read IsChecked back from them.
        /// </summary>
        private List<ObjectDataSet> listDataManagement;
        /// <summary>
        /// Every target set from the last GetList, marked and read the same way as
        /// listDataManagement.
        /// </summary>
        private List<ObjectTargetSet> listTargetManagement;
        /// <summary>
        /// Items of the selected project keyed by target set guid; only ContainsKey is used, to
        /// mark membership.
        /// </summary>
        private Dictionary<string, string> dictionaryProjectManagementTargetItem;
        /// <summary>
        /// Items of the selected project keyed by media set guid; only ContainsKey is used, to mark
        /// membership.
        /// </summary>
        private Dictionary<string, string> dictionaryProjectManagementDataItem;
        private MainWindow mainWindow;
        /// <summary>
        /// The project whose sets are shown. It may hold only a guid, as after New, until
        /// CheckSelected swaps in the matching object from ListProjectSet.
        /// </summary>
        private ObjectProjectSet SelectedProjectSet;

        public PM_List()
        {
            // The page reaches the main window's database, busy indicator and ribbon controls
            // through this reference.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Opens the new-project dialog. When the dialog saved, it selects the new project by its
        /// guid alone; GetList then reloads the list, and CheckSelected replaces this stub with the
        /// loaded object.
        /// </summary>
        public void New()
        {
            PM_New window = new PM_New();
            // The dialog closes through Close without a DialogResult, so ShowDialog yields false
            // either way and IsSaved tells a save from a cancel.
            if (window.ShowDialog() == false && window.IsSaved == true)
            {
                SelectedProjectSet = new ObjectProjectSet();
                SelectedProjectSet.GuidProjectSet = window.SavedGuid;
                GetList();
            }
        }

        /// <summary>
        /// Does nothing without a selection. After a saved edit the list is reloaded. When the
        /// dialog's SelectedProjectSet is null, the page's selection is dropped, so CheckSelected
        /// falls back to the main window's open project.
        /// </summary>
        public void Edit()
        {
            if (SelectedProjectSet == null)
                return;

            PM_Edit window = new PM_Edit(SelectedProjectSet);
            if (window.ShowDialog() == false)
            {
                if (window.IsSaved == true)
                {
                    if(window.SelectedProjectSet == null)
                        SelectedProjectSet = null;
                    GetList();
                }
            }
        }

        /// <summary>
        /// Opens the activity dialog for the selected project and reloads the list when the dialog
        /// closes with a false result.
        /// </summary>
        public void Chat()
        {
            PM_Activity window = new PM_Activity(SelectedProjectSet);
            if (window.ShowDialog() == false)
            {
                GetList();
            }
        }

        /// <summary>
        /// Raises the busy indicator and loads projects, media sets and target sets on a worker
        /// thread. It then updates the count labels, binds the projects grid and restores the
        /// selection on the UI thread. An exception from the loads or from the UI work lowers the
        /// indicator and shows its message.
        /// </summary>
        public void GetList()
        {
            mainWindow.busy.IsBusy = true;
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.BusyContent = "";

            Task.Run(() =>
            {
                try
                {
                // The fields are written here, off the UI thread, and are read by UI code only
                // inside the Invoke below.
                ListProjectSet = mainWindow.dbLocal.dbProjectManagement.Select();
                listDataManagement = mainWindow.dbLocal.dbDataManagement.Select(new DataManagementSearch());
                listTargetManagement = mainWindow.dbLocal.dbTargetManagement.Select(new DataManagementSearch());

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Labels show counts, e.g. three loaded projects give "Projects (3)".
                    lblProjects.Content = "Projects (" + ListProjectSet.Count + ")";
                    lblMediaSets.Content = "Media Sets (" + listDataManagement.Count + ")";
                    lblTargetSets.Content = "Target Sets (" + listTargetManagement.Count + ")";

                    // Assigning the source raises DataLoaded, which restores the selection through
                    // CheckSelected. Replacing the source also clears the grid's selection, and
                    // SelectionChanged then clears SelectedProjectSet, so it is kept here and
                    // restored from this local.
                    ObjectProjectSet selectedProjectSet = SelectedProjectSet;
                    radGridViewProjects.ItemsSource = ListProjectSet;
                    if (selectedProjectSet != null) SelectedProjectSet = selectedProjectSet;
                    // Runs here as well so that the selection restored above is matched against
                    // the new list; a second run finds the same row and ends in the same state.
                    CheckSelected();
                  
                    mainWindow.busy.IsBusy = false;
                });
                }
                catch (Exception ex)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        mainWindow.busy.IsBusy = false;
                        MessageBox.Show(ex.Message, "Error");
                    });
                }
            });
        }

        /// <summary>
        /// Selects the grid row whose guid matches SelectedProjectSet or, when nothing is selected,
        /// the main window's open project; the first match wins. When no row matches, it clears the
        /// grid selection and both item grids and hides the controls that need a selection. For
        /// example, a selected project missing from ListProjectSet leaves track false and hides
        /// everything.
        /// </summary>
        private void CheckSelected()
        {
            bool track = false;
            if (SelectedProjectSet != null)
            {
                for (int i = 0; i < ListProjectSet.Count; i++)
                {
                    if (ListProjectSet[i].GuidProjectSet == SelectedProjectSet.GuidProjectSet)
                    {
                        // Set here too, as selecting the row already selected raises no
                        // SelectionChanged.
                        SelectedProjectSet = ListProjectSet[i];
                        // Setting SelectedItem to a different row raises SelectionChanged, which
                        // runs ValidateList to fill the item grids.
                        radGridViewProjects.SelectedItem = ListProjectSet[i];
                        track = true;
                        break;
                    }
                }
            }
            else if (mainWindow.SelectedProject != null)
            {
                for (int i = 0; i < ListProjectSet.Count; i++)
                {
                    if (ListProjectSet[i].GuidProjectSet == mainWindow.SelectedProject.GuidProjectSet)
                    {
                        SelectedProjectSet = ListProjectSet[i];
                        radGridViewProjects.SelectedItem = ListProjectSet[i];
                        track = true;
                        break;
                    }
                }
            }
      
            // Also reached when SelectedProjectSet is null and no project is open in the main
            // window.
            if (track == false)
            {
                radGridViewProjects.SelectedItem = null;
                radGridViewDataManagement.ItemsSource = null;
                radGridViewTargetManagement.ItemsSource = null;
                mainWindow.btnProjectManagementEdit.Visibility = Visibility.Hidden;
                mainWindow.groupProjectManagementShare.Visibility = Visibility.Hidden;
                mainWindow.groupProjectManagementImportExport.Visibility = Visibility.Hidden;
                groupMediaSets.Visibility = Visibility.Hidden;
                groupTargetSets.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Opens the sharing dialog for the selected project and reloads the list when it closes
        /// with a false result.
        /// </summary>
        public void Share()
        {
            UM_SharedProjectByUser window = new UM_SharedProjectByUser(SelectedProjectSet);
            if (window.ShowDialog() == false)
            {
                GetList();
            }
        }


        /// <summary>
        /// Keeps SelectedProjectSet in step with the grid and shows the controls for a selected
        /// project. The sharing group appears only on a Postgresql connection, and its button only
        /// for the user who created the project. A selected row also starts ValidateList to fill
        /// the item grids.
        /// </summary>
        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedProjectSet = radGridViewProjects.SelectedItem as ObjectProjectSet;

            if (radGridViewProjects.CurrentCell != null)
            {
                // A null border brush removes the current-cell outline; the CurrentCellChanged
                // handlers below do the same for each grid.
                radGridViewProjects.CurrentCell.CurrentBorderBrush = null;
            }

            if (SelectedProjectSet != null)
            {
                mainWindow.btnProjectManagementEdit.Visibility = Visibility.Visible;
                mainWindow.groupProjectManagementImportExport.Visibility = Visibility.Visible;
                groupMediaSets.Visibility = Visibility.Visible;
                groupTargetSets.Visibility = Visibility.Visible;

                if (mainWindow.selectedObjectSysConnection.Type == "Postgresql")
                {
                    mainWindow.groupProjectManagementShare.Visibility = Visibility.Visible;
                    if (SelectedProjectSet.UserCreatedGuid == mainWindow.ObjectUser.Guid)
                    {
                        mainWindow.btnPMShare.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        mainWindow.btnPMShare.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    mainWindow.groupProjectManagementShare.Visibility = Visibility.Hidden;
                }

                ValidateList();
            }
            else
            {
                mainWindow.btnProjectManagementEdit.Visibility = Visibility.Hidden;
                mainWindow.groupProjectManagementShare.Visibility = Visibility.Hidden;
                mainWindow.groupProjectManagementImportExport.Visibility = Visibility.Hidden;
                groupMediaSets.Visibility = Visibility.Hidden;
                groupTargetSets.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Marks which media and target sets belong to the selected project. The item lookups run
        /// on a worker thread for the project captured at the start. Back on the UI thread, each
        /// row gets IsChecked and colours: green with white text when the project has the set,
        /// white with black text otherwise.
        /// </summary>
        private void ValidateList()
        {
            if (SelectedProjectSet == null)
                return;

            mainWindow.busy.IsBusy = true;
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.BusyContent = "";

            // Captured so the worker queries, and the check below compares, the project as it was
            // when this call began.
            ObjectProjectSet projectSet = SelectedProjectSet;
            Task.Run(() =>
            {
                var dataItems = mainWindow.dbLocal.dbProjectManagementItem.SelectDataManagement(projectSet);
                var targetItems = mainWindow.dbLocal.dbProjectManagementItem.SelectTargetManagement(projectSet);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // The selection changed meanwhile; a later lookup, if any, fills the grids.
                    if (projectSet != SelectedProjectSet)
                    {
                        mainWindow.busy.IsBusy = false;
                        return;
                    }
                    // Stored only after the check, so the dictionaries describe the selection
                    // current at that moment.
                    dictionaryProjectManagementDataItem = dataItems;
                    dictionaryProjectManagementTargetItem = targetItems;

                    //Data
                    ObservableCollection<ObjectDataSet> list = new ObservableCollection<ObjectDataSet>();
                    // The same objects are updated in place, so the IsChecked set here is what the
                    // selection handlers and export methods read later.
                    foreach (ObjectDataSet item in listDataManagement)
                    {
                        if (dictionaryProjectManagementDataItem.ContainsKey(item.GuidDataSet))
                        {
                            item.IsChecked = true;
                            item.BackgroundColor = "#7ccc46";
                            item.ForegroundColor = "#fff";
                        }
                        else
                        {
                            item.IsChecked = false;
                            item.BackgroundColor = "#fff";
                            item.ForegroundColor = "#000";
                        }
                        list.Add(item);
                    }
                    // Rebinding the rebuilt collection redraws every row with its new colours.
                    radGridViewDataManagement.ItemsSource = list;
                    
                    //Target
                    List<ObjectTargetSet> list2 = new List<ObjectTargetSet>();
                    foreach (ObjectTargetSet item in listTargetManagement)
                    {
                        if (dictionaryProjectManagementTargetItem.ContainsKey(item.GuidTargetSet))
                        {
                            item.IsChecked = true;
                            item.BackgroundColor = "#7ccc46";
                            item.ForegroundColor = "#fff";
                        }
                        else
                        {
                            item.IsChecked = false;
                            item.BackgroundColor = "#fff";
                            item.ForegroundColor = "#000";
                        }
                        list2.Add(item);
                    }
                    radGridViewTargetManagement.ItemsSource = list2;

                    mainWindow.busy.IsBusy = false;
                });
            });
        }

        /// <summary>
        /// Double-clicking the projects grid opens the editor for the selected project.
        /// </summary>
        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// A click on a target row toggles its membership in the selected project: false IsChecked
        /// inserts an item, true deletes it. The open project is then reloaded if it is the one
        /// changed, and ValidateList refreshes the checks and colours.
        /// </summary>
        private void radGridViewTargetManagement_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            ObjectTargetSet objectTargetSet = radGridViewTargetManagement.SelectedItem as ObjectTargetSet;
            if (objectTargetSet == null || SelectedProjectSet == null)
                return;

            // Each item built here carries one set guid, with the other side left empty.
            ObjectProjectItem objectProjectItem = new ObjectProjectItem
            {
                GuidProjectSet = SelectedProjectSet.GuidProjectSet,
                GuidDataSet = "",
                GuidTargetSet = objectTargetSet.GuidTargetSet
            };

           
            // IsChecked still holds the state from the last ValidateList, so it gives the
            // membership before this click.
            if (!objectTargetSet.IsChecked)
            {
                mainWindow.dbLocal.dbProjectManagementItem.Insert(objectProjectItem);
            }
            else
            {
                mainWindow.dbLocal.dbProjectManagementItem.DeleteTargetManagement(objectProjectItem);
            }
            ReloadOpenProject();
            ValidateList();
        }

        /// <summary>
        /// Same toggle as for target rows, with the media set guid filled, the target guid left
        /// empty, and removal through DeleteDataManagement.
        /// </summary>
        private void radGridViewDataManagement_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            ObjectDataSet objectDataSet = radGridViewDataManagement.SelectedItem as ObjectDataSet;
            if (objectDataSet == null || SelectedProjectSet == null)
                return;

            ObjectProjectItem objectProjectItem = new ObjectProjectItem
            {
                GuidProjectSet = SelectedProjectSet.GuidProjectSet,
                GuidDataSet = objectDataSet.GuidDataSet,
                GuidTargetSet = ""
            };

            if (!objectDataSet.IsChecked)
            {
                mainWindow.dbLocal.dbProjectManagementItem.Insert(objectProjectItem);
            }
            else
            {
                mainWindow.dbLocal.dbProjectManagementItem.DeleteDataManagement(objectProjectItem);
            }
            ReloadOpenProject();
            ValidateList();
        }

        /// <summary>
        /// The main window holds the open project's sets; a change to them is loaded there at once.
        /// </summary>
        private void ReloadOpenProject()
        {
            // SelectedProjectSet is read without a null check, so callers test it first, as both
            // selection handlers do.
            if (mainWindow.SelectedProject != null && SelectedProjectSet.GuidProjectSet == mainWindow.SelectedProject.GuidProjectSet)
                mainWindow.LoadProject();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is its row's project, which need not be the selected row;
            // on Yes it becomes the selection, which lets GetList reselect it.
            ObjectProjectSet clickedProjectSet = (sender as Telerik.Windows.Controls.RadButton).DataContext as ObjectProjectSet;

            // Choosing No leaves the selection and the database unchanged.
            MessageBoxResult result = MessageBox.Show("Are you sure you want to open project \"" + clickedProjectSet.Name + "\"?", "Open confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                SelectedProjectSet = clickedProjectSet;
                // The project is marked open in the database before the main window loads it;
                // GetList then refreshes the grid and selects the project.
                mainWindow.dbLocal.dbProjectManagement.OpenProject(SelectedProjectSet);
                mainWindow.LoadProject();
                GetList();
            }
        }

        /// <summary>
        /// Removes the outline from the newly current cell so only the row selection is drawn.
        /// </summary>
        private void radGridViewProjects_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewProjects.CurrentCell != null)
            {
                radGridViewProjects.CurrentCell.CurrentBorderBrush = null;
            }
        }

        /// <summary>
        /// Same outline removal for the media grid.
        /// </summary>
        private void radGridViewDataManagement_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewDataManagement.CurrentCell != null)
            {
                radGridViewDataManagement.CurrentCell.CurrentBorderBrush = null;
            }
        }

        /// <summary>
        /// Same outline removal for the target grid.
        /// </summary>
        private void radGridViewTargetManagement_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewTargetManagement.CurrentCell != null)
            {
                radGridViewTargetManagement.CurrentCell.CurrentBorderBrush = null;
            }
        }

        /// <summary>
        /// Duplicates the selected project. Its items are read, the same ObjectProjectSet object
        /// gets a new guid, and each item is pointed at that guid and inserted. The set is then
        /// inserted with a "(Copy)" name, a closed state, the current user as creator and a new
        /// creation time.
        /// </summary>
        public void ExportCopy()
        {
            ObjectProjectSet objectProjectSet = SelectedProjectSet;

            // Read before the guid changes below, since GetRows receives the very object that is
            // then altered.
            List<ObjectProjectItem> listItems = mainWindow.dbLocal.dbProjectManagementItem.GetRows(objectProjectSet);

            objectProjectSet.GuidProjectSet = Guid.NewGuid().ToString();
            for (int i = 0; i < listItems.Count; i++)
            {
                ObjectProjectItem objectProjectItem = listItems[i];
                objectProjectItem.GuidProjectSet = objectProjectSet.GuidProjectSet;
                mainWindow.dbLocal.dbProjectManagementItem.Insert(objectProjectItem);
            }

            // E.g. a project named "Alpha" becomes "(Copy) Alpha" followed by the short date and
            // time in the current culture's format.
            objectProjectSet.Name = "(Copy) " + objectProjectSet.Name + " " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            objectProjectSet.IsOpen = "0";

            objectProjectSet.UserCreatedGuid = mainWindow.ObjectUser.Guid;
            objectProjectSet.UserCreatedUsername = mainWindow.ObjectUser.Username;
            // Seconds since the Unix epoch taken from local time, truncated to an int and stored
            // as text, the same form PM_New writes.
            objectProjectSet.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            
            mainWindow.dbLocal.dbProjectManagement.Insert(objectProjectSet);

            MessageBox.Show("Project duplicated as " + objectProjectSet.Name, "Success");
            GetList();
        }

        /// <summary>
        /// Gathers the checked media and target sets of the selected project, sums their Total
        /// counts and opens the folder export dialog; a zero sum shows an error instead. The
        /// checked state comes from the last ValidateList, so it follows the project shown in the
        /// item grids.
        /// </summary>
        public void ExportFolder()
        {

            DataManagementSearch dataManagementSearch = new DataManagementSearch();
            dataManagementSearch.ProjectSet = SelectedProjectSet;

            foreach (ObjectDataSet item in listDataManagement)
            {
                if(item.IsChecked == true)
                {
                    dataManagementSearch.ListDataSet.Add(item);
                    dataManagementSearch.Total += item.Total;
                }
            }

            foreach (ObjectTargetSet item in listTargetManagement)
            {
                if (item.IsChecked == true)
                {
                    dataManagementSearch.ListTargetSet.Add(item);
                    dataManagementSearch.Total += item.Total;
                }
            }


            // E.g. a single checked media set with Total 0 gives a sum of 0, and no dialog opens.
            if (dataManagementSearch.Total == 0)
            {
                MessageBox.Show("Selected project set has 0 files.", "Error");
                return;
            }

            PM_ExportFolder window = new PM_ExportFolder(dataManagementSearch);
            window.ShowDialog();
        }

        /// <summary>
        /// Builds the same search as ExportFolder, with the same zero check, and passes it to the
        /// zip export dialog.
        /// </summary>
        public void ExportZip()
        {
            DataManagementSearch dataManagementSearch = new DataManagementSearch();
            dataManagementSearch.ProjectSet = SelectedProjectSet;

            foreach (ObjectDataSet item in listDataManagement)
            {
                if (item.IsChecked == true)
                {
                    dataManagementSearch.ListDataSet.Add(item);
                    dataManagementSearch.Total += item.Total;
                }
            }

            foreach (ObjectTargetSet item in listTargetManagement)
            {
                if (item.IsChecked == true)
                {
                    dataManagementSearch.ListTargetSet.Add(item);
                    dataManagementSearch.Total += item.Total;
                }
            }

            if (dataManagementSearch.Total == 0)
            {
                MessageBox.Show("Selected project set has 0 files.", "Error");
                return;
            }

            PM_ExportZip window = new PM_ExportZip(dataManagementSearch);
            window.ShowDialog();
        }

        /// <summary>
        /// Changing tabs reruns ValidateList for the current selection; it returns at once when
        /// nothing is selected.
        /// </summary>
        private void tabMain_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            ValidateList();
        }

        /// <summary>
        /// Fires after the projects grid loads its data, so the selection is restored after each
        /// rebind.
        /// </summary>
        private void radGridViewProjects_DataLoaded(object sender, EventArgs e)
        {
            CheckSelected();
        }
    }
}
