using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for TM_Edit.xaml
    /// </summary>
    public partial class TM_Edit : Window
    {
        private MainWindow mainWindow;
        /// <summary>
        /// Set to null after a delete, so TM_List, seeing IsSaved with a null set, clears its
        /// selection instead of reselecting the deleted set.
        /// </summary>
        public ObjectTargetSet SelectedTargetSet;
        public bool IsSaved = false;
        /// <summary>
        /// True while the delete runs in the background; the window refuses to close until then.
        /// </summary>
        public bool IsRunning = false;

        public TM_Edit(ObjectTargetSet _SelectedTargetSet)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            SelectedTargetSet = _SelectedTargetSet;

            InitializeComponent();

            txt_name.Text = SelectedTargetSet.Name;
            txt_description.Text = SelectedTargetSet.Description;
            lbl_total.Content = SelectedTargetSet.Total.ToString("N0");
            lbl_userCreated.Content = SelectedTargetSet.UserCreatedUsername;

            // DateCreated holds seconds since 1970-01-01; anything else is shown as stored.
            double seconds;
            if (double.TryParse(SelectedTargetSet.DateCreated, out seconds))
            {
                DateTime dateTime = new DateTime(1970, 1, 1).AddSeconds(seconds);
                lbl_dateCreated.Content = dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString();
            }
            else
            {
                lbl_dateCreated.Content = SelectedTargetSet.DateCreated;
            }

            // The combos keep their XAML defaults when the stored order is unknown.
            foreach (ComboBoxItem item in cbOrderBy.Items)
            {
                if (item.Tag.ToString() == SelectedTargetSet.OrderBy)
                    cbOrderBy.SelectedItem = item;
            }
            foreach (ComboBoxItem item in cbOrderDirection.Items)
            {
                if (item.Tag.ToString() == SelectedTargetSet.OrderDirection)
                    cbOrderDirection.SelectedItem = item;
            }

            // As in TM_List, the creator and the user "0-0-0-0-0" may change the set; only they
            // get the Delete button.
            if (SelectedTargetSet.UserCreatedGuid != mainWindow.ObjectUser.Guid && mainWindow.ObjectUser.Guid != "0-0-0-0-0")
                btnDelete.Visibility = Visibility.Hidden;

            txt_name.Focus();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Save()
        {
            if (txt_name.Text == "")
            {
                MessageBox.Show("Please provide target set name.", "Error");
                return;
            }

            // A fresh object with the key and the edited fields, so SelectedTargetSet is only
            // changed by the reload after a successful update.
            string result = mainWindow.dbLocal.dbTargetManagement.Update(new ObjectTargetSet()
            {
                GuidTargetSet = SelectedTargetSet.GuidTargetSet,
                Name = txt_name.Text,
                Description = txt_description.Text,
                OrderBy = (cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString(),
                OrderDirection = (cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString()
            });

            if (result == "OK")
            {
                IsSaved = true;
                Close();
            }
            else if (result == "UNIQUE")
            {
                MessageBox.Show("Target set with this name already exists.", "Error");
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult mBox = MessageBox.Show("Are you sure you want to delete target set \"" + SelectedTargetSet.Name + "\" with all its targets?", "Delete confirmation", MessageBoxButton.YesNo);
            if (mBox != MessageBoxResult.Yes)
                return;

            IsRunning = true;
            busy.IsIndeterminate = true;
            busy.IsBusy = true;
            busy.BusyContent = "Processing...";

            // A set with many targets takes a while to delete, so it runs off the UI thread and
            // the controls are touched again through the Dispatcher.
            Task.Run(() =>
            {
                bool deleted = mainWindow.dbLocal.dbTargetManagement.Delete(SelectedTargetSet);

                Application.Current.Dispatcher.Invoke(() =>
                {
                    IsRunning = false;
                    busy.IsBusy = false;
                    if (deleted)
                    {
                        SelectedTargetSet = null;
                        IsSaved = true;
                        Close();
                    }
                    else
                    {
                        MessageBox.Show("Target set could not be deleted.", "Error");
                    }
                });
            });
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (IsRunning)
            {
                MessageBox.Show("Window cannot be closed. Process is still running.", "Info");
                e.Cancel = true;
            }
            else
            {
                mainWindow.Effect = null;
            }
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Save();
            }
        }

        private void txt_name_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus((TextBox)sender);
        }
    }
}
