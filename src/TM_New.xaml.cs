using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for TM_New.xaml
    /// </summary>
    public partial class TM_New : Window
    {
        private MainWindow mainWindow;
        /// <summary>
        /// ShowDialog returns false on every way out, so callers read IsSaved; SavedGuid is the
        /// guid of the stored set, which TM_List preselects.
        /// </summary>
        public bool IsSaved = false;
        public string SavedGuid = "";

        public TM_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // The blur is removed in Window_Closing, which runs on every way out.
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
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
                MessageBox.Show("Please provide target set name!", "Error");
                return;
            }

            SavedGuid = Guid.NewGuid().ToString();

            // The set is stored on the connection selected in the main window; UC_CopyToTargetSet
            // switches it to the copy destination before opening this dialog.
            string result = mainWindow.dbLocal.dbTargetManagement.Insert(new ObjectTargetSet()
            {
                GuidTargetSet = SavedGuid,
                Name = txt_name.Text,
                Description = txt_description.Text,
                OrderBy = (cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString(),
                OrderDirection = (cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString(),
                UserCreatedGuid = mainWindow.ObjectUser.Guid,
                UserCreatedUsername = mainWindow.ObjectUser.Username,
                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString()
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
