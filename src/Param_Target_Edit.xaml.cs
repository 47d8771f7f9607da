/*
 * Edits one stored target in a window that blurs the main window while it is open. The constructor
 * builds lookup tables of VPN countries and per-country cities, loads the source choices from the
 * web service, and copies the target's stored fields into text boxes and combo boxes, mapping
 * stored codes to fixed item positions. Choosing a country rebuilds the city list from the
 * dictionary, always starting with a "-----" placeholder. Save checks the inputs in a fixed order,
 * writes them and a modification stamp back into the same target object, and closes only when the
 * service answers "OK"; the closing handler removes the blur.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.ComponentModel;

namespace RaldeDex
{
    public partial class Param_Target_Edit : Window
    {
        /// <summary>
        /// Main window of the application, used for its blur effect, its web service client and the
        /// logged-in user's name.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Target being edited; Save writes the edited values straight into this object before
        /// sending it to the service.
        /// </summary>
        RaldeDexWS_IIS.ObjectOsintTarget SelectedObject;
        /// <summary>
        /// Country names in the order they appear in cbVPNCountry, after its "-----" item.
        /// </summary>
        private List<string> ListVPNCountry = new List<string>();
        /// <summary>
        /// City names for each country, keyed by the exact country text; that text is also the Tag
        /// of the country items, so the selection handler can look cities up by Tag.
        /// </summary>
        private Dictionary<string, List<string>> DictionaryVPNCity = new Dictionary<string, List<string>>();
        
        /// <summary>
        /// The steps run in order: controls must exist (InitializeComponent) before they are
        /// filled, and both lookup tables must be built before the country and city boxes are
        /// populated.
        /// </summary>
        public Param_Target_Edit(RaldeDexWS_IIS.ObjectOsintTarget _selectedObject)
        {
            SelectedObject= _selectedObject;
            // The cast requires the application's main window to be a MainWindow; any other type
            // throws InvalidCastException here.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
            // Blurs the main window for as long as this window is open; Window_Closing sets it
            // back to null.
            mainWindow.Effect = new BlurEffect();
            // PreviewKeyDown tunnels from the window down, so Esc is seen here before the focused
            // control can handle it.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
            PrepareVPNCountry();
            PrepareVPNCity();

            // The list of sources is fetched before any field is filled; its items are added to
            // cbSource further down.
            var responseArray = mainWindow.webServiceOsint.Osint_ParamSourceSelectForProfile("1");

            txt_target_name.Text = SelectedObject.TargetName;
            txt_target_id.Text = SelectedObject.TargetId;
            txt_target_username.Text = SelectedObject.TargetUsername;
            txt_target_url.Text = SelectedObject.TargetUrl;
            txt_login_username.Text = SelectedObject.LoginUsername;
            txt_login_password.Text = SelectedObject.LoginPassword;

            // Any value other than "Yes" selects the second item, so an empty or unknown value
            // shows as the second choice.
            if (SelectedObject.Active == "Yes")
                cbActive.SelectedIndex = 0;
            else
                cbActive.SelectedIndex = 1;

            // Each stored interval code maps to a fixed item position, so the item order in XAML
            // must match this chain; an unknown code leaves the box at its XAML default selection.
            if (SelectedObject.IntervalRun == "1H")
                cbInterval.SelectedIndex = 0;
            else if (SelectedObject.IntervalRun == "2H")
                cbInterval.SelectedIndex = 1;
            else if (SelectedObject.IntervalRun == "6H")
                cbInterval.SelectedIndex = 2;
            else if (SelectedObject.IntervalRun == "12H")
                cbInterval.SelectedIndex = 3;
            else if (SelectedObject.IntervalRun == "1D")
                cbInterval.SelectedIndex = 4;
            else if (SelectedObject.IntervalRun == "2D")
                cbInterval.SelectedIndex = 5;
            else if (SelectedObject.IntervalRun == "3D")
                cbInterval.SelectedIndex = 6;
            else if (SelectedObject.IntervalRun == "7D")
                cbInterval.SelectedIndex = 7;
            else if (SelectedObject.IntervalRun == "14D")
                cbInterval.SelectedIndex = 8;
            else if (SelectedObject.IntervalRun == "1M")
                cbInterval.SelectedIndex = 9;

            // Same position mapping for retention codes; "-1" selects the first item and an
            // unmatched code changes nothing.
            if (SelectedObject.Retention == "-1")
                cbRetention.SelectedIndex = 0;
            else if (SelectedObject.Retention == "1D")
                cbRetention.SelectedIndex = 1;
            else if (SelectedObject.Retention == "2D")
                cbRetention.SelectedIndex = 2;
            else if (SelectedObject.Retention == "3D")
                cbRetention.SelectedIndex = 3;
            else if (SelectedObject.Retention == "1W")
                cbRetention.SelectedIndex = 4;
            else if (SelectedObject.Retention == "2W")
                cbRetention.SelectedIndex = 5;
            else if (SelectedObject.Retention == "1M")
                cbRetention.SelectedIndex = 6;
            else if (SelectedObject.Retention == "2M")
                cbRetention.SelectedIndex = 7;
            else if (SelectedObject.Retention == "3M")
                cbRetention.SelectedIndex = 8;
            else if (SelectedObject.Retention == "6M")
                cbRetention.SelectedIndex = 9;
            else if (SelectedObject.Retention == "1Y")
                cbRetention.SelectedIndex = 10;

            foreach (RaldeDexWS_IIS.ObjectOsintSource added in responseArray)
            {
                // Sources are appended after the "-----" item declared in XAML. Index 0 therefore
                // means no source, as does -1 when the stored source is no longer listed, and Save
                // checks for both.
                cbSource.Items.Add(new ComboBoxItem { Tag = added.Guid, Content = added.Name, IsSelected = SelectedObject.GuidPostSource == added.Guid ? true : false });
                
            }
            // The placeholder has an empty Tag and sits at index 0, which is the position Save
            // rejects as "no country".
            cbVPNCountry.Items.Add(new ComboBoxItem { Tag = "", Content = "-----" });
            foreach (string added in ListVPNCountry)
            {
                // The item whose Tag equals the stored VpnCountry is marked selected as it is
                // added; if none matches, no country item is selected by this loop.
                cbVPNCountry.Items.Add(new ComboBoxItem { Tag = added, Content = added, IsSelected = SelectedObject.VpnCountry == added ? true : false });
            }
            // Finds the stored city's position in the city box, where the list for a country is
            // laid out as "-----" at 0 followed by its cities in dictionary order.
            int selected = 0;
            int index = 0;
            // Requires SelectedObject.VpnCountry to be a key of DictionaryVPNCity; any other value
            // makes this indexer throw KeyNotFoundException.
            foreach (string added in DictionaryVPNCity[SelectedObject.VpnCountry])
            {
                // Counting starts at 1 to step over the placeholder. Example: for "Spain" and
                // stored city "Madrid", "Barcelona" gives index 1 and "Madrid" gives 2, so item 2
                // is selected.
                index++;
                if (SelectedObject.VpnCity == added)
                {
                    selected = index;
                    break;
                }
            }
            // If the stored city is not in the country's list, selected stays 0 and the
            // placeholder is shown, which Save then rejects.
            cbVPNCity.SelectedIndex = selected;

            lblUserCreated.Content = SelectedObject.UserCreated;
            lblUserModified.Content = SelectedObject.UserModified;
            // Stored dates are seconds since 1970-01-01 UTC held as strings; for example "86400"
            // becomes 2 January 1970, 00:00 UTC.
            DateTime dtDateTimeEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The result stays a UTC DateTime and is formatted without conversion to local time; a
            // value that is not a number makes double.Parse throw.
            DateTime dtDateCreated = dtDateTimeEpoch.AddSeconds(double.Parse(SelectedObject.DateCreated));
            lblDateCreated.Content = dtDateCreated.ToShortDateString() + " " + dtDateCreated.ToShortTimeString();
            // An empty DateModified means the target has never been modified, so the label keeps
            // its XAML content.
            if (SelectedObject.DateModified != "")
            {
                DateTime dtDateModified = dtDateTimeEpoch.AddSeconds(double.Parse(SelectedObject.DateModified));
                lblDateModified.Content = dtDateModified.ToShortDateString() + " " + dtDateModified.ToShortTimeString();
            }
        }

        /// <summary>
        /// Checks run in order and only the first failing one is reported; nothing is written to
        /// SelectedObject until all of them pass.
        /// </summary>
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            // At least one of username, id or url must be filled, and the name is required on its
            // own.
            if (txt_target_name.Text == "")
            {
                MessageBox.Show("Please input target name.", "Error");

            }
            else if (cbSource.SelectedIndex <= 0)
            {
                MessageBox.Show("Source must be selected.", "Error");
            }
            else if (cbVPNCountry.SelectedIndex == 0)
            {
                MessageBox.Show("VPN Country must be selected.", "Error");
            }
            else if (cbVPNCity.SelectedIndex == 0)
            {
                MessageBox.Show("VPN City must be selected.", "Error");
            }
            else if (txt_target_username.Text == "" && txt_target_id.Text == "" && txt_target_url.Text == "")
            {
                MessageBox.Show("Please input either target username, id or url.", "Error");
            }
            else
            {
                // Every edited field is copied into SelectedObject before the update call, so if
                // the service refuses, the object already holds the edited values.
                SelectedObject.TargetUsername = txt_target_username.Text;
                SelectedObject.TargetId = txt_target_id.Text;
                SelectedObject.TargetName = txt_target_name.Text;
                SelectedObject.TargetUrl = txt_target_url.Text;
                SelectedObject.LoginUsername = txt_login_username.Text;
                SelectedObject.LoginPassword = txt_login_password.Text;
                // Each combo box stores the value to save in its selected item's Tag; the checks
                // above ensure the source, country and city selections are not placeholders.
                SelectedObject.VpnCountry = (cbVPNCountry.SelectedItem as ComboBoxItem).Tag.ToString();
                SelectedObject.VpnCity = (cbVPNCity.SelectedItem as ComboBoxItem).Tag.ToString();
                SelectedObject.GuidPostSource = (cbSource.SelectedItem as ComboBoxItem).Tag.ToString();
                SelectedObject.Active = (cbActive.SelectedItem as ComboBoxItem).Tag.ToString();
                // Run history and collection counters are cleared on every save, so a saved target
                // starts with no last or next run, no duration and zero totals.
                SelectedObject.LastRun = "";
                SelectedObject.NextRun = "";
                SelectedObject.IntervalRun = (cbInterval.SelectedItem as ComboBoxItem).Tag.ToString();
                SelectedObject.Retention = (cbRetention.SelectedItem as ComboBoxItem).Tag.ToString();
                SelectedObject.Duration = "";
                SelectedObject.TotalCollected = "0";
                SelectedObject.TotalLastCollected = "0";
                SelectedObject.UserModified = mainWindow.ObjectUser.Username;
                // Seconds since 1970-01-01 counted from DateTime.Now and truncated to an int, the
                // same kind of value the constructor parses for display.
                SelectedObject.DateModified = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

                // Only the exact reply "OK" counts as success; any other string is shown to the
                // user as the error text.
                string result = mainWindow.webServiceOsint.Osint_ParamTargetUpdate(SelectedObject);
                if (result == "OK")
                {
                    this.Close();

                }
                else
                {
                    // The window stays open so the user can correct the inputs and save again.
                    System.Windows.MessageBox.Show(result, "Error");
                }
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Undoes the blur that the constructor put on the main window.
            mainWindow.Effect = null;
        }

        /// <summary>
        /// Esc closes the window without saving, the same as the Back button.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Sets the order of the country box: items are added in this list's order after the
        /// placeholder, so position n in the list is index n+1 in the box.
        /// </summary>
        private void PrepareVPNCountry()
        {
            ListVPNCountry.Add("Albania");
            ListVPNCountry.Add("Austria");
            ListVPNCountry.Add("Belgium");
            ListVPNCountry.Add("Bulgaria");
            ListVPNCountry.Add("Croatia");
            ListVPNCountry.Add("Cyprus");
            ListVPNCountry.Add("Czech Republic");
            ListVPNCountry.Add("Denmark");
            ListVPNCountry.Add("Estonia");
            ListVPNCountry.Add("Finland");
            ListVPNCountry.Add("France");
            ListVPNCountry.Add("Germany");
            ListVPNCountry.Add("Greece");
            ListVPNCountry.Add("Hungary");
            ListVPNCountry.Add("Iceland");
            ListVPNCountry.Add("Ireland");
            ListVPNCountry.Add("Israel");
            ListVPNCountry.Add("Italy");
            ListVPNCountry.Add("Netherlands");
            ListVPNCountry.Add("North Macedonia");
            ListVPNCountry.Add("Norway");
            ListVPNCountry.Add("Poland");
            ListVPNCountry.Add("Portugal");
            ListVPNCountry.Add("Romania");
            ListVPNCountry.Add("Russia");
            ListVPNCountry.Add("Serbia");
            ListVPNCountry.Add("Slovakia");
            ListVPNCountry.Add("Spain");
            ListVPNCountry.Add("Sweden");
            ListVPNCountry.Add("Turkey");
            ListVPNCountry.Add("Ukraine");
            ListVPNCountry.Add("United Kingdom");
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each country may be added only once; cities
        /// are stored as both the item text and the saved Tag, so a stored VpnCity must match one
        /// of these strings exactly.
        /// </summary>
        private void PrepareVPNCity()
        {
            DictionaryVPNCity.Add("Albania", new List<string>());
            DictionaryVPNCity["Albania"].Add("Tirana");

            DictionaryVPNCity.Add("Austria", new List<string>());
            DictionaryVPNCity["Austria"].Add("Vienna 1");
            DictionaryVPNCity["Austria"].Add("Vienna 2");

            DictionaryVPNCity.Add("Belgium", new List<string>());
            DictionaryVPNCity["Belgium"].Add("Brussels");

            DictionaryVPNCity.Add("Bulgaria", new List<string>());
            DictionaryVPNCity["Bulgaria"].Add("Sofia");

            DictionaryVPNCity.Add("Croatia", new List<string>());
            DictionaryVPNCity["Croatia"].Add("Zagreb");

            DictionaryVPNCity.Add("Cyprus", new List<string>());
            DictionaryVPNCity["Cyprus"].Add("Nicosia");

            DictionaryVPNCity.Add("Czech Republic", new List<string>());
            DictionaryVPNCity["Czech Republic"].Add("Prague 1");
            DictionaryVPNCity["Czech Republic"].Add("Prague 2");

            DictionaryVPNCity.Add("Denmark", new List<string>());
            DictionaryVPNCity["Denmark"].Add("Copenhagen 1");
            DictionaryVPNCity["Denmark"].Add("Copenhagen 2");

            DictionaryVPNCity.Add("Estonia", new List<string>());
            DictionaryVPNCity["Estonia"].Add("Tallin 1");
            DictionaryVPNCity["Estonia"].Add("Tallin 2");

            DictionaryVPNCity.Add("Finland", new List<string>());
            DictionaryVPNCity["Finland"].Add("Helsinki 1");
            DictionaryVPNCity["Finland"].Add("Helsinki 2");

            DictionaryVPNCity.Add("France", new List<string>());
            DictionaryVPNCity["France"].Add("Paris 1");
            DictionaryVPNCity["France"].Add("Paris 2");

            DictionaryVPNCity.Add("Germany", new List<string>());
            DictionaryVPNCity["Germany"].Add("Frankfurt 1");
            DictionaryVPNCity["Germany"].Add("Frankfurt 2");

            DictionaryVPNCity.Add("Greece", new List<string>());
            DictionaryVPNCity["Greece"].Add("Athens 1");
            DictionaryVPNCity["Greece"].Add("Athens 2");
            DictionaryVPNCity["Greece"].Add("Athens 2");

            DictionaryVPNCity.Add("Hungary", new List<string>());
            DictionaryVPNCity["Hungary"].Add("Budapest");

            DictionaryVPNCity.Add("Iceland", new List<string>());
            DictionaryVPNCity["Iceland"].Add("Reykjavik 1");
            DictionaryVPNCity["Iceland"].Add("Reykjavik 2");

            DictionaryVPNCity.Add("Ireland", new List<string>());
            DictionaryVPNCity["Ireland"].Add("Dublin 1");
            DictionaryVPNCity["Ireland"].Add("Dublin 2");

            DictionaryVPNCity.Add("Israel", new List<string>());
            DictionaryVPNCity["Israel"].Add("Ashdod");
            DictionaryVPNCity["Israel"].Add("Jerusalem");

            DictionaryVPNCity.Add("Italy", new List<string>());
            DictionaryVPNCity["Italy"].Add("Milan 1");
            DictionaryVPNCity["Italy"].Add("Milan 2");
            DictionaryVPNCity["Italy"].Add("Rome");

            DictionaryVPNCity.Add("Netherlands", new List<string>());
            DictionaryVPNCity["Netherlands"].Add("Amsterdam 1");
            DictionaryVPNCity["Netherlands"].Add("Amsterdam 2 ");
            DictionaryVPNCity["Netherlands"].Add("Amsterdam 3");
            DictionaryVPNCity["Netherlands"].Add("Amsterdam 4");

            DictionaryVPNCity.Add("North Macedonia", new List<string>());
            DictionaryVPNCity["North Macedonia"].Add("Skopje");

            DictionaryVPNCity.Add("Norway", new List<string>());
            DictionaryVPNCity["Norway"].Add("Oslo");

            DictionaryVPNCity.Add("Poland", new List<string>());
            DictionaryVPNCity["Poland"].Add("Warsaw 1");
            DictionaryVPNCity["Poland"].Add("Warsaw 2");
            DictionaryVPNCity["Poland"].Add("Warsaw 3");

            DictionaryVPNCity.Add("Portugal", new List<string>());
            DictionaryVPNCity["Portugal"].Add("Lisbon");

            DictionaryVPNCity.Add("Romania", new List<string>());
            DictionaryVPNCity["Romania"].Add("Bucharest");

            DictionaryVPNCity.Add("Slovakia", new List<string>());
            DictionaryVPNCity["Slovakia"].Add("Bratislava");

            DictionaryVPNCity.Add("Spain", new List<string>());
            DictionaryVPNCity["Spain"].Add("Barcelona");
            DictionaryVPNCity["Spain"].Add("Madrid");

            DictionaryVPNCity.Add("Sweden", new List<string>());

            DictionaryVPNCity.Add("Ukraine", new List<string>());
            DictionaryVPNCity["Ukraine"].Add("Kyiv");

            DictionaryVPNCity.Add("Turkey", new List<string>());
            DictionaryVPNCity["Turkey"].Add("Bursa");
            DictionaryVPNCity["Turkey"].Add("Istanbul 1");
            DictionaryVPNCity["Turkey"].Add("Istanbul 2");
            DictionaryVPNCity["Turkey"].Add("Istanbul 3");

            DictionaryVPNCity.Add("United Kingdom", new List<string>());
            DictionaryVPNCity["United Kingdom"].Add("Edinburgh");
            DictionaryVPNCity["United Kingdom"].Add("London 1");
            DictionaryVPNCity["United Kingdom"].Add("London 2");
            DictionaryVPNCity["United Kingdom"].Add("London 3");
            DictionaryVPNCity["United Kingdom"].Add("Manchester");

            DictionaryVPNCity.Add("Bosnia", new List<string>());
            DictionaryVPNCity["Bosnia"].Add("Sarajevo");

            DictionaryVPNCity.Add("Serbia", new List<string>());
            DictionaryVPNCity["Serbia"].Add("Belgrade");

            DictionaryVPNCity.Add("Russia", new List<string>());
            DictionaryVPNCity["Russia"].Add("Moscow");
            DictionaryVPNCity["Russia"].Add("Saint Petesburg 1");
            DictionaryVPNCity["Russia"].Add("Saint Petesburg 2");
        }

        /// <summary>
        /// Rebuilds the city box for the chosen country, so a previously chosen city is dropped
        /// whenever the country changes.
        /// </summary>
        private void cbVPNCountry_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string Country = (cbVPNCountry.SelectedItem as ComboBoxItem).Tag.ToString();
            // The placeholder's empty Tag is not a key, so choosing "-----" leaves the current
            // city list as it is.
            if (DictionaryVPNCity.ContainsKey(Country)) {
                cbVPNCity.Items.Clear();
                // The placeholder is selected again at index 0, so the user must pick a city
                // before Save accepts the form; a country with an empty list offers only this
                // item.
                cbVPNCity.Items.Add(new ComboBoxItem { Tag = "", Content = "-----", IsSelected = true });
                foreach (string added in DictionaryVPNCity[Country])
                {
                    cbVPNCity.Items.Add(new ComboBoxItem { Tag = added, Content = added});
                }
            }
        }
    }
}
