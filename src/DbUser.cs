/*
 * Reads, signs in, inserts, updates and deletes the rows of the user_management table. Each public
 * method checks the type of mainWindow.selectedObjectSysConnection: on "Local" it runs SQL on the
 * local SQLite connection, and otherwise it hands the same object to the matching web service
 * call. Failures are handled differently per method. Select logs the error and returns what it
 * has, SignIn logs it and rethrows, and UpdatePassword logs it and returns the message.
 * InsertUser, Update and Delete return the message without logging it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RaldeDex
{
    /// <summary>
    /// Users. Passwords reach the database encrypted with Converter.Encrypt: InsertUser, Update
    /// and UpdatePassword are given the encrypted text, and Select returns it as stored.
    /// </summary>
    public class DbUser
    {
        /// <summary>
        /// The only state the class holds. It supplies the connection type, the local SQLite
        /// connection, the web service, the converter used for passwords and the system log.
        /// </summary>
        MainWindow mainWindow;

        public DbUser(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        public List<RaldeDexWS_IIS.ObjectUser> Select()
        {
            List<RaldeDexWS_IIS.ObjectUser> list = new List<RaldeDexWS_IIS.ObjectUser>();
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Rows come back sorted by username, and each one goes through Read. Every
                    // column that Read names must therefore exist in the table.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM user_management ORDER BY username", mainWindow.dbLocal.sqliteConnection))
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read()) list.Add(Read(reader));
                    }
                }
                else
                {
                    // If the service returns null, ToList throws ArgumentNullException. The catch
                    // below logs it and an empty list is returned.
                    return mainWindow.webService.User_Select().ToList();
                }
            }
            catch (Exception ex)
            {
                // The error goes to the local database's system log even when the failing call was
                // to the web service.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbUser.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            // If reading fails part way, the list still holds the rows added before the failure.
            return list;
        }

        /// <summary>
        /// The user whose username and password match, with the password as given (plain text,
        /// as ObjectUser keeps it in memory); null when none matches or the user is disabled.
        /// </summary>
        public RaldeDexWS_IIS.ObjectUser SignIn(string _username, string _password)
        {
            RaldeDexWS_IIS.ObjectUser user = null;
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IFNULL makes a user whose status is null count as enabled; only the exact
                    // text 'Disabled' is excluded. The password is not part of the query, because
                    // it is compared after decryption below.
                    using (SQLiteCommand command = new SQLiteCommand("SELECT * FROM user_management WHERE username = @username AND IFNULL(status, '') <> 'Disabled'", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@username", DbType.String).Value = _username;
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // Only the first matching row is used if several users share the
                            // username.
                            if (reader.Read()) user = Read(reader);
                        }
                    }
                    // The stored encrypted text is decrypted and compared with the plain text
                    // given. A wrong password drops the user, so the caller gets the same null as
                    // for an unknown username.
                    if (user != null && mainWindow.CONVERT.Decrypt(user.Password) != _password) user = null;
                }
                else
                {
                    // Passwords travel encrypted, as they do to User_Insert and User_Update.
                    user = mainWindow.webService.User_SignIn(_username, mainWindow.CONVERT.Encrypt(_password));
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_username, ex.Message, "Error", "DbUser.cs", "SignIn", mainWindow.selectedObjectSysConnection.Name));
                // Not a refusal: MainWindow shows the error itself.
                throw;
            }
            // Both paths replace whatever password the user object carries with the plain text
            // that was entered.
            if (user != null) user.Password = _password;
            return user;
        }

        /// <summary>
        /// "OK", a message for a taken username, or the error text.
        /// </summary>
        public string InsertUser(RaldeDexWS_IIS.ObjectUser _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // Only the local path checks for a taken username here; the remote path
                    // returns the service's own answer.
                    if (IsUsernameTaken(_item)) return "User with this username already exists.";

                    using (SQLiteCommand command = new SQLiteCommand("INSERT INTO user_management(guid, guid_user_type, name, surname, username, password, status, license_type, alert_email, alert_sms, alert_application, alert_recipients_email, alert_recipients_sms, alert_retention, date_created, date_activity) VALUES (@guid, @guid_user_type, @name, @surname, @username, @password, @status, @license_type, @alert_email, @alert_sms, @alert_application, @alert_recipients_email, @alert_recipients_sms, @alert_retention, @date_created, @date_activity)", mainWindow.dbLocal.sqliteConnection))
                    {
                        // AddParameters fills every parameter except @date_created, which only the
                        // INSERT statement uses. That is why it is added separately below.
                        AddParameters(command, _item);
                        command.Parameters.Add("@date_created", DbType.String).Value = _item.DateCreated;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The service's string is returned as is, so its wording of success or failure
                    // is the service's own.
                    return mainWindow.webService.User_Insert(_item);
                }
            }
            catch (Exception ex)
            {
                // Local errors come back as the exception text and are not written to the system
                // log.
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Writes everything but the creation date and licence type, which UM_EditUser does not
        /// send; "OK", a message for a taken username, or the error text.
        /// </summary>
        public string Update(RaldeDexWS_IIS.ObjectUser _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    // IsUsernameTaken leaves out the row with this guid, so saving a user without
                    // changing its username is not refused.
                    if (IsUsernameTaken(_item)) return "User with this username already exists.";

                    using (SQLiteCommand command = new SQLiteCommand("UPDATE user_management SET guid_user_type = @guid_user_type, name = @name, surname = @surname, username = @username, password = @password, status = @status, alert_email = @alert_email, alert_sms = @alert_sms, alert_application = @alert_application, alert_recipients_email = @alert_recipients_email, alert_recipients_sms = @alert_recipients_sms, alert_retention = @alert_retention, date_activity = @date_activity WHERE guid = @guid", mainWindow.dbLocal.sqliteConnection))
                    {
                        AddParameters(command, _item);
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    // The remote path, like the local one, returns the text the caller shows, with
                    // "OK" meaning success.
                    return mainWindow.webService.User_Update(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Removes the row with the item's guid and returns "OK", or the error text. No row count
        /// is checked, so a guid that matches nothing still yields "OK".
        /// </summary>
        public string Delete(RaldeDexWS_IIS.ObjectUser _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("DELETE FROM user_management WHERE guid = @guid", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    return mainWindow.webService.User_Delete(_item);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// Stores _item.Password, which the caller has encrypted, for the user _item.Guid; "OK",
        /// else the error.
        /// </summary>
        public string UpdatePassword(RaldeDexWS_IIS.ObjectUser _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("UPDATE user_management SET password = @password WHERE guid = @guid", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@password", DbType.String).Value = _item.Password;
                        command.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
                        // An update that touches no row, for example an unknown guid, is turned
                        // into an error. It is logged and returned as "User not found."
                        if (command.ExecuteNonQuery() != 1) throw new InvalidOperationException("User not found.");
                    }
                }
                else
                {
                    string response = mainWindow.webService.User_UpdatePassword(_item);
                    // Any answer other than "OK" from the service is thrown, so it takes the same
                    // logging path as a local failure.
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                // The user's guid goes into the log entry where the other methods put the username
                // or an empty string.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.Guid, ex.Message, "Error", "DbUser.cs", "UpdatePassword", mainWindow.selectedObjectSysConnection.Name));
                return ex.Message;
            }
            return "OK";
        }

        /// <summary>
        /// True when another row, one with a different guid, already has this username. For
        /// example, renaming user A to "x" is refused only if some user B is "x". It always queries
        /// the local connection, so it is only called on the local path.
        /// </summary>
        private bool IsUsernameTaken(RaldeDexWS_IIS.ObjectUser _item)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM user_management WHERE username = @username AND guid <> @guid", mainWindow.dbLocal.sqliteConnection))
            {
                command.Parameters.Add("@username", DbType.String).Value = _item.Username;
                command.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
                // ExecuteScalar returns the COUNT(*) value, and any count above zero means the
                // username is taken.
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Adds the parameters that INSERT and UPDATE share, all typed as strings, with values
        /// taken from the item as they are.
        /// </summary>
        private void AddParameters(SQLiteCommand _command, RaldeDexWS_IIS.ObjectUser _item)
        {
            _command.Parameters.Add("@guid", DbType.String).Value = _item.Guid;
            _command.Parameters.Add("@guid_user_type", DbType.String).Value = _item.GuidUserType;
            _command.Parameters.Add("@name", DbType.String).Value = _item.Name;
            _command.Parameters.Add("@surname", DbType.String).Value = _item.Surname;
            _command.Parameters.Add("@username", DbType.String).Value = _item.Username;
            _command.Parameters.Add("@password", DbType.String).Value = _item.Password;
            _command.Parameters.Add("@status", DbType.String).Value = _item.Status;
            _command.Parameters.Add("@license_type", DbType.String).Value = _item.LicenseType;
            _command.Parameters.Add("@alert_email", DbType.String).Value = _item.AlertEmail;
            _command.Parameters.Add("@alert_sms", DbType.String).Value = _item.AlertSms;
            _command.Parameters.Add("@alert_application", DbType.String).Value = _item.AlertApplication;
            _command.Parameters.Add("@alert_recipients_email", DbType.String).Value = _item.AlertRecipientsEmail;
            _command.Parameters.Add("@alert_recipients_sms", DbType.String).Value = _item.AlertRecipientsSms;
            _command.Parameters.Add("@alert_retention", DbType.String).Value = _item.AlertRetention;
            _command.Parameters.Add("@date_activity", DbType.String).Value = _item.DateActivity;
        }

        /// <summary>
        /// Maps one row to an ObjectUser by calling ToString on each column. A NULL column becomes
        /// an empty string through DBNull.ToString, so no field is null after a read.
        /// </summary>
        private RaldeDexWS_IIS.ObjectUser Read(SQLiteDataReader _reader)
        {
            return new RaldeDexWS_IIS.ObjectUser()
            {
                Guid = _reader["guid"].ToString(),
                GuidUserType = _reader["guid_user_type"].ToString(),
                Name = _reader["name"].ToString(),
                Surname = _reader["surname"].ToString(),
                Username = _reader["username"].ToString(),
                Password = _reader["password"].ToString(),
                Status = _reader["status"].ToString(),
                LicenseType = _reader["license_type"].ToString(),
                AlertEmail = _reader["alert_email"].ToString(),
                AlertSms = _reader["alert_sms"].ToString(),
                AlertApplication = _reader["alert_application"].ToString(),
                AlertRecipientsEmail = _reader["alert_recipients_email"].ToString(),
                AlertRecipientsSms = _reader["alert_recipients_sms"].ToString(),
                AlertRetention = _reader["alert_retention"].ToString(),
                DateCreated = _reader["date_created"].ToString(),
                DateActivity = _reader["date_activity"].ToString()
            };
        }
    }
}
