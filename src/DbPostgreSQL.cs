using System;
using Npgsql;

namespace RaldeDex
{
    /// <summary>
    /// One PostgreSQL connection of a job (source, destination or the RaldeDex server's
    /// database), opened with the connection fields. Open answers "OK" or why it failed.
    /// </summary>
    public class DbPostgreSQL
    {
        public string ConnectionIp;
        public string ConnectionPort;
        public string ConnectionUsername;
        public string ConnectionPassword;
        public string DatabaseName;
        public NpgsqlConnection pgSqlConnection;

        public string Open()
        {
            try
            {
                NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder()
                {
                    Host = ConnectionIp,
                    Port = int.Parse(ConnectionPort),
                    Username = ConnectionUsername,
                    Password = ConnectionPassword
                };
                if (!string.IsNullOrEmpty(DatabaseName)) builder.Database = DatabaseName;

                pgSqlConnection = new NpgsqlConnection(builder.ConnectionString);
                pgSqlConnection.Open();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        public void Close()
        {
            if (pgSqlConnection != null) pgSqlConnection.Close();
        }
    }
}
