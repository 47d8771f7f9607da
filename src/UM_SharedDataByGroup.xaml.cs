/*
 * Chooses which shared data items a user group can reach. The constructor asks
 * Shared_SelectDataByGroup for the items for the main window's ObjectUser and this group, then
 * binds them to the grid. Selecting a row flips IsChecked on every item with that row's
 * GuidShared. Save passes only the ticked items, together with the group, to
 * Shared_InsertDataByGroup. An "OK" reply sets IsSaved and closes the window; anything else is
 * shown as the error.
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
    public partial class UM_SharedDataByGroup : Window
    {
        public MainWindow mainWindow;

        private ObjectUserGroup SelectedObjectUserGroup;

        private List<ObjectShared> List;

        public bool IsSaved = false;

        public UM_SharedDataByGroup(ObjectUserGroup _objectUserGroup)
        {
            SelectedObjectUserGroup = _objectUserGroup;

            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            List = mainWindow.webService.Shared_SelectDataByGroup(mainWindow.ObjectUser, SelectedObjectUserGroup).ToList();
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
            // Unticked items are left out, so an empty array is sent when nothing is ticked.
            List<ObjectShared> tempList = new List<ObjectShared>();

            foreach (ObjectShared infoCB in List)
            {
                if (infoCB.IsChecked)
                {
                    tempList.Add(infoCB);
                }
            }

            string result = mainWindow.webService.Shared_InsertDataByGroup(SelectedObjectUserGroup, tempList.ToArray());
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

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // Each selection change toggles: the chosen row's tick is read once, then every item
            // that shares its GuidShared gets the opposite value.
            ObjectShared selected = radGridView.SelectedItem as ObjectShared;
            List<ObjectShared> tempList = new List<ObjectShared>();
            if (selected != null)
            {
                // Captured first because selected is one of the items flipped inside the loop.
                bool wasChecked = selected.IsChecked;
                foreach (ObjectShared shared in List)
                {
                    if (shared.GuidShared == selected.GuidShared)
                    {
                        if (wasChecked == true)
                        {
                            shared.IsChecked = false;
                        }
                        else
                        {
                            shared.IsChecked = true;
                        }
                    }
                    // Every item is carried over in order; the list is then replaced and rebound
                    // so the grid shows the new ticks.
                    tempList.Add(shared);
                }
                List = tempList;
                GetList();
            }
        }
    }
}
