/*
 * Opens a form over a blurred main window for defining a new job and stores it through the main
 * window's local job database. The constructor fills the destination-type and target-set lists,
 * each led by a "-----" placeholder at index 0, and hooks the repeat radio buttons to a handler
 * that shows only the inputs for the chosen schedule. Save checks the fields in a fixed order,
 * builds an ObjectJob from the selections and closes only when the insert reports "OK". Escape,
 * Back and a successful save close the window, and the closing handler removes the blur.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MySql.Data.MySqlClient;
using MySql.Data;
using System.Web.UI;
using Telerik.Windows.Controls;
using RaldeDex;
using Telerik.Windows.Controls.ImageEditor;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows.Media.Effects;

namespace RaldeDex
    {
    /// <summary>
    /// Interaction logic for JOB_NewCommit.xaml
    /// </summary>
    public partial class JOB_NewCommit : Window
        {
        /// <summary>
        /// The application's main window, cast to MainWindow; the form uses it both for the blur
        /// effect and for dbLocal, so the cast throws if the main window is of another type.
        /// </summary>
        MainWindow mainWindow;

        public JOB_NewCommit ()
            {

            this.mainWindow = (MainWindow) System.Windows.Application.Current.MainWindow;
           
            InitializeComponent();
            // The blur stays on the main window until Window_Closing sets Effect back to null.
            mainWindow.Effect = new BlurEffect();
            PreviewKeyDown += HandleEsc;
            cbDestinationType.Items.Clear();
            // Item order matters: Save rejects index 0 as "not selected", and both Save and
            // cbDestinationType_SelectionChanged treat index 3 (OSINT) as needing no address, so
            // inserting or reordering items shifts those checks.
            cbDestinationType.Items.Add( ComboBoxItemAdd( "", "-----" ) );
            cbDestinationType.Items.Add( ComboBoxItemAdd( "SOLR", "Solr" ) );
            cbDestinationType.Items.Add( ComboBoxItemAdd( "SOLRRESET", "Solr Reset" ) );
            cbDestinationType.Items.Add( ComboBoxItemAdd( "OSINT", "OSINT Server" ) );
            cbDestinationType.SelectedIndex = 0;

            // Each target set becomes an item whose Tag is its GUID and whose Content is its name;
            // Save copies these into SourceDatabase and SourceIp respectively.
            List<RaldeDexWS_IIS.ObjectTargetSet> resultTS =  mainWindow.dbLocal.dbTargetManagement.SelectSimple();
            cbTargetSet.Items.Clear();
            cbTargetSet.Items.Add(ComboBoxItemAdd("", "-----"));
            foreach ( RaldeDexWS_IIS.ObjectTargetSet objTS in resultTS )
            {
                cbTargetSet.Items.Add( ComboBoxItemAdd( objTS.GuidTargetSet, objTS.Name ) );
            }
            

            (cbTargetSet.Items[0] as ComboBoxItem).IsSelected = true;

            rb_1.Checked += RadioButton_Checked;
            rb_2.Checked += RadioButton_Checked;
            rb_3.Checked += RadioButton_Checked;
            rb_6.Checked += RadioButton_Checked;
            }

        /// <summary>
        /// Tag holds the value that gets stored and Content the text shown, so Save reads both back
        /// from whichever item is selected.
        /// </summary>
        private ComboBoxItem ComboBoxItemAdd ( string _tag, string _content )
            {
            return new ComboBoxItem {
                Content = _content ,
                Tag = _tag
                };
            }

        private void RadRibbonButton_Click_Save ( object sender, RoutedEventArgs e )
            {
            // Only the first failing check is reported, one message per click.
            if ( txt_name.Text == "" )
                {
                MessageBox.Show ("Job name is missing.", "Error" );
                }
            else if ( cbDestinationType.SelectedIndex == 0 )
                {
                MessageBox.Show ("Destination type not selected.", "Error" );
                }
            else if ( cbTargetSet.SelectedIndex == 0 )
                {
                MessageBox.Show ("Target set not selected.", "Error" );
                }
            else if ( txt_address.Text == "" && !(cbDestinationType.SelectedIndex ==3) )
                {
                MessageBox.Show( "IP address is missing.", "Error" );
                }
            else
                {
                // RunRepeatType maps rb_1, rb_2, rb_3, rb_6 to "0", "1", "2", "3", or "" if none
                // is checked. RunRepeatValue takes the spinner value for rb_2 or rb_3, is 0 for
                // rb_1, and for rb_6 joins the hour and minute texts before parsing, so hour "8"
                // with minute "30" gives "830", which is 830. DateCreated counts whole seconds
                // from the Unix epoch, using the local clock.
                ObjectJob job = new ObjectJob
                    {
                    GuidJob = System.Guid.NewGuid().ToString() ,
                    Name = txt_name.Text ,

                    SourceType = "d12" ,
                    SourcePort = "",
                    SourceUsername = "",
                    SourcePassword = "",

                    DestinationType = "d5",
                    DestinationGuid = (cbDestinationType.SelectedItem as ComboBoxItem).Tag.ToString(),
                    DestinationLabel = (cbDestinationType.SelectedItem as ComboBoxItem).Content.ToString(),

                    SourceDatabase = (cbTargetSet.SelectedItem as ComboBoxItem).Tag.ToString(),
                    SourceIp = (cbTargetSet.SelectedItem as ComboBoxItem).Content.ToString(),
                    
                    DateCreated = ((int)(DateTime.Now - new DateTime( 1970, 1, 1 )).TotalSeconds).ToString(),

                    IsActive = false,
                    RunElapsed = "",
                    RunLastRun = "",
                    RunNotProcessed = 0,
                    RunProcessed = 0,
                    RunProcessedTotal = 0,
                    RunOffset = "0",
                    RunLimit = "20",

                    RunRepeatTypeLabel = (rb_1.IsChecked.Value ? rb_1.Content.ToString() : (rb_2.IsChecked.Value ? rb_2.Content.ToString() : (rb_3.IsChecked.Value ? rb_3.Content.ToString() : (rb_6.IsChecked.Value ? rb_6.Content.ToString() : "")))),
                    RunRepeatType = (rb_1.IsChecked.Value ? "0" : (rb_2.IsChecked.Value ? "1" : (rb_3.IsChecked.Value ? "2" : (rb_6.IsChecked.Value ? "3" : "")))),
                    RunRepeatValue = (rb_3.IsChecked.Value ? int.Parse(nsRepeatValue.Value.ToString()) : (rb_2.IsChecked.Value ? int.Parse( nsRepeatValue.Value.ToString() ) : (rb_6.IsChecked.Value ? int.Parse((cbScheduleHour.SelectedItem as ComboBoxItem).Content.ToString() + (cbScheduleMinute.SelectedItem as ComboBoxItem).Content.ToString() ) : 0))),

                    ActionIncreaseSequentially = false,
                    ActionDeleteAfter = false,
                    ActionBackupErrors = false,

                    IsActiveStatus = "Stopped",


                    DestinationIp = txt_address.Text,
                    DestinationPort = "",
                    DestinationUsername = "",
                    DestinationPassword = "",

                    JobType = "t5",
                    GroupCharacters = ""

                    };

                // Insert reports success only with the exact string "OK"; any other return is
                // shown as error text, and the window stays open with its inputs intact.
                string result = mainWindow.dbLocal.dbJobManagement.Insert( job );
                if ( result == "OK" )
                    {
                    this.Close();
                    }
                else
                    {
                    MessageBox.Show ( result, "Error Saving Job" );
                    }
                }
            }

        private void RadRibbonButton_Click_Back ( object sender, RoutedEventArgs e )
            {
            this.Close();
            }

        private void Window_Closing ( object sender, System.ComponentModel.CancelEventArgs e )
            {
            // Undoes the blur applied in the constructor.
            mainWindow.Effect = null;
            }

        /// <summary>
        /// Attached to PreviewKeyDown, so Escape closes the window even when a child control has
        /// focus.
        /// </summary>
        private void HandleEsc ( object sender, KeyEventArgs e )
            {
            if ( e.Key == Key.Escape )
                {
                this.Close();
                }
            }

        /// <summary>
        /// Keeps the visible inputs in step with what Save reads: rb_2 and rb_3 use the numeric
        /// spinner, rb_6 the daily hour and minute panel, and rb_1 neither.
        /// </summary>
        private void RadioButton_Checked ( object sender, RoutedEventArgs e )
            {
            if ( rb_1.IsChecked.Value )
                {
                spDailyAt.Visibility = System.Windows.Visibility.Collapsed;
                // Hidden, not Collapsed, keeps the space reserved so the layout does not shift
                // between Once and the repeat choices.
                nsRepeatValue.Visibility = System.Windows.Visibility.Hidden;
                }
            else if ( rb_2.IsChecked.Value )
                {
                spDailyAt.Visibility = System.Windows.Visibility.Collapsed;
                nsRepeatValue.Visibility = System.Windows.Visibility.Visible;
                }
            else if ( rb_3.IsChecked.Value )
                {
                nsRepeatValue.Visibility = System.Windows.Visibility.Visible;
                spDailyAt.Visibility = System.Windows.Visibility.Collapsed;
                }
            else if ( rb_6.IsChecked.Value )
                {
                // Collapsed here, unlike the Hidden used for rb_1, so the daily-time panel takes
                // the spinner's place.
                nsRepeatValue.Visibility = System.Windows.Visibility.Collapsed;
                spDailyAt.Visibility = System.Windows.Visibility.Visible;
                }
            }
        
        private void NumberValidationTextBox ( object sender, TextCompositionEventArgs e )
            {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex( "[^0-9]+" );
            // Marking the event handled drops the typed text whenever it contains any non-digit
            // character, so only digits reach the box.
            e.Handled = regex.IsMatch( e.Text );
            }

        private void cbDestinationType_SelectionChanged ( object sender, System.Windows.Controls.SelectionChangedEventArgs e )
            {
            // OSINT needs no address, so the panel is hidden, which matches the check in Save; any
            // text already typed stays and is still saved as DestinationIp.
            if ( cbDestinationType.SelectedIndex == 3 )
                {
                panelAddress.Visibility = Visibility.Collapsed;

                }
            else
                {
                panelAddress.Visibility = Visibility.Visible;
                }
            }
        }
    }
