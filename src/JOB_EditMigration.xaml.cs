/*
 * Lets the user edit a migration job between a source and a destination PostgreSQL database, each
 * described by address, port, user, password and database name. The constructor copies the stored
 * job into the form. Save opens and then closes a test connection to each database, deletes the
 * stored job and inserts a rebuilt one, and puts the original back if the insert fails. Like the
 * commit editor, it blurs the main window while open and clears the blur when it closes.
 */
using Npgsql;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex {
    public partial class JOB_EditMigration : Window {
        MainWindow mainWindow;
        /// <summary>
        /// The job being edited. Save and Delete use it to find the stored record, and it is
        /// reinserted if a save fails.
        /// </summary>
        public ObjectJob SelectedObjectJob;
		/// <summary>
		/// True after a successful save or a delete, so a true value means the stored jobs changed.
		/// </summary>
		public bool IsSaved = false;
		
		public JOB_EditMigration(ObjectJob _selectedObjectJob) {
			SelectedObjectJob = _selectedObjectJob;
			mainWindow = (System.Windows.Application.Current.MainWindow as MainWindow);
			InitializeComponent();
			mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
			PreviewKeyDown += new KeyEventHandler(HandleEsc);

			txt_name.Text = SelectedObjectJob.Name;
			txt_source_name.Text = SelectedObjectJob.SourceDatabase;
			txt_ip.Text = SelectedObjectJob.SourceIp;
			txt_port.Text = SelectedObjectJob.SourcePort;
			txt_username.Text = SelectedObjectJob.SourceUsername;
			txt_password.Password = SelectedObjectJob.SourcePassword;
			txt_destination_name.Text = SelectedObjectJob.DestinationDatabase;
			txt_ipTo.Text = SelectedObjectJob.DestinationIp;
			txt_portTo.Text = SelectedObjectJob.DestinationPort;
			txt_usernameTo.Text = SelectedObjectJob.DestinationUsername;
			txt_passwordTo.Password = SelectedObjectJob.DestinationPassword;
			txt_limit.Text = SelectedObjectJob.RunLimit;

			// GroupCharacters is shown in the start-from box, and Save writes that box back to
			// GroupCharacters.
			txt_startFrom.Text = SelectedObjectJob.GroupCharacters;
			// "v1" selects the second source version item. Any other value leaves the combo as it
			// was, and Save reads the Tag of whatever is selected.
			if (SelectedObjectJob.SourceVersion == "v1") cb_sourceVersion.SelectedIndex = 1;
		}

		/// <summary>
		/// Both databases must accept a connection before the stored job is changed, so a failed
		/// test leaves the store untouched.
		/// </summary>
		private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e) {
			if (SelectedObjectJob.IsActive) {
				MessageBox.Show("Running job cannot be saved. Please STOP the job.", "Error");
				return;
			}
			if (txt_name.Text == "") {
				MessageBox.Show("Job name is missing..", "Error");
				return;
			}

			// Connection test
			DbPostgreSQL dbpqSource = new DbPostgreSQL() {
				ConnectionIp = txt_ip.Text,
				ConnectionPort = txt_port.Text,
				ConnectionUsername = txt_username.Text,
				ConnectionPassword = txt_password.Password,
				DatabaseName = txt_source_name.Text
			};
			// Open reports success as "OK". Any other result stops the save, and a successful test
			// connection is closed straight away.
			string openResult = dbpqSource.Open();
			if (openResult != "OK") {
				MessageBox.Show("Database connection not established with source.", "Error");
				return;
			} else dbpqSource.Close();

			// Connection test 2
			DbPostgreSQL dbpqDestination = new DbPostgreSQL() {
				ConnectionIp = txt_ipTo.Text,
				ConnectionPort = txt_portTo.Text,
				ConnectionUsername = txt_usernameTo.Text,
				ConnectionPassword = txt_passwordTo.Password,
				DatabaseName = txt_destination_name.Text
			};
			// The same test for the destination, run only after the source test has passed.
			string openResult2 = dbpqDestination.Open();
			if (openResult2 != "OK") {
				MessageBox.Show("Database connection not established with destination.", "Error");
				return;
			} else dbpqDestination.Close();

			// The old record is deleted before the insert; if the insert fails, the original job
			// is stored again and an error is shown.
			string result = mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);

			// Unlike the commit editor, the existing GuidJob is kept. Run counters start at zero,
			// the offset is "0", and the limit is taken from its text box as typed. The schedule
			// fields are left empty with a repeat value of 0.
			ObjectJob newJob = new ObjectJob() {
				GuidJob = SelectedObjectJob.GuidJob,
				Name = txt_name.Text,
				JobType = "t2",
				SourceType = "d8",
				SourceIp = txt_ip.Text,
				SourceDatabase = txt_source_name.Text,
				SourcePort = txt_port.Text,
				SourceUsername = txt_username.Text,
				SourcePassword = txt_password.Password,
				DestinationDatabase = txt_destination_name.Text,
				DestinationIp = txt_ipTo.Text,
				DestinationPort = txt_portTo.Text,
				DestinationUsername = txt_usernameTo.Text,
				DestinationPassword = txt_passwordTo.Password,
				DestinationType = "d4",
				DestinationGuid = "",
				DestinationLabel = "",
				DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
				IsActive = false,
				RunElapsed = "",
				RunLastRun = "",
				RunNotProcessed = 0,
				RunProcessed = 0,
				RunProcessedTotal = 0,
				RunOffset = "0", // Hardcoded
				RunLimit = txt_limit.Text,
				RunRepeatTypeLabel = "",
				RunRepeatType = "",
				RunRepeatValue = 0,
				ActionIncreaseSequentially = false,
				ActionDeleteAfter = false,
				ActionBackupErrors = false,
				IsActiveStatus = "Stopped",
				SourceVersion = (cb_sourceVersion.SelectedItem as ComboBoxItem).Tag.ToString(),
				GroupCharacters = txt_startFrom.Text
			};

			result = mainWindow.dbLocal.dbJobManagement.Insert(newJob);
			// Only "OK" counts as a successful insert.
			if (result == "OK") {
				IsSaved = true;
				this.Close(); 
			} else {
				// Inserting the original job object again restores the deleted record. The store's
				// message is shown and the window stays open.
				mainWindow.dbLocal.dbJobManagement.Insert(SelectedObjectJob);
				MessageBox.Show(result, "Error Saving Job");
			}
		}

		/// <summary>
		/// Blocks typed input that holds any non-digit, so "5" goes through and "5x" is rejected.
		/// </summary>
		private void NumberValidationTextBox(object sender, TextCompositionEventArgs e) {
			Regex regex = new Regex("[^0-9]+");
			e.Handled = regex.IsMatch(e.Text);
		}


		/// <summary>
		/// A running job is refused. After a Yes confirmation the job is deleted, IsSaved is set
		/// and the window closes.
		/// </summary>
		private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e) {
			if (SelectedObjectJob.IsActive) {
				MessageBox.Show("Running job cannot be deleted. Please STOP the job.", "Error");
			} else {
				MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE job?", "Delete confirmation", MessageBoxButton.YesNo);
				if (result == MessageBoxResult.Yes) {
					mainWindow.dbLocal.dbJobManagement.Delete(SelectedObjectJob);
					IsSaved = true;
					Close();
				}
			}
		}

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
		/// Attached to the tunnelling PreviewKeyDown event, so Escape closes the window from any
		/// focused control.
		/// </summary>
		private void HandleEsc(object sender, KeyEventArgs e) {
			if (e.Key == Key.Escape) {
				this.Close();
			}
		}
	}
}
