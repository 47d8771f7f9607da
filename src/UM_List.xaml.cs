/*
 * Lists the users, user groups and user types in three grids and opens the dialogs that create,
 * edit or share them. Show loads the lists on a background task and binds them on the dispatcher.
 * Groups and types are fetched from the web service only on a non-local connection. Each grid's
 * selection handler stores the chosen row in a field and shows the buttons that act on it. Every
 * dialog goes through ShowDialog, which calls Show again once the dialog reports a save, so the
 * grids, counts and selections are rebuilt.
 */
using RaldeDex.RaldeDexWS_IIS;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UM_List.xaml
    /// </summary>
    public partial class UM_List : Page
    {
        /// <summary>
        /// These fields hold the selected row of each grid. The edit and share actions read them,
        /// and Show sets them back to null after every reload.
        /// </summary>
        private MainWindow mainWindow;
        private ObjectUser SelectedUser;
        private ObjectUserGroup SelectedUserGroup;
        private ObjectUserType SelectedUserType;

        public UM_List()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Loads users through the data layer. Groups and types live only on the server, so on a
        /// local connection their tabs and the user's group button stay hidden.
        /// </summary>
        public void Show()
        {
            // The busy indicator is turned on here on the UI thread. It is turned off on the
            // dispatcher in both the success and the error path, so a failed load does not leave
            // the page blocked.
            mainWindow.busy.IsBusy = true;
            mainWindow.busy.IsIndeterminate = true;
            mainWindow.busy.BusyContent = "";

            // The connection type is read once, before the background work starts, so the same
            // value decides both which lists are fetched and which tabs are shown.
            bool isServer = mainWindow.selectedObjectSysConnection.Type != "Local";

            Task.Run(() =>
            {
                try
                {
                List<ObjectUser> ListUser = mainWindow.dbLocal.dbUser.Select();
                // On a local connection empty arrays are used instead of the server lists, so the
                // labels read "(0)" and the grids bind to no rows rather than to null.
                ObjectUserGroup[] ListUserGroup = isServer ? mainWindow.webService.UserGroup_Select() : new ObjectUserGroup[0];
                ObjectUserType[] ListUserType = isServer ? mainWindow.webService.UserType_Select() : new ObjectUserType[0];

                // Labels, grids and tabs belong to the UI thread, so they are set through the
                // dispatcher, and only after all three lists have loaded.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    lblUsers.Content = "Users (" + ListUser.Count + ")";
                    lblUserGroups.Content = "User groups (" + ListUserGroup.Length + ")";
                    lblUserTypes.Content = "User types (" + ListUserType.Length + ")";
                    radGridViewUsers.ItemsSource = ListUser;
                    radGridViewUserGroups.ItemsSource = ListUserGroup;
                    radGridViewUserTypes.ItemsSource = ListUserType;
                    tabUserGroups.Visibility = isServer ? Visibility.Visible : Visibility.Collapsed;
                    tabUserTypes.Visibility = isServer ? Visibility.Visible : Visibility.Collapsed;

                    // The selections are lost on rebind, so the buttons that need one are hidden.
                    SelectedUser = null;
                    SelectedUserGroup = null;
                    SelectedUserType = null;
                    btnUserEdit.Visibility = Visibility.Collapsed;
                    btnUserGroups.Visibility = Visibility.Collapsed;
                    groupUserGroupSelected.Visibility = Visibility.Collapsed;
                    btnUserTypeEdit.Visibility = Visibility.Collapsed;

                    mainWindow.busy.IsBusy = false;
                });
                }
                catch (System.Exception ex)
                {
                    // Any failure while loading, from the database or the web service, ends up
                    // here. The grids keep whatever they showed before.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        mainWindow.busy.IsBusy = false;
                        MessageBox.Show(ex.Message, "Error");
                    });
                }
            });
        }

        /// <summary>
        /// Every dialog here closes without a DialogResult and reports a change through IsSaved;
        /// the lists are reloaded only then.
        /// </summary>
        private void ShowDialog(Window _window, System.Func<bool> _isSaved)
        {
            // The _isSaved delegate is read only after ShowDialog returns, so it sees the IsSaved
            // value the dialog set before closing. A dialog that set DialogResult to true would
            // skip the reload.
            if (_window.ShowDialog() == false && _isSaved())
            {
                Show();
            }
        }

        #region Users
        private void Button_Click_UserNew(object sender, RoutedEventArgs e)
        {
            UM_NewUserSimple window = new UM_NewUserSimple();
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_UserEdit(object sender, RoutedEventArgs e)
        {
            UserEdit();
        }

        private void UserEdit()
        {
            // A double-click on the grid with no row selected also reaches here, so nothing opens
            // without a selection.
            if (SelectedUser == null)
                return;
            UM_EditUser window = new UM_EditUser(SelectedUser);
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_UserGroups(object sender, RoutedEventArgs e)
        {
            UM_EditUserGroupUser window = new UM_EditUserGroupUser(SelectedUser);
            ShowDialog(window, () => window.IsSaved);
        }

        private void radGridViewUsers_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedUser = radGridViewUsers.SelectedItem as ObjectUser;
            btnUserEdit.Visibility = SelectedUser != null ? Visibility.Visible : Visibility.Collapsed;
            // The group button needs both a selected user and a visible user groups tab, and Show
            // makes that tab visible only on a server connection.
            btnUserGroups.Visibility = SelectedUser != null && tabUserGroups.Visibility == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void radGridViewUsers_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            UserEdit();
        }
        #endregion

        #region User groups
        private void Button_Click_UserGroupNew(object sender, RoutedEventArgs e)
        {
            UM_NewUserGroup window = new UM_NewUserGroup();
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_UserGroupEdit(object sender, RoutedEventArgs e)
        {
            UserGroupEdit();
        }

        private void UserGroupEdit()
        {
            // Returns without opening a dialog when no group is selected, because a double-click
            // can run this before any row is chosen.
            if (SelectedUserGroup == null)
                return;
            UM_EditUserGroup window = new UM_EditUserGroup(SelectedUserGroup);
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_SharedData(object sender, RoutedEventArgs e)
        {
            UM_SharedDataByGroup window = new UM_SharedDataByGroup(SelectedUserGroup);
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_SharedProject(object sender, RoutedEventArgs e)
        {
            UM_SharedProjectByGroup window = new UM_SharedProjectByGroup(SelectedUserGroup);
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_SharedTarget(object sender, RoutedEventArgs e)
        {
            UM_SharedTargetByGroup window = new UM_SharedTargetByGroup(SelectedUserGroup);
            ShowDialog(window, () => window.IsSaved);
        }

        private void radGridViewUserGroups_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedUserGroup = radGridViewUserGroups.SelectedItem as ObjectUserGroup;
            // groupUserGroupSelected is shown only while a group is selected, and Show collapses
            // it again after each reload.
            groupUserGroupSelected.Visibility = SelectedUserGroup != null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void radGridViewUserGroups_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            UserGroupEdit();
        }
        #endregion

        #region User types
        private void Button_Click_UserTypeNew(object sender, RoutedEventArgs e)
        {
            UM_NewUserType window = new UM_NewUserType();
            ShowDialog(window, () => window.IsSaved);
        }

        private void Button_Click_UserTypeEdit(object sender, RoutedEventArgs e)
        {
            UserTypeEdit();
        }

        private void UserTypeEdit()
        {
            // Uses the same guard as users and groups: without a selected type, no dialog opens.
            if (SelectedUserType == null)
                return;
            UM_EditUserType window = new UM_EditUserType(SelectedUserType);
            ShowDialog(window, () => window.IsSaved);
        }

        private void radGridViewUserTypes_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            SelectedUserType = radGridViewUserTypes.SelectedItem as ObjectUserType;
            btnUserTypeEdit.Visibility = SelectedUserType != null ? Visibility.Visible : Visibility.Collapsed;
        }

        private void radGridViewUserTypes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            UserTypeEdit();
        }
        #endregion

        private void radGridView_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            // Works on whichever grid raised the event. Clearing CurrentBorderBrush hides the
            // border drawn around the current cell.
            RadGridView grid = sender as RadGridView;
            if (grid.CurrentCell != null)
            {
                grid.CurrentCell.CurrentBorderBrush = null;
            }
        }
    }
}
