using RaldeDex.RaldeDexWS_IIS;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for TMI_Details.xaml: one face template of a target.
    /// </summary>
    public partial class TMI_Details : Window
    {
        private MainWindow mainWindow;
        private ObjectFrame selectedObjectFrame;
        /// <summary>
        /// True after the face was deleted, so the caller reloads the target's faces.
        /// </summary>
        public bool RefreshRequired = false;

        public TMI_Details(ObjectFrame _selectedObjectFrame)
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            selectedObjectFrame = _selectedObjectFrame;

            InitializeComponent();

            imgFace.Source = selectedObjectFrame.FrameBitmapSource ?? mainWindow.CONVERT.ByteToBitmapSource(selectedObjectFrame.FrameByteMedia);
            lbl_name.Content = selectedObjectFrame.FileName;
            lbl_userCreated.Content = selectedObjectFrame.UserCreatedUsername;

            ShowDetails();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// The face list holds only image, name and creator, so age, gender and date are read from
        /// the templates of the face's target.
        /// </summary>
        private void ShowDetails()
        {
            List<ObjectTargetTemplate> listTemplate = mainWindow.dbLocal.dbTargetManagementItemTemplate.GetRows(null, new ObjectTargetProfile() { GuidTargetProfile = selectedObjectFrame.GuidTargetProfile }, null);
            ObjectTargetTemplate template = listTemplate.Find(t => t.GuidTargetTemplate == selectedObjectFrame.GuidTargetTemplate);
            if (template == null)
                return;

            // Age "-1" and genders other than "Male" and "Female" (as the enrolment stores them)
            // are the engine's "not estimated".
            lbl_age.Content = (template.TargetAge == "-1" || template.TargetAge == "") ? "n/a" : template.TargetAge;
            lbl_gender.Content = template.TargetGender == "Male" || template.TargetGender == "Female" ? template.TargetGender : "n/a";

            // DateCreated holds seconds since 1970-01-01.
            double seconds;
            if (double.TryParse(template.DateCreated, out seconds))
            {
                DateTime dateTime = new DateTime(1970, 1, 1).AddSeconds(seconds);
                lbl_dateCreated.Content = dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString();
            }
        }

        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to delete this face?", "Delete confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                if (mainWindow.dbLocal.dbTargetManagementItemTemplate.Delete(selectedObjectFrame))
                {
                    RefreshRequired = true;
                    Close();
                }
                else
                {
                    MessageBox.Show("Face could not be deleted.", "Error");
                }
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

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
