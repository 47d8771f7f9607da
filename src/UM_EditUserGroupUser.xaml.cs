/*
 * Lets the user tick which user groups a given user belongs to. The constructor fetches the
 * ObjectUserGroupUser entries from UserGroup_SelectUser and binds them to the grid. Selecting a
 * row flips the tick on every entry that shares that row's group Guid. Save passes only the ticked
 * entries to UserGroup_InsertUser. The List field is the one state that loading, toggling and
 * saving share; the toggle handler replaces it with a new list of the same objects. An "OK" reply
 * sets IsSaved and closes the window; any other reply is shown as the error.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Telerik.Windows.Controls.GridView;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    public partial class UM_EditUserGroupUser : Window
    {
        public MainWindow mainWindow;

        private ObjectUser SelectedObjectUser;

        /// <summary>
        /// Holds the grid's rows. Save reads the IsChecked values on these objects, so ticks live
        /// only here until Save sends them.
        /// </summary>
        private List<ObjectUserGroupUser> List;

        public bool IsSaved = false;

        public UM_EditUserGroupUser(ObjectUser _objectUser)
        {
            SelectedObjectUser = _objectUser;

            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            List = mainWindow.webService.UserGroup_SelectUser(SelectedObjectUser).ToList();
            GetList();
        }

        public void GetList()
        {
            radGridView.ItemsSource = List;
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Save()
        {
            // Unticked entries are left out, so the service gets just the chosen groups; if none
            // are ticked, an empty array is still sent.
            List<ObjectUserGroupUser> tempList = new List<ObjectUserGroupUser>();

            foreach (ObjectUserGroupUser infoCB in List)
            {
                if (infoCB.IsChecked)
                {
                    tempList.Add(infoCB);
                }
            }

            string result = mainWindow.webService.UserGroup_InsertUser(SelectedObjectUser, tempList.ToArray());
            if (result == "OK")
            {
                IsSaved = true;
                Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        /// <summary>
        /// Wired to the grid: Enter saves.
        /// </summary>
        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                Save();
            }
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

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removes the border drawn around the current cell.
                this.radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        /// <summary>
        /// Toggles IsChecked for every item whose GuidUserGroup matches the selected row, taking the
        /// new state from that row before it is changed, then rebinds the list so the grid
        /// refreshes. Reselecting the same row raises no selection change and does not toggle.
        /// </summary>
        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            ObjectUserGroupUser selected = radGridView.SelectedItem as ObjectUserGroupUser;
            List<ObjectUserGroupUser> tempList = new List<ObjectUserGroupUser>();
            if (selected != null)
            {
                // Read before the loop because the selected row is itself in List and gets flipped
                // inside it. For example, if the selected row is ticked, the loop unticks every
                // entry of that group, the selected one included.
                bool wasChecked = selected.IsChecked;

                foreach (ObjectUserGroupUser groupUser in List)
                {
                    if (groupUser.GuidUserGroup == selected.GuidUserGroup)
                    {
                        if (wasChecked)
                        {
                            groupUser.IsChecked = false;
                        }
                        else
                        {
                            groupUser.IsChecked = true;
                        }
                    }
                    // Every entry is copied, changed or not, so the new list keeps all rows in
                    // their original order.
                    tempList.Add(groupUser);
                }
                List = tempList;
                GetList();
            }
        }
    }
}
