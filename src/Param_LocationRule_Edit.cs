/*
 * Edits one location rule. The constructor fills the rule text, the case-sensitivity box, the
 * rule-type list and the audit labels from the object. Save writes these back into that same
 * object before calling the web service update, and Delete confirms with the user before calling
 * the service delete. Any reply other than "OK" is shown as an error and leaves the window open,
 * and the main window stays blurred until this one closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RaldeDex.RaldeDexWS_IIS;
namespace RaldeDex {
    public partial class Param_LocationRule_Edit : Window
    {
        MainWindow mainWindow;
        RaldeDex.RaldeDexWS_IIS.ObjectOsintLocationRule SelectedObject;

        public Param_LocationRule_Edit(RaldeDex.RaldeDexWS_IIS.ObjectOsintLocationRule _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            // blur MainWindow
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // subscribe to keyboard event
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);

            #region FILL_CONTROLS
            txt_rule.Text = SelectedObject.Rule;
            // CaseSensitive is stored as "True" or "False", the same text Save produces from the
            // checkbox, which bool.Parse reads back.
            chb_caseSensitive.IsChecked = bool.Parse(SelectedObject.CaseSensitive);
            // RuleType is a number used directly as the list index, while Save stores the selected
            // item's Tag, so each item's Tag must equal its own position; for example, the third
            // item must be tagged "2".
            cbRuleType.SelectedIndex = int.Parse(SelectedObject.RuleType);

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime selectedDateCreated = dt.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = selectedDateCreated.ToShortDateString() + " " + selectedDateCreated.ToShortTimeString();
            // An empty DateModified means the rule was never edited, so the label is left as it
            // is.
            if (SelectedObject.DateModified != "")
            {
                DateTime selectedDateModified = dt.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = selectedDateModified.ToShortDateString() + " " + selectedDateModified.ToShortTimeString();
            }
            #endregion
        }

        #region BUTTON
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Rule = txt_rule.Text;
            SelectedObject.RuleType = (cbRuleType.SelectedItem as ComboBoxItem).Tag.ToString();
            // IsChecked is a nullable bool, and its text is "True" or "False" for a checked or
            // unchecked box.
            SelectedObject.CaseSensitive = chb_caseSensitive.IsChecked.ToString();
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            SelectedObject.DateModified = ((int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds).ToString();
            string result = mainWindow.webServiceOsint.Osint_ParamLocationRuleUpdate(SelectedObject);
            if (result == "OK")
            {
                Close();
            }
            else
                MessageBox.Show(result, "Error");
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE location rule?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                string resultText = mainWindow.webServiceOsint.Osint_ParamLocationRuleDelete(SelectedObject);
                if (resultText == "OK")
                {
                    Close();
                }
                else
                    MessageBox.Show(resultText, "Error");
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region WINDOW
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removes the blur that the constructor set, on every path that closes the window.
            mainWindow.Effect = null;
        }
        #endregion

        #region KEY_EVENTS
        private void HandleEsc(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
                Close();
        }
        #endregion
    }
}
