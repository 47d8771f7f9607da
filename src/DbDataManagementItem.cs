/*
 * Keeps the items of the media sets and the job queues over them. Each public method checks the
 * connection type. Locally it runs SQL on data_management_item and its dependent tables and keeps
 * the media as files on disk. Otherwise it converts frames with ToService and FromService, calls
 * the web service, and lets CheckResponse turn any text but "OK" into an exception. Searches page
 * through SelectPage, whose WHERE clause Where and In build; Read turns each row into a frame, and
 * Values maps a frame back to columns. Errors are logged and give an empty result, an empty frame
 * or false.
 */
using Npgsql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RaldeDex
{
    /// <summary>
    /// The files of the media sets (images "1", videos "2", streams "3"). Locally the row holds
    /// the metadata and the thumbnail, and the media is the file
    /// LocalDatabase/Media/&lt;GuidParent&gt;/&lt;Guid&gt;&lt;FileExtension&gt;.
    /// </summary>
    public class DbDataManagementItem
    {
        MainWindow mainWindow;

        /// <summary>
        /// The columns a search may order by; any other OrderBy keeps the order of import.
        /// </summary>
        private static readonly string[] OrderColumns = { "file_date_created", "file_date_imported", "file_name" };

        public DbDataManagementItem(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// One page of the search's files (sets, file type, order, Limit and Page), with their
        /// thumbnails.
        /// </summary>
        public ObservableCollection<ObjectFrame> Select(DataManagementSearch _search)
        {
            ObservableCollection<ObjectFrame> list = new ObservableCollection<ObjectFrame>();
            try
            {
                // int.Parse throws on a Limit that is not a number; the error is logged and an
                // empty collection is returned.
                foreach (ObjectFrame item in SelectPage(_search, int.Parse(_search.Limit))) list.Add(item);
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagementItem.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        public int SelectCount(DataManagementSearch _search)
        {
            try
            {
                // The count uses the same Where as SelectPage, so it matches the rows the pages
                // return for the same search.
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("", mainWindow.dbLocal.sqliteConnection))
                    {
                        // Where adds its parameters to the command it is given, so it must be
                        // built on the command that runs it.
                        command.CommandText = "SELECT COUNT(*) FROM data_management_item" + Where(command, _search);
                        return Convert.ToInt32(command.ExecuteScalar());
                    }
                }
                else
                {
                    // The service receives the set guids joined by ";" and the file type.
                    return mainWindow.webService.DataManagementItem_SelectCount(Join(_search.ListGuidDataSet), _search.SearchType);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagementItem.cs", "SelectCount", mainWindow.selectedObjectSysConnection.Name));
                // A failure gives 0, the same result as an empty search.
                return 0;
            }
        }

        /// <summary>
        /// The whole file _item.Guid: metadata, media path, settings and picture (an image's
        /// media, else the thumbnail). A frame without Guid tells that it could not be read.
        /// </summary>
        public ObjectFrame SelectDetails(ObjectFrame _item)
        {
            try
            {
                ObjectFrame frame = null;
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM data_management_item WHERE guid_data_item = @guid_data_item", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_data_item", DbType.String).Value = _item.Guid;
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // A missing row throws, so the catch returns a frame with no Guid
                            // instead of null.
                            if (!reader.Read()) throw new InvalidOperationException("File " + _item.Guid + " does not exist.");
                            frame = Read(reader);
                        }
                    }
                    // Only images read their media file locally; a missing file throws here and
                    // also ends in the empty frame.
                    if (frame.FileType == "1") frame.FrameByteMedia = File.ReadAllBytes(frame.FilePathMedia);
                }
                else
                {
                    frame = FromService(mainWindow.webService.DataManagementItem_SelectDetails(ToService(_item)));
                }

                // The item's saved settings are loaded on both paths, keyed by item guid and set
                // guid.
                frame.ObjectDataItemConfig = mainWindow.dbLocal.dbDataManagementItemConfig.Select(new RaldeDexWS_IIS.ObjectDataItem() { GuidDataItem = frame.Guid, GuidDataSet = frame.GuidParent });
                // An image with media gets three decoded forms of it; anything else, including an
                // image the service sent without media, shows its thumbnail.
                if (frame.FileType == "1" && frame.FrameByteMedia != null)
                {
                    frame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(frame.FrameByteMedia);
                    frame.FrameMatImage = mainWindow.CONVERT.ByteToMat(frame.FrameByteMedia);
                    frame.FrameBitmapSource = mainWindow.CONVERT.ByteToBitmapSource(frame.FrameByteMedia);
                }
                else
                {
                    frame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(frame.FrameByteThumbnail);
                }
                return frame;
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.Guid, ex.Message, "Error", "DbDataManagementItem.cs", "SelectDetails", mainWindow.selectedObjectSysConnection.Name));
                // Callers test Guid to detect the failure, since an ObjectFrame is returned in
                // every case.
                return new ObjectFrame();
            }
        }

        /// <summary>
        /// As Select, for analysis: images also carry their media, settings and the faces stored
        /// for them at enrolment (templates with their positions). Limit "-1" (all) is read 50
        /// files a page, since each image brings its media along.
        /// </summary>
        public List<ObjectFrame> SelectForAnalysis(DataManagementSearch _search)
        {
            List<ObjectFrame> list = new List<ObjectFrame>();
            try
            {
                // Page still sets the offset, so with Limit "-1" page 0 reads files 1 to 50 and
                // page 1 reads files 51 to 100; the caller stops on an empty page.
                list = SelectPage(_search, _search.Limit == "-1" ? 50 : int.Parse(_search.Limit));
                // Only images get media, settings and faces; videos and streams come back as
                // SelectPage gives them.
                foreach (ObjectFrame frame in list.Where(frame => frame.FileType == "1"))
                {
                    frame.FrameByteMedia = Media(frame);
                    frame.ObjectDataItemConfig = mainWindow.dbLocal.dbDataManagementItemConfig.Select(new RaldeDexWS_IIS.ObjectDataItem() { GuidDataItem = frame.Guid, GuidDataSet = frame.GuidParent });
                    // Faces are read per image, so each page costs one media read and two more
                    // queries for every image on it.
                    frame.ListFaces = mainWindow.dbLocal.dbDataManagementItemTemplate.SelectForAnalysis(frame.Guid);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagementItem.cs", "SelectForAnalysis", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// One page of the search's files (sets or single items) with media and thumbnail, for
        /// copying them to another set.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectDataItem> GetRows(DataManagementSearch _search)
        {
            List<RaldeDexWS_IIS.ObjectDataItem> list = new List<RaldeDexWS_IIS.ObjectDataItem>();
            try
            {
                // Remotely the service does the whole job, paging included, with both guid lists
                // joined by ";".
                if (mainWindow.selectedObjectSysConnection.Type != "Local")
                {
                    return mainWindow.webService.DataManagementItem_GetRows(Join(_search.ListGuidDataSet), Join(_search.ListGuidDataItem), _search.Limit, _search.Page).ToList();
                }
                foreach (ObjectFrame frame in SelectPage(_search, int.Parse(_search.Limit)))
                {
                    RaldeDexWS_IIS.ObjectDataItem item = new RaldeDexWS_IIS.ObjectDataItem();
                    // Properties with the same name and type are copied first, then the two whose
                    // names differ between the classes.
                    CopyProperties(frame, item);
                    item.GuidDataItem = frame.Guid;
                    item.GuidDataSet = frame.GuidParent;
                    // Streams have no media file. For other types, Media gives null when the file
                    // is missing, and the item is still listed.
                    item.FrameByteMedia = frame.FileType == "3" ? null : Media(frame);
                    list.Add(item);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagementItem.cs", "GetRows", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Stores the file _item.Guid in the set _item.GuidParent: FrameByteMedia becomes its
        /// media file and FrameByteThumbnail (or FrameDrawingImageThumbnail) its thumbnail.
        /// </summary>
        public void Insert(ObjectFrame _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The column names come from the fixed keys of Values, so only the values
                    // travel as parameters.
                    Dictionary<string, object> values = Values(_item);
                    using (SQLiteCommand command = new SQLiteCommand("INSERT INTO data_management_item(" + string.Join(", ", values.Keys) + ") VALUES (" + string.Join(", ", values.Keys.Select(column => "@" + column)) + ")", mainWindow.dbLocal.sqliteConnection))
                    {
                        foreach (KeyValuePair<string, object> value in values) command.Parameters.AddWithValue("@" + value.Key, value.Value);
                        command.ExecuteNonQuery();
                    }
                    // The row is written before the file, and a frame without media, such as a
                    // stream, stores only the row.
                    if (_item.FrameByteMedia != null)
                    {
                        // CreateDirectory does nothing when the set's folder already exists, so
                        // only the set's first file creates it.
                        Directory.CreateDirectory("LocalDatabase/Media/" + _item.GuidParent);
                        // The file takes the path MediaPath gives, which Read and Delete use
                        // later. If writing fails after the insert, the row stays and the error is
                        // logged.
                        File.WriteAllBytes(MediaPath(_item), _item.FrameByteMedia);
                    }
                }
                else
                {
                    CheckResponse(mainWindow.webService.DataManagementItem_Insert(ToService(_item)));
                }
            }
            catch (Exception ex)
            {
                // Insert logs under FileName and returns nothing, so the caller cannot see a
                // failure.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.FileName, ex.Message, "Error", "DbDataManagementItem.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Writes the fields DM_Details edits: name, author, source, URL, description and location.
        /// </summary>
        public bool Update(ObjectFrame _item)
        {
            // Locally, the column list decides what changes and the rest of the frame is ignored;
            // the service gets the whole frame.
            return Update(_item, "Update", frame => mainWindow.webService.DataManagementItem_Update(frame), "file_name", "file_author", "file_author_username", "file_source_name", "file_source_type", "file_source_domain", "file_source_url", "file_url", "file_description", "file_location_name", "file_location_country", "file_location_state", "file_location_city", "file_location_address", "file_location_postal_code", "file_location_description", "file_location_coordinates", "is_location_defined");
        }

        public bool UpdateThumbnail(ObjectFrame _item)
        {
            // Values takes the thumbnail from FrameByteThumbnail, or converts
            // FrameDrawingImageThumbnail when those bytes are null.
            return Update(_item, "UpdateThumbnail", frame => mainWindow.webService.DataManagementItem_UpdateThumbnail(frame), "thumbnail");
        }

        /// <summary>
        /// Replaces the media with FrameDrawingImage (e.g. after a rotation), as JPEG.
        /// </summary>
        public bool UpdateMedia(ObjectFrame _item)
        {
            try
            {
                // The conversion runs before the branch, so both paths store the new bytes and the
                // frame keeps them in FrameByteMedia.
                _item.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(_item.FrameDrawingImage);
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Only the file is overwritten, at the same path and extension; the row and
                    // its thumbnail stay as they were.
                    File.WriteAllBytes(MediaPath(_item), _item.FrameByteMedia);
                }
                else
                {
                    CheckResponse(mainWindow.webService.DataManagementItem_UpdateMedia(ToService(_item)));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.Guid, ex.Message, "Error", "DbDataManagementItem.cs", "UpdateMedia", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the file with its media, face templates, settings and surveillance journal.
        /// </summary>
        public bool Delete(ObjectFrame _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteTransaction transaction = mainWindow.dbLocal.sqliteConnection.BeginTransaction())
                    {
                        // The dependent tables go first and the item row last, all in one
                        // transaction, so a failing delete removes no row.
                        foreach (string table in new string[] { "data_management_item_template", "data_management_item_config", "surveillance_intelligence", "data_management_item" })
                        {
                            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM " + table + " WHERE guid_data_item = @guid_data_item", mainWindow.dbLocal.sqliteConnection, transaction))
                            {
                                command.Parameters.Add("@guid_data_item", DbType.String).Value = _item.Guid;
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                    // The media file is removed only after the commit, and a missing file is
                    // skipped rather than treated as an error.
                    if (File.Exists(MediaPath(_item))) File.Delete(MediaPath(_item));
                }
                else
                {
                    CheckResponse(mainWindow.webService.DataManagementItem_Delete(ToService(_item)));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.Guid, ex.Message, "Error", "DbDataManagementItem.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            return true;
        }

        // The job runner's methods. A file counts as processed once a revalidation or reset job
        // has handled it (is_processed "True"); both jobs read the unprocessed files of the media
        // set that the search names in GuidTargetSet.

        /// <summary>
        /// Up to Limit files of SearchType not yet processed, with media and settings, oldest first.
        /// </summary>
        public List<ObjectFrame> SelectForRevalidation(DataManagementSearch _search)
        {
            // The whole search is passed on, so SearchType limits the file type, unlike in
            // SelectForReset.
            return SelectUnprocessed(_search, "SelectForRevalidation", true);
        }

        /// <summary>
        /// Up to Limit files not yet processed, oldest first.
        /// </summary>
        public List<ObjectFrame> SelectForReset(DataManagementSearch _search)
        {
            // A fresh search carries only the set and Limit, so SearchType is ignored and files of
            // every type are returned.
            return SelectUnprocessed(new DataManagementSearch() { GuidTargetSet = _search.GuidTargetSet, Limit = _search.Limit }, "SelectForReset", false);
        }

        /// <summary>
        /// Up to Limit face templates of the media set GuidDataSet not yet processed: the face
        /// image in FrameByteMedia, its template in FrameTemplate.
        /// </summary>
        public List<ObjectFrame> SelectForAutoEnrollment(DataManagementSearch _search)
        {
            List<ObjectFrame> list = new List<ObjectFrame>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IFNULL treats a NULL is_processed as not processed, ORDER BY id puts the
                    // oldest first, and a Limit of "-1" means no limit in SQLite.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM data_management_item_template WHERE guid_data_set = @guid_data_set AND IFNULL(is_processed, 'False') <> 'True' ORDER BY id LIMIT @limit", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_data_set", DbType.String).Value = _search.GuidDataSet;
                        command.Parameters.Add("@limit", DbType.Int32).Value = int.Parse(_search.Limit);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                list.Add(new ObjectFrame()
                                {
                                    Guid = reader["guid_data_item"].ToString(),
                                    GuidDataTemplate = reader["guid_data_template"].ToString(),
                                    GuidParent = reader["guid_data_set"].ToString(),
                                    FrameByteMedia = reader["image"] as byte[],
                                    FrameTemplate = reader["template"] as byte[],
                                    FrameTimestamp = reader["name"].ToString(),
                                    Age = reader["age"].ToString(),
                                    Gender = reader["gender"].ToString(),
                                    UserCreatedGuid = reader["user_created_guid"].ToString(),
                                    UserCreatedUsername = reader["user_created_username"].ToString()
                                });
                            }
                        }
                    }
                }
                else
                {
                    // Remote rows come through FromService, so they also get a thumbnail bitmap
                    // and date labels.
                    list = mainWindow.webService.DataManagementItem_SelectForAutoEnrollment(_search.GuidDataSet, _search.Limit).Select(FromService).ToList();
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_search.GuidDataSet, ex.Message, "Error", "DbDataManagementItem.cs", "SelectForAutoEnrollment", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Stores IsFaceDetected and marks the file processed.
        /// </summary>
        public void UpdateFaceDetected(ObjectFrame _item)
        {
            // IsProcessed is set before the write because the column-list Update reads every value
            // from the frame through Values.
            _item.IsProcessed = "True";
            Update(_item, "UpdateFaceDetected", frame => mainWindow.webService.DataManagementItem_UpdateFaceDetected(frame), "is_face_detected", "is_processed");
        }

        public void UpdateIsProcessed(ObjectFrame _item)
        {
            // Writes whatever IsProcessed the frame holds, so the caller sets it first.
            Update(_item, "UpdateIsProcessed", frame => mainWindow.webService.DataManagementItem_UpdateIsProcessed(frame), "is_processed");
        }

        /// <summary>
        /// Keeps a copy of the staging row that failed to import (ActionBackupErrors), in
        /// z_data_management_item_error of the job's PostgreSQL source.
        /// </summary>
        public void InsertError(ObjectFrame _item, NpgsqlConnection _connection)
        {
            // SELECT * copies the row as it is, which needs the error table to have the staging
            // table's columns in the same order.
            ExecuteStaging("INSERT INTO z_data_management_item_error SELECT * FROM z_data_management_item WHERE guid = @guid", _item, _connection, "InsertError");
        }

        /// <summary>
        /// Removes the staging row the file was imported from.
        /// </summary>
        public void DeleteIntegration(ObjectFrame _item, NpgsqlConnection _connection)
        {
            // The staging row is matched by GuidIntegration, not by the item's Guid.
            ExecuteStaging("DELETE FROM z_data_management_item WHERE guid = @guid", _item, _connection, "DeleteIntegration");
        }

        /// <summary>
        /// The connection belongs to the caller, who must open and close it; this method only runs
        /// one command on it.
        /// </summary>
        private void ExecuteStaging(string _query, ObjectFrame _item, NpgsqlConnection _connection, string _method)
        {
            try
            {
                using (NpgsqlCommand command = new NpgsqlCommand(_query, _connection))
                {
                    // A null GuidIntegration is sent as an empty string.
                    command.Parameters.AddWithValue("guid", _item.GuidIntegration ?? "");
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under GuidIntegration and not passed on to the caller.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidIntegration, ex.Message, "Error", "DbDataManagementItem.cs", _method, mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Shared by revalidation and reset: the local query is the same for both, and
        /// _isRevalidation picks the service operation and the extra loading.
        /// </summary>
        private List<ObjectFrame> SelectUnprocessed(DataManagementSearch _search, string _method, bool _isRevalidation)
        {
            List<ObjectFrame> list = new List<ObjectFrame>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // The file type condition is added to the text only when SearchType is set.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM data_management_item WHERE guid_data_set = @guid_data_set AND IFNULL(is_processed, 'False') <> 'True'" + (_search.SearchType != "" ? " AND file_type = @file_type" : "") + " ORDER BY id LIMIT @limit", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_data_set", DbType.String).Value = _search.GuidTargetSet;
                        command.Parameters.Add("@file_type", DbType.String).Value = _search.SearchType;
                        // int.Parse throws on a Limit that is not a number; the catch then logs
                        // the error and returns an empty list.
                        command.Parameters.Add("@limit", DbType.Int32).Value = int.Parse(_search.Limit);
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read()) list.Add(Read(reader));
                        }
                    }
                }
                else if (_isRevalidation)
                {
                    list = mainWindow.webService.DataManagementItem_SelectForRevalidation(_search.GuidTargetSet, _search.SearchType, _search.Limit).Select(FromService).ToList();
                }
                else
                {
                    list = mainWindow.webService.DataManagementItem_SelectForReset(_search.GuidTargetSet, _search.Limit).Select(FromService).ToList();
                }
                // Only revalidation loads media and settings; a reset gets the rows alone.
                if (_isRevalidation)
                {
                    // Images the service already sent with media keep it; the others read it
                    // through Media, which may leave it null.
                    foreach (ObjectFrame frame in list.Where(frame => frame.FileType == "1" && frame.FrameByteMedia == null)) frame.FrameByteMedia = Media(frame);
                    // Each file is detected again with its own saved settings.
                    foreach (ObjectFrame frame in list) frame.ObjectDataItemConfig = mainWindow.dbLocal.dbDataManagementItemConfig.Select(new RaldeDexWS_IIS.ObjectDataItem() { GuidDataItem = frame.Guid, GuidDataSet = frame.GuidParent });
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_search.GuidTargetSet, ex.Message, "Error", "DbDataManagementItem.cs", _method, mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// Reads one page: Limit files from page Page (Limit -1 is all of them on page 0 and
        /// nothing after it, so page-by-page loops end).
        /// </summary>
        private List<ObjectFrame> SelectPage(DataManagementSearch _search, int _limit)
        {
            // Exceptions are not caught here, so each caller's catch logs them under its own
            // method name.
            List<ObjectFrame> list = new List<ObjectFrame>();
            if (mainWindow.selectedObjectSysConnection.Type == "Local")
            {
                using (SQLiteCommand command = new SQLiteCommand("", mainWindow.dbLocal.sqliteConnection))
                {
                    // OrderBy "file_name" with direction "ASC" gives ORDER BY file_name ASC;
                    // OrderBy "name" falls back to id, and any direction but "ASC" means DESC.
                    string orderBy = OrderColumns.Contains(_search.OrderBy) ? _search.OrderBy : "id";
                    command.CommandText = "SELECT * FROM data_management_item" + Where(command, _search) + " ORDER BY " + orderBy + (_search.OrderDirection == "ASC" ? " ASC" : " DESC") + " LIMIT @limit OFFSET @offset";
                    // Limit 20 on Page 3 gives LIMIT 20 OFFSET 60. Limit -1 gives LIMIT -1 on page
                    // 0, which SQLite reads as no limit, and LIMIT 0 on later pages.
                    command.Parameters.Add("@limit", DbType.Int32).Value = _limit < 0 && _search.Page > 0 ? 0 : _limit;
                    // A negative limit always uses offset 0, and a negative Page is raised to 0.
                    command.Parameters.Add("@offset", DbType.Int32).Value = _limit < 0 ? 0 : Math.Max(_search.Page, 0) * _limit;
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read()) list.Add(Read(reader));
                    }
                }
            }
            else
            {
                // The service gets the limit as text, so -1 is passed on unchanged for the service
                // to interpret.
                list = mainWindow.webService.DataManagementItem_Select(Join(_search.ListGuidDataSet), _search.SearchType, _search.OrderBy, _search.OrderDirection, _limit.ToString(), _search.Page).Select(FromService).ToList();
            }
            return list;
        }

        /// <summary>
        /// The search's filters as a WHERE clause with parameters: media sets, single files and
        /// file type; each one that is empty is left out.
        /// </summary>
        private string Where(SQLiteCommand _command, DataManagementSearch _search)
        {
            List<string> conditions = new List<string>();
            // Each list becomes an IN over numbered parameters, and the conditions are joined by
            // AND.
            if (_search.ListGuidDataSet.Count > 0) conditions.Add("guid_data_set IN (" + In(_command, "@guid_data_set", _search.ListGuidDataSet) + ")");
            if (_search.ListGuidDataItem.Count > 0) conditions.Add("guid_data_item IN (" + In(_command, "@guid_data_item", _search.ListGuidDataItem) + ")");
            if (_search.SearchType != "")
            {
                conditions.Add("file_type = @file_type");
                _command.Parameters.Add("@file_type", DbType.String).Value = _search.SearchType;
            }
            // No filter gives "", so every item of every set is read; otherwise the clause starts
            // with a space so it joins the SQL before it.
            return conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions);
        }

        private string In(SQLiteCommand _command, string _name, List<string> _values)
        {
            // Two values under "@guid_data_set" become the parameters @guid_data_set0 and
            // @guid_data_set1 and the text "@guid_data_set0, @guid_data_set1".
            for (int i = 0; i < _values.Count; i++) _command.Parameters.Add(_name + i, DbType.String).Value = _values[i];
            return string.Join(", ", _values.Select((value, i) => _name + i));
        }

        /// <summary>
        /// Writes the given columns locally, or sends the frame to the service operation.
        /// </summary>
        private bool Update(ObjectFrame _item, string _method, Func<RaldeDexWS_IIS.ObjectFrame, string> _operation, params string[] _columns)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Values builds every column, but only the listed ones and the key are bound.
                    // A column missing from Values throws KeyNotFoundException, which is logged as
                    // a failure.
                    Dictionary<string, object> values = Values(_item);
                    using (SQLiteCommand command = new SQLiteCommand("UPDATE data_management_item SET " + string.Join(", ", _columns.Select(column => column + " = @" + column)) + " WHERE guid_data_item = @guid_data_item", mainWindow.dbLocal.sqliteConnection))
                    {
                        foreach (string column in _columns.Concat(new string[] { "guid_data_item" })) command.Parameters.AddWithValue("@" + column, values[column]);
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // Remotely the column list is not used; the operation gets the whole frame.
                    CheckResponse(_operation(ToService(_item)));
                }
            }
            catch (Exception ex)
            {
                // The log entry names the item Guid and the method name passed in by the public
                // wrapper.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.Guid, ex.Message, "Error", "DbDataManagementItem.cs", _method, mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The media of one file: the local file, or the server's copy through SelectDetails.
        /// </summary>
        private byte[] Media(ObjectFrame _item)
        {
            // Remotely each call fetches the full details of one file, so reading a page of media
            // costs one service call per image.
            if (mainWindow.selectedObjectSysConnection.Type == "Local") return File.Exists(MediaPath(_item)) ? File.ReadAllBytes(MediaPath(_item)) : null;
            return mainWindow.webService.DataManagementItem_SelectDetails(ToService(_item)).FrameByteMedia;
        }

        private static string MediaPath(ObjectFrame _item)
        {
            // The path is relative, so it resolves against the current directory: Guid "F",
            // GuidParent "S" and extension ".jpg" give LocalDatabase/Media/S/F.jpg.
            return "LocalDatabase/Media/" + _item.GuidParent + "/" + _item.Guid + _item.FileExtension;
        }

        private static string Join(List<string> _values)
        {
            // The list "a", "b" gives "a;b", and an empty list gives "".
            return string.Join(";", _values);
        }

        private static void CheckResponse(string _response)
        {
            // Any text but "OK" becomes an exception carrying that text, so the callers' catch
            // blocks log service failures like local ones.
            if (_response != "OK")
            {
                throw new InvalidOperationException(_response);
            }
        }

        /// <summary>
        /// The row's columns with the frame's values.
        /// </summary>
        private Dictionary<string, object> Values(ObjectFrame _item)
        {
            // The keys are the column names of data_management_item and must match them, because
            // Insert and Update build their SQL from these keys.
            return new Dictionary<string, object>()
            {
                { "guid_data_item", _item.Guid },
                { "guid_data_set", _item.GuidParent },
                { "file_secondary_id", _item.FileSecondaryId },
                { "file_hash", _item.FileHash },
                { "file_name", _item.FileName },
                { "file_extension", _item.FileExtension },
                { "file_type", _item.FileType },
                { "file_author", _item.FileAuthor },
                { "file_author_username", _item.FileAuthorUsername },
                { "file_date_created", _item.FileDateCreated },
                { "file_date_imported", _item.FileDateImported },
                { "file_source_name", _item.FileSourceName },
                { "file_source_type", _item.FileSourceType },
                { "file_source_domain", _item.FileSourceDomain },
                { "file_source_url", _item.FileSourceUrl },
                { "file_description", _item.FileDescription },
                { "file_url", _item.FileUrl },
                { "file_duration", _item.FileDuration },
                { "file_camera_name", _item.FileCameraName },
                { "file_exif", _item.FileExif },
                { "file_exif_author", _item.FileExifAuthor },
                { "file_exif_camera_brand", _item.FileExifCameraBrand },
                { "file_exif_camera_model", _item.FileExifCameraModel },
                { "file_exif_camera_serial", _item.FileExifCameraSerial },
                { "file_exif_location_coordinates", _item.FileExifLocationCoordinates },
                { "file_location_name", _item.FileLocationName },
                { "file_location_country", _item.FileLocationCountry },
                { "file_location_state", _item.FileLocationState },
                { "file_location_city", _item.FileLocationCity },
                { "file_location_address", _item.FileLocationAddress },
                { "file_location_postal_code", _item.FileLocationPostalCode },
                { "file_location_description", _item.FileLocationDescription },
                { "file_location_coordinates", _item.FileLocationCoordinates },
                { "is_face_detected", _item.IsFaceDetected },
                { "is_image", _item.IsImage },
                { "is_video", _item.IsVideo },
                { "is_stream", _item.IsStream },
                { "is_processed", _item.IsProcessed },
                { "is_location_defined", _item.IsLocationDefined },
                { "is_exif_location_found", _item.IsExifLocationFound },
                { "user_created_guid", _item.UserCreatedGuid },
                { "user_created_username", _item.UserCreatedUsername },
                { "thumbnail", _item.FrameByteThumbnail ?? mainWindow.CONVERT.DrawingImageToByteArray(_item.FrameDrawingImageThumbnail) }
            };
        }

        /// <summary>
        /// Every column named here must exist in the row. Text columns turn NULL into an empty
        /// string, and a NULL thumbnail gives null bytes.
        /// </summary>
        private ObjectFrame Read(SQLiteDataReader _reader)
        {
            ObjectFrame frame = new ObjectFrame()
            {
                Id = Convert.ToInt32(_reader["id"]),
                Guid = _reader["guid_data_item"].ToString(),
                GuidParent = _reader["guid_data_set"].ToString(),
                FileSecondaryId = _reader["file_secondary_id"].ToString(),
                FileHash = _reader["file_hash"].ToString(),
                FileName = _reader["file_name"].ToString(),
                FileExtension = _reader["file_extension"].ToString(),
                FileType = _reader["file_type"].ToString(),
                FileAuthor = _reader["file_author"].ToString(),
                FileAuthorUsername = _reader["file_author_username"].ToString(),
                FileDateCreated = _reader["file_date_created"].ToString(),
                FileDateImported = _reader["file_date_imported"].ToString(),
                FileDateCreatedLabel = DbLocal.DateLabel(_reader["file_date_created"].ToString()),
                FileDateImportedLabel = DbLocal.DateLabel(_reader["file_date_imported"].ToString()),
                FileSourceName = _reader["file_source_name"].ToString(),
                FileSourceType = _reader["file_source_type"].ToString(),
                FileSourceDomain = _reader["file_source_domain"].ToString(),
                FileSourceUrl = _reader["file_source_url"].ToString(),
                FileDescription = _reader["file_description"].ToString(),
                FileUrl = _reader["file_url"].ToString(),
                FileDuration = _reader["file_duration"].ToString(),
                FileCameraName = _reader["file_camera_name"].ToString(),
                FileExif = _reader["file_exif"].ToString(),
                FileExifAuthor = _reader["file_exif_author"].ToString(),
                FileExifCameraBrand = _reader["file_exif_camera_brand"].ToString(),
                FileExifCameraModel = _reader["file_exif_camera_model"].ToString(),
                FileExifCameraSerial = _reader["file_exif_camera_serial"].ToString(),
                FileExifLocationCoordinates = _reader["file_exif_location_coordinates"].ToString(),
                FileLocationName = _reader["file_location_name"].ToString(),
                FileLocationCountry = _reader["file_location_country"].ToString(),
                FileLocationState = _reader["file_location_state"].ToString(),
                FileLocationCity = _reader["file_location_city"].ToString(),
                FileLocationAddress = _reader["file_location_address"].ToString(),
                FileLocationPostalCode = _reader["file_location_postal_code"].ToString(),
                FileLocationDescription = _reader["file_location_description"].ToString(),
                FileLocationCoordinates = _reader["file_location_coordinates"].ToString(),
                IsFaceDetected = _reader["is_face_detected"].ToString(),
                IsImage = _reader["is_image"].ToString(),
                IsVideo = _reader["is_video"].ToString(),
                IsStream = _reader["is_stream"].ToString(),
                IsProcessed = _reader["is_processed"].ToString(),
                IsLocationDefined = _reader["is_location_defined"].ToString(),
                IsExifLocationFound = _reader["is_exif_location_found"].ToString(),
                UserCreatedGuid = _reader["user_created_guid"].ToString(),
                UserCreatedUsername = _reader["user_created_username"].ToString(),
                FrameByteThumbnail = _reader["thumbnail"] as byte[]
            };
            // FileNameFull and FilePathMedia are derived, not stored, so they follow FileName,
            // FileExtension and the guids.
            frame.FileNameFull = frame.FileName + frame.FileExtension;
            frame.FilePathMedia = MediaPath(frame);
            // Each row's thumbnail is decoded here, and that bitmap is what the lists show.
            frame.FrameBitmapSource = mainWindow.CONVERT.ByteToBitmapSource(frame.FrameByteThumbnail);
            return frame;
        }

        /// <summary>
        /// The service's frame with the values of the program's one (same-named properties and the
        /// item settings).
        /// </summary>
        private static RaldeDexWS_IIS.ObjectFrame ToService(ObjectFrame _item)
        {
            RaldeDexWS_IIS.ObjectFrame frame = new RaldeDexWS_IIS.ObjectFrame();
            CopyProperties(_item, frame);
            // ObjectDataItemConfig is also assigned directly, whatever CopyProperties did with it.
            frame.ObjectDataItemConfig = _item.ObjectDataItemConfig;
            return frame;
        }

        private ObjectFrame FromService(RaldeDexWS_IIS.ObjectFrame _item)
        {
            ObjectFrame frame = new ObjectFrame();
            CopyProperties(_item, frame);
            // A null config from the service leaves the new frame's own value in place, and the
            // bitmap and labels are built the same way Read builds them.
            if (_item.ObjectDataItemConfig != null) frame.ObjectDataItemConfig = _item.ObjectDataItemConfig;
            frame.FrameBitmapSource = mainWindow.CONVERT.ByteToBitmapSource(frame.FrameByteThumbnail);
            frame.FileDateCreatedLabel = DbLocal.DateLabel(frame.FileDateCreated);
            frame.FileDateImportedLabel = DbLocal.DateLabel(frame.FileDateImported);
            return frame;
        }

        /// <summary>
        /// Copies each property the two objects share by name and type.
        /// </summary>
        private static void CopyProperties(object _from, object _to)
        {
            // Only writable target properties without index parameters are set, and only from a
            // readable source property with the same name and exactly the same type. An int source
            // and a string target, for example, leave the target unchanged.
            foreach (PropertyInfo target in _to.GetType().GetProperties().Where(property => property.CanWrite && property.GetIndexParameters().Length == 0))
            {
                PropertyInfo source = _from.GetType().GetProperty(target.Name);
                if (source != null && source.CanRead && source.PropertyType == target.PropertyType) target.SetValue(_to, source.GetValue(_from));
            }
        }
    }
}
