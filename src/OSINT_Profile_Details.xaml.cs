using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for OSINT_Profile_Details.xaml
    /// </summary>
    public partial class OSINT_Profile_Details : Window
    {
        RaldeDexWS_IIS.ObjectOsintProfileItem SelectedObject;
        MainWindow mainWindow;

        #region CONSTRUCTOR
        /// <summary>
        /// Detail view of one scraped profile, in the form of the post detail views. The fields are
        /// bound to the full record, which replaces the list row passed in.
        /// </summary>
        public OSINT_Profile_Details(RaldeDexWS_IIS.ObjectOsintProfileItem _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            SelectedObject = mainWindow.webServiceOsint.Osint_ProfileSelectForDetails(SelectedObject);
            this.Title = SelectedObject.ProfileName;
            DataContext = SelectedObject;

            imgSourceLogo.Source = new Converter().ByteToBitmapSource(SelectedObject.ProfileSourceLogo);
            profile_object.Source = new Converter().ByteToBitmapSource(SelectedObject.ProfileObjectMedia);
            tabPictures.Header = "Pictures (" + SelectedObject.TotalImages + ")";
        }
        #endregion

        #region EVENT HANDLERS
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }

        #region KEYBOARD
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The pictures and the map are loaded each time their tab is selected.
        /// </summary>
        private void RadTabControl_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            if (tab.SelectedIndex == 1)
            {
                // PICTURES
                lvGallery.ItemsSource = mainWindow.webServiceOsint.Osint_ProfileSelectGallery(SelectedObject);
            }
            else if (tab.SelectedIndex == 3) // LOCATION
            {
                if (SelectedObject.ListLocation == null)
                    return;

                List<MapItem> places = new List<MapItem>();
                foreach (var item in SelectedObject.ListLocation)
                {
                    // A decimal comma is turned into a point and read with the invariant culture,
                    // so "45,81" and "45.81" both give 45.81 on any machine.
                    places.Add(new MapItem(item.Name, "", new Telerik.Windows.Controls.Map.Location(double.Parse(item.Latitude.Replace(",", "."), CultureInfo.InvariantCulture), double.Parse(item.Longitude.Replace(",", "."), CultureInfo.InvariantCulture)), 1, new Telerik.Windows.Controls.Map.ZoomRange(1.0, 20.0), null, "", ""));
                }
                visualizationLayer.ItemsSource = places;

                // Same fixed centre and zoom as the other OSINT maps.
                radMap.Center = new Telerik.Windows.Controls.Map.Location(45.815399, 15.966568);
                radMap.ZoomLevel = 5;
            }
        }

        private void Button_Click_Link(object sender, RoutedEventArgs e)
        {
            Uri uri;
            // Only absolute http or https links are opened.
            if (Uri.TryCreate(SelectedObject.ProfileUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        #region PICTURES
        private void lvGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvGallery.SelectedItem == null)
                return;

            var selectedImage = lvGallery.SelectedItem as RaldeDexWS_IIS.ObjectOsintProfileItem;
            OSINT_Live_Image xWindow = new OSINT_Live_Image(selectedImage.ProfileObjectMedia);
            xWindow.ShowDialog();
        }
        #endregion
    }
}
