/*
 * Lets the user choose which projects are shared with a given user group. The constructor blurs
 * the main window, asks the web service for the project rows for the current user and the group,
 * and shows them in the grid unchanged. Selecting a row flips IsChecked on it and on every row
 * with the same GuidShared. Save sends only the checked rows for the group and closes on an "OK"
 * reply, and closing by any path removes the blur.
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
    public partial class UM_SharedProjectByGroup : Window
    {
        public MainWindow mainWindow;
        ObjectUserGroup SelectedObjectUserGroup;
        List<ObjectShared> List;

        /// <summary>
        /// Stays false unless a save got the reply "OK".
        /// </summary>
        public bool IsSaved = false;

        public UM_SharedProjectByGroup(ObjectUserGroup _objectUserGroup)
        {
            SelectedObjectUserGroup = _objectUserGroup;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // Set before the window is built; Window_Closing clears it, so Save, Back and Escape
            // all restore the main window.
            mainWindow.Effect = new BlurEffect();

            InitializeComponent();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            List = mainWindow.webService.Shared_SelectProjectByGroup(mainWindow.ObjectUser, SelectedObjectUserGroup).ToList();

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

            // For example, four rows with two checked send an array of two; with none checked an
            // empty array is sent.
            foreach (ObjectShared o in List)
            {
                if (o.IsChecked == true)
                {
                    CheckedList.Add(o);
                }
            }

            string Result = mainWindow.webService.Shared_InsertProjectByGroup(SelectedObjectUserGroup, CheckedList.ToArray());

            // On any other reply the service text is shown and the window stays open.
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
                // Clears the border brush of the new current cell, so no cell outline is drawn.
                this.radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            ObjectShared os = (((RadGridView)sender).SelectedItem as ObjectShared);
            List<ObjectShared> newList = new List<ObjectShared>();

            if (os != null)
            {
                // Read once before the loop, so every row matching by GuidShared gets the opposite
                // of the selected row's old state rather than each flipping its own.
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

                // Same objects and order; the new List instance is what GetList assigns to the
                // grid.
                List = newList;

                GetList();
            }
        }
    }
}
