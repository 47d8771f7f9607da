/*
 * Maps ObjectJob objects to rows of job_management in the local SQLite database through one
 * column-to-property table, so Select, Insert and UpdateRun read and write fields by reflection
 * instead of naming each one. Insert writes every mapped column, while UpdateRun writes only the
 * run subset, matched by guid_job. Values turns property values into invariant-culture text keyed
 * "@column", and Select parses that text back: flags from "True" and numbers with an empty value
 * read as 0. InsertAutoEnroll instead follows the selected connection, copying a data item row
 * locally or passing the frame to the web service. Failures are either logged to the system log or
 * returned as text.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// The jobs (JOB_ windows, JOB_List) and the auto-enrol step of the job engine. Jobs run on
    /// this machine, so they are kept in the local database whatever the connection; the service
    /// has no job table.
    /// </summary>
    public class DbJobManagement
    {
        /// <summary>
        /// Gives access to the local connection, the system log, the selected connection and the
        /// web service.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// The columns of a job and the ObjectJob property each one holds.
        /// </summary>
        private static readonly Dictionary<string, string> Columns = new Dictionary<string, string>()
        {
            { "guid_job", "GuidJob" }, { "name", "Name" }, { "job_type", "JobType" }, { "date_created", "DateCreated" }, { "is_active", "IsActive" }, { "is_active_status", "IsActiveStatus" },
            { "source_type", "SourceType" }, { "source_version", "SourceVersion" }, { "source_ip", "SourceIp" }, { "source_port", "SourcePort" }, { "source_username", "SourceUsername" }, { "source_password", "SourcePassword" }, { "source_database", "SourceDatabase" },
            { "destination_type", "DestinationType" }, { "destination_guid", "DestinationGuid" }, { "destination_label", "DestinationLabel" }, { "destination_ip", "DestinationIp" }, { "destination_port", "DestinationPort" }, { "destination_username", "DestinationUsername" }, { "destination_password", "DestinationPassword" }, { "destination_database", "DestinationDatabase" },
            { "raldedex_ip", "RaldeDexIp" }, { "raldedex_port", "RaldeDexPort" }, { "raldedex_username", "RaldeDexUsername" }, { "raldedex_password", "RaldeDexPassword" },
            { "run_elapsed", "RunElapsed" }, { "run_last_run", "RunLastRun" }, { "run_next_run", "RunNextRun" }, { "run_offset", "RunOffset" }, { "run_limit", "RunLimit" }, { "run_processed", "RunProcessed" }, { "run_not_processed", "RunNotProcessed" }, { "run_processed_total", "RunProcessedTotal" }, { "run_repeat_type", "RunRepeatType" }, { "run_repeat_type_label", "RunRepeatTypeLabel" }, { "run_repeat_value", "RunRepeatValue" },
            { "action_increase_sequentially", "ActionIncreaseSequentially" }, { "action_delete_after", "ActionDeleteAfter" }, { "action_backup_errors", "ActionBackupErrors" }, { "is_directory_structure", "IsDirectoryStructure" },
            { "is_check_quality", "IsCheckQuality" }, { "is_check_resolution", "IsCheckResolution" }, { "is_check_rotate", "IsCheckRotate" }, { "group_characters", "GroupCharacters" }, { "param_1", "Param_1" }, { "param_2", "Param_2" }
        };

        /// <summary>
        /// What a run changes: its state, counters, cursors (RunOffset, GroupCharacters) and times.
        /// </summary>
        private static readonly string[] RunColumns = { "is_active", "is_active_status", "run_elapsed", "run_last_run", "run_next_run", "run_offset", "run_processed", "run_not_processed", "run_processed_total", "group_characters" };

        public DbJobManagement(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Every job, newest first.
        /// </summary>
        public List<ObjectJob> Select()
        {
            List<ObjectJob> list = new List<ObjectJob>();
            try
            {
                // SELECT * is read by name below, so every key of Columns must exist as a column
                // in job_management.
                using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM job_management ORDER BY id DESC", mainWindow.dbLocal.sqliteConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    // An exception part-way through leaves the rows read so far in the list, and
                    // the catch returns them.
                    while (reader.Read())
                    {
                        ObjectJob job = new ObjectJob();
                        foreach (KeyValuePair<string, string> column in Columns)
                        {
                            // Each Columns value must match an ObjectJob property name exactly, or
                            // the property is null and the row fails.
                            System.Reflection.PropertyInfo property = typeof(ObjectJob).GetProperty(column.Value);
                            // A NULL column reads as DBNull, whose text is "", so it becomes
                            // false, 0 or "" below.
                            string value = reader[column.Key].ToString();
                            // Only the exact text "True" gives true, so the "True"/"False" text
                            // written by Values round-trips; "1" or "" read as false. An int
                            // column holding "" becomes 0, and non-numeric text throws a
                            // FormatException that ends the read.
                            if (property.PropertyType == typeof(bool)) property.SetValue(job, value == "True");
                            else if (property.PropertyType == typeof(int)) property.SetValue(job, value == "" ? 0 : int.Parse(value, CultureInfo.InvariantCulture));
                            else property.SetValue(job, value);
                        }
                        list.Add(job);
                    }
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbJobManagement.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            return list;
        }

        /// <summary>
        /// "OK" or the error text.
        /// </summary>
        public string Insert(ObjectJob _item)
        {
            try
            {
                // The column list and the parameter list come from the same Columns.Keys in the
                // same order, e.g. "guid_job, name, …" against "@guid_job, @name, …", and Values
                // keys its entries with those same "@" names.
                using (SQLiteCommand command = DbQuery.Command("INSERT INTO job_management(" + string.Join(", ", Columns.Keys) + ") VALUES (@" + string.Join(", @", Columns.Keys) + ")", Values(_item, Columns.Keys), mainWindow.dbLocal.sqliteConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The error text goes back to the caller and is not logged here.
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// "OK" or the error text.
        /// </summary>
        public string Delete(ObjectJob _item)
        {
            try
            {
                // A guid that matches no row deletes nothing and still answers "OK".
                using (SQLiteCommand command = new SQLiteCommand("DELETE FROM job_management WHERE guid_job = @guid_job", mainWindow.dbLocal.sqliteConnection))
                {
                    command.Parameters.AddWithValue("@guid_job", _item.GuidJob);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Stores the job's run state, counters and cursors.
        /// </summary>
        public void UpdateRun(ObjectJob _item)
        {
            try
            {
                // guid_job is not among RunColumns, so the WHERE parameter is added separately.
                // Name, source, destination and other settings columns are left untouched by a
                // run.
                Dictionary<string, object> values = Values(_item, RunColumns);
                values["@guid_job"] = _item.GuidJob;
                // Builds e.g. "UPDATE job_management SET is_active = @is_active, is_active_status
                // = @is_active_status, … WHERE guid_job = @guid_job".
                using (SQLiteCommand command = DbQuery.Command("UPDATE job_management SET " + string.Join(", ", RunColumns.Select(column => column + " = @" + column)) + " WHERE guid_job = @guid_job", values, mainWindow.dbLocal.sqliteConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Nothing is returned, so the caller cannot see a failed write; only the log
                // records it, under the job's GuidJob.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidJob, ex.Message, "Error", "DbJobManagement.cs", "UpdateRun", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// Enrols a media face that auto-enrol matched to target _frame.GuidTargetProfile: a file
        /// of the target with the face picture and the metadata of the media file it was found in
        /// (its secondary id lets a commit job find the post again), and the face template.
        /// </summary>
        public void InsertAutoEnroll(RaldeDexWS_IIS.ObjectTargetProfile _profile, ObjectFrame _frame, RaldeDexWS_IIS.ObjectTargetTemplate _template)
        {
            try
            {
                // A "Local" connection writes to SQLite; any other type sends the frame to the web
                // service.
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Only these values come from the frame and the template; every other file
                    // field is copied from the data item row in the SELECT below.
                    Dictionary<string, object> values = new Dictionary<string, object>()
                    {
                        { "@guid_target_item", _frame.GuidTargetItem }, { "@guid_target_profile", _frame.GuidTargetProfile }, { "@guid_target_set", _frame.GuidTargetSet },
                        { "@file_date_imported", _template.DateCreated }, { "@user_created_guid", _frame.UserCreatedGuid }, { "@user_created_username", _frame.UserCreatedUsername },
                        { "@media", _frame.FrameByteMedia }, { "@guid_data_item", _frame.Guid }
                    };
                    // INSERT … SELECT adds one target item per data_management_item row whose
                    // guid_data_item equals the frame's Guid; if there is none, no item row is
                    // added. The extension is fixed to '.jpg', file_type to '1', is_processed to
                    // 'False', and the frame bytes fill both media and thumbnail.
                    using (SQLiteCommand command = DbQuery.Command("INSERT INTO target_management_item(guid_target_item, guid_target_profile, guid_target_set, file_secondary_id, file_name, file_extension, file_type, file_author, file_author_username, file_date_created, file_date_imported, file_source_name, file_source_type, file_source_domain, file_source_url, file_description, file_url, file_location_name, file_location_country, file_location_state, file_location_city, file_location_address, file_location_postal_code, file_location_description, file_location_coordinates, is_processed, user_created_guid, user_created_username, media, thumbnail) SELECT @guid_target_item, @guid_target_profile, @guid_target_set, file_secondary_id, file_name, '.jpg', '1', file_author, file_author_username, file_date_created, @file_date_imported, file_source_name, file_source_type, file_source_domain, file_source_url, file_description, file_url, file_location_name, file_location_country, file_location_state, file_location_city, file_location_address, file_location_postal_code, file_location_description, file_location_coordinates, 'False', @user_created_guid, @user_created_username, @media, @media FROM data_management_item WHERE guid_data_item = @guid_data_item", values, mainWindow.dbLocal.sqliteConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                    // The face template is stored through the target template table object after
                    // the item row.
                    mainWindow.dbLocal.dbTargetManagementItemTemplate.InsertRow(_template);
                }
                else
                {
                    // Copies the local frame into the service's own ObjectFrame type, carrying
                    // only these fields; _profile is used only on this path.
                    RaldeDexWS_IIS.ObjectFrame frame = new RaldeDexWS_IIS.ObjectFrame() { Guid = _frame.Guid, GuidTargetItem = _frame.GuidTargetItem, GuidTargetProfile = _frame.GuidTargetProfile, GuidTargetSet = _frame.GuidTargetSet, UserCreatedGuid = _frame.UserCreatedGuid, UserCreatedUsername = _frame.UserCreatedUsername, FrameByteMedia = _frame.FrameByteMedia };
                    string response = mainWindow.webService.Job_InsertAutoEnroll(_profile, frame, _template);
                    if (response != "OK")
                    {
                        // A service answer other than "OK" is thrown so the catch below logs it
                        // like a local failure.
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the target item's GUID and are not passed on to the
                // caller.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_frame.GuidTargetItem, ex.Message, "Error", "DbJobManagement.cs", "InsertAutoEnroll", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// The job's values for the columns, as text (flags "True"/"False").
        /// </summary>
        private static Dictionary<string, object> Values(ObjectJob _item, IEnumerable<string> _columns)
        {
            // Keys are "@" plus the column name; values are invariant text, e.g. true gives "True"
            // and 42 gives "42", and a null property gives "". A column missing from Columns
            // throws KeyNotFoundException.
            return _columns.ToDictionary(column => "@" + column, column => (object)Convert.ToString(typeof(ObjectJob).GetProperty(Columns[column]).GetValue(_item), CultureInfo.InvariantCulture));
        }
    }
}
