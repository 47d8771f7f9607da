/*
 * Edits an existing sub-category record in a modal window, changing the caller's object in place.
 * The constructor blurs the main window and fills the category drop-down from a web service
 * lookup, with a blank entry first. It then copies the name, users and dates into the form. Save
 * writes the name, category and modification stamp back and sends an update. Delete sends a delete
 * after confirmation. Both close only on an "OK" reply, and Window_Closing removes the blur.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    public partial class Param_SubCategory_Edit : Window
    {
        MainWindow mainWindow;
        /// <summary>
        /// The caller's instance, so edits stay on it after the window closes, including when the
        /// service rejects the update.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintSubCategory SelectedObject;

        public Param_SubCategory_Edit(RaldeDexWS_IIS.ObjectOsintSubCategory _selectedObject)
        {
            SelectedObject = _selectedObject;

            mainWindow = (MainWindow)App.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new BlurEffect();
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            // A synchronous lookup on the UI thread, so the window appears only after it returns.
            var _Category = mainWindow.webServiceOsint.Osint_ParamCategorySelect();

            // The blank entry (Tag "") starts selected when the record has no category, and
            // choosing it saves an empty GUID.
            cbCategory.Items.Add(new ComboBoxItem() { Tag = "", Content = "-----", IsSelected = (SelectedObject.GuidCategory == "" ? true : false) });
            foreach (var item in _Category)
            {
                // An entry is preselected only when its Guid matches the record's GUID exactly.
                cbCategory.Items.Add(new ComboBoxItem() { Tag = item.Guid, Content = item.Name, IsSelected = (SelectedObject.GuidCategory == item.Guid ? true : false) });
            }

            txt_name.Text = SelectedObject.Name;
            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;
            // Stored dates are seconds since 1970 as strings, so "3600" shows as 1 January 1970
            // 01:00 in UTC, without local conversion. An unparsable DateCreated throws here.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime _dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = _dateCreated.ToShortDateString() + " " + _dateCreated.ToShortTimeString();
            // "" marks a record that was never modified, and it is skipped because it cannot be
            // parsed.
            if (SelectedObject.DateModified != "")
            {
                DateTime _dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = _dateModified.ToShortDateString() + " " + _dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            // The is-check keeps the existing GUID when nothing is selected, instead of
            // dereferencing a null item.
            SelectedObject.GuidCategory = cbCategory.SelectedItem is ComboBoxItem ? (cbCategory.SelectedItem as ComboBoxItem).Tag.ToString() : SelectedObject.GuidCategory;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Truncated whole seconds since 1970 counted from local time, the same string form the
            // constructor parses.
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            // "OK" closes the window. Any other reply is shown as the error, and the form stays
            // open.
            string result = mainWindow.webServiceOsint.Osint_ParamSubCategoryUpdate(SelectedObject);
            if (result == "OK")
            {
                Close();
            }
            else
            {
                MessageBox.Show(result, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            // Only Yes reaches the service. No returns to the form unchanged.
            MessageBoxResult resultAnswer = MessageBox.Show("Are you sure you want to DELETE sub category?", "Delete confirmation", MessageBoxButton.YesNo);
            if (resultAnswer == MessageBoxResult.Yes)
            {
                string result = mainWindow.webServiceOsint.Osint_ParamSubCategoryDelete(SelectedObject);
                if (result == "OK")
                {
                    Close();
                }
                else
                {
                    MessageBox.Show(result, "Error");
                }
            }
        }
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears the blur the constructor placed on the main window once this dialog closes.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }
    }
}
