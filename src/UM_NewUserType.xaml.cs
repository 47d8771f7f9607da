/*
 * Creates a user type in a modal window: a name, a description and a set of "True"/"False" flags
 * taken from check boxes. It inserts the type on the server through the main window's web service.
 * Save runs from the Save button or from Enter in the name field, needs only a name, and closes
 * with IsSaved set when the service returns "OK".
 */
using System;
using System.Windows;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UM_NewUserType.xaml
    /// </summary>
    public partial class UM_NewUserType : Window
    {
        public MainWindow mainWindow;
        /// <summary>
        /// True only after the server accepted the new type.
        /// </summary>
        public bool IsSaved = false;

        public UM_NewUserType()
        {
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();

            txt_name.Focus();
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }
        void Save()
        {
            if (txt_name.Text == "")
            {
                MessageBox.Show("Type name is missing.", "Error");
            }
            else
            {

                // IsChecked.Value needs each box to be checked or unchecked, since reading Value
                // of an empty bool? throws. Is_visual_analysis has no box here and is always
                // stored as "False".
                string returnMessage = mainWindow.webService.UserType_Insert(new RaldeDexWS_IIS.ObjectUserType()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Name = txt_name.Text,
                    Description = txt_description.Text,
                    Is_data = cbMediaManagement.IsChecked.Value.ToString(),
                    Is_target = cbTargetManagement.IsChecked.Value.ToString(),
                    Is_project = cbProjectManagement.IsChecked.Value.ToString(),
                    Is_visual_intelligence = cbVisualIntelligence.IsChecked.Value.ToString(),
                    Is_visual_analysis = "False",
                    Is_user = cbUserManagement.IsChecked.Value.ToString()
                });
                // Any other reply is shown as the error and the window stays open.
                if (returnMessage == "OK")
                {
                    IsSaved = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(returnMessage, "Error");
                }
            }

        }

        /// <summary>
        /// Pressing Enter in the name field saves directly.
        /// </summary>
        private void txt_name_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                Save();
            }
        }
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clears the blur set in the constructor, whichever way the window is closed.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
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
