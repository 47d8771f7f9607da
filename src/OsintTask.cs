using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MySql.Data.MySqlClient;
using Npgsql;

namespace RaldeDex
{
    /// <summary>
    /// The OSINT jobs of the job engine. They fill the staging tables of the job's PostgreSQL
    /// destination ("d7"), which a PostgreSQL import job then enrols: z_data_management_item with
    /// the posts' pictures and z_target_management_profile / z_target_management_item with the
    /// profiles and their pictures, each picture as Base64 in file_object.
    /// "o1" reads the OSINT collector's MySQL database, tables osint_post and osint_profile (an id
    /// and the fields of ObjectOsintPostItem / ObjectOsintProfileItem in snake case, the picture
    /// in post_object_media / profile_object_media), and leaves out what the RaldeDex database
    /// already holds by the same secondary id. It moves on by id: the last post in RunOffset, the
    /// last profile in GroupCharacters, which the engine stores with the job.
    /// "o2" stages again, downloaded anew from file_url, the files of the RaldeDex database page by
    /// page (RunOffset, RunLimit; the engine moves RunOffset).
    /// </summary>
    public class OsintTask
    {
        private MainWindow mainWindow;
        private ObjectJob SelectedObjectJob;
        private MySqlConnection dbMySQLSource;
        private NpgsqlConnection pgSqlDestination;
        private NpgsqlConnection pgSqlRaldeDex;
        private int limit;
        private long postId;
        private long profileId;

        private static readonly string[] FileColumns = { "file_secondary_id", "file_name", "file_type", "file_author", "file_author_username", "file_date_created", "file_date_imported", "file_source_name", "file_source_type", "file_source_domain", "file_source_url", "file_description", "file_url", "file_location_name", "file_location_country", "file_location_state", "file_location_city", "file_location_address", "file_location_postal_code", "file_location_coordinates", "file_object" };
        private static readonly string[] ProfileColumns = { "file_secondary_id", "name", "surname", "gender", "age", "description", "date_created", "type", "birth_date", "birth_country", "birth_city", "priority" };

        public OsintTask(MainWindow _mainWindow, ObjectJob _job, MySqlConnection _source, NpgsqlConnection _destination, NpgsqlConnection _raldeDex) : this(_mainWindow, _job, _destination, _raldeDex)
        {
            dbMySQLSource = _source;
        }

        public OsintTask(MainWindow _mainWindow, ObjectJob _job, NpgsqlConnection _destination, NpgsqlConnection _raldeDex)
        {
            mainWindow = _mainWindow;
            SelectedObjectJob = _job;
            pgSqlDestination = _destination;
            pgSqlRaldeDex = _raldeDex;
        }

        /// <summary>
        /// Creates the staging tables the destination lacks (with z_data_management_item_error,
        /// where an import keeps the rows that failed) and reads the page size and the cursors;
        /// an empty or unreadable value is 100 rows, from the start.
        /// </summary>
        public void Prepare()
        {
            string fileTable = "guid TEXT PRIMARY KEY, guid_data_set TEXT, guid_target_profile TEXT, " + string.Join(", ", FileColumns.Select(column => column + " TEXT"));
            foreach (string query in new string[] {
                "CREATE TABLE IF NOT EXISTS z_data_management_item (" + fileTable + ")",
                "CREATE TABLE IF NOT EXISTS z_data_management_item_error (LIKE z_data_management_item)",
                "CREATE TABLE IF NOT EXISTS z_target_management_item (" + fileTable + ")",
                "CREATE TABLE IF NOT EXISTS z_target_management_profile (guid TEXT PRIMARY KEY, " + string.Join(", ", ProfileColumns.Select(column => column + " TEXT")) + ")" })
            {
                using (NpgsqlCommand command = new NpgsqlCommand(query, pgSqlDestination))
                {
                    command.ExecuteNonQuery();
                }
            }

            if (!int.TryParse(SelectedObjectJob.RunLimit, out limit) || limit <= 0) limit = 100;
            long.TryParse(SelectedObjectJob.RunOffset, out postId);
            long.TryParse(SelectedObjectJob.GroupCharacters, out profileId);
        }

        /// <summary>
        /// Stages the next page of posts; (done, failed), a post RaldeDex holds already being done.
        /// </summary>
        public (int, int) Run()
        {
            int processed = 0;
            int notProcessed = 0;
            foreach (Dictionary<string, object> post in ReadSource("osint_post", postId))
            {
                postId = Convert.ToInt64(post["id"]);
                SelectedObjectJob.RunOffset = postId.ToString();
                string key = Text(post, "post_key");
                bool isStaged = IsInRaldeDex("data_management_item", key) || post["post_object_media"] is byte[] && Stage("z_data_management_item", File(key, Text(post, "post_author"), "", Seconds(post["post_date"]), Text(post, "post_source"), Text(post, "post_url"), (Text(post, "post_header") + " " + Text(post, "post_text")).Trim(), (byte[])post["post_object_media"]));
                if (isStaged) processed++;
                else notProcessed++;
            }
            return (processed, notProcessed);
        }

