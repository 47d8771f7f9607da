/*
 * Stores and fetches recognition-match records, each tied to a data item, target and project.
 * Every public method checks the main window's selected connection type on each call. "Local"
 * means the surveillance_intelligence table in the local SQLite database plus one JPEG per record
 * under LocalDatabase/Surveillance/<GuidDataSet>/. Any other type sends the same request to the
 * web service. Insert writes the JPEG that GetImage later reads back. Every method catches its own
 * exceptions, so callers get an empty or partial list, an unchanged item or false, never an
 * exception.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using static Emgu.CV.BitmapExtension;
using Emgu.CV.CvEnum;

namespace RaldeDex
{
    public class DbSurveillanceIntelligence
    {
        /// <summary>
        /// Shared owner that supplies the connection type, the SQLite connection, the web service
        /// client and the image converter used by every method.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Initialized to default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime IntervalLog = new DateTime();

        public DbSurveillanceIntelligence(MainWindow _mainWindow)
        {
            this.mainWindow = _mainWindow;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, so O'Neil
        /// becomes O''Neil. A null input is returned as null.
        /// </summary>
        private static String Escape(String _value)
        {
            return _value == null ? _value : _value.Replace("'", "''");
        }

        /// <summary>
        /// Normalizes a date bound (seconds since the Unix epoch) to an invariant round-trip number
        /// before it is spliced into SQL. For example, "1.7e9" becomes "1700000000". Input that is
        /// not numeric, or null, throws, and Select's catch turns that into an empty result.
        /// </summary>
        private static String DateValue(String _value)
        {
            return Double.Parse(_value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds one SQL string and then either runs it locally or passes the raw text to the web
        /// service. Rows come back newest first.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectSurveillanceIntelligence> Select(DataManagementSearch _dataManagementSearch)
        {
            List<RaldeDexWS_IIS.ObjectSurveillanceIntelligence> surveillanceIntelligences = new List<RaldeDexWS_IIS.ObjectSurveillanceIntelligence>();
            try
            {

                String filter = "";
                // Chooses the date clause: both bounds give an inclusive BETWEEN, one bound gives
                // >= or <=, and neither adds nothing.
                if (_dataManagementSearch.SearchDateCreatedFrom != "" && _dataManagementSearch.SearchDateCreatedTo != "") filter = filter + " AND date_created BETWEEN " + DateValue(_dataManagementSearch.SearchDateCreatedFrom) + " AND " + DateValue(_dataManagementSearch.SearchDateCreatedTo) + " ";
                else if (_dataManagementSearch.SearchDateCreatedFrom != "" && _dataManagementSearch.SearchDateCreatedTo == "") filter = filter + " AND date_created >=" + DateValue(_dataManagementSearch.SearchDateCreatedFrom) + " ";
                else if (_dataManagementSearch.SearchDateCreatedFrom == "" && _dataManagementSearch.SearchDateCreatedTo != "") filter = filter + " AND date_created <=" + DateValue(_dataManagementSearch.SearchDateCreatedTo) + " ";
                // A target profile takes precedence. The target set is used only when no profile
                // is given, so the two filters never combine.
                if (_dataManagementSearch.GuidTargetProfile != "") filter = filter + " AND guid_target_profile = '" + Escape(_dataManagementSearch.GuidTargetProfile) + "' ";
                else if (_dataManagementSearch.GuidTargetSet != "") filter = filter + " AND guid_target_set = '" + Escape(_dataManagementSearch.GuidTargetSet) + "' ";

                // Only the first entry of ListGuidDataItem is used. An empty list throws here, and
                // the caller receives an empty list.
                String SQL = "SELECT * FROM surveillance_intelligence WHERE guid_data_item = '" + Escape(_dataManagementSearch.ListGuidDataItem[0]) + "' " + filter + " ORDER BY date_created DESC ";
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // date_created holds seconds since this UTC epoch.
                    DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    SQLiteCommand sql_cmd = new SQLiteCommand(SQL, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader reader = sql_cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // The DateTime stays UTC, so the label shows UTC time. For example, 86400
                        // seconds gives 2 January 1970 00:00:00.
                        DateTime dateCreated = origin.AddSeconds(Double.Parse(reader["date_created"].ToString()));
                        // A NULL template fails the byte[] cast. The catch then returns only the
                        // rows that were already added.
                        surveillanceIntelligences.Add(new RaldeDexWS_IIS.ObjectSurveillanceIntelligence()
                        {
                            Guid = reader["guid"].ToString(),
                            GuidDataSet = reader["guid_data_set"].ToString(),
                            GuidDataItem = reader["guid_data_item"].ToString(),
                            GuidTargetSet = reader["guid_target_set"].ToString(),
                            GuidTargetProfile = reader["guid_target_profile"].ToString(),
                            GuidTargetTemplate = reader["guid_target_template"].ToString(),
                            DateCreated = reader["date_created"].ToString(),
                            DateCreatedLabel = dateCreated.ToLongDateString() + " " + dateCreated.ToLongTimeString(),
                            TargetName = reader["target_name"].ToString(),
                            Similarity = reader["similarity"].ToString(),
                            Template = (byte[])reader["template"],
                            FileLocationCoordinates = reader["file_location_coordinates"].ToString(),
                            FileLocationDescription = reader["file_location_description"].ToString(),
                            IsRecognized = reader["is_recognized"].ToString(),
                            IsUnknown = reader["is_unknown"].ToString(),
                            UserCreatedGuid = reader["user_created_guid"].ToString(),
                            UserCreatedUsername = reader["user_created_username"].ToString(),
                            GuidProjectSet = reader["guid_project_set"].ToString(),
                            ProjectName = reader["project_name"].ToString()
                        });
                    }
                }
                else{ return mainWindow.webService.SurveillanceIntelligence_Select(SQL).ToList(); }
            }
            catch (Exception) { return surveillanceIntelligences; }
            return surveillanceIntelligences;
        }

        /// <summary>
        /// Fills _item.Image from the JPEG that Insert saved for this record.
        /// </summary>
        public RaldeDexWS_IIS.ObjectSurveillanceIntelligence GetImage(RaldeDexWS_IIS.ObjectSurveillanceIntelligence _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // This path is relative to the process working directory and must match the
                    // one built in Insert.
                    Emgu.CV.Mat m = new Emgu.CV.Mat("LocalDatabase/Surveillance/" + _item.GuidDataSet + "/" + _item.Guid + ".jpg", ImreadModes.Color);
                    // The image is decoded as a color Mat, turned into a Bitmap and then into
                    // bytes.
                    _item.Image = mainWindow.CONVERT.DrawingImageToByteArray(m.ToBitmap());
                }
                else
                {
                    // In remote mode, the object the service returns replaces the caller's item.
                    return mainWindow.webService.SurveillanceIntelligence_GetImage(_item);
                }
            }
            catch (Exception) { }
            // In local mode, a missing or unreadable file leaves Image as it was and returns the
            // same item.
            return _item;
        }
        /// <summary>
        /// Returns true once the row and image are stored, or once the web service call returns
        /// without throwing. Its result is not inspected.
        /// </summary>
        public Boolean Insert(RaldeDexWS_IIS.ObjectSurveillanceIntelligence _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Uses bound parameters, unlike Select, so values need no escaping here.
                    SQLiteCommand sql_cmd = new SQLiteCommand("INSERT INTO surveillance_intelligence(guid, guid_data_set, guid_data_item, guid_target_set, guid_target_profile, guid_target_template, date_created, target_name, similarity, template, file_location_coordinates, file_location_description, is_recognized, is_unknown, user_created_guid, user_created_username, guid_project_set, project_name) VALUES(@guid, @guid_data_set, @guid_data_item, @guid_target_set, @guid_target_profile, @guid_target_template, @date_created, @target_name, @similarity, @template, @file_location_coordinates, @file_location_description, @is_recognized, @is_unknown, @user_created_guid, @user_created_username, @guid_project_set, @project_name)", mainWindow.dbLocal.sqliteConnection);
                    sql_cmd.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
                    sql_cmd.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                    sql_cmd.Parameters.Add("@guid_data_item", DbType.String).Value = _item.GuidDataItem;
                    sql_cmd.Parameters.Add("@guid_target_set", DbType.String).Value = _item.GuidTargetSet;
                    sql_cmd.Parameters.Add("@guid_target_profile", DbType.String).Value = _item.GuidTargetProfile;
                    sql_cmd.Parameters.Add("@guid_target_template", DbType.String).Value = _item.GuidTargetTemplate;
                    // date_created is bound as text. Select parses it as a number of seconds, so
                    // it must hold a numeric string.
                    sql_cmd.Parameters.Add("@date_created", DbType.String).Value = _item.DateCreated;
                    sql_cmd.Parameters.Add("@target_name", DbType.String).Value = _item.TargetName;
                    sql_cmd.Parameters.Add("@similarity", DbType.String).Value = _item.Similarity;
                    sql_cmd.Parameters.Add("@template", DbType.Binary).Value = _item.Template;
                    sql_cmd.Parameters.Add("@file_location_coordinates", DbType.String).Value = _item.FileLocationCoordinates;
                    sql_cmd.Parameters.Add("@file_location_description", DbType.String).Value = _item.FileLocationDescription;
                    sql_cmd.Parameters.Add("@is_recognized", DbType.String).Value = _item.IsRecognized;
                    sql_cmd.Parameters.Add("@is_unknown", DbType.String).Value = _item.IsUnknown;
                    sql_cmd.Parameters.Add("@user_created_guid", DbType.String).Value = _item.UserCreatedGuid;
                    sql_cmd.Parameters.Add("@user_created_username", DbType.String).Value = _item.UserCreatedUsername;
                    sql_cmd.Parameters.Add("@guid_project_set", DbType.String).Value = _item.GuidProjectSet;
                    sql_cmd.Parameters.Add("@project_name", DbType.String).Value = _item.ProjectName;
                    // The row is written before the image. If the directory or JPEG step throws,
                    // the method returns false but the row remains.
                    sql_cmd.ExecuteNonQuery();
                    String folderName = "LocalDatabase/Surveillance/" + _item.GuidDataSet;
                    // CreateDirectory also builds any missing parent folders such as
                    // LocalDatabase/Surveillance.
                    if (!Directory.Exists(folderName))
                    {
                        Directory.CreateDirectory(folderName);
                    }
                    // The file name is the record Guid, so inserting a second record with the same
                    // Guid overwrites its image.
                    mainWindow.CONVERT.ByteToMat(_item.Image).Save(folderName + "/" + _item.Guid + ".jpg");
                }
                else
                {
                    mainWindow.webService.SurveillanceIntelligence_Insert(_item);
                }
            }
            catch (Exception) { return false; }
            return true;
        }


        /// <summary>
        /// Removes the single row whose guid matches. In local mode, the JPEG saved by Insert is
        /// left in its folder.
        /// </summary>
        public Boolean Delete(RaldeDexWS_IIS.ObjectSurveillanceIntelligence _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand sql_cmd = new SQLiteCommand("DELETE FROM surveillance_intelligence WHERE guid = @guid", mainWindow.dbLocal.sqliteConnection);
                    sql_cmd.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
                    sql_cmd.ExecuteNonQuery();
                }
                else
                {
                    mainWindow.webService.SurveillanceIntelligence_Delete(_item);
                }
            }
            catch { return false; }
            return true;
        }

        /// <summary>
        /// Removes every record of the item's data item, which is the same key Select requires. No
        /// other field of _item is read locally.
        /// </summary>
        public Boolean Empty(RaldeDexWS_IIS.ObjectSurveillanceIntelligence _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand sql_cmd = new SQLiteCommand("DELETE FROM surveillance_intelligence WHERE guid_data_item = @guid_data_item", mainWindow.dbLocal.sqliteConnection);
                    sql_cmd.Parameters.Add("@guid_data_item", DbType.String).Value = _item.GuidDataItem;
                    sql_cmd.ExecuteNonQuery();
                }
                else
                {
                    mainWindow.webService.SurveillanceIntelligence_Empty(_item);
                }
            }
            catch { return false; }
            return true;
        }
    }
}
