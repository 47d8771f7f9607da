/*
 * A dialog that blurs the main window while it is open and offers three license actions: exporting
 * a license request, importing a license file, and issuing a one-time 30-day trial. All work goes
 * through the main window taken from Application.Current, so that window must already exist and be
 * a MainWindow. The trial path checks a per-user registry flag, builds a license object,
 * serializes it to JSON, encrypts it, stores it in the main window's local database and then
 * reloads security.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Web.Script.Serialization;
using Microsoft.Win32;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for LicenseImport.xaml
    /// </summary>
    public partial class LicenseImport : Window
    {
        MainWindow mainWindow = null;

        public LicenseImport()
        {
            mainWindow = (MainWindow)Application.Current.MainWindow;
            // The blur is added here and cleared again in Window_Closing.
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
            InitializeComponent();
            lblVersion.Content = "Version " + mainWindow.version;
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removes the constructor's blur so the main window looks normal once this dialog
            // closes.
            mainWindow.Effect = null;
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            mainWindow.Export_Click_LicenseRequest(null, null);
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            mainWindow.Import_Click_License(null, null);
            // The dialog closes right after the import call, whatever that call did.
            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only an "Active" value of "1" counts as a used trial; a missing key or any other
            // value allows a trial.
            bool isActivated = false;
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\RaldeDex");
            if (rk != null)
            {
                object value = rk.GetValue("Active");
                if (value != null)
                {
                    if (value.ToString() == "1")
                        isActivated = true;
                }
                rk.Close();
            }
            if (isActivated)
            {
                MessageBox.Show("RaldeDex trial has expired!", "Info");
            }
            else
            {
                // The flag is written before the license is built or stored, so a failed insert
                // still uses up the trial.
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\RaldeDex");
                regKey.SetValue("Active", "1");
                regKey.Close();
                string licenseString = CreateLicense();
                string returnStatus = mainWindow.dbLocal.dbSystemConfiguration.InsertLicense(new RaldeDexWS_IIS.ObjectSystemConfiguration()
                {
                    License = licenseString,
                });
                if (returnStatus == "OK")
                {
                    MessageBox.Show("Trial license activated. Application will be restarted.", "License info");
                    // Reloads the security state so the newly stored license takes effect.
                    mainWindow.LoadSecurity();
                    Close();
                }
                else
                {
                    MessageBox.Show(returnStatus, "Error");
                }
            }
        }
        private string CreateLicense()
        {
            ObjectLicense lic = new ObjectLicense();
            lic.CompanyName = "Trial License";
            // Expiry is stored as seconds since 1970-01-01, measured from local time, 30 days from
            // now.
            lic.ExpirationDouble = (DateTime.Now.AddDays(30) - new DateTime(1970, 1, 1)).TotalSeconds;
            // Seconds are dropped, so Created and LastActivity fall on a whole minute.
            DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
            lic.CreatedDouble = (now - new DateTime(1970, 1, 1)).TotalSeconds;
            lic.LastActivityDouble = (now - new DateTime(1970, 1, 1)).TotalSeconds;
            // Ties the license to this machine's hardware fingerprint.
            lic.HardwareId = new FunctionMD5().GetHardwareFingerprint();

            lic.Type = "Studio";
            lic.MaxCores = 8;
            lic.ModuleMediaManagement = true;
            lic.ModuleTargetManagement = true;
            lic.ModuleProjectManagement = true;
            lic.ModuleVisualIntelligence = true;
            lic.ModuleVisualAnalysis = true;
            lic.ModuleSurveillanceIntelligence = true;

            lic.ModuleGateMode = false;
            lic.ModuleRpa = false;
            lic.ModuleJob = true;

            lic.CustomBDS = false;
            lic.CustomEU = false;

            JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
            string licString = jsonSerializer.Serialize(lic);
            // The encrypted JSON string is the value that InsertLicense stores.
            return new Converter().Encrypt(licString);
        }
    }
}
