/*
 * Reads and writes role rows, whose Guid keys are made here when the caller leaves them empty.
 * ControlSlug lets a caller check slug uniqueness before saving.
 */
using System;
using System.Collections.Generic;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class RoleManager
    {
        private const string Columns = "Name,Slug,IsActive";

        public static List<RoleViewModel> GetActiveRoles()
        {
            return Db.Query<RoleViewModel>("SELECT * FROM role WHERE IsActive ORDER BY Name");
        }

        public static RoleViewModel GetRoleById(Guid id)
        {
            return Db.First<RoleViewModel>("SELECT * FROM role WHERE Id=@id", new { id });
        }

        public static RoleViewModel InsertRole(RoleViewModel role)
        {
            if (role.Id == Guid.Empty)
            {
                role.Id = Guid.NewGuid();
            }
            // Id is prepended because Columns leaves it out, which keeps it out of updates.
            return Db.Insert<RoleViewModel>("role", "Id," + Columns, role);
        }

        public static RoleViewModel UpdateRole(RoleViewModel role)
        {
            return Db.Update<RoleViewModel>("role", Columns, role);
        }

        public static int DeleteRole(Guid id)
        {
            // Leaves the role's userrole rows in place; UserManager.DeleteUserRoleByRoleId removes
            // those.
            return Db.Execute("DELETE FROM role WHERE Id=@id", new { id });
        }

        /// <summary>True when a role other than id already has the slug.</summary>
        public static bool ControlSlug(string slug, Guid id)
        {
            // Id<>@id stops a role's own slug counting against it on update. For a role not yet
            // saved, Guid.Empty matches no row that InsertRole wrote.
            return Db.First<bool>("SELECT EXISTS (SELECT 1 FROM role WHERE Slug=@slug AND Id<>@id)", new { slug, id });
        }
    }
}
