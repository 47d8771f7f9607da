/*
 * Saves and loads one media item's recognition settings, either in the local SQLite table or
 * through the web service. The choice is made on every call from the Type of the window's selected
 * connection, so switching connections changes where later calls read and write. Insert stores the
 * whole settings object as JSON next to its item and data set ids. Select reads that JSON back, or
 * asks the service. Both methods catch every exception and write it to the local system log rather
 * than rethrowing it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Newtonsoft.Json;

namespace RaldeDex
{
    /// <summary>
    /// The recognition settings saved for one media item, stored locally as the JSON of its
    /// ObjectDataItemConfig.
    /// </summary>
    public class DbDataManagementItemConfig
    {
        /// <summary>
        /// Shared window that supplies the selected connection, the local database with its log,
        /// and the web service client.
        /// </summary>
        MainWindow mainWindow;

        public DbDataManagementItemConfig(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        /// <summary>
        /// Saves the settings of _item.GuidDataItem, replacing any saved before.
        /// </summary>
        public void Insert(RaldeDexWS_IIS.ObjectDataItemConfig _item)
        {
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO data_management_item_config(guid_data_item, guid_data_set, config) VALUES (@guid_data_item, @guid_data_set, @config)", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_data_item", DbType.String).Value = _item.GuidDataItem;
                        command.Parameters.Add("@guid_data_set", DbType.String).Value = _item.GuidDataSet;
                        // The entire object, ids included, is serialized, so Select can rebuild it
                        // from this column alone.
                        command.Parameters.Add("@config", DbType.String).Value = JsonConvert.SerializeObject(_item);
                        command.ExecuteNonQuery();
                    }
                }
                else
                {
                    string response = mainWindow.webService.DataManagementItemConfig_Insert(_item);
                    // Any reply other than exactly "OK" is thrown so that the catch below logs the
                    // service's reply text.
                    if (response != "OK")
                    {
                        throw new InvalidOperationException(response);
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers get no signal of failure. The log entry is written locally even when the
                // remote connection is selected.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidDataItem, ex.Message, "Error", "DbDataManagementItemConfig.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
            }
        }

        /// <summary>
        /// The saved settings, marked IsDefined; without saved settings the defaults of
        /// FunctionConfig.Initialize, whose GuidDataItem is null and IsDefined false.
        /// </summary>
        public RaldeDexWS_IIS.ObjectDataItemConfig Select(RaldeDexWS_IIS.ObjectDataItem _item)
        {
            RaldeDexWS_IIS.ObjectDataItemConfig config = null;
            try
            {
                if (mainWindow.selectedObjectSysConnection.Type == "Local")
                {
                    using (SQLiteCommand command = new SQLiteCommand("SELECT config FROM data_management_item_config WHERE guid_data_item = @guid_data_item", mainWindow.dbLocal.sqliteConnection))
                    {
                        command.Parameters.Add("@guid_data_item", DbType.String).Value = _item.GuidDataItem;
                        // ExecuteScalar gives null when no row matches and DBNull when the column
                        // is NULL. Both cases leave config null.
                        object json = command.ExecuteScalar();
                        if (json != null && json != DBNull.Value)
                        {
                            config = JsonConvert.DeserializeObject<RaldeDexWS_IIS.ObjectDataItemConfig>(json.ToString());
                            config.IsDefined = true;
                        }
                    }
                }
                else
                {
                    // IsDefined is not set here; it comes as the service returns it.
                    config = mainWindow.webService.DataManagementItemConfig_Select(_item);
                }
            }
            catch (Exception ex)
            {
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog(_item.GuidDataItem, ex.Message, "Error", "DbDataManagementItemConfig.cs", "Select", mainWindow.selectedObjectSysConnection.Name));
            }
            // A missing row, a null reply from the service, or a caught exception all yield the
            // defaults instead of null.
            return config ?? new FunctionConfig().Initialize();
        }
    }
}
