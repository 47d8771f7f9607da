/*
 * Manages projects and their activity entries, with each public method first checking the selected
 * connection type: "Local" works on the SQLite tables project_management, project_management_item
 * and project_management_activity, and any other type calls the web service. Insert and Update
 * refuse a name held by another project by calling IsNameTaken first on the local path. Result
 * shapes differ by method: the select methods return lists and log failures, Insert, Update and
 * the activity writers return "OK", "UNIQUE" or error text, Delete returns a bool, and OpenProject
 * only logs. The activity writers share Execute for SQLite and CallService for the service.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// Projects and their activity journal. At most one project is open: OpenProject marks the
    /// given one and clears the others.
    /// </summary>
    public class DbProjectManagement
    {
        /// <summary>
        /// Source of the selected connection, the local database, the system log, the current user
        /// and the web service.
        /// </summary>
        MainWindow mainWindow;

        public DbProjectManagement(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Returns an empty list, or the rows read before an error, when a failure is logged.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectProjectSet> Select()
        {
            List<RaldeDexWS_IIS.ObjectProjectSet> list = new List<RaldeDexWS_IIS.ObjectProjectSet>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Local projects are ordered by name with no user filter; the service call
                    // below is given the current user.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM project_management ORDER BY name", mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // DateCreated keeps the stored seconds text while DateCreatedLabel
                            // turns it into a readable date; text that does not parse gives an
                            // empty label.
                            list.Add(new RaldeDexWS_IIS.ObjectProjectSet()
                            {
                                GuidProjectSet = reader["guid_project_set"].ToString(),
                                Name = reader["name"].ToString(),
                                Description = reader["description"].ToString(),
                                Status = reader["status"].ToString(),
                                IsOpen = reader["is_open"].ToString(),
                                OrderBy = reader["order_by"].ToString(),
                                OrderDirection = reader["order_direction"].ToString(),
                                UserCreatedGuid = reader["user_created_guid"].ToString(),
                                UserCreatedUsername = reader["user_created_username"].ToString(),
                                DateCreated = reader["date_created"].ToString(),
                                DateCreatedLabel = DbLocal.DateLabel(reader["date_created"].ToString())
                            });
                        }
                    }
                }
                else
                {
                    // Service exceptions fall into the catch below, so a failed call gives an
                    // empty list.
                    return mainWindow.webService.ProjectManagement_Select(mainWindow.ObjectUser).ToList();
                }
            }
            catch (Exception ex)
            {
                // Logged without a GUID, since no single project is involved.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbProjectManagement.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// "OK", "UNIQUE" when another project has the name, or the error text.
        /// </summary>
        public string Insert(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // For a new project, any existing row with the same name counts, because its
                    // GUID differs from the new one.
                    if (IsNameTaken(_item)) return "UNIQUE";

                    // is_open is stored as given here; OpenProject is what sets one project open
                    // and the rest closed.
                    using (SQLiteCommand command = new SQLiteCommand("INSERT INTO project_management(guid_project_set, name, description, status, is_open, order_by, order_direction, user_created_guid, user_created_username, date_created) VALUES (@guid_project_set, @name, @description, @status, @is_open, @order_by, @order_direction, @user_created_guid, @user_created_username, @date_created)", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_project_set", DbType.String).Value = _item.GuidProjectSet;
                        command.Parameters.Add("@name", DbType.String).Value = _item.Name;
                        command.Parameters.Add("@description", DbType.String).Value = _item.Description;
                        command.Parameters.Add("@status", DbType.String).Value = _item.Status;
                        command.Parameters.Add("@is_open", DbType.String).Value = _item.IsOpen;
                        command.Parameters.Add("@order_by", DbType.String).Value = _item.OrderBy;
                        command.Parameters.Add("@order_direction", DbType.String).Value = _item.OrderDirection;
                        command.Parameters.Add("@user_created_guid", DbType.String).Value = _item.UserCreatedGuid;
                        command.Parameters.Add("@user_created_username", DbType.String).Value = _item.UserCreatedUsername;
                        command.Parameters.Add("@date_created", DbType.String).Value = _item.DateCreated;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The service's answer, "OK", "UNIQUE" or other text, is passed back
                    // unchanged.
                    return mainWindow.webService.ProjectManagement_Insert(_item);
                }
            }
            catch (Exception ex)
            {
                // Also returns the text of an exception thrown by IsNameTaken, which has no catch
                // of its own.
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Writes name, description, status and order; "OK", "UNIQUE" or the error text.
        /// </summary>
        public string Update(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The project's own row is excluded from the check, so saving "A" as "A"
                    // passes, while renaming it to "B" when another project is "B" gives "UNIQUE"
                    // without writing anything.
                    if (IsNameTaken(_item)) return "UNIQUE";

                    // is_open, the creator and date_created are not changed by an update.
                    using (SQLiteCommand command = new SQLiteCommand("UPDATE project_management SET name = @name, description = @description, status = @status, order_by = @order_by, order_direction = @order_direction WHERE guid_project_set = @guid_project_set", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@name", DbType.String).Value = _item.Name;
                        command.Parameters.Add("@description", DbType.String).Value = _item.Description;
                        command.Parameters.Add("@status", DbType.String).Value = _item.Status;
                        command.Parameters.Add("@order_by", DbType.String).Value = _item.OrderBy;
                        command.Parameters.Add("@order_direction", DbType.String).Value = _item.OrderDirection;
                        command.Parameters.Add("@guid_project_set", DbType.String).Value = _item.GuidProjectSet;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    return mainWindow.webService.ProjectManagement_Update(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Deletes the project with its set links and journal; the sets themselves stay.
        /// </summary>
        public bool Delete(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The three deletes share one transaction: if any throws, the transaction is
                    // disposed before Commit and none of them take effect.
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        // The set links and the journal go before the project row. The journal
                        // table keys projects by guid_project, the link table by guid_project_set,
                        // and all three take the same GUID.
                        foreach (string query in new string[] { "DELETE FROM project_management_item WHERE guid_project_set = @guid", "DELETE FROM project_management_activity WHERE guid_project = @guid", "DELETE FROM project_management WHERE guid_project_set = @guid" })
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection, transaction))
                            {
                                command.Parameters.Add("@guid", DbType.String).Value = _item.GuidProjectSet;
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                else
                {
                    // A service answer other than "OK" is thrown so the catch logs it and the
                    // method returns false.
                    string response = mainWindow.webService.ProjectManagement_Delete(_item);
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidProjectSet, ex.Message, "Error", "DbProjectManagement.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                // Callers only learn success or failure; the reason is in the system log under the
                // project's GUID.
                return false;
            }
            return true;
        }

        public void OpenProject(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // One statement sets '1' on the matching row and '0' on every other, so one
                    // project at most stays open; a GUID that matches no row leaves every project
                    // closed.
                    using (SQLiteCommand command = new SQLiteCommand("UPDATE project_management SET is_open = CASE WHEN guid_project_set = @guid_project_set THEN '1' ELSE '0' END", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_project_set", DbType.String).Value = _item.GuidProjectSet;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The service call also gets the current user, which the local path does not
                    // use.
                    string response = mainWindow.webService.ProjectManagement_OpenProject(mainWindow.ObjectUser, _item);
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidProjectSet, ex.Message, "Error", "DbProjectManagement.cs", "OpenProject", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// The journal of the project _item.GuidProject, newest first.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectProjectActivity> SelectActivity(RaldeDexWS_IIS.ObjectProjectActivity _item)
        {
            List<RaldeDexWS_IIS.ObjectProjectActivity> list = new List<RaldeDexWS_IIS.ObjectProjectActivity>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Entries with the same date_created are ordered by id, the later row first.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM project_management_activity WHERE guid_project = @guid_project ORDER BY date_created DESC, id DESC", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_project", DbType.String).Value = _item.GuidProject;
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                list.Add(new RaldeDexWS_IIS.ObjectProjectActivity()
                                {
                                    Guid = reader["guid"].ToString(),
                                    GuidProject = reader["guid_project"].ToString(),
                                    Description = reader["description"].ToString(),
                                    UserCreatedGuid = reader["user_created_guid"].ToString(),
                                    UserCreatedUsername = reader["user_created_username"].ToString(),
                                    DateCreated = reader["date_created"].ToString()
                                });
                            }
                        }
                    }
                }
                else
                {
                    // Service errors fall into the catch below, which logs under the project GUID
                    // and returns an empty list.
                    return mainWindow.webService.ProjectManagementActivity_Select(_item).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidProject, ex.Message, "Error", "DbProjectManagement.cs", "SelectActivity", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Both paths answer with a string: CallService turns a service exception into its message,
        /// and Execute does the same for SQLite.
        /// </summary>
        public string InsertActivity(RaldeDexWS_IIS.ObjectProjectActivity _item)
        {
            // On the service path the service's own answer is returned unchanged.
            if (mainWindow.selectedObjectSysConnection.Type != "Local") return CallService(() => mainWindow.webService.ProjectManagementActivity_Insert(_item));
            return Execute("INSERT INTO project_management_activity(guid, guid_project, description, user_created_guid, user_created_username, date_created) VALUES (@guid, @guid_project, @description, @user_created_guid, @user_created_username, @date_created)", _item);
        }

        /// <summary>
        /// Only the description changes.
        /// </summary>
        public string UpdateActivity(RaldeDexWS_IIS.ObjectProjectActivity _item)
        {
            // The local statement changes only the description of the row whose guid matches.
            if (mainWindow.selectedObjectSysConnection.Type != "Local") return CallService(() => mainWindow.webService.ProjectManagementActivity_Update(_item));
            return Execute("UPDATE project_management_activity SET description = @description WHERE guid = @guid", _item);
        }

        public string DeleteActivity(RaldeDexWS_IIS.ObjectProjectActivity _item)
        {
            // Deletes a single entry by its own guid; the project itself is not touched.
            if (mainWindow.selectedObjectSysConnection.Type != "Local") return CallService(() => mainWindow.webService.ProjectManagementActivity_Delete(_item));
            return Execute("DELETE FROM project_management_activity WHERE guid = @guid", _item);
        }

        /// <summary>
        /// Runs an activity statement with the activity's values bound to the parameters it
        /// names; "OK" or the error text.
        /// </summary>
        private string Execute(string _query, RaldeDexWS_IIS.ObjectProjectActivity _item)
        {
            // Adds all six activity values every time, so one method serves the insert, update and
            // delete statements above.
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(_query, mainWindow.dbLocal.sqliteConnection))
                {
                    command.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
                    command.Parameters.Add("@guid_project", DbType.String).Value = _item.GuidProject;
                    command.Parameters.Add("@description", DbType.String).Value = _item.Description;
                    command.Parameters.Add("@user_created_guid", DbType.String).Value = _item.UserCreatedGuid;
                    command.Parameters.Add("@user_created_username", DbType.String).Value = _item.UserCreatedUsername;
                    command.Parameters.Add("@date_created", DbType.String).Value = _item.DateCreated;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Error text goes back to the caller and is not logged here.
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Returns the service's answer as is, or the exception's message, giving callers a single
        /// string to check.
        /// </summary>
        private string CallService(Func<string> _operation)
        {
            try
            {
                return _operation();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Counts projects with the same name but another GUID, so more than zero means the name is
        /// taken. It has no catch, so errors reach the caller's own catch.
        /// </summary>
        private bool IsNameTaken(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM project_management WHERE name = @name AND guid_project_set <> @guid_project_set", mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@name", DbType.String).Value = _item.Name;
                command.Parameters.Add("@guid_project_set", DbType.String).Value = _item.GuidProjectSet;
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }
    }
}
