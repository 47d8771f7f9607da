/*
 * Collects a type, value and description, builds a target profile detail linked to selectedItem
 * and to the main window's current user, and inserts it into the main window's local database.
 * While this window is open the main window is blurred, and Window_Closing clears that blur
 * whichever way the window closes: Save, Back or Escape. Callers must set selectedItem before Save
 * runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for TMI_DetailsNew.xaml
    /// </summary>
    public partial class TMI_DetailsNew : Window
    {
        public MainWindow mainWindow;
        public ObjectList selectedItem = null;

        public TMI_DetailsNew()
        {
            // The explicit cast requires the application's main window to be a MainWindow.
            mainWindow = (MainWindow)Application.Current.MainWindow;

            InitializeComponent();

            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // PreviewKeyDown on this window and on key escape, close this window
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // Only exactly empty text is rejected, so whitespace passes; the description may be
            // empty.
            if (txt_type.Text == "")
            {
                System.Windows.MessageBox.Show("Type is missing.", "Error");
                return;
            }
            else if (txt_value.Text == "")
            {
                System.Windows.MessageBox.Show("Value is missing.", "Error");
                return;
            }

            ObjectTargetProfileDetail detail = new ObjectTargetProfileDetail();
            detail.GuidTargetDetail = Guid.NewGuid().ToString();
            // selectedItem starts as null, so it must be assigned before saving.
            detail.GuidTargetProfile = selectedItem.GuidTargetProfile;
            detail.GuidTargetSet = selectedItem.GuidTargetSet;
            detail.DetailValue = txt_value.Text;
            detail.DetailDescription = txt_description.Text;
            detail.DetailType = txt_type.Text;
            detail.UserCreatedGuid = mainWindow.ObjectUser.Guid;
            detail.UserCreatedUsername = mainWindow.ObjectUser.Username;
            // Seconds since 1970-01-01 are measured from local time, truncated to int and stored
            // as text, e.g. 90 seconds past that moment gives "90".
            detail.DateCreated = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            // The window closes only after Insert returns.
            mainWindow.dbLocal.dbTargetManagementProfileDetails.Insert(detail);

            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void txt_type_Loaded(object sender, RoutedEventArgs e)
        {
            //Focus on the textBox named txt_type
            Keyboard.Focus((TextBox)sender);
        }
    }
}
