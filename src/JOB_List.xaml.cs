using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace RaldeDex
{
    /// <summary>
    /// The jobs: new and edit windows by job type, and the job engine (JobTask_backup) that runs
    /// them. A job runs only while an engine started here runs it; the engine writes its progress
    /// into the job record and, for auto-enrol, its figures into lblHeader.
    /// </summary>
    public partial class JOB_List : Page
    {
        private MainWindow mainWindow;
        private List<ObjectJob> ListJob;
        private ObjectJob SelectedJob;

        /// <summary>
        /// The engines started here, by GuidJob, until their run ends.
        /// </summary>
        private Dictionary<string, JobTask_backup> dictionaryRunning = new Dictionary<string, JobTask_backup>();

        /// <summary>
        /// Reloads the list every 2 s while a job runs, so its counters move.
        /// </summary>
        private DispatcherTimer timerRefresh = new DispatcherTimer() { Interval = TimeSpan.FromSeconds(2) };

        public JOB_List()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
            timerRefresh.Tick += (sender, e) => GetList();
        }

        public void Show()
        {
            lblHeader.Content = "Jobs";
            GetList();
        }

        /// <summary>
        /// A running job is shown as its engine's job, with the live counters and IsActive that
        /// the edit windows check. A job stored as active that no engine here runs (the program
        /// ended during its run) is stored as stopped.
        /// </summary>
        private void GetList()
        {
            foreach (string guid in dictionaryRunning.Where(item => item.Value.t.IsCompleted).Select(item => item.Key).ToList())
            {
                dictionaryRunning.Remove(guid);
            }
            if (dictionaryRunning.Count == 0) timerRefresh.Stop();

            ListJob = mainWindow.dbLocal.dbJobManagement.Select();
            for (int i = 0; i < ListJob.Count; i++)
            {
                if (dictionaryRunning.ContainsKey(ListJob[i].GuidJob))
                {
                    ListJob[i] = dictionaryRunning[ListJob[i].GuidJob].SelectedObjectJob;
                }
                else if (ListJob[i].IsActive)
                {
                    ListJob[i].IsActive = false;
                    ListJob[i].IsActiveStatus = "Stopped";
                    mainWindow.dbLocal.dbJobManagement.UpdateRun(ListJob[i]);
                }
            }

            string selectedGuid = SelectedJob != null ? SelectedJob.GuidJob : null;
            radGridView.ItemsSource = ListJob;
            radGridView.SelectedItem = ListJob.FirstOrDefault(job => job.GuidJob == selectedGuid);
            SelectedJob = radGridView.SelectedItem as ObjectJob;
            ValidateButtons();
        }

        private void ValidateButtons()
        {
            bool isRunning = SelectedJob != null && dictionaryRunning.ContainsKey(SelectedJob.GuidJob);
            btnEdit.Visibility = SelectedJob != null ? Visibility.Visible : Visibility.Collapsed;
            btnDelete.Visibility = SelectedJob != null ? Visibility.Visible : Visibility.Collapsed;
            btnStart.Visibility = SelectedJob != null && !isRunning ? Visibility.Visible : Visibility.Collapsed;
            btnStop.Visibility = isRunning ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// A stopped job that has not run, for the windows that edit a new job: folder or
        /// database import "t1" (JOB_Edit), migration "t2", reset "t6" (to Solr, the one
        /// destination JOB_EditReset offers).
        /// </summary>
        private ObjectJob NewJob(string _jobType)
        {
            return new ObjectJob()
            {
                GuidJob = Guid.NewGuid().ToString(),
                Name = "",
                JobType = _jobType,
                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                IsActive = false,
                IsActiveStatus = "Stopped",
                SourceType = "",
                DestinationType = "",
                DestinationGuid = _jobType == "t6" ? "SOLRRESET" : "",
                RunElapsed = "",
                RunLastRun = "",
                RunOffset = "0",
                RunLimit = "100",
                RunRepeatType = "0",
                IsDirectoryStructure = true,
                IsCheckQuality = "False",
                GroupCharacters = _jobType == "t2" ? "0" : "",
                Param_1 = "1"
            };
        }

        /// <summary>
        /// Opens the job's edit window by its type: migration "t2", commit "t5", reset "t6",
        /// else JOB_Edit. Auto-enrol "t4" and revalidate "t3" jobs have none; they are deleted
        /// and made anew.
        /// </summary>
        public void Edit()
        {
            if (SelectedJob == null)
                return;

            if (SelectedJob.JobType == "t2") new JOB_EditMigration(SelectedJob).ShowDialog();
            else if (SelectedJob.JobType == "t5") new JOB_EditCommit(SelectedJob).ShowDialog();
            else if (SelectedJob.JobType == "t6") new JOB_EditReset(SelectedJob).ShowDialog();
            else if (SelectedJob.JobType == "t3" || SelectedJob.JobType == "t4")
            {
                MessageBox.Show("This job cannot be edited. Please delete it and create a new one.", "Info");
                return;
            }
            else new JOB_Edit(SelectedJob).ShowDialog();
            GetList();
        }

        private void Button_Click_NewImport(object sender, RoutedEventArgs e)
        {
            new JOB_Edit(NewJob("t1")).ShowDialog();
            GetList();
        }

        private void Button_Click_NewAutoEnroll(object sender, RoutedEventArgs e)
        {
            new JOB_NewAutoEnroll().ShowDialog();
            GetList();
        }

        private void Button_Click_NewRevalidate(object sender, RoutedEventArgs e)
        {
            new JOB_NewRevalidate().ShowDialog();
            GetList();
        }

        private void Button_Click_NewCommit(object sender, RoutedEventArgs e)
        {
            new JOB_NewCommit().ShowDialog();
            GetList();
        }

        private void Button_Click_NewReset(object sender, RoutedEventArgs e)
        {
            new JOB_EditReset(NewJob("t6")).ShowDialog();
            GetList();
        }

        private void Button_Click_NewMigration(object sender, RoutedEventArgs e)
        {
            new JOB_EditMigration(NewJob("t2")).ShowDialog();
            GetList();
        }

        private void Button_Click_Edit(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        private void Button_Click_Delete(object sender, RoutedEventArgs e)
        {
            if (SelectedJob.IsActive)
            {
                MessageBox.Show("Running job cannot be deleted. Please STOP the job.", "Error");
                return;
            }
            if (MessageBox.Show("Are you sure you want to DELETE job?", "Delete confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                string result = mainWindow.dbLocal.dbJobManagement.Delete(SelectedJob);
                if (result != "OK") MessageBox.Show(result, "Error");
                GetList();
            }
        }

        /// <summary>
        /// Start opens the job's connections (and, for a folder import into media, asks for the
        /// files' details) before the run begins in the background.
        /// </summary>
        private void Button_Click_Start(object sender, RoutedEventArgs e)
        {
            JobTask_backup jobTask = new JobTask_backup() { SelectedObjectJob = SelectedJob, mainWindow = mainWindow };
            try
            {
                if (!jobTask.Start())
                {
                    MessageBox.Show("Job could not be started. Please check its connections.", "Error");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                return;
            }
            dictionaryRunning.Add(SelectedJob.GuidJob, jobTask);
            timerRefresh.Start();
            GetList();
        }

        /// <summary>
        /// The engine stops at its next check and stores the job as finished.
        /// </summary>
        private void Button_Click_Stop(object sender, RoutedEventArgs e)
        {
            dictionaryRunning[SelectedJob.GuidJob].cts.Cancel();
            GetList();
        }

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedJob = radGridView.SelectedItem as ObjectJob;
            ValidateButtons();
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Edit();
        }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }
    }
}
