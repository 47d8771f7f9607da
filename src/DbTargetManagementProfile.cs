/*
 * Lists, reads and writes the targets of a target set, either in the local SQLite database or
 * through the web service, depending on whether the selected connection's Type is "Local". The
 * list queries share ListColumns and Filter, run through SelectObjectList, and page with LIMIT and
 * OFFSET. The local branch runs each query on the shared connection, while the remote branch sends
 * the finished query text, or the object itself for writes, to the matching service operation.
 * Reads and Delete log failures and return empty results, null, "" or false, whereas Insert and
 * Update return "OK" or the error text. A successful Delete asks the main window to recheck the
 * set's project status.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// The targets (profiles) of the target sets. A target's files, face templates, details and
    /// alert settings hang on its guid_target_profile.
    /// </summary>
    public class DbTargetManagementProfile
    {
        /// <summary>
        /// Gives access to the selected connection, the local SQLite connection, the web service
        /// and the system log.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// The orders a set may list its targets in (TM_List's order combo); "total" is the number
        /// of faces.
        /// </summary>
        private static readonly Dictionary<string, string> OrderColumns = new Dictionary<string, string>() { { "date_created", "P.date_created" }, { "name", "P.name" }, { "total", "total_faces" } };

        /// <summary>
        /// Each target row carries two correlated counts, its face templates and its files, both
        /// matched on guid_target_profile. Queries that use these columns must name
        /// target_management_profile as P.
        /// </summary>
        private const string ListColumns = "P.guid_target_profile, P.guid_target_set, P.file_secondary_id, P.name, P.surname, P.type, (SELECT COUNT(*) FROM target_management_item_template T WHERE T.guid_target_profile = P.guid_target_profile) total_faces, (SELECT COUNT(*) FROM target_management_item I WHERE I.guid_target_profile = P.guid_target_profile) total_files";

        public DbTargetManagementProfile(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// The conditions of a search on the targets "P": name, surname and description contain
        /// the text in any case (as SQLite's LIKE does, also on the server), created within the
        /// import dates (the "to" day included) and, for a search by face, among the targets found
        /// into the user's temporary table (DbUserTemp).
        /// </summary>
        internal static string Filter(DataManagementSearch _search, Dictionary<string, object> _values)
        {
            // Starts empty and gains one " AND ..." clause per filled field, so it must be
            // appended after a WHERE; when nothing is filled it adds nothing.
            string filter = "";
            if (_search.SearchName != "")
            {
                // Both sides are lowered and the text is wrapped in %, so "ann" matches "Joanne"
                // and "ANNA".
                filter += " AND LOWER(P.name) LIKE LOWER(@search_name)";
                _values["@search_name"] = "%" + _search.SearchName + "%";
            }
            if (_search.SearchSurname != "")
            {
                filter += " AND LOWER(P.surname) LIKE LOWER(@search_surname)";
                _values["@search_surname"] = "%" + _search.SearchSurname + "%";
            }
            if (_search.SearchDescription != "")
            {
                filter += " AND LOWER(P.description) LIKE LOWER(@search_description)";
                _values["@search_description"] = "%" + _search.SearchDescription + "%";
            }
            if (_search.SearchDateImportedFrom != "")
            {
                filter += " AND P.date_created >= @date_from";
                // The dates are whole numbers read with long.Parse; a non-numeric date throws, and
                // in SelectList the catch then returns an empty page.
                _values["@date_from"] = long.Parse(_search.SearchDateImportedFrom);
            }
            if (_search.SearchDateImportedTo != "")
            {
                filter += " AND P.date_created < @date_to";
                // Adding 86400 makes the bound exclusive one day later: a "to" of 172800 gives
                // date_created < 259200, so the values 172800 to 259199 pass.
                _values["@date_to"] = long.Parse(_search.SearchDateImportedTo) + 86400;
            }
            if (_search.IsTargetSearch)
            {
                // A target passes only if its guid appears in that user's table; an empty table
                // therefore filters out every target.
                filter += " AND P.guid_target_profile IN (SELECT guid_target_profile FROM " + DbUserTemp.TargetTable(_search.GuidUser) + ")";
            }
            return filter;
        }

        /// <summary>
        /// One page of the set's targets that pass the search, in the set's order, with their
        /// numbers of faces and files.
        /// </summary>
        public ObservableCollection<ObjectList> SelectList(RaldeDexWS_IIS.ObjectTargetSet _set, DataManagementSearch _search)
        {
            ObservableCollection<ObjectList> list = new ObservableCollection<ObjectList>();
            try
            {
                // The set condition comes first, so Filter's " AND" clauses can follow it
                // directly.
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_set", _set.GuidTargetSet } };
                // A null OrderBy is swapped for "" before the lookup, because ContainsKey throws
                // on a null key.
                string order = OrderColumns.ContainsKey(_search.OrderBy ?? "") ? OrderColumns[_search.OrderBy] : "P.date_created";
                // Any direction other than exactly "ASC", including "asc" or null, sorts
                // descending.
                string direction = _search.OrderDirection == "ASC" ? "ASC" : "DESC";
                string query = "SELECT " + ListColumns + " FROM target_management_profile P WHERE P.guid_target_set = @guid_target_set" + Filter(_search, values) + " ORDER BY " + order + " " + direction;
                // A Limit of "-1" lists every target. Otherwise Limit "20" and Page 1 add LIMIT 20
                // OFFSET 20, the 21st to 40th targets in the chosen order.
                if (int.Parse(_search.Limit) != -1)
                {
                    query += " LIMIT @limit OFFSET @offset";
                    values["@limit"] = int.Parse(_search.Limit);
                    values["@offset"] = _search.Page * int.Parse(_search.Limit);
                }

                // SelectObjectList picks the local or remote path and throws on failure; the catch
                // here logs under the set's guid and returns whatever was added.
                foreach (ObjectList item in SelectObjectList(query, values, false)) list.Add(item);
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_set.GuidTargetSet, ex.Message, "Error", "DbTargetManagementProfile.cs", "SelectList", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// The target again, with its current numbers of faces and files; null when it is gone.
        /// </summary>
        public ObjectList SelectDetails(ObjectList _item)
        {
            // A null item returns null at once, with no query and no log entry.
            if (_item == null) return null;
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_profile", _item.GuidTargetProfile } };
                // Same columns as the list, narrowed to one guid. true makes the remote path call
                // the details operation, and FirstOrDefault gives null when the target no longer
                // exists.
                return SelectObjectList("SELECT " + ListColumns + " FROM target_management_profile P WHERE P.guid_target_profile = @guid_target_profile", values, true).FirstOrDefault();
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetProfile, ex.Message, "Error", "DbTargetManagementProfile.cs", "SelectDetails", mainWindow.selectedObjectSysConnection.Name));
                return null;
            }
        }

        /// <summary>
        /// Guid, name and surname of the targets of set _item.GuidTargetSet, by name.
        /// </summary>
        public List<ObjectList> SelectSimple(ObjectList _item)
        {
            List<ObjectList> list = new List<ObjectList>();
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_set", _item.GuidTargetSet } };
                // Sorted by name, then surname; each local row takes the set guid from _item,
                // because the query does not read it.
                string query = "SELECT guid_target_profile, name, surname FROM target_management_profile WHERE guid_target_set = @guid_target_set ORDER BY name, surname";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new ObjectList() { GuidTargetProfile = reader["guid_target_profile"].ToString(), GuidTargetSet = _item.GuidTargetSet, Name = reader["name"].ToString(), Surname = reader["surname"].ToString() });
                        }
                    }
                }
                else
                {
                    // The query names no set column, so the set is filled in as in the local branch.
                    List<ObjectList> profiles = (mainWindow.webService.TargetManagementProfile_SelectSimple(DbQuery.Text(query, values)) ?? new RaldeDexWS_IIS.ObjectList[0]).Select(FromService).ToList();
                    // The ?? above turns a null reply into an empty list instead of an exception.
                    profiles.ForEach(profile => profile.GuidTargetSet = _item.GuidTargetSet);
                    return profiles;
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetSet, ex.Message, "Error", "DbTargetManagementProfile.cs", "SelectSimple", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Every target of set _search.GuidTargetSet with all its fields.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetProfile> GetRows(DataManagementSearch _search)
        {
            List<RaldeDexWS_IIS.ObjectTargetProfile> list = new List<RaldeDexWS_IIS.ObjectTargetProfile>();
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_set", _search.GuidTargetSet } };
                // Every column, in id order; the local rows copy each field as text, where a NULL
                // column gives "".
                string query = "SELECT * FROM target_management_profile WHERE guid_target_set = @guid_target_set ORDER BY id";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new RaldeDexWS_IIS.ObjectTargetProfile()
                            {
                                GuidTargetProfile = reader["guid_target_profile"].ToString(),
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                FileSecondaryId = reader["file_secondary_id"].ToString(),
                                Name = reader["name"].ToString(),
                                Surname = reader["surname"].ToString(),
                                BirthDate = reader["birth_date"].ToString(),
                                BirthCity = reader["birth_city"].ToString(),
                                BirthCountry = reader["birth_country"].ToString(),
                                Gender = reader["gender"].ToString(),
                                Age = reader["age"].ToString(),
                                Type = reader["type"].ToString(),
                                Priority = reader["priority"].ToString(),
                                Description = reader["description"].ToString(),
                                IsProcessed = reader["is_processed"].ToString(),
                                UserCreatedGuid = reader["user_created_guid"].ToString(),
                                UserCreatedUsername = reader["user_created_username"].ToString(),
                                DateCreated = reader["date_created"].ToString()
                            });
                        }
                    }
                }
                else
                {
                    // The service receives the same query text and returns its ObjectTargetProfile
                    // rows.
                    return mainWindow.webService.TargetManagementProfile_GetRows(DbQuery.Text(query, values)).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_search.GuidTargetSet, ex.Message, "Error", "DbTargetManagementProfile.cs", "GetRows", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// The guid of the target whose secondary id (the key an import names it by) is
        /// _item.FileSecondaryId, within set _item.GuidTargetSet when given; "" when there is none.
        /// </summary>
        public string SelectByFileSecondaryId(ObjectList _item)
        {
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@file_secondary_id", _item.FileSecondaryId } };
                string filter = "";
                // Without a set guid the lookup covers every set, and among several matches the
                // one with the lowest id wins.
                if (!string.IsNullOrEmpty(_item.GuidTargetSet))
                {
                    filter = " AND guid_target_set = @guid_target_set";
                    values["@guid_target_set"] = _item.GuidTargetSet;
                }
                string query = "SELECT guid_target_profile FROM target_management_profile WHERE file_secondary_id = @file_secondary_id" + filter + " ORDER BY id LIMIT 1";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    {
                        // ExecuteScalar gives null when no row matches, and a NULL guid gives
                        // DBNull, whose text is ""; both end as "".
                        return (command.ExecuteScalar() ?? "").ToString();
                    }
                }
                else
                {
                    // A null service reply also becomes "".
                    return mainWindow.webService.TargetManagementProfile_SelectByFileSecondaryId(DbQuery.Text(query, values)) ?? "";
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.FileSecondaryId, ex.Message, "Error", "DbTargetManagementProfile.cs", "SelectByFileSecondaryId", mainWindow.selectedObjectSysConnection.Name));
                // A failure returns "" too, so "" can mean either no such target or a failed
                // lookup.
                return "";
            }
        }

        /// <summary>
        /// Up to 100 files of target set _search.GuidDataSet not yet committed, one row per
        /// secondary id (the post they came from): the targets' guids in GuidTargetProfile and
        /// their names in Name, each list joined by ';'.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetProfile> SelectForCommit(DataManagementSearch _search)
        {
            List<RaldeDexWS_IIS.ObjectTargetProfile> list = new List<RaldeDexWS_IIS.ObjectTargetProfile>();
            try
            {
                bool isLocal = mainWindow.selectedObjectSysConnection.Type == "Local";
                // The aggregate follows the connection: GROUP_CONCAT for the local SQLite
                // database, STRING_AGG in the text sent to the service; both take the value and
                // ';'.
                string aggregate = isLocal ? "GROUP_CONCAT" : "STRING_AGG";
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_set", _search.GuidDataSet } };
                // The INNER JOIN drops files whose target row is gone, a NULL is_processed counts
                // as not processed, and files with a NULL or empty secondary id are left out.
                // Without ORDER BY, which 100 groups come back is left to the database; groups
                // marked "True" through UpdateIsProcessed leave later calls.
                string query = "SELECT I.file_secondary_id, I.guid_target_set, " + aggregate + "(I.guid_target_profile, ';') guid_target_profile, " + aggregate + "(TRIM(COALESCE(P.name, '') || ' ' || COALESCE(P.surname, '')), ';') name FROM target_management_item I INNER JOIN target_management_profile P ON I.guid_target_profile = P.guid_target_profile WHERE I.guid_target_set = @guid_target_set AND COALESCE(I.is_processed, 'False') <> 'True' AND COALESCE(I.file_secondary_id, '') <> '' GROUP BY I.file_secondary_id, I.guid_target_set LIMIT 100";

                if (isLocal)
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Each row is one secondary id. A post holding files of targets A, B and A
                        // again gives "A;B;A", since nothing removes repeats. Names are trimmed,
                        // so a target named "Bo" with no surname gives "Bo", not "Bo ".
                        while (reader.Read())
                        {
                            list.Add(new RaldeDexWS_IIS.ObjectTargetProfile()
                            {
                                FileSecondaryId = reader["file_secondary_id"].ToString(),
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                GuidTargetProfile = reader["guid_target_profile"].ToString(),
                                Name = reader["name"].ToString()
                            });
                        }
                    }
                }
                else
                {
                    return mainWindow.webService.TargetManagementProfile_SelectForCommit(DbQuery.Text(query, values)).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_search.GuidDataSet, ex.Message, "Error", "DbTargetManagementProfile.cs", "SelectForCommit", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// "OK" or the error text.
        /// </summary>
        public string Insert(RaldeDexWS_IIS.ObjectTargetProfile _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Values supplies one parameter per listed column, taken from the object's
                    // fields unchanged.
                    using (SQLiteCommand command = DbQuery.Command("INSERT INTO target_management_profile(guid_target_profile, guid_target_set, file_secondary_id, name, surname, birth_date, birth_city, birth_country, gender, age, type, priority, description, is_processed, user_created_guid, user_created_username, date_created) VALUES (@guid_target_profile, @guid_target_set, @file_secondary_id, @name, @surname, @birth_date, @birth_city, @birth_country, @gender, @age, @type, @priority, @description, @is_processed, @user_created_guid, @user_created_username, @date_created)", Values(_item), mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The service's reply is passed back unchanged.
                    return mainWindow.webService.TargetManagementProfile_Insert(_item);
                }
            }
            catch (Exception ex)
            {
                // Nothing is logged here; the exception's message is returned in place of "OK".
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Writes the target's fields (not its set, owner or creation date); "OK" or the error
        /// text.
        /// </summary>
        public string Update(RaldeDexWS_IIS.ObjectTargetProfile _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Besides the set, owner and creation date, is_processed is also left out of
                    // SET. Values still supplies every parameter, and the row is picked by
                    // guid_target_profile.
                    using (SQLiteCommand command = DbQuery.Command("UPDATE target_management_profile SET file_secondary_id = @file_secondary_id, name = @name, surname = @surname, birth_date = @birth_date, birth_city = @birth_city, birth_country = @birth_country, gender = @gender, age = @age, type = @type, priority = @priority, description = @description WHERE guid_target_profile = @guid_target_profile", Values(_item), mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    return mainWindow.webService.TargetManagementProfile_Update(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            // Reached only after the local write succeeds.
            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);
            return "OK";
        }

        /// <summary>
        /// Deletes the target with its files, face templates, details and alert settings.
        /// </summary>
        public bool Delete(RaldeDexWS_IIS.ObjectTargetProfile _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        // Child rows go first and the target row last, all matched by
                        // guid_target_profile inside one transaction, so files and templates are
                        // removed whatever set they carry. If any command throws, Commit is
                        // skipped and disposing the transaction rolls everything back.
                        foreach (string table in new string[] { "target_management_item_template", "target_management_item", "target_management_profile_details", "target_management_profile_alert", "target_management_profile" })
                        {
                            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE guid_target_profile = @guid_target_profile", mainWindow.dbLocal.sqliteConnection, transaction))
                            {
                                command.Parameters.AddWithValue("@guid_target_profile", _item.GuidTargetProfile);
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                else
                {
                    // Any reply other than "OK" becomes an exception, so it is logged and false is
                    // returned, as in the local branch.
                    string response = mainWindow.webService.TargetManagementProfile_Delete(_item);
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetProfile, ex.Message, "Error", "DbTargetManagementProfile.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            // Runs only after a successful delete, with the target's set guid.
            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);
            return true;
        }

        /// <summary>
        /// Shared by SelectList and SelectDetails. It has no catch, so query and service failures
        /// surface in those callers. Locally, Guid and GuidTargetProfile both hold the target's
        /// guid, and Total is total_faces as a number. _isDetails matters only remotely, where it
        /// picks the one-row details operation.
        /// </summary>
        private List<ObjectList> SelectObjectList(string _query, Dictionary<string, object> _values, bool _isDetails)
        {
            List<ObjectList> list = new List<ObjectList>();
            if (mainWindow.selectedObjectSysConnection.Type == "Local")
            {
                using (SQLiteCommand command = DbQuery.Command(_query, _values, mainWindow.dbLocal.sqliteConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(new ObjectList()
                        {
                            Guid = reader["guid_target_profile"].ToString(),
                            GuidTargetProfile = reader["guid_target_profile"].ToString(),
                            GuidTargetSet = reader["guid_target_set"].ToString(),
                            FileSecondaryId = reader["file_secondary_id"].ToString(),
                            Name = reader["name"].ToString(),
                            Surname = reader["surname"].ToString(),
                            Type = reader["type"].ToString(),
                            Total = Convert.ToInt32(reader["total_faces"]),
                            TotalFaces = reader["total_faces"].ToString(),
                            TotalFiles = reader["total_files"].ToString()
                        });
                    }
                }
            }
            else if (_isDetails)
            {
                RaldeDexWS_IIS.ObjectList item = mainWindow.webService.TargetManagementProfile_SelectDetails(DbQuery.Text(_query, _values));
                if (item != null) list.Add(FromService(item));
            }
            else
            {
                // A null reply from the list operation makes Select throw, which SelectList logs.
                list = mainWindow.webService.TargetManagementProfile_Select(DbQuery.Text(_query, _values)).Select(FromService).ToList();
            }
            return list;
        }

        /// <summary>
        /// Copies the ten list fields one by one from the service type.
        /// </summary>
        private static ObjectList FromService(RaldeDexWS_IIS.ObjectList _item)
        {
            return new ObjectList() { Guid = _item.Guid, GuidTargetProfile = _item.GuidTargetProfile, GuidTargetSet = _item.GuidTargetSet, FileSecondaryId = _item.FileSecondaryId, Name = _item.Name, Surname = _item.Surname, Type = _item.Type, Total = _item.Total, TotalFaces = _item.TotalFaces, TotalFiles = _item.TotalFiles };
        }

        /// <summary>
        /// The parameters shared by Insert and Update, one per column of the INSERT; Update's
        /// statement uses only some of them.
        /// </summary>
        private static Dictionary<string, object> Values(RaldeDexWS_IIS.ObjectTargetProfile _item)
        {
            return new Dictionary<string, object>()
            {
                { "@guid_target_profile", _item.GuidTargetProfile }, { "@guid_target_set", _item.GuidTargetSet }, { "@file_secondary_id", _item.FileSecondaryId },
                { "@name", _item.Name }, { "@surname", _item.Surname }, { "@birth_date", _item.BirthDate }, { "@birth_city", _item.BirthCity },
                { "@birth_country", _item.BirthCountry }, { "@gender", _item.Gender }, { "@age", _item.Age }, { "@type", _item.Type },
                { "@priority", _item.Priority }, { "@description", _item.Description }, { "@is_processed", _item.IsProcessed },
                { "@user_created_guid", _item.UserCreatedGuid }, { "@user_created_username", _item.UserCreatedUsername }, { "@date_created", _item.DateCreated }
            };
        }

        /// <summary>
        /// The target _item.GuidTargetProfile with all its fields, for TMI_Edit; null when it is
        /// gone.
        /// </summary>
        public RaldeDexWS_IIS.ObjectTargetProfile Select(ObjectList _item)
        {
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_profile", _item.GuidTargetProfile } };
                string query = "SELECT * FROM target_management_profile WHERE guid_target_profile = @guid_target_profile";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // When no row matches, control falls through to the final return null, as
                        // it also does after a logged failure.
                        if (reader.Read())
                        {
                            return new RaldeDexWS_IIS.ObjectTargetProfile()
                            {
                                GuidTargetProfile = reader["guid_target_profile"].ToString(),
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                FileSecondaryId = reader["file_secondary_id"].ToString(),
                                Name = reader["name"].ToString(),
                                Surname = reader["surname"].ToString(),
                                BirthDate = reader["birth_date"].ToString(),
                                BirthCity = reader["birth_city"].ToString(),
                                BirthCountry = reader["birth_country"].ToString(),
                                Gender = reader["gender"].ToString(),
                                Age = reader["age"].ToString(),
                                Type = reader["type"].ToString(),
                                Priority = reader["priority"].ToString(),
                                Description = reader["description"].ToString(),
                                IsProcessed = reader["is_processed"].ToString(),
                                UserCreatedGuid = reader["user_created_guid"].ToString(),
                                UserCreatedUsername = reader["user_created_username"].ToString(),
                                DateCreated = reader["date_created"].ToString()
                            };
                        }
                    }
                }
                else
                {
                    // GetRows' operation runs the query it is given, here for one target.
                    return (mainWindow.webService.TargetManagementProfile_GetRows(DbQuery.Text(query, values)) ?? new RaldeDexWS_IIS.ObjectTargetProfile[0]).FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetProfile, ex.Message, "Error", "DbTargetManagementProfile.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return null;
        }
    }
}
