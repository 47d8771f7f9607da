using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_TagRule_Edit.xaml
    /// </summary>
    public partial class Param_TagRule_Edit : Window
    {
        private MainWindow mainWindow;
        private RaldeDexWS_IIS.ObjectOsintTagRule SelectedObject;

        /// <summary>
        /// The rule selected in the tag dialog is changed in place on save, so the caller's object
        /// holds the new values even when the service rejects them.
        /// </summary>
        public Param_TagRule_Edit(RaldeDexWS_IIS.ObjectOsintTagRule _selectedObject)
        {
            this.SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            txt_rule.Text = SelectedObject.Rule;
            // The new rule dialog stores the Tag of the chosen item ("keyword" or "regex") and the
            // check box state as "True" or "False".
            foreach (ComboBoxItem item in cbRuleType.Items)
            {
                item.IsSelected = item.Tag.ToString() == SelectedObject.RuleType;
            }
            chb_caseSensitive.IsChecked = SelectedObject.CaseSensitive == "True";

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;
            // Stored dates are seconds since 1970, shown as UTC.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime dateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = dateCreated.ToShortDateString() + " " + dateCreated.ToShortTimeString();
            // An empty DateModified means the rule was never edited.
            if (SelectedObject.DateModified != "")
            {
                DateTime dateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = dateModified.ToShortDateString() + " " + dateModified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Rule = txt_rule.Text;
            SelectedObject.RuleType = (cbRuleType.SelectedItem as ComboBoxItem).Tag.ToString();
            SelectedObject.CaseSensitive = chb_caseSensitive.IsChecked.ToString();
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            // On any reply other than "OK" the text is shown and the window stays open.
            string temp = mainWindow.webServiceOsint.Osint_ParamTagRuleUpdate(SelectedObject);
            if (temp == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(temp, "Error");
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE rule?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string temp = mainWindow.webServiceOsint.Osint_ParamTagRuleDelete(SelectedObject);
                if (temp == "OK")
                {
                    this.Close();
                }
                else
                {
                    MessageBox.Show(temp, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
