/*
 * Reads and writes one target's alert settings, either in the local SQLite database or through the
 * web service. Each call picks the route by whether the selected connection's Type is exactly
 * "Local". GetRow returns the stored settings or null. Insert writes them and, only after a
 * successful write, asks the main window to recheck the target set's status. Both methods catch
 * every exception, log it with the profile guid and report failure through their return value
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RaldeDex
{
    /// <summary>
    /// A target's own alert settings: e-mail, SMS and application alerts, their recipients and
    /// how many seconds a recognition is held before it alerts again.
    /// </summary>
    public class DbTargetManagementProfileAlert
    {
        /// <summary>
        /// Supplies the selected connection, SQLite connection, web service client and system log;
        /// it is read on every call, so a change of connection applies to the next call.
        /// </summary>
        MainWindow mainWindow;

        public DbTargetManagementProfileAlert(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// The target's settings; null when it has none.
        /// </summary>
        public RaldeDexWS_IIS.ObjectTargetProfileAlert GetRow(RaldeDexWS_IIS.ObjectTargetProfile _item)
        {
            try
            {
                // The comparison is exact and case-sensitive, so any other Type, including
                // "local", goes to the web service.
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_profile", _item.GuidTargetProfile } };
                    using (SQLiteCommand command = DbQuery.Command("SELECT * FROM target_management_profile_alert WHERE guid_target_profile = @guid_target_profile", values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Only the first matching row is read; when none matches, the reader block
                        // ends and the method falls through to return null.
                        if (reader.Read())
                        {
                            // Each column passes through ToString, so a NULL column (DBNull)
                            // becomes an empty string rather than null, and AlertRetention stays
                            // text.
                            return new RaldeDexWS_IIS.ObjectTargetProfileAlert()
                            {
                                GuidTargetProfile = reader["guid_target_profile"].ToString(),
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                AlertEmail = reader["alert_email"].ToString(),
                                AlertSms = reader["alert_sms"].ToString(),
                                AlertApplication = reader["alert_application"].ToString(),
                                EmailRecipients = reader["email_recipients"].ToString(),
                                SmsRecipients = reader["sms_recipients"].ToString(),
                                AlertRetention = reader["alert_retention"].ToString()
                            };
                        }
                    }
                }
                else
                {
                    // The service's result is returned as is, without the mapping done in the
                    // local branch.
                    return mainWindow.webService.TargetManagementProfileAlert_GetRows(_item);
                }
            }
            catch (Exception ex)
            {
                // After logging, a failed lookup and a target without settings both reach the
                // caller as null.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetProfile, ex.Message, "Error", "DbTargetManagementProfileAlert.cs", "GetRow", mainWindow.selectedObjectSysConnection.Name));
            }
            return null;
        }

        /// <summary>
        /// Stores the settings, replacing those the target had.
        /// </summary>
        public bool Insert(RaldeDexWS_IIS.ObjectTargetProfileAlert _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>()
                    {
                        { "@guid_target_profile", _item.GuidTargetProfile }, { "@guid_target_set", _item.GuidTargetSet }, { "@alert_email", _item.AlertEmail },
                        { "@alert_sms", _item.AlertSms }, { "@alert_application", _item.AlertApplication }, { "@email_recipients", _item.EmailRecipients },
                        { "@sms_recipients", _item.SmsRecipients }, { "@alert_retention", _item.AlertRetention }
                    };
                    // INSERT OR REPLACE makes SQLite drop any row that conflicts on a unique key
                    // before writing this one, so saving twice leaves one row instead of a
                    // constraint error.
                    using (SQLiteCommand command = DbQuery.Command("INSERT OR REPLACE INTO target_management_profile_alert(guid_target_profile, guid_target_set, alert_email, alert_sms, alert_application, email_recipients, sms_recipients, alert_retention) VALUES (@guid_target_profile, @guid_target_set, @alert_email, @alert_sms, @alert_application, @email_recipients, @sms_recipients, @alert_retention)", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    string response = mainWindow.webService.TargetManagementProfileAlert_Insert(_item);
                    // Any reply other than exactly "OK" becomes an exception whose message is the
                    // reply, so the catch below logs it like a local database error.
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetProfile, ex.Message, "Error", "DbTargetManagementProfileAlert.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
                // Returning here skips the status check, so ProjectCheckStatus runs only after a
                // write that did not throw.
                return false;
            }
            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);
            return true;
        }
    }
}
