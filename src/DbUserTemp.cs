/*
 * Creates, fills and drops a per-user SQLite table that holds the target profile guids a face
 * search found. Each method either runs SQL on the local connection or calls the matching web
 * service method, depending on the connection type. A local insert needs CreateTargetTemp to have
 * run first; otherwise the table does not exist, the insert fails, and the failure is only logged.
 * No method returns or rethrows an error: every failure goes to the system log.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// Each user's temporary table of the targets a search by face found (TM_List). The target
    /// lists read it while the search's IsTargetSearch is set (DbTargetManagementProfile.Filter).
    /// </summary>
    public class DbUserTemp
    {
        /// <summary>
        /// Supplies the connection type, the local SQLite connection, the web service and the
        /// system log.
        /// </summary>
        MainWindow mainWindow;

        public DbUserTemp(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// The name of the user's table: "user_temp_target_" and the letters and digits of the
        /// user's guid, e.g. "user_temp_target_00000" for "0-0-0-0-0".
        /// </summary>
        internal static string TargetTable(string _guidUser)
        {
            // A table name cannot be passed as a parameter, so it is joined into the SQL text.
            // Keeping only letters and digits keeps other characters out of that text. A null guid
            // gives the bare prefix "user_temp_target_".
            return "user_temp_target_" + new string((_guidUser ?? "").Where(char.IsLetterOrDigit).ToArray());
        }

        public void CreateTargetTemp(RaldeDexWS_IIS.ObjectUser _user)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IF NOT EXISTS makes repeated calls harmless. The PRIMARY KEY on
                    // guid_target_profile lets each profile appear at most once.
                    using (SQLiteCommand command = new SQLiteCommand("CREATE TABLE IF NOT EXISTS " + TargetTable(_user.Guid) + " (guid_target_profile TEXT PRIMARY KEY)", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // Anything the service returns is ignored; only a thrown exception reaches the
                    // log.
                    mainWindow.webService.UserTemp_CreateTargetTemp(_user);
                }
            }
            catch (Exception ex)
            {
                // The failure is logged with the user's guid and not passed on, so the caller
                // cannot tell that the table is missing.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_user.Guid, ex.Message, "Error", "DbUserTemp.cs", "CreateTargetTemp", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        public void DropTargetTemp(RaldeDexWS_IIS.ObjectUser _user)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IF EXISTS makes dropping a table that was never created, or was already
                    // dropped, a no-op rather than an error.
                    using (SQLiteCommand command = new SQLiteCommand("DROP TABLE IF EXISTS " + TargetTable(_user.Guid), mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    mainWindow.webService.UserTemp_DropTargetTemp(_user);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_user.Guid, ex.Message, "Error", "DbUserTemp.cs", "DropTargetTemp", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        public void InsertTargetTemp(RaldeDexWS_IIS.ObjectUser _user, RaldeDexWS_IIS.ObjectTargetTemplate _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_profile", _item.GuidTargetProfile } };
                    // INSERT OR IGNORE, together with the primary key, skips a profile that is
                    // already in the table. For example, two faces matching the same target add
                    // one row, not two.
                    using (SQLiteCommand command = DbQuery.Command("INSERT OR IGNORE INTO " + TargetTable(_user.Guid) + "(guid_target_profile) VALUES (@guid_target_profile)", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The remote call gets the whole user and template, not just the profile guid,
                    // and its result is not checked.
                    mainWindow.webService.UserTemp_InsertTargetTemp(_user, _item);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_user.Guid, ex.Message, "Error", "DbUserTemp.cs", "InsertTargetTemp", mainWindow.selectedObjectSysConnection.Name));
            }
        }
    }
}
