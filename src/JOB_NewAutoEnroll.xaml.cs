/*
 * Builds a job record from a modal form that picks a media set as source and a target set as
 * destination, then inserts it through the main window's local job store. The constructor blurs
 * the main window, fills both combos from the local data set and target set lists, each headed by
 * a placeholder, and wires the schedule radio buttons. RadioButton_Checked switches which schedule
 * inputs are shown. Save validates the form, assembles the ObjectJob and closes only when the
 * insert reports "OK".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class JOB_NewAutoEnroll : Window
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the blur and the store
        /// lookups below act on the application's main window.
        /// </summary>
        private MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;

        public JOB_NewAutoEnroll()
        {
            InitializeComponent();
            // The blur stays on while this form is open, and Window_Closing removes it.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            // Handling Escape in the preview stage catches the key before a focused child control
            // can consume it.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            List<RaldeDexWS_IIS.ObjectDataSet> _list = mainWindow.dbLocal.dbDataManagement.SelectSimple();

            // SOURCE
            cbMediaSet.Items.Clear();
            // Index 0 is a placeholder with an empty tag, and Save treats SelectedIndex 0 as no
            // choice made.
            cbMediaSet.Items.Add(ComboBoxItemAdd("", "-----"));
            foreach (RaldeDexWS_IIS.ObjectDataSet _obj in _list)
            {
                // Tag holds the data set guid and Content its name, and Save reads both back from
                // the selected item.
                cbMediaSet.Items.Add(ComboBoxItemAdd(_obj.GuidDataSet, _obj.Name));
            }
            (cbMediaSet.Items[0] as ComboBoxItem).IsSelected = true;

            // DESTINATION
            List<RaldeDexWS_IIS.ObjectTargetSet> _list2 = mainWindow.dbLocal.dbTargetManagement.SelectSimple();

            cbTargetSet.Items.Clear();
            cbTargetSet.Items.Add(ComboBoxItemAdd("", "-----"));
            foreach (RaldeDexWS_IIS.ObjectTargetSet _obj2 in _list2)
            {
                cbTargetSet.Items.Add(ComboBoxItemAdd(_obj2.GuidTargetSet, _obj2.Name));
            }
            (cbTargetSet.Items[0] as ComboBoxItem).IsSelected = true;

            // DEFAULT
            rb_1.Checked += new RoutedEventHandler(RadioButton_Checked);
            // These handlers are attached after InitializeComponent, so a button checked in markup
            // does not raise them, and the starting visibility of the schedule inputs is whatever
            // the markup sets.
            rb_2.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_3.Checked += new RoutedEventHandler(RadioButton_Checked);
            rb_6.Checked += new RoutedEventHandler(RadioButton_Checked);
        }
        /// <summary>
        /// Builds a combo entry whose Tag carries the stored key and whose Content is the label
        /// shown to the user.
        /// </summary>
        private ComboBoxItem ComboBoxItemAdd(string _tag, string _content)
        {
            ComboBoxItem cbItem = new ComboBoxItem();
            cbItem.Content = _content;
            cbItem.Tag = _tag;
            return cbItem;
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: blank name, then the media
        /// placeholder, then the target placeholder. The job stores the media set guid in
        /// SourceDatabase, its name in SourceIp and the threshold in SourcePort. DateCreated is
        /// whole seconds since 1970-01-01, counted from local time. RunRepeatType is "0" to "3" for
        /// rb_1, rb_2, rb_3 and rb_6. For the value, rb_2 and rb_3 take nsRepeatValue, while rb_6
        /// joins the hour and minute text, so "08" and "30" give 830. With no button checked the
        /// result is "" and 0.
        /// </summary>
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // REQUIRE
            if (txt_name.Text == "")
            {
                MessageBox.Show("Job name is missing.", "Error");
                return;
            }
            if (cbMediaSet.SelectedIndex == 0)
            {
                MessageBox.Show("Media set not selected.", "Error");
                return;
            }
            if (cbTargetSet.SelectedIndex == 0)
            {
                MessageBox.Show("Target set not selected.", "Error");
                return;
            }

            // OBJECT
            ObjectJob _job = new ObjectJob
            {
                GuidJob = Guid.NewGuid().ToString(),
                Name = txt_name.Text,
                SourceType = "d11",
                SourcePort = nsThreshold.Value.ToString(),
                SourceUsername = "",
                SourcePassword = "",
                DestinationType = "target",
                DestinationGuid = (cbTargetSet.SelectedItem as ComboBoxItem).Tag.ToString(),
                DestinationLabel = (cbTargetSet.SelectedItem as ComboBoxItem).Content.ToString(),
                SourceDatabase = (cbMediaSet.SelectedItem as ComboBoxItem).Tag.ToString(),
                SourceIp = (cbMediaSet.SelectedItem as ComboBoxItem).Content.ToString(),
                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                IsActive = false,
                RunElapsed = "",
                RunLastRun = "",
                RunNotProcessed = 0,
                RunProcessed = 0,
                RunProcessedTotal = 0,
                RunOffset = txt_offset.Text != "" ? txt_offset.Text : "1",
                RunLimit = "20",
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
                JobType = "t4",
                GroupCharacters = ""
            };

            // Insert answers "OK" on success, and any other string is shown as the error while the
            // window stays open for a retry.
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
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Clears the blur the constructor put on the main window.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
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
        /// <summary>
        /// Only rb_6 shows the hour and minute panel, and rb_2 and rb_3 show the numeric box. rb_1
        /// hides the box with Hidden rather than Collapsed, so the box keeps its layout space.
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
            else if (rb_6.IsChecked.Value) // DAILY
            {
                nsRepeatValue.Visibility = Visibility.Collapsed;
                spDailyAt.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Typed text is marked handled, and so dropped, when it holds any character outside 0-9.
        /// For example, "5" passes and "5a" is rejected.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
