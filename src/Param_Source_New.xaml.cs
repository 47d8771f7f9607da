/*
 * Creates a new source record in a modal window, building it up in a fresh object across handlers.
 * The constructor blurs the main window and fills the source type and country drop-downs from web
 * service lookups, each with a blank entry selected first. Button_Click_Logo must set the logo
 * before Save accepts the form. Save fills in the text, selections, a new GUID and creation data,
 * then sends an insert. The window closes on an "OK" reply and otherwise shows the reply as an
 * error.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RaldeDex.RaldeDexWS_IIS;
using Microsoft.Win32;

namespace RaldeDex
{
    public partial class Param_Source_New : Window
    {
        MainWindow mainWindow;
        /// <summary>
        /// The record being built. The logo handler writes Logo, and Save writes every other field.
        /// </summary>
        ObjectOsintSource SelectedObject = new ObjectOsintSource();

        public Param_Source_New()
        {
            mainWindow = (MainWindow)App.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            var _SourceType = mainWindow.webServiceOsint.Osint_ParamSourceTypeSelect();
            var _Country = mainWindow.webServiceOsint.Osint_ParamCountrySelect();

            // The blank entries start selected, so a box the user never touches saves an empty
            // GUID "".
            cbSourceType.Items.Add(new ComboBoxItem() { Tag = "", Content = "-----", IsSelected = true });
            cbCountry.Items.Add(new ComboBoxItem() { Tag = "", Content = "-----", IsSelected = true });

            foreach (var item in _SourceType)
            {
                // Unlike the edit window, no entry here is preselected.
                cbSourceType.Items.Add(new ComboBoxItem() { Tag = item.Guid, Content = item.Name });
            }

            foreach (var item in _Country)
            {
                cbCountry.Items.Add(new ComboBoxItem() { Tag = item.Guid, Content = item.Name });
            }

            
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // The object starts with no Logo, so Save refuses until an image has been chosen.
            if (SelectedObject.Logo == null)
            {
                MessageBox.Show("Logo is mandatory", "Error");
                return;
            }

            SelectedObject.Name = txt_name.Text;
            SelectedObject.Code = txt_code.Text;
            SelectedObject.Description = txt_description.Text;
            // The selected item's Tag is either "" for the blank entry or the chosen item's Guid.
            SelectedObject.GuidSourceType = (cbSourceType.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.GuidCountry = (cbCountry.SelectedItem as ComboBoxItem).Tag.ToString();
            // A new random GUID is made on every Save attempt, so retrying after a failed insert
            // sends a different one.
            SelectedObject.Guid = Guid.NewGuid().ToString();
            SelectedObject.UserCreated = mainWindow.ObjectUser.Username;
            // Whole seconds since 1970 taken from local time, in the string form the edit window
            // parses with double.Parse.
            SelectedObject.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Empty strings mark a record as never modified. The edit window skips parsing
            // DateModified when it is "".
            SelectedObject.UserModified = "";
            SelectedObject.DateModified = "";
            
            // The service replies "OK" on success. Any other string is shown, and the form stays
            // open with its data.
            string result = mainWindow.webServiceOsint.Osint_ParamSourceInsert(SelectedObject);
            if (result == "OK")
            {
                Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removes the blur that the constructor placed on the main window.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape closes the window without inserting anything.
                Close();
            }
        }

        private void Button_Click_Logo(object sender, RoutedEventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog()
            {
                Multiselect = false,
                RestoreDirectory = true,
                Title = "Select Image(s)",
                Filter = "Image files (*.jpg;*.jpeg;*.png;*.bmp;)|*.jpg;*.jpeg;*.png;*.bmp;",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
            };
            if (open.ShowDialog() == true)
            {
                SelectedObject.Logo = System.IO.File.ReadAllBytes(open.FileName);
                // The chosen file is reduced by CreateThumbnailFromByte before being stored and
                // previewed, so the preview shows exactly the bytes that Save will send.
                SelectedObject.Logo = new FunctionImage().CreateThumbnailFromByte(SelectedObject.Logo);
                imgPreview.Source = new Converter().ByteToBitmapSource(SelectedObject.Logo);
            }
        }
    }
}
