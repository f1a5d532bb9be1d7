/*
 * Service class that forwards reads and writes of settings to the static SettingManager;
 * GetSettings returns one SettingViewModel rather than a list.
 */
using BLL;
using JALNOREL.Common.Models.ViewModels;

namespace SelreLin
{
    public class SettingManagerService : ISettingManagerService
    {
        public SettingViewModel UpdateSetting(SettingViewModel setting)
        {
            return SettingManager.UpdateSetting(setting);
        }

        public SettingViewModel InsertSetting(SettingViewModel setting)
        {
            return SettingManager.InsertSetting(setting);
        }

        public SettingViewModel GetSettings()
        {
            return SettingManager.GetSettings();
        }
    }
}
