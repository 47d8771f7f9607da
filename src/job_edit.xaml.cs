/*
 * Edits one stored job in a modal-style window that blurs the main window while it is open. The
 * constructor fills the source, destination, schedule and option controls from SelectedObjectJob,
 * and two selection handlers show the panels that fit the chosen source type and load the
 * destination sets for the chosen destination type. Save validates the form, tests a database
 * connection when the source is PostgreSQL, then deletes the stored job, rewrites the same
 * object's fields and inserts it again. Delete removes the job after a confirmation. Both set
 * IsSaved before closing, so the opener can tell a change from a cancel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using RaldeDex.RaldeDexWS_IIS;
using Telerik.Windows.Controls;

using System.Collections.Concurrent;
using System.Windows.Media.Effects;
using Newtonsoft.Json;
using Npgsql;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Telerik.Windows.Media.Imaging;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for JOB_Edit.xaml
    /// </summary>
    public partial class JOB_Edit : Window
    {
        /// <summary>
        /// The application's main window, cast on construction; it supplies the type dictionaries
        /// and the local database managers, and its Effect carries the blur while this window is
        /// open.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// The job being edited; Save writes the form values into this same object, so any holder
        /// of the reference sees the new values even if the insert fails.
        /// </summary>
        public ObjectJob SelectedObjectJob;
        /// <summary>
        /// Becomes true only after a successful save or a confirmed delete; cancelling with Back or
        /// Esc leaves it false.
        /// </summary>
        public bool IsSaved = false;

        /// <summary>
        /// The handlers are attached before the combo items are added, so adding an item already
        /// marked IsSelected can run them and set up the panels and destination list for the stored
        /// job.
        /// </summary>
        public JOB_Edit(ObjectJob _selectedObjectJob)
        {
            SelectedObjectJob = _selectedObjectJob;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            // The blur is removed again in Window_Closing.
            mainWindow.Effect = new BlurEffect();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // radio button clicked
            rb_1.Checked += RadioButton_Checked;
            rb_2.Checked += RadioButton_Checked;
            rb_3.Checked += RadioButton_Checked;
            rb_6.Checked += RadioButton_Checked;

            // combo box selection changed
            cbDestinationType.SelectionChanged += cbType_SelectionChanged;
            cbDatabaseType.SelectionChanged += cbDatabaseType_SelectionChanged;

            // set combo database type item
            foreach (KeyValuePair<string, string> item in mainWindow.dictionaryDatabaseType)
            {
                // These three keys are never offered; a job stored with one of them opens with no
                // source selected, and Save then refuses it as "Source type not selected".
                if (item.Key == "d8" || item.Key == "d9" || item.Key == "d10")
                { continue; }

                ComboBoxItem cbItem = new ComboBoxItem();
                cbItem.Content = item.Value;
                cbItem.Tag = item.Key;
                if (item.Key == SelectedObjectJob.SourceType) cbItem.IsSelected = true;
                cbDatabaseType.Items.Add(cbItem);
            }

            // set combo destination type item
            foreach (KeyValuePair<string, string> item in mainWindow.dictionaryDestinationType)
            {
                // Key d4 is not offered, so a job with that destination type opens with nothing
                // selected.
                if (item.Key == "d4") { continue; }
                ComboBoxItem cbItem = new ComboBoxItem();
                cbItem.Content = item.Value;
                cbItem.Tag = item.Key;
                if (item.Key == SelectedObjectJob.DestinationType) cbItem.IsSelected = true;
                cbDestinationType.Items.Add(cbItem);
            }

            txt_fr_cores.Text = SelectedObjectJob.Param_1;
            txt_name.Text = SelectedObjectJob.Name;
            // A file source keeps its folder path in SourceIp, and Save writes it back there.
            if (SelectedObjectJob.SourceType == "file") txt_path.Text = SelectedObjectJob.SourceIp;
            else txt_ip.Text = SelectedObjectJob.SourceIp;
            txt_port.Text = SelectedObjectJob.SourcePort;
            txt_username.Text = SelectedObjectJob.SourceUsername;
            txt_password.Password = SelectedObjectJob.SourcePassword;
            txt_offset.Text = SelectedObjectJob.RunOffset;

            // Repeat codes "0" to "3" map to rb_1, rb_2, rb_3 and rb_6, the same mapping Save uses
            // when writing RunRepeatType. The numeric value is set before the radio button is
            // checked.
            if (SelectedObjectJob.RunRepeatType == "0") rb_1.IsChecked = true;
            else if (SelectedObjectJob.RunRepeatType == "1")
            {
                nsRepeatValue.Value = SelectedObjectJob.RunRepeatValue;
                rb_2.IsChecked = true;
            }
            else if (SelectedObjectJob.RunRepeatType == "2")
            {
                nsRepeatValue.Value = SelectedObjectJob.RunRepeatValue;
                rb_3.IsChecked = true;
            }
            else if (SelectedObjectJob.RunRepeatType == "3")
            {
                // A daily time is stored as an hhmm number, for example 930, which pads to "0930"
                // and splits into hour "09" (item index 9) and minute "30" (item index 6).
                string time = SelectedObjectJob.RunRepeatValue.ToString("0000");
                string hour = time.Substring(0, 2);
                string minute = time.Substring(2, 2);
                cbScheduleHour.SelectedIndex = int.Parse(hour);
                // Only multiples of five match a minute item; any other stored minute leaves
                // cbScheduleMinute on its first item, "00".
                if (minute == "00") cbScheduleMinute.SelectedIndex = 0;
                else if (minute == "05") cbScheduleMinute.SelectedIndex = 1;
                else if (minute == "10") cbScheduleMinute.SelectedIndex = 2;
                else if (minute == "15") cbScheduleMinute.SelectedIndex = 3;
                else if (minute == "20") cbScheduleMinute.SelectedIndex = 4;
                else if (minute == "25") cbScheduleMinute.SelectedIndex = 5;
                else if (minute == "30") cbScheduleMinute.SelectedIndex = 6;
                else if (minute == "35") cbScheduleMinute.SelectedIndex = 7;
                else if (minute == "40") cbScheduleMinute.SelectedIndex = 8;
                else if (minute == "45") cbScheduleMinute.SelectedIndex = 9;
                else if (minute == "50") cbScheduleMinute.SelectedIndex = 10;
                else if (minute == "55") cbScheduleMinute.SelectedIndex = 11;
                rb_6.IsChecked = true;
            }

            txt_groupCount.Text = SelectedObjectJob.GroupCharacters;

            cb_2.IsChecked = SelectedObjectJob.ActionDeleteAfter;
            cb_3.IsChecked = SelectedObjectJob.ActionBackupErrors;

            // bool.Parse throws on anything other than "True" or "False" in any case; Save writes
            // this field with bool.ToString, so saved jobs match.
            cb_4.IsChecked = bool.Parse(SelectedObjectJob.IsCheckQuality);

            txt_limit.Text = SelectedObjectJob.RunLimit;
            // Only the false case is set here; Save reads the value back from rb_4.
            if (!SelectedObjectJob.IsDirectoryStructure) rb_5.IsChecked = true;
        }

        /// <summary>
        /// Rebuilds the destination list each time the destination type changes, with a "-----"
        /// placeholder at index 0 that has an empty tag and that Save rejects. It preselects the
        /// set whose GUID matches the job's stored DestinationGuid.
        /// </summary>
        private void cbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            panel_2.Visibility = Visibility.Collapsed;
            // Destination type index 1 loads data sets, indexes 2 and 3 (profiles, images) target
            // sets; index 0 hides the destination set row.
            if (cbDestinationType.SelectedIndex == 1)
            {
                panel_2.Visibility = Visibility.Visible;
                // The sets are read from the local database on every change, so the list reflects
                // sets added since the window opened.
                List<ObjectDataSet> l = mainWindow.dbLocal.dbDataManagement.SelectSimple();
                cbDestination.Items.Clear();
                cbDestination.Items.Add(ComboBoxItemAdd("", "-----"));
                foreach (var OS in l)
                {
                    ComboBoxItem cbi = ComboBoxItemAdd(OS.GuidDataSet, OS.Name);
                    if(OS.GuidDataSet == SelectedObjectJob.DestinationGuid)cbi.IsSelected = true;
                    cbDestination.Items.Add(cbi);
                }
            }
            if (cbDestinationType.SelectedIndex >= 2)
            {
                panel_2.Visibility = Visibility.Visible;
                List<ObjectTargetSet> l = mainWindow.dbLocal.dbTargetManagement.SelectSimple();
                cbDestination.Items.Clear();
                cbDestination.Items.Add(ComboBoxItemAdd("", "-----"));

                foreach (var OS in l)
                {
                    ComboBoxItem cbi = ComboBoxItemAdd(OS.GuidTargetSet, OS.Name);
                    if(OS.GuidTargetSet == SelectedObjectJob.DestinationGuid) cbi.IsSelected = true;
                    cbDestination.Items.Add(cbi);
                }
            }
        }

        /// <summary>
        /// Hides every optional group, then shows the ones that fit the selected source. A "file"
        /// source gets the folder panel and the structure, manipulation, repeat and action groups,
        /// and hides the position group. Any other type except "d0" gets the connection panel with
        /// the repeat and action groups. "d0" keeps only the position group. Hidden, unlike
        /// Collapsed, keeps each group's layout space.
        /// </summary>
        private void cbDatabaseType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // reset to default
            groupRepeat.Visibility = Visibility.Hidden;
            panel_1.Visibility = Visibility.Hidden;
            panel_3.Visibility = Visibility.Hidden;
            cb_3.Visibility = Visibility.Hidden;
            groupBatch.Visibility = Visibility.Hidden;
            groupPosition.Visibility = Visibility.Visible;
            groupStructure.Visibility = Visibility.Hidden;
            groupStructureRules.Visibility = Visibility.Hidden;
            groupAction.Visibility = Visibility.Hidden;
            groupManipulation.Visibility = Visibility.Hidden;


            ComboBoxItem cbItem = cbDatabaseType.SelectedItem as ComboBoxItem;
            if (cbItem.Tag.ToString() == "file")
            {
                panel_3.Visibility = Visibility.Visible;
                groupStructure.Visibility = Visibility.Visible;
                groupStructureRules.Visibility = Visibility.Visible;
                groupRepeat.Visibility = Visibility.Visible;
                groupAction.Visibility = Visibility.Visible;
                groupManipulation.Visibility = Visibility.Visible;
                cb_3.Visibility = Visibility.Visible;

                groupPosition.Visibility = Visibility.Hidden;
            }
            else if (cbItem.Tag.ToString() != "d0")
            {
                panel_1.Visibility = Visibility.Visible;
                cb_3.Visibility = Visibility.Visible;
                groupRepeat.Visibility = Visibility.Visible;
                groupAction.Visibility = Visibility.Visible;
            }
        }

        private void Button_Path_Click(object sender, RoutedEventArgs e)
        {
            // A Windows Forms folder dialog, used from WPF; the path is only taken when the user
            // confirms with OK.
            System.Windows.Forms.FolderBrowserDialog openFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult result = openFolderDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                txt_path.Text = openFolderDialog.SelectedPath;
                // The tooltip shows the full path when the text box is too narrow for it.
                txt_path.ToolTip = openFolderDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Builds an item whose Tag carries the stored key or GUID and whose Content carries the
        /// label shown, the two values Save reads back.
        /// </summary>
        private ComboBoxItem ComboBoxItemAdd(string _tag, string _content)
        {
            ComboBoxItem cbi = new ComboBoxItem();
            cbi.Content = _content;
            cbi.Tag = _tag;

            return cbi;
        }

        /// <summary>
        /// Checks run in order, and the first failure shows a message and stops with nothing
        /// changed. Source fields stay empty for any source type other than PostgreSQL and "file".
        /// </summary>
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            if (SelectedObjectJob.IsActive)
            {
                MessageBox.Show("Running job cannot be saved. Please STOP the job.", "Error");
                return;
            }

            if (txt_name.Text == "")
            {
                MessageBox.Show("Job name is missing.", "Error");
                return;
            }

            // Index 0 is the first dictionary entry and counts as no selection, as does -1.
            if (cbDatabaseType.SelectedIndex <= 0)
            {
                MessageBox.Show("Source type not selected.", "Error");
                return;
            }

            ComboBoxItem cbItem = cbDatabaseType.SelectedItem as ComboBoxItem;
            string sourceIp = "";
            string sourcePort = "";
            string sourceUser = "";
            string sourcePass = "";
            if (cbItem.Tag.ToString() == "d7") // postgresql
            {
                if (txt_ip.Text == "")
                {
                    MessageBox.Show("Database IP is missing.", "Error");
                    return;
                }
                if (txt_port.Text == "")
                {
                    MessageBox.Show("Database port is missing.", "Error");
                    return;
                }
                if (txt_username.Text == "")
                {
                    MessageBox.Show("Database username is missing.", "Error");
                    return;
                }
                if (txt_password.Password == "")
                {
                    MessageBox.Show("Database password is missing.", "Error");
                    return;
                }

                // The entered credentials are checked by opening a real connection; they are
                // copied into the job only if Open reports "OK", and the connection is closed
                // right away.
                DbPostgreSQL dbPostgreSQL = new DbPostgreSQL()
                {
                    ConnectionIp = txt_ip.Text,
                    ConnectionPort = txt_port.Text,
                    ConnectionUsername = txt_username.Text,
                    ConnectionPassword = txt_password.Password
                };
                string openResult = dbPostgreSQL.Open();

                if (openResult == "OK")
                {
                    sourceIp = txt_ip.Text;
                    sourcePort = txt_port.Text;
                    sourceUser = txt_username.Text;
                    sourcePass = txt_password.Password;
                    sourcePort = txt_port.Text; // Port
                    dbPostgreSQL.Close();
                }
                else
                {
                    MessageBox.Show("Database connection not established.", "Error");
                    return;
                }
            
            }
            else if (cbItem.Tag.ToString() == "file")
            {
                if (txt_path.Text == "")
                {
                    MessageBox.Show("Source path is missing.", "Error");
                    return;
                }

                sourceIp = txt_path.Text;

            }

            // -1 means nothing is selected and 0 is the "-----" placeholder, so a real set must be
            // chosen.
            if (cbDestination.SelectedIndex == 0 || cbDestination.SelectedIndex == -1)
            {
                MessageBox.Show("Destination set not selected.", "Error");
                return;
            }



            // The stored job is deleted before its fields are rewritten and inserted again; it is
            // read first, since the fields below overwrite SelectedObjectJob, so a failed Insert
            // can store it again.
            ObjectJob storedJob = mainWindow.dbLocal.dbJobManagement.Select().Find(job => job.GuidJob == SelectedObjectJob.GuidJob);
            string result = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);

            SelectedObjectJob.SourceType = (cbDatabaseType.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObjectJob.Name = txt_name.Text;
            SelectedObjectJob.SourceIp = sourceIp;
            SelectedObjectJob.SourcePort = sourcePort;
            SelectedObjectJob.SourceUsername = sourceUser;
            SelectedObjectJob.SourcePassword = sourcePass;
            SelectedObjectJob.DestinationType = (cbDestinationType.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObjectJob.DestinationGuid = (cbDestination.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObjectJob.DestinationLabel = (cbDestination.SelectedItem as ComboBoxItem).Content.ToString();
            // Seconds since the Unix epoch, measured with local clock time, truncated to Int32 and
            // stored as text.
            SelectedObjectJob.DateCreated = ((Int32)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Saving always leaves the job stopped, with its run statistics and last-run data
            // cleared.
            SelectedObjectJob.IsActive = false;
            SelectedObjectJob.RunLastRun = "";
            SelectedObjectJob.RunElapsed = "";
            SelectedObjectJob.RunNotProcessed = 0;
            SelectedObjectJob.RunProcessed = 0;
            SelectedObjectJob.GroupCharacters = txt_groupCount.Text;
            SelectedObjectJob.RunProcessedTotal = 0;
            SelectedObjectJob.RunOffset = txt_offset.Text; // Offset
            SelectedObjectJob.RunLimit = txt_limit.Text; // Limit
            // The label is the Content of whichever repeat radio button is checked, or empty if
            // none is.
            SelectedObjectJob.RunRepeatTypeLabel = rb_1.IsChecked.Value ? rb_1.Content.ToString() : rb_2.IsChecked.Value ? rb_2.Content.ToString() : rb_3.IsChecked.Value ? rb_3.Content.ToString() : rb_6.IsChecked.Value ? rb_6.Content.ToString() : "";
            SelectedObjectJob.RunRepeatType = rb_1.IsChecked.Value ? "0" : rb_2.IsChecked.Value ? "1" : rb_3.IsChecked.Value ? "2" : rb_6.IsChecked.Value ? "3" : "";
            // Interval modes parse the numeric control's value. The daily mode joins the hour and
            // minute item texts, for example "09" + "30" giving "0930" and then 930, which the
            // constructor turns back into hour and minute.
            SelectedObjectJob.RunRepeatValue = rb_3.IsChecked.Value || rb_2.IsChecked.Value ? int.Parse(nsRepeatValue.Value.ToString()) : rb_6.IsChecked.Value? int.Parse((cbScheduleHour.SelectedItem as ComboBoxItem).Content.ToString() + (cbScheduleMinute.SelectedItem as ComboBoxItem).Content.ToString()) : 0; // Repeat Value
            SelectedObjectJob.ActionIncreaseSequentially = false; // Action Increase Sequentially
            SelectedObjectJob.ActionDeleteAfter = cb_2.IsChecked.Value; // Action Delete Files After Job Completion
            SelectedObjectJob.ActionBackupErrors = cb_3.IsChecked.Value; // Action Move Errors
            SelectedObjectJob.IsActiveStatus = "Stopped";
            SelectedObjectJob.IsDirectoryStructure = rb_4.IsChecked.Value;
            SelectedObjectJob.IsCheckRotate = "false"; // Rotate
            SelectedObjectJob.IsCheckResolution = "false";
            SelectedObjectJob.IsCheckQuality = cb_4.IsChecked.Value.ToString();
            // An empty box stores "1".
            SelectedObjectJob.Param_1 = txt_fr_cores.Text == "" ? "1" : txt_fr_cores.Text;
            SelectedObjectJob.Param_2 = "";
            result = mainWindow.dbLocal.dbJobManagement.Insert(SelectedObjectJob);

            // Only a successful insert closes the window; on failure the window stays open with
            // the form intact so the user can try again.
            if (result == "OK")
            {
                IsSaved = true;
                Close();
            }
            else
            {
                if (storedJob != null) mainWindow.dbLocal.dbJobManagement.Insert(storedJob);
                MessageBox.Show(result, "Error Saving Job");
            }
        }

        /// <summary>
        /// Refuses while the job is active and asks for confirmation first; once confirmed it sets
        /// IsSaved and closes whatever Delete returns.
        /// </summary>
        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // check
            if (SelectedObjectJob.IsActive)
            {
                MessageBox.Show("Running job cannot be deleted. Please STOP the job.", "Error");
                return;
            }

            MessageBoxResult mbresult = MessageBox.Show("Are you sure you want to DELETE job?", "Delete confirmation", MessageBoxButton.YesNo);
            if (mbresult == MessageBoxResult.Yes)
            {
                string result = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);

                IsSaved = true;
                Close();
            }
        }

        #region "Function"
        /// <summary>
        /// Shared by all four schedule radio buttons; it reads their states rather than the sender.
        /// Run once hides the number box but keeps its space, the two interval modes show it, and
        /// the daily mode collapses it and shows the hour and minute pickers.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (rb_1.IsChecked.Value)
            {
                spDailyAt.Visibility = Visibility.Collapsed;
                nsRepeatValue.Visibility = Visibility.Hidden;
            }
            else if (rb_2.IsChecked.Value)
            {
                spDailyAt.Visibility = Visibility.Collapsed;
                nsRepeatValue.Visibility = Visibility.Visible;
            }
            else if (rb_3.IsChecked.Value)
            {
                nsRepeatValue.Visibility = Visibility.Visible;
                spDailyAt.Visibility = Visibility.Collapsed;
            }
            else if(rb_6.IsChecked.Value)
            {
                nsRepeatValue.Visibility = Visibility.Collapsed;
                spDailyAt.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region "Controls"

        /// <summary>
        /// Closes without saving, so IsSaved stays false.
        /// </summary>
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the blur set in the constructor; every close in this class goes through Close, so
        /// each path removes it.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        /// <summary>
        /// Attached to PreviewKeyDown, so Esc reaches the window before a focused child control can
        /// handle it.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Rejects typed text that contains any non-digit by marking the input event handled, for
        /// example "7" is accepted and "a" or "-" is blocked.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        #endregion

    }
}
