/*
 * Edits a reset job in a window: the constructor blurs the main window, fills the destination and
 * media-set combo boxes from a fixed list and the local data-set store, and copies the job's name,
 * address and repeat schedule into the controls. The repeat radio buttons decide which schedule
 * inputs are shown. Saving validates the form, deletes the stored job and inserts a rebuilt job
 * with a fresh GuidJob, reinserting the old one if that insert fails. Delete removes the job after
 * confirmation, and closing clears the blur.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class JOB_EditReset : Window
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow; supplies the local database managers and
        /// carries the blur effect while this window is open.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// The job being edited; it is only read here and, on save, replaced in storage by a newly
        /// built job rather than modified.
        /// </summary>
        ObjectJob SelectedObjectJob;

        /// <summary>
        /// Set true after a successful save or a confirmed delete, so the opener can tell after
        /// closing whether stored jobs changed.
        /// </summary>
        public bool IsSaved = false;

        public JOB_EditReset(ObjectJob _SelectedObjectJob)
        {
            SelectedObjectJob = _SelectedObjectJob;
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();

            /* Make MainWindow Blurry */
            mainWindow.Effect = new BlurEffect();
            // Registered on PreviewKeyDown so Escape closes the window even when a child control
            // has focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            /*
            #  +-+-+-+-+-+-+-+-+ 
            #  |D|e|s|t|i|n|a|t|i|o|n|
            #  +-+-+-+-+-+-+-+-+ +-+-+-+ +-+-+-+-+-+
            #  |T|Y|p|e|
            #  +-+-+-+-+
            */
            cbDestinationType.Items.Clear();
            // Item tags carry the value stored in the job and content carries the label; index 0
            // is the "-----" placeholder that save rejects.
            cbDestinationType.Items.Add(ComboBoxItemAdd("", "-----"));
            cbDestinationType.Items.Add(ComboBoxItemAdd("SOLRRESET", "Solr Reset"));
            // Only "SOLRRESET" is preselected; any other stored DestinationGuid leaves this combo
            // box without a selection.
            if (SelectedObjectJob.DestinationGuid == "SOLRRESET") (cbDestinationType.Items[1] as ComboBoxItem).IsSelected = true;

            /*
            #  +-+-+-+-+-+ 
            #  |M|e|d|i|a| |S|e|t|
            #  +-+-+-+-+-+
            */
            int SelectedNameIndex = -1;
            // i counts data sets, while their items sit one position later because of the
            // placeholder; after the loop the item at SelectedNameIndex + 1 is selected, so a job
            // whose SourceDatabase matches no data set lands on index 0, the placeholder, and if
            // several match the last one wins.
            int i = 0;
            System.Collections.Generic.List<RaldeDexWS_IIS.ObjectDataSet> dataSets = mainWindow.dbLocal.dbDataManagement.SelectSimple();

            cbMediaSet.Items.Clear();
            cbMediaSet.Items.Add(ComboBoxItemAdd("", "-----"));
            foreach (RaldeDexWS_IIS.ObjectDataSet dataSet in dataSets)
            {
                cbMediaSet.Items.Add(ComboBoxItemAdd(dataSet.GuidDataSet, dataSet.Name));
                if (SelectedObjectJob.SourceDatabase == dataSet.GuidDataSet) SelectedNameIndex = i;
                i++;
            }
            (cbMediaSet.Items[SelectedNameIndex + 1] as ComboBoxItem).IsSelected = true;

            txt_name.Text = SelectedObjectJob.Name;
            txt_address.Text = SelectedObjectJob.DestinationIp;

            // Handlers are attached before the stored repeat type checks a button below, so the
            // matching schedule inputs are already shown when the window opens.
            rb_1.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_2.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_3.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_6.Checked += new RoutedEventHandler(RadioButton_Checked);

            // RunRepeatType "0" to "3" maps to rb_1, rb_2, rb_3 and rb_6; "1" and "2" keep a
            // numeric interval in RunRepeatValue, "3" keeps a time of day as hour and minute
            // digits. Any other value checks no button.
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
                // Padding to four digits restores a leading zero, e.g. 730 becomes "0730", giving
                // hour "07" and minute "30".
                string tempTime = SelectedObjectJob.RunRepeatValue.ToString("0000");

                string tempTimeHour = tempTime.Substring(0, 2);
                string tempTimeMinute = tempTime.Substring(2, 2);

                // The parsed hour is used directly as the combo box index, so "07" selects index
                // 7.
                cbScheduleHour.SelectedIndex = Int32.Parse(tempTimeHour);
                // Only five-minute steps are matched, "00" to index 0 up to "55" to index 11; any
                // other minute leaves the minute selection unchanged.
                if (tempTimeMinute == "00") cbScheduleMinute.SelectedIndex = 0;
                else if (tempTimeMinute == "05") cbScheduleMinute.SelectedIndex = 1;
                else if (tempTimeMinute == "10") cbScheduleMinute.SelectedIndex = 2;
                else if (tempTimeMinute == "15") cbScheduleMinute.SelectedIndex = 3;
                else if (tempTimeMinute == "20") cbScheduleMinute.SelectedIndex = 4;
                else if (tempTimeMinute == "25") cbScheduleMinute.SelectedIndex = 5;
                else if (tempTimeMinute == "30") cbScheduleMinute.SelectedIndex = 6;
                else if (tempTimeMinute == "35") cbScheduleMinute.SelectedIndex = 7;
                else if (tempTimeMinute == "40") cbScheduleMinute.SelectedIndex = 8;
                else if (tempTimeMinute == "45") cbScheduleMinute.SelectedIndex = 9;
                else if (tempTimeMinute == "50") cbScheduleMinute.SelectedIndex = 10;
                else if (tempTimeMinute == "55") cbScheduleMinute.SelectedIndex = 11;

                rb_6.IsChecked = true;
            }
        }

        /// <summary>
        /// rb_1 hides the interval box with Hidden, keeping its layout space, while rb_6 collapses
        /// it to make room for the daily-time panel.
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
            else if (rb_6.IsChecked.Value)
            {
                nsRepeatValue.Visibility = Visibility.Collapsed;
                spDailyAt.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The Tag holds the value written into the job and the Content the shown label; save reads
        /// both back from the selected items.
        /// </summary>
        ComboBoxItem ComboBoxItemAdd(string _tag, string _content)
        {
            ComboBoxItem cbItem = new ComboBoxItem();
            cbItem.Content = _content;
            cbItem.Tag = _tag;
            return cbItem;
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // A job flagged IsActive is refused before any validation or storage change.
            if (SelectedObjectJob.IsActive) { MessageBox.Show("Running job cannot be saved. Please STOP the job.", "Error"); return; }

            if (txt_name.Text == "") { MessageBox.Show("Job name is missing.", "Error"); return; }
            if (cbDestinationType.SelectedIndex == 0) { MessageBox.Show("Destination type not selected.", "Error"); return; }
            if (cbMediaSet.SelectedIndex == 0) { MessageBox.Show("Media set not selected.", "Error"); return; }
            if (txt_address.Text == "" && !(cbDestinationType.SelectedIndex == 3)) { MessageBox.Show("IP address is missing.", "Error"); return; }

            // Saving removes the old record and inserts a fresh one under a new GuidJob. The
            // result of the delete is overwritten below and never checked; a failed insert
            // stores the old job again.
            string retMessage = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);

            // The new record gets a new GuidJob, so the job's identity changes on every save.
            // DateCreated is whole seconds from 1970-01-01 to the local current time. The
            // media-set label goes into SourceIp. RunRepeatValue comes from the interval box for
            // rb_2 and rb_3, from the hour and minute item texts joined and parsed for rb_6 (e.g.
            // "07" and "30" give 730), and is 0 for rb_1.
            ObjectJob newObjectJob = new ObjectJob
            {
                GuidJob = Guid.NewGuid().ToString(),
                Name = txt_name.Text,
                SourceType = "d13",
                SourcePort = "",
                SourceUsername = "",
                SourcePassword = "",
                DestinationType = "d5",

                DestinationGuid = (cbDestinationType.SelectedItem as ComboBoxItem).Tag.ToString(),
                DestinationLabel = (cbDestinationType.SelectedItem as ComboBoxItem).Content.ToString(),

                SourceDatabase = (cbMediaSet.SelectedItem as ComboBoxItem).Tag.ToString(),
                SourceIp = (cbMediaSet.SelectedItem as ComboBoxItem).Content.ToString(),

                DateCreated = ((Int32)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                IsActive = false,
                RunElapsed = "",
                RunLastRun = "",
                RunNotProcessed = 0,
                RunProcessed = 0,
                RunProcessedTotal = 0,
                RunOffset = "0",
                RunLimit = "20",
                RunRepeatTypeLabel = rb_1.IsChecked.Value ? rb_1.Content.ToString() : rb_2.IsChecked.Value ? rb_2.Content.ToString() : rb_3.IsChecked.Value ? rb_3.Content.ToString() : rb_6.IsChecked.Value ? rb_6.Content.ToString() : "",
                RunRepeatType = rb_1.IsChecked.Value ? "0" : rb_2.IsChecked.Value ? "1" : rb_3.IsChecked.Value ? "2" : rb_6.IsChecked.Value ? "3" : "",
                RunRepeatValue = rb_3.IsChecked.Value ? Int32.Parse(nsRepeatValue.Value.ToString()) : rb_2.IsChecked.Value ? Int32.Parse(nsRepeatValue.Value.ToString()) : rb_6.IsChecked.Value ? (Int32.Parse((cbScheduleHour.SelectedItem as ComboBoxItem).Content.ToString() + (cbScheduleMinute.SelectedItem as ComboBoxItem).Content.ToString())) : 0,

                ActionIncreaseSequentially = false,
                ActionDeleteAfter = false,
                ActionBackupErrors = false,
                IsActiveStatus = "Stopped",
                DestinationIp = txt_address.Text,
                DestinationPort = "",
                DestinationUsername = "",
                DestinationPassword = "",
                JobType = "t6",
                GroupCharacters = ""
            };

            // Only the exact string "OK" counts as success; any other text is shown to the user.
            retMessage = mainWindow.dbLocal.dbJobManagement.Insert(newObjectJob);
            if (retMessage == "OK")
            {
                IsSaved = true;
                Close();
            }
            else
            {
                // Reinserts the original job so storage holds it again while the window stays
                // open, then shows the insert's error text.
                mainWindow.dbLocal.dbJobManagement.Insert(SelectedObjectJob);
                MessageBox.Show(retMessage, "Error Saving Job");
            }

        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            if (SelectedObjectJob.IsActive) { MessageBox.Show("Running job cannot be deleted. Please STOP the job.", "Error"); return; }

            // Needs an explicit Yes; No leaves the job and the window as they are.
            MessageBoxResult MessageBoxResult = MessageBox.Show("Are you sure you want to DELETE job?", "Delete confirmation", System.Windows.MessageBoxButton.YesNo);
            if (MessageBoxResult == MessageBoxResult.Yes){
                string retMessage = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);
                // IsSaved also marks a delete, so the opener sees a change after the window
                // closes.
                IsSaved = true;
                Close();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Clears the blur set in the constructor; Back, Escape, save and delete all leave
            // through Close, which raises Closing.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void cbDestinationType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Destination index 3 hides the address panel, the same index for which save skips the
            // IP address check.
            if (cbDestinationType.SelectedIndex == 3)
            {
                panelAddress.Visibility = Visibility.Collapsed;
            }
            else
            {
                panelAddress.Visibility = Visibility.Visible;
            }
        }
    }
}
