/*
 * Reads and writes the settings row, of which only Name is ever written.
 */
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    /// <summary>The settings are one record.</summary>
    public static class SettingManager
    {
        public static SettingViewModel GetSettings()
        {
            // With several rows, the lowest Id wins, so writes to any other row are never read
            // back.
            return Db.First<SettingViewModel>("SELECT * FROM setting ORDER BY Id LIMIT 1");
        }

        public static SettingViewModel InsertSetting(SettingViewModel setting)
        {
            return Db.Insert<SettingViewModel>("setting", "Name", setting);
        }

        public static SettingViewModel UpdateSetting(SettingViewModel setting)
        {
            return Db.Update<SettingViewModel>("setting", "Name", setting);
        }
    }
}
