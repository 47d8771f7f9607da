using System;
using System.Data;
using System.Data.SQLite;

namespace RaldeDex
{
    /// <summary>
    /// The stored settings, one row per type: "License", "Email" and "Sms", each an encrypted text.
    /// </summary>
    public class DbSystemConfiguration
    {
        MainWindow mainWindow;

        public DbSystemConfiguration(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// The licence of this installation, kept in the local database whatever the connection
        /// (a client licence names the server to connect to). The server's own licence goes
        /// through webService.SystemConfiguration_InsertLicense (SM_List).
        /// </summary>
        public string InsertLicense(RaldeDexWS_IIS.ObjectSystemConfiguration _item)
        {
            try
            {
                Save("License", _item.License);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// The stored licence, still encrypted, or null when none was stored.
        /// </summary>
        public string SelectLicense()
        {
            try
            {
                return Load("License");
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Stores ConfigEmail, the encrypted JSON of the e-mail settings.
        /// </summary>
        public string UpdateEmail(RaldeDexWS_IIS.ObjectSystemConfiguration _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Save("Email", _item.ConfigEmail);
                }
                else
                {
                    return mainWindow.webService.SystemConfiguration_UpdateEmail(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// A wrapper whose ConfigEmail holds the stored encrypted JSON, null when none is stored.
        /// </summary>
        public RaldeDexWS_IIS.ObjectSystemConfiguration SelectEmail()
        {
            if (mainWindow.selectedObjectSysConnection.Type == "Local")
            {
                return new RaldeDexWS_IIS.ObjectSystemConfiguration() { ConfigurationType = "Email", ConfigEmail = Load("Email") };
            }
            return mainWindow.webService.SystemConfiguration_SelectEmail();
        }

        /// <summary>
        /// As SelectEmail, with the SMS settings in ConfigSms.
        /// </summary>
        public RaldeDexWS_IIS.ObjectSystemConfiguration SelectSms()
        {
            if (mainWindow.selectedObjectSysConnection.Type == "Local")
            {
                return new RaldeDexWS_IIS.ObjectSystemConfiguration() { ConfigurationType = "Sms", ConfigSms = Load("Sms") };
            }
            return mainWindow.webService.SystemConfiguration_SelectSms();
        }

        private void Save(string _configurationType, string _config)
        {
            using (SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO system_configuration(configuration_type, config) VALUES (@configuration_type, @config)", mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@configuration_type", DbType.String).Value = _configurationType;
                command.Parameters.Add("@config", DbType.String).Value = _config;
                command.ExecuteNonQuery();
            }
        }

        private string Load(string _configurationType)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT config FROM system_configuration WHERE configuration_type = @configuration_type", mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@configuration_type", DbType.String).Value = _configurationType;
                object config = command.ExecuteScalar();
                return config == null || config == DBNull.Value ? null : config.ToString();
            }
        }
    }
}
