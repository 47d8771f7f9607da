/*
 * Lets the signed-in user choose which other users a data set is shared with, in a dialog that
 * blurs the main window while open. The constructor builds a share key from the data set's
 * GuidDataSet and the user's Guid, loads candidate rows from the web service and drops the user's
 * own row. Selecting a row toggles its IsChecked, and Save sends the checked rows under the same
 * key. The blur added on open is removed when the window closes, whether Save, Back or Escape
 * closes it.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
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
    public partial class UM_SharedDataByUser : Window
    {
        public MainWindow mainWindow;
        /// <summary>
        /// Built once in the constructor and reused by Save, so the load and the insert carry the
        /// same GuidShared and GuidUserOwner.
        /// </summary>
        ObjectShared SelectedObjectShared;
        ObjectDataSet SelectedDataSet;
        List<ObjectShared> List;

        /// <summary>
        /// Stays false unless the service answered exactly "OK" to a save.
        /// </summary>
        public bool IsSaved = false;

        public UM_SharedDataByUser(ObjectDataSet _SelectedDataSet)
        {
            SelectedDataSet = _SelectedDataSet;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            InitializeComponent();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);


            SelectedObjectShared = new ObjectShared()
            {
                GuidShared = SelectedDataSet.GuidDataSet,
                GuidUserOwner = mainWindow.ObjectUser.Guid
            };

            List = mainWindow.webService.Shared_SelectDataByUser(SelectedObjectShared).ToList();

            // Removes at most one row, the first whose GuidUser equals the current user's; the
            // break also ends the loop before RemoveAt shifts any later index.
            for (int i = 0; i < List.Count; i++)
            {
                if (List[i].GuidUser == mainWindow.ObjectUser.Guid)
                {
                    List.RemoveAt(i);
                    break;
                }
            }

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
            // For example, with rows A (checked), B (unchecked) and C (checked), the service
            // receives [A, C]; with nothing checked it receives an empty array.
            List<ObjectShared> CheckedList = new List<ObjectShared>();

            foreach (ObjectShared o in List)
            {
                if (o.IsChecked == true)
                {
                    CheckedList.Add(o);
                }
            }

            string Result = mainWindow.webService.Shared_InsertDataByUser(SelectedObjectShared, CheckedList.ToArray());

            // Any other reply text is shown as the error, and the window stays open with the
            // checkmarks kept.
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
            // Undoes the blur set in the constructor for every path that closes this window.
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
                this.radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            ObjectShared os = (((RadGridView)sender).SelectedItem as ObjectShared);
            List<ObjectShared> newList = new List<ObjectShared>();

            if (os != null)
            {
                // The selected row's old state decides one new value for every row with the same
                // GuidUser, so those rows end up equal even if they differed before.
                bool wasChecked = os.IsChecked;

                foreach (ObjectShared oss in List)
                {
                    if (oss.GuidUser == os.GuidUser)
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

                // The rows are the same objects in the same order; only the List instance is new,
                // and GetList hands that new instance to the grid so the changed checkmarks are
                // shown.
                List = newList;

                GetList();
            }
        }
    }
}
