/*
 * Lets the user choose which targets are shared with a given user group. On open the main window
 * is blurred and the web service returns the target rows for the current user and the group, which
 * fill the grid as they are. Selecting a row sets IsChecked on every row with that row's
 * GuidShared to the opposite of its old state. Save passes the checked rows for the group to the
 * service and closes only on "OK"; every close removes the blur.
 */
using RaldeDex.RaldeDexWS_IIS;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
    public partial class UM_SharedTargetByGroup : Window
    {
        public MainWindow mainWindow;
        ObjectUserGroup SelectedObjectUserGroup;
        List<ObjectShared> List;

        /// <summary>
        /// Becomes true only after the service accepts a save with "OK".
        /// </summary>
        public bool IsSaved = false;

        public UM_SharedTargetByGroup(ObjectUserGroup _objectUserGroup)
        {
            SelectedObjectUserGroup = _objectUserGroup;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Window_Closing sets this back to null, whichever of Save, Back or Escape closes the
            // window.
            mainWindow.Effect = new BlurEffect();

            InitializeComponent();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            List = mainWindow.webService.Shared_SelectTargetByGroup(mainWindow.ObjectUser, SelectedObjectUserGroup).ToList();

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
            List<ObjectShared> CheckedList = new List<ObjectShared>();

            // For example, rows X (checked) and Y (unchecked) send [X]; no checked rows send an
            // empty array.
            foreach (ObjectShared o in List)
            {
                if (o.IsChecked == true)
                {
                    CheckedList.Add(o);
                }
            }

            string Result = mainWindow.webService.Shared_InsertTargetByGroup(SelectedObjectUserGroup, CheckedList.ToArray());

            // Any other text is shown as the error and the dialog remains open for another try.
            if (Result == "OK")
            {
                IsSaved = true;
                Close();
            }
            else
            {
                MessageBox.Show(Result, "Error");
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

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

        private void radGridView_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removes the outline of the current cell by clearing its border brush.
                this.radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            ObjectShared os = (((RadGridView)sender).SelectedItem as ObjectShared);
            List<ObjectShared> newList = new List<ObjectShared>();

            if (os != null)
            {
                // Captured before the loop so all rows sharing the selected GuidShared are set to
                // one value, the opposite of the selected row's state.
                bool wasChecked = os.IsChecked;

                foreach (ObjectShared oss in List)
                {
                    if (oss.GuidShared == os.GuidShared)
                    {
                        if (wasChecked)
                        {
                            oss.IsChecked = false;
                        }
                        else
                        {
                            oss.IsChecked = true;
                        }
                    }

                    newList.Add(oss);
                }

                // The grid gets a new List instance holding the same updated objects in the same
                // order.
                List = newList;

                GetList();
            }
        }
    }
}
