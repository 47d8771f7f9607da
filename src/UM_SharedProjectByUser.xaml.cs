/*
 * Lets the signed-in user choose the users a project set is shared with. The constructor blurs the
 * main window, builds the ObjectShared that names the project and its owner, and loads the rows
 * from the web service before the window shows. Clicking a row flips the check on every row of
 * that user. Save sends the checked rows with the same key and sets IsSaved when the service
 * answers "OK".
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
    public partial class UM_SharedProjectByUser : Window
    {
        public MainWindow mainWindow;

        ObjectShared SelectedObjectShared;
        ObjectProjectSet SelectedProjectSet;
        List<ObjectShared> List;

        public bool IsSaved = false;

        public UM_SharedProjectByUser(ObjectProjectSet _SelectedProjectSet)
        {
            SelectedProjectSet = _SelectedProjectSet;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            InitializeComponent();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);


            // Identifies what is being shared (the project) and who owns it (the signed-in
            // user). The same object is sent back on Save.
            SelectedObjectShared = new ObjectShared()
            {
                GuidShared = SelectedProjectSet.GuidProjectSet,
                GuidUserOwner = mainWindow.ObjectUser.Guid
            };

            // The service is called on the UI thread inside the constructor. The window appears
            // only after the list arrives, and a failed call throws out of the constructor.
            List = mainWindow.webService.Shared_SelectProjectByUser(SelectedObjectShared).ToList();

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

            // Only rows whose IsChecked is true are sent; unchecked rows are left out rather than
            // sent as false.
            foreach (ObjectShared o in List)
            {
                if (o.IsChecked == true)
                {
                    CheckedList.Add(o);
                }
            }

            string Result = mainWindow.webService.Shared_InsertProjectByUser(SelectedObjectShared, CheckedList.ToArray());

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

        /// <summary>
        /// Runs on every way out (Save, Back or Escape), so the blur set in the constructor is
        /// always removed.
        /// </summary>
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
                this.radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            ObjectShared os = (((RadGridView)sender).SelectedItem as ObjectShared);
            List<ObjectShared> newList = new List<ObjectShared>();

            if (os != null)
            {
                // The state is captured before the loop because the selected row is itself in
                // List. Reading os.IsChecked inside the loop would flip rows that come after it
                // the other way. For example, a user checked on two rows ends with both unchecked.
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

                // Assigning a new list of the same objects gives GetList a new ItemsSource, so the
                // grid rebinds and redraws the changed checks.
                List = newList;

                GetList();
            }
        }
    }
}
