/*
 * Adds a rule under a given location. The constructor takes the location object, blurs the main
 * window and makes Escape close the dialog. Save creates a rule with a new GUID, the location's
 * GUID as its parent link, the typed rule, the selected type's Tag and the case-sensitivity text,
 * plus the creator and creation time. It sends this rule to the web service insert, and only an
 * "OK" reply closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RaldeDex.RaldeDexWS_IIS;
namespace RaldeDex
{
    public partial class Param_LocationRule_New : Window
    {
        MainWindow mainWindow;
        /// <summary>
        /// Only its Guid is read, to tie the new rule to this location.
        /// </summary>
        RaldeDex.RaldeDexWS_IIS.ObjectOsintLocation SelectedObject;
        public Param_LocationRule_New(RaldeDex.RaldeDexWS_IIS.ObjectOsintLocation _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            // blur MainWindow
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // subscribe to keyboard event
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        #region BUTTON
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            RaldeDex.RaldeDexWS_IIS.ObjectOsintLocationRule newObject = new RaldeDex.RaldeDexWS_IIS.ObjectOsintLocationRule();
            newObject.Rule = txt_rule.Text;
            // The Tag is stored, not the index, and the edit dialog later uses this value as the
            // list index.
            newObject.RuleType = (cbRuleType.SelectedItem as ComboBoxItem).Tag.ToString();
            newObject.Guid = System.Guid.NewGuid().ToString();
            newObject.GuidLocation = SelectedObject.Guid;
            newObject.CaseSensitive = chb_caseSensitive.IsChecked.ToString();
            newObject.UserCreated = mainWindow.ObjectUser.Username;
            newObject.DateCreated = ((int)(System.DateTime.Now - new System.DateTime(1970, 1, 1)).TotalSeconds).ToString();
            // Empty modifier fields mark a rule that was never edited.
            newObject.UserModified = "";
            newObject.DateModified = "";

            string result = mainWindow.webServiceOsint.Osint_ParamLocationRuleInsert(newObject);
            if (result == "OK")
                Close();
            else
                MessageBox.Show(result, "Error");
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region WINDOW
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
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
