/*
 * Reads and writes module rows and the sitemodulerole rows that grant a module to a role. Both
 * kinds of key are Guids, made here when the caller leaves them empty, so the caller finds the key
 * on the object it passed. GetModulesByUserId joins the grants with a user's userrole rows.
 * GetAllModuleHierarchical links the flat module table into a tree in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class ModuleManager
    {
        /// <summary>
        /// Leaves out Id: inserts prepend it, and the update column list never rewrites it.
        /// </summary>
        private const string Columns = "ParentId,Name,Alias";

        public static ModuleViewModel InsertModule(ModuleViewModel module)
        {
            // Guid.Empty means no key was chosen. A caller-set Id is kept, and the new one is
            // written onto the passed object itself.
            if (module.Id == Guid.Empty)
            {
                module.Id = Guid.NewGuid();
            }
            return Db.Insert<ModuleViewModel>("module", "Id," + Columns, module);
        }

        public static ModuleViewModel UpdateModule(ModuleViewModel module)
        {
            return Db.Update<ModuleViewModel>("module", Columns, module);
        }

        public static ModuleViewModel GetModuleById(Guid moduleId)
        {
            return Db.First<ModuleViewModel>("SELECT * FROM module WHERE Id=@moduleId", new { moduleId });
        }

        /// <summary>The top-level modules, each holding its child modules, to any depth.</summary>
        public static List<ModuleViewModel> GetAllModuleHierarchical()
        {
            var modules = Db.Query<ModuleViewModel>("SELECT * FROM module ORDER BY Name");
            foreach (var module in modules)
            {
                // Every module gets its children from the same list, so the objects link to any
                // depth. Example: A is top-level, B is under A and C is under B. Then
                // A.ChildModules is [B], B.ChildModules is [C], and only A is returned; children
                // stay in Name order.
                module.ChildModules = modules.Where(m => m.ParentId == module.Id).ToList();
            }
            return modules.Where(m => m.ParentId == null).ToList();
        }

        /// <summary>The modules that a site module role grants to one of the user's roles.</summary>
        public static List<ModuleViewModel> GetModulesByUserId(Guid userId)
        {
            // IN collapses duplicates, so a module granted to several of the user's roles comes
            // back once.
            return Db.Query<ModuleViewModel>("SELECT * FROM module WHERE Id IN (SELECT smr.ModuleId FROM sitemodulerole smr JOIN userrole ur ON ur.RoleId=smr.RoleId WHERE ur.UserId=@userId) ORDER BY Name", new { userId });
        }

        public static SiteModuleRoleViewModel InsertSiteModuleRole(SiteModuleRoleViewModel siteModuleRole)
        {
            if (siteModuleRole.Id == Guid.Empty)
            {
                siteModuleRole.Id = Guid.NewGuid();
            }
            return Db.Insert<SiteModuleRoleViewModel>("sitemodulerole", "Id,ModuleId,RoleId", siteModuleRole);
        }

        public static SiteModuleRoleViewModel UpdateSiteModuleRole(SiteModuleRoleViewModel siteModuleRole)
        {
            return Db.Update<SiteModuleRoleViewModel>("sitemodulerole", "ModuleId,RoleId", siteModuleRole);
        }

        public static int DeleteSiteModuleRole(Guid id)
        {
            return Db.Execute("DELETE FROM sitemodulerole WHERE Id=@id", new { id });
        }

        public static List<ModuleViewModel> GetModuleByName(string name)
        {
            return Db.Query<ModuleViewModel>("SELECT * FROM module WHERE Name=@name", new { name });
        }

        public static List<ModuleViewModel> GetModuleByAlias(string alias)
        {
            return Db.Query<ModuleViewModel>("SELECT * FROM module WHERE Alias=@alias", new { alias });
        }

        /// <summary>
        /// Removes every module with that name, not just one.
        /// </summary>
        public static int DeleteModuleByName(string name)
        {
            return Db.Execute("DELETE FROM module WHERE Name=@name", new { name });
        }

        public static int DeleteModuleByAlias(string alias)
        {
            return Db.Execute("DELETE FROM module WHERE Alias=@alias", new { alias });
        }
    }
}
