/*
 * Shows the details of one article-type post over the blurred main window, adding category,
 * sentiment, tags, comments and face profiles to what the ad view shows. The constructor swaps the
 * passed post for the detailed copy from the web service and fills the labels, the tag grid and
 * the text. Comments, gallery, locations and profiles are loaded by the tab control's selection
 * handler only when their tab is selected. Choosing a gallery picture opens an image dialog, and
 * choosing a profile opens the profile editor. Closing by any route runs Window_Closing, which
 * removes the blur.
 */
using System;
using System.Windows;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for OSINT_Live_Article.xaml
    /// </summary>
    public partial class OSINT_Live_Article : Window
    {
        /// <summary>
        /// Replaced in the constructor by the detailed post; the Key, PostUrl and ListLocation used
        /// by the handlers come from that copy.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintPostItem SelectedObject;
        MainWindow mainWindow;

        #region CONSTRUCTOR
        public OSINT_Live_Article(RaldeDexWS_IIS.ObjectOsintPostItem _selectedObject)
        {
            SelectedObject = _selectedObject;
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            // The named controls exist only after this call.
            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // Every label below reads the object returned here, so the details are fetched before
            // any field is shown.
            SelectedObject = mainWindow.webServiceOsint.Osint_PostSelectForDetails(SelectedObject);
            this.Title = SelectedObject.PostHeader;

            imgSourceLogo.Source = new Converter().ByteToBitmapSource(SelectedObject.PostSourceLogo);
            lblPostHeader.Text = SelectedObject.PostHeader;
            lblPostAuthor.Content = "Author: " + SelectedObject.PostAuthor;
            lblPostSource.Content = "Source: " + SelectedObject.PostSource;
            lblPostDate.Content = "Published: " + SelectedObject.PostDate;

            lblCategory.Content = SelectedObject.ParamCategory;
            lblSubcategory.Content = SelectedObject.ParamSubcategory;
            lblSentiment.Content = SelectedObject.ParamSentiment;
            // Only the exact strings "Negative" and "Positive" change the colour. Any other value,
            // including null or different casing, keeps the XAML foreground.
            if (SelectedObject.ParamSentiment == "Negative")
                lblSentiment.Foreground = new SolidColorBrush(Colors.Red);
            else if (SelectedObject.ParamSentiment == "Positive")
                lblSentiment.Foreground = new SolidColorBrush(Colors.Green);

            // Tags come with the detailed post, so the tag grid is filled at once rather than when
            // its tab is opened.
            radGridViewTags.ItemsSource = SelectedObject.ListTag;

            lblPostDateExtracted.Content = "Collected: " + SelectedObject.PostDateExtracted;

            // Uses the same sentence split as the ad view: the text breaks after '.', '!' or '?'
            // plus whitespace, and the pieces are joined one per line below.
            var sentences = System.Text.RegularExpressions.Regex.Split(SelectedObject.PostText ?? "", @"(?<=[\.!\?])\s+");
            // The headers show totals from the detailed post, for example "Comments (12)", before
            // the comments themselves are loaded.
            tabComments.Header = "Comments (" + SelectedObject.TotalComments + ")";
            tabPictures.Header = "Pictures (" + SelectedObject.TotalImage + ")";
            
            lblPostText.Text = string.Join("\n", sentences) + "\n\n\n\n\n";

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
            // Tab positions are 1 comments, 2 pictures, 4 locations and 5 face profiles; other
            // indices load nothing. Each selection calls the service again.
            if (tab.SelectedIndex == 1)
            {
                // COMMENTS
                radGridViewComments.ItemsSource = mainWindow.webServiceOsint.Osint_PostSelectComments(SelectedObject);
            }
            else if (tab.SelectedIndex == 2)
            {
                // PICTURES
                lvGallery.ItemsSource = mainWindow.webServiceOsint.Osint_PostSelectGallery(SelectedObject);
            }
            else if (tab.SelectedIndex == 4) // LOCATION
            {
                if (SelectedObject.ListLocation == null)
                    return;

                List<MapItem> places = new List<MapItem>();
                foreach (var item in SelectedObject.ListLocation)
                {
                    // Commas become dots before invariant parsing, so "15,97" reads as 15.97; each
                    // string must be numeric after that.
                    places.Add(new MapItem(item.Name, "", new Telerik.Windows.Controls.Map.Location(double.Parse(item.Latitude.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture), double.Parse(item.Longitude.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture)), 1, new Telerik.Windows.Controls.Map.ZoomRange(1.0, 20.0), null, "", ""));
                }
                visualizationLayer.ItemsSource = places;

                // The centre and zoom are fixed, whatever places were plotted.
                Telerik.Windows.Controls.Map.Location center = new Telerik.Windows.Controls.Map.Location();
                center.Latitude = 45.815399;
                center.Longitude = 15.966568;
                radMap.Center = center;
                radMap.ZoomLevel = 5;
            }
            else if (tab.SelectedIndex == 5) // FR
            {
                // Profiles are looked up by the post's Key.
                lvFR.ItemsSource = mainWindow.webServiceOsint.FR_GetProfilesBySecondaryId(SelectedObject.Key);
            }
        }

        private void Button_Click_Link(object sender, RoutedEventArgs e)
        {
            Uri uri;
            // Only absolute http or https addresses are opened; anything else is ignored silently.
            if (Uri.TryCreate(SelectedObject.PostUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }

        #region PICTURES
        private void lvGallery_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvGallery.SelectedItem == null)
                return;

            var selectedImage = lvGallery.SelectedItem as RaldeDexWS_IIS.ObjectOsintPostItem;
            // Opens the picked picture in its own dialog; reselecting the same item fires no
            // change and opens nothing.
            OSINT_Live_Image xWindow = new OSINT_Live_Image(selectedImage.PostObjectMedia);
            xWindow.ShowDialog();
        }
        #endregion

        private void radGridViewComments_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            // Clears the current cell's border brush so the focused cell is drawn without it; the
            // null check covers the moment when no cell is current.
            if (radGridViewComments.CurrentCell != null)
            {
                radGridViewComments.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void radGridViewTags_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridViewTags.CurrentCell != null)
            {
                radGridViewTags.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void lvFR_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection becomes null when the list is cleared or reloaded, and nothing is
            // opened then.
            if (lvFR.SelectedItem == null) return;
            string guid = (lvFR.SelectedItem as RaldeDexWS_IIS.ObjectFace).GuidTargetProfile;

            // The editor receives an ObjectList with only GuidTargetProfile set.
            ObjectList OL = new ObjectList() { GuidTargetProfile = guid };
            TMI_Edit xWindow = new TMI_Edit(OL);
            // The dialog result is ignored, so the profile list is not reloaded after editing.
            if (xWindow.ShowDialog() == false) { }
        }
    }
}
