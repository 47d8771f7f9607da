/*
 * Appends one row of eight parameter values and a creation time to the custom_thermal table. It
 * always uses the local SQLite connection, whatever connection type is selected, and it writes
 * errors to the system log instead of passing them on.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RaldeDex
{
    /// <summary>
    /// The log of the thermal screen's settings (threshold, ambient temperature, alerts), one
    /// row per change, in the local database of the machine the camera is on.
    /// </summary>
    public class DbCustomThermal
    {
        MainWindow mainWindow;

        public DbCustomThermal(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
        }

        public void Insert(ObjectCustom _item)
        {
            try
            {
                // The time is whole seconds from 1970-01-01 to DateTime.Now in local time, so one
                // minute and forty seconds past that midnight gives "100".
                Dictionary<string, object> values = new Dictionary<string, object>()
                {
                    { "@param_1", _item.Param_1 }, { "@param_2", _item.Param_2 }, { "@param_3", _item.Param_3 }, { "@param_4", _item.Param_4 },
                    { "@param_5", _item.Param_5 }, { "@param_6", _item.Param_6 }, { "@param_7", _item.Param_7 }, { "@param_8", _item.Param_8 },
                    { "@date_created", ((int)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds).ToString() }
                };
                using (SQLiteCommand command = DbQuery.Command("INSERT INTO custom_thermal(param_1, param_2, param_3, param_4, param_5, param_6, param_7, param_8, date_created) VALUES (@param_1, @param_2, @param_3, @param_4, @param_5, @param_6, @param_7, @param_8, @date_created)", values, mainWindow.dbLocal.sqliteConnection))
                {
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged under the selected connection's name, and the caller is not
                // told.
                mainWindow.dbLocal.dbSystemLog.Insert(new ObjectLog("", ex.Message, "Error", "DbCustomThermal.cs", "Insert", mainWindow.selectedObjectSysConnection.Name));
            }
        }
    }
}
