/*
 * Creates a tag. The constructor blurs the main window and loads the tag types from the web
 * service into a list headed by an empty placeholder. Save builds the tag from the name and the
 * chosen type with a new GUID, the current user and a creation timestamp, then inserts it. Save on
 * success, Back and Escape all call Close, and the Closing handler removes the blur.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Param_Tag_New.xaml
    /// </summary>
    public partial class Param_Tag_New : Window
    {
        private MainWindow mainWindow;

        public Param_Tag_New()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            this.mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            RaldeDexWS_IIS.ObjectOsintTagType[] t_arr = mainWindow.webServiceOsint.Osint_ParamTagTypeSelect();

            // The placeholder is preselected and carries an empty Tag, so saving without choosing
            // a type stores an empty GuidTagType.
            cbTagType.Items.Add(new ComboBoxItem()
            {
                Tag = "",
                Content = "-----",
                IsSelected = true
            });

            foreach (RaldeDexWS_IIS.ObjectOsintTagType item in t_arr)
            {
                cbTagType.Items.Add(new ComboBoxItem()
                {
                    Tag = item.Guid,
                    Content = item.Name
                });
            }
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            RaldeDexWS_IIS.ObjectOsintTag t = new RaldeDexWS_IIS.ObjectOsintTag();

            t.Name = txt_name.Text;
            t.GuidTagType = (cbTagType.SelectedItem as ComboBoxItem).Tag.ToString();
            t.Guid = Guid.NewGuid().ToString();
            t.UserCreated = mainWindow.ObjectUser.Username;
            // Whole seconds between 1970-01-01 and the local clock, truncated by the int cast; for
            // example, "86400" is one day after that origin. The modified fields stay empty until
            // an edit.
            t.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
            t.UserModified = "";
            t.DateModified = "";

            string temp = mainWindow.webServiceOsint.Osint_ParamTagInsert(t);

            if (temp == "OK")
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(temp, "Error");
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
