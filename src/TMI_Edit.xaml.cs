/*
 * Edits one stored target. The constructor loads the profile for the passed list item and fills
 * the type and priority combos from the main window's dictionaries. It then shows the profile, its
 * alert row, its details grid and its faces list. Save writes the profile with Update and then the
 * alert row, while Delete removes the whole target; each sets its own public flag before closing.
 * Detail and face dialogs open modally, after which this window puts the main window's blur back
 * and reloads the affected list. Faces waiting in the main window's shared buffer can be attached
 * to this target, which empties that buffer.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for TMI_Edit.xaml: a target's fields and alert settings, its details
    /// and its faces.
    /// </summary>
    public partial class TMI_Edit : Window
    {
        private MainWindow mainWindow;
        /// <summary>
        /// Callers may pass only GuidTargetProfile; GuidTargetSet is filled in from the stored
        /// target, because TMI_DetailsNew stores both with a new detail.
        /// </summary>
        private ObjectList selectedItem;
        /// <summary>
        /// Stays null when Select finds no stored target; the constructor then skips all loading
        /// and Window_Loaded reports the error and closes.
        /// </summary>
        private ObjectTargetProfile selectedProfile;
        /// <summary>
        /// Set by a successful Save, by a deleted face and by a buffer import, so it means the
        /// target's data or faces changed, not only that Save ran.
        /// </summary>
        public bool IsSaved = false;
        public bool IsDeleted = false;

        public TMI_Edit(ObjectList _selectedItem)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            selectedItem = _selectedItem;

            InitializeComponent();

            // The combos are filled before ShowProfile, because SelectTag can only pick items that
            // already exist.
            FillCombo(cbType, mainWindow.dictionaryTargetType);
            FillCombo(cbPriority, mainWindow.dictionaryPriority);

            selectedProfile = mainWindow.dbLocal.dbTargetManagementProfile.Select(selectedItem);
            if (selectedProfile != null)
            {
                // Copied before ShowDetails and ShowFaces run, so their queries with selectedItem
                // see the stored set.
                selectedItem.GuidTargetSet = selectedProfile.GuidTargetSet;
                ShowProfile();
                ShowDetails();
                ShowFaces();
            }

            // Faces handed on by "Import to buffer" (DF_Target, VA_Recognized, VA_Unknown) wait
            // in mainWindow.bufferObjectFrame until a target takes them.
            groupBuffer.Visibility = mainWindow.bufferObjectFrame == null ? Visibility.Collapsed : Visibility.Visible;

            // PreviewKeyDown tunnels from the window down to its children, so Escape closes the
            // window even while a child control has focus.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// A window cannot close from its constructor, so an unknown target is reported once the
        /// window is shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (selectedProfile == null)
            {
                MessageBox.Show("Target not found.", "Error");
                Close();
                return;
            }
            Keyboard.Focus(txt_name);
        }

        /// <summary>
        /// Adds one item per dictionary entry with the key in Tag, which SelectTag matches and Save
        /// reads back; nothing is preselected here.
        /// </summary>
        private void FillCombo(ComboBox _comboBox, Dictionary<string, string> _dictionary)
        {
            foreach (KeyValuePair<string, string> element in _dictionary)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Tag = element.Key;
                cbi.Content = element.Value;
                _comboBox.Items.Add(cbi);
            }
        }

        /// <summary>
        /// Selects the item whose Tag equals the stored value; with several matches the last one
        /// wins. When nothing matches and nothing was selected before, the first item is taken. For
        /// example, a stored priority missing from the dictionary shows the first priority, and
        /// Save would write that one back. A combo that already had a selection, such as one set in
        /// XAML, keeps it.
        /// </summary>
        private void SelectTag(ComboBox _comboBox, string _tag)
        {
            foreach (ComboBoxItem item in _comboBox.Items)
            {
                if (item.Tag.ToString() == _tag)
                    _comboBox.SelectedItem = item;
            }
            if (_comboBox.SelectedIndex == -1 && _comboBox.Items.Count > 0)
                _comboBox.SelectedIndex = 0;
        }

        private void ShowProfile()
        {
            Title = "Edit target: " + selectedProfile.Name + " " + selectedProfile.Surname;
            txt_name.Text = selectedProfile.Name;
            txt_surname.Text = selectedProfile.Surname;
            // Save stores an empty age as "-1", so that value is shown here as an empty box again;
            // "42" stays "42".
            txt_age.Text = selectedProfile.Age == "-1" ? "" : selectedProfile.Age;
            txt_birthDate.Text = selectedProfile.BirthDate;
            txt_birthCity.Text = selectedProfile.BirthCity;
            txt_birthCountry.Text = selectedProfile.BirthCountry;
            txt_secondaryId.Text = selectedProfile.FileSecondaryId;
            txt_description.Text = selectedProfile.Description;
            lbl_userCreated.Content = selectedProfile.UserCreatedUsername;

            // DateCreated holds seconds since 1970-01-01.
            double seconds;
            // When parsing fails, the label keeps its XAML content. Example: 86400 seconds gives 2
            // January 1970, 00:00:00, with no time zone conversion.
            if (double.TryParse(selectedProfile.DateCreated, out seconds))
            {
                DateTime dateTime = new DateTime(1970, 1, 1).AddSeconds(seconds);
                lbl_dateCreated.Content = dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString();
            }

            SelectTag(cbType, selectedProfile.Type);
            SelectTag(cbPriority, selectedProfile.Priority);
            SelectTag(cbGender, selectedProfile.Gender);

            // A target without alert settings keeps the defaults of the XAML.
            ObjectTargetProfileAlert alert = mainWindow.dbLocal.dbTargetManagementProfileAlert.GetRow(selectedProfile);
            if (alert != null)
            {
                chbApplication.IsChecked = alert.AlertApplication == "1";
                chbEmail.IsChecked = alert.AlertEmail == "1";
                chbSms.IsChecked = alert.AlertSms == "1";
                txt_recipientsEmail.Text = alert.EmailRecipients;
                txt_recipientsSms.Text = alert.SmsRecipients;
                double retention;
                // A retention that does not parse as a number leaves the control at its XAML
                // value.
                if (double.TryParse(alert.AlertRetention, out retention))
                    numRetention.Value = retention;
            }
        }

        private void ShowDetails()
        {
            // Reloads from the store on every call, so it also serves as the refresh after the
            // detail dialogs; the tab header shows the count, e.g. "Details (3)".
            List<ObjectTargetProfileDetail> listDetails = mainWindow.dbLocal.dbTargetManagementProfileDetails.Select(selectedItem);
            radGridViewDetails.ItemsSource = listDetails;
            tabDetails.Header = "Details (" + listDetails.Count + ")";
        }

        private void ShowFaces()
        {
            // Like ShowDetails, this reloads from the store on every call, refreshing the list and
            // the "Faces (n)" header after a face is deleted or the buffer is imported.
            System.Collections.ObjectModel.ObservableCollection<ObjectFrame> listFaces = mainWindow.dbLocal.dbTargetManagementItemTemplate.Select(selectedItem, new DataManagementSearch { Limit = "-1" });
            lvFaces.ItemsSource = listFaces;
            tabFaces.Header = "Faces (" + listFaces.Count + ")";
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Save()
        {
            int age;
            // Checks run in order: a name is required first, then any given age must parse as an
            // int. For example, "abc" is refused, while an empty box is allowed and saved as "-1".
            if (txt_name.Text == "")
            {
                MessageBox.Show("Please provide target name.", "Error");
                return;
            }
            else if (txt_age.Text != "" && !int.TryParse(txt_age.Text, out age))
            {
                MessageBox.Show("Age must be a whole number.", "Error");
                return;
            }

            // Set, owner, creation date and processing state are carried over unchanged.
            string result = mainWindow.dbLocal.dbTargetManagementProfile.Update(new ObjectTargetProfile()
            {
                GuidTargetProfile = selectedProfile.GuidTargetProfile,
                GuidTargetSet = selectedProfile.GuidTargetSet,
                FileSecondaryId = txt_secondaryId.Text,
                Name = txt_name.Text,
                Surname = txt_surname.Text,
                Gender = (cbGender.SelectedItem as ComboBoxItem).Tag.ToString(),
                Age = txt_age.Text == "" ? "-1" : txt_age.Text,
                Description = txt_description.Text,
                Type = (cbType.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? selectedProfile.Type,
                Priority = (cbPriority.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? selectedProfile.Priority,
                BirthDate = txt_birthDate.Text,
                BirthCity = txt_birthCity.Text,
                BirthCountry = txt_birthCountry.Text,
                IsProcessed = selectedProfile.IsProcessed,
                UserCreatedGuid = selectedProfile.UserCreatedGuid,
                UserCreatedUsername = selectedProfile.UserCreatedUsername,
                DateCreated = selectedProfile.DateCreated
            });

            // Any result other than "OK" is shown as the message text. The window stays open with
            // the edits, and the alert row is not written.
            if (result != "OK")
            {
                MessageBox.Show(result, "Error");
                return;
            }

            // Insert replaces the target's alert row, or creates it when there was none.
            mainWindow.dbLocal.dbTargetManagementProfileAlert.Insert(new ObjectTargetProfileAlert()
            {
                GuidTargetProfile = selectedProfile.GuidTargetProfile,
                GuidTargetSet = selectedProfile.GuidTargetSet,
                AlertApplication = chbApplication.IsChecked == true ? "1" : "0",
                AlertEmail = chbEmail.IsChecked == true ? "1" : "0",
                AlertSms = chbSms.IsChecked == true ? "1" : "0",
                EmailRecipients = txt_recipientsEmail.Text,
                SmsRecipients = txt_recipientsSms.Text,
                AlertRetention = (numRetention.Value ?? 0).ToString()
            });

            IsSaved = true;
            Close();
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete target \"" + selectedProfile.Name + " " + selectedProfile.Surname + "\" with all its faces and files?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                // IsDeleted is set only when the store reports success; on failure the window
                // stays open.
                if (mainWindow.dbLocal.dbTargetManagementProfile.Delete(selectedProfile))
                {
                    IsDeleted = true;
                    Close();
                }
                else
                {
                    MessageBox.Show("Target could not be deleted.", "Error");
                }
            }
        }

        private void RadRibbonButton_Click_DetailNew(object sender, RoutedEventArgs e)
        {
            // By now selectedItem carries both GuidTargetProfile and GuidTargetSet, set in the
            // constructor.
            TMI_DetailsNew window = new TMI_DetailsNew();
            window.selectedItem = selectedItem;
            window.ShowDialog();
            // The detail dialogs clear the main window's blur when they close, while this one
            // stays open.
            mainWindow.Effect = new BlurEffect();
            // The grid is reloaded whether or not the dialog saved anything.
            ShowDetails();
        }

        private void RadRibbonButton_Click_DetailEdit(object sender, RoutedEventArgs e)
        {
            EditDetail();
        }

        private void radGridViewDetails_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditDetail();
        }

        private void EditDetail()
        {
            // Shared by the ribbon button and the grid double-click; with no row selected, only a
            // hint is shown.
            ObjectTargetProfileDetail detail = radGridViewDetails.SelectedItem as ObjectTargetProfileDetail;
            if (detail == null)
            {
                MessageBox.Show("Please select a detail.", "Info");
                return;
            }

            TMI_DetailsEdit window = new TMI_DetailsEdit(detail);
            window.ShowDialog();
            mainWindow.Effect = new BlurEffect();
            ShowDetails();
        }

        private void lvFaces_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ObjectFrame face = lvFaces.SelectedItem as ObjectFrame;
            // Double-clicking empty space in the list leaves no selection, so nothing opens.
            if (face == null)
                return;

            TMI_Details window = new TMI_Details(face);
            window.ShowDialog();
            mainWindow.Effect = new BlurEffect();
            // A deleted face changes the target's face count, so the caller reloads too.
            if (window.RefreshRequired)
            {
                IsSaved = true;
                ShowFaces();
            }
        }

        /// <summary>
        /// Stores the buffered faces as this target's faces, each under a new template id, and
        /// empties the buffer.
        /// </summary>
        private void RadRibbonButton_Click_ImportBuffer(object sender, RoutedEventArgs e)
        {
            // Working on a clone leaves the buffer untouched if the insert fails, so the import
            // can be tried again.
            ObjectFrame buffer = mainWindow.bufferObjectFrame.Clone();
            buffer.GuidTargetProfile = selectedItem.GuidTargetProfile;
            buffer.GuidTargetSet = selectedItem.GuidTargetSet;
            buffer.UserCreatedGuid = mainWindow.ObjectUser.Guid;
            buffer.UserCreatedUsername = mainWindow.ObjectUser.Username;
            // The face list is rebuilt from clones of the buffer's faces, each with
            // RecognizedGuidTargetTemplate cleared, so the stored faces carry no recognized
            // template id.
            buffer.ListFaces = new List<ObjectFace>();
            foreach (ObjectFace face in mainWindow.bufferObjectFrame.ListFaces)
            {
                ObjectFace newFace = face.Clone();
                newFace.RecognizedGuidTargetTemplate = null;
                buffer.ListFaces.Add(newFace);
            }

            if (!mainWindow.dbLocal.dbTargetManagementItemTemplate.Insert(buffer))
            {
                MessageBox.Show("Faces cannot be imported.", "Error");
                return;
            }

            // The shared buffer is cleared only after a successful insert. The buffer group is
            // hidden so the same faces are not offered for import again in this window.
            mainWindow.bufferObjectFrame = null;
            mainWindow.BufferRequestedFromWindow = "";
            groupBuffer.Visibility = Visibility.Collapsed;
            IsSaved = true;
            ShowFaces();
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close path, including the Close in Window_Loaded, so the blur set in
            // the constructor is removed.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Return in the name box saves with the same checks as the ribbon button.
                Save();
            }
        }
    }
}
