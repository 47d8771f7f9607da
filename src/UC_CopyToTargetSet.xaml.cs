/*
 * Copies target profiles, with their items, templates and alerts, from the current connection into
 * a chosen target set on another connection, showing progress in a busy indicator. GetList fills
 * the grid with the destination's target sets. A row's Copy button records one of them and, after
 * confirmation, starts CopyTargetSet on a worker task. Reads happen under the original connection
 * and inserts under the selected one, with the main window's shared connection switched back and
 * forth. At the end the original connection is restored on the UI thread.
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
    /// Interaction logic for UC_CopyToTargetSet.xaml
    /// </summary>
    public partial class UC_CopyToTargetSet : UserControl
    {
        private MainWindow mainWindow;
        public DataManagementSearch dataManagementSearch;
        /// <summary>
        /// Destination set chosen by the row's Copy button; every copied record is given its
        /// GuidTargetSet.
        /// </summary>
        public ObjectTargetSet selectedTargetSet;
        public ObjectSysConnection SelectedConnection;
        /// <summary>
        /// Left as it was when a load fails, because it is assigned only after the query succeeds.
        /// </summary>
        public List<ObjectTargetSet> ListTargetSet;

        public UC_CopyToTargetSet(ObjectSysConnection _connection, DataManagementSearch _dataManagementSearch)
        {
            dataManagementSearch = _dataManagementSearch;
            SelectedConnection = _connection;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// try/finally makes sure the grid is rebound, the original connection restored and the
        /// busy state cleared even when the query throws.
        /// </summary>
        public void GetList()
        {
            busy.IsBusy = true;
            busy.IsIndeterminate = true;

            System.Threading.Tasks.Task.Run(() =>
            {
                var originalConnection = mainWindow.selectedObjectSysConnection;
                try
                {
                    mainWindow.Connect(SelectedConnection);

                    // Loads all target sets on the destination connection, using an empty search.
                    ListTargetSet = mainWindow.dbLocal.dbTargetManagement.Select(new DataManagementSearch());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
                finally
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        radGridView.ItemsSource = ListTargetSet;
                        mainWindow.Connect(originalConnection);
                        busy.IsBusy = false;
                    });
                }
            });
        }

        #region Control

        private void RadButton_Click_Copy(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the grid row's target set; a null result does
            // nothing.
            selectedTargetSet = ((sender as Telerik.Windows.Controls.RadButton)).DataContext as ObjectTargetSet;
            if (selectedTargetSet != null)
            {
                var response = MessageBox.Show("Are you sure you want to copy to \"" + selectedTargetSet.Name + "\"?", "Copy confirmation", MessageBoxButton.YesNo);
                if (response == MessageBoxResult.Yes)
                {
                    CopyTargetSet();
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
        /// The TM_New dialog opens while the destination connection is active. The original
        /// connection is restored and the list reloaded only when ShowDialog returns false.
        /// </summary>
        public void TargetManagementNew()
        {
            var originalConnection = mainWindow.selectedObjectSysConnection;
            mainWindow.Connect(SelectedConnection);

            var win = new TM_New();
            if (win.ShowDialog() == false)
            {
                mainWindow.Connect(originalConnection);
                GetList();
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Sets the shared stop flag, which CopyTargetSet checks after each whole profile.
        /// </summary>
        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            mainWindow.StopProcess = true;
        }

        /// <summary>
        /// For each source profile matching the search, it first copies the profile's items with
        /// their templates, then the profile-level templates not yet copied, then the alert, and
        /// finally the profile itself. One try wraps all profiles, so an exception in one stops the
        /// rest.
        /// </summary>
        private void CopyTargetSet()
        {
            mainWindow.IsProcessRunning = true;
            mainWindow.StopProcess = false;
            busy.IsIndeterminate = false;
            busy.IsBusy = true;
            int countFile = 0;
            dataManagementSearch.Page = 0;

            var originalConnection = mainWindow.selectedObjectSysConnection;
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    mainWindow.Connect(originalConnection);
                    // Profiles are read from the source connection with the caller's search;
                    // countFile counts copied profiles against the search's Total.
                    List<ObjectTargetProfile> Listprofile = mainWindow.dbLocal.dbTargetManagementProfile.GetRows(dataManagementSearch);
                    
                    for (int i = 0; i < Listprofile.Count; i++)
                    {
                        // A single new profile GUID per source profile, shared by its copied
                        // items, templates, alert and profile row.
                        var guid = Guid.NewGuid().ToString();
                        mainWindow.Connect(originalConnection);
                        var profile = Listprofile[i];
                        // The alert and item lists are read while the source connection is still
                        // active.
                        var alert = mainWindow.dbLocal.dbTargetManagementProfileAlert.GetRow(profile);
                        List<ObjectTargetItem> Listitem = mainWindow.dbLocal.dbTargetManagementItem.GetRows(null, profile,null);
                        // Holds the source GUIDs of templates already copied through an item, so
                        // the profile-level pass below skips them. Dictionary.Add throws on a
                        // repeated GUID; the outer catch then reports it and ends the copy.
                        Dictionary<string, string> copiedTemplateGuids = new Dictionary<string, string>();
                        for (int i2 = 0; i2 < Listitem.Count; i2++)
                        {
                            // Each item's templates are read from the source.
                            mainWindow.Connect(originalConnection);
                            var item = Listitem[i2];
                            List<ObjectTargetTemplate> ListTemplate = mainWindow.dbLocal.dbTargetManagementItemTemplate.GetRows(null, null, item);
                            // Replaced only after its templates have been fetched by the source
                            // item.
                            item.GuidTargetItem = Guid.NewGuid().ToString();
                            item.GuidTargetSet = selectedTargetSet.GuidTargetSet;

                            mainWindow.Connect(SelectedConnection);
                            for (int i3 = 0; i3 < ListTemplate.Count; i3++)
                            {
                                var template = ListTemplate[i3];
                                // The source GUID is recorded before it is overwritten two lines
                                // below.
                                copiedTemplateGuids.Add(template.GuidTargetTemplate, template.GuidTargetTemplate);
                                template.GuidTargetTemplate = Guid.NewGuid().ToString();
                                template.GuidTargetSet = selectedTargetSet.GuidTargetSet;
                                template.GuidTargetItem = item.GuidTargetItem;
                                template.GuidTargetProfile = guid;
                                mainWindow.dbLocal.dbTargetManagementItemTemplate.InsertRow( template);
                            }
                            item.GuidTargetProfile = guid;
                            mainWindow.dbLocal.dbTargetManagementItem.InsertRow(item);
                        }

                        mainWindow.Connect(originalConnection);
                        // Profile-level templates can include ones already copied through items,
                        // which is why the dictionary check follows.
                        List<ObjectTargetTemplate> profileTemplates = mainWindow.dbLocal.dbTargetManagementItemTemplate.GetRows(null, profile, null);
                        mainWindow.Connect(SelectedConnection);

                        for (int i3 = 0; i3 < profileTemplates.Count; i3++)
                        {
                            var template = profileTemplates[i3];
                            if (copiedTemplateGuids.ContainsKey(template.GuidTargetTemplate)==false)
                            {
                                template.GuidTargetSet = selectedTargetSet.GuidTargetSet;
                                template.GuidTargetTemplate = Guid.NewGuid().ToString();
                                // GuidTargetItem keeps the source item GUID, not a GUID of a
                                // copied item.
                                template.GuidTargetProfile = guid;
                                mainWindow.dbLocal.dbTargetManagementItemTemplate.InsertRow(template);
                            }
                        }

                        // The alert and profile are inserted last, after every item and template
                        // of the profile.
                        alert.GuidTargetSet = selectedTargetSet.GuidTargetSet;
                        alert.GuidTargetProfile = guid;
                        mainWindow.dbLocal.dbTargetManagementProfileAlert.Insert(alert);

                        profile.GuidTargetSet = selectedTargetSet.GuidTargetSet;
                        profile.GuidTargetProfile = guid;
                        mainWindow.dbLocal.dbTargetManagementProfile.Insert(profile);

                        countFile++;

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            busy.BusyContent = "Copied " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + " file(s)...\nDouble click to stop process.";
                            // Integer percentage of profiles. For example, 2 of 8 gives 25.
                            busy.ProgressValue = (100 * countFile / dataManagementSearch.Total);
                        }));

                        // The stop request takes effect only after a whole profile has been
                        // written.
                        if (mainWindow.StopProcess)
                        {
                            mainWindow.IsProcessRunning = false;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Shows the error; the code below then still restores state and reports the
                    // count reached.
                    MessageBox.Show(ex.Message, "Error");
                }

                // Runs on the UI thread once all profiles are done, stopped or failed: restores
                // the connection and busy state, reports the count, and reloads the grid.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    mainWindow.Connect(originalConnection);
                    mainWindow.IsProcessRunning = false;
                    busy.IsBusy = false;
                    busy.IsIndeterminate = false;
                    busy.BusyContent = "";
                    MessageBox.Show("Successfully copied " + countFile.ToString() + "/" + dataManagementSearch.Total.ToString() + " document(s).", "Info");

                    GetList();
                }));

            });
        }
        #endregion
    }
}
