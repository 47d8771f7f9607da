/*
 * Creates a training entry in a modal window. It also holds FillCombos, which fills the five link
 * boxes for both this dialog and Param_Training_Edit. The constructor fills the boxes with no
 * entry to match. Save reads the typed Code and the Tag of each chosen item into a new object,
 * adds the creator and the creation second count, and inserts it through the main window's web
 * service client. The window closes only on the reply "OK"; other replies are shown and the input
 * stays. The main window stays blurred until Window_Closing clears the effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Training_New.xaml
    /// </summary>
    public partial class Param_Training_New : Window
    {
        MainWindow mainWindow;

        public Param_Training_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new BlurEffect();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // With null, every selected Guid passed to FillCombo is null, so each box opens on
            // "-----" unless a service row itself has a null Guid.
            FillCombos(mainWindow, this.cbLanguage, this.cbLetter, this.cbSentiment, this.cbSubCategory, this.cbTag, null);
        }

        /// <summary>
        /// Fills the five choice boxes of a training entry from the service and selects the entries
        /// whose Guid the given training holds. As in the source dialogs, each box starts with
        /// "-----", whose empty Tag stands for no choice and is selected when nothing matches.
        /// </summary>
        internal static void FillCombos(MainWindow _mainWindow, ComboBox _cbLanguage, ComboBox _cbLetter, ComboBox _cbSentiment, ComboBox _cbSubCategory, ComboBox _cbTag, ObjectOsintTraining _training)
        {
            // Each line calls the service once and maps its rows to pairs of Guid and Name. The
            // calls run in order on the calling thread, so an exception from one leaves the
            // earlier boxes filled and the later ones empty.
            FillCombo(_cbLanguage, _training?.GuidLanguage, _mainWindow.webServiceOsint.Osint_ParamLanguageSelect().Select(x => new KeyValuePair<string, string>(x.Guid, x.Name)));
            FillCombo(_cbLetter, _training?.GuidLetter, _mainWindow.webServiceOsint.Osint_ParamLetterSelect().Select(x => new KeyValuePair<string, string>(x.Guid, x.Name)));
            FillCombo(_cbSentiment, _training?.GuidSentiment, _mainWindow.webServiceOsint.Osint_ParamSentimentSelect().Select(x => new KeyValuePair<string, string>(x.Guid, x.Name)));
            FillCombo(_cbSubCategory, _training?.GuidSubCategory, _mainWindow.webServiceOsint.Osint_ParamSubCategorySelect().Select(x => new KeyValuePair<string, string>(x.Guid, x.Name)));
            FillCombo(_cbTag, _training?.GuidTag, _mainWindow.webServiceOsint.Osint_ParamTagSelect().Select(x => new KeyValuePair<string, string>(x.Guid, x.Name)));
        }

        /// <summary>
        /// Items are appended, not replaced, so the box should be empty when this runs. The Name
        /// becomes the visible Content and the Guid becomes the Tag.
        /// </summary>
        private static void FillCombo(ComboBox _comboBox, string _selectedGuid, IEnumerable<KeyValuePair<string, string>> _items)
        {
            _comboBox.Items.Add(new ComboBoxItem() { Tag = "", Content = "-----", IsSelected = true });
            foreach (KeyValuePair<string, string> item in _items)
            {
                // A matching item takes the selection away from "-----", since a ComboBox holds
                // only one selected item.
                _comboBox.Items.Add(new ComboBoxItem() { Tag = item.Key, Content = item.Value, IsSelected = (item.Key == _selectedGuid) });
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            ObjectOsintTraining item = new ObjectOsintTraining();
            // Code is taken as typed. Param_Training_Edit shows it but never changes it.
            item.Code = txt_code.Text;
            // An empty Tag stores no link for this field; it is the same value FillCombo gives the
            // "-----" item.
            item.GuidLanguage = (cbLanguage.SelectedItem as ComboBoxItem).Tag.ToString();
            item.GuidLetter = (cbLetter.SelectedItem as ComboBoxItem).Tag.ToString();
            item.GuidSentiment = (cbSentiment.SelectedItem as ComboBoxItem).Tag.ToString();
            item.GuidSubCategory = (cbSubCategory.SelectedItem as ComboBoxItem).Tag.ToString();
            item.GuidTag = (cbTag.SelectedItem as ComboBoxItem).Tag.ToString();
            item.UserCreated = mainWindow.ObjectUser.Username;
            // Seconds since 1970 from local time, as the other parameter dialogs store them.
            item.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Empty strings mark the entry as never modified; the edit dialog tests for "".
            item.UserModified = "";
            item.DateModified = "";

            string result = mainWindow.webServiceOsint.Osint_ParamTrainingInsert(item);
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
