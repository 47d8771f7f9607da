/*
 * Edits one project set: the constructor blurs the main window and fills the name, description,
 * creator, status and ordering controls from the passed set. Save builds a new set object from
 * those controls and passes it to the local database's project management Update. Delete first
 * asks the user to confirm. IsSaved tells the caller whether an update or delete succeeded.
 * Window_Closing removes the blur that the constructor put on the main window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex {
    /// <summary>
    /// Interaction logic for PM_Edit.xaml
    /// </summary>
    public partial class PM_Edit : Window {
        private MainWindow mainWindow;
        public ObjectProjectSet SelectedProjectSet;
        /// <summary>
        /// Becomes true only after a successful update or delete; closing with Back, Esc or after
        /// an error leaves it false.
        /// </summary>
        public bool IsSaved = false;

        public PM_Edit(ObjectProjectSet _SelectedProjectSet) {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Stays until Window_Closing clears it, so the main window is blurred for the whole
            // time this window is open.
            mainWindow.Effect = new BlurEffect();

            SelectedProjectSet = _SelectedProjectSet;

            InitializeComponent();

            // set values
            txt_name.Text = SelectedProjectSet.Name;
            txt_description.Text = SelectedProjectSet.Description;
            lbl_dateCreated.Content = SelectedProjectSet.DateCreatedLabel;
            lbl_userCreated.Content = SelectedProjectSet.UserCreatedUsername;

            // Only the user who created the set sees Delete; Hidden rather than Collapsed keeps
            // the button's space in the layout.
            if (SelectedProjectSet.UserCreatedGuid != mainWindow.ObjectUser.Guid)
                btnDelete.Visibility = Visibility.Hidden;

            // dictionary projectStatus
            ComboBoxItem cbi;
            // Each status key becomes the item's Name, and Save reads the status back from that
            // Name, so keys must be valid WPF element names or setting Name throws.
            foreach (KeyValuePair<string, string> element in mainWindow.dictionaryProjectStatus) {
                cbi = new ComboBoxItem();
                cbi.Name = element.Key;
                cbi.Content = element.Value;
                if (SelectedProjectSet.Status == element.Key)
                    cbi.IsSelected = true;

                cbStatus.Items.Add(cbi);
            }

            // An unknown OrderBy leaves nothing selected, and Save then keeps the stored
            // value.
            if (SelectedProjectSet.OrderBy == "file_date_created")
                cbOrderBy.SelectedIndex = 0;
            else if (SelectedProjectSet.OrderBy == "file_date_imported")
                cbOrderBy.SelectedIndex = 1;
            else if (SelectedProjectSet.OrderBy == "file_name")
                cbOrderBy.SelectedIndex = 2;

            // Any value other than "ASC", including null, selects the second item, so one
            // direction is always selected.
            if (SelectedProjectSet.OrderDirection == "ASC")
                cbOrderDirection.SelectedIndex = 0;
            else
                cbOrderDirection.SelectedIndex = 1;

            // focus
            txt_name.Focus();

            // Uses the preview event on the window so Esc closes it whichever child control has
            // focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e) {
            Save();
        }

        private void Save() {
            // Only an exactly empty name is rejected; a name of spaces passes on to Update.
            if (txt_name.Text == "") {
                MessageBox.Show("Please provide project name.", "Error");
 
            } else {
                DbProjectManagement dbPM = mainWindow.dbLocal.dbProjectManagement;

                ObjectProjectSet obj = new ObjectProjectSet();
                obj.GuidProjectSet = SelectedProjectSet.GuidProjectSet;
                obj.Name = txt_name.Text;
                obj.Description = txt_description.Text;
                // With no status item selected, the stored status is kept unchanged.
                obj.Status = cbStatus.SelectedItem != null ? (cbStatus.SelectedItem as ComboBoxItem).Name : SelectedProjectSet.Status;
                obj.OrderBy = cbOrderBy.SelectedItem != null ? (cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString() : SelectedProjectSet.OrderBy;
                // No null check here: the constructor always selects an index in this box, so
                // SelectedItem is set.
                obj.OrderDirection = (cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString();

                // "OK" means saved, "UNIQUE" means the name is taken, and any other text is shown
                // to the user as the error.
                string msg = dbPM.Update(obj);
                if (msg == "OK") {
                    IsSaved = true;
                    // The open project's name and order are read from the main window's copy.
                    if (mainWindow.SelectedProject != null && obj.GuidProjectSet == mainWindow.SelectedProject.GuidProjectSet)
                        mainWindow.LoadProject();

                    Close();

                } else if (msg == "UNIQUE") {
                    MessageBox.Show("Project with this name already exists.", "Error");

                } else {
                    MessageBox.Show(msg, "Error");

                }
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e) {
            MessageBoxResult dialog = MessageBox.Show("Are you sure you want to delete project \"" + SelectedProjectSet.Name + "\"?", "Delete confirmation", MessageBoxButton.YesNo);
            if (dialog == MessageBoxResult.Yes) {
                if (mainWindow.dbLocal.dbProjectManagement.Delete(SelectedProjectSet)) {
                    // Re-load project if its the selected one
                    try {
                        // When no project is open, SelectedProject is null and this throws; the
                        // empty catch turns that into "nothing to reload".
                        if (SelectedProjectSet.GuidProjectSet == mainWindow.SelectedProject.GuidProjectSet)
                            mainWindow.LoadProject();

                    } catch (Exception) { }

                    // After a delete, a caller reading SelectedProjectSet gets null instead of the
                    // removed set.
                    SelectedProjectSet = null;

                    IsSaved = true;

                    Close();
                } else {
                    MessageBox.Show("Project could not be deleted.", "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e) {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                Close();
            }
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e) {
            // Enter in the name box runs the same Save as the ribbon button, including its
            // empty-name check.
            if (e.Key == Key.Return) {
                Save();
            }
        }

        private void txt_name_Loaded(object sender, RoutedEventArgs e) {
            // Sets keyboard focus again once the box is loaded, in addition to the constructor's
            // Focus call.
            Keyboard.Focus((TextBox)sender);
        }
    }
}
