/*
 * Links projects to media sets and target sets, using the local SQLite database or the web service
 * according to selectedObjectSysConnection.Type, which each public method checks on every call.
 * Insert and the two delete methods catch every error and write it to the local system log under
 * the project guid, so their callers get no sign of failure. The two Select methods reduce the
 * link rows to distinct non-empty guids of one kind, and GetRows turns both results back into
 * one-guid rows. The private Delete and Select helpers serve only the local path and throw to the
 * public method's catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// The media and target sets that belong to a project, one set per row with the other guid
    /// empty (ObjectProjectItem).
    /// </summary>
    public class DbProjectManagementItem
    {
        /// <summary>
        /// The owner window; its connection choice, local database and web service client are read
        /// again on each call rather than kept here.
        /// </summary>
        MainWindow mainWindow;

        public DbProjectManagementItem(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Writes one link row exactly as given: it neither checks for an existing row nor requires
        /// one of the two set guids to be empty, so the caller decides which of GuidDataSet and
        /// GuidTargetSet is filled.
        /// </summary>
        public void Insert(ObjectProjectItem _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("INSERT INTO project_management_item(guid_project_set, guid_data_set, guid_target_set) VALUES (@guid_project_set, @guid_data_set, @guid_target_set)", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_project_set", DbType.String).Value = _item.GuidProjectSet;
                        command.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                        command.Parameters.Add("@guid_target_set", DbType.String).Value = _item.GuidTargetSet;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    string response = mainWindow.webService.ProjectManagementItem_Insert(_item.GuidProjectSet, _item.GuidDataSet, _item.GuidTargetSet);
                    // Any reply other than "OK" is turned into an exception so server failures
                    // reach the same log entry as local ones.
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a failed insert returns just as a
                // successful one does.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidProjectSet, ex.Message, "Error", "DbProjectManagementItem.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Removes every row linking the project to _item.GuidDataSet; GuidTargetSet plays no part.
        /// </summary>
        public void DeleteDataManagement(ObjectProjectItem _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The query names its second value @guid_set, the one name the private Delete
                    // binds, so the same helper serves data and target deletes.
                    Delete("DELETE FROM project_management_item WHERE guid_project_set = @guid_project_set AND guid_data_set = @guid_set", _item.GuidProjectSet, _item.GuidDataSet);
                }
                else
                {
                    string response = mainWindow.webService.ProjectManagementItem_DeleteDataManagement(_item.GuidProjectSet, _item.GuidDataSet);
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidProjectSet, ex.Message, "Error", "DbProjectManagementItem.cs", "DeleteDataManagement", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// As DeleteDataManagement, matching the target set column with _item.GuidTargetSet.
        /// </summary>
        public void DeleteTargetManagement(ObjectProjectItem _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Delete("DELETE FROM project_management_item WHERE guid_project_set = @guid_project_set AND guid_target_set = @guid_set", _item.GuidProjectSet, _item.GuidTargetSet);
                }
                else
                {
                    string response = mainWindow.webService.ProjectManagementItem_DeleteTargetManagement(_item.GuidProjectSet, _item.GuidTargetSet);
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidProjectSet, ex.Message, "Error", "DbProjectManagementItem.cs", "DeleteTargetManagement", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// The project's media sets, each guid both key and value (callers test the key and
        /// collect the value). Empty on any error, e.g. a null project.
        /// </summary>
        public Dictionary<string, string> SelectDataManagement(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            // Created before the try, so after an error the caller gets the entries added so far,
            // or an empty dictionary.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The <> '' test drops the target-only rows, whose data guid is empty, and
                    // DISTINCT drops repeated links; assigning by index instead of Add would also
                    // absorb any repeat.
                    foreach (string guid in Select("SELECT DISTINCT guid_data_set FROM project_management_item WHERE guid_project_set = @guid_project_set AND guid_data_set <> ''", _item.GuidProjectSet)) dictionary[guid] = guid;
                }
                else
                {
                    // The server returns whole set objects; only their guid is kept.
                    foreach (RaldeDexWS_IIS.ObjectDataSet set in mainWindow.webService.ProjectManagementItem_SelectDataManagement(_item)) dictionary[set.GuidDataSet] = set.GuidDataSet;
                }
            }
            catch (Exception ex)
            {
                // The entry is logged with an empty item, so writing it does not read _item, which
                // may be the null that caused the error.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbProjectManagementItem.cs", "SelectDataManagement", mainWindow.selectedObjectSysConnection.Name));
            }
            return dictionary;
        }

        /// <summary>
        /// As SelectDataManagement, for the project's target sets.
        /// </summary>
        public Dictionary<string, string> SelectTargetManagement(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Same filtering as for media sets, here dropping the data-only rows whose
                    // target guid is empty.
                    foreach (string guid in Select("SELECT DISTINCT guid_target_set FROM project_management_item WHERE guid_project_set = @guid_project_set AND guid_target_set <> ''", _item.GuidProjectSet)) dictionary[guid] = guid;
                }
                else
                {
                    // Only the guid of each returned target set is kept.
                    foreach (RaldeDexWS_IIS.ObjectTargetSet set in mainWindow.webService.ProjectManagementItem_SelectTargetManagement(_item)) dictionary[set.GuidTargetSet] = set.GuidTargetSet;
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbProjectManagementItem.cs", "SelectTargetManagement", mainWindow.selectedObjectSysConnection.Name));
            }
            return dictionary;
        }

        /// <summary>
        /// Every set of the project as a row of its own, media sets first.
        /// </summary>
        public List<ObjectProjectItem> GetRows(RaldeDexWS_IIS.ObjectProjectSet _item)
        {
            // Each Select call checks the connection and logs its own errors, so a failure in one
            // still leaves the other's rows. Example: media set d1 and target sets t1 and t2 for
            // project p give three rows, (p, d1, ""), (p, "", t1) and (p, "", t2).
            List<ObjectProjectItem> list = SelectDataManagement(_item).Keys.Select(guid => new ObjectProjectItem() { GuidProjectSet = _item.GuidProjectSet, GuidDataSet = guid, GuidTargetSet = "" }).ToList();
            list.AddRange(SelectTargetManagement(_item).Keys.Select(guid => new ObjectProjectItem() { GuidProjectSet = _item.GuidProjectSet, GuidDataSet = "", GuidTargetSet = guid }));
            return list;
        }

        private void Delete(string _query, string _guidProjectSet, string _guidSet)
        {
            using (SQLiteCommand command = new SQLiteCommand(_query, mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@guid_project_set", DbType.String).Value = _guidProjectSet;
                command.Parameters.Add("@guid_set", DbType.String).Value = _guidSet;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of each row as text, in reader order; a NULL value becomes an
        /// empty string through DBNull's ToString.
        /// </summary>
        private List<string> Select(string _query, string _guidProjectSet)
        {
            List<string> list = new List<string>();
            using (SQLiteCommand command = new SQLiteCommand(_query, mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@guid_project_set", DbType.String).Value = _guidProjectSet;
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) list.Add(reader[0].ToString());
                }
            }
            return list;
        }
    }
}
