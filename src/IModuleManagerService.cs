namespace SelreLin
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;

    /// <summary>
    ///     The ModuleManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface IModuleManagerService
    {
		#region Methods

        /// <summary>
        /// The insert module.
        /// </summary>
        /// <param name="module">
        /// The module.
        /// </param>
        /// <returns>
        /// The <see cref="ModuleViewModel"/>.
        /// </returns>
        [OperationContract]
        ModuleViewModel InsertModule(ModuleViewModel module);

        /// <summary>
        /// The update module.
        /// </summary>
        /// <param name="module">
        /// The module.
        /// </param>
        /// <returns>
        /// The <see cref="ModuleViewModel"/>.
        /// </returns>
        [OperationContract(Name = "UpdateModuleModule")]
        ModuleViewModel UpdateModule(ModuleViewModel module);

        /// <summary>
        /// The get module by id.
        /// </summary>
        /// <param name="moduleId">
        /// The module id.
        /// </param>
        /// <returns>
        /// The <see cref="ModuleViewModel"/>.
        /// </returns>
        [OperationContract]
        ModuleViewModel GetModuleById(Guid moduleId);

        /// <summary>
        /// The get all module hierarchical.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<ModuleViewModel> GetAllModuleHierarchical();

        /// <summary>
        /// The get modules by user id.
        /// </summary>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<ModuleViewModel> GetModulesByUserId(Guid userId);

        /// <summary>
        /// The insert site module role.
        /// </summary>
        /// <param name="module">
        /// The module.
        /// </param>
        /// <returns>
        /// The <see cref="SiteModuleRoleViewModel"/>.
        /// </returns>
        [OperationContract]
        SiteModuleRoleViewModel InsertSiteModuleRole(SiteModuleRoleViewModel module);

        /// <summary>
        /// The update module.
        /// </summary>
        /// <param name="module">
        /// The site module role View Model.
        /// </param>
        /// <returns>
        /// The <see cref="SiteModuleRoleViewModel"/>.
        /// </returns>
        [OperationContract(Name = "UpdateModuleSiteModuleRole")]
        SiteModuleRoleViewModel UpdateModule(SiteModuleRoleViewModel module);

        /// <summary>
        /// The delete site module role.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int DeleteSiteModuleRole(Guid id);

        /// <summary>
        /// Delete module by name
        /// </summary>
        /// <param name="name">
        /// The module Name
        /// </param>
        /// <returns>
        /// Result code
        /// </returns>
        [OperationContract]
        int DeleteModuleByName(string name);

        /// <summary>
        ///   Get module by name
        /// </summary>
        /// <param name="name">
        ///   Module name.
        /// </param>
        /// <returns>
        ///   Module view model list
        /// </returns>
        [OperationContract]
        List<ModuleViewModel> GetModuleByName(string name);

        /// <summary>
        /// The Get module by alias.
        /// </summary>
        /// <param name="alias">
        /// The alias.
        /// </param>
        /// <returns>
        ///   Module view model list
        /// </returns>
        [OperationContract]
        List<ModuleViewModel> GetModuleByAlias(string alias);

        /// <summary>
        /// Delete module by alias
        /// </summary>
        /// <param name="alias">
        /// The alias.
        /// </param>
        /// <returns>
        /// Result code
        /// </returns>
        [OperationContract]
        int DeleteModuleByAlias(string alias);

        #endregion
    }
}
