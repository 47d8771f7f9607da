/*
 * Shows and edits a server's settings page: it fills the SMTP form from stored encrypted settings,
 * shows license details and the server's e-mail and SMS status, and loads target and media
 * biometrics in the background. The constructor decrypts the stored e-mail and SMS settings into
 * two fields. The save, test and prepare handlers rebuild a configuration object from the form, or
 * use the stored SMS object, and send it to the local database or the web service. StartWebService
 * runs the biometric loads on a worker thread, with every control update passed to the UI
 * dispatcher. It then counts down and shows a button that starts the next run. GetList is called
 * again after a successful prepare or license import, to refresh the license and configuration
 * labels.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;
using Microsoft.Win32;
using System.Web.Script.Serialization;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.VisualBasic;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for SM_List.xaml
    /// </summary>
    public partial class SM_List : Page
    {
        /// <summary>
        /// Taken from the application's main window in the constructor; it supplies the local
        /// database, the Decrypt and Encrypt helpers, the web service proxy and the busy indicator
        /// that the other members use.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// Holds the e-mail settings once decrypted. If the stored row has no encrypted blob, the
        /// row object itself is kept, and the form is filled from its own fields.
        /// </summary>
        RaldeDex.RaldeDexWS_IIS.ObjectSystemConfiguration ObjectSystemConfigurationEmail;
        /// <summary>
        /// Loaded and decrypted the same way as the e-mail settings. Button_Click_PrepareSmsServer
        /// sends this object as it is, because the page has no SMS form to read from.
        /// </summary>
        RaldeDex.RaldeDexWS_IIS.ObjectSystemConfiguration ObjectSystemConfigurationSms;

        public SM_List()
        {
            // The main window is read before InitializeComponent, so it must already exist when
            // this page is built.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();

            try
            {
                // Both selects may return null. Each later step checks for null, so a missing row
                // leaves the form empty rather than failing.
                ObjectSystemConfigurationEmail = mainWindow.dbLocal.dbSystemConfiguration.SelectEmail();
                ObjectSystemConfigurationSms = mainWindow.dbLocal.dbSystemConfiguration.SelectSms();

                // The stored ConfigEmail is encrypted JSON of a whole configuration object. It is
                // decrypted and deserialized, and the result replaces the database row.
                // Click_ConfigurationEmailSave writes it in the reverse order: serialize, then
                // encrypt.
                if (ObjectSystemConfigurationEmail != null && !string.IsNullOrEmpty(ObjectSystemConfigurationEmail.ConfigEmail)) ObjectSystemConfigurationEmail = JsonConvert.DeserializeObject<RaldeDex.RaldeDexWS_IIS.ObjectSystemConfiguration>(mainWindow.CONVERT.Decrypt(ObjectSystemConfigurationEmail.ConfigEmail));
                if (ObjectSystemConfigurationSms != null && !string.IsNullOrEmpty(ObjectSystemConfigurationSms.ConfigSms)) ObjectSystemConfigurationSms = JsonConvert.DeserializeObject<RaldeDex.RaldeDexWS_IIS.ObjectSystemConfiguration>(mainWindow.CONVERT.Decrypt(ObjectSystemConfigurationSms.ConfigSms));

                

                if (ObjectSystemConfigurationEmail != null)
                {
                    txtEmailServerIp.Text = ObjectSystemConfigurationEmail.EmailServerIpSmtp;
                    txtEmailPort.Text = ObjectSystemConfigurationEmail.EmailPortSmtp;
                    txtEmailUsername.Text = ObjectSystemConfigurationEmail.EmailUsernameSmtp;
                    // A PasswordBox takes its value through Password, not Text.
                    txtEmailPassword.Password = ObjectSystemConfigurationEmail.EmailPasswordSmtp;
                    txtEmailPopFrom.Text = ObjectSystemConfigurationEmail.EmailFromSmtp;
                    // Settings never saved have no SSL value; the box then stays unticked.
                    chbEmailSsl.IsChecked = Boolean.TryParse(ObjectSystemConfigurationEmail.EmailSslSmtp, out bool emailSsl) && emailSsl;
                }

                if (ObjectSystemConfigurationSms != null)
                {
                    
                }
            }
            catch (Exception ex)
            {
                // A failed select, decrypt or deserialize only shows a message. The page still
                // builds, and the biometric labels below are still set.
                MessageBox.Show(ex.Message, "Error");
            }

            // Both biometric labels start in the pending color and text. StartWebService later
            // changes them to the success or error color.
            lblTargetSet.Background = new Converter().HexToMediaBrush("#ffff00");
            lblTargetSet.Content = "Loading biometrics...";

            lblMediaSet.Background = new Converter().HexToMediaBrush("#ffff00");
            lblMediaSet.Content = "Loading biometrics...";
        }

        /// <summary>
        /// These counters are fields, not locals, so they keep their values between runs. Each run
        /// overwrites them from the server's media status before it starts paging.
        /// </summary>
        int media_max_id = 0;
        int media_total_id = 0;
        int media_template_count = 0;
        public void StartWebService()
        {
            // The whole load runs on a thread-pool thread, so StartWebService returns at once.
            // Because of that, every change to a control below goes through Dispatcher.Invoke.
            Task.Run(async () => {

                //web server connection test
                try
                {
                    HttpClient client = new HttpClient();
                    // The response is never read and any failure is ignored, so the target and
                    // media loads below run whether or not this request succeeds.
                    await client.GetAsync(mainWindow.objectLicense.ClientURL + "?singleWsdl");
                }
                catch (Exception)
                {
                }

                try
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        lblRunningStatus.Content = "Loading target biometrics.";
                        lblRunningStatus.Background = new Converter().HexToMediaBrush("#ffff00");
                    });

                    // The status text is split on ';'. If the first two fields differ, a load is
                    // started; if they are equal, the first field is shown as the loaded count
                    // with no load.
                    string[] status = mainWindow.webService.Server_LoadTargetSetStatus().Split(';');

                    if (status[0] != status[1])
                    {
                        // A reply whose first field is "NOK" carries its reason in the second
                        // field. Any other reply counts as success, and the status is then read
                        // again to get the new count.
                        string[] result = mainWindow.webService.Server_LoadTargetSet().Split(';');
                        if (result[0] != "NOK")
                        {
                            status = mainWindow.webService.Server_LoadTargetSetStatus().Split(';');
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                lblTargetSet.Background = new Converter().HexToMediaBrush("#BDFF8E");
                                // The count is parsed and formatted with group separators, so for
                                // example "12345" is shown as "12,345" in an English culture.
                                lblTargetSet.Content = "Loaded: " + int.Parse(status[0]).ToString("N0");
                            });

                        }
                        else
                        {
                            RaldeDexWS_IIS.ObjectRequestLog objectRequestLog = new RaldeDexWS_IIS.ObjectRequestLog()
                            {
                                Param1 = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(),
                                Param2 = "Target: " + result[1]
                            };
                            // A refused target load adds a row to the log grid but leaves the
                            // target label on its pending text.
                            Application.Current.Dispatcher.Invoke(() => radGridView.Items.Add(objectRequestLog));
                        }
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            lblTargetSet.Background = new Converter().HexToMediaBrush("#BDFF8E");
                            lblTargetSet.Content = "Loaded: " + int.Parse(status[0]).ToString("N0");
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the target step is reported on the label and in the log
                    // grid. The media step below still runs.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        lblTargetSet.Background = new Converter().HexToMediaBrush("#FFBABE");
                        lblTargetSet.Content = "Error:" + ex.Message;

                        RaldeDexWS_IIS.ObjectRequestLog objectRequestLog = new RaldeDexWS_IIS.ObjectRequestLog()
                        {
                            Param1 = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(),
                            Param2 = "Target: " + ex.Message
                        };
                        radGridView.Items.Add(objectRequestLog);
                    });
                }

                //check media and import
                bool mediaFailed = false;
                try //check media and import
                {
                    // The media status has three fields, in this order: the total id, the highest
                    // id already loaded, and the template count.
                    string[] status = mainWindow.webService.Server_LoadMediaSetStatus().Split(';');

                    media_total_id = int.Parse(status[0]);
                    media_max_id = int.Parse(status[1]);
                    media_template_count = int.Parse(status[2]);
                    

                    // Pages are requested from the current highest id until that id reaches the
                    // total. For example, with a total of 5000 and a highest id of 2000, a reply
                    // of "1500;x;3000" moves the highest id to 3000 and the count to 1500, and the
                    // loop asks again from 3000.
                    while (media_max_id < media_total_id)
                    {
                        string[] result = mainWindow.webService.Server_LoadMediaSet(media_max_id.ToString()).Split(';');
                        if (result[0] != "NOK")
                        {
                            // The highest id only moves forward; a reply with a lower id leaves it
                            // unchanged.
                            if (int.Parse(result[2]) > media_max_id) media_max_id = int.Parse(result[2]);
                            media_template_count = int.Parse(result[0]);

                            // Invoke waits for the UI thread, so the label shows the values as
                            // they are at this point in the loop.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                lblRunningStatus.Content = "Loading media biometrics range: " + media_max_id.ToString() + "/" + media_total_id.ToString();
                                lblRunningStatus.Background = new Converter().HexToMediaBrush("#ffff00");

                                lblMediaSet.Background = new Converter().HexToMediaBrush("#BDFF8E");
                                lblMediaSet.Content = "Loaded: " + media_template_count.ToString("N0");
                            });

                            
                        }
                        else
                        {
                            // A refused page ends the load, which then counts as failed.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                lblMediaSet.Background = new Converter().HexToMediaBrush("#FFBABE");
                                lblMediaSet.Content = "Error:" + result[1];

                                RaldeDexWS_IIS.ObjectRequestLog objectRequestLog = new RaldeDexWS_IIS.ObjectRequestLog()
                                {
                                    Param1 = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(),
                                    Param2 = "Media web service: " + result[1]
                                };
                                radGridView.Items.Add(objectRequestLog);
                            });
                            mediaFailed = true;
                            break;
                        }


                    }
                }
                catch (Exception ex)
                {
                    //download error
                    mediaFailed = true;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        lblMediaSet.Background = new Converter().HexToMediaBrush("#FFBABE");
                        lblMediaSet.Content = "Error:" + ex.Message;

                        RaldeDexWS_IIS.ObjectRequestLog objectRequestLog = new RaldeDexWS_IIS.ObjectRequestLog()
                        {
                            Param1 = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString(),
                            Param2 = "Media: " + ex.Message
                        };
                        radGridView.Items.Add(objectRequestLog);
                    });
                }

                // The media label turns green with the last known template count only when the
                // media step did not fail; a failed load keeps its red error.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (!mediaFailed)
                    {
                        lblMediaSet.Background = new Converter().HexToMediaBrush("#BDFF8E");
                        lblMediaSet.Content = "Loaded: " + media_template_count.ToString("N0");
                    }
                    // The update time is set after every run, whether it failed or not.
                    lblMediaSetUpated.Content = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                });

                // This counts down from 10 to 0, giving 11 label updates about one second apart,
                // and then offers the next run, which loads what was added since.
                int count = 10;
                while (true)
                {
                    // count is captured by the lambda. Because Invoke blocks until the UI thread
                    // has run it, the label always shows the current value before the next
                    // decrement.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        lblRunningStatus.Background = new Converter().HexToMediaBrush("#BDFF8E");
                        lblRunningStatus.Content = "Next run in: " + count.ToString() + "s";
                    });

                    if (count == 0)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            lblRunningStatus.Content = "Next run: Load biometrics";
                            // The loop only shows the button when the countdown ends. A new run
                            // starts only when btnReloadMedia_Click is pressed.
                            btnReloadMedia.Visibility = Visibility.Visible;
                        });
                        break;
                    }
                    // The sleep blocks only the worker thread, so the page stays responsive during
                    // the countdown.
                    System.Threading.Thread.Sleep(1000);
                    count--;
                }
            });
        }

        /// <summary>
        /// Touches controls directly, so it must run on the UI thread; the background handlers call
        /// it through the dispatcher for this reason.
        /// </summary>
        public void GetList()
        {
            string license = mainWindow.webService.SystemConfiguration_SelectLicense();

            // A null or empty license skips every label update and only shows a message.
            if (license != null && license != "")
            {
                
                // The license is stored encrypted. It is decrypted and then deserialized into an
                // ObjectLicense.
                ObjectLicense objectLicense = new JavaScriptSerializer().Deserialize<ObjectLicense>(mainWindow.CONVERT.Decrypt(license));

                lblLicenseCompany.Content = objectLicense.CompanyName;
                // This exact value is treated as a sentinel and shown as "Unlimited"; the
                // comparison is exact, so any other value is shown as a date.
                if (objectLicense.ExpirationDouble == 32503680000) lblLicenseExpiration.Content = "Unlimited";
                else lblLicenseExpiration.Content = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(objectLicense.ExpirationDouble).ToLongDateString();
                lblLicenseMaxCPU.Content = objectLicense.MaxCores;
                // A MaxUsers of -1 is shown as "Unlimited"; any other number is shown as it is.
                lblLicenseMaxUsersClient.Content = objectLicense.MaxUsers == -1 ? "Unlimited" : objectLicense.MaxUsers.ToString();
                lblLicenseMaxUsersMobile.Content = "Unlimited";

                // The reply is split on ';'. The first field is the e-mail status and the second
                // is the SMS status, and each is shown as text.
                string[] configurations = mainWindow.webService.Server_CheckServerConfigurations().Split(';');

                lblEmailConfiguration.Content = configurations[0];
                lblSmsConfiguration.Content = configurations[1];

                // Only the exact text "Not configured" gets the error color; any other status gets
                // the success color.
                if (configurations[0] == "Not configured") lblEmailConfiguration.Background = new Converter().HexToMediaBrush("#FFBABE");
                else lblEmailConfiguration.Background = new Converter().HexToMediaBrush("#BDFF8E");

                if (configurations[1] == "Not configured") lblSmsConfiguration.Background = new Converter().HexToMediaBrush("#FFBABE");
                else lblSmsConfiguration.Background = new Converter().HexToMediaBrush("#BDFF8E");

                // The column widths change only after a license has loaded, so an empty or missing
                // license leaves the layout as it was.
                grid_1.Width = new GridLength(550);
                grid_2.Width = new GridLength(1, GridUnitType.Star); grid_3.Width = new GridLength(1, GridUnitType.Star);
            }
            else
            {
                MessageBox.Show("Server license is not imported.", "Error");
            }
        }

        private void Button_Click_PrepareEmailServer(object sender, RoutedEventArgs e)
        {
            // This handler already runs on the UI thread, so the call runs at once and the busy
            // indicator shows before the background task starts.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                mainWindow.busy.IsBusy = true;
                mainWindow.busy.IsIndeterminate = true;
            }));

            // The values currently in the form are sent, as the test does; an incomplete form
            // counts as no configuration.
            RaldeDexWS_IIS.ObjectSystemConfiguration configForm = (txtEmailServerIp.Text == "" || txtEmailPort.Text == "" || txtEmailUsername.Text == "" || txtEmailPassword.Password == "" || txtEmailPopFrom.Text == "") ? null : new RaldeDexWS_IIS.ObjectSystemConfiguration() { ActiveEmail = "SMTP", EmailServerIpSmtp = txtEmailServerIp.Text, EmailPortSmtp = txtEmailPort.Text, EmailSslSmtp = chbEmailSsl.IsChecked.ToString(), EmailUsernameSmtp = txtEmailUsername.Text, EmailPasswordSmtp = txtEmailPassword.Password, EmailFromSmtp = txtEmailPopFrom.Text };

            // The web service call runs off the UI thread so that the busy indicator can keep
            // animating. Both the result and the busy reset are passed back through the
            // dispatcher.
            Task.Run(() =>
            {
                if (configForm != null)
                {
                    // A failing call is shown like a refused one, so busy is still cleared below.
                    string result;
                    try { result = mainWindow.webService.Server_PrepareConfigEmail(configForm); }
                    catch (Exception ex) { result = ex.Message; }

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (result == "OK")
                        {
                            // A successful prepare reloads the license and configuration labels,
                            // so the e-mail status shown is refreshed from the server.
                            GetList();
                        }
                        else
                        {
                            MessageBox.Show(result, "Error");
                        }
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show("E-mail configuration doesn't exist.", "Error");
                    }));
                }

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // This reset runs on every path, whether the call succeeded, failed or there
                    // was no configuration, so the busy overlay is always cleared.
                    mainWindow.busy.IsBusy = false;
                }));
            });
        }

        private void Button_Click_PrepareSmsServer(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                mainWindow.busy.IsBusy = true;
                mainWindow.busy.IsIndeterminate = true;
            }));

            // Unlike the e-mail handler, no controls are read. The SMS object loaded in the
            // constructor is sent as it is, so changes made after the page was built are not
            // picked up.
            Task.Run(() =>
            {
                if (ObjectSystemConfigurationSms != null)
                {
                    // A failing call is shown like a refused one, so busy is still cleared below.
                    string result;
                    try { result = mainWindow.webService.Server_PrepareConfigSms(ObjectSystemConfigurationSms); }
                    catch (Exception ex) { result = ex.Message; }

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (result == "OK")
                        {
                            GetList();
                        }
                        else
                        {
                            MessageBox.Show(result, "Error");
                        }
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MessageBox.Show("SMS configuration doesn't exist.", "Error");
                    }));
                }

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // As with e-mail, the busy state is cleared on every path.
                    mainWindow.busy.IsBusy = false;
                }));
            });
        }

        private void Click_ConfigurationEmailTest(object sender, RoutedEventArgs e)
        {
            try
            {
                // The same five-field completeness check is used by save and prepare; the SSL box
                // is optional and is sent as "True" or "False".
                if (txtEmailServerIp.Text == "" || txtEmailPort.Text == "" || txtEmailUsername.Text == "" || txtEmailPassword.Password == "" || txtEmailPopFrom.Text == "")
                {
                    MessageBox.Show("Email configuration is incomplete.", "Error");
                    return;
                }

                // The input box returns an empty string when it is cancelled or left blank, and
                // both cases are caught by the check below.
                string receiver = Microsoft.VisualBasic.Interaction.InputBox("Please enter receiver e-mail address.\nDelimiter ';' can be used for multiple receivers.\nUpon sending please check inbox, deleted and junk folders.\nConfirmation e-mail is received depending on your spam settings.", "E-mail Test");

                if (receiver == "")
                {
                    MessageBox.Show("E-mail receiver is missing.", "Error");
                    return;
                }

                // This call runs on the UI thread, so the page waits until the server has tried to
                // send the message.
                string result = mainWindow.webService.Server_TestEmail( new RaldeDexWS_IIS.ObjectSystemConfiguration()
                {
                    ActiveEmail = "SMTP",
                    EmailServerIpSmtp = txtEmailServerIp.Text,
                    EmailPortSmtp = txtEmailPort.Text,
                    EmailSslSmtp = chbEmailSsl.IsChecked.ToString(),
                    EmailUsernameSmtp = txtEmailUsername.Text,
                    EmailPasswordSmtp = txtEmailPassword.Password,
                    EmailFromSmtp = txtEmailPopFrom.Text
                },
                new RaldeDexWS_IIS.ObjectEmail()
                {
                    Recipients = receiver,
                    Subject = "Test message",
                    Attachment = null,
                    Description = "Hello from RaldeDex!"
                });

                if (result == "OK")
                {
                    MessageBox.Show("E-mail was sent successfully.", "Success");
                }
                else
                {
                    MessageBox.Show(result, "Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void Click_ConfigurationEmailSave(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtEmailServerIp.Text == "" || txtEmailPort.Text == "" || txtEmailUsername.Text == "" || txtEmailPassword.Password == "" || txtEmailPopFrom.Text == "")
                {
                    MessageBox.Show("Email configuration is incomplete.", "Error");
                    return;
                }

                // The Google fields are set to empty strings, so the saved settings hold only the
                // SMTP values.
                RaldeDex.RaldeDexWS_IIS.ObjectSystemConfiguration configServer = new RaldeDexWS_IIS.ObjectSystemConfiguration()
                {
                    ActiveEmail = "SMTP",
                    EmailServerIpSmtp = txtEmailServerIp.Text,
                    EmailPortSmtp = txtEmailPort.Text,
                    EmailSslSmtp = chbEmailSsl.IsChecked.ToString(),
                    EmailUsernameSmtp = txtEmailUsername.Text,
                    EmailPasswordSmtp = txtEmailPassword.Password,
                    EmailFromSmtp = txtEmailPopFrom.Text,

                    EmailUsernameGoogle = "",
                    EmailPasswordGoogle = ""
                };

                // ConfigEmail is still null when the object is serialized. The JSON is then
                // encrypted into that same property, and this is the blob that the constructor
                // decrypts.
                configServer.ConfigEmail = JsonConvert.SerializeObject(configServer);
                configServer.ConfigEmail = mainWindow.CONVERT.Encrypt(configServer.ConfigEmail);

                // Saved where the constructor reads it from: the local database or the server,
                // after the connection.
                string result = mainWindow.dbLocal.dbSystemConfiguration.UpdateEmail(configServer);

                if (result == "OK")
                {
                    // Alerts send with the main window's copy of the settings.
                    mainWindow.LoadSystemConfiguration();
                    MessageBox.Show("Email configuration successfully saved.", "Info");
                }
                else
                {
                    MessageBox.Show(result, "Error");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicking a log row shows its message text, with its timestamp as the caption.
            if (SelectedObject != null) MessageBox.Show(SelectedObject.Param2, SelectedObject.Param1);
        }

        RaldeDex.RaldeDexWS_IIS.ObjectRequestLog[] LogList;
        RaldeDex.RaldeDexWS_IIS.ObjectRequestLog SelectedObject;
        private void radGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // The as cast gives null when nothing is selected or the item is not a log row, and
            // the double-click handler checks for this.
            SelectedObject = radGridView.SelectedItem as RaldeDex.RaldeDexWS_IIS.ObjectRequestLog;
        }

        private void radGridView_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Clearing the brush removes the border that the grid draws around the current
                // cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Reloads only the license and configuration labels; it does not start a biometric
            // load.
            GetList();
        }

        private void Click_ImportLicense(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;
            // Only files ending in .iql are listed in the dialog.
            openFileDialog.Filter = "License files (*.iql;)|*.iql;";
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (openFileDialog.ShowDialog() == true)
            {
                string text = File.ReadAllText(openFileDialog.FileName);
                // File.ReadAllText never returns null, so in practice this check rejects only an
                // empty file.
                if (text != null && text != "")
                {
                    // The file is decrypted only to check its Type. Only a "Server" license is
                    // accepted.
                    ObjectLicense objectLicense = new JavaScriptSerializer().Deserialize<ObjectLicense>(mainWindow.CONVERT.Decrypt(text));
                    if (objectLicense.Type != "Server")
                    {
                        MessageBox.Show("Please provide valid SERVER license!", "Error");
                    }
                    else
                    {
                        // The server receives the encrypted text exactly as it was read from the
                        // file, not the decrypted object.
                        string result = mainWindow.webService.SystemConfiguration_InsertLicense(text);
                        if (result == "OK")
                        {
                            MessageBox.Show("New license imported.", "License info");
                            GetList();
                        }
                        else
                        {
                            MessageBox.Show(result, "Error");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please provide valid license!", "Error");
                }
            }
        }

        private void btnReloadMedia_Click(object sender, RoutedEventArgs e)
        {
            // StartWebService returns at once, so the controls below change while the load is
            // still running. The button stays hidden until the countdown in that method shows it
            // again.
            StartWebService();
            btnReloadMedia.Visibility = Visibility.Hidden;
            lblRunningStatus.Visibility = Visibility.Visible;
            grid_media_1.Visibility = Visibility.Visible;
            grid_media_2.Visibility = Visibility.Visible;
            grid_target_1.Visibility = Visibility.Visible;
        }




    }
}
