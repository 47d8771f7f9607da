using RaldeDex.RaldeDexWS_IIS;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for DM_List.xaml
    /// </summary>
    public partial class DM_List : Page
    {
        private MainWindow mainWindow;
        private List<ObjectDataSet> ListDataSet;
        private ObjectDataSet SelectedDataSet;

        public DM_List()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Loads the media sets into the grid and the target sets into the target import box.
        /// The selection is lost on reload, so the buttons that need one are hidden again.
        /// </summary>
        public void Show()
        {
            mainWindow.busy.IsBusy = true;
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.BusyContent = "";

            Task.Run(() =>
            {
                ListDataSet = mainWindow.dbLocal.dbDataManagement.Select(new DataManagementSearch());
                List<ObjectTargetSet> ListTargetSet = mainWindow.dbLocal.dbTargetManagement.SelectSimple();

                Application.Current.Dispatcher.Invoke(() =>
                {
                    lblHeader.Content = "Media Sets (" + ListDataSet.Count + ")";
                    radGridView.ItemsSource = ListDataSet;
                    cbTargetSet.ItemsSource = ListTargetSet;
                    SelectedDataSet = null;
                    ValidateButtons();
                    mainWindow.busy.IsBusy = false;
                });
            });
        }

        /// <summary>
        /// Edit is offered only to the set's creator, and Share also needs a Postgresql
        /// connection, as for target sets and projects.
        /// </summary>
        private void ValidateButtons()
        {
            bool isOwner = SelectedDataSet != null && SelectedDataSet.UserCreatedGuid == mainWindow.ObjectUser.Guid;
            btnImport.Visibility = SelectedDataSet != null ? Visibility.Visible : Visibility.Collapsed;
            btnAddStream.Visibility = btnImport.Visibility;
            btnEdit.Visibility = isOwner ? Visibility.Visible : Visibility.Collapsed;
            btnShare.Visibility = isOwner && mainWindow.selectedObjectSysConnection.Type == "Postgresql" ? Visibility.Visible : Visibility.Collapsed;
        }

        public void New()
        {
            DM_New window = new DM_New();
            if (window.ShowDialog() == false && window.IsSaved)
            {
                Show();
            }
        }

        public void Edit()
        {
            if (SelectedDataSet == null || btnEdit.Visibility != Visibility.Visible)
                return;

            DM_Edit window = new DM_Edit(SelectedDataSet);
            if (window.ShowDialog() == false && window.IsSaved)
            {
                Show();
            }
        }

        public void Share()
        {
            UM_SharedDataByUser window = new UM_SharedDataByUser(SelectedDataSet);
            if (window.ShowDialog() == false)
            {
                Show();
            }
        }

        /// <summary>
        /// Picks the files, asks DM_ImportDetails for the metadata they share, and imports them
        /// into the set _guidParent; in "Target" mode as files of the target _guidTargetProfile,
        /// which the target enrolment stores them under. The filter chosen gives the FileType
        /// that DM_ImportWindow reads: images "1", videos "2", documents "4". The list reloads
        /// for the new totals.
        /// </summary>
        private void Import(string _mode, string _guidParent, string _guidTargetProfile = "")
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            // The media are stored by paths relative to the program's folder, which the dialog
            // must not leave as the current directory.
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.webp|Videos|*.mp4;*.avi;*.mkv;*.mov;*.wmv|Documents|*.pdf;*.doc;*.docx";
            if (openFileDialog.ShowDialog() != true)
                return;

            DM_ImportDetails details = new DM_ImportDetails();
            // Target images are checked for rotation unless the user turns it off.
            if (_mode == "Target") details.confRotationCheck.SelectedIndex = 1;
            if (details.ShowDialog() == false && details.IsSaved)
            {
                ObjectFrame objectFrame = details.SelectedObjectFrame.Clone();
                objectFrame.FileType = new string[] { "1", "2", "4" }[openFileDialog.FilterIndex - 1];
                objectFrame.GuidParent = _guidParent;
                if (_mode == "Target")
                {
                    objectFrame.GuidTargetSet = _guidParent;
                    objectFrame.GuidTargetProfile = _guidTargetProfile;
                }
                objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;

                DM_ImportWindow window = new DM_ImportWindow(objectFrame, openFileDialog.FileNames, _mode, details.ParamCalculateAgeGender, details.ParamExpectedFaces, details.ParamRotationCheck);
                window.ShowDialog();
                Show();
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            New();
        }

        private void Button_Click_Edit(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        private void Button_Click_Share(object sender, RoutedEventArgs e)
        {
            Share();
        }

        private void Button_Click_Import(object sender, RoutedEventArgs e)
        {
            Import("Media", SelectedDataSet.GuidDataSet);
        }

        private void Button_Click_AddStream(object sender, RoutedEventArgs e)
        {
            AddStream();
        }

        /// <summary>
        /// Adds a camera or IP stream (FileType "3") to the selected set, for the stream views,
        /// surveillance, gate mode and thermal screening. DM_ImportDetails gives its details:
        /// "Camera (DirectShow)" (t2) or "IP stream" (t11) as the source type, and the device
        /// index or the URL as the file URL, which those views open. No media file is stored.
        /// </summary>
        private void AddStream()
        {
            DM_ImportDetails details = new DM_ImportDetails();
            if (details.ShowDialog() == false && details.IsSaved)
            {
                ObjectFrame objectFrame = details.SelectedObjectFrame.Clone();
                if ((objectFrame.FileSourceType != "t2" && objectFrame.FileSourceType != "t11") || objectFrame.FileUrl == "")
                {
                    MessageBox.Show("Please choose \"Camera (DirectShow)\" or \"IP stream\" as the source type and give the device index or URL as the file URL.", "Error");
                    return;
                }
                objectFrame.Guid = System.Guid.NewGuid().ToString();
                objectFrame.GuidParent = SelectedDataSet.GuidDataSet;
                objectFrame.FileType = "3";
                objectFrame.IsImage = "0";
                objectFrame.IsVideo = "0";
                objectFrame.IsStream = "1";
                objectFrame.FileName = objectFrame.FileSourceName != "" ? objectFrame.FileSourceName : objectFrame.FileUrl;
                objectFrame.FileExtension = "";
                objectFrame.FileNameFull = objectFrame.FileName;
                objectFrame.FileDateCreated = objectFrame.FileDateImported = ((int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds).ToString();
                objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                mainWindow.dbLocal.dbDataManagementItem.Insert(objectFrame);
                Show();
            }
        }

        private void Button_Click_ImportTarget(object sender, RoutedEventArgs e)
        {
            ObjectList objectTarget = cbTarget.SelectedItem as ObjectList;
            if (objectTarget == null)
            {
                MessageBox.Show("Please select target set and target.", "Error");
                return;
            }
            Import("Target", objectTarget.GuidTargetSet, objectTarget.GuidTargetProfile);
        }

        private void cbTargetSet_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ObjectTargetSet objectTargetSet = cbTargetSet.SelectedItem as ObjectTargetSet;
            cbTarget.ItemsSource = objectTargetSet == null ? null : mainWindow.dbLocal.dbTargetManagementProfile.SelectSimple(new ObjectList() { GuidTargetSet = objectTargetSet.GuidTargetSet });
        }

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedDataSet = radGridView.SelectedItem as ObjectDataSet;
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
