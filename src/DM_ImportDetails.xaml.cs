/*
 * Collects metadata for an import (author, source, description, address fields and an optional
 * coordinate picked on a map) plus three import options, with the main window blurred behind it.
 * The constructor fills the source-type box from the main window's dictionarySourceType and fills
 * the option boxes with fixed choices. Clicking the map records Latitude and Longitude. Save
 * copies every field into SelectedObjectFrame, derives its coordinate string and IsLocationDefined
 * flag, stores the options' selected indices, sets IsSaved and closes. Back and Esc close without
 * changing those fields.
 */
using MetadataExtractor.Formats.FileSystem;
using Microsoft.Win32;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace RaldeDex
{
    public partial class DM_ImportDetails : Window
    {
        /// <summary>
        /// Used for the blur effect and for the dictionarySourceType entries that fill the
        /// source-type box.
        /// </summary>
        private MainWindow mainWindow;
        public bool IsSaved = false;
        /// <summary>
        /// Zero means no point has been picked; each map click overwrites both values.
        /// </summary>
        public double Latitude = 0;
        public double Longitude = 0;
        /// <summary>
        /// Created with the window and filled in only by Save.
        /// </summary>
        public ObjectFrame SelectedObjectFrame = new ObjectFrame();
        /// <summary>
        /// The import options that DM_ImportWindow hands to FunctionEnroll.EnrollImage: age and
        /// gender 0/1, expected faces 0 = all or 1..n, rotation check 0/1. Each is its box's index.
        /// </summary>
        public int ParamCalculateAgeGender = 0;
        public int ParamExpectedFaces = 0;
        public int ParamRotationCheck = 0;

        public DM_ImportDetails()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            InitializeComponent();

            foreach (KeyValuePair<string, string> dictionaryItemSourceType in mainWindow.dictionarySourceType)
            {
                ComboBoxItem itemType = new ComboBoxItem();
                // The dictionary key becomes the item's Name, which Save stores as FileSourceType;
                // the dictionary value is only the shown text.
                itemType.Name = dictionaryItemSourceType.Key;
                itemType.Content = dictionaryItemSourceType.Value;
                // The item keyed "t0" starts selected, so a source type is preselected whenever
                // that key is present.
                if (itemType.Name == "t0")
                    itemType.IsSelected = true;
                cbSourceType.Items.Add(itemType);
            }

            confExpectedFaces.Items.Add("All");
            // Index 0 is "All" and index n is n faces, so for 1 to 10 the stored index equals the
            // face count.
            for (int faces = 1; faces <= 10; faces++)
                confExpectedFaces.Items.Add(faces.ToString());
            // In both yes/no boxes index 0 is "No" and index 1 is "Yes", which gives the 0/1
            // values the parameters hold.
            foreach (ComboBox box in new ComboBox[] { confCalculateAgeGender, confRotationCheck })
            {
                box.Items.Add("No");
                box.Items.Add("Yes");
            }
            confExpectedFaces.SelectedIndex = confCalculateAgeGender.SelectedIndex = confRotationCheck.SelectedIndex = 0;

            // The map opens centred on latitude 0, longitude 0 at zoom level 2, with no marker.
            Telerik.Windows.Controls.Map.Location center = new Telerik.Windows.Controls.Map.Location();
            center.Latitude = 0;
            center.Longitude = 0;
            radMap.Center = center;
            radMap.ZoomLevel = 2;

            PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            IsSaved = true;
            ParamCalculateAgeGender = confCalculateAgeGender.SelectedIndex;
            ParamExpectedFaces = confExpectedFaces.SelectedIndex;
            ParamRotationCheck = confRotationCheck.SelectedIndex;
            SelectedObjectFrame.FileAuthor = txt_fileAuthor.Text;
            SelectedObjectFrame.FileAuthorUsername = txt_fileAuthorUsername.Text;
            // Stores the selected item's Name, which is the source-type dictionary key and not the
            // shown text.
            SelectedObjectFrame.FileSourceType = (cbSourceType.SelectedItem as ComboBoxItem).Name;
            SelectedObjectFrame.FileSourceName = txt_fileSourceName.Text;
            SelectedObjectFrame.FileSourceDomain = txt_fileSourceDomain.Text;
            SelectedObjectFrame.FileSourceUrl = txt_fileSourceUrl.Text;
            SelectedObjectFrame.FileUrl = txt_fileUrl.Text;
            SelectedObjectFrame.FileDescription = txt_fileDescription.Text;
            SelectedObjectFrame.FileLocationName = txt_fileLocationName.Text;
            SelectedObjectFrame.FileLocationCountry = txt_fileLocationCountry.Text;
            SelectedObjectFrame.FileLocationCity = txt_fileLocationCity.Text;
            SelectedObjectFrame.FileLocationState = txt_fileLocationState.Text;
            SelectedObjectFrame.FileLocationAddress = txt_fileLocationAddress.Text;
            SelectedObjectFrame.FileLocationPostalCode = txt_fileLocationPostalCode.Text;
            SelectedObjectFrame.FileLocationDescription = txt_fileLocationDescription.Text;
            // A coordinate string is written only when Latitude is non-zero. For example, a click
            // at 48.2, 16.37 gives "48.2;16.37", with the decimal separator formatted by the
            // current culture.
            if (Latitude != 0)
            {
                SelectedObjectFrame.FileLocationCoordinates = Latitude.ToString() + ";" + Longitude.ToString();
            }
            else
            {
                SelectedObjectFrame.FileLocationCoordinates = "";
            }
            // Any non-empty address field or a coordinate string sets the flag to "1";
            // FileLocationDescription on its own does not count.
            if ((SelectedObjectFrame.FileLocationName != "" || SelectedObjectFrame.FileLocationCountry != "" || SelectedObjectFrame.FileLocationCity != "" || SelectedObjectFrame.FileLocationState != "" || SelectedObjectFrame.FileLocationAddress != "" || SelectedObjectFrame.FileLocationPostalCode != "") || SelectedObjectFrame.FileLocationCoordinates != "")
            {
                SelectedObjectFrame.IsLocationDefined = "1";
            }
            else
            {
                SelectedObjectFrame.IsLocationDefined = "0";
            }
            Close();
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void radMap_MapMouseClick(object sender, MapMouseRoutedEventArgs eventArgs)
        {
            // Clearing first leaves exactly one marker on the map, for the latest click.
            visualizationLayer.Items.Clear();
            visualizationLayer.Items.Add(eventArgs.Location);

            Latitude = eventArgs.Location.Latitude;
            Longitude = eventArgs.Location.Longitude;

            // The box shows the same "lat;lon" format that Save writes, but Save reads Latitude
            // and Longitude rather than this text.
            txt_fileLocationCoordinates.Text = Latitude.ToString() + ";" + Longitude.ToString();
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CloseWindow();
            }
        }

        void CloseWindow()
        {
            Close();
        }

        /// <summary>
        /// Has no cancel path, so every close removes the blur from the main window.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }
    }
}
