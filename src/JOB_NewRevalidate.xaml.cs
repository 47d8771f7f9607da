/*
 * Collects a job whose processing type, destination kind and destination set are chosen on a modal
 * form, then inserts it through the main window's local job store. The constructor blurs the main
 * window and wires the destination-type and schedule handlers. cbType_SelectionChanged then fills
 * cbDestination with data sets or target sets depending on the chosen kind, so the destination
 * list stays empty until a kind is picked. Save checks each choice, builds an ObjectJob with
 * JobType "t3" and closes only when the insert reports "OK".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class JOB_NewRevalidate : Window
    {
        /// <summary>
        /// The main window exists and is a MainWindow.
        /// </summary>
        private MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

        public JOB_NewRevalidate()
        {
            InitializeComponent();
            // The blur stays on the main window while this form is open, and Window_Closing clears
            // it.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            // Handling Escape in the preview stage lets it close the form even when a child
            // control has focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // DESTINATION TYPE
            cbDestinationType.SelectionChanged += new SelectionChangedEventHandler(cbType_SelectionChanged);

            // DEFAULT
            rb_1.Checked += new RoutedEventHandler(RadioButton_Checked);
            // These handlers are subscribed after InitializeComponent, so a radio button checked
            // in markup does not trigger them, and the initial input visibility comes from the
            // markup.
            rb_2.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_3.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_6.Checked += new RoutedEventHandler(RadioButton_Checked);
        }
        /// <summary>
        /// Rebuilds cbDestination on each type change: index 1 lists data sets, while 2 and 3 list
        /// target sets. Any other index collapses panel_2 without touching the list. Each rebuild
        /// clears the items and reselects the placeholder, so switching type discards an earlier
        /// destination choice.
        /// </summary>
        private void cbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            panel_2.Visibility = Visibility.Collapsed;

            if (cbDestinationType.SelectedIndex == 1) // MEDIA
            {
                panel_2.Visibility = Visibility.Visible;
                List<RaldeDexWS_IIS.ObjectDataSet> _list = mainWindow.dbLocal.dbDataManagement.SelectSimple();

                cbDestination.Items.Clear();
                // The placeholder sits at index 0 with an empty tag, and Save rejects it.
                cbDestination.Items.Add(ComboBoxItemAdd("", "-----"));
                foreach (RaldeDexWS_IIS.ObjectDataSet _obj in _list)
                {
                    // Here Tag holds a data set guid, while the target branch stores a target set
                    // guid, so what DestinationGuid means depends on the chosen type.
                    cbDestination.Items.Add(ComboBoxItemAdd(_obj.GuidDataSet, _obj.Name));
                }
                (cbDestination.Items[0] as ComboBoxItem).IsSelected = true;
            }
            // Both kinds share one target set list, and the difference reaches the job only
            // through the type combo's tag.
            if (cbDestinationType.SelectedIndex == 2 || cbDestinationType.SelectedIndex == 3) // TARGET, WATCHLIST
            {
                panel_2.Visibility = Visibility.Visible;
                List<RaldeDexWS_IIS.ObjectTargetSet> _list = mainWindow.dbLocal.dbTargetManagement.SelectSimple();

                cbDestination.Items.Clear();
                cbDestination.Items.Add(ComboBoxItemAdd("", "-----"));
                foreach (RaldeDexWS_IIS.ObjectTargetSet _obj in _list)
                {
                    cbDestination.Items.Add(ComboBoxItemAdd(_obj.GuidTargetSet, _obj.Name));
                }
                (cbDestination.Items[0] as ComboBoxItem).IsSelected = true;
            }
        }
        /// <summary>
        /// The numeric box serves both minute modes and the hour and minute combos serve daily.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // rb_1 uses Hidden so the numeric box keeps its place in the layout, whereas rb_6
            // collapses the box and reveals the hour and minute panel.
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
            else if (rb_6.IsChecked.Value) // DAILY
            {
                nsRepeatValue.Visibility = Visibility.Collapsed;
                spDailyAt.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Tag carries the stored guid and Content carries the label shown to the user.
        /// </summary>
        private ComboBoxItem ComboBoxItemAdd(string _tag, string _content)
        {
            ComboBoxItem cbItem = new ComboBoxItem();
            cbItem.Content = _content;
            cbItem.Tag = _tag;

            return cbItem;
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // Each check returns at the first failure, before anything is stored.
            if (txt_name.Text == "") { MessageBox.Show("Job name is missing..", "Error"); return; }
            if (cbDatabaseType.SelectedIndex == 0) { MessageBox.Show("Processing type not selected.", "Error"); return; }
            if (cbDestinationType.SelectedIndex == 0) { MessageBox.Show("Destination type not selected.", "Error"); return; }
            // SelectedIndex -1 covers a list with no items, which happens when no destination type
            // change has loaded it yet.
            if (cbDestination.SelectedIndex == 0 || cbDestination.SelectedIndex == -1) { MessageBox.Show("Destination set not selected.", "Error"); return; }

            // SourceType and DestinationType come from the tags of the chosen combo items.
            // DateCreated is whole seconds since 1970-01-01, measured from local time. RunLimit
            // stays blank and a blank offset becomes "1". RunRepeatType is "0" to "3" for rb_1,
            // rb_2, rb_3 and rb_6. rb_2 and rb_3 take nsRepeatValue, while rb_6 joins the hour and
            // minute text before parsing, so "07" and "45" give 745. With no button checked the
            // type is "" and the value 0.
            ObjectJob _job = new ObjectJob
            {
                GuidJob = Guid.NewGuid().ToString(),
                Name = txt_name.Text,
                SourceType = (cbDatabaseType.SelectedItem as ComboBoxItem).Tag.ToString(),
                SourceIp = "",
                SourcePort = "",
                SourceUsername = "",
                SourcePassword = "",
                DestinationType = (cbDestinationType.SelectedItem as ComboBoxItem).Tag.ToString(),
                DestinationGuid = (cbDestination.SelectedItem as ComboBoxItem).Tag.ToString(),
                DestinationLabel = (cbDestination.SelectedItem as ComboBoxItem).Content.ToString(),
                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                IsActive = false,
                RunElapsed = "",
                RunLastRun = "",
                RunNotProcessed = 0,
                RunProcessed = 0,
                RunProcessedTotal = 0,
                RunOffset = txt_offset.Text != "" ? txt_offset.Text : "1",
                RunLimit = "",
                RunRepeatTypeLabel = (rb_1.IsChecked.Value ? rb_1.Content.ToString() : rb_2.IsChecked.Value ? rb_2.Content.ToString() : rb_3.IsChecked.Value ? rb_3.Content.ToString() : rb_6.IsChecked.Value ? rb_6.Content.ToString() : ""),
                RunRepeatType = (rb_1.IsChecked.Value ? "0" : rb_2.IsChecked.Value ? "1" : rb_3.IsChecked.Value ? "2" : rb_6.IsChecked.Value ? "3" : ""),
                RunRepeatValue = rb_3.IsChecked.Value ? int.Parse(nsRepeatValue.Value.ToString()) : rb_2.IsChecked.Value ? int.Parse(nsRepeatValue.Value.ToString()) : (rb_6.IsChecked.Value ? int.Parse((cbScheduleHour.SelectedItem as ComboBoxItem).Content.ToString() + (cbScheduleMinute.SelectedItem as ComboBoxItem).Content.ToString()) : 0),
                ActionIncreaseSequentially = false,
                ActionDeleteAfter = false,
                ActionBackupErrors = false,
                IsActiveStatus = "Stopped",
                DestinationIp = "",
                DestinationPort = "",
                DestinationUsername = "",
                DestinationPassword = "",
                JobType = "t3",
                GroupCharacters = ""
            };

            // Only the exact string "OK" counts as success, and any other reply is shown while the
            // form stays open for another try.
            string _result = mainWindow.dbLocal.dbJobManagement.Insert(_job);
            if (_result == "OK")
            {
                Close();
            }
            else
            {
                MessageBox.Show(_result, "Error Saving Job");
            }

        }
        /// <summary>
        /// Closes without saving anything.
        /// </summary>
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Removes the blur the constructor set on the main window.
            mainWindow.Effect = null;
        }
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            // Other keys fall through to normal handling.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
