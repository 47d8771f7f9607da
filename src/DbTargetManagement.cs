/*
 * Reads and writes target sets, sending each call to the local SQLite database or to the web
 * service according to selectedObjectSysConnection.Type. Locally, queries and their @name values
 * go through DbQuery.Command as parameters; for the server, the same pair is merged by
 * DbQuery.Text into one SQL string. Select has DbTargetManagementProfile.Filter extend a per-set
 * count, Insert and Update refuse a name already used by another set before writing locally, and
 * Delete clears seven tables in one transaction before notifying MainWindow. Insert and Update
 * return errors as text, Delete logs them and returns false, and the remaining methods log them
 * and return their default.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// Target sets. Total is the number of the set's targets that pass the search's target
    /// filters, so the lists and pagers follow the current search.
    /// </summary>
    public class DbTargetManagement
    {
        MainWindow mainWindow;

        public DbTargetManagement(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        public List<RaldeDexWS_IIS.ObjectTargetSet> Select(DataManagementSearch _search)
        {
            List<RaldeDexWS_IIS.ObjectTargetSet> list = new List<RaldeDexWS_IIS.ObjectTargetSet>();
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                string query = "SELECT A.*, (SELECT COUNT(*) FROM target_management_profile P WHERE P.guid_target_set = A.guid_target_set" + DbTargetManagementProfile.Filter(_search, values) + ") total FROM target_management A ORDER BY A.name";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Columns are read by name, so the target_management schema must keep
                            // these names; total is the alias given to the count subquery.
                            list.Add(new RaldeDexWS_IIS.ObjectTargetSet()
                            {
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                Name = reader["name"].ToString(),
                                Description = reader["description"].ToString(),
                                OrderBy = reader["order_by"].ToString(),
                                OrderDirection = reader["order_direction"].ToString(),
                                UserCreatedGuid = reader["user_created_guid"].ToString(),
                                UserCreatedUsername = reader["user_created_username"].ToString(),
                                DateCreated = reader["date_created"].ToString(),
                                Total = Convert.ToInt32(reader["total"])
                            });
                        }
                    }
                }
                else
                {
                    // The server receives the whole query as text, with every @name found in
                    // values replaced by a literal, and no separate parameters.
                    return mainWindow.webService.TargetManagement_Select(DbQuery.Text(query, values)).ToList();
                }
            }
            catch (Exception ex)
            {
                // After a local error the list keeps the rows read before it.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbTargetManagement.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Returns only guid and name, ordered by name; the other fields of each set keep their
        /// defaults.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetSet> SelectSimple()
        {
            List<RaldeDexWS_IIS.ObjectTargetSet> list = new List<RaldeDexWS_IIS.ObjectTargetSet>();
            try
            {
                string query = "SELECT guid_target_set, name FROM target_management ORDER BY name";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new RaldeDexWS_IIS.ObjectTargetSet() { GuidTargetSet = reader["guid_target_set"].ToString(), Name = reader["name"].ToString() });
                        }
                    }
                }
                else
                {
                    // The query has no @name values, so it is sent unchanged.
                    return mainWindow.webService.TargetManagement_SelectSimple(query).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbTargetManagement.cs", "SelectSimple", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// "OK", "UNIQUE" when another set has the name, or the error text.
        /// </summary>
        public string Insert(RaldeDexWS_IIS.ObjectTargetSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The name check runs only on the local path. IsNameTaken excludes this set's
                    // own guid, which for a new set matches no row, so any existing set with the
                    // same name makes it "UNIQUE".
                    if (IsNameTaken(_item)) return "UNIQUE";

                    // All eight fields are bound; DbQuery.Command turns a null field into DBNull.
                    Dictionary<string, object> values = new Dictionary<string, object>()
                    {
                        { "@guid_target_set", _item.GuidTargetSet }, { "@name", _item.Name }, { "@description", _item.Description },
                        { "@order_by", _item.OrderBy }, { "@order_direction", _item.OrderDirection }, { "@user_created_guid", _item.UserCreatedGuid },
                        { "@user_created_username", _item.UserCreatedUsername }, { "@date_created", _item.DateCreated }
                    };
                    using (SQLiteCommand command = DbQuery.Command("INSERT INTO target_management(guid_target_set, name, description, order_by, order_direction, user_created_guid, user_created_username, date_created) VALUES (@guid_target_set, @name, @description, @order_by, @order_direction, @user_created_guid, @user_created_username, @date_created)", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The service's reply is returned unchanged.
                    return mainWindow.webService.TargetManagement_Insert(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Writes name, description and order; "OK", "UNIQUE" or the error text.
        /// </summary>
        public string Update(RaldeDexWS_IIS.ObjectTargetSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Here the guid exclusion in IsNameTaken matters: saving set A under its
                    // current name "X" counts 0 rows, because the only row named "X" is A's own,
                    // so the update goes ahead.
                    if (IsNameTaken(_item)) return "UNIQUE";

                    // Creator and creation date are not among the values, so an update keeps those
                    // from the insert.
                    Dictionary<string, object> values = new Dictionary<string, object>()
                    {
                        { "@name", _item.Name }, { "@description", _item.Description }, { "@order_by", _item.OrderBy },
                        { "@order_direction", _item.OrderDirection }, { "@guid_target_set", _item.GuidTargetSet }
                    };
                    using (SQLiteCommand command = DbQuery.Command("UPDATE target_management SET name = @name, description = @description, order_by = @order_by, order_direction = @order_direction WHERE guid_target_set = @guid_target_set", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    return mainWindow.webService.TargetManagement_Update(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Deletes the set with its alert settings and everything of its targets: files, face
        /// templates, details and alerts.
        /// </summary>
        public bool Delete(RaldeDexWS_IIS.ObjectTargetSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Child tables come before target_management in the list, and all seven
                    // deletes share this transaction; if one throws, the transaction is disposed
                    // without Commit and SQLite rolls all of them back.
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        foreach (string table in new string[] { "target_management_item_template", "target_management_item", "target_management_profile_details", "target_management_profile_alert", "target_management_profile", "target_management_alert", "target_management" })
                        {
                            // The table name is joined into the SQL from the fixed array above;
                            // only the guid is a parameter.
                            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE guid_target_set = @guid_target_set", mainWindow.dbLocal.sqliteConnection, transaction))
                            {
                                command.Parameters.AddWithValue("@guid_target_set", _item.GuidTargetSet);
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                else
                {
                    string response = mainWindow.webService.TargetManagement_Delete(_item);
                    if (response != "OK")
                    {
                        // A reply other than "OK" becomes an exception, so it is logged and the
                        // method returns false like a local failure.
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetSet, ex.Message, "Error", "DbTargetManagement.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            // MainWindow.ProjectCheckStatus is called only after a successful delete on either
            // path, with null for its first two arguments and the removed set's guid as its third.
            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);
            return true;
        }

        /// <summary>
        /// Stores the order in which the set's targets are listed.
        /// </summary>
        public void UpdateSetup(RaldeDexWS_IIS.ObjectTargetSet _item)
        {
            try
            {
                // Writes only the two order columns; the name is not written, so no name check is
                // needed.
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@order_by", _item.OrderBy }, { "@order_direction", _item.OrderDirection }, { "@guid_target_set", _item.GuidTargetSet } };
                    using (SQLiteCommand command = DbQuery.Command("UPDATE target_management SET order_by = @order_by, order_direction = @order_direction WHERE guid_target_set = @guid_target_set", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The service's reply is not examined, so only an exception reaches the log.
                    mainWindow.webService.TargetManagement_UpdateSetup(_item);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetSet, ex.Message, "Error", "DbTargetManagement.cs", "UpdateSetup", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Counts sets other than this one that have the same name; it catches nothing, so an error
        /// reaches the catch of Insert or Update and is returned as text.
        /// </summary>
        private bool IsNameTaken(RaldeDexWS_IIS.ObjectTargetSet _item)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM target_management WHERE name = @name AND guid_target_set <> @guid_target_set", mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.AddWithValue("@name", _item.Name);
                command.Parameters.AddWithValue("@guid_target_set", _item.GuidTargetSet);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }
    }
}
