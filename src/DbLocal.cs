using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace RaldeDex
{
    /// <summary>
    /// The local SQLite database LocalDatabase/RaldeDex.db and one Db object per table group. A
    /// database without tables (new) gets LocalDatabase/schema.sql and the administrator
    /// "admin" with the password "admin" (GUID 0-0-0-0-0).
    /// </summary>
    public class DbLocal
    {
        private const string DatabasePath = "LocalDatabase/RaldeDex.db";

        public SQLiteConnection sqliteConnection;

        public DbDataManagement dbDataManagement;
        public DbDataManagementItem dbDataManagementItem;
        public DbDataManagementItemConfig dbDataManagementItemConfig;
        public DbDataManagementItemTemplate dbDataManagementItemTemplate;
        public DbProjectManagement dbProjectManagement;
        public DbProjectManagementItem dbProjectManagementItem;
        public DbSystemConfiguration dbSystemConfiguration;
        public DbSystemLog dbSystemLog;
        public DbUser dbUser;
        public DbJobManagement dbJobManagement;
        public DbTargetManagement dbTargetManagement;
        public DbTargetManagementAlert dbTargetManagementAlert;
        public DbTargetManagementItem dbTargetManagementItem;
        public DbTargetManagementItemTemplate dbTargetManagementItemTemplate;
        public DbTargetManagementProfile dbTargetManagementProfile;
        public DbTargetManagementProfileAlert dbTargetManagementProfileAlert;
        public DbTargetManagementProfileDetails dbTargetManagementProfileDetails;
        public DbUserTemp dbUserTemp;
        public DbSurveillanceIntelligence dbSurveillanceIntelligence;

        public DbLocal(MainWindow _mainWindow)
        {
            // The program reads and writes media, surveillance snapshots and temporary files under
            // these folders, by paths relative to its own folder, which is made the current one
            // whatever folder it was started from.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Directory.CreateDirectory("LocalDatabase/Media");
            Directory.CreateDirectory("LocalDatabase/Surveillance");
            Directory.CreateDirectory("LocalDatabase/Temp");

            sqliteConnection = new SQLiteConnection("Data Source=" + DatabasePath + ";Version=3;");
            sqliteConnection.Open();

            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'", sqliteConnection))
            {
                if (Convert.ToInt32(command.ExecuteScalar()) == 0) Create();
            }

            dbDataManagement = new DbDataManagement(_mainWindow);
            dbDataManagementItem = new DbDataManagementItem(_mainWindow);
            dbDataManagementItemConfig = new DbDataManagementItemConfig(_mainWindow);
            dbDataManagementItemTemplate = new DbDataManagementItemTemplate(_mainWindow);
            dbProjectManagement = new DbProjectManagement(_mainWindow);
            dbProjectManagementItem = new DbProjectManagementItem(_mainWindow);
            dbSystemConfiguration = new DbSystemConfiguration(_mainWindow);
            dbSystemLog = new DbSystemLog(_mainWindow);
            dbUser = new DbUser(_mainWindow);
            dbJobManagement = new DbJobManagement(_mainWindow);
            dbTargetManagement = new DbTargetManagement(_mainWindow);
            dbTargetManagementAlert = new DbTargetManagementAlert(_mainWindow);
            dbTargetManagementItem = new DbTargetManagementItem(_mainWindow);
            dbTargetManagementItemTemplate = new DbTargetManagementItemTemplate(_mainWindow);
            dbTargetManagementProfile = new DbTargetManagementProfile(_mainWindow);
            dbTargetManagementProfileAlert = new DbTargetManagementProfileAlert(_mainWindow);
            dbTargetManagementProfileDetails = new DbTargetManagementProfileDetails(_mainWindow);
            dbUserTemp = new DbUserTemp(_mainWindow);
            dbSurveillanceIntelligence = new DbSurveillanceIntelligence(_mainWindow);
        }

        /// <summary>
        /// Runs the schema and adds the administrator in one transaction, so a failure leaves no
        /// tables and the next start tries again. The password is encrypted as DbUser stores it.
        /// </summary>
        private void Create()
        {
            using (SQLiteTransaction transaction = sqliteConnection.BeginTransaction())
            {
                using (SQLiteCommand command = new SQLiteCommand(File.ReadAllText("LocalDatabase/schema.sql"), sqliteConnection, transaction))
                {
                    command.ExecuteNonQuery();
                }

                using (SQLiteCommand command = new SQLiteCommand("INSERT INTO user_management(guid, guid_user_type, name, surname, username, password, status, alert_email, alert_sms, alert_application, alert_recipients_email, alert_recipients_sms, alert_retention, date_created) VALUES ('0-0-0-0-0', '', 'Administrator', '', 'admin', @password, 'Enabled', 'False', 'False', 'True', '', '', '10', @date_created)", sqliteConnection, transaction))
                {
                    command.Parameters.Add("@password", DbType.String).Value = new Converter().Encrypt("admin");
                    command.Parameters.Add("@date_created", DbType.String).Value = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    command.ExecuteNonQuery();
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Turns stored seconds since 1970-01-01 into the long date and time the lists show, e.g.
        /// "0" gives "Thursday, 1 January 1970 00:00:00" in an English culture; "" for no date.
        /// </summary>
        internal static string DateLabel(string _seconds)
        {
            double seconds;
            if (!double.TryParse(_seconds, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "";
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds);
            return dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString();
        }
    }
}
