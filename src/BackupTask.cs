using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;

namespace RaldeDex
{
    /// <summary>
    /// The copy step of a migration job (source "d8" to destination "d4"): the current row of the
    /// source's data_management or data_management_item goes into the same table of the
    /// destination. The columns both tables have are copied, by name, except the destination's
    /// own id; a source of an older version without the owner columns gets the user running the
    /// job as owner.
    /// </summary>
    public class BackupTask
    {
        /// <summary>
        /// The columns of each destination table, read once per connection and table.
        /// </summary>
        private static readonly Dictionary<string, List<string>> DictionaryColumns = new Dictionary<string, List<string>>();

        public bool InsertDataManagement(NpgsqlDataReader _reader, NpgsqlConnection _destination, ObjectJob _job, RaldeDexWS_IIS.ObjectUser _user)
        {
            return Insert("data_management", _reader, _destination, _user);
        }

        public bool InsertDataManagementItem(NpgsqlDataReader _reader, NpgsqlConnection _destination, ObjectJob _job, RaldeDexWS_IIS.ObjectUser _user)
        {
            return Insert("data_management_item", _reader, _destination, _user);
        }

        /// <summary>
        /// False when the row could not be stored, e.g. because the destination has it already.
        /// </summary>
        private bool Insert(string _table, NpgsqlDataReader _reader, NpgsqlConnection _destination, RaldeDexWS_IIS.ObjectUser _user)
        {
            try
            {
                List<string> columns = Columns(_table, _destination);
                Dictionary<string, object> values = new Dictionary<string, object>();
                for (int i = 0; i < _reader.FieldCount; i++)
                {
                    string name = _reader.GetName(i);
                    if (name != "id" && columns.Contains(name)) values[name] = _reader.GetValue(i);
                }
                if (columns.Contains("user_created_guid") && !values.ContainsKey("user_created_guid")) values["user_created_guid"] = _user.Guid;
                if (columns.Contains("user_created_username") && !values.ContainsKey("user_created_username")) values["user_created_username"] = _user.Username;

                List<string> names = values.Keys.ToList();
                using (NpgsqlCommand command = new NpgsqlCommand("INSERT INTO " + _table + "(" + string.Join(", ", names.Select(name => "\"" + name + "\"")) + ") VALUES (" + string.Join(", ", names.Select((name, index) => "@p" + index)) + ")", _destination))
                {
                    for (int i = 0; i < names.Count; i++)
                    {
                        command.Parameters.AddWithValue("p" + i, values[names[i]]);
                    }
                    command.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static List<string> Columns(string _table, NpgsqlConnection _connection)
        {
            string key = _connection.ConnectionString + "|" + _table;
            lock (DictionaryColumns)
            {
                if (!DictionaryColumns.ContainsKey(key))
                {
                    List<string> columns = new List<string>();
                    using (NpgsqlCommand command = new NpgsqlCommand("SELECT column_name FROM information_schema.columns WHERE table_name = @table_name", _connection))
                    {
                        command.Parameters.AddWithValue("table_name", _table);
                        using (NpgsqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read()) columns.Add(reader.GetString(0));
                        }
                    }
                    DictionaryColumns[key] = columns;
                }
                return DictionaryColumns[key];
            }
        }
    }
}
