/*
 * Creates a new target in the target set passed to the constructor. Save checks the name and age,
 * then inserts the profile under a fresh GUID with the current user as creator and the current
 * time in seconds since 1970. It then inserts the target's alert row from the checkboxes and
 * recipient fields. IsSaved and SavedGuid are left for the opener, and the blur put on the main
 * window in the constructor is removed when the window closes.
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
    /// Interaction logic for TMI_New.xaml
    /// </summary>
    public partial class TMI_New : Window
    {
        private MainWindow mainWindow;
        private ObjectTargetSet selectedTargetSet;
        /// <summary>
        /// TM_List reads IsSaved after ShowDialog and preselects the new target by SavedGuid.
        /// </summary>
        public bool IsSaved = false;
        public string SavedGuid = "";

        public TMI_New(ObjectTargetSet _selectedTargetSet)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            selectedTargetSet = _selectedTargetSet;

            InitializeComponent();

            lbl_targetSet.Content = "Target set: " + selectedTargetSet.Name;

            // "t0" and "p0" mean the target takes the type and priority of its set, so they are
            // preselected when the dictionaries hold them.
            FillCombo(cbType, mainWindow.dictionaryTargetType, "t0");
            FillCombo(cbPriority, mainWindow.dictionaryPriority, "p0");

            txt_name.Focus();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// One item per dictionary entry, with the key in Tag for Save to read back.
        /// </summary>
        private void FillCombo(ComboBox _comboBox, Dictionary<string, string> _dictionary, string _selectedKey)
        {
            foreach (KeyValuePair<string, string> element in _dictionary)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Tag = element.Key;
                cbi.Content = element.Value;
                _comboBox.Items.Add(cbi);
                // If several keys equal _selectedKey, the last one wins. When none does, the first
                // item is selected; an empty dictionary leaves the combo with no selection, which
                // Save covers with "t0" and "p0".
                if (element.Key == _selectedKey)
                    _comboBox.SelectedItem = cbi;
            }
            if (_comboBox.SelectedIndex == -1 && _comboBox.Items.Count > 0)
                _comboBox.SelectedIndex = 0;
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Save()
        {
            int age;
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

            // The GUID is made here rather than by the store, so the alert row below can use the
            // same key. SavedGuid changes on every attempt, even when the insert then fails.
            SavedGuid = Guid.NewGuid().ToString();

            // An empty age is stored as "-1", which TMI_Edit shows as an empty box again.
            // DateCreated is the whole seconds from 1970-01-01 to the local time, with the
            // fraction cut off by the int cast; for example, 172800.5 seconds gives "172800".
            string result = mainWindow.dbLocal.dbTargetManagementProfile.Insert(new ObjectTargetProfile()
            {
                GuidTargetProfile = SavedGuid,
                GuidTargetSet = selectedTargetSet.GuidTargetSet,
                FileSecondaryId = txt_secondaryId.Text,
                Name = txt_name.Text,
                Surname = txt_surname.Text,
                Gender = (cbGender.SelectedItem as ComboBoxItem).Tag.ToString(),
                Age = txt_age.Text == "" ? "-1" : txt_age.Text,
                Description = txt_description.Text,
                Type = (cbType.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? "t0",
                Priority = (cbPriority.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? "p0",
                BirthDate = txt_birthDate.Text,
                BirthCity = txt_birthCity.Text,
                BirthCountry = txt_birthCountry.Text,
                UserCreatedGuid = mainWindow.ObjectUser.Guid,
                UserCreatedUsername = mainWindow.ObjectUser.Username,
                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString()
            });

            // On failure IsSaved stays false and no alert row is written; the window stays open
            // for another try.
            if (result != "OK")
            {
                MessageBox.Show(result, "Error");
                return;
            }

            // Every target has an alert row, as the imports create one; the flags are "1" or "0".
            mainWindow.dbLocal.dbTargetManagementProfileAlert.Insert(new ObjectTargetProfileAlert()
            {
                GuidTargetProfile = SavedGuid,
                GuidTargetSet = selectedTargetSet.GuidTargetSet,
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

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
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
                Save();
            }
        }

        /// <summary>
        /// Sets keyboard focus once the box is loaded, in addition to the Focus call in the
        /// constructor.
        /// </summary>
        private void txt_name_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus((TextBox)sender);
        }
    }
}
