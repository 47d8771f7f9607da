/*
 * Adds, edits, deletes and lists the free-form details of a target profile. Each call goes to the
 * local SQLite database when the selected connection's Type is exactly "Local", and to the web
 * service otherwise. Writes address one detail by guid_target_detail, while Select lists all
 * details by guid_target_profile. Every method catches its own exceptions and writes them to the
 * local system log. The three writers return nothing, so a caller learns of a failure only from
 * that log. Service replies to writes pass through CheckResponse, so a reply other than "OK" is
 * logged like a database error.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RaldeDex
{
    /// <summary>
    /// Free details of a target (type, value, description), e.g. "Phone", "+385 1 234 567".
    /// </summary>
    public class DbTargetManagementProfileDetails
    {
        /// <summary>
        /// The main window whose connection, SQLite connection, web service client and system log
        /// each method reads at call time.
        /// </summary>
        MainWindow mainWindow;

        public DbTargetManagementProfileDetails(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Creates one detail row from all nine fields as given in _item, including creator and
        /// creation date; nothing is filled in here.
        /// </summary>
        public void Insert(RaldeDexWS_IIS.ObjectTargetProfileDetail _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>()
                    {
                        { "@guid_target_detail", _item.GuidTargetDetail }, { "@guid_target_profile", _item.GuidTargetProfile }, { "@guid_target_set", _item.GuidTargetSet },
                        { "@detail_type", _item.DetailType }, { "@detail_value", _item.DetailValue }, { "@detail_description", _item.DetailDescription },
                        { "@user_created_guid", _item.UserCreatedGuid }, { "@user_created_username", _item.UserCreatedUsername }, { "@date_created", _item.DateCreated }
                    };
                    // A plain INSERT, unlike the alert settings' INSERT OR REPLACE, so a row that
                    // breaks a unique constraint makes SQLite throw, and the error is only logged.
                    using (SQLiteCommand command = DbQuery.Command("INSERT INTO target_management_profile_details(guid_target_detail, guid_target_profile, guid_target_set, detail_type, detail_value, detail_description, user_created_guid, user_created_username, date_created) VALUES (@guid_target_detail, @guid_target_profile, @guid_target_set, @detail_type, @detail_value, @detail_description, @user_created_guid, @user_created_username, @date_created)", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.TargetManagementProfileDetails_Insert(_item));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged against the detail guid, not the profile guid used by Select.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetDetail, ex.Message, "Error", "DbTargetManagementProfileDetails.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Writes type, value and description of detail _item.GuidTargetDetail.
        /// </summary>
        public void Update(RaldeDexWS_IIS.ObjectTargetProfileDetail _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>()
                    {
                        { "@detail_type", _item.DetailType }, { "@detail_value", _item.DetailValue }, { "@detail_description", _item.DetailDescription }, { "@guid_target_detail", _item.GuidTargetDetail }
                    };
                    // Creator, creation date, profile and set stay unchanged; a guid with no row
                    // updates zero rows and nothing is reported.
                    using (SQLiteCommand command = DbQuery.Command("UPDATE target_management_profile_details SET detail_type = @detail_type, detail_value = @detail_value, detail_description = @detail_description WHERE guid_target_detail = @guid_target_detail", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.TargetManagementProfileDetails_Update(_item));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetDetail, ex.Message, "Error", "DbTargetManagementProfileDetails.cs", "Update", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Removes the detail whose guid_target_detail matches; a guid with no row deletes nothing
        /// and raises no error.
        /// </summary>
        public void Delete(RaldeDexWS_IIS.ObjectTargetProfileDetail _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_detail", _item.GuidTargetDetail } };
                    using (SQLiteCommand command = DbQuery.Command("DELETE FROM target_management_profile_details WHERE guid_target_detail = @guid_target_detail", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.TargetManagementProfileDetails_Delete(_item));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetDetail, ex.Message, "Error", "DbTargetManagementProfileDetails.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Throws for any reply that is not exactly "OK", case-sensitive. A null reply also throws,
        /// with the exception's default message. The calling method's own catch logs it.
        /// </summary>
        private static void CheckResponse(string _response)
        {
            if (_response != "OK")
            {
                throw new InvalidOperationException(_response);
            }
        }

        /// <summary>
        /// The details of target _item.GuidTargetProfile, oldest first, for TMI_Edit.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetProfileDetail> Select(ObjectList _item)
        {
            List<RaldeDexWS_IIS.ObjectTargetProfileDetail> list = new List<RaldeDexWS_IIS.ObjectTargetProfileDetail>();
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_profile", _item.GuidTargetProfile } };
                // Built once, so the local reader and the web service get the same filter and
                // order.
                string query = "SELECT * FROM target_management_profile_details WHERE guid_target_profile = @guid_target_profile ORDER BY id";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Each row becomes a new detail object, and NULL columns come back as
                        // empty strings through DBNull's ToString.
                        while (reader.Read())
                        {
                            list.Add(new RaldeDexWS_IIS.ObjectTargetProfileDetail()
                            {
                                GuidTargetDetail = reader["guid_target_detail"].ToString(),
                                GuidTargetProfile = reader["guid_target_profile"].ToString(),
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                DetailType = reader["detail_type"].ToString(),
                                DetailValue = reader["detail_value"].ToString(),
                                DetailDescription = reader["detail_description"].ToString(),
                                UserCreatedGuid = reader["user_created_guid"].ToString(),
                                UserCreatedUsername = reader["user_created_username"].ToString(),
                                DateCreated = reader["date_created"].ToString()
                            });
                        }
                    }
                }
                else
                {
                    // The service receives DbQuery.Text's rendering of the same query and values.
                    // A null array reply adds nothing, so the caller gets an empty list instead of
                    // null.
                    list.AddRange(mainWindow.webService.TargetManagementProfileDetails_Select(DbQuery.Text(query, values)) ?? new RaldeDexWS_IIS.ObjectTargetProfileDetail[0]);
                }
            }
            catch (Exception ex)
            {
                // Rows added before an exception stay in the list, so a failure mid-read returns a
                // partial list with no sign that it is incomplete.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetProfile, ex.Message, "Error", "DbTargetManagementProfileDetails.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            // Never null: with no matches or after an error, the caller receives at least an empty
            // list.
            return list;
        }
    }
}
