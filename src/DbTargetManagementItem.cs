/*
 * Reads and writes target files, either in the local SQLite database or through the web service,
 * depending on whether the selected connection's Type is "Local". Each method builds one
 * parameterised query. The local branch runs it on the shared connection, while the remote branch
 * hands the query text, or the object itself, to a web service operation. Rows map onto
 * ObjectFrame or the service's ObjectTargetItem through Property, which turns a column name into a
 * property name, and CopyProperties moves values between the local and service frame types.
 * Failures go to the system log instead of being thrown, so callers get an empty result, false or
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;

namespace RaldeDex
{
    /// <summary>
    /// The files (pictures) of the targets. Locally the row holds the metadata, the media and its
    /// thumbnail; a file's face templates are the target_management_item_template rows with its
    /// guid_target_item.
    /// </summary>
    public class DbTargetManagementItem
    {
        /// <summary>
        /// Supplies the selected connection, the local SQLite connection, the web service, the
        /// image converters and the system log to every method.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// The columns, without id, that InsertRow writes in this order. SelectDetails and GetRows
        /// copy each one through Property, so a new column needs a property that Property can find
        /// on ObjectFrame and on the service's ObjectTargetItem.
        /// </summary>
        private static readonly string[] Columns = { "guid_target_item", "guid_target_profile", "guid_target_set", "file_secondary_id", "file_hash", "file_name", "file_extension", "file_type", "file_author", "file_author_username", "file_date_created", "file_date_imported", "file_source_name", "file_source_type", "file_source_domain", "file_source_url", "file_description", "file_url", "file_duration", "file_camera_name", "file_exif", "file_exif_author", "file_exif_camera_brand", "file_exif_camera_model", "file_exif_camera_serial", "file_exif_location_coordinates", "file_location_name", "file_location_country", "file_location_state", "file_location_city", "file_location_address", "file_location_postal_code", "file_location_description", "file_location_coordinates", "is_processed", "is_exif_location_found", "user_created_guid", "user_created_username", "media", "thumbnail" };

        /// <summary>
        /// The columns DM_Details edits.
        /// </summary>
        private static readonly string[] EditColumns = { "file_name", "file_author", "file_author_username", "file_source_name", "file_source_domain", "file_source_url", "file_source_type", "file_url", "file_description", "file_location_name", "file_location_country", "file_location_city", "file_location_state", "file_location_address", "file_location_postal_code", "file_location_description", "file_location_coordinates" };

        public DbTargetManagementItem(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// One page (Limit, Page) of the files of target _search.ListGuidDataSet[0], newest first,
        /// each with its thumbnail.
        /// </summary>
        public ObservableCollection<ObjectFrame> Select(DataManagementSearch _search)
        {
            ObservableCollection<ObjectFrame> list = new ObservableCollection<ObjectFrame>();
            try
            {
                // The target is the first entry of ListGuidDataSet; an empty list throws here, and
                // the catch returns an empty page.
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_profile", _search.ListGuidDataSet[0] } };
                // COALESCE returns the thumbnail as picture and falls back to the full media when
                // a row has no thumbnail.
                string query = "SELECT guid_target_item, guid_target_profile, guid_target_set, file_name, file_extension, file_type, file_date_imported, user_created_guid, user_created_username, COALESCE(thumbnail, media) picture FROM target_management_item WHERE guid_target_profile = @guid_target_profile ORDER BY id DESC";
                // A Limit of "-1" lists every file. Otherwise Page counts from zero, so Limit "50"
                // and Page 2 give OFFSET 100, the files 101 to 150 in newest-first order. A Limit
                // that is not a number throws and yields an empty page.
                if (int.Parse(_search.Limit) != -1)
                {
                    query += " LIMIT @limit OFFSET @offset";
                    values["@limit"] = int.Parse(_search.Limit);
                    values["@offset"] = _search.Page * int.Parse(_search.Limit);
                }

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row fills only the listed fields; because of the as cast, a
                            // NULL picture leaves FrameByteThumbnail null.
                            ObjectFrame frame = new ObjectFrame()
                            {
                                GuidTargetItem = reader["guid_target_item"].ToString(),
                                GuidTargetProfile = reader["guid_target_profile"].ToString(),
                                GuidTargetSet = reader["guid_target_set"].ToString(),
                                FileName = reader["file_name"].ToString(),
                                FileExtension = reader["file_extension"].ToString(),
                                FileType = reader["file_type"].ToString(),
                                FileDateImported = reader["file_date_imported"].ToString(),
                                FileDateImportedLabel = DbLocal.DateLabel(reader["file_date_imported"].ToString()),
                                UserCreatedGuid = reader["user_created_guid"].ToString(),
                                UserCreatedUsername = reader["user_created_username"].ToString(),
                                FrameByteThumbnail = reader["picture"] as byte[]
                            };
                            // Name and extension are joined exactly as stored, with nothing in
                            // between: "beach" and ".jpg" give "beach.jpg", but "beach" and "jpg"
                            // would give "beachjpg".
                            frame.FileNameFull = frame.FileName + frame.FileExtension;
                            frame.FrameBitmapSource = mainWindow.CONVERT.ByteToBitmapSource(frame.FrameByteThumbnail);
                            list.Add(frame);
                        }
                    }
                }
                else
                {
                    // The service receives the finished query text and returns its own frames,
                    // which FromService copies into local frames by matching property name and
                    // type.
                    foreach (RaldeDexWS_IIS.ObjectFrame item in mainWindow.webService.TargetManagementItem_Select(DbQuery.Text(query, values)))
                    {
                        ObjectFrame frame = FromService(item);
                        // As with the local COALESCE, the bitmap comes from the thumbnail, or from
                        // the media when the thumbnail is null.
                        frame.FrameBitmapSource = mainWindow.CONVERT.ByteToBitmapSource(item.FrameByteThumbnail ?? item.FrameByteMedia);
                        list.Add(frame);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is logged without a guid, and any rows added before the failure stay
                // in the returned list.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbTargetManagementItem.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// The whole file _item.GuidTargetItem with its picture; a frame without GuidTargetItem
        /// tells that it could not be read.
        /// </summary>
        public ObjectFrame SelectDetails(ObjectFrame _item)
        {
            // The local branch fills this frame column by column; the remote branch replaces it
            // with the frame copied from the service.
            ObjectFrame frame = new ObjectFrame();
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>() { { "@guid_target_item", _item.GuidTargetItem } };
                string query = "SELECT * FROM target_management_item WHERE guid_target_item = @guid_target_item";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // A missing row is turned into an exception, so it takes the same path as
                        // every other failure: logged, with an empty frame returned.
                        if (!reader.Read()) throw new InvalidOperationException("Target file not found.");
                        // Byte[] properties (media and thumbnail) take the raw bytes, or null for
                        // a NULL column through the as cast. Every other property is given the
                        // value's text, where a NULL column gives "", so those properties have to
                        // be strings.
                        foreach (string column in Columns)
                        {
                            PropertyInfo property = Property(typeof(ObjectFrame), column);
                            property.SetValue(frame, property.PropertyType == typeof(byte[]) ? (object)(reader[column] as byte[]) : reader[column].ToString());
                        }
                    }
                }
                else
                {
                    frame = FromService(mainWindow.webService.TargetManagementItem_SelectDetails(DbQuery.Text(query, values)));
                }
                // These derived fields are set after either branch, so frames from the service get
                // them as well.
                frame.FileNameFull = frame.FileName + frame.FileExtension;
                frame.FileDateCreatedLabel = DbLocal.DateLabel(frame.FileDateCreated);
                frame.FileDateImportedLabel = DbLocal.DateLabel(frame.FileDateImported);
                // A video's media is no picture; it shows its thumbnail.
                frame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(frame.FileType == "2" ? frame.FrameByteThumbnail : frame.FrameByteMedia);
                frame.FrameBitmapSource = mainWindow.CONVERT.DrawingImageToBitmapSource(frame.FrameDrawingImage);
            }
            catch (Exception ex)
            {
                // Logged under the requested guid; the fresh frame returned carries no
                // GuidTargetItem.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetItem, ex.Message, "Error", "DbTargetManagementItem.cs", "SelectDetails", mainWindow.selectedObjectSysConnection.Name));
                return new ObjectFrame();
            }
            return frame;
        }

        /// <summary>
        /// Every file, with media, of the set, else of the target, else the one file.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetItem> GetRows(RaldeDexWS_IIS.ObjectTargetSet _set, RaldeDexWS_IIS.ObjectTargetProfile _profile, RaldeDexWS_IIS.ObjectTargetItem _item)
        {
            List<RaldeDexWS_IIS.ObjectTargetItem> list = new List<RaldeDexWS_IIS.ObjectTargetItem>();
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                // Only the first non-null of set, target and file narrows the query, in that
                // order. With all three null, every file in the table is read.
                string query = "SELECT * FROM target_management_item";
                if (_set != null)
                {
                    query += " WHERE guid_target_set = @guid";
                    values["@guid"] = _set.GuidTargetSet;
                }
                else if (_profile != null)
                {
                    query += " WHERE guid_target_profile = @guid";
                    values["@guid"] = _profile.GuidTargetProfile;
                }
                else if (_item != null)
                {
                    query += " WHERE guid_target_item = @guid";
                    values["@guid"] = _item.GuidTargetItem;
                }

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Locally the rows come in id order, and each becomes an ObjectTargetItem
                    // holding every Columns field, media and thumbnail included, so the result can
                    // be passed straight to InsertRow.
                    using (SQLiteCommand command = DbQuery.Command(query + " ORDER BY id", values, mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            RaldeDexWS_IIS.ObjectTargetItem item = new RaldeDexWS_IIS.ObjectTargetItem();
                            foreach (string column in Columns)
                            {
                                PropertyInfo property = Property(typeof(RaldeDexWS_IIS.ObjectTargetItem), column);
                                property.SetValue(item, property.PropertyType == typeof(byte[]) ? (object)(reader[column] as byte[]) : reader[column].ToString());
                            }
                            list.Add(item);
                        }
                    }
                }
                else
                {
                    // The service already returns ObjectTargetItem rows; a null reply makes ToList
                    // throw, which is logged and leaves the empty list.
                    return mainWindow.webService.TargetManagementItem_GetRows(DbQuery.Text(query, values)).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbTargetManagementItem.cs", "GetRows", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Stores a file read by GetRows (a copy between connections).
        /// </summary>
        public void InsertRow(RaldeDexWS_IIS.ObjectTargetItem _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The parameters come from the same Columns array as the column list, so
                    // "file_name" becomes "@file_name" filled from FileName, and the two lists
                    // stay in step.
                    Dictionary<string, object> values = Columns.ToDictionary(column => "@" + column, column => Property(typeof(RaldeDexWS_IIS.ObjectTargetItem), column).GetValue(_item));
                    using (SQLiteCommand command = DbQuery.Command("INSERT INTO target_management_item(" + string.Join(", ", Columns) + ") VALUES (@" + string.Join(", @", Columns) + ")", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The remote branch sends the object itself; any reply other than "OK" throws
                    // in CheckResponse and is logged below.
                    CheckResponse(mainWindow.webService.TargetManagementItem_InsertRow(_item));
                }
            }
            catch (Exception ex)
            {
                // A failure only reaches the log; the method returns nothing, so the caller cannot
                // tell whether the row was stored.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetItem, ex.Message, "Error", "DbTargetManagementItem.cs", "InsertRow", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Writes the fields DM_Details edits.
        /// </summary>
        public bool Update(ObjectFrame _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The values are read from the ObjectFrame properties named by EditColumns,
                    // and the guid is added for the WHERE clause. A guid with no matching row
                    // updates nothing and still returns true.
                    Dictionary<string, object> values = EditColumns.ToDictionary(column => "@" + column, column => Property(typeof(ObjectFrame), column).GetValue(_item));
                    values["@guid_target_item"] = _item.GuidTargetItem;
                    using (SQLiteCommand command = DbQuery.Command("UPDATE target_management_item SET " + string.Join(", ", EditColumns.Select(column => column + " = @" + column)) + " WHERE guid_target_item = @guid_target_item", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // ToService copies the frame into the service's type by matching property
                    // names and types.
                    CheckResponse(mainWindow.webService.TargetManagementItem_Update(ToService(_item)));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetItem, ex.Message, "Error", "DbTargetManagementItem.cs", "Update", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the file with its face templates.
        /// </summary>
        public bool Delete(ObjectFrame _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Templates are deleted before the file row, both inside one transaction. If
                    // either command throws, Commit is skipped and disposing the transaction rolls
                    // both back.
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        foreach (string table in new string[] { "target_management_item_template", "target_management_item" })
                        {
                            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE guid_target_item = @guid_target_item", mainWindow.dbLocal.sqliteConnection, transaction))
                            {
                                command.Parameters.AddWithValue("@guid_target_item", _item.GuidTargetItem);
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.TargetManagementItem_Delete(ToService(_item)));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetItem, ex.Message, "Error", "DbTargetManagementItem.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            // Reached only after a successful delete, using the file's set guid; a failure has
            // already returned false.
            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);
            return true;
        }

        /// <summary>
        /// Merges target _item.GuidParent into target _item.GuidTargetProfile within set
        /// _item.GuidTargetSet: its files, face templates and details move over, and the merged
        /// target with its alert settings is deleted.
        /// </summary>
        public void UpdateProfileGuid(ObjectFrame _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // @to is the surviving target and @from the merged one; the set guid restricts
                    // only the file, template and target statements.
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@to", _item.GuidTargetProfile }, { "@from", _item.GuidParent }, { "@guid_target_set", _item.GuidTargetSet } };
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        // Files and templates move first, then details, and the alert settings and
                        // the merged target are deleted last. Details move and alerts are deleted
                        // without any set condition.
                        foreach (string query in new string[] {
                            "UPDATE target_management_item SET guid_target_profile = @to WHERE guid_target_profile = @from AND guid_target_set = @guid_target_set",
                            "UPDATE target_management_item_template SET guid_target_profile = @to WHERE guid_target_profile = @from AND guid_target_set = @guid_target_set",
                            "UPDATE target_management_profile_details SET guid_target_profile = @to WHERE guid_target_profile = @from",
                            "DELETE FROM target_management_profile_alert WHERE guid_target_profile = @from",
                            "DELETE FROM target_management_profile WHERE guid_target_profile = @from AND guid_target_set = @guid_target_set" })
                        {
                            using (SQLiteCommand command = DbQuery.Command(query, values, mainWindow.dbLocal.sqliteConnection))
                            {
                                // The transaction is attached after DbQuery.Command returns, so
                                // every statement runs inside it and the five steps commit
                                // together or not at all.
                                command.Transaction = transaction;
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.TargetManagementItem_UpdateProfileGuid(ToService(_item)));
                }
                // Runs after either branch succeeds; a failure jumps to the catch and skips it.
                mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);
            }
            catch (Exception ex)
            {
                // Logged under the merged target's guid; the caller is given no sign of the
                // failure.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidParent, ex.Message, "Error", "DbTargetManagementItem.cs", "UpdateProfileGuid", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Marks the set's files of secondary id _item.FileSecondaryId (one row of
        /// DbTargetManagementProfile.SelectForCommit) with _item.IsProcessed.
        /// </summary>
        public void UpdateIsProcessed(RaldeDexWS_IIS.ObjectTargetProfile _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IsProcessed is stored as given. SelectForCommit skips files whose
                    // is_processed is 'True', so writing "True" removes this secondary id from its
                    // next batch.
                    Dictionary<string, object> values = new Dictionary<string, object>() { { "@is_processed", _item.IsProcessed }, { "@file_secondary_id", _item.FileSecondaryId }, { "@guid_target_set", _item.GuidTargetSet } };
                    // Every file of the set that shares the secondary id is marked, whichever
                    // target it belongs to.
                    using (SQLiteCommand command = DbQuery.Command("UPDATE target_management_item SET is_processed = @is_processed WHERE file_secondary_id = @file_secondary_id AND guid_target_set = @guid_target_set", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.TargetManagementItem_UpdateIsProcessed(_item));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.FileSecondaryId, ex.Message, "Error", "DbTargetManagementItem.cs", "UpdateIsProcessed", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// The property of _type that holds a column, e.g. "file_exif_camera_brand" is
        /// FileExifCameraBrand; the media and thumbnail are FrameByteMedia and
        /// FrameByteThumbnail, and the service's target file spells is_exif_location_found as it is.
        /// </summary>
        private static PropertyInfo Property(Type _type, string _column)
        {
            // Upper-cases the first letter of each underscore-separated word, so
            // "user_created_guid" gives UserCreatedGuid and "is_processed" gives IsProcessed;
            // media and thumbnail are mapped by hand.
            string name = _column == "media" ? "FrameByteMedia" : _column == "thumbnail" ? "FrameByteThumbnail" : string.Concat(_column.Split('_').Select(word => char.ToUpper(word[0]) + word.Substring(1)));
            // GetProperty returns null when _type has no public property of that name.
            PropertyInfo property = _type.GetProperty(name);
            // Only is_exif_location_found gets a second try under its literal spelling. For any
            // other column a null goes back to the caller, whose SetValue or GetValue then throws
            // into its catch.
            return property != null || _column != "is_exif_location_found" ? property : _type.GetProperty("Is_exif_location_found");
        }

        /// <summary>
        /// Any reply other than exactly "OK", null included, becomes the exception's message, so
        /// the calling method's catch logs it.
        /// </summary>
        private static void CheckResponse(string _response)
        {
            if (_response != "OK")
            {
                throw new InvalidOperationException(_response);
            }
        }

        /// <summary>
        /// Makes a new service frame filled by CopyProperties; properties without a same-named,
        /// same-typed counterpart keep their defaults.
        /// </summary>
        private static RaldeDexWS_IIS.ObjectFrame ToService(ObjectFrame _item)
        {
            RaldeDexWS_IIS.ObjectFrame frame = new RaldeDexWS_IIS.ObjectFrame();
            CopyProperties(_item, frame);
            return frame;
        }

        /// <summary>
        /// The reverse of ToService, with the same matching rule.
        /// </summary>
        private static ObjectFrame FromService(RaldeDexWS_IIS.ObjectFrame _item)
        {
            ObjectFrame frame = new ObjectFrame();
            CopyProperties(_item, frame);
            return frame;
        }

        /// <summary>
        /// Copies each property the two objects share by name and type.
        /// </summary>
        private static void CopyProperties(object _from, object _to)
        {
            // Only writable properties that are not indexers are walked, since SetValue without
            // index arguments cannot set an indexer.
            foreach (PropertyInfo target in _to.GetType().GetProperties().Where(property => property.CanWrite && property.GetIndexParameters().Length == 0))
            {
                PropertyInfo source = _from.GetType().GetProperty(target.Name);
                // A value is copied only when the source has a readable property of that name with
                // the identical type; a string on one side and a byte[] on the other is skipped,
                // not converted.
                if (source != null && source.CanRead && source.PropertyType == target.PropertyType) target.SetValue(_to, source.GetValue(_from));
            }
        }
    }
}
