/*
 * Edits one training entry in a modal window. Its Code is shown as a label, and its five links
 * (language, letter, sentiment, sub category, tag) are chosen in combo boxes filled by
 * Param_Training_New.FillCombos. Save writes the chosen Guids, the current user and a new second
 * count onto the passed object, then sends it for update. Delete asks for confirmation first. Both
 * close the window only on the reply "OK" and otherwise show the reply, and the list page reloads
 * after every close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Training_Edit.xaml
    /// </summary>
    public partial class Param_Training_Edit : Window
    {
        MainWindow mainWindow;

        ObjectOsintTraining SelectedObject;

        /// <summary>
        /// The row from the list is edited in place. Its Code is the entry's only key, so it is
        /// shown but not edited.
        /// </summary>
        public Param_Training_Edit(ObjectOsintTraining _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new BlurEffect();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            lblCode.Content = SelectedObject.Code;
            // Passing the entry makes FillCombos preselect, in each box, the item whose Guid the
            // entry holds. A Guid that matches no item leaves "-----" selected, and saving then
            // writes "" for that link. The five service calls run here on the UI thread before the
            // window is shown.
            Param_Training_New.FillCombos(mainWindow, cbLanguage, cbLetter, cbSentiment, cbSubCategory, cbTag, SelectedObject);

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // Stored dates are seconds since 1970, shown as UTC.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = dateCreated.ToShortDateString() + " " + dateCreated.ToShortTimeString();

            // An empty DateModified means the entry was never edited.
            if (SelectedObject.DateModified != "")
            {
                DateTime dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = dateModified.ToShortDateString() + " " + dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // The Tag read here is either "" for "-----" or the Guid of the chosen service row.
            SelectedObject.GuidLanguage = (cbLanguage.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.GuidLetter = (cbLetter.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.GuidSentiment = (cbSentiment.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.GuidSubCategory = (cbSubCategory.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.GuidTag = (cbTag.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            // Same stamp as the new-entry dialog: local time minus 1970, in whole seconds, as
            // text.
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            string result = mainWindow.webServiceOsint.Osint_ParamTrainingUpdate(SelectedObject);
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
            // Delete sends the whole object. On No, nothing is sent and the window stays open.
            MessageBoxResult messageBoxResult = MessageBox.Show("Are you sure you want to DELETE training?", "Delete confirmation", MessageBoxButton.YesNo);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                string result = mainWindow.webServiceOsint.Osint_ParamTrainingDelete(SelectedObject);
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
    }
}