        /// <summary>
        /// Stages the next page of profiles, each with its picture as the profile's file; (done,
        /// failed) as for posts.
        /// </summary>
        public (int, int) RunProfile()
        {
            int processed = 0;
            int notProcessed = 0;
            foreach (Dictionary<string, object> profile in ReadSource("osint_profile", profileId))
            {
                profileId = Convert.ToInt64(profile["id"]);
                SelectedObjectJob.GroupCharacters = profileId.ToString();
                string key = Text(profile, "profile_key");
                string gender = Text(profile, "profile_birth_gender").ToLower();
                Dictionary<string, object> values = new Dictionary<string, object>()
                {
                    { "file_secondary_id", key }, { "name", Text(profile, "profile_name") }, { "surname", "" },
                    { "gender", gender.StartsWith("m") ? "1" : gender.StartsWith("f") ? "2" : "0" }, { "age", "" },
                    { "description", Text(profile, "profile_description") }, { "date_created", Now() }, { "type", "t0" },
                    { "birth_date", Text(profile, "profile_birth_date") }, { "birth_country", Text(profile, "profile_birth_country") },
                    { "birth_city", Text(profile, "profile_birth_city") }, { "priority", "p0" }
                };
                bool isStaged = IsInRaldeDex("target_management_profile", key) || profile["profile_object_media"] is byte[] && Stage("z_target_management_profile", values) && Stage("z_target_management_item", File(key, Text(profile, "profile_name"), Text(profile, "profile_username"), Now(), Text(profile, "profile_source"), Text(profile, "profile_url"), Text(profile, "profile_description"), (byte[])profile["profile_object_media"]));
                if (isStaged) processed++;
                else notProcessed++;
            }
            return (processed, notProcessed);
        }

        /// <summary>
        /// Stages the page RunOffset of the RaldeDex files again, each picture downloaded from its
        /// file_url; (staged, failed).
        /// </summary>
        public (int, int) ReRun()
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (NpgsqlCommand command = new NpgsqlCommand("SELECT * FROM data_management_item WHERE COALESCE(file_url, '') <> '' ORDER BY id LIMIT @limit OFFSET @offset", pgSqlRaldeDex))
            {
                command.Parameters.AddWithValue("limit", limit);
                command.Parameters.AddWithValue("offset", long.Parse(SelectedObjectJob.RunOffset));
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
                }
            }

            int processed = 0;
            int notProcessed = 0;
            foreach (Dictionary<string, object> row in rows)
            {
                try
                {
                    Dictionary<string, object> values = FileColumns.Where(row.ContainsKey).ToDictionary(column => column, column => (object)Text(row, column));
                    using (WebClient webClient = new WebClient())
                    {
                        values["file_object"] = Convert.ToBase64String(webClient.DownloadData(Text(row, "file_url")));
                    }
                    values["file_date_imported"] = Now();
                    if (Stage("z_data_management_item", values)) processed++;
                    else notProcessed++;
                }
                catch (Exception)
                {
                    notProcessed++;
                }
            }
            return (processed, notProcessed);
        }

        private List<Dictionary<string, object>> ReadSource(string _table, long _afterId)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (MySqlCommand command = new MySqlCommand("SELECT * FROM " + _table + " WHERE id > @id ORDER BY id LIMIT @limit", dbMySQLSource))
            {
                command.Parameters.AddWithValue("@id", _afterId);
                command.Parameters.AddWithValue("@limit", limit);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read()) rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, reader.GetValue));
                }
            }
            return rows;
        }

        private bool IsInRaldeDex(string _table, string _key)
        {
            using (NpgsqlCommand command = new NpgsqlCommand("SELECT COUNT(*) FROM " + _table + " WHERE file_secondary_id = @key", pgSqlRaldeDex))
            {
                command.Parameters.AddWithValue("key", _key);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// A staged picture: a post's or profile's picture named by its secondary id.
        /// </summary>
        private Dictionary<string, object> File(string _key, string _author, string _authorUsername, string _dateCreated, string _sourceName, string _url, string _description, byte[] _picture)
        {
            Dictionary<string, object> values = FileColumns.ToDictionary(column => column, column => (object)"");
            values["file_secondary_id"] = _key;
            values["file_name"] = _key + ".jpg";
            values["file_type"] = "1";
            values["file_author"] = _author;
            values["file_author_username"] = _authorUsername;
            values["file_date_created"] = _dateCreated;
            values["file_date_imported"] = Now();
            values["file_source_name"] = _sourceName;
            values["file_source_type"] = "OSINT";
            values["file_source_domain"] = Uri.IsWellFormedUriString(_url, UriKind.Absolute) ? new Uri(_url).Host : "";
            values["file_source_url"] = _url;
            values["file_description"] = _description;
            values["file_url"] = _url;
            values["file_object"] = Convert.ToBase64String(_picture);
            return values;
        }

        /// <summary>
        /// Inserts a row under a new guid; false when it could not be stored.
        /// </summary>
        private bool Stage(string _table, Dictionary<string, object> _values)
        {
            try
            {
                List<string> names = new List<string>() { "guid" };
                names.AddRange(_values.Keys);
                using (NpgsqlCommand command = new NpgsqlCommand("INSERT INTO " + _table + "(" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", names.Select(name => "@" + name)) + ")", pgSqlDestination))
                {
                    command.Parameters.AddWithValue("guid", Guid.NewGuid().ToString());
                    foreach (KeyValuePair<string, object> value in _values) command.Parameters.AddWithValue(value.Key, value.Value);
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(SelectedObjectJob.GuidJob, ex.Message, "Error", "OsintTask.cs", "Stage", mainWindow.selectedObjectSysConnection.Name));
                return false;
            }
        }

        private static string Text(Dictionary<string, object> _row, string _column)
        {
            return _row.ContainsKey(_column) ? Convert.ToString(_row[_column]) : "";
        }

        /// <summary>
        /// A date as seconds since 1970-01-01, the form the program stores; a value that is not a
        /// date is kept as it is.
        /// </summary>
        private static string Seconds(object _value)
        {
            return _value is DateTime ? ((long)((DateTime)_value - new DateTime(1970, 1, 1)).TotalSeconds).ToString() : Convert.ToString(_value);
        }

        private static string Now()
        {
            return ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }
    }
}
