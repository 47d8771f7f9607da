/*
 * Dialog that edits or deletes one target profile detail in the local database. The constructor
 * fills the three text boxes from the item and blurs the main window, and Window_Closing removes
 * the blur on every way the dialog closes. Save needs a type and a value and updates the record by
 * GuidTargetDetail; Delete asks for confirmation first; Escape and Back close without saving.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    public partial class TMI_DetailsEdit : Window
    {
        public MainWindow mainWindow;
        public RaldeDexWS_IIS.ObjectTargetProfileDetail selectedItem;

        public TMI_DetailsEdit(RaldeDexWS_IIS.ObjectTargetProfileDetail _selectedItem)
        {
            selectedItem = _selectedItem;
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            // The blur stays until Window_Closing clears it.
            mainWindow.Effect = new BlurEffect();

            txt_type.Text = selectedItem.DetailType;
            txt_value.Text = selectedItem.DetailValue;
            txt_description.Text = selectedItem.DetailDescription;

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            if (txt_type.Text == "")
            {
                System.Windows.MessageBox.Show("Type is missing.", "Error");
            }
            else if (txt_value.Text == "")
            {
                System.Windows.MessageBox.Show("Value is missing.", "Error");
            }
            else
            {
                // Update is given a new object holding only the detail's guid and the three edited
                // fields.
                mainWindow.dbLocal.dbTargetManagementProfileDetails.Update(new RaldeDexWS_IIS.ObjectTargetProfileDetail()
                {
                    GuidTargetDetail = selectedItem.GuidTargetDetail,
                    DetailValue = txt_value.Text,
                    DetailDescription = txt_description.Text,
                    DetailType = txt_type.Text
                });

                this.Close();
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to delete detail?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                mainWindow.dbLocal.dbTargetManagementProfileDetails.Delete(selectedItem);

                this.Close();
            }
        }
        
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) this.Close();
        }

        private void txt_type_Loaded(object sender, RoutedEventArgs e)
        {
            // Focuses the type box once it loads, so typing goes there when the dialog opens.
            Keyboard.Focus((System.Windows.Controls.TextBox)sender);
        }
    }
}
