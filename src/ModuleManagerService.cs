/*
 * Service class for modules and for the links between modules and roles. Each method passes its
 * arguments to the static ModuleManager and returns its result. Modules have Guid ids and come
 * back either flat or as a tree through ChildModules. The class keeps no state.
 */
using BLL;
using JALNOREL.Common.Models.ViewModels;
using System;
using System.Collections.Generic;

namespace SelreLin
{
    public class ModuleManagerService : IModuleManagerService
    {
        public ModuleViewModel InsertModule(ModuleViewModel module)
        {
            return ModuleManager.InsertModule(module);
        }

        public ModuleViewModel UpdateModule(ModuleViewModel module)
        {
            return ModuleManager.UpdateModule(module);
        }

        public ModuleViewModel GetModuleById(Guid moduleId)
        {
            return ModuleManager.GetModuleById(moduleId);
        }

        public List<ModuleViewModel> GetAllModuleHierarchical()
        {
            return ModuleManager.GetAllModuleHierarchical();
        }

        public List<ModuleViewModel> GetModulesByUserId(Guid userId)
        {
            return ModuleManager.GetModulesByUserId(userId);
        }

        public SiteModuleRoleViewModel InsertSiteModuleRole(SiteModuleRoleViewModel module)
        {
            return ModuleManager.InsertSiteModuleRole(module);
        }

        /// <summary>
        /// Shares the name UpdateModule with the module update but takes a SiteModuleRoleViewModel,
        /// so overload resolution by argument type routes such a call here, to the manager's
        /// UpdateSiteModuleRole.
        /// </summary>
        public SiteModuleRoleViewModel UpdateModule(SiteModuleRoleViewModel module)
        {
            return ModuleManager.UpdateSiteModuleRole(module);
        }

        public int DeleteSiteModuleRole(Guid id)
        {
            return ModuleManager.DeleteSiteModuleRole(id);
        }

        public int DeleteModuleByName(string name)
        {
            return ModuleManager.DeleteModuleByName(name);
        }

        /// <summary>
        /// Name and alias lookups return lists, so more than one module can match; the matching
        /// deletes return an int from the manager.
        /// </summary>
        public List<ModuleViewModel> GetModuleByName(string name)
        {
            return ModuleManager.GetModuleByName(name);
        }

        public List<ModuleViewModel> GetModuleByAlias(string alias)
        {
            return ModuleManager.GetModuleByAlias(alias);
        }

        public int DeleteModuleByAlias(string alias)
        {
            return ModuleManager.DeleteModuleByAlias(alias);
        }
    }
}
