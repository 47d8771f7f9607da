/*
 * Adds a rule to the tag passed to the constructor. Save reads the rule text, the rule type from
 * the selected item's Tag and the case sensitivity checkbox. It links the rule to the tag through
 * the tag's GUID and inserts it via the web service. The window closes on "OK" and shows the
 * returned text otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_TagRule_New.xaml
    /// </summary>
    public partial class Param_TagRule_New : Window
    {
        private MainWindow mainWindow;
        private RaldeDexWS_IIS.ObjectOsintTag SelectedObject;

        public Param_TagRule_New(RaldeDexWS_IIS.ObjectOsintTag _selectedObject)
        {
            this.SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            RaldeDexWS_IIS.ObjectOsintTagRule rule = new RaldeDexWS_IIS.ObjectOsintTagRule();

            rule.Rule = txt_rule.Text;
            rule.RuleType = (cbRuleType.SelectedItem as ComboBoxItem).Tag.ToString();
            rule.Guid = Guid.NewGuid().ToString();
            rule.GuidTag = SelectedObject.Guid;
            // IsChecked is a nullable bool, so this stores "True" or "False", or an empty string
            // when the checkbox has no value.
            rule.CaseSensitive = chb_caseSensitive.IsChecked.ToString();
            rule.UserCreated = mainWindow.ObjectUser.Username;
            rule.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            rule.UserModified = "";
            rule.DateModified = "";

            string result = mainWindow.webServiceOsint.Osint_ParamTagRuleInsert(rule);

            if (result == "OK")
            {
                // Close sets no DialogResult, so a ShowDialog call on this window returns false,
                // even after a successful insert.
                this.Close();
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
            // Removes the blur set in the constructor, whichever way the window closes.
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
