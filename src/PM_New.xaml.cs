/*
 * Dialog that creates a project set from a name, a description and two ordering choices, and blurs
 * the main window while open. Save runs from the ribbon button or from Return in the name box. It
 * rejects an empty name and stores a new project with a fresh guid and the current user as
 * creator. On an "OK" result it sets IsSaved and closes, leaving SavedGuid for the caller; Escape
 * or the back button closes without saving.
 */
using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for PM_New.xaml
    /// </summary>
    public partial class PM_New : Window
    {
        public MainWindow mainWindow;
        /// <summary>
        /// Set only on a successful insert; the caller reads it after ShowDialog to tell a save
        /// from a cancel.
        /// </summary>
        public bool IsSaved = false;
        /// <summary>
        /// Assigned before the insert, so it holds a guid even when the insert fails; it is only
        /// meaningful when IsSaved is true.
        /// </summary>
        public string SavedGuid = "";

        public PM_New(  )
        {           
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            InitializeComponent();
            txt_name.Focus();
            // PreviewKeyDown lets the window see Escape before the focused control handles it.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }

        private void Save()
        {
            if(txt_name.Text == "")
            {
                MessageBox.Show("Please provide project name!", "Error");
                return;
            }

            //Generate itemGuid
            SavedGuid =  Guid.NewGuid().ToString();

            DbProjectManagement dbProjectManagement = mainWindow.dbLocal.dbProjectManagement;
            ObjectProjectSet projectManagement = new ObjectProjectSet
            {
                GuidProjectSet = SavedGuid,
                Name = txt_name.Text,
                Description = txt_description.Text,
                UserCreatedGuid = mainWindow.ObjectUser.Guid,
                UserCreatedUsername = mainWindow.ObjectUser.Username,
                DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                Status = "s0",
                IsOpen = "0",
                OrderBy = (cbOrderBy.SelectedItem as ComboBoxItem).Tag.ToString(),
                OrderDirection = (cbOrderDirection.SelectedItem as ComboBoxItem).Tag.ToString(),
            };

            // "UNIQUE" marks a duplicate name; any text other than "OK" or "UNIQUE" is shown as
            // the error.
            string insertResult = dbProjectManagement.Insert(projectManagement);
            if (insertResult == "OK")
            {
                IsSaved = true;
                this.Close();
            }
            else if (insertResult == "UNIQUE")
            {
                MessageBox.Show("Project with this name already exists.", "Error");
            }
            else
            {
                MessageBox.Show(insertResult, "Error");
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close path, so the blur set in the constructor is removed however the
            // dialog ends.
            mainWindow.Effect = null;
        }

		private void HandleEsc(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
                this.Close();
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
            // Gives the name box keyboard focus once it is loaded, so typing starts there.
            Keyboard.Focus((TextBox)sender);
        }
    }
}
