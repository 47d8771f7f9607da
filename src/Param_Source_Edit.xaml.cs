/*
 * Edits an existing source record in a modal window, writing changes straight into the object the
 * caller passed in. The constructor blurs the main window, fills the source type and country
 * drop-downs from two web service lookups, and copies the record's text, users, dates and logo
 * into the form. Button_Click_Logo replaces the logo on the object right away, and Save copies the
 * remaining fields across before sending an update. Delete asks for confirmation before sending a
 * delete. Save and Delete close the window only when the service replies "OK", and Window_Closing
 * removes the blur.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    public partial class Param_Source_Edit : Window
    {
        /// <summary>
        /// Main application window, used for its web service client, the logged-in user and the
        /// blur effect.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// The caller's own instance, not a copy, so field and logo changes made here can be seen
        /// through the caller's reference.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintSource SelectedObject;


        public Param_Source_Edit(RaldeDexWS_IIS.ObjectOsintSource _selectedObject)
        {
            SelectedObject = _selectedObject;

            // The cast requires the application's main window to be a MainWindow; any other type
            // throws InvalidCastException.
            mainWindow = (MainWindow)App.Current.MainWindow;

            // The named controls exist only after InitializeComponent, so every line that fills
            // them must come after this call.
            InitializeComponent();

            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            // PreviewKeyDown is raised on the window before the focused control handles the key,
            // so Escape closes the dialog from any field.
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            // Both lookups are synchronous calls on the UI thread, so the window does not appear
            // until they return.
            var _SourceType = mainWindow.webServiceOsint.Osint_ParamSourceTypeSelect();
            var _Country = mainWindow.webServiceOsint.Osint_ParamCountrySelect();

            // The blank entry has Tag "", so choosing it saves an empty GUID. It starts selected
            // when the record has no type.
            cbSourceType.Items.Add(new ComboBoxItem() { Tag = "", Content = "-----", IsSelected = (SelectedObject.GuidSourceType == "" ? true : false) });
            cbCountry.Items.Add(new ComboBoxItem() { Tag = "", Content = "-----", IsSelected = (SelectedObject.GuidCountry == "" ? true : false) });

            foreach (var item in _SourceType)
            {
                // An entry is preselected only when its Guid equals the record's. If none matches
                // a non-empty GUID, the box starts with no selection.
                cbSourceType.Items.Add(new ComboBoxItem() { Tag = item.Guid, Content = item.Name, IsSelected = (SelectedObject.GuidSourceType == item.Guid ? true : false) });
            }

            foreach (var item in _Country)
            {
                cbCountry.Items.Add(new ComboBoxItem() { Tag = item.Guid, Content = item.Name, IsSelected = (SelectedObject.GuidCountry == item.Guid ? true : false) });
            }

            txt_name.Text = SelectedObject.Name;
            txt_code.Text = SelectedObject.Code;
            txt_description.Text = SelectedObject.Description;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            imgPreview.Source = new Converter().ByteToBitmapSource(SelectedObject.Logo);

            // Dates are stored as strings of seconds since 1970, so "86400" becomes 2 January 1970
            // 00:00. dt is UTC and is not converted, so the label shows UTC time. double.Parse
            // throws on an empty or non-numeric DateCreated.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime _dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = _dateCreated.ToShortDateString() + " " + _dateCreated.ToShortTimeString();
            // A never-modified record carries "" here, which would fail to parse, so the label
            // keeps its XAML content.
            if (SelectedObject.DateModified != "")
            {
                DateTime _dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = _dateModified.ToShortDateString() + " " + _dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // The check reads the object, so a logo that came with the record or was picked
            // through Button_Click_Logo both pass.
            if (SelectedObject.Logo == null)
            {
                MessageBox.Show("Logo is mandatory", "Error");
                return;
            }

            SelectedObject.Name = txt_name.Text;
            SelectedObject.Code = txt_code.Text;
            SelectedObject.Description = txt_description.Text;
            // With no selection, SelectedItem is null, ?. yields null and ?? keeps the current
            // GUID.
            SelectedObject.GuidSourceType = (cbSourceType.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? SelectedObject.GuidSourceType;
            SelectedObject.GuidCountry = (cbCountry.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? SelectedObject.GuidCountry;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Local time minus 1970-01-01, truncated to whole seconds, so 90.7 seconds is stored
            // as "90".
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            // Any reply other than "OK" is shown as the error text, and the window stays open so
            // the user can retry.
            string isOK = mainWindow.webServiceOsint.Osint_ParamSourceUpdate(SelectedObject);
            if (isOK == "OK")
            {
                Close();
            }
            else
            {
                MessageBox.Show(isOK, "Error");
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
                // The raw file bytes are replaced by the CreateThumbnailFromByte result, and the
                // preview is built from those same bytes, so what is saved matches what is shown.
                SelectedObject.Logo = System.IO.File.ReadAllBytes(open.FileName);
                SelectedObject.Logo = new FunctionImage().CreateThumbnailFromByte(SelectedObject.Logo);
                imgPreview.Source = new Converter().ByteToBitmapSource(SelectedObject.Logo);
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // Only Yes calls the service. No leaves the window open and the record untouched.
            MessageBoxResult resultAnswer = MessageBox.Show("Are you sure you want to DELETE source?", "Delete confirmation", MessageBoxButton.YesNo);
            if (resultAnswer == MessageBoxResult.Yes)
            {
                string isOK = mainWindow.webServiceOsint.Osint_ParamSourceDelete(SelectedObject);
                if (isOK == "OK")
                {
                    Close();
                }
                else
                {
                    MessageBox.Show(isOK, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears the blur set in the constructor so the main window looks normal again once
            // this dialog closes.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Escape closes without saving, but a logo picked earlier is already on the shared
            // object.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }
    }
}
