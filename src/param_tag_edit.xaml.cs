/*
 * Edits an existing tag and lists the rules that belong to it. The constructor keeps the passed
 * tag, blurs the main window and loads the rules grid. It then fills the tag type list and the
 * name, user and date labels from that tag. Save writes the form back into the same object and
 * sends it as an update, and Delete asks for confirmation first. Opening a rule by double click or
 * by the New button shows a modal window and reloads the grid when it returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Tag_Edit.xaml
    /// </summary>
    public partial class Param_Tag_Edit : Window
    {
        private MainWindow mainWindow;
        /// <summary>
        /// The tag being edited. Save overwrites its fields before the update call, so they stay
        /// changed even when the service rejects it.
        /// </summary>
        private RaldeDexWS_IIS.ObjectOsintTag SelectedObject;
        /// <summary>
        /// The last row picked in the grid, kept so a double click can open that rule; it stays
        /// null until a row is selected.
        /// </summary>
        private RaldeDexWS_IIS.ObjectOsintTagRule SelectedObjectRule;

        public Param_Tag_Edit(RaldeDexWS_IIS.ObjectOsintTag _selectedObject)
        {
            this.SelectedObject = _selectedObject;

            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // Calls the private Show below, which loads the rules grid, not Window.Show.
            this.Show();

            RaldeDexWS_IIS.ObjectOsintTagType[] t_arr = mainWindow.webServiceOsint.Osint_ParamTagTypeSelect();

            // Only the item whose Tag equals the tag's GuidTagType is preselected. The placeholder
            // matches an empty value, and an unknown GUID leaves nothing selected.
            cbTagType.Items.Add(new ComboBoxItem()
            {
                Tag = "",
                Content = "-----",
                IsSelected = SelectedObject.GuidTagType == "" ? true : false
            });

            foreach (RaldeDexWS_IIS.ObjectOsintTagType item in t_arr)
            {
                cbTagType.Items.Add(new ComboBoxItem()
                {
                    Tag = item.Guid,
                    Content = item.Name,
                    IsSelected = SelectedObject.GuidTagType == item.Guid ? true : false
                });
            }

            txt_name.Text = SelectedObject.Name;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;

            // Stored dates are whole seconds since 1970-01-01 as text. For example, 86400 becomes
            // 1970-01-02 00:00 UTC, formatted with the current culture's short date and time.
            DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime dt_created = origin.AddSeconds(double.Parse(SelectedObject.DateCreated));
            this.lblDateCreated.Content = dt_created.ToShortDateString() + " " + dt_created.ToShortTimeString();

            // An empty DateModified marks a tag that was never edited, so its label keeps the
            // content set in the XAML.
            if (SelectedObject.DateModified != "")
            {
                DateTime dt_modified = origin.AddSeconds(double.Parse(SelectedObject.DateModified));
                this.lblDateModified.Content = dt_modified.ToShortDateString() + " " + dt_modified.ToShortTimeString();
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            SelectedObject.Name = txt_name.Text;
            // With no item selected, the null-conditional chain yields null and the tag keeps its
            // current type GUID.
            SelectedObject.GuidTagType = (cbTagType.SelectedItem as ComboBoxItem)?.Tag.ToString() ?? SelectedObject.GuidTagType;
            SelectedObject.UserModified = mainWindow.ObjectUser.Username;
            SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            string temp = mainWindow.webServiceOsint.Osint_ParamTagUpdate(SelectedObject);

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
            MessageBoxResult result = MessageBox.Show("Are you sure you want to DELETE tag?", "Delete confirmation", MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                string temp = mainWindow.webServiceOsint.Osint_ParamTagDelete(SelectedObject);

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

        private void Show()
        {
            RaldeDexWS_IIS.ObjectOsintTagRule[] t_arr = mainWindow.webServiceOsint.Osint_ParamTagRuleSelectByTag(SelectedObject.Guid);

            radGridView.ItemsSource = t_arr;

            // The header shows the row count, for example "Rules (3)" for three rules.
            lblHeader.Content = "Rules (" + t_arr.Length.ToString() + ")";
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

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            SelectedObjectRule = radGridView.SelectedItem as RaldeDexWS_IIS.ObjectOsintTagRule;
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedObjectRule == null) return;
            Param_TagRule_Edit popUp = new Param_TagRule_Edit(SelectedObjectRule);

            // The grid reloads only when ShowDialog returns false, which picks up edits or deletes
            // made in the rule window.
            if (popUp.ShowDialog() == false)
            {
                this.Show();
            }
        }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clears the current cell's border brush so the focused cell shows no highlight
                // outline.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click_New(object sender, RoutedEventArgs e)
        {
            Param_TagRule_New popUp = new Param_TagRule_New(SelectedObject);

            // Param_TagRule_New closes without setting DialogResult, so ShowDialog returns false
            // and the grid reloads after every close.
            if (popUp.ShowDialog() == false)
            {
                this.Show();
            }
        }
    }
}
