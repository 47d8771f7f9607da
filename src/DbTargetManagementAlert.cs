/*
 * Reads a target set's alert settings from the local database or the web service, starting from a
 * default object so a set with no stored row still yields a filled result. A local row overwrites
 * every field except the guid, while on the server path a null reply is replaced by the defaults.
 * An error is logged under the set's guid and the object is returned as far as it was filled.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RaldeDex
{
    /// <summary>
    /// A target set's alert settings, which its targets inherit (priority "p0", type "t0").
    /// </summary>
    public class DbTargetManagementAlert
    {
        MainWindow mainWindow;

        public DbTargetManagementAlert(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// The set's settings; a set that has none alerts nobody, has no recognition threshold
        /// of its own and gives its targets priority "p0" and type "t0".
        /// </summary>
        public RaldeDexWS_IIS.ObjectTargetSetAlert Select(RaldeDexWS_IIS.ObjectTargetSet _item)
        {
            // All fields are strings, the flags and the threshold included, so callers parse them;
            // the defaults use "False" and "0".
            RaldeDexWS_IIS.ObjectTargetSetAlert alert = new RaldeDexWS_IIS.ObjectTargetSetAlert()
            {
                GuidTargetSet = _item.GuidTargetSet,
                TargetPriority = "p0",
                TargetType = "t0",
                AlertEmail = "False",
                AlertSms = "False",
                EmailRecipients = "",
                SmsRecipients = "",
                ThresholdRecognitionEnabled = "False",
                ThresholdRecognition = "0"
            };
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_set", _item.GuidTargetSet } };
                    using (SQLiteCommand command = DbQuery.Command("SELECT * FROM target_management_alert WHERE guid_target_set = @guid_target_set", values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Only the first row is read; any further row for the same guid is
                        // ignored.
                        if (reader.Read())
                        {
                            alert.TargetPriority = reader["target_priority"].ToString();
                            alert.TargetType = reader["target_type"].ToString();
                            alert.AlertEmail = reader["alert_email"].ToString();
                            alert.AlertSms = reader["alert_sms"].ToString();
                            alert.EmailRecipients = reader["email_recipients"].ToString();
                            alert.SmsRecipients = reader["sms_recipients"].ToString();
                            alert.ThresholdRecognitionEnabled = reader["threshold_recognition_enabled"].ToString();
                            alert.ThresholdRecognition = reader["threshold_recognition"].ToString();
                        }
                    }
                }
                else
                {
                    // The ?? returns the defaults when the service gives null.
                    return mainWindow.webService.TargetManagementAlert_Select(_item) ?? alert;
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetSet, ex.Message, "Error", "DbTargetManagementAlert.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return alert;
        }
    }
}
