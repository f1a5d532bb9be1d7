namespace SelreLin
{
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;

    /// <summary>
    ///     The SettingManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface ISettingManagerService
    {
		#region Methods

        /// <summary>
        /// The update setting.
        /// </summary>
        /// <param name="setting">
        /// The setting.
        /// </param>
        /// <returns>
        /// The <see cref="SettingViewModel"/>.
        /// </returns>
        [OperationContract]
        SettingViewModel UpdateSetting(SettingViewModel setting);

        /// <summary>
        /// The insert setting.
        /// </summary>
        /// <param name="setting">
        /// The setting.
        /// </param>
        /// <returns>
        ///  <see cref="SettingViewModel"/>. 
        /// </returns>
        [OperationContract]
        SettingViewModel InsertSetting(SettingViewModel setting);

        /// <summary>
        /// The get settings.
        /// </summary>
        /// <returns>
        ///  The <see cref="SettingViewModel"/>.
        /// </returns>
        [OperationContract]
        SettingViewModel GetSettings();

        #endregion
    }
}
