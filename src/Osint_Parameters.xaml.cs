/*
 * Hosts a set of parameter pages inside the inner frame frameMain and switches between them from
 * button handlers that all follow one pattern. Each handler drops the frame's latest back entry,
 * creates its page on the first click and keeps it in a field, places it as the frame's content,
 * and then calls its Show method. Because the pages are cached, returning to a page reuses the
 * same instance with its state, and Show is what refreshes it on every visit. The Param_Tag and
 * Param_TagType versions of Show reload their list from the web service.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using RaldeDex.RaldeDexWS_IIS;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for Osint_Parameters.xaml
    /// </summary>
    public partial class OSINT_Parameters : Page
    {
        /// <summary>
        /// Main application window, cast from Application.Current.MainWindow; the cast throws if
        /// the main window is of another type.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Cached child pages, one per button; each stays null until its button is first clicked
        /// and is then held for as long as this page lives.
        /// </summary>
        Param_Location param_location;
        Param_Tag param_tags;
        Param_Country param_country;
        Param_DataType param_datatype;
        Param_Category param_category;
        Param_TagType param_tagtype;
        Param_SourceType param_sourcetype;
        Param_Source param_source;
        Param_SubCategory param_subcategory;
        Param_Language param_language;
        Param_Letter param_letter;
        Param_Sentiment param_sentiment;
        Param_Training param_training;
        Param_Target param_target;

        public OSINT_Parameters()
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            InitializeComponent();
        }

        private void Button_Click_Locations(object sender, RoutedEventArgs e)
        {
            // Removes the most recent back entry from frameMain's journal, if there is one, so
            // switching pages does not pile up history the user could navigate back through.
            frameMain.NavigationService.RemoveBackEntry(); // remove back history
            // The page is built only once, so its fields and controls persist when the user leaves
            // and comes back.
            if (param_location == null)
            {
                param_location = new Param_Location();
            }
            frameMain.Content = param_location;
            // Show runs on every click, not only after creation, so each visit refreshes the page;
            // it is called after the page has been placed in the frame.
            param_location.Show();
        }
        /// <summary>
        /// Same create-once, show-every-time pattern as the locations button, here for the tag
        /// page.
        /// </summary>
        private void Button_Click_Tag(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_tags == null)
            {
                param_tags = new Param_Tag();
            }
            frameMain.Content = param_tags;
            param_tags.Show();
        }
        private void Button_Click_TagType(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_tagtype == null)
            {
                param_tagtype = new Param_TagType();
            }
            frameMain.Content = param_tagtype;
            param_tagtype.Show();
        }
        private void Button_Click_Countries(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_country == null)
            {
                param_country = new Param_Country();
            }
            frameMain.Content = param_country;
            param_country.Show();
        }
        private void Button_Click_DataType(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_datatype == null)
            {
                param_datatype = new Param_DataType();
            }
            frameMain.Content = param_datatype;
            param_datatype.Show();
        }
        private void Button_Click_Category(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_category == null)
            {
                param_category = new Param_Category();
            }
            frameMain.Content = param_category;
            param_category.Show();
        }
        private void Button_Click_SourceType(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_sourcetype == null)
            {
                param_sourcetype = new Param_SourceType();
            }
            frameMain.Content = param_sourcetype;
            param_sourcetype.Show();
        }
        private void Button_Click_Source(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_source == null)
            {
                param_source = new Param_Source();
            }
            frameMain.Content = param_source;
            param_source.Show();
        }
        private void Button_Click_SubCategory(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_subcategory == null)
            {
                param_subcategory = new Param_SubCategory();
            }
            frameMain.Content = param_subcategory;
            param_subcategory.Show();
        }
        private void Button_Click_Language(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_language == null)
            {
                param_language = new Param_Language();
            }
            frameMain.Content = param_language;
            param_language.Show();
        }
        private void Button_Click_Letter(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_letter == null)
            {
                param_letter = new Param_Letter();
            }
            frameMain.Content = param_letter;
            param_letter.Show();
        }
        private void Button_Click_Sentiment(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_sentiment == null)
            {
                param_sentiment = new Param_Sentiment();
            }
            frameMain.Content = param_sentiment;
            param_sentiment.Show();
        }

        /// <summary>
        /// Training page, handled like the other buttons: one cached instance, refreshed by Show on
        /// each click.
        /// </summary>
        private void Button_Click_Training(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_training == null)
            {
                param_training = new Param_Training();
            }
            frameMain.Content = param_training;
            param_training.Show();
        }
       /// <summary>
       /// Target page; as with the others, the back entry is removed before the frame's content
       /// changes.
       /// </summary>
       private void Button_Click_Target(object sender, RoutedEventArgs e)
        {
            frameMain.NavigationService.RemoveBackEntry();
            if (param_target == null)
            {
                param_target = new Param_Target();
            }
            frameMain.Content = param_target;
            param_target.Show();
        }
    }
}
