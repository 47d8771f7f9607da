/*
 * A WPF page for browsing target sets, the targets in a chosen set, and each target's face
 * templates and files. It can filter targets by text and date attributes, and by gender, age or
 * face similarity against another set or target. Reads run on Task.Run and write back through the
 * dispatcher, with the main window's busy indicator shown while they run. The Selected* fields and
 * one shared DataManagementSearch carry the current choice and filters between handlers. GetList,
 * TargetManagementItemShow and the face and file loaders form a chain: each grid's selection feeds
 * the next query. After each reload the previous choice is found again by its guid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Windows.Threading;
using Telerik.Windows.Controls.TileView;
using RaldeDex.RaldeDexWS_IIS;
using Telerik.Windows;

namespace RaldeDex
{
    public partial class TM_List : Page
    {
        /// <summary>
        /// One search object is shared by the set list, the target list, filter searches and
        /// exports, so the filters and order set here stay in effect for every later query until
        /// they are overwritten.
        /// </summary>
        DataManagementSearch dataManagementSearch = new DataManagementSearch();
        /// <summary>
        /// Rows last loaded into the target-set grid; GetList replaces the list, and selections are
        /// matched back into it by guid.
        /// </summary>
        private List<ObjectTargetSet> ListTargetSet;
        /// <summary>
        /// Targets of the current page of the selected set, as bound to the targets grid.
        /// </summary>
        private ObservableCollection<ObjectList> ListTargetProfile;
        /// <summary>
        /// Face templates and files of the selected target, each loaded one page of 30 at a time.
        /// </summary>
        private ObservableCollection<ObjectFrame> ListTargetProfileTemplate, ListTargetProfileItem;
        /// <summary>
        /// Set by Search when a name, surname, description or import-date filter is filled in.
        /// </summary>
        private Boolean IsSearchAttribute = false;
        /// <summary>
        /// Set by Search when a set, gender or age filter is chosen; only this flag starts face
        /// matching.
        /// </summary>
        private Boolean IsSearchTarget = false;

        /// <summary>
        /// The application's main window, which owns the local database access, the busy indicator
        /// and the toolbar groups that this page shows and hides.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Set by grid selection or by dialogs that created a set; a stub holding only the guid is
        /// enough, because GetList swaps it for the loaded row with that guid.
        /// </summary>
        public ObjectTargetSet SelectedTargetSet = null;
        /// <summary>
        /// Like the set field: it can be a stub holding only a guid, and TargetManagementItemShow
        /// swaps it for the listed row with that guid, or clears it.
        /// </summary>
        public ObjectList SelectedTargetProfile = null;
        /// <summary>
        /// The face and file last opened in a details dialog.
        /// </summary>
        public ObjectFrame SelectedTargetTemplate = null;
        public ObjectFrame SelectedTargetItem = null;

        public TM_List()
        {
            // The cast assumes the running application's main window is a MainWindow; the page
            // reads its database and toolbar from it from the start.
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
            // The page-change handlers are attached here once; other methods detach them briefly
            // to reset a page index without starting a load.
            this.pagger.PageIndexChanged += new EventHandler<Telerik.Windows.Controls.PageIndexChangedEventArgs>(pagger_PageIndexChanged);
            this.paggerFaces.PageIndexChanged += new EventHandler<Telerik.Windows.Controls.PageIndexChangedEventArgs>(paggerFaces_PageIndexChanged);
            this.paggerFiles.PageIndexChanged += new EventHandler<Telerik.Windows.Controls.PageIndexChangedEventArgs>(paggerFiles_PageIndexChanged);
            // Search reads the "-----" first item of both target lists, so they are filled before
            // the first search.
            this.PopulateSearchTarget();
            // A page starts with no filter, so the set actions a filter disables are enabled.
            this.mainWindow.groupTargetManagement.IsEnabled = true;
        }

        public void GetList()
        {
            // Indeterminate busy state, because the set query gives no progress; the dispatcher
            // callback below turns it off.
            this.mainWindow.busy.IsBusy = true;
            this.mainWindow.busy.IsIndeterminate = true;

            Task.Run(() =>
            {
                // Runs off the UI thread and reads the shared search object, so the filters set by
                // Search limit which sets come back.
                this.ListTargetSet = this.mainWindow.dbLocal.dbTargetManagement.Select(this.dataManagementSearch);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Replacing the items drops the selection, and SelectionChanged then clears
                    // SelectedTargetSet, so the set is kept here and restored from this local.
                    ObjectTargetSet selectedTargetSet = this.SelectedTargetSet;
                    this.radGridViewTargetSets.ItemsSource = this.ListTargetSet;
                    this.SelectedTargetSet = selectedTargetSet;
                    if (this.SelectedTargetSet != null)
                    {
                        // Linear match by guid. For example, after New the kept object holds only
                        // the new guid, and this finds the full row and selects it in the grid.
                        for (int i1 = 0; i1 < this.ListTargetSet.Count; i1++)
                        {
                            if (this.ListTargetSet[i1].GuidTargetSet == this.SelectedTargetSet.GuidTargetSet)
                            {
                                this.SelectedTargetSet = this.ListTargetSet[i1];
                                this.radGridViewTargetSets.SelectedItem = this.ListTargetSet[i1];
                                break;
                            }
                        }
                        // Runs even when no row matched, using the kept object's order settings
                        // and guid to load targets.
                        TargetManagementItemShow();
                    }
                    else
                    {
                        // With nothing selected, every dependent list is emptied and the set,
                        // target and share actions are hidden, so no stale target data stays on
                        // screen.
                        this.radGridViewTargetSets.SelectedItem = null;
                        this.radGridViewTargets.ItemsSource = null;
                        this.lvTargetManagementTemplate.ItemsSource = null;
                        this.lvTargetManagementItem.ItemsSource = null;
                        this.mainWindow.btnTargetManagementEdit.Visibility = Visibility.Collapsed;
                        this.mainWindow.groupTargetManagementTarget.Visibility = Visibility.Collapsed;
                        this.mainWindow.groupTargetManagementShare.Visibility = Visibility.Collapsed;
                        this.tab2.Visibility = Visibility.Collapsed;
                        this.container_2.Visibility = Visibility.Collapsed;
                        this.container_3.Visibility = Visibility.Collapsed;
                    }
                    // The tab header shows how many sets the query returned, for example "Target
                    // Sets (12)".
                    this.tab1.Header = "Target Sets (" + this.ListTargetSet.Count.ToString() + ")";
                    this.mainWindow.busy.IsBusy = false;
                });
            });
        }

        public void New()
        {
            TM_New s = new TM_New();
            // The result of ShowDialog is false once the dialog closes, so this only needs the
            // dialog's own IsSaved flag to know a set was created.
            if (s.ShowDialog() == false && s.IsSaved)
            {
                // A stub carrying only the saved guid; GetList then selects and loads the matching
                // new row.
                this.SelectedTargetSet = new ObjectTargetSet();
                this.SelectedTargetSet.GuidTargetSet = s.SavedGuid;
                // The new set has no targets yet, so no target is restored.
                this.SelectedTargetProfile = null;
                this.GetList();
            }
        }

        public void Edit()
        {
            this.EditTM();
        }

        public void EditTM()
        {
            if (this.SelectedTargetSet == null)
                return;

            // Editing is allowed for the set's creator, or when the current user's guid is exactly
            // "0-0-0-0-0"; everyone else gets the message below.
            if (this.SelectedTargetSet.UserCreatedGuid == this.mainWindow.ObjectUser.Guid || this.mainWindow.ObjectUser.Guid == "0-0-0-0-0")
            {
                TM_Edit s = new TM_Edit(this.SelectedTargetSet);
                if (s.ShowDialog() == false && s.IsSaved)
                {
                    // The edit dialog reports a null set when the set no longer exists, so both
                    // selections are dropped before the reload.
                    if (s.SelectedTargetSet == null)
                    {
                        this.SelectedTargetSet = null;
                        this.SelectedTargetProfile = null;
                    }
                    this.GetList();
                }
            }
            else
            {
                MessageBox.Show("Only owned target set can be edited.", "Info");
            }
        }

        public void NewTarget()
        {
            // The target is added to the currently selected set; after a save the new target's
            // guid is kept so the reload can select it.
            TMI_New s = new TMI_New(this.SelectedTargetSet);
            if (s.ShowDialog() == false && s.IsSaved)
            {
                this.SelectedTargetProfile = new ObjectList();
                this.SelectedTargetProfile.GuidTargetProfile = s.SavedGuid;
                this.GetList();
            }
        }

        public void EditTarget()
        {
            this.EditTMI();
        }

        public void EditTMI()
        {
            if (this.SelectedTargetProfile == null)
                return;

            TMI_Edit s = new TMI_Edit(this.SelectedTargetProfile);
            if (s.ShowDialog() == false)
            {
                // A deleted target must not be restored by the reload, so it is cleared first; a
                // saved one keeps its guid, so the reload reselects it.
                if (s.IsDeleted)
                {
                    this.SelectedTargetProfile = null;
                    this.GetList();
                }
                else if (s.IsSaved)
                {
                    // GetList finishes on a background task, so the call below starts before the
                    // set list is back and uses the current set.
                    this.GetList();
                    TargetManagementItemShow();
                }
            }
        }

        public void Share()
        {
            // Reloads after any close, since sharing changes are not reported back by the dialog.
            UM_SharedTargetByUser s = new UM_SharedTargetByUser(SelectedTargetSet);
            if (s.ShowDialog() == false)
            {
                this.GetList();
            }
        }

        private void radGridViewTargetSets_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.EditTM();
        }

        private void radGridViewTargets_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.EditTMI();
        }

        private void radGridViewTargetSets_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // Captured before the field is overwritten, so a reload that reselects the same set
            // can be told apart from a switch to another set.
            string previousGuidTargetSet = this.SelectedTargetSet?.GuidTargetSet;
            this.SelectedTargetSet = this.radGridViewTargetSets.SelectedItem as ObjectTargetSet;
            // Clearing the border brush hides the current-cell outline that the grid draws around
            // the clicked cell.
            if (this.radGridViewTargetSets.CurrentCell != null)
            {
                this.radGridViewTargetSets.CurrentCell.CurrentBorderBrush = null;
            }

            if (this.SelectedTargetSet != null)
            {
                // A reload reselects the same set; its target is kept so it can be restored.
                if (this.SelectedTargetSet.GuidTargetSet != previousGuidTargetSet)
                    this.SelectedTargetProfile = null;
                // The target pager restarts on the first page and gets the set's Total as its item
                // count.
                this.pagger.PageIndex = 0;
                this.pagger.ItemCount = this.SelectedTargetSet.Total;
                // Only the creator of a set sees its edit button.
                if (this.SelectedTargetSet.UserCreatedGuid != this.mainWindow.ObjectUser.Guid)
                {
                    this.mainWindow.btnTargetManagementEdit.Visibility = Visibility.Collapsed;
                }
                else
                {
                    this.mainWindow.btnTargetManagementEdit.Visibility = Visibility.Visible;
                }
                this.mainWindow.groupTargetManagementTarget.Visibility = Visibility.Visible;
                // Sharing is offered only on a connection of type "Postgresql", and only for sets
                // the current user created.
                if (this.mainWindow.selectedObjectSysConnection.Type == "Postgresql" && this.SelectedTargetSet.UserCreatedGuid == this.mainWindow.ObjectUser.Guid)
                {
                    this.mainWindow.groupTargetManagementShare.Visibility = Visibility.Visible;
                }
                else
                {
                    this.mainWindow.groupTargetManagementShare.Visibility = Visibility.Collapsed;
                }
                this.lblFilterTitle.Text = this.SelectedTargetSet.Name;
                this.tab2.Visibility = Visibility.Visible;
                this.container_2.Visibility = Visibility.Visible;
                this.container_3.Visibility = Visibility.Collapsed;

                // The handlers are detached while the combos are set from the set's stored order,
                // so showing the stored values neither saves them back nor starts a second load. A
                // stored value other than the three listed leaves the combo as it was.
                this.cbOrderBy.SelectionChanged -= cbOrderBy_SelectionChanged;
                if (this.SelectedTargetSet.OrderBy == "date_created")
                    this.cbOrderBy.SelectedIndex = 0;
                else if (this.SelectedTargetSet.OrderBy == "name")
                    this.cbOrderBy.SelectedIndex = 1;
                else if (this.SelectedTargetSet.OrderBy == "total")
                    this.cbOrderBy.SelectedIndex = 2;
                this.cbOrderBy.SelectionChanged += cbOrderBy_SelectionChanged;

                this.cbOrderDirection.SelectionChanged -= cbOrderDirection_SelectionChanged;
                if (this.SelectedTargetSet.OrderDirection == "ASC")
                    this.cbOrderDirection.SelectedIndex = 0;
                else if (this.SelectedTargetSet.OrderDirection == "DESC")
                    this.cbOrderDirection.SelectedIndex = 1;
                this.cbOrderDirection.SelectionChanged += cbOrderDirection_SelectionChanged;

                // Loads the first page of targets in the set's stored order.
                this.TargetManagementItemShow();
            }
            else
            {
                this.mainWindow.btnTargetManagementEdit.Visibility = Visibility.Collapsed;
                this.mainWindow.groupTargetManagementTarget.Visibility = Visibility.Collapsed;
                this.mainWindow.groupTargetManagementShare.Visibility = Visibility.Collapsed;
                this.tab2.Visibility = Visibility.Collapsed;
                this.container_2.Visibility = Visibility.Collapsed;
                this.container_3.Visibility = Visibility.Collapsed;
            }
        }

        private void radGridViewTarget_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // The grid's new selection is read on the UI thread; the detail query then runs in the
            // background and replaces the field with the full record.
            this.mainWindow.busy.IsBusy = true;
            this.mainWindow.busy.IsIndeterminate = true;
            this.mainWindow.busy.BusyContent = "";

            this.SelectedTargetProfile = this.radGridViewTargets.SelectedItem as ObjectList;

            Task.Run(() =>
            {
                // The result replaces the field, so the UI code below branches on what the detail
                // query returned, not on the row that was clicked.
                this.SelectedTargetProfile = this.mainWindow.dbLocal.dbTargetManagementProfile.SelectDetails(this.SelectedTargetProfile);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (this.radGridViewTargets.CurrentCell != null)
                    {
                        this.radGridViewTargets.CurrentCell.CurrentBorderBrush = null;
                    }

                    if (this.SelectedTargetProfile != null)
                    {
                        this.mainWindow.btnTargetManagementItemEdit.Visibility = Visibility.Visible;
                        this.container_3.Visibility = Visibility.Visible;

                        // The face and file pagers are reset with their handlers detached, so
                        // setting the counts and page 0 starts no load; ShowFaces below loads the
                        // first page once. TotalFaces and TotalFiles are strings parsed as
                        // integers.
                        this.paggerFaces.PageIndexChanged -= paggerFaces_PageIndexChanged;
                        this.paggerFaces.ItemCount = int.Parse(this.SelectedTargetProfile.TotalFaces);
                        this.paggerFaces.PageIndex = 0;
                        this.paggerFaces.PageIndexChanged += paggerFaces_PageIndexChanged;

                        this.paggerFiles.PageIndexChanged -= paggerFiles_PageIndexChanged;
                        this.paggerFiles.ItemCount = int.Parse(this.SelectedTargetProfile.TotalFiles);
                        this.paggerFiles.PageIndex = 0;
                        this.paggerFiles.PageIndexChanged += paggerFiles_PageIndexChanged;

                        // Tab headers show the totals as text, for example "Faces (42)".
                        this.tabFaces.Header = "Faces (" + this.SelectedTargetProfile.TotalFaces + ")";
                        this.tabFiles.Header = "Files (" + this.SelectedTargetProfile.TotalFiles + ")";

                        this.ShowFaces();
                    }
                    else
                    {
                        this.mainWindow.btnTargetManagementItemEdit.Visibility = Visibility.Collapsed;
                        this.container_3.Visibility = Visibility.Collapsed;
                    }
                    this.mainWindow.busy.IsBusy = false;
                });
            });
        }


        private void Button_Click_Search(object sender, RoutedEventArgs e)
        {
            this.Search();
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a search; other keys just edit the text.
            if (e.Key != Key.Return)
                return;

            e.Handled = true;
            this.Search();
        }

        private void Button_Click_ByValueClear(object sender, RoutedEventArgs e)
        {
            // Clears only the attribute filters; the target filters stay as they are.
            this.txt_name.Text = "";
            this.txt_surname.Text = "";
            this.txt_description.Text = "";
            this.dpFileImportedFrom.SelectedDate = null;
            this.dpFileImportedTo.SelectedDate = null;

            this.Search();
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            this.txt_name.Text = "";
            this.txt_surname.Text = "";
            this.txt_description.Text = "";
            this.dpFileImportedFrom.SelectedDate = null;
            this.dpFileImportedTo.SelectedDate = null;

            // Index 0 of both target combos is the "-----" placeholder that Search treats as no
            // filter.
            this.cbTargetSet.SelectedIndex = 0;
            this.cbTarget.SelectedIndex = 0;

            // The match threshold goes back to 95 percent, the default that
            // Button_Click_ClearTarget also uses.
            this.nsThreshold.Value = 95;
            this.dataManagementSearch.IsTargetSearch = false;

            this.cbGender.SelectedIndex = 0;
            this.txtAgeFrom.Text = "";
            this.txtAgeTo.Text = "";
            this.Search();
        }

        private void Search()
        {
            // Every search is scoped to the selected set, so without one nothing happens and the
            // filter state is left as it was.
            if (this.SelectedTargetSet == null)
                return;

            //By Attributes
            if (
                (this.dpFileImportedFrom.SelectedDate != null ||
                this.dpFileImportedTo.SelectedDate != null || 
                this.txt_name.Text != "" ||
                this.txt_surname.Text != "" ||
                this.txt_description.Text != "")
            )
            {
                this.IsSearchAttribute = true;
                this.btnClearAttributes.Visibility = Visibility.Visible;
            }
            else
            {
                this.IsSearchAttribute = false;
                this.btnClearAttributes.Visibility = Visibility.Hidden;
            }

            //By Target
            if (this.cbTargetSet.SelectedIndex != 0 ||
                this.cbGender.SelectedIndex != 0 ||
                this.txtAgeFrom.Text != "" ||
                this.txtAgeTo.Text != "")
            {
                this.IsSearchTarget = true;
                this.btnClearTarget.Visibility = Visibility.Visible;
            }
            else
            {
                this.IsSearchTarget = false;
                this.btnClearTarget.Visibility = Visibility.Hidden;
            }

            this.dataManagementSearch.SearchName = this.txt_name.Text;
            this.dataManagementSearch.SearchSurname = this.txt_surname.Text;
            this.dataManagementSearch.SearchDescription = this.txt_description.Text;
            // Dates become whole seconds since the Unix epoch as strings; for example, a date two
            // days after the epoch gives "172800". An empty date gives an empty string.
            this.dataManagementSearch.SearchDateImportedFrom = (this.dpFileImportedFrom.SelectedDate != null) ? ((Int32)(this.dpFileImportedFrom.SelectedDate.Value - new DateTime(1970, 1, 1)).TotalSeconds).ToString() : "";
            this.dataManagementSearch.SearchDateImportedTo = (this.dpFileImportedTo.SelectedDate != null) ? ((Int32)(this.dpFileImportedTo.SelectedDate.Value - new DateTime(1970, 1, 1)).TotalSeconds).ToString() : "";

            // Each filled text filter is highlighted in yellow, and an empty one returns to its
            // default background.
            this.txt_name.Background = (this.txt_name.Text != "") ? (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800") : null;
            this.txt_surname.Background = (this.txt_surname.Text != "") ? (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800") : null;
            this.txt_description.Background = (this.txt_description.Text != "") ? (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800") : null;

            // While any filter is active, the set list tab and the main set actions are disabled,
            // so the set cannot be changed under a running filter.
            if (this.IsSearchAttribute || this.IsSearchTarget)
            {
                this.groupFilter.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
                this.btnClearAll.Visibility = Visibility.Visible;

                this.tab1.IsEnabled = false;
                this.mainWindow.groupTargetManagement.IsEnabled = false;
            }
            else
            {
                this.btnClearAll.Visibility = Visibility.Hidden;

                this.groupFilter.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#F1F1F1");
                this.tab1.IsEnabled = true;
                this.mainWindow.groupTargetManagement.IsEnabled = true;
            }

            // Only target filters go through face matching; an attribute-only search takes the
            // else branch and reloads directly.
            if (IsSearchTarget)
            {
                this.mainWindow.busy.IsBusy = true;
                // Determinate busy state, because the loop below reports progress per candidate
                // face.
                this.mainWindow.busy.IsIndeterminate = false;
                this.mainWindow.busy.BusyContent = "";

                this.dataManagementSearch.IsTargetSearch = true;
                this.dataManagementSearch.GuidUser = this.mainWindow.ObjectUser.Guid;

                // The gender filter is taken from the chosen item's Tag; placeholder and empty
                // ages are sent as empty strings.
                if (this.cbGender.SelectedIndex != 0)
                    this.dataManagementSearch.Gender = (this.cbGender.SelectedItem as ComboBoxItem).Tag.ToString();
                else
                    this.dataManagementSearch.Gender = "";

                if (this.txtAgeFrom.Text != "")
                    this.dataManagementSearch.AgeFrom = this.txtAgeFrom.Text;
                else
                    this.dataManagementSearch.AgeFrom = "";

                if (this.txtAgeTo.Text != "")
                    this.dataManagementSearch.AgeTo = this.txtAgeTo.Text;
                else
                    this.dataManagementSearch.AgeTo = "";

                this.dataManagementSearch.GuidTargetSet = this.SelectedTargetSet.GuidTargetSet;

                // The combo tags and the threshold are read here on the UI thread, because the
                // background task below cannot touch WPF controls. For example, a threshold of 95
                // gives 0.95.
                var guid_target_set = (this.cbTargetSet.SelectedItem as ComboBoxItem).Tag.ToString();
                var guid_target_profile = (this.cbTarget.SelectedItem as ComboBoxItem).Tag.ToString();
                var threshold = (float)(this.nsThreshold.Value / 100);

                // This local only records whether a set or a single target was chosen to compare
                // against. Gender or age filters alone leave it false.
                var IsTargetSearch = false;
                if (this.cbTargetSet.SelectedIndex != 0 || this.cbTarget.SelectedIndex != 0)
                    IsTargetSearch = true;

                Task.Run(() =>
                {
                    // Loads the face templates of the candidate targets that match the filters in
                    // the shared search object.
                    var listTargetItemTemplate = this.mainWindow.dbLocal.dbTargetManagementItemTemplate.SelectByParent(this.dataManagementSearch);
                    // The user's temporary target table is dropped and created again, so results
                    // from an earlier search never mix with this one.
                    this.mainWindow.dbLocal.dbUserTemp.DropTargetTemp(this.mainWindow.ObjectUser);
                    this.mainWindow.dbLocal.dbUserTemp.CreateTargetTemp(this.mainWindow.ObjectUser);
                    var listGuidTargetProfile = new Dictionary<string, string>();
                    if (IsTargetSearch)
                    {
                        List<ObjectTemplate> listTargetTemplate;
                        // A chosen target, whose Tag is not "0", narrows the reference faces to
                        // that target; otherwise all faces of the chosen set are used.
                        if (guid_target_profile != "0")
                        {
                            listTargetTemplate = this.mainWindow.dbLocal.dbTargetManagementItemTemplate.SelectTargetProfileTemplates(guid_target_profile);
                        }
                        else 
                        {
                            listTargetTemplate = this.mainWindow.dbLocal.dbTargetManagementItemTemplate.SelectTargetSetTemplates(guid_target_set);
                        }

                        int count = 0;
                        foreach (ObjectTargetTemplate tt1 in listTargetItemTemplate)
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // The progress value is computed before count is incremented. With
                                // 4 candidates the bar shows 0, 25, 50 and 75 while the text reads
                                // 1/4 to 4/4. Invoke waits for the UI, so count is not read while
                                // it changes.
                                this.mainWindow.busy.ProgressValue = 100*count/listTargetItemTemplate.Count;
                                this.mainWindow.busy.BusyContent = "Searched faces: " + (++count).ToString() + "/" + listTargetItemTemplate.Count.ToString();
                            });

                            // Each candidate face is compared with every reference face, so the
                            // work is the number of candidates times the number of references.
                            float score = 0;
                            byte[] ttp1 = tt1.Template;
                            foreach (ObjectTemplate tt2 in listTargetTemplate)
                            {
                                // Luxand's MatchFaces writes a similarity score into score; any
                                // single score at or above the threshold marks the candidate's
                                // target as a hit.
                                Luxand.FSDK.MatchFaces(ref ttp1, ref tt2.Template, ref score);
                                if (score >= threshold)
                                {
                                    // The dictionary works as a set of target guids, so a target
                                    // with several matching faces is stored once.
                                    if (!listGuidTargetProfile.ContainsKey(tt1.GuidTargetProfile))
                                        listGuidTargetProfile.Add(tt1.GuidTargetProfile, tt1.GuidTargetProfile);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without a set or target to compare against, every candidate from the
                        // attribute and demographic query counts as a result.
                        foreach (ObjectTargetTemplate tt1 in listTargetItemTemplate)
                        {
                            if (!listGuidTargetProfile.ContainsKey(tt1.GuidTargetProfile))
                                listGuidTargetProfile.Add(tt1.GuidTargetProfile, tt1.GuidTargetProfile);
                        }
                    }

                    foreach (KeyValuePair<string, string> kvp in listGuidTargetProfile)
                    {
                        // Each matched guid is written to the user's temporary table, and the
                        // following list queries read their results from there.
                        this.mainWindow.dbLocal.dbUserTemp.InsertTargetTemp(
                            this.mainWindow.ObjectUser,
                            new ObjectTargetTemplate { GuidTargetProfile = kvp.Key }
                        );
                    }

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Reloads the sets and targets on the UI thread once the temporary table
                        // is filled.
                        this.GetList();
                        this.mainWindow.busy.IsBusy = false;
                    });
                });
            } 
            else
            {
                // Clearing the flag and dropping the temporary table makes later queries use only
                // the attribute filters.
                this.dataManagementSearch.IsTargetSearch = false;
                this.mainWindow.dbLocal.dbUserTemp.DropTargetTemp(this.mainWindow.ObjectUser);

                this.GetList();
            }
        }

        private void lvTargetManagementItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.lvTargetManagementItem.SelectedItem == null)
                return;

            this.SelectedTargetItem = this.lvTargetManagementItem.SelectedItem as ObjectFrame;
            DM_Details s = new DM_Details(this.SelectedTargetItem, "TargetItem");
            // The details dialog is shown only if it finished loading its data. The item list is
            // refreshed only when the dialog says something changed.
            if (s.IsReady) s.ShowDialog();
            if (s.RefreshRequired)
            {
                this.TargetManagementItemShow();
            }
        }

        private void lvTargetManagementItem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.lvTargetManagementItem.SelectedItem == null)
                return;

            // Opening details on selection means each newly selected file opens its dialog at
            // once, the same as a double-click.
            this.SelectedTargetItem = this.lvTargetManagementItem.SelectedItem as ObjectFrame;
            DM_Details s = new DM_Details(this.SelectedTargetItem, "TargetItem");
            if (s.IsReady) s.ShowDialog();
            if (s.RefreshRequired)
            {
                this.TargetManagementItemShow();
            }
        }

        private void lvTargetManagementTemplate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.lvTargetManagementTemplate.SelectedItem == null)
                return;

            this.SelectedTargetTemplate = this.lvTargetManagementTemplate.SelectedItem as ObjectFrame;
            // The details dialog for the chosen face is modal, so the list is not touched until it
            // closes.
            TMI_Details t = new TMI_Details(this.SelectedTargetTemplate);
            t.ShowDialog();
            // The face is unselected so that clicking it again reopens the details.
            this.lvTargetManagementTemplate.SelectedItem = null;
            if (t.RefreshRequired)
            {
                this.TargetManagementItemShow();
            }
        }

        public void TargetManagementItemShow()
        {
            this.mainWindow.busy.IsBusy = true;
            this.mainWindow.busy.IsIndeterminate = true;
            this.mainWindow.busy.BusyContent = "";
            // The page index is read on the UI thread before the background query starts.
            int page = this.pagger.PageIndex;

            Task.Run(() =>
            {
                // The set's stored order and the captured page are written into the shared search
                // object, which also still holds the active filters.
                this.dataManagementSearch.OrderBy = this.SelectedTargetSet.OrderBy;
                this.dataManagementSearch.OrderDirection = this.SelectedTargetSet.OrderDirection;
                this.dataManagementSearch.Page = page;
                
                this.ListTargetProfile = this.mainWindow.dbLocal.dbTargetManagementProfile.SelectList(this.SelectedTargetSet, this.dataManagementSearch);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Both labels show the number of rows returned for this page, formatted with
                    // thousands separators, for example "1,250".
                    this.lblTargetSetEntries.Content = "Targets (" + this.ListTargetProfile.Count.ToString("N0") + ")";
                    this.lblFilterResults.Text = this.ListTargetProfile.Count.ToString("N0");
                    // Replacing the items makes the targets grid drop its selection and run its
                    // selection handler, so the target is kept here and restored after.
                    ObjectList selectedTargetProfile = this.SelectedTargetProfile;
                    this.radGridViewTargets.ItemsSource = this.ListTargetProfile;
                    this.SelectedTargetProfile = selectedTargetProfile;
                    if (this.SelectedTargetProfile != null)
                    {
                        // A target no longer listed (deleted, merged or filtered out) is dropped.
                        ObjectList keptTargetProfile = this.SelectedTargetProfile;
                        this.SelectedTargetProfile = null;
                        for (int i1 = 0; i1 < this.ListTargetProfile.Count; i1++)
                        {
                            if (this.ListTargetProfile[i1].GuidTargetProfile == keptTargetProfile.GuidTargetProfile)
                            {
                                this.SelectedTargetProfile = this.ListTargetProfile[i1];
                                this.radGridViewTargets.SelectedItem = this.ListTargetProfile[i1];
                                break;
                            }
                        }
                        if (this.SelectedTargetProfile == null) this.mainWindow.btnTargetManagementItemEdit.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        this.radGridViewTargets.SelectedItem = null;
                        this.mainWindow.btnTargetManagementItemEdit.Visibility = Visibility.Collapsed;
                    }
                    this.mainWindow.busy.IsBusy = false;
                });

            });
        }

        private void ShowFaces()
        {
            // Clears the main window's stop flag before loading, with the busy indicator showing
            // "Processing...".
            this.mainWindow.StopProcess = false;
            this.mainWindow.busy.IsIndeterminate = true;
            this.mainWindow.busy.IsBusy = true;
            this.mainWindow.busy.BusyContent = "Processing...";

            // A separate search object is used, so paging faces does not change the shared
            // filters; each page holds at most 30 templates.
            DataManagementSearch searchObject = new DataManagementSearch();
            searchObject.Page = this.paggerFaces.PageIndex;
            searchObject.Limit = "30";
            // Switches the right panel to the faces tab so the loaded page is the one on screen.
            this.tabRight.SelectedIndex = 0;

            Task.Run(() =>
            {
                this.ListTargetProfileTemplate = this.mainWindow.dbLocal.dbTargetManagementItemTemplate.Select(this.SelectedTargetProfile, searchObject);
                Dispatcher.Invoke(() =>
                {
                    this.lvTargetManagementTemplate.ItemsSource = this.ListTargetProfileTemplate;
                    this.mainWindow.busy.IsBusy = false;
                });
            });
        }

        private void ShowFiles()
        {
            this.mainWindow.StopProcess = false;
            this.mainWindow.busy.IsIndeterminate = true;
            this.mainWindow.busy.IsBusy = true;
            this.mainWindow.busy.BusyContent = "Processing...";

            DataManagementSearch searchObject = new DataManagementSearch();
            // The file query is given the selected target's guid as the only entry in its data-set
            // list, so it returns that target's files only.
            searchObject.ListGuidDataSet = new List<string>();
            searchObject.ListGuidDataSet.Add(this.SelectedTargetProfile.GuidTargetProfile);
            searchObject.Page = this.paggerFiles.PageIndex;
            searchObject.Limit = "30";

            Task.Run(() =>
            {
                this.ListTargetProfileItem = this.mainWindow.dbLocal.dbTargetManagementItem.Select(searchObject);
                Dispatcher.Invoke(() =>
                {
                    this.lvTargetManagementItem.ItemsSource = this.ListTargetProfileItem;
                    this.mainWindow.busy.IsBusy = false;
                });
            });
        }

        private void radGridViewTargetSets_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (this.radGridViewTargetSets.CurrentCell != null)
            {
                this.radGridViewTargetSets.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void radGridViewTargets_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (this.radGridViewTargets.CurrentCell != null)
            {
                this.radGridViewTargets.CurrentCell.CurrentBorderBrush = null;
            }
        }


        public void ExportCopy()
        {
            // An empty set shows a message with its file count of 0 and opens no export dialog.
            if (this.SelectedTargetSet.Total == 0)
            {
                MessageBox.Show("Selected target set has " + this.SelectedTargetSet.Total + " files.", "Error");
            }
            else
            {
                // The shared search object carries the set's total and guid into the export
                // dialog, along with the current filters.
                this.dataManagementSearch.Total = this.SelectedTargetSet.Total;
                this.dataManagementSearch.GuidTargetSet = this.SelectedTargetSet.GuidTargetSet;
                TM_ExportCopy f = new TM_ExportCopy(this.dataManagementSearch);
                if (f.ShowDialog() == false)
                {
                    // Only the copy export reloads the set list after its dialog closes.
                    this.GetList();
                }
            }
        }

        public void ExportZip()
        {
            if (this.SelectedTargetSet.Total == 0)
            {
                MessageBox.Show("Selected target set has " + this.SelectedTargetSet.Total + " files.", "Error");
            }
            else
            {
                this.dataManagementSearch.Total = this.SelectedTargetSet.Total;
                this.dataManagementSearch.GuidTargetSet = this.SelectedTargetSet.GuidTargetSet;
                this.dataManagementSearch.GuidTargetSetName = this.SelectedTargetSet.Name;
                // The zip and folder exports also get the set's name from the shared search
                // object.
                TM_ExportZip f = new TM_ExportZip(this.dataManagementSearch);
                f.ShowDialog();
            }
        }

        public void ExportFolder()
        {
            if (this.SelectedTargetSet.Total == 0)
            {
                MessageBox.Show("Selected target set has " + this.SelectedTargetSet.Total + " files.", "Error");
            }
            else
            {
                this.dataManagementSearch.Total = this.SelectedTargetSet.Total;
                this.dataManagementSearch.GuidTargetSet = this.SelectedTargetSet.GuidTargetSet;
                this.dataManagementSearch.GuidTargetSetName = this.SelectedTargetSet.Name;
                TM_ExportFolder f = new TM_ExportFolder(this.dataManagementSearch);
                f.ShowDialog();
            }
        }

        private void tabMain_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            // Returning to the filter tab with a set selected rebuilds both target combos from
            // current data, which resets them to their placeholders.
            if (this.tabMain.SelectedIndex == 0 && this.SelectedTargetSet != null)
            {
                this.PopulateSearchTarget();
            }
        }

        private void tabRight_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            // Opening the files tab always starts at its first page; the pager is reset silently
            // so that ShowFiles below runs only once.
            if (this.tabRight.SelectedIndex == 1)
            {
                paggerFiles.PageIndexChanged -= paggerFiles_PageIndexChanged;
                paggerFiles.PageIndex = 0;
                paggerFiles.PageIndexChanged += paggerFiles_PageIndexChanged;
                this.ShowFiles();
            }
        }

        #region Filter target
        private void Button_Click_ReloadTarget(object sender, RoutedEventArgs e)
        {
            // Rebuilds the combos on request, picking up sets and totals changed since the last
            // rebuild.
            this.PopulateSearchTarget();
        }

        private void Button_Click_SearchTarget(object sender, RoutedEventArgs e)
        {
            Search();
        }

        private void Button_Click_ClearTarget(object sender, RoutedEventArgs e)
        {
            // Resets only the target filters to their defaults and searches again; the attribute
            // filters are kept.
            this.cbTargetSet.SelectedIndex = 0;
            this.cbTarget.SelectedIndex = 0;

            this.nsThreshold.Value = 95;
            this.dataManagementSearch.IsTargetSearch = false;

            this.cbGender.SelectedIndex = 0;
            this.txtAgeFrom.Text = "";
            this.txtAgeTo.Text = "";
            Search();
        }


        private void PopulateSearchTarget()
        {
            // The set combo's handler is detached while it is cleared and refilled. Otherwise each
            // change would rebuild the target combo, querying for the placeholder.
            this.cbTargetSet.SelectionChanged -= cbTargetSet_SelectionChanged;
            this.cbTargetSet.Items.Clear();
            this.cbTarget.Items.Clear();

            // Each combo starts with a "-----" item tagged "0"; Search reads index 0 as no filter
            // and tag "0" as no single target.
            ComboBoxItem comboBoxItem = new ComboBoxItem();
            comboBoxItem.Tag = "0";
            comboBoxItem.Content = "-----";
            comboBoxItem.IsSelected = true;
            this.cbTarget.Items.Add(comboBoxItem);

            comboBoxItem = new ComboBoxItem();
            comboBoxItem.Tag = "0";
            comboBoxItem.Content = "-----";
            comboBoxItem.IsSelected = true;
            this.cbTargetSet.Items.Add(comboBoxItem);
            // An empty search object is used, so the combo lists every set regardless of the
            // page's active filters, each shown as "Name (Total)".
            var targetSets = this.mainWindow.dbLocal.dbTargetManagement.Select(new DataManagementSearch());
            foreach (var ts in targetSets)
            {
                comboBoxItem = new ComboBoxItem();
                comboBoxItem.Tag = ts.GuidTargetSet;
                comboBoxItem.Content = ts.Name + " (" + ts.Total + ")";
                this.cbTargetSet.Items.Add(comboBoxItem);
            }
            this.cbTargetSet.SelectionChanged += cbTargetSet_SelectionChanged;
        }

        private void cbTargetSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The target combo is always rebuilt with its placeholder first, then the targets of
            // the chosen set shown as "Name Surname".
            var selectedItem = this.cbTargetSet.SelectedItem as ComboBoxItem;
            this.cbTarget.Items.Clear();

            ComboBoxItem comboBoxItem = new ComboBoxItem();
            comboBoxItem.Tag = "0";
            comboBoxItem.Content = "-----";
            comboBoxItem.IsSelected = true;
            this.cbTarget.Items.Add(comboBoxItem);

            ObjectList objectTargetProfile = new ObjectList();
            // For the placeholder the query is made with set guid "0".
            objectTargetProfile.GuidTargetSet = selectedItem.Tag.ToString();
            var tl = this.mainWindow.dbLocal.dbTargetManagementProfile.SelectSimple(objectTargetProfile);
            foreach (ObjectList t in tl)
            {
                comboBoxItem = new ComboBoxItem();
                comboBoxItem.Tag = t.GuidTargetProfile;
                comboBoxItem.Content = t.Name + " " + t.Surname;
                this.cbTarget.Items.Add(comboBoxItem);
            }
        }

        private void Button_Click_StartSimilarity(object sender, RoutedEventArgs e)
        {
            // The whole-number percent from the numeric box is the least similarity; TM_Similarity
            // takes the distance from 100 it allows, so 95 is passed as 5.
            TM_Similarity s = new TM_Similarity(this.SelectedTargetSet, 100 - int.Parse(this.nsThresholdSimilarity.Value.ToString()));
            s.ShowDialog();
            // Merges in the dialog remove targets, so the list is reloaded.
            this.GetList();
        }

        #endregion

        private void cbOrderBy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both order fields are saved together, reading the other combo's current item, so
            // both combos need a selected item here.
            ObjectTargetSet objectTargetSet = new ObjectTargetSet();
            objectTargetSet.GuidTargetSet = this.SelectedTargetSet.GuidTargetSet;
            objectTargetSet.OrderBy = (this.cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString();
            objectTargetSet.OrderDirection = (this.cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString();
            this.mainWindow.dbLocal.dbTargetManagement.UpdateSetup(objectTargetSet);

            // The in-memory set is updated too, because TargetManagementItemShow takes its order
            // from SelectedTargetSet and not from the combos.
            this.SelectedTargetSet.OrderBy = (this.cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString();

            // The pager goes back to page 0 without its handler, so the single load below is the
            // only one started.
            this.pagger.PageIndexChanged -= pagger_PageIndexChanged;
            this.pagger.PageIndex = 0;
            this.pagger.PageIndexChanged += pagger_PageIndexChanged;

            this.TargetManagementItemShow();
        }

        private void cbOrderDirection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ObjectTargetSet objectTargetSet = new ObjectTargetSet();
            objectTargetSet.GuidTargetSet = this.SelectedTargetSet.GuidTargetSet;
            objectTargetSet.OrderBy = (this.cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString();
            objectTargetSet.OrderDirection = (this.cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString();
            this.mainWindow.dbLocal.dbTargetManagement.UpdateSetup(objectTargetSet);

            // Same as the order-by handler, but for the direction; both write the set's full order
            // setup.
            this.SelectedTargetSet.OrderDirection = (this.cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString();

            this.pagger.PageIndexChanged -= pagger_PageIndexChanged;
            this.pagger.PageIndex = 0;
            this.pagger.PageIndexChanged += pagger_PageIndexChanged;

            this.TargetManagementItemShow();
        }

        private void pagger_PageIndexChanged(object sender, Telerik.Windows.Controls.PageIndexChangedEventArgs e)
        {
            // Loads the newly chosen page of targets with the set's stored order.
            this.TargetManagementItemShow();
        }

        private void paggerFaces_PageIndexChanged(object sender, Telerik.Windows.Controls.PageIndexChangedEventArgs e)
        {
            // A face page change brings the faces tab back to the front before its page is loaded.
            this.tabRight.SelectedIndex = 0;
            this.ShowFaces();
        }

        private void paggerFiles_PageIndexChanged(object sender, Telerik.Windows.Controls.PageIndexChangedEventArgs e)
        {
            // Loads the chosen page of files for the selected target.
            this.ShowFiles();
        }
    }
}
