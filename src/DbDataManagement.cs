/*
 * Keeps the media sets. Each method checks the selected connection type and either runs SQL on the
 * local SQLite database or passes the object to the web service, returning the service's answer as
 * its own. Select and SelectSimple return lists, Insert and Update return a status text, and
 * Delete and Empty share Remove, which clears the dependent tables in one transaction and then
 * deletes the set's folders on disk. IsNameTaken guards names on the local path only. Read errors
 * are logged and give an empty list; write errors become the returned text or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// Media sets. The files of a set lie in LocalDatabase/Media/&lt;guid of the set&gt;/.
    /// </summary>
    public class DbDataManagement
    {
        MainWindow mainWindow;

        public DbDataManagement(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// The WHERE clause that limits data_management_item to the search's media sets, with the
        /// guids written in (escaped), because callers join it into SQL text; it ends with a space,
        /// which DbDataManagementItemTemplate.SelectByParent cuts off. No sets give "".
        /// </summary>
        public string BuildSearchString(DataManagementSearch _search)
        {
            // Each guid is quoted with its single quotes doubled, so the list "a" and "b'c" gives
            // " WHERE guid_data_set IN ('a', 'b''c') ".
            if (_search.ListGuidDataSet.Count == 0) return "";
            return " WHERE guid_data_set IN (" + string.Join(", ", _search.ListGuidDataSet.Select(guid => "'" + guid.Replace("'", "''") + "'")) + ") ";
        }

        /// <summary>
        /// Every media set, by name, with its number of files in Total.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectDataSet> Select(DataManagementSearch _search)
        {
            List<RaldeDexWS_IIS.ObjectDataSet> list = new List<RaldeDexWS_IIS.ObjectDataSet>();
            try
            {
                // Only the type "Local" uses SQLite; any other type goes to the web service
                // together with the signed-in user.
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The correlated subquery counts the items of each set, so a set without files
                    // still appears, with Total 0.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT A.*, (SELECT COUNT(*) FROM data_management_item B WHERE B.guid_data_set = A.guid_data_set) total FROM data_management A ORDER BY A.name", mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Total is converted to int, and every other column is read as text,
                            // so a NULL becomes an empty string.
                            list.Add(new RaldeDexWS_IIS.ObjectDataSet()
                            {
                                GuidDataSet = reader["guid_data_set"].ToString(),
                                Name = reader["name"].ToString(),
                                Description = reader["description"].ToString(),
                                PageSize = reader["page_size"].ToString(),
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
                    // The service decides which sets this user sees, and its array is returned as
                    // a list without further filtering.
                    return mainWindow.webService.DataManagement_Select(mainWindow.ObjectUser).ToList();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and the list is returned with whatever rows were read
                // before it, possibly none.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagement.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Guid and name of every media set, by name, for choice lists.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectDataSet> SelectSimple()
        {
            List<RaldeDexWS_IIS.ObjectDataSet> list = new List<RaldeDexWS_IIS.ObjectDataSet>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Only the two columns a choice list shows are read, so every other field of
                    // each set keeps its default.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT guid_data_set, name FROM data_management ORDER BY name", mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new RaldeDexWS_IIS.ObjectDataSet() { GuidDataSet = reader["guid_data_set"].ToString(), Name = reader["name"].ToString() });
                        }
                    }
                }
                else
                {
                    return mainWindow.webService.DataManagement_SelectSimple(mainWindow.ObjectUser).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagement.cs", "SelectSimple", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// "OK", "UNIQUE" when another set has the name, or the error text.
        /// </summary>
        public string Insert(RaldeDexWS_IIS.ObjectDataSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The name check runs before the insert, and "UNIQUE" is returned with nothing
                    // written.
                    if (IsNameTaken(_item)) return "UNIQUE";

                    // Every value goes in as a typed text parameter, DateCreated and PageSize
                    // included, so the row keeps exactly what the object holds.
                    using (SQLiteCommand command = new SQLiteCommand("INSERT INTO data_management(guid_data_set, name, description, page_size, order_by, order_direction, user_created_guid, user_created_username, date_created) VALUES (@guid_data_set, @name, @description, @page_size, @order_by, @order_direction, @user_created_guid, @user_created_username, @date_created)", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                        command.Parameters.Add("@name", DbType.String).Value = _item.Name;
                        command.Parameters.Add("@description", DbType.String).Value = _item.Description;
                        command.Parameters.Add("@page_size", DbType.String).Value = _item.PageSize;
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
                    // The service's status text is returned unchanged, so callers read it the same
                    // way they read the local one.
                    return mainWindow.webService.DataManagement_Insert(_item);
                }
            }
            catch (Exception ex)
            {
                // Errors are not logged here; the message itself is the return value, which
                // callers tell apart from "OK".
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Writes name, description and list settings; "OK", "UNIQUE" or the error text.
        /// </summary>
        public string Update(RaldeDexWS_IIS.ObjectDataSet _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IsNameTaken leaves out this set's own guid, so saving a set under its
                    // unchanged name passes.
                    if (IsNameTaken(_item)) return "UNIQUE";

                    // The creator and the creation date are not in the SET list, so an edit cannot
                    // change who owns the set.
                    using (SQLiteCommand command = new SQLiteCommand("UPDATE data_management SET name = @name, description = @description, page_size = @page_size, order_by = @order_by, order_direction = @order_direction WHERE guid_data_set = @guid_data_set", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@name", DbType.String).Value = _item.Name;
                        command.Parameters.Add("@description", DbType.String).Value = _item.Description;
                        command.Parameters.Add("@page_size", DbType.String).Value = _item.PageSize;
                        command.Parameters.Add("@order_by", DbType.String).Value = _item.OrderBy;
                        command.Parameters.Add("@order_direction", DbType.String).Value = _item.OrderDirection;
                        command.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    return mainWindow.webService.DataManagement_Update(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Deletes the set, its files and everything kept about them, and its place in projects.
        /// </summary>
        public bool Delete(RaldeDexWS_IIS.ObjectDataSet _item)
        {
            return Remove(_item, true);
        }

        /// <summary>
        /// As Delete, but the set itself stays, empty.
        /// </summary>
        public bool Empty(RaldeDexWS_IIS.ObjectDataSet _item)
        {
            return Remove(_item, false);
        }

        /// <summary>
        /// Shared by Delete and Empty: _isDelete adds the set's project links and its own row to
        /// the queries. The result is true when done and false when the error was logged.
        /// </summary>
        private bool Remove(RaldeDexWS_IIS.ObjectDataSet _item, bool _isDelete)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The dependent tables are cleared first, with data_management_item last among
                    // them, each matched by the set's guid.
                    List<string> queries = new List<string>() { "DELETE FROM data_management_item_template WHERE guid_data_set = @guid_data_set", "DELETE FROM data_management_item_config WHERE guid_data_set = @guid_data_set", "DELETE FROM surveillance_intelligence WHERE guid_data_set = @guid_data_set", "DELETE FROM data_management_item WHERE guid_data_set = @guid_data_set" };
                    if (_isDelete) queries.AddRange(new string[] { "DELETE FROM project_management_item WHERE guid_data_set = @guid_data_set", "DELETE FROM data_management WHERE guid_data_set = @guid_data_set" });

                    // All queries run in one transaction; if one throws, the transaction is
                    // disposed without Commit and no row is removed.
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        foreach (string query in queries)
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection, transaction))
                            {
                                command.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }

                    // The folders are deleted only after the commit, so a failed transaction
                    // leaves the media on disk. If a deletion throws, the rows are already gone
                    // and false is still returned.
                    mainWindow.CONVERT.DeleteFilesAndFoldersRecursively("LocalDatabase/Media/" + _item.GuidDataSet);
                    mainWindow.CONVERT.DeleteFilesAndFoldersRecursively("LocalDatabase/Surveillance/" + _item.GuidDataSet);
                }
                else
                {
                    // The operation called tells the service whether to delete or to empty; it
                    // answers "OK" or an error text.
                    string response = _isDelete ? mainWindow.webService.DataManagement_Delete(_item) : mainWindow.webService.DataManagement_Empty(_item);
                    if (response != "OK")
                    {
                        // Throwing moves the service's text into the catch below, so remote
                        // failures are logged like local ones.
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry names the set's guid and whether Delete or Empty failed.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidDataSet, ex.Message, "Error", "DbDataManagement.cs", _isDelete ? "Delete" : "Empty", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used only on the local path; an error here propagates to the calling Insert or Update,
        /// which returns its message.
        /// </summary>
        private bool IsNameTaken(RaldeDexWS_IIS.ObjectDataSet _item)
        {
            // Only other rows with the same name are counted. On Insert the new guid matches no
            // row, so any existing set of that name gives a count above 0 and "UNIQUE".
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM data_management WHERE name = @name AND guid_data_set <> @guid_data_set", mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@name", DbType.String).Value = _item.Name;
                command.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }
    }
}
