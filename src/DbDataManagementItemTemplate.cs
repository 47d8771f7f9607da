/*
 * Reads and writes rows of the data_management_item_template table, which pairs a data item with a
 * face template, a face image and the face position. Every method checks
 * mainWindow.selectedObjectSysConnection.Type on each call: "Local" runs the SQL against the
 * SQLite connection in mainWindow.dbLocal, and any other value sends the same SQL text, or the row
 * object, to mainWindow.webService. Failures are caught inside each method, so callers get an
 * empty or partly filled list, or false, rather than an exception. That local connection must
 * already be open before any method runs a command.
 */
using System;
using Luxand;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace RaldeDex
{
    public class DbDataManagementItemTemplate
    {
        /// <summary>
        /// Shared owner that supplies the connection choice, the SQLite connection, the web service
        /// client, the image converter and the system log; it is read on every call, so switching
        /// the selected connection affects the next call.
        /// </summary>
        MainWindow mainWindow;

        public DbDataManagementItemTemplate(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: O'Neil
        /// becomes O''Neil. A null value stays null and then concatenates as an empty string.
        /// </summary>
        private static string EscapeSql(string _value)
        {
            return _value == null ? null : _value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with the invariant culture and prints the number back the same way, so only a
        /// numeric literal with a dot separator reaches the SQL: "2.5" stays "2.5" and "1e2"
        /// becomes "100". Text such as "abc" throws FormatException, which the caller's catch turns
        /// into an empty list.
        /// </summary>
        private static string SqlNumber(string _value)
        {
            return double.Parse(_value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns every stored template row for one item with all columns. An exception partway
        /// through the read, such as a NULL template or image failing the byte[] cast, returns the
        /// rows read so far.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectDataTemplate> Select(ObjectList _item)
        {
            List<RaldeDexWS_IIS.ObjectDataTemplate> list = new List<RaldeDexWS_IIS.ObjectDataTemplate>();
            try
            {
                string query = "SELECT * FROM data_management_item_template WHERE guid_data_item = '" + EscapeSql(_item.Guid) + "'";
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand cmd = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();

                    // date_created holds seconds since the Unix epoch as text, so 86400 maps to 2
                    // January 1970 00:00 UTC. The label is formatted from this UTC value with no
                    // conversion to local time.
                    DateTime date_1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    while (sqlite_datareader.Read())
                    {
                        DateTime dt = date_1970.AddSeconds(double.Parse(sqlite_datareader["date_created"].ToString()));

                        list.Add(new RaldeDexWS_IIS.ObjectDataTemplate()
                        {
                            GuidDataTemplate = sqlite_datareader["guid_data_template"].ToString(),
                            GuidDataItem = sqlite_datareader["guid_data_item"].ToString(),
                            GuidDataSet = sqlite_datareader["guid_data_set"].ToString(),
                            Name = sqlite_datareader["name"].ToString(),
                            UserCreatedGuid = sqlite_datareader["user_created_guid"].ToString(),
                            UserCreatedUsername = sqlite_datareader["user_created_username"].ToString(),
                            Template = (byte[])sqlite_datareader["template"],
                            Image = (byte[])sqlite_datareader["image"],
                            DateCreated = sqlite_datareader["date_created"].ToString(),
                            DateCreatedLabel = dt.ToLongDateString() + " " + dt.ToLongTimeString(),
                            Age=sqlite_datareader["age"].ToString(),
                            Gender= sqlite_datareader["gender"].ToString(),
                            xc = sqlite_datareader["xc"].ToString(),
                            yc = sqlite_datareader["yc"].ToString(),
                            w = sqlite_datareader["w"].ToString()
                        });
                    }
                }
                else
                {
                    // The remote side receives the finished query text and returns already-built
                    // rows, so no epoch conversion happens here.
                    return mainWindow.webService.DataManagementItemTemplate_Select(query).ToList();
                }
            }
            catch (Exception)
            {
                return list;
            }
            return list;
        }


        /// <summary>
        /// Loads the faces of one item as ObjectFace values for comparison, keeping both the raw
        /// image bytes and a decoded drawing image. The position columns are stored as text and
        /// must hold whole numbers.
        /// </summary>
        public List<ObjectFace> SelectForAnalysis(string _guid_data_item)
        {
            List<ObjectFace> list = new List<ObjectFace>();
            try
            {
                string query = "SELECT image, template, xc, yc, w, guid_data_template FROM data_management_item_template WHERE guid_data_item = '" + EscapeSql(_guid_data_item) + "'";
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand cmd = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                    while (sqlite_datareader.Read())
                    {
                        FSDK.TFacePosition fp = new FSDK.TFacePosition();
                        // int.Parse rejects values such as "12.5" or an empty string; the
                        // exception ends the loop and the faces built so far are returned.
                        fp.xc = int.Parse(sqlite_datareader["xc"].ToString());
                        fp.yc = int.Parse(sqlite_datareader["yc"].ToString());
                        fp.w = int.Parse(sqlite_datareader["w"].ToString());

                        list.Add(new ObjectFace() {
                            DetectedTemplate = (byte[])sqlite_datareader["template"],
                            DetectedPosition = fp,
                            DetectedByte = (byte[])sqlite_datareader["image"],
                            DetectedDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage((byte[])sqlite_datareader["image"]),
                            Guid=sqlite_datareader["guid_data_template"].ToString()
                        });
                    }
                }
                else
                {
                    // Remote rows go through the same parsing and conversion as local rows, so
                    // both paths yield identical ObjectFace values.
                    foreach (RaldeDexWS_IIS.ObjectDataTemplate row in mainWindow.webService.DataManagementItemTemplate_Select(query))
                    {
                        FSDK.TFacePosition fp = new FSDK.TFacePosition();
                        fp.xc = int.Parse(row.xc);
                        fp.yc = int.Parse(row.yc);
                        fp.w = int.Parse(row.w);

                        list.Add(new ObjectFace() {
                            DetectedTemplate = row.Template,
                            DetectedPosition = fp,
                            DetectedByte = row.Image,
                            DetectedDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(row.Image),
                            Guid = row.GuidDataTemplate
                        });
                    }
                }
            }
            catch (Exception)
            {
                return list;
            }
            return list;
        }

        /// <summary>
        /// Returns item GUID and template pairs, filtered by gender and age on the template table
        /// and by the remaining search fields on data_management_item. Only those two columns are
        /// filled on each result.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectDataTemplate> SelectByParent(DataManagementSearch _dataManagementSearch)
        {
            List<RaldeDexWS_IIS.ObjectDataTemplate> list = new List<RaldeDexWS_IIS.ObjectDataTemplate>();

            try
            {
                // Builds the WHERE for the inner subquery. With Gender "M", AgeFrom "20" and AgeTo
                // "" it becomes " WHERE gender = 'M'  AND  age >= 20"; with both ages set it uses
                // BETWEEN, which includes both ends.
                string where_gender_age = "";
                if (_dataManagementSearch.Gender != "")
                {
                    if (_dataManagementSearch.Gender != "")
                        where_gender_age = " WHERE gender = '" + EscapeSql(_dataManagementSearch.Gender) + "' ";
                }
                if (_dataManagementSearch.AgeFrom != "" || _dataManagementSearch.AgeTo != "")
                {
                    if (where_gender_age != "")
                        where_gender_age = where_gender_age + " AND ";
                    else
                        where_gender_age = where_gender_age + " WHERE ";

                    if (_dataManagementSearch.AgeFrom != "" && _dataManagementSearch.AgeTo == "")
                        where_gender_age = where_gender_age + " age >= " + SqlNumber(_dataManagementSearch.AgeFrom);
                    else if (_dataManagementSearch.AgeFrom == "" && _dataManagementSearch.AgeTo != "")
                        where_gender_age = where_gender_age + " age <= " + SqlNumber(_dataManagementSearch.AgeTo);
                    else if (_dataManagementSearch.AgeFrom != "" && _dataManagementSearch.AgeTo != "")
                        where_gender_age = where_gender_age + " age BETWEEN " + SqlNumber(_dataManagementSearch.AgeFrom) + " AND " + SqlNumber(_dataManagementSearch.AgeTo);
                }

                // With any filter the subquery is aliased A; with none the whole table is aliased
                // A directly, so the outer query looks the same either way.
                if(where_gender_age != "")
                    where_gender_age = "(SELECT guid_data_item, template FROM data_management_item_template " + where_gender_age + ")";
                else
                    where_gender_age = "data_management_item_template";

                //prefix guid_data_set with B.
                string where_dm = mainWindow.dbLocal.dbDataManagement.BuildSearchString(_dataManagementSearch);
                // If the search string has no guid_data_set, IndexOf returns -1 and Substring
                // throws, so the method returns an empty list. Otherwise the text before
                // guid_data_set is kept, " B." is inserted, and the rest is copied except its
                // final character, since the length subtracts one beyond start_index.
                int start_index = where_dm.IndexOf("guid_data_set");
                where_dm = where_dm.Substring(0, where_dm.IndexOf("guid_data_set")) + " B." + where_dm.Substring(where_dm.IndexOf("guid_data_set"), where_dm.Length - start_index - 1);

                // The inner join keeps only templates whose item still has a row in
                // data_management_item, and it lets the search string filter on B columns.
                string query = "SELECT A.guid_data_item, A.template FROM " + where_gender_age + " A INNER JOIN data_management_item B ON A.guid_data_item = B.guid_data_item " + where_dm;

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand cmd = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();

                    while (sqlite_datareader.Read())
                    {
                        list.Add(new RaldeDexWS_IIS.ObjectDataTemplate()
                        {
                            GuidDataItem = sqlite_datareader["guid_data_item"].ToString(),
                            Template = (byte[])sqlite_datareader["template"]
                        });
                    }
                }
                else
                {
                    // The remote side has its own select method for this two-column shape.
                    return mainWindow.webService.DataManagementItemTemplate_SelectByParent(query).ToList();
                }

            }
            catch
            {
                return list;
            }
            return list;
        }

        /// <summary>
        /// Stores one template row through named parameters, so the values are not built into the
        /// SQL text. Returns true only when the local command runs or the service answers "OK".
        /// </summary>
        public bool Insert(RaldeDexWS_IIS.ObjectDataTemplate _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Every column except template and image is bound as a string, so age,
                    // position and date_created are stored as text. The columns later parsed as
                    // numbers must therefore arrive in that form.
                    SQLiteCommand cmd = new SQLiteCommand("INSERT INTO data_management_item_template(guid_data_template, guid_data_item, guid_data_set, template, image, user_created_guid, user_created_username, name, date_created, age, gender, xc, yc, w) VALUES (@guid_data_template, @guid_data_item, @guid_data_set, @template, @image, @user_created_guid, @user_created_username, @name, @date_created, @age, @gender, @xc, @yc, @w)", mainWindow.dbLocal.sqliteConnection);
                    cmd.Parameters.Add("@guid_data_template", System.Data.DbType.String).Value = _item.GuidDataTemplate;
                    cmd.Parameters.Add("@guid_data_item", System.Data.DbType.String).Value = _item.GuidDataItem;
                    cmd.Parameters.Add("@guid_data_set", System.Data.DbType.String).Value = _item.GuidDataSet;
                    cmd.Parameters.Add("@user_created_guid", System.Data.DbType.String).Value = _item.UserCreatedGuid;
                    cmd.Parameters.Add("@user_created_username", System.Data.DbType.String).Value = _item.UserCreatedUsername;
                    cmd.Parameters.Add("@name", System.Data.DbType.String).Value = _item.Name;
                    cmd.Parameters.Add("@date_created", System.Data.DbType.String).Value = _item.DateCreated;
                    cmd.Parameters.Add("@template", System.Data.DbType.Binary).Value = _item.Template;
                    cmd.Parameters.Add("@image", System.Data.DbType.Binary).Value = _item.Image;
                    cmd.Parameters.Add("@age", System.Data.DbType.String).Value = _item.Age;
                    cmd.Parameters.Add("@gender", System.Data.DbType.String).Value = _item.Gender;
                    cmd.Parameters.Add("@xc", System.Data.DbType.String).Value = _item.xc;
                    cmd.Parameters.Add("@yc", System.Data.DbType.String).Value = _item.yc;
                    cmd.Parameters.Add("@w", System.Data.DbType.String).Value = _item.w;
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Any answer other than "OK" is turned into an exception, so the shared catch
                    // reports failure as false.
                    string res = mainWindow.webService.DataManagementItemTemplate_Insert(_item);
                    if (res != "OK")
                    {
                        throw new InvalidOperationException(res);
                    }
                }

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes every template of the item, matched by guid_data_item rather than by one
        /// template GUID. On failure the message is written to the system log along with the
        /// selected connection's name.
        /// </summary>
        public bool Delete(RaldeDexWS_IIS.ObjectDataTemplate _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand cmd = new SQLiteCommand("DELETE FROM data_management_item_template WHERE guid_data_item = @guid_data_item", mainWindow.dbLocal.sqliteConnection);
                    cmd.Parameters.Add("@guid_data_item", System.Data.DbType.String).Value = _item.GuidDataItem;
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    string res = mainWindow.webService.DataManagementItemTemplate_Delete(_item);
                    if (res != "OK")
                    {
                        throw new InvalidOperationException(res);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbDataManagementItemTemplate.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks every template of one data set as not processed by storing the text 'False'. The
        /// flag is text and is compared against 'True' and 'False' strings, not booleans.
        /// </summary>
        public bool UpdateResetProcessed(string _guid_data_set)
        {
            try
            {
                string query = "UPDATE data_management_item_template SET is_processed = 'False' WHERE guid_data_set = '" + EscapeSql(_guid_data_set) + "'";
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand cmd = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // Both update methods send their finished SQL through this one service call.
                    string res = mainWindow.webService.DataManagementItemTemplate_UpdateProcessed(query);
                    if (res != "OK")
                    {
                        throw new InvalidOperationException(res);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks the listed templates as processed by GUID. ["a","b"] produces IN ('a','b'), with
        /// each value quoted and escaped in turn.
        /// </summary>
        public bool UpdateProcessed(List<string> _list)
        {
            try
            {
                // The comma goes before every value after the first, so the list never has a
                // leading or trailing comma.
                string where = "";
                foreach (string item in _list)
                {
                    if (where != "")
                        where += ",";

                    where += "'" + EscapeSql(item) + "'";
                }
                string query = "UPDATE data_management_item_template SET is_processed = 'True' WHERE guid_data_template IN (" + where + ")";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand cmd = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    // A reply other than "OK" from the service, or any exception locally, makes
                    // the method return false without saying which GUIDs were updated.
                    string res = mainWindow.webService.DataManagementItemTemplate_UpdateProcessed(query);
                    if (res != "OK")
                    {
                        throw new InvalidOperationException(res);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
