/*
 * Collects a name and a parent category for a new subcategory and inserts it through the web
 * service with a fresh GUID, the current user and a creation timestamp. The constructor blurs the
 * main window and fills the category list from the service. Save on success, Back and Escape all
 * end in Close, and the Closing handler removes the blur.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_SubCategory_New.xaml
    /// </summary>
    public partial class Param_SubCategory_New : Window
    {
        private MainWindow mainWindow;

        public Param_SubCategory_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            RaldeDexWS_IIS.ObjectOsintCategory[] categories = mainWindow.webServiceOsint.Osint_ParamCategorySelect();

            // A placeholder with an empty Tag is added first and preselected, so saving without
            // choosing a category stores an empty GuidCategory.
            cbCategory.Items.Add(new ComboBoxItem()
            {
                Tag = "",
                Content = "-----",
                IsSelected = true
            });

            foreach (RaldeDexWS_IIS.ObjectOsintCategory item in categories)
            {
                cbCategory.Items.Add(new ComboBoxItem()
                {
                    Tag = item.Guid,
                    Content = item.Name
                });
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            RaldeDexWS_IIS.ObjectOsintSubCategory subCategory = new RaldeDexWS_IIS.ObjectOsintSubCategory();

            subCategory.Name = txt_name.Text;
            subCategory.GuidCategory = (cbCategory.SelectedItem as ComboBoxItem).Tag.ToString();
            subCategory.Guid = Guid.NewGuid().ToString();
            subCategory.UserCreated = mainWindow.ObjectUser.Username;
            // Whole seconds from 1970-01-01 to the local clock, truncated by the int cast; one day
            // after that origin gives "86400".
            subCategory.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            subCategory.UserModified = "";
            subCategory.DateModified = "";

            // The service answers "OK" on success. Any other text is shown as the error, and the
            // window stays open so the values can be corrected and saved again.
            string result = mainWindow.webServiceOsint.Osint_ParamSubCategoryInsert(subCategory);

            if (result == "OK")
            {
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
