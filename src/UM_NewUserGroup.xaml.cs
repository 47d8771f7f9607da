/*
 * Creates a user group in a modal window and sends it to the server through the main window's web
 * service. Save runs from the Save button or from the Enter key in the name field. It requires a
 * name, gives the group a fresh Guid, and closes with IsSaved set once the service answers "OK".
 * The main window is blurred while this window is open.
 */
using System;
using System.Windows;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UM_NewUserGroup.xaml
    /// </summary>
    public partial class UM_NewUserGroup : Window
    {
        public MainWindow mainWindow;
        /// <summary>
        /// True only after the server accepted the insert, for code that checks it once the window
        /// has closed.
        /// </summary>
        public bool IsSaved = false;

        public UM_NewUserGroup()
        {
            this.mainWindow = (MainWindow)Application.Current.MainWindow;
            // This blur is cleared in Window_Closing, which each way of closing reaches.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();

            txt_name.Focus();
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            Save();
        }
        /// <summary>
        /// Shared by the button and the Enter key; any reply other than "OK" is shown and the
        /// window stays open for correction.
        /// </summary>
        void Save()
        {
            if (txt_name.Text == "")
            {
                MessageBox.Show("Group name is missing.", "Error");
            }
            else
            {

                string returnMessage = mainWindow.webService.UserGroup_Insert(new RaldeDexWS_IIS.ObjectUserGroup()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Name = txt_name.Text,
                    Description = txt_description.Text,
                });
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
        /// Pressing Enter in the name field saves without using the button.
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
