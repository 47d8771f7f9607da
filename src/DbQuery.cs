using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RaldeDex
{
    /// <summary>
    /// Fills the @name values of one query: as SQLite parameters for the local database, or as
    /// quoted literals in the SQL text that the web service runs for a server connection.
    /// </summary>
    internal static class DbQuery
    {
        public static SQLiteCommand Command(string _sql, Dictionary<string, object> _values, SQLiteConnection _connection)
        {
            SQLiteCommand command = new SQLiteCommand(_sql, _connection);
            foreach (KeyValuePair<string, object> value in _values)
            {
                command.Parameters.AddWithValue(value.Key, value.Value ?? DBNull.Value);
            }
            return command;
        }

        public static string Text(string _sql, Dictionary<string, object> _values)
        {
            return Regex.Replace(_sql, @"@\w+", match => _values.ContainsKey(match.Value) ? Literal(_values[match.Value]) : match.Value);
        }

        private static string Literal(object _value)
        {
            if (_value == null) return "NULL";
            if (_value is int || _value is long) return Convert.ToString(_value, CultureInfo.InvariantCulture);
            return "'" + Convert.ToString(_value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }
    }
}
