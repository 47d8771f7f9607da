/*
 * Shows the details of one ad-type post over the blurred main window. The constructor swaps the
 * passed post for the fuller copy returned by the web service and fills every label from it.
 * Pictures are fetched, and map places built, only when their tab is selected. The blur put on the
 * main window in the constructor is removed in Window_Closing, so the Back button and Escape both
 * close through Close to reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for OSINT_Live_Ad.xaml
    /// </summary>
    public partial class OSINT_Live_Ad : Window
    {
        /// <summary>
        /// Holds the detailed post after construction; the tab, link and gallery handlers all read
        /// this copy, not the partial item passed in.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintPostItem SelectedObject;
        MainWindow mainWindow;

        #region CONSTRUCTOR
        /// <summary>
        /// Must run on the UI thread while the application's main window is a MainWindow, because
        /// that window is cast and its web service is used before anything is shown.
        /// </summary>
        public OSINT_Live_Ad(RaldeDexWS_IIS.ObjectOsintPostItem _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            // The named controls exist only after InitializeComponent, so it has to run before any
            // of them is assigned below.
            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // Later fields such as PostText, TotalImage and ListLocation are read from the object
            // returned here, so the details are fetched before any label is filled.
            SelectedObject = mainWindow.webServiceOsint.Osint_PostSelectForDetails(SelectedObject);
            this.Title = SelectedObject.PostHeader;

            imgSourceLogo.Source = new Converter().ByteToBitmapSource(SelectedObject.PostSourceLogo);
            lblPostHeader.Text = SelectedObject.PostHeader;
            lblPostAuthor.Content = "Author: " + SelectedObject.PostAuthor;
            lblPostSource.Content = "Source: " + SelectedObject.PostSource;
            lblPostDate.Content = "Published: " + SelectedObject.PostDate;
            lblPostDateExtracted.Content = "Collected: " + SelectedObject.PostDateExtracted;

            lblPostCategory.Content = SelectedObject.PostCategory;
            lblPostPrice.Content = SelectedObject.PostPrice;
            lblPostCode.Content = SelectedObject.PostCode;
            lblPostAuthorPhone.Content = SelectedObject.PostAuthorPhone;
            lblPostAuthorAddress.Content = SelectedObject.PostAuthorAddress;
            lblPostAuthorEmail.Content = SelectedObject.PostAuthorEmail;

            // Splits after '.', '!' or '?' followed by whitespace, keeping the punctuation on the
            // sentence. For example, "Sold. Call now!" becomes "Sold." and "Call now!". A null
            // PostText is split as empty text.
            var sentences = System.Text.RegularExpressions.Regex.Split(SelectedObject.PostText ?? "", @"(?<=[\.!\?])\s+");
            tabPictures.Header = "Pictures (" + SelectedObject.TotalImage + ")";

            // Each sentence from the split goes on its own line.
            lblPostText.Text = string.Join("\n", sentences) + "\n\n\n\n\n";

            // Without media, post_object keeps whatever source the XAML gives it.
            if (SelectedObject.PostObjectMedia != null)
            {
                post_object.Source = new Converter().ByteToBitmapSource(SelectedObject.PostObjectMedia);
            }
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

        private void RadTabControl_SelectionChanged(object sender, Telerik.Windows.Controls.RadSelectionChangedEventArgs e)
        {
            // The gallery is requested from the service again each time the Pictures tab is
            // selected; nothing is cached.
            if (tab.SelectedIndex == 1)
            {
                // PICTURES
                lvGallery.ItemsSource = mainWindow.webServiceOsint.Osint_PostSelectGallery(SelectedObject);
            }
            else if (tab.SelectedIndex == 2) // LOCATION
            {
                // A post without locations leaves the map layer as it was.
                if(SelectedObject.ListLocation == null)
                    return;

                List<MapItem> places = new List<MapItem>();
                foreach (var item in SelectedObject.ListLocation)
                {
                    // Coordinates arrive as strings, and commas become dots before parsing with
                    // the invariant culture, so "45,81" and "45.81" both give 45.81. Each string
                    // must hold a number after that replacement.
                    places.Add(new MapItem(item.Name, "", new Telerik.Windows.Controls.Map.Location(double.Parse(item.Latitude.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture), double.Parse(item.Longitude.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture)), 1, new Telerik.Windows.Controls.Map.ZoomRange(1.0, 20.0), null, "", ""));
                }
                visualizationLayer.ItemsSource = places;

                // The map is centred and zoomed at a fixed point and level, whatever the positions
                // of the plotted places.
                Telerik.Windows.Controls.Map.Location center = new Telerik.Windows.Controls.Map.Location();
                center.Latitude = 45.815399;
                center.Longitude = 15.966568;
                radMap.Center = center;
                radMap.ZoomLevel = 5;
            }
        }

        private void Button_Click_Link(object sender, RoutedEventArgs e)
        {
            Uri uri;
            // Only absolute http or https addresses are passed on to be opened; an empty, relative
            // or other-scheme PostUrl is ignored without a message.
            if (Uri.TryCreate(SelectedObject.PostUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        #region PICTURES
        private void lvGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection becomes null, for example when a new gallery load replaces
            // ItemsSource, and nothing is opened then.
            if (lvGallery.SelectedItem == null)
                return;

            var selectedImage = lvGallery.SelectedItem as RaldeDexWS_IIS.ObjectOsintPostItem;
            // Opens the picked picture in its own dialog. SelectionChanged fires only on a change,
            // so clicking the same picture again does not reopen it.
            OSINT_Live_Image xWindow = new OSINT_Live_Image(selectedImage.PostObjectMedia);
            xWindow.ShowDialog();
        }
        #endregion
    }
}
