/*
 * Reads and writes rows of the target_management_item_template table, where each row pairs a face
 * image and a template blob with item, profile and set guids. Each public method checks
 * mainWindow.selectedObjectSysConnection.Type. For "Local" it runs SQL directly on
 * mainWindow.dbLocal's SQLite connection; otherwise it sends the same SQL text, or an equivalent
 * object, to mainWindow.webService, so every query string must suit both ends. Successful writes
 * and deletes then call mainWindow.ProjectCheckStatus with the row's set guid. Failures are caught
 * inside each method and become an empty or partial result, false, an error string or a system-log
 * entry. SelectActiveTemplate reads SQLite whatever the connection type.
 */
using Emgu.CV;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// Keeps no state of its own besides the window reference, and reads the window's connection
    /// settings on every call. Changing the selected connection on the window therefore changes
    /// where the very next call goes.
    /// </summary>
    public class DbTargetManagementItemTemplate
    {
        /// <summary>
        /// Supplies the connection type, the SQLite connection, the web service client, the CONVERT
        /// helper, the priority and type dictionaries, the system log and the ProjectCheckStatus
        /// callback used throughout.
        /// </summary>
        MainWindow mainWindow;

        public DbTargetManagementItemTemplate(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Returns up to 10000 rows of the given set whose user_created_guid is 'Reference' and
        /// whose id is above _maxId, ordered by id, with only id, profile guid and template guid
        /// filled. A caller can page through by passing the last returned Id as the next _maxId:
        /// for example "0" first, then the Id of the final row of that batch.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetTemplate> GetRowsForAutoEnroll(RaldeDexWS_IIS.ObjectTargetSet _set, string _maxId)
        {
            List<RaldeDexWS_IIS.ObjectTargetTemplate> ListTargetTemplate = new List<RaldeDexWS_IIS.ObjectTargetTemplate>();

            try
            {
                // long.Parse turns _maxId into a number before it is spliced in, so null or
                // non-numeric text throws and the outer catch returns the still-empty list.
                string query = "SELECT id, guid_target_profile, guid_target_template FROM target_management_item_template WHERE user_created_guid = 'Reference' AND id > " + long.Parse(_maxId).ToString() + " AND guid_target_set = " + SqlStringLiteral(_set.GuidTargetSet) + " ORDER BY id LIMIT 10000";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        // A row whose conversion throws is skipped on its own, and the rows before
                        // and after it are still collected.
                        try
                        {
                            ListTargetTemplate.Add(new RaldeDexWS_IIS.ObjectTargetTemplate()
                            {
                                Id = dataReader["id"].ToString(),
                                GuidTargetTemplate = dataReader["guid_target_template"].ToString(),
                                GuidTargetProfile = dataReader["guid_target_profile"].ToString()
                            });
                        }
                        catch { }
                    }
                }
                else
                {
                    // The remote path sends the finished SQL text and returns the server's array
                    // as a list; an exception there also ends in the empty list.
                    return mainWindow.webService.TargetManagementItemTemplate_GetRowsForAutoEnroll(query).ToList();
                }
            }
            catch (Exception)
            {
                // A failure part way through the read returns the rows gathered so far, so the
                // caller cannot tell a partial result from a complete one.
                return ListTargetTemplate;
            }

            return ListTargetTemplate;
        }

        /// <summary>
        /// Only the first non-null argument, in the order set, profile, item, picks the filter. For
        /// example, passing both a set and a profile filters by set alone, and passing all three as
        /// null returns the whole table.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetTemplate> GetRows(RaldeDexWS_IIS.ObjectTargetSet _set, RaldeDexWS_IIS.ObjectTargetProfile _profile, RaldeDexWS_IIS.ObjectTargetItem _item)
        {
            List<RaldeDexWS_IIS.ObjectTargetTemplate> ListTargetTemplate = new List<RaldeDexWS_IIS.ObjectTargetTemplate>();

            try
            {
                string query = "SELECT * FROM target_management_item_template";

                if (_set != null)
                {
                    query = "SELECT * FROM target_management_item_template WHERE guid_target_set = " + SqlStringLiteral(_set.GuidTargetSet);
                }
                else if (_profile != null)
                {
                    query = "SELECT * FROM target_management_item_template WHERE guid_target_profile = " + SqlStringLiteral(_profile.GuidTargetProfile);
                }
                else if (_item != null)
                {
                    query = "SELECT * FROM target_management_item_template WHERE guid_target_item = " + SqlStringLiteral(_item.GuidTargetItem);
                }

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader dataReader = command.ExecuteReader();

                    // date_created holds seconds since 1970 as text and is read back here on a UTC
                    // origin. For example "86400" becomes 2 January 1970 00:00, and the label is
                    // then formatted with the current culture's long date and time patterns.
                    DateTime origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

                    while (dataReader.Read())
                    {
                        // double.Parse throws on an empty or NULL date_created, which ends the
                        // whole read and returns the rows collected before it through the catch.
                        DateTime dateTime = origin.AddSeconds(double.Parse(dataReader["date_created"].ToString()));

                        // The byte[] casts throw on a NULL template or image column, with the same
                        // effect of stopping at that row.
                        ListTargetTemplate.Add(new RaldeDexWS_IIS.ObjectTargetTemplate()
                        {
                            GuidTargetTemplate = dataReader["guid_target_template"].ToString(),
                            GuidTargetItem = dataReader["guid_target_item"].ToString(),
                            GuidTargetProfile = dataReader["guid_target_profile"].ToString(),
                            GuidTargetSet = dataReader["guid_target_set"].ToString(),
                            Template = (byte[])dataReader["template"],
                            Image = (byte[])dataReader["image"],
                            Name = dataReader["name"].ToString(),
                            UserCreatedGuid = dataReader["user_created_guid"].ToString(),
                            UserCreatedUsername = dataReader["user_created_username"].ToString(),
                            DateCreated = dataReader["date_created"].ToString(),
                            DateCreatedLabel = dateTime.ToLongDateString() + " " + dateTime.ToLongTimeString(),
                            TargetAge = dataReader["age"].ToString(),
                            TargetGender = dataReader["gender"].ToString()
                        });
                    }
                }
                else
                {
                    return mainWindow.webService.TargetManagementItemTemplate_GetRows(query).ToList();
                }
            }
            catch
            {
                return ListTargetTemplate;
            }

            return ListTargetTemplate;
        }

        /// <summary>
        /// Inserts an ObjectTargetTemplate exactly as given, including its guids, date_created text
        /// and blobs, and returns "OK" or the error message. Unlike Insert(ObjectFrame), it
        /// generates no guid and applies no size check.
        /// </summary>
        public string InsertRow(RaldeDexWS_IIS.ObjectTargetTemplate _template)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand("INSERT INTO target_management_item_template(guid_target_template, guid_target_item, guid_target_profile, guid_target_set, image, template, name, user_created_guid, user_created_username, date_created, age, gender) VALUES (@guid_target_template, @guid_target_item, @guid_target_profile, @guid_target_set, @image, @template, @name, @user_created_guid, @user_created_username, @date_created, @age, @gender)", mainWindow.dbLocal.sqliteConnection);
                    // Parameters are bound by name, so the order of these Add calls does not have
                    // to follow the column list.
                    command.Parameters.Add("@guid_target_template", DbType.String).Value = _template.GuidTargetTemplate;
                    command.Parameters.Add("@guid_target_item", DbType.String).Value = _template.GuidTargetItem;
                    command.Parameters.Add("@guid_target_profile", DbType.String).Value = _template.GuidTargetProfile;
                    command.Parameters.Add("@guid_target_set", DbType.String).Value = _template.GuidTargetSet;
                    command.Parameters.Add("@user_created_guid", DbType.String).Value = _template.UserCreatedGuid;
                    command.Parameters.Add("@user_created_username", DbType.String).Value = _template.UserCreatedUsername;
                    command.Parameters.Add("@date_created", DbType.String).Value = _template.DateCreated;
                    command.Parameters.Add("@image", DbType.Binary).Value = _template.Image;
                    command.Parameters.Add("@template", DbType.Binary).Value = _template.Template;
                    command.Parameters.Add("@name", DbType.String).Value = _template.Name;
                    command.Parameters.Add("@age", DbType.String).Value = _template.TargetAge;
                    command.Parameters.Add("@gender", DbType.String).Value = _template.TargetGender;
                    command.ExecuteNonQuery();
                }
                else
                {
                    // The server reports success with the exact string "OK". Any other reply is
                    // thrown so that it reaches the catch, is returned as the error text, and
                    // skips ProjectCheckStatus.
                    string response = mainWindow.webService.TargetManagementItemTemplate_Insert(_template);

                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }

            // Runs only after a successful insert on either path, passing the template's set guid
            // as the third argument.
            mainWindow.ProjectCheckStatus(null, null, _template.GuidTargetSet);

            return "OK";
        }

        /// <summary>
        /// Returns one page of frames for a profile, highest Id first, with each image decoded into
        /// both a drawing image and a bitmap source. Errors are logged, and whatever frames were
        /// added before the error are returned.
        /// </summary>
        public ObservableCollection<ObjectFrame> Select(ObjectList _item, DataManagementSearch _search)
        {
            ObservableCollection<ObjectFrame> templates = new ObservableCollection<ObjectFrame>();

            try
            {
                string limit = "";

                // A Limit of -1 leaves the query unlimited. Otherwise the offset is Page times
                // Limit: Limit "20" with Page 2 gives LIMIT 20 OFFSET 40, and Page 0 starts at the
                // first row. Non-numeric Limit text throws and is logged.
                if (int.Parse(_search.Limit) != -1)
                {
                    limit =  " LIMIT " + _search.Limit + " OFFSET " + (_search.Page * int.Parse(_search.Limit)).ToString();       
                }

                string query = "SELECT * FROM target_management_item_template WHERE guid_target_profile = " + SqlStringLiteral(_item.GuidTargetProfile) + " ORDER BY Id DESC  " + limit;

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        ObjectFrame frame = new ObjectFrame();
                        frame.GuidTargetTemplate = dataReader["guid_target_template"].ToString();
                        frame.GuidTargetItem = dataReader["guid_target_item"].ToString();
                        frame.GuidTargetProfile = dataReader["guid_target_profile"].ToString();
                        frame.GuidTargetSet = dataReader["guid_target_set"].ToString();
                        frame.FileName = dataReader["name"].ToString();
                        frame.UserCreatedUsername = dataReader["user_created_username"].ToString();
                        frame.UserCreatedGuid = dataReader["user_created_guid"].ToString();
                        frame.FrameByteMedia = (byte[])dataReader["image"];
                        // Both display forms are built from the stored bytes, so a blob that
                        // cannot be decoded stops the loop at this row.
                        frame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(frame.FrameByteMedia);
                        frame.FrameBitmapSource = mainWindow.CONVERT.DrawingImageToBitmapSource(frame.FrameDrawingImage);
                        templates.Add(frame);
                    }
                }
                else
                {
                    foreach (RaldeDexWS_IIS.ObjectFrame item in mainWindow.webService.TargetManagementItemTemplate_Select(query))
                    {
                        ObjectFrame frame = new ObjectFrame();
                        frame.GuidTargetTemplate = item.GuidTargetTemplate;
                        frame.GuidTargetItem = item.GuidTargetItem;
                        frame.GuidTargetProfile = item.GuidTargetProfile;
                        frame.GuidTargetSet = item.GuidTargetSet;
                        frame.UserCreatedGuid = item.UserCreatedGuid;
                        frame.UserCreatedUsername = item.UserCreatedUsername;
                        frame.FileName = item.FileName;
                        frame.FrameByteMedia = item.FrameByteMedia;
                        frame.FrameDrawingImage = mainWindow.CONVERT.ByteArrayToDrawingImage(item.FrameByteMedia);
                        // The remote path builds the BitmapSource straight from the bytes through
                        // a new Converter, rather than from the drawing image as the local path
                        // does.
                        frame.FrameBitmapSource = new Converter().ByteToBitmapSource(item.FrameByteMedia);
                        templates.Add(frame);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry is keyed by the list item's Guid and tagged with the current
                // connection name.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.Guid, ex.Message, "Error", "DbTargetManagementItemTemplate.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }

            return templates;
        }

        /// <summary>
        /// Returns only the template blobs of one profile; every other ObjectTemplate field keeps
        /// its default. A failure returns whatever was read before it.
        /// </summary>
        public List<ObjectTemplate> SelectTargetProfileTemplates(string _item)
        {
            List<ObjectTemplate> templates = new List<ObjectTemplate>();

            try
            {
                string query = "SELECT template FROM target_management_item_template WHERE guid_target_profile = " + SqlStringLiteral(_item);

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        ObjectTemplate template = new ObjectTemplate();
                        template.Template = (byte[])dataReader["template"];
                        templates.Add(template);
                    }
                    
                }
                else
                {
                    foreach (RaldeDexWS_IIS.ObjectTemplate item in mainWindow.webService.TargetManagementItemTemplate_SelectTargetProfileTemplates(query))
                    {
                        ObjectTemplate template = new ObjectTemplate();
                        template.Template = item.Template;
                        templates.Add(template);
                    }
                }
            }
            catch (Exception ex)
            {
                return templates;
            }

            return templates;
        }

        /// <summary>
        /// Returns only the template blobs of one set, with the same defaults and the same partial
        /// result on failure as the profile variant above.
        /// </summary>
        public List<ObjectTemplate> SelectTargetSetTemplates(string _item)
        {
            List<ObjectTemplate> templates = new List<ObjectTemplate>();

            try
            {
                string query = "SELECT template FROM target_management_item_template WHERE guid_target_set = " + SqlStringLiteral(_item);

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader dataReader = command.ExecuteReader();

                    while (dataReader.Read())
                    {
                        ObjectTemplate template = new ObjectTemplate();
                        template.Template = (byte[])dataReader["template"];
                        templates.Add(template);
                    }

                }
                else
                {
                    foreach (RaldeDexWS_IIS.ObjectTemplate item in mainWindow.webService.TargetManagementItemTemplate_SelectTargetSetTemplates(query))
                    {
                        ObjectTemplate template = new ObjectTemplate();
                        template.Template = item.Template;
                        templates.Add(template);
                    }
                }
            }
            catch (Exception ex)
            {
                return templates;
            }

            return templates;
        }

        /// <summary>
        /// Writes one row per face in _item.ListFaces whose detected image is at least 20 pixels
        /// wide and high, so 19x40 is skipped and 20x20 is stored. The item, profile, set and user
        /// fields come from the frame; each face adds its own guid, image, template, timestamp, age
        /// and gender. Rows are written one at a time, so a failure leaves earlier faces stored,
        /// logs the error and returns false. An empty face list, or one with only small faces,
        /// still returns true.
        /// </summary>
        public Boolean Insert(ObjectFrame _item)
        {
            try
            {
                foreach (ObjectFace face in _item.ListFaces)
                {
                    if (face.DetectedDrawingImage.Width < 20 || face.DetectedDrawingImage.Height < 20)
                    {
                        // skip target images that are too small
                    }
                    else
                    {
                        // A face without a template guid gets a new one, written back onto the
                        // face object so the caller can see the key of the stored row. A face that
                        // already has a guid reuses it as the row key.
                        if (face.RecognizedGuidTargetTemplate == null) face.RecognizedGuidTargetTemplate = Guid.NewGuid().ToString();

                        if (mainWindow.selectedObjectSysConnection.Type == "Local")
                        {
                            SQLiteCommand command = new SQLiteCommand("INSERT INTO target_management_item_template(guid_target_template, guid_target_item, guid_target_profile, guid_target_set, image, template, name, user_created_guid, user_created_username, date_created, age, gender) VALUES (@guid_target_template, @guid_target_item, @guid_target_profile, @guid_target_set, @image, @template, @name, @user_created_guid, @user_created_username, @date_created, @age, @gender)", mainWindow.dbLocal.sqliteConnection);
                            command.Parameters.Add("@guid_target_template", DbType.String).Value = face.RecognizedGuidTargetTemplate;
                            command.Parameters.Add("@guid_target_item", DbType.String).Value = _item.GuidTargetItem;
                            command.Parameters.Add("@guid_target_profile", DbType.String).Value = _item.GuidTargetProfile;
                            command.Parameters.Add("@guid_target_set", DbType.String).Value = _item.GuidTargetSet;
                            command.Parameters.Add("@user_created_guid", DbType.String).Value = _item.UserCreatedGuid;
                            command.Parameters.Add("@user_created_username", DbType.String).Value = _item.UserCreatedUsername;
                            // Stores whole seconds between DateTime.Now and 1970-01-01, truncated
                            // by the int cast; for example 1.5 days is stored as "129600". The
                            // subtraction ignores DateTime.Kind, so the count follows the local
                            // clock reading.
                            command.Parameters.Add("@date_created", DbType.String).Value = ((int)(DateTime.Now - (new DateTime(1970, 1, 1))).TotalSeconds).ToString();
                            command.Parameters.Add("@image", DbType.Binary).Value = mainWindow.CONVERT.DrawingImageToByteArray(face.DetectedDrawingImage);
                            command.Parameters.Add("@template", DbType.Binary).Value = face.DetectedTemplate;
                            // The face's DetectedTimestamp goes into the name column, which Select
                            // later shows as the frame's FileName.
                            command.Parameters.Add("@name", DbType.String).Value = face.DetectedTimestamp;
                            command.Parameters.Add("@age", DbType.String).Value = face.RecognizedAge;
                            command.Parameters.Add("@gender", DbType.String).Value = face.RecognizedGender;
                            command.ExecuteNonQuery();               
                        }
                        else
                        {
                            // The remote path sends the same field values as one
                            // ObjectTargetTemplate. A reply other than "OK" is thrown, which skips
                            // the remaining faces.
                            string response = mainWindow.webService.TargetManagementItemTemplate_Insert(new RaldeDexWS_IIS.ObjectTargetTemplate() { GuidTargetTemplate = face.RecognizedGuidTargetTemplate, GuidTargetItem = _item.GuidTargetItem, GuidTargetProfile = _item.GuidTargetProfile, GuidTargetSet = _item.GuidTargetSet, UserCreatedGuid = _item.UserCreatedGuid, UserCreatedUsername = _item.UserCreatedUsername, DateCreated = ((int)(DateTime.Now - (new DateTime(1970, 1, 1))).TotalSeconds).ToString(), Image = mainWindow.CONVERT.DrawingImageToByteArray(face.DetectedDrawingImage), Template = face.DetectedTemplate, Name = face.DetectedTimestamp, TargetAge = face.RecognizedAge, TargetGender = face.RecognizedGender });

                            if (response != "OK")
                            {
                                throw new InvalidOperationException(response);
                            }
                        }
                    }
                 }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.FileName, ex.Message, "Error", "DbTargetManagementItemTemplate.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }

            // Called once per frame, after every qualifying face has been written.
            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);

            return true;
        }

        /// <summary>
        /// Deletes by template guid. Locally this removes every row carrying that guid, and a match
        /// count of zero still returns true. Remotely the template and profile guids are sent and
        /// the server must answer "OK". Failures are logged under the template guid and return
        /// false.
        /// </summary>
        public Boolean Delete(ObjectFrame _item)
        {
            try
            {
                string query = "DELETE FROM target_management_item_template WHERE guid_target_template = @guid_target_template";

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    command.Parameters.Add("@guid_target_template", DbType.String).Value = _item.GuidTargetTemplate;
                    command.ExecuteNonQuery();
                 }
                else
                {
                    RaldeDexWS_IIS.ObjectFrame frame = new RaldeDexWS_IIS.ObjectFrame();
                    frame.GuidTargetTemplate = _item.GuidTargetTemplate;
                    frame.GuidTargetProfile = _item.GuidTargetProfile;

                    string response = mainWindow.webService.TargetManagementItemTemplate_Delete(frame);

                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }                 
                }                
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidTargetTemplate, ex.Message, "Error", "DbTargetManagementItemTemplate.cs", "Delete", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }

            mainWindow.ProjectCheckStatus(null, null, _item.GuidTargetSet);

            return true;
        }

        /// <summary>
        /// Appends to _list, without clearing it first, one ObjectTemplate per template row of
        /// every profile in the set _guid_parent. Each entry combines profile details, the set name
        /// and optional profile alert settings, with gaps filled from the set-level alert record.
        /// On an error it logs, and the entries already appended stay in _list.
        /// </summary>
        public void SelectActiveTemplate(string _guid_parent, List<ObjectTemplate> _list)
        {
            try
            {
                // Fetched once before the loop. It supplies the fallback priority, type, email and
                // SMS flags, recipients and recognition threshold for every row.
                RaldeDexWS_IIS.ObjectTargetSetAlert parent = mainWindow.dbLocal.dbTargetManagementAlert.Select(new RaldeDexWS_IIS.ObjectTargetSet { GuidTargetSet = _guid_parent });

                // The INNER JOINs drop templates whose profile or set row is missing. The LEFT
                // JOIN keeps profiles that have no alert row, and IFNULL then supplies 0 or '' so
                // the "1" checks and recipient merges below still work.
                string query = "SELECT B.guid_target_template, A.guid_target_profile, A.guid_target_set, D.name targetSetName, A.birth_country, A.name targetName, A.surname targetSurname, A.gender, A.age, A.type, A.priority, A.description targetDescription, B.template Template, B.image, B.guid_target_item, IFNULL(C.alert_email,0)alert_email, IFNULL(C.alert_sms,0)alert_sms, IFNULL(C.alert_application,0)alert_application, IFNULL(C.email_recipients,'')email_recipients, IFNULL(C.alert_retention,'0') alert_retention,IFNULL(C.sms_recipients,'')sms_recipients, B.image FROM target_management_profile A INNER JOIN target_management_item_template B ON A.guid_target_profile = B.guid_target_profile INNER JOIN target_management D ON A.guid_target_set = D.guid_target_set LEFT JOIN target_management_profile_alert C ON A.guid_target_profile = C.guid_target_profile WHERE A.guid_target_set = @guid_target_set";

                SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                command.Parameters.Add("@guid_target_set", DbType.String).Value = _guid_parent;
                SQLiteDataReader dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    ObjectTemplate template = new ObjectTemplate();

                    template.Guid = dataReader["guid_target_template"].ToString();
                    template.GuidTargetProfile = dataReader["guid_target_profile"].ToString();
                    template.GuidTargetSet = dataReader["guid_target_set"].ToString();
                    template.TargetCountry = dataReader["birth_country"].ToString();
                    template.GuidTargetItem = dataReader["guid_target_item"].ToString();
                    template.TargetSetName = dataReader["targetSetName"].ToString();
                    template.TargetName = dataReader["targetName"].ToString() + " " + dataReader["targetSurname"].ToString();
                    // Gender code 1 maps to Male, 2 to Female and any other number to n/a;
                    // non-numeric text throws. An age of "-1" is shown as n/a.
                    template.TargetGender = int.Parse(dataReader["gender"].ToString()) == 1 ? "Male" : int.Parse(dataReader["gender"].ToString()) == 2 ? "Female" : "n/a";
                    template.TargetAge = dataReader["age"].ToString() == "-1" ? "n/a" : dataReader["age"].ToString();
                    template.TargetDescription = dataReader["targetDescription"].ToString();

                    // A priority of "p0" means the row inherits the set's priority. Both
                    // dictionary lookups throw if the code is missing, which ends the loop.
                    if (dataReader["priority"].ToString() != "p0")
                    {
                        template.TargetPriority = dataReader["priority"].ToString();
                        template.TargetPriorityName = mainWindow.dictionaryPriority[template.TargetPriority];
                        template.TargetPriorityColor = mainWindow.dictionaryPriorityColor[template.TargetPriority];
                    }
                    else
                    {
                        template.TargetPriority = parent.TargetPriority;
                        template.TargetPriorityName = mainWindow.dictionaryPriority[parent.TargetPriority];
                        template.TargetPriorityColor = mainWindow.dictionaryPriorityColor[parent.TargetPriority];
                    }

                    // "t0" works the same way for type, and the stored TargetType is the
                    // dictionary's value rather than the code.
                    if (dataReader["type"].ToString() != "t0")
                    {
                        template.TargetType = mainWindow.dictionaryTargetType[dataReader["type"].ToString()];
                    }
                    else
                    {
                        template.TargetType = mainWindow.dictionaryTargetType[parent.TargetType];
                    }

                    // The application alert comes from the profile alone. Email and SMS are on
                    // when either the profile has "1" or the set's flag parses as true with
                    // bool.Parse.
                    template.AlertApplication = dataReader["alert_application"].ToString() == "1" ? true : false;

                    if (dataReader["alert_email"].ToString() == "1")
                        template.AlertEmail = true;
                    else if (bool.Parse(parent.AlertEmail))
                        template.AlertEmail = true;
                    else
                        template.AlertEmail = false;

                    if (dataReader["alert_sms"].ToString() == "1")
                        template.AlertSms = true;
                    else if (bool.Parse(parent.AlertSms))
                        template.AlertSms = true;
                    else
                        template.AlertSms = false;

                    // Recipients are the profile list followed by the set list, joined by ";". For
                    // example "a;b" and "c" give "a;b;c"; an empty profile list takes the set
                    // list, and an empty set list keeps the profile list.
                    if (template.AlertEmail)
                    {
                        template.AlertRecipientsEmail = dataReader["email_recipients"].ToString();

                        if (template.AlertRecipientsEmail != "" && parent.EmailRecipients != "")                                                       
                            template.AlertRecipientsEmail = template.AlertRecipientsEmail + ";" + parent.EmailRecipients;
                        else if (parent.EmailRecipients != "")
                            template.AlertRecipientsEmail = parent.EmailRecipients;
                    }

                    if (template.AlertSms)
                    {
                        template.AlertRecipientsSms = dataReader["sms_recipients"].ToString();

                        if (template.AlertRecipientsSms != "" && parent.SmsRecipients != "")
                            template.AlertRecipientsSms = template.AlertRecipientsSms + ";" + parent.SmsRecipients;
                        else if (parent.SmsRecipients != "")
                            template.AlertRecipientsSms = parent.SmsRecipients;
                    }

                    // The threshold is assigned only when the set enables it; otherwise the
                    // ObjectTemplate's own default stays in place.
                    if (bool.Parse(parent.ThresholdRecognitionEnabled))
                        template.ThresholdRecognition = int.Parse(parent.ThresholdRecognition);

                    // A profile with no alert row reaches here with '0' from IFNULL, giving a
                    // retention of 0.
                    template.AlertRetention = int.Parse(dataReader["alert_retention"].ToString());
                    template.Template = (byte[])dataReader["template"];
                    template.Image = (byte[])dataReader["image"];

                    _list.Add(template);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_guid_parent, ex.Message, "Error", "DbTargetManagementItemTemplate.cs", "GetTargetTemplateByListId", mainWindow.selectedObjectSysConnection.Name));
            }
        }
       
        /// <summary>
        /// Returns the templates of one set joined to their profile's name and surname, optionally
        /// narrowed by gender and an age range taken from the search. Non-numeric age text throws,
        /// and the caught error returns the list built so far.
        /// </summary>
        public List<RaldeDexWS_IIS.ObjectTargetTemplate> SelectByParent(DataManagementSearch _dataManagementSearch)
        {
            List<RaldeDexWS_IIS.ObjectTargetTemplate> templates = new List<RaldeDexWS_IIS.ObjectTargetTemplate>();

            try
            {
                string filter = "";

                // Gender is compared as quoted text, producing for example " WHERE gender = '1' ".
                if (_dataManagementSearch.Gender != "")
                {
                    if (_dataManagementSearch.Gender != "")
                        filter = " WHERE gender = " + SqlStringLiteral(_dataManagementSearch.Gender) + " ";
                }

                // A lower bound alone gives age >= from, an upper bound alone gives age <= to, and
                // both give an inclusive BETWEEN. For example gender "1" with AgeFrom "20" yields
                // " WHERE gender = '1'  AND  age >= 20".
                if (_dataManagementSearch.AgeFrom != "" || _dataManagementSearch.AgeTo != "")
                {
                    if (filter != "")
                        filter += " AND ";
                    else
                        filter += " WHERE ";

                    if (_dataManagementSearch.AgeFrom != "" && _dataManagementSearch.AgeTo == "")
                        filter += " age >= " + int.Parse(_dataManagementSearch.AgeFrom).ToString();
                    else if (_dataManagementSearch.AgeFrom == "" && _dataManagementSearch.AgeTo != "")
                        filter += " age <= " + int.Parse(_dataManagementSearch.AgeTo).ToString();
                    else if (_dataManagementSearch.AgeFrom != "" && _dataManagementSearch.AgeTo != "")
                        filter += " age BETWEEN " + int.Parse(_dataManagementSearch.AgeFrom).ToString() + " AND " + int.Parse(_dataManagementSearch.AgeTo).ToString();
                }

                // The filters run inside a subquery aliased A that keeps only the columns the
                // outer query needs. With no filter, the table itself is aliased A, so the outer
                // query reads the same either way.
                if (filter != "")
                    filter = "(SELECT guid_target_profile, image, template, guid_target_set FROM target_management_item_template " + filter + ") A";
                else
                    filter = "target_management_item_template A";

                // The set condition sits in the outer query and applies with or without the
                // subquery. The INNER JOIN drops templates whose profile row is missing.
                string query = "SELECT A.guid_target_profile, A.template, B.name, B.surname, A.image FROM " + filter + " INNER JOIN target_management_profile B ON A.guid_target_profile = B.guid_target_profile WHERE A.guid_target_set = " + SqlStringLiteral(_dataManagementSearch.GuidTargetSet);

                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    SQLiteCommand command = new SQLiteCommand(query, mainWindow.dbLocal.sqliteConnection);
                    SQLiteDataReader dataReader = command.ExecuteReader();
                 
                    while (dataReader.Read())
                    {
                        templates.Add(new RaldeDexWS_IIS.ObjectTargetTemplate()
                        {
                            GuidTargetProfile = dataReader["guid_target_profile"].ToString(),
                            TargetName = dataReader["name"].ToString() + " " + dataReader["surname"].ToString(),
                            Template = (byte[])dataReader["template"],
                            Image = (byte[])dataReader["image"]
                        });
                    }
                }
                else
                {
                    // The remote path returns the server's array directly, with whatever fields
                    // the server fills.
                    return mainWindow.webService.TargetManagementItemTemplate_SelectByParent(query).ToList();
                }
            }
            catch (Exception ex)
            {
                return templates;
            }

            return templates;
        }

        /// <summary>
        /// Wraps text in single quotes and doubles any quote inside it, so it's becomes 'it''s'. A
        /// null value becomes the empty literal ''.
        /// </summary>
        private static string SqlStringLiteral(string _value)
        {
            return "'" + (_value ?? "").Replace("'", "''") + "'";
        }
    }
}
