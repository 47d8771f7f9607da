using System;
using System.Data;
using System.Data.SQLite;

namespace RaldeDex
{
    /// <summary>
    /// The program's own error log. It is always written to the local database, whatever the
    /// connection, since each entry names the connection it happened on.
    /// </summary>
    public class DbSystemLog
    {
        MainWindow mainWindow;

        public DbSystemLog(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// A failure to log is dropped, so logging never raises an error of its own.
        /// </summary>
        public void Insert(ObjectLog _item)
        {
            try
            {
                using (SQLiteCommand command = new SQLiteCommand("INSERT INTO system_log(item, message, type, source_file, source_method, connection_name, date_created) VALUES (@item, @message, @type, @source_file, @source_method, @connection_name, @date_created)", mainWindow.dbLocal.sqliteConnection))
                {
                    command.Parameters.Add("@item", DbType.String).Value = _item.Item;
                    command.Parameters.Add("@message", DbType.String).Value = _item.Message;
                    command.Parameters.Add("@type", DbType.String).Value = _item.Type;
                    command.Parameters.Add("@source_file", DbType.String).Value = _item.SourceFile;
                    command.Parameters.Add("@source_method", DbType.String).Value = _item.SourceMethod;
                    command.Parameters.Add("@connection_name", DbType.String).Value = _item.ConnectionName;
                    command.Parameters.Add("@date_created", DbType.String).Value = ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
