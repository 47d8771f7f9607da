using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using Newtonsoft.Json;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: the ribbon shell every page and window reaches
    /// through Application.Current.MainWindow, and the state they share.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Members
        /// <summary>
        /// Shown by Login and LicenseImport and written into the licence request.
        /// </summary>
        public string version = "1.0.0";
        public DateTime releaseDate = new DateTime(2021, 3, 1);

        public Converter CONVERT = new Converter();
        public DbLocal dbLocal;
        public FDR FDR;
        /// <summary>
        /// Created anew by VA_Process for each run; null until the first run.
        /// </summary>
        public FAI FAI;
        public RaldeDexWS_IIS.Service1 webService;
        public RaldeDexWS_IIS.Service1 webServiceOsint;

        public ObjectLicense objectLicense;
        /// <summary>
        /// The decrypted e-mail and SMS settings FunctionComm sends with.
        /// </summary>
        public RaldeDexWS_IIS.ObjectSystemConfiguration objectSystemConfiguration = new RaldeDexWS_IIS.ObjectSystemConfiguration();
        /// <summary>
        /// The signed-in user. Password holds the decrypted password, because Login and
        /// UserChangePassword compare the typed text with it.
        /// </summary>
        public RaldeDexWS_IIS.ObjectUser ObjectUser;

        public List<ObjectSysConnection> listObjectSysConnection = new List<ObjectSysConnection>();
        public ObjectSysConnection selectedObjectSysConnection;

        /// <summary>
        /// The open project; null when the user has none open.
        /// </summary>
        public RaldeDexWS_IIS.ObjectProjectSet SelectedProject;
        /// <summary>
        /// The media sets of the open project; the values are the data-set guids the pages
        /// search with.
        /// </summary>
        public Dictionary<string, string> dictionaryProjectManagementDataItem = new Dictionary<string, string>();
        public int totalProjectManagementDataItem = 0;
        /// <summary>
        /// The target sets of the open project, sent to the server for recognition.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetSet> ListTargetSet = new List<RaldeDexWS_IIS.ObjectTargetSet>();
        private Dictionary<string, string> dictionaryProjectManagementTargetItem = new Dictionary<string, string>();

        /// <summary>
        /// Target priority. "p0" on a target means the priority of its target set.
        /// </summary>
        public Dictionary<string, string> dictionaryPriority = new Dictionary<string, string>
        {
            { "p0", "Default" },
            { "p1", "Low" },
            { "p2", "Medium" },
            { "p3", "High" },
            { "p4", "Critical" }
        };
        public Dictionary<string, string> dictionaryPriorityColor = new Dictionary<string, string>
        {
            { "p0", "#A0A0A0" },
            { "p1", "#5CE500" },
            { "p2", "#FFD800" },
            { "p3", "#FF8C00" },
            { "p4", "#F1474A" }
        };
        /// <summary>
        /// Target type. "t0" on a target means the type of its target set.
        /// </summary>
        public Dictionary<string, string> dictionaryTargetType = new Dictionary<string, string>
        {
            { "t0", "Default" },
            { "t1", "Person of interest" },
            { "t2", "Suspect" },
            { "t3", "Wanted" },
            { "t4", "Missing person" },
            { "t5", "VIP" },
            { "t6", "Employee" },
            { "t7", "Visitor" }
        };
        /// <summary>
        /// Where a media file comes from. The streams are opened by these keys: "t2" is a
        /// DirectShow camera (FileUrl holds the device index), "t11" an IP stream (FileUrl holds
        /// the address). "t0" is preselected for new imports.
        /// </summary>
        public Dictionary<string, string> dictionarySourceType = new Dictionary<string, string>
        {
            { "t0", "Unknown" },
            { "t1", "Photo camera" },
            { "t2", "Camera (DirectShow)" },
            { "t3", "Mobile phone" },
            { "t4", "CCTV recording" },
            { "t5", "Social network" },
            { "t6", "Web" },
            { "t7", "Document" },
            { "t8", "Scanner" },
            { "t9", "E-mail" },
            { "t10", "Other" },
            { "t11", "IP stream" }
        };
        /// <summary>
        /// Project status; PM_New creates projects with "s0".
        /// </summary>
        public Dictionary<string, string> dictionaryProjectStatus = new Dictionary<string, string>
        {
            { "s0", "New" },
            { "s1", "In progress" },
            { "s2", "On hold" },
            { "s3", "Completed" },
            { "s4", "Archived" }
        };
        /// <summary>
        /// Job source types in JOB_Edit's list order; index 0 ("d0") stands for none selected.
        /// The folder source is keyed "file", the key JOB_Edit shows the folder fields for.
        /// d8 to d10 are left out of JOB_Edit's list.
        /// </summary>
        public Dictionary<string, string> dictionaryDatabaseType = new Dictionary<string, string>
        {
            { "d0", "-----" },
            { "file", "Folder" },
            { "d5", "MySQL" },
            { "d7", "PostgreSQL" },
            { "d8", "PostgreSQL migration" },
            { "d9", "Image database" },
            { "d10", "Video database" }
        };
        /// <summary>
        /// Job destination types in JOB_Edit's list order: index 1 picks a media set, indexes 2
        /// and 3 a target set. d4 is left out of JOB_Edit's list.
        /// </summary>
        public Dictionary<string, string> dictionaryDestinationType = new Dictionary<string, string>
        {
            { "d0", "-----" },
            { "d1", "Media set" },
            { "d2", "Target set (profiles)" },
            { "d3", "Target set (images)" },
            { "d4", "PostgreSQL" }
        };

        /// <summary>
        /// Set by the copy and export tools while they run, and read by their windows and the
        /// exit prompt; StopProcess asks them to stop.
        /// </summary>
        public bool IsProcessRunning = false;
        public bool StopProcess = false;
        public bool IsStreaming = false;

        /// <summary>
        /// A face sent to the target buffer, and the module it came from ("VisualAnalysis" or
        /// "VisualIntelligence").
        /// </summary>
        public ObjectFrame bufferObjectFrame;
        public string BufferRequestedFromWindow = "";

        public VI_List vi_list;
        public JOB_List job_list;
        public VA_Dashboard va_dashboard;
        public VA_Recognized va_recognized;
        public VA_Unknown va_unknown;
        public VA_Network va_network;
        public VA_Links va_links;

        private DM_List dm_list;
        private TM_List tm_list;
        private PM_List pm_list;
        private SI_List si_list;
        private UM_List um_list;
        private WM_List wm_list;
        private SM_List sm_list;
        private SM_RequestLog sm_requestLog;
        private OSINT_Live osint_live;
        private OSINT_Profile osint_profile;
        private OSINT_Parameters osint_parameters;
        /// <summary>
        /// The page last chosen on the tabs that hold more than one page.
        /// </summary>
        private Page vaSelectedPage, osintSelectedPage, systemSelectedPage;

        /// <summary>
        /// The server address of a Client licence.
        /// </summary>
        private string serverUrl;
        private bool IsStarted = false;
        private bool IsLicenseImportOpen = false;
        private bool IsLicenseImportTried = false;
        /// <summary>
        /// True while SetConfVI fills the VI controls, so their change handlers do not write the
        /// values back into the selected file's configuration.
        /// </summary>
        private bool IsSettingConfVI = false;
        private string confVIThresholdQualityType = "Image";
        #endregion

        public MainWindow()
        {
            InitializeComponent();

            // Everything starts on the local database; a Client licence adds the server later.
            listObjectSysConnection.Add(new ObjectSysConnection() { Name = "Local", Type = "Local" });
            selectedObjectSysConnection = listObjectSysConnection[0];

            // Both services take their address from the settings until a Client licence gives one.
            webService = new RaldeDexWS_IIS.Service1();
            webServiceOsint = new RaldeDexWS_IIS.Service1();

            dbLocal = new DbLocal(this);
            FDR = new FDR();

            // RadNumericUpDown has no change event; its Value property is watched instead.
            DependencyPropertyDescriptor valueDescriptor = DependencyPropertyDescriptor.FromProperty(RadNumericUpDown.ValueProperty, typeof(RadNumericUpDown));
            foreach (RadNumericUpDown control in new RadNumericUpDown[] { confVIThresholdDetection, confVIThresholdRecognition, confVIAnnotationBorderThickness, confVIAnnotationFontSize })
            {
                valueDescriptor.AddValueChanged(control, ConfVINumeric_ValueChanged);
            }

            SetConfVIThresholdQuality("Image");
        }

        #region Start
        /// <summary>
        /// Runs once the window is on screen, so the dialogs have an owner to blur. The ribbon
        /// stays disabled until the licence and the sign-in have passed.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            if (IsStarted) return;

            LoadSecurity();
            if (objectLicense == null) return;

            if (!SignIn())
            {
                Application.Current.Shutdown();
                return;
            }

            FillConnectionMenu();
            LoadSystemConfiguration();
            SetRights();

            // LoadProject builds vi_list for the open project.
            LoadProject();

            gridMain.IsEnabled = true;
            IsStarted = true;
            ShowFirstTab();
        }

        /// <summary>
        /// A Studio licence works on the local database and its users; a Client licence on the
        /// server at the licence's address, signing in through the service.
        /// </summary>
        private bool SignIn()
        {
            if (objectLicense.Type == "Client")
            {
                serverUrl = objectLicense.ClientURL;
                ObjectSysConnection server = new ObjectSysConnection() { Name = "Server", Type = "Postgresql" };
                listObjectSysConnection.Insert(0, server);
                Connect(server);
            }
            else
            {
                Connect(listObjectSysConnection[0]);
            }

            string username = "";
            while (true)
            {
                // In Client mode Login only checks that both fields are filled; dbUser.SignIn
                // checks them against the connection's users.
                Login login = new Login("Client", username, "");
                login.ShowDialog();
                if (login.returnMsg != "OK") return false;

                username = login.txtUsername.Text;
                string password = login.txtPassword.Password;
                try
                {
                    RaldeDexWS_IIS.ObjectUser user = dbLocal.dbUser.SignIn(username, password);
                    if (user != null)
                    {
                        user.Password = password;
                        ObjectUser = user;
                        return true;
                    }
                    MessageBox.Show("Provided credentials are not valid", "Error");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Tabs follow the licence's modules and the user type's rights. A Studio installation
        /// has no user types, so its user gets every module the licence holds. OSINT and System
        /// work on the server only.
        /// </summary>
        private void SetRights()
        {
            bool isLocal = selectedObjectSysConnection.Type == "Local";
            RaldeDexWS_IIS.ObjectUserType userType = null;
            if (!isLocal)
            {
                try
                {
                    userType = webService.UserType_Select().FirstOrDefault(t => t.Guid == ObjectUser.GuidUserType);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error");
                }
            }

            // Without a user type a server user gets none of the rights.
            SetTab(tabMediaManagement, objectLicense.ModuleMediaManagement && (isLocal || IsRight(userType?.Is_data)));
            SetTab(tabTargetManagement, objectLicense.ModuleTargetManagement && (isLocal || IsRight(userType?.Is_target)));
            SetTab(tabProjectManagement, objectLicense.ModuleProjectManagement && (isLocal || IsRight(userType?.Is_project)));
            SetTab(tabVisualIntelligence, objectLicense.ModuleVisualIntelligence && (isLocal || IsRight(userType?.Is_visual_intelligence)));
            // User types hold no visual-analysis right of their own (UM_NewUserType and
            // UM_EditUserType store "False"), so the licence decides.
            SetTab(tabVisualAnalysis, objectLicense.ModuleVisualAnalysis);
            SetTab(tabSurveillanceIntelligence, objectLicense.ModuleSurveillanceIntelligence);
            SetTab(tabGateMode, objectLicense.ModuleGateMode);
            SetTab(tabUserManagement, isLocal || IsRight(userType?.Is_user));
            SetTab(tabJOB, objectLicense.ModuleJob);
            SetTab(tabRPA, objectLicense.ModuleRpa);
            SetTab(tabOSINT, objectLicense.Type == "Client");
            SetTab(tabSystem, objectLicense.Type == "Client" && IsRight(userType?.Is_user));
        }

        /// <summary>
        /// User type rights are stored as "True"/"False".
        /// </summary>
        private bool IsRight(string _value)
        {
            bool right;
            return bool.TryParse(_value, out right) && right;
        }

        private void SetTab(RadRibbonTab _tab, bool _visible)
        {
            _tab.Visibility = _visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The e-mail and SMS settings are stored encrypted; as in SM_List, the decrypted JSON
        /// replaces the stored wrapper. FunctionComm reads both from one object.
        /// </summary>
        public void LoadSystemConfiguration()
        {
            try
            {
                RaldeDexWS_IIS.ObjectSystemConfiguration email = dbLocal.dbSystemConfiguration.SelectEmail();
                RaldeDexWS_IIS.ObjectSystemConfiguration sms = dbLocal.dbSystemConfiguration.SelectSms();

                if (email != null && !string.IsNullOrEmpty(email.ConfigEmail)) email = JsonConvert.DeserializeObject<RaldeDexWS_IIS.ObjectSystemConfiguration>(CONVERT.Decrypt(email.ConfigEmail));
                if (sms != null && !string.IsNullOrEmpty(sms.ConfigSms)) sms = JsonConvert.DeserializeObject<RaldeDexWS_IIS.ObjectSystemConfiguration>(CONVERT.Decrypt(sms.ConfigSms));

                objectSystemConfiguration = email ?? new RaldeDexWS_IIS.ObjectSystemConfiguration();
                if (sms != null)
                {
                    objectSystemConfiguration.ActiveSms = sms.ActiveSms;
                    objectSystemConfiguration.SmsSID = sms.SmsSID;
                    objectSystemConfiguration.SmsToken = sms.SmsToken;
                    objectSystemConfiguration.SmsSenderPhone = sms.SmsSenderPhone;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("E-mail and SMS configuration cannot be loaded. " + ex.Message, "Error");
            }
        }
        #endregion

        #region Licence
        /// <summary>
        /// Reads and checks the stored licence. Without a valid one it opens LicenseImport, and
        /// when that closes still without one the program ends. LicenseImport calls this again
        /// after a trial or an import; while the dialog is open it only reloads the licence and
        /// its opener carries on.
        /// </summary>
        public void LoadSecurity()
        {
            objectLicense = null;
            try
            {
                string license = dbLocal.dbSystemConfiguration.SelectLicense();
                if (license != null && license != "")
                {
                    ObjectLicense storedLicense = new JavaScriptSerializer().Deserialize<ObjectLicense>(CONVERT.Decrypt(license));
                    string check = CheckLicense(storedLicense);
                    if (check == "OK") objectLicense = storedLicense;
                    else MessageBox.Show(check, "License info");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Stored license is not valid. " + ex.Message, "License info");
            }

            if (IsLicenseImportOpen) return;

            if (objectLicense == null)
            {
                ShowLicenseImport();
                if (objectLicense == null) Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// "OK" for a Studio or Client licence issued for this machine and not expired.
        /// </summary>
        private string CheckLicense(ObjectLicense _license)
        {
            if (_license.Type != "Studio" && _license.Type != "Client")
                return "Please provide valid STUDIO or CLIENT license!";

            if (_license.HardwareId != new FunctionMD5().GetHardwareFingerprint())
                return "License is not issued for this computer.";

            // Seconds since 1970 on the local clock, as the licences are written;
            // 32503680000 (the year 3000) stands for no expiry.
            double now = (DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
            if (_license.ExpirationDouble != 32503680000 && _license.ExpirationDouble < now)
                return "License has expired.";

            if (_license.Type == "Client" && string.IsNullOrEmpty(_license.ClientURL))
                return "Client license holds no server address.";

            return "OK";
        }

        /// <summary>
        /// An import that left no valid licence brings the dialog back; closing it without
        /// trying ends the loop.
        /// </summary>
        private void ShowLicenseImport()
        {
            IsLicenseImportOpen = true;
            do
            {
                IsLicenseImportTried = false;
                new LicenseImport().ShowDialog();
            }
            while (objectLicense == null && IsLicenseImportTried);
            IsLicenseImportOpen = false;
        }

        /// <summary>
        /// Stores a Studio or Client licence file (*.iql) that passes the same check as
        /// LoadSecurity, so an unusable file never replaces the stored licence.
        /// </summary>
        public void Import_Click_License(object sender, RoutedEventArgs e)
        {
            IsLicenseImportTried = true;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "License files (*.iql;)|*.iql;";
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (openFileDialog.ShowDialog() != true) return;

            try
            {
                string text = File.ReadAllText(openFileDialog.FileName);
                ObjectLicense importedLicense = new JavaScriptSerializer().Deserialize<ObjectLicense>(CONVERT.Decrypt(text));

                string check = CheckLicense(importedLicense);
                if (check != "OK")
                {
                    MessageBox.Show(check, "Error");
                    return;
                }

                // The licence is stored as the encrypted file text, as the trial is.
                string result = dbLocal.dbSystemConfiguration.InsertLicense(new RaldeDexWS_IIS.ObjectSystemConfiguration()
                {
                    License = text,
                });
                if (result != "OK")
                {
                    MessageBox.Show(result, "Error");
                    return;
                }

                MessageBox.Show("New license imported.", "License info");
                LoadSecurity();
            }
            catch (Exception)
            {
                MessageBox.Show("Please provide valid license!", "Error");
            }
        }

        /// <summary>
        /// Saves the request a licence is issued from: this machine's hardware id and the
        /// version, encrypted as licence files are.
        /// </summary>
        public void Export_Click_LicenseRequest(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Filter = "License request (*.iqr)|*.iqr";
            saveFileDialog.FileName = "RaldeDex_" + Environment.MachineName + ".iqr";
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (saveFileDialog.ShowDialog() != true) return;

            try
            {
                string request = new JavaScriptSerializer().Serialize(new
                {
                    HardwareId = new FunctionMD5().GetHardwareFingerprint(),
                    Version = version
                });
                File.WriteAllText(saveFileDialog.FileName, CONVERT.Encrypt(request));
                MessageBox.Show("License request saved. Please send the file to your supplier.", "License info");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
        #endregion

        #region Connection and project
        /// <summary>
        /// Every Db class reads the selected connection on its next call. The copy tools switch
        /// back and forth from worker threads, so nothing here touches the window.
        /// </summary>
        public void Connect(ObjectSysConnection _connection)
        {
            selectedObjectSysConnection = _connection;
            if (_connection.Type != "Local" && serverUrl != null)
            {
                webService.Url = serverUrl;
                webServiceOsint.Url = serverUrl;
            }
        }

        /// <summary>
        /// Loads the user's open project with its media and target sets, the targets local
        /// recognition matches against and the file count, then shows it in the title. The
        /// Visual Intelligence page is built anew, dropping the views of the previous project.
        /// </summary>
        public void LoadProject()
        {
            try
            {
                SelectedProject = null;
                foreach (RaldeDexWS_IIS.ObjectProjectSet project in dbLocal.dbProjectManagement.Select())
                {
                    if (project.IsOpen == "1")
                    {
                        SelectedProject = project;
                        break;
                    }
                }

                if (SelectedProject != null)
                {
                    dictionaryProjectManagementDataItem = dbLocal.dbProjectManagementItem.SelectDataManagement(SelectedProject);
                    dictionaryProjectManagementTargetItem = dbLocal.dbProjectManagementItem.SelectTargetManagement(SelectedProject);
                }
                else
                {
                    dictionaryProjectManagementDataItem = new Dictionary<string, string>();
                    dictionaryProjectManagementTargetItem = new Dictionary<string, string>();
                }

                ListTargetSet = dbLocal.dbTargetManagement.SelectSimple().FindAll(t => dictionaryProjectManagementTargetItem.ContainsKey(t.GuidTargetSet));
                LoadProjectTargets();
                CountProjectDataItem();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }

            radRibbonView.ApplicationName = SelectedProject == null ? "RaldeDex" : "RaldeDex - " + SelectedProject.Name;

            vi_list = new VI_List();
            if (IsStarted && radRibbonView.SelectedItem == tabVisualIntelligence) ShowTab(tabVisualIntelligence);
        }

        /// <summary>
        /// Local recognition matches against FDR.ListTargets; the templates are read from the
        /// local database only. The list is swapped in whole, as this may run on a worker thread.
        /// </summary>
        private void LoadProjectTargets()
        {
            List<ObjectTemplate> listTargets = new List<ObjectTemplate>();
            if (selectedObjectSysConnection.Type == "Local")
            {
                foreach (KeyValuePair<string, string> item in dictionaryProjectManagementTargetItem)
                {
                    dbLocal.dbTargetManagementItemTemplate.SelectActiveTemplate(item.Value, listTargets);
                }
            }
            FDR.ListTargets = listTargets;
        }

        /// <summary>
        /// Counts the files of every media set in the open project (the VI pager's total).
        /// </summary>
        public void CountProjectDataItem()
        {
            if (dictionaryProjectManagementDataItem.Count == 0)
            {
                totalProjectManagementDataItem = 0;
                return;
            }

            DataManagementSearch dataManagementSearch = new DataManagementSearch();
            dataManagementSearch.ListGuidDataSet = dictionaryProjectManagementDataItem.Values.ToList();
            totalProjectManagementDataItem = dbLocal.dbDataManagementItem.SelectCount(dataManagementSearch);
        }

        /// <summary>
        /// Called by DbTargetManagementItemTemplate after faces of a target set were added or
        /// removed, possibly from a worker thread. When the set belongs to the open project, the
        /// recognition targets are reloaded so the change counts at once.
        /// </summary>
        public void ProjectCheckStatus(object sender, RoutedEventArgs e, string _guidTargetSet)
        {
            if (SelectedProject == null || _guidTargetSet == null) return;

            if (dictionaryProjectManagementTargetItem.ContainsKey(_guidTargetSet))
            {
                LoadProjectTargets();
            }
        }
        #endregion

        #region Pages
        /// <summary>
        /// Combo boxes and colour pickers inside the tabs raise SelectionChanged too; only the
        /// ribbon's own tab change counts, and only after the start has passed.
        /// </summary>
        private void radRibbonView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource != radRibbonView || !IsStarted) return;

            ShowTab(radRibbonView.SelectedItem as RadRibbonTab);
        }

        private void ShowFirstTab()
        {
            foreach (RadRibbonTab tab in radRibbonView.Items)
            {
                if (tab.Visibility != Visibility.Visible) continue;

                if (radRibbonView.SelectedItem == tab) ShowTab(tab);
                else radRibbonView.SelectedItem = tab;
                return;
            }
        }

        /// <summary>
        /// Shows the tab's page and reloads its data. Pages are built on first use and kept.
        /// </summary>
        private void ShowTab(RadRibbonTab _tab)
        {
            try
            {
                if (_tab == tabMediaManagement)
                {
                    if (dm_list == null) dm_list = new DM_List();
                    ShowPage(dm_list);
                    dm_list.Show();
                }
                else if (_tab == tabTargetManagement)
                {
                    if (tm_list == null) tm_list = new TM_List();
                    ShowPage(tm_list);
                    tm_list.GetList();
                }
                else if (_tab == tabProjectManagement)
                {
                    if (pm_list == null) pm_list = new PM_List();
                    ShowPage(pm_list);
                    pm_list.GetList();
                }
                else if (_tab == tabVisualIntelligence)
                {
                    ShowPage(vi_list);
                    vi_list.GetList();
                }
                else if (_tab == tabVisualAnalysis)
                {
                    ShowPage(vaSelectedPage);
                }
                else if (_tab == tabSurveillanceIntelligence)
                {
                    if (si_list == null) si_list = new SI_List();
                    ShowPage(si_list);
                    si_list.GetList();
                }
                else if (_tab == tabGateMode)
                {
                    // The gate windows open full screen; the tab has no page.
                    ShowPage(null);
                }
                else if (_tab == tabUserManagement)
                {
                    if (um_list == null) um_list = new UM_List();
                    ShowPage(um_list);
                    um_list.Show();
                }
                else if (_tab == tabJOB)
                {
                    if (job_list == null) job_list = new JOB_List();
                    ShowPage(job_list);
                    job_list.Show();
                }
                else if (_tab == tabRPA)
                {
                    if (wm_list == null) wm_list = new WM_List();
                    ShowPage(wm_list);
                }
                else if (_tab == tabOSINT)
                {
                    if (osintSelectedPage == null)
                    {
                        osint_live = new OSINT_Live();
                        osintSelectedPage = osint_live;
                    }
                    ShowPage(osintSelectedPage);
                }
                else if (_tab == tabSystem)
                {
                    if (systemSelectedPage == null) ShowServerStatus();
                    else ShowPage(systemSelectedPage);
                }
            }
            catch (Exception ex)
            {
                busy.IsBusy = false;
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// The back entry is removed before each switch so the hidden frame keeps no history.
        /// </summary>
        private void ShowPage(Page _page)
        {
            frameMain.NavigationService.RemoveBackEntry();
            frameMain.Content = _page;
        }
        #endregion

        #region Application menu
        /// <summary>
        /// The connections are listed under Connection; the one in use is checked.
        /// </summary>
        private void FillConnectionMenu()
        {
            menuConnection.Items.Clear();
            foreach (ObjectSysConnection connection in listObjectSysConnection)
            {
                RadMenuItem item = new RadMenuItem();
                item.Header = connection.Name;
                item.Tag = connection;
                item.IsChecked = connection == selectedObjectSysConnection;
                menuConnection.Items.Add(item);
            }
        }

        private void menuApplication_ItemClick(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            menuApplication.IsOpen = false;
            RadMenuItem item = e.OriginalSource as RadMenuItem;
            if (item == null) return;

            if (item == menuChangePassword) ChangePassword();
            else if (item == menuLock) Lock();
            else if (item == menuLicense) ChangeLicense();
            else if (item == menuExit) Close();
            else if (item.Tag is ObjectSysConnection) ChangeConnection((ObjectSysConnection)item.Tag);
        }

        private void ChangePassword()
        {
            new UserChangePassword().ShowDialog();
        }

        /// <summary>
        /// The lock asks for the signed-in user's credentials (Login's Studio mode checks them
        /// against ObjectUser, for both licence types); closing it ends the program. When the exit
        /// is declined (a process is running), the lock comes back.
        /// </summary>
        private void Lock()
        {
            Login login = new Login("Studio", ObjectUser.Username, "");
            login.ShowDialog();
            if (login.returnMsg == "OK") return;

            Close();
            if (IsVisible) Lock();
        }

        /// <summary>
        /// A new licence may change the connection, the user and the modules, so the program
        /// starts again with it.
        /// </summary>
        private void ChangeLicense()
        {
            ObjectLicense currentLicense = objectLicense;
            ShowLicenseImport();

            if (objectLicense == null)
            {
                Application.Current.Shutdown();
            }
            else if (objectLicense != currentLicense)
            {
                System.Diagnostics.Process.Start(System.Reflection.Assembly.GetEntryAssembly().Location);
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The lists of the pages belong to the previous connection, so those pages are built
        /// again when next shown. Surveillance and job pages are kept: they may be running.
        /// </summary>
        private void ChangeConnection(ObjectSysConnection _connection)
        {
            if (_connection == selectedObjectSysConnection) return;
            if (IsProcessRunning)
            {
                MessageBox.Show("Please wait until the running process ends.", "Info");
                return;
            }

            Connect(_connection);
            FillConnectionMenu();
            dm_list = null;
            tm_list = null;
            pm_list = null;
            um_list = null;
            sm_list = null;
            systemSelectedPage = null;
            LoadSystemConfiguration();
            LoadProject();
            // LoadProject already shows the Visual Intelligence page when its tab is open.
            if (radRibbonView.SelectedItem != tabVisualIntelligence) ShowTab(radRibbonView.SelectedItem as RadRibbonTab);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (IsProcessRunning)
            {
                MessageBoxResult result = MessageBox.Show("A process is still running. Are you sure you want to exit application?", "Exit confirmation", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                StopProcess = true;
            }
        }

        /// <summary>
        /// Closing the shell ends the program, also when a gate or thermal window is still open.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Application.Current.Shutdown();
        }
        #endregion

        #region Media, target and project management
        private void RadRibbonButton_Click_DMRefresh(object sender, RoutedEventArgs e)
        {
            if (dm_list != null) dm_list.Show();
        }

        private void RadRibbonButton_Click_TMNew(object sender, RoutedEventArgs e)
        {
            tm_list.New();
        }

        private void RadRibbonButton_Click_TMEdit(object sender, RoutedEventArgs e)
        {
            tm_list.Edit();
        }

        private void RadRibbonButton_Click_TMNewTarget(object sender, RoutedEventArgs e)
        {
            if (tm_list.SelectedTargetSet != null) tm_list.NewTarget();
        }

        private void RadRibbonButton_Click_TMEditTarget(object sender, RoutedEventArgs e)
        {
            tm_list.EditTarget();
        }

        private void RadRibbonButton_Click_TMShare(object sender, RoutedEventArgs e)
        {
            if (tm_list.SelectedTargetSet != null) tm_list.Share();
        }

        private void RadRibbonButton_Click_TMExportCopy(object sender, RoutedEventArgs e)
        {
            if (tm_list.SelectedTargetSet != null) tm_list.ExportCopy();
        }

        private void RadRibbonButton_Click_TMExportFolder(object sender, RoutedEventArgs e)
        {
            if (tm_list.SelectedTargetSet != null) tm_list.ExportFolder();
        }

        private void RadRibbonButton_Click_TMExportZip(object sender, RoutedEventArgs e)
        {
            if (tm_list.SelectedTargetSet != null) tm_list.ExportZip();
        }

        private void RadRibbonButton_Click_PMNew(object sender, RoutedEventArgs e)
        {
            pm_list.New();
        }

        private void RadRibbonButton_Click_PMEdit(object sender, RoutedEventArgs e)
        {
            pm_list.Edit();
        }

        private void RadRibbonButton_Click_PMChat(object sender, RoutedEventArgs e)
        {
            pm_list.Chat();
        }

        private void RadRibbonButton_Click_PMShare(object sender, RoutedEventArgs e)
        {
            pm_list.Share();
        }

        private void RadRibbonButton_Click_PMExportCopy(object sender, RoutedEventArgs e)
        {
            pm_list.ExportCopy();
        }

        private void RadRibbonButton_Click_PMExportFolder(object sender, RoutedEventArgs e)
        {
            pm_list.ExportFolder();
        }

        private void RadRibbonButton_Click_PMExportZip(object sender, RoutedEventArgs e)
        {
            pm_list.ExportZip();
        }
        #endregion

        #region Visual intelligence
        /// <summary>
        /// Called by VI_List when an image, video or stream is opened: the quality list shows the
        /// minimum face sizes FunctionConfig.SetThresholdQuality sets for that type. Videos use
        /// the image sizes, as VI_List and VA_Process do.
        /// </summary>
        public void SetConfVIThresholdQuality(string _itemType)
        {
            confVIThresholdQualityType = _itemType == "Stream" ? "Stream" : "Image";
            int[] resolutions = confVIThresholdQualityType == "Stream" ? new int[] { 100, 150, 200, 300, 400 } : new int[] { 100, 200, 300, 400, 500 };
            string[] labels = { "Lowest", "Low", "Medium", "High", "Highest" };

            IsSettingConfVI = true;
            int selectedIndex = confVICbThresholdQuality.SelectedIndex;
            confVICbThresholdQuality.Items.Clear();
            for (int i = 0; i < labels.Length; i++)
            {
                confVICbThresholdQuality.Items.Add(labels[i] + " (" + resolutions[i] + " px)");
            }
            confVICbThresholdQuality.SelectedIndex = selectedIndex;
            IsSettingConfVI = false;
        }

        /// <summary>
        /// Shows the selected file's configuration in the ribbon. Detection is stored in tenths
        /// and recognition as a fraction (see VI_List.ChangeNumericStepper); both show as percent.
        /// </summary>
        public void SetConfVI(RaldeDexWS_IIS.ObjectDataItemConfig _config)
        {
            IsSettingConfVI = true;

            confVIThresholdDetection.Value = _config.ThresholdDetection * 10;
            confVIThresholdRecognition.Value = Math.Round(_config.ThresholdRecognition * 100);
            confVIAnnotationBorderThickness.Value = _config.AnnotationBorderThickness;
            confVIAnnotationFontSize.Value = _config.AnnotationFontSize;

            confVICbThresholdQuality.SelectedIndex = _config.ThresholdQuality;
            confVICbSamplingFrequency.SelectedIndex = _config.ThresholdFrequency;
            confVICbInputResolution.SelectedIndex = _config.InputResolution;

            confVIRecognizedAnnotationArea.IsChecked = _config.RecognizedAnnotationArea;
            confVIRecognizedAnnotationName.IsChecked = _config.RecognizedAnnotationName;
            confVIRecognizedAnnotationReliability.IsChecked = _config.RecognizedAnnotationReliability;
            confVIRecognizedAnnotationGender.IsChecked = _config.RecognizedAnnotationGender;
            confVIRecognizedAnnotationAge.IsChecked = _config.RecognizedAnnotationAge;
            confVIRecognizedBlur.IsChecked = _config.RecognizedBlur;
            confVIUnknownAnnotationArea.IsChecked = _config.UnknownAnnotationArea;
            confVIUnknownAnnotationName.IsChecked = _config.UnknownAnnotationName;
            confVIUnknownAnnotationGender.IsChecked = _config.UnknownAnnotationGender;
            confVIUnknownAnnotationAge.IsChecked = _config.UnknownAnnotationAge;
            confVIUnknownBlur.IsChecked = _config.UnknownBlur;

            confVIRecognizedAnnotationBorderColor.SelectedColor = HexToColor(_config.RecognizedAnnotationBorderColor);
            confVIRecognizedAnnotationFontColor.SelectedColor = HexToColor(_config.RecognizedAnnotationFontColor);
            confVIUnknownAnnotationBorderColor.SelectedColor = HexToColor(_config.UnknownAnnotationBorderColor);
            confVIUnknownAnnotationFontColor.SelectedColor = HexToColor(_config.UnknownAnnotationFontColor);

            IsSettingConfVI = false;
        }

        private Color HexToColor(string _hex)
        {
            if (string.IsNullOrEmpty(_hex)) return Colors.Black;
            return ((SolidColorBrush)CONVERT.HexToMediaBrush(_hex)).Color;
        }

        /// <summary>
        /// The VI controls act only on a selected file and not while SetConfVI fills them.
        /// </summary>
        private bool IsConfVIEditable()
        {
            return !IsSettingConfVI && vi_list != null && vi_list.selectedFile != null;
        }

        /// <summary>
        /// As in VI_List: for images the recheck button turns yellow once the settings differ
        /// from the last recognition run.
        /// </summary>
        private void MarkRecheck()
        {
            if (vi_list.selectedFile.FileType == "1")
            {
                btnRecheck.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD800");
            }
        }

        private void ConfVINumeric_ValueChanged(object sender, EventArgs e)
        {
            if (IsConfVIEditable()) vi_list.ChangeNumericStepper();
        }

        private void ConfVIToggle_Click(object sender, RoutedEventArgs e)
        {
            if (IsConfVIEditable()) vi_list.ChangeToggleButton();
        }

        private void ConfVIColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsConfVIEditable()) vi_list.ChangeFont();
        }

        private void confVICbThresholdQuality_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsConfVIEditable() || confVICbThresholdQuality.SelectedIndex < 0) return;

            vi_list.selectedFile.ObjectDataItemConfig = new FunctionConfig().SetThresholdQuality(vi_list.selectedFile.ObjectDataItemConfig, confVICbThresholdQuality.SelectedIndex, confVIThresholdQualityType);
            MarkRecheck();
        }

        /// <summary>
        /// A playing video takes the new sampling at once; otherwise it is used when the video
        /// is opened.
        /// </summary>
        private void confVICbSamplingFrequency_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsConfVIEditable() || confVICbSamplingFrequency.SelectedIndex < 0) return;

            vi_list.selectedFile.ObjectDataItemConfig.ThresholdFrequency = confVICbSamplingFrequency.SelectedIndex;
            VI_Video view = vi_list.frameMain.Content as VI_Video;
            if (view != null && view.IsReproduced) view.CalculateFrameIncrement();
        }

        /// <summary>
        /// The capture size of cameras and streams, used when the stream is next opened.
        /// </summary>
        private void confVICbInputResolution_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!IsConfVIEditable() || confVICbInputResolution.SelectedIndex < 0) return;

            vi_list.selectedFile.ObjectDataItemConfig.InputResolution = confVICbInputResolution.SelectedIndex;
        }

        /// <summary>
        /// The button's name tells VI_List's open view what to do.
        /// </summary>
        private void RadRibbonButton_Click_VIAdjustment(object sender, RoutedEventArgs e)
        {
            if (vi_list.selectedFile == null) return;
            vi_list.ConfigurationImageAdjustment_Click((sender as FrameworkElement).Name);
        }

        private void RadRibbonButton_Click_VIReset(object sender, RoutedEventArgs e)
        {
            if (vi_list.selectedFile == null) return;
            vi_list.ConfigurationImageAdjustment_Click("VisualIntelligenceImageReset");
        }

        private void RadRibbonButton_Click_VIRecheck(object sender, RoutedEventArgs e)
        {
            if (vi_list.selectedFile != null) vi_list.Refresh();
        }

        private void RadRibbonButton_Click_VISave(object sender, RoutedEventArgs e)
        {
            if (vi_list.selectedFile != null) vi_list.SaveConfiguration();
        }

        /// <summary>
        /// Leaves live mode: the open video or stream is stopped, and its view restores the
        /// ribbon through VI_List.StopModeTimeout.
        /// </summary>
        private void RadRibbonButton_Click_VIBack(object sender, RoutedEventArgs e)
        {
            if (vi_list.selectedFile != null) vi_list.StopMode();
        }
        #endregion

        #region Visual analysis
        /// <summary>
        /// VA_Process analyses every file of the open project into a new FAI and clears the result
        /// pages of the previous run; the buttons then offer what this run found.
        /// </summary>
        private void RadRibbonButton_Click_VAProcess(object sender, RoutedEventArgs e)
        {
            if (SelectedProject == null)
            {
                MessageBox.Show("Please open a project first.", "Info");
                return;
            }

            VA_Process window = new VA_Process();
            window.ShowDialog();

            btnVADashboard.IsEnabled = window.IsProcessed && window.IsFoundDashboard;
            btnVARecognized.IsEnabled = window.IsProcessed && window.IsFoundRecognized;
            btnVAUnknown.IsEnabled = window.IsProcessed && window.IsFoundUnknown;
            btnVANetwork.IsEnabled = window.IsProcessed && window.IsFoundLink;

            vaSelectedPage = null;
            ShowPage(null);
            if (btnVADashboard.IsEnabled) RadRibbonButton_Click_VADashboard(null, null);
        }

        /// <summary>
        /// Each result page is built from FAI once per run and kept until the next run.
        /// </summary>
        private void ShowVAPage(Page _page)
        {
            vaSelectedPage = _page;
            ShowPage(_page);
        }

        private void RadRibbonButton_Click_VADashboard(object sender, RoutedEventArgs e)
        {
            if (va_dashboard == null)
            {
                va_dashboard = new VA_Dashboard();
                va_dashboard.Show();
            }
            ShowVAPage(va_dashboard);
        }

        private void RadRibbonButton_Click_VARecognized(object sender, RoutedEventArgs e)
        {
            if (va_recognized == null)
            {
                va_recognized = new VA_Recognized();
                va_recognized.Show();
            }
            ShowVAPage(va_recognized);
        }

        private void RadRibbonButton_Click_VAUnknown(object sender, RoutedEventArgs e)
        {
            if (va_unknown == null)
            {
                va_unknown = new VA_Unknown();
                va_unknown.Show();
            }
            ShowVAPage(va_unknown);
        }

        private void RadRibbonButton_Click_VANetwork(object sender, RoutedEventArgs e)
        {
            if (va_network == null)
            {
                va_network = new VA_Network();
                va_network.Show();
            }
            ShowVAPage(va_network);
        }
        #endregion

        #region Surveillance intelligence and gate mode
        private void RadRibbonButton_Click_SIPlay(object sender, RoutedEventArgs e)
        {
            si_list.PlayAll();
        }

        private void RadRibbonButton_Click_SIStop(object sender, RoutedEventArgs e)
        {
            si_list.StopAll();
        }

        /// <summary>
        /// SI_List shows groupSIShowDetails while the details are open.
        /// </summary>
        private void RadRibbonButton_Click_SIDetails(object sender, RoutedEventArgs e)
        {
            if (groupSIShowDetails.Visibility == Visibility.Visible) si_list.HideDetails();
            else si_list.ShowDetails();
        }

        private void RadRibbonButton_Click_SIHideDetails(object sender, RoutedEventArgs e)
        {
            si_list.HideDetails();
        }

        /// <summary>
        /// Recognises on the open project's first camera, against the project's targets.
        /// </summary>
        private void RadRibbonButton_Click_GMCheckpoint(object sender, RoutedEventArgs e)
        {
            if (SelectedProject == null)
            {
                MessageBox.Show("Please open a project first.", "Info");
                return;
            }

            try
            {
                GM_StyleCheckpoint window = new GM_StyleCheckpoint(SelectedProject);
                window.Start();
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void RadRibbonButton_Click_GMPresentation(object sender, RoutedEventArgs e)
        {
            if (SelectedProject == null)
            {
                MessageBox.Show("Please open a project first.", "Info");
                return;
            }

            try
            {
                GM_StylePresentationClassic window = new GM_StylePresentationClassic(new ObjectList() { Guid = SelectedProject.GuidProjectSet, Name = SelectedProject.Name });
                window.Start();
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// The thermal screen reads the confThermal* controls of this tab while it runs.
        /// </summary>
        private void RadRibbonButton_Click_GMThermal(object sender, RoutedEventArgs e)
        {
            if (SelectedProject == null)
            {
                MessageBox.Show("Please open a project first.", "Info");
                return;
            }

            Thermal_XI400 window = new Thermal_XI400();
            window.ShowDialog();
        }
        #endregion

        #region User management, jobs and RPA
        private void RadRibbonButton_Click_UMRefresh(object sender, RoutedEventArgs e)
        {
            if (um_list != null) um_list.Show();
        }

        private void RadRibbonButton_Click_JOBRefresh(object sender, RoutedEventArgs e)
        {
            if (job_list != null) job_list.Show();
        }

        private void RadRibbonButton_Click_RPAReload(object sender, RoutedEventArgs e)
        {
            wm_list = new WM_List();
            ShowPage(wm_list);
        }
        #endregion

        #region OSINT and system
        /// <summary>
        /// Each OSINT page loads its lists and first table when built; showing it again reloads
        /// the filter lists, which the parameters may have changed.
        /// </summary>
        private void RadRibbonButton_Click_OSINTLive(object sender, RoutedEventArgs e)
        {
            try
            {
                if (osint_live == null) osint_live = new OSINT_Live();
                else osint_live.Prepare();
                osintSelectedPage = osint_live;
                ShowPage(osint_live);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void RadRibbonButton_Click_OSINTProfile(object sender, RoutedEventArgs e)
        {
            try
            {
                if (osint_profile == null) osint_profile = new OSINT_Profile();
                else osint_profile.Prepare();
                osintSelectedPage = osint_profile;
                ShowPage(osint_profile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void RadRibbonButton_Click_OSINTParameters(object sender, RoutedEventArgs e)
        {
            if (osint_parameters == null) osint_parameters = new OSINT_Parameters();
            osintSelectedPage = osint_parameters;
            ShowPage(osint_parameters);
        }

        /// <summary>
        /// Server licence, e-mail and SMS status of the server.
        /// </summary>
        private void ShowServerStatus()
        {
            try
            {
                if (sm_list == null) sm_list = new SM_List();
                systemSelectedPage = sm_list;
                ShowPage(sm_list);
                sm_list.GetList();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        private void RadRibbonButton_Click_SMList(object sender, RoutedEventArgs e)
        {
            ShowServerStatus();
        }

        private void RadRibbonButton_Click_SMRequestLog(object sender, RoutedEventArgs e)
        {
            if (sm_requestLog == null) sm_requestLog = new SM_RequestLog();
            systemSelectedPage = sm_requestLog;
            ShowPage(sm_requestLog);
            sm_requestLog.Show();
        }
        #endregion
    }
}
