/*
 * Forwards role queries and changes straight to the RoleManager class and returns its results
 * unchanged, with no mapping, validation or exception handling. ControlSlug passes a slug and a
 * role id through for RoleManager's check, and DeleteRole returns RoleManager's integer result as
 * is.
 */
using BLL;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;

namespace SelreLin
{
    public class RoleManagerService : IRoleManagerService
    {
        public List<RoleViewModel> GetActiveRoles()
        {
            return RoleManager.GetActiveRoles();
        }

        public RoleViewModel GetRoleById(Guid id)
        {
            return RoleManager.GetRoleById(id);
        }

        public RoleViewModel InsertRole(RoleViewModel role)
        {
            return RoleManager.InsertRole(role);
        }

        public RoleViewModel UpdateRole(RoleViewModel role)
        {
            return RoleManager.UpdateRole(role);
        }

        public int DeleteRole(Guid id)
        {
            return RoleManager.DeleteRole(id);
        }


        public bool ControlSlug(string slug, Guid id)
        {
            return RoleManager.ControlSlug(slug, id);
        }
    }
}
