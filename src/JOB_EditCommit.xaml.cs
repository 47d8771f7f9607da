/*
 * Lets the user edit a commit job that sends one stored target set to a destination (Solr, Solr
 * Reset or an OSINT server), and saves it to the local job store held by the main window. The
 * constructor fills the combo boxes, the name and address boxes and the schedule controls from the
 * selected job, with the repeat type deciding which schedule controls are visible. Save checks the
 * form, deletes the stored job, builds a new job from the controls and inserts it, and puts the
 * old job back if the insert fails. The main window is blurred while this window is open and the
 * blur is removed when it closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex {
    public partial class JOB_EditCommit : Window {
        /// <summary>
        /// The application's main window, which gives both the blur target and dbLocal, the store
        /// for target sets and jobs.
        /// </summary>
        MainWindow mainWindow;
        ObjectJob SelectedObjectJob;
		/// <summary>
		/// Set to true after a successful save and also after a delete, so a true value means the
		/// stored jobs changed.
		/// </summary>
		public bool IsSaved = false;

		/// <summary>
		/// The order matters here: the schedule handlers are attached before the stored repeat type
		/// sets a radio button, so the right schedule controls are already shown when the window
		/// opens.
		/// </summary>
		public JOB_EditCommit(ObjectJob _SelectedObjectJob) {
			SelectedObjectJob = _SelectedObjectJob;
			mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
            InitializeComponent();
			mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
			PreviewKeyDown += new KeyEventHandler(HandleEsc);

			// Each item keeps the stored code in Tag and the display text in Content. Save writes
			// Tag to DestinationGuid and Content to DestinationLabel. Item 0 is a placeholder that
			// Save rejects.
			cbDestinationType.Items.Clear();
			cbDestinationType.Items.Add(ComboBoxItemAdd("", "-----"));
			cbDestinationType.Items.Add(ComboBoxItemAdd("SOLR", "Solr"));
			cbDestinationType.Items.Add(ComboBoxItemAdd("SOLRRESET", "Solr Reset"));
			cbDestinationType.Items.Add(ComboBoxItemAdd("OSINT", "OSINT Server"));
			// If DestinationGuid matches none of the three codes, this code selects no item.
			if (SelectedObjectJob.DestinationGuid == "SOLR")
				(cbDestinationType.Items[1] as ComboBoxItem).IsSelected = true;
			if (SelectedObjectJob.DestinationGuid == "SOLRRESET")
				(cbDestinationType.Items[2] as ComboBoxItem).IsSelected = true;
			if (SelectedObjectJob.DestinationGuid == "OSINT")
				(cbDestinationType.Items[3] as ComboBoxItem).IsSelected = true;

			// selected_index counts only target sets, not the placeholder, which is why one is
			// added when the item is selected. If no set matches, -1 + 1 selects the placeholder.
			// A match at the third set (index 2) selects item 3.
			int selected_index = -1;
			int current_index = 0;
			List<ObjectTargetSet> lots = mainWindow.dbLocal.dbTargetManagement.SelectSimple();
			cbTargetSet.Items.Clear();
			cbTargetSet.Items.Add(ComboBoxItemAdd("", "-----"));
			foreach (ObjectTargetSet ots in lots) {
				cbTargetSet.Items.Add(ComboBoxItemAdd(ots.GuidTargetSet, ots.Name));
				if (SelectedObjectJob.SourceDatabase == ots.GuidTargetSet)
					selected_index = current_index;
				current_index++;
			}
			(cbTargetSet.Items[selected_index+1] as ComboBoxItem).IsSelected = true;

			txt_name.Text = SelectedObjectJob.Name;
			txt_address.Text = SelectedObjectJob.DestinationIp;

			rb_1.Checked += RadioButton_Checked;
			rb_2.Checked += RadioButton_Checked;
			rb_3.Checked += RadioButton_Checked;
			rb_6.Checked += RadioButton_Checked;

			// Repeat type codes "0" to "3" belong to rb_1, rb_2, rb_3 and rb_6. Save writes the
			// same codes back.
			if (SelectedObjectJob.RunRepeatType == "0") rb_1.IsChecked = true;
			else if (SelectedObjectJob.RunRepeatType == "1") {
				nsRepeatValue.Value = SelectedObjectJob.RunRepeatValue;
				rb_2.IsChecked = true;
			}
			else if (SelectedObjectJob.RunRepeatType == "2") {
				nsRepeatValue.Value = SelectedObjectJob.RunRepeatValue;
				rb_3.IsChecked = true;
			} else if (SelectedObjectJob.RunRepeatType == "3") {
				// Daily time is stored as an HHMM integer padded to four digits, e.g. 930 becomes
				// "0930", giving hour 09 and minute 30 (index 6); minutes off the five-minute grid
				// leave the minute box on its first item, "00".
				string hourMinute = SelectedObjectJob.RunRepeatValue.ToString("0000");
				string hour = hourMinute.Substring(0, 2);
				string minute = hourMinute.Substring(2, 2);
				// The hour is used directly as the list index, so "09" selects item 9.
				cbScheduleHour.SelectedIndex = Int32.Parse(hour);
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
		}

		/// <summary>
		/// Runs for each radio button that becomes checked and shows the schedule input that fits
		/// it. rb_1 uses Hidden, so the number box keeps its layout space. rb_6 uses Collapsed,
		/// which frees that space for the daily time panel.
		/// </summary>
		private void RadioButton_Checked(object sender, RoutedEventArgs e) {
			if (rb_1.IsChecked.Value) {
				spDailyAt.Visibility = Visibility.Collapsed;
				nsRepeatValue.Visibility = Visibility.Hidden;
			} else if (rb_2.IsChecked.Value) {
				spDailyAt.Visibility = Visibility.Collapsed;
				nsRepeatValue.Visibility = Visibility.Visible;
			} else if (rb_3.IsChecked.Value) {
				nsRepeatValue.Visibility = Visibility.Visible;
				spDailyAt.Visibility = Visibility.Collapsed;
			} else if (rb_6.IsChecked.Value) {
				nsRepeatValue.Visibility = Visibility.Collapsed;
				spDailyAt.Visibility = Visibility.Visible;
			}
		}

		/// <summary>
		/// Cancels typed input by setting Handled whenever the text holds a non-digit. For example
		/// "7" goes through and "7a" is blocked.
		/// </summary>
		private void NumberValidationTextBox(object sender, TextCompositionEventArgs e) {
			Regex regex = new Regex("[^0-9]+");
			e.Handled = regex.IsMatch(e.Text);
		}

		/// <summary>
		/// Builds a combo item whose Tag holds the stored code and whose Content holds the shown
		/// text.
		/// </summary>
		ComboBoxItem ComboBoxItemAdd(string _tag, string _content) {
			ComboBoxItem cbitem = new ComboBoxItem();
			cbitem.Content = _content;
			cbitem.Tag = _tag;
			return cbitem;
		}

		/// <summary>
		/// The checks run in order, and the first one that fails shows a message and returns before
		/// the job store is touched.
		/// </summary>
		private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e) {
			if (SelectedObjectJob.IsActive) {
				MessageBox.Show("Running job cannot be saved. Please STOP the job.", "Error");
				return;
			}
			if(txt_name.Text == "") {
				MessageBox.Show("Job name is missing.", "Error");
				return;
			}
			if(cbDestinationType.SelectedIndex == 0) {
				MessageBox.Show("Destination type not selected.", "Error");
				return;
			}
			if(cbTargetSet.SelectedIndex == 0) {
				MessageBox.Show("Target set not selected.", "Error");
				return;
			}
			// Index 3 is the OSINT destination, which needs no address. The same index hides the
			// address panel in cbDestinationType_SelectionChanged.
			if(txt_address.Text == "" && cbDestinationType.SelectedIndex != 3) {
				MessageBox.Show("IP address is missing.", "Error");
				return;
			}

			// The current record is removed before its replacement is inserted.
			string result = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);

			// The replacement gets a new GuidJob on every save, its run counters start at zero and
			// its status is Stopped. DateCreated is the number of whole seconds since 1970-01-01,
			// counted on the local clock. For daily runs, RunRepeatValue joins the hour and minute
			// item texts and parses them, so "09" and "30" give 930, the HHMM form the constructor
			// reads back.
			ObjectJob newJob = new ObjectJob() {
				GuidJob = Guid.NewGuid().ToString(),
				Name = txt_name.Text,
				SourceType = "d12",
				SourcePort = "",
				SourceUsername = "",
				SourcePassword = "",
				DestinationType = "d5",
				DestinationGuid = (cbDestinationType.SelectedItem as ComboBoxItem).Tag.ToString(),
				DestinationLabel = (cbDestinationType.SelectedItem as ComboBoxItem).Content.ToString(),
				SourceDatabase = (cbTargetSet.SelectedItem as ComboBoxItem).Tag.ToString(),
				SourceIp = (cbTargetSet.SelectedItem as ComboBoxItem).Content.ToString(),
				DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
				IsActive = false,
				RunElapsed = "",
				RunLastRun = "",
				RunNotProcessed = 0,
				RunProcessed = 0,
				RunProcessedTotal = 0,
				RunOffset = "0",
				RunLimit = "20", // Hardcoded
				RunRepeatTypeLabel = rb_1.IsChecked.Value ? rb_1.Content.ToString() : rb_2.IsChecked.Value ? rb_2.Content.ToString() : rb_3.IsChecked.Value ? rb_3.Content.ToString() : rb_6.IsChecked.Value ? rb_6.Content.ToString() : "",
				RunRepeatType = rb_1.IsChecked.Value ? "0" : rb_2.IsChecked.Value ? "1" : rb_3.IsChecked.Value ? "2" : rb_6.IsChecked.Value ? "3" : "",
				RunRepeatValue = rb_3.IsChecked.Value ? int.Parse(nsRepeatValue.Value.ToString()) : rb_2.IsChecked.Value ? int.Parse(nsRepeatValue.Value.ToString()) : rb_6.IsChecked.Value ? int.Parse((cbScheduleHour.SelectedItem as ComboBoxItem).Content.ToString() + (cbScheduleMinute.SelectedItem as ComboBoxItem).Content.ToString()) : 0,
				ActionIncreaseSequentially = false,
				ActionDeleteAfter = false,
				ActionBackupErrors = false,
				IsActiveStatus = "Stopped",

				DestinationIp = txt_address.Text,
				DestinationPort = "",
				DestinationUsername = "",
				DestinationPassword = "",

				JobType = "t5",
				GroupCharacters = "" // Hardcoded
			};

			// Only "OK" counts as success; this path sets IsSaved before closing, like
			// Delete.
			result = mainWindow.dbLocal.dbJobManagement.Insert(newJob);
			if (result == "OK") { IsSaved = true; this.Close(); }
			else {
				// On failure the original job object is inserted again to restore the deleted
				// record, the store's message is shown, and the window stays open.
				mainWindow.dbLocal.dbJobManagement.Insert(SelectedObjectJob);
				MessageBox.Show(result, "Error Saving Job");
			}
		}

		/// <summary>
		/// A running job is refused. Otherwise, after a Yes confirmation, the job is deleted,
		/// IsSaved is set and the window closes. The delete result is not checked.
		/// </summary>
		private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e) {
			if (SelectedObjectJob.IsActive) {
				MessageBox.Show("Running job cannot be deleted. Please STOP the job.", "Error");
			} else {
				MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE job?", "Delete confirmation", MessageBoxButton.YesNo);
				if (result == MessageBoxResult.Yes) {
					string deleteResult = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);
					IsSaved = true;
					Close();
				}
			}
		}

		/// <summary>
		/// Closes without changing anything in the store.
		/// </summary>
		private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Removes the blur that the constructor put on the main window.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			mainWindow.Effect = null;
		}

		/// <summary>
		/// Attached to PreviewKeyDown, which tunnels from the window down, so Escape closes the
		/// window whichever child control has focus.
		/// </summary>
		private void HandleEsc(object sender, KeyEventArgs e) {
			if (e.Key == Key.Escape) {
				this.Close();
			}
		}

		/// <summary>
		/// Hides the address panel for OSINT (index 3) and shows it for every other choice,
		/// including the placeholder.
		/// </summary>
		private void cbDestinationType_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if(cbDestinationType.SelectedIndex == 3) {
				panelAddress.Visibility = Visibility.Collapsed;
			} else {
				panelAddress.Visibility = Visibility.Visible;
			}
		}
	}
}
