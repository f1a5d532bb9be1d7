/*
 * Manages user accounts, their role links in userrole, and the account view used at log-on. LogOn
 * and GetAccountByUserName share GetAccount, which attaches the user's roles. User and userrole
 * keys are Guids made here when empty.
 */
using System;
using System.Collections.Generic;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class UserManager
    {
        private const string Columns = "UserName,Password,IsActive";

        public static AccountViewModel LogOn(string userName, string password)
        {
            // Only an active user whose stored Password equals the given value matches; the code
            // treats a null from Db.First as a failed log-on.
            var user = Db.First<UserViewModel>("SELECT * FROM users WHERE UserName=@userName AND Password=@password AND IsActive", new { userName, password });
            return user == null ? null : GetAccount(user);
        }

        public static AccountViewModel GetAccountByUserName(string userName)
        {
            // No IsActive filter here, unlike LogOn.
            var user = Db.First<UserViewModel>("SELECT * FROM users WHERE UserName=@userName", new { userName });
            return user == null ? null : GetAccount(user);
        }

        private static AccountViewModel GetAccount(UserViewModel user)
        {
            // @Id binds to the user's Id; roles come through userrole.
            var roles = Db.Query<RoleViewModel>("SELECT r.* FROM role r JOIN userrole ur ON ur.RoleId=r.Id WHERE ur.UserId=@Id", user);
            return new AccountViewModel { Id = user.Id, UserName = user.UserName, Roles = roles };
        }

        public static List<UserViewModel> GetAll()
        {
            return Db.Query<UserViewModel>("SELECT * FROM users ORDER BY UserName");
        }

        public static UserViewModel GetUserByUserId(Guid id)
        {
            return Db.First<UserViewModel>("SELECT * FROM users WHERE Id=@id", new { id });
        }

        public static UserViewModel Insert(UserViewModel user)
        {
            if (user.Id == Guid.Empty)
            {
                user.Id = Guid.NewGuid();
            }
            // Id is prepended since Columns omits it, so Update never rewrites the key.
            return Db.Insert<UserViewModel>("users", "Id," + Columns, user);
        }

        public static UserViewModel Update(UserViewModel user)
        {
            return Db.Update<UserViewModel>("users", Columns, user);
        }

        public static List<UserViewModel> GetUserByCriteria(bool isActive, string userName)
        {
            // strpos finds userName as a case-sensitive substring. A null name becomes empty,
            // which strpos finds at position 1, so then only isActive filters. Example: "an"
            // matches "plan" but not "PLAN".
            return Db.Query<UserViewModel>("SELECT * FROM users WHERE IsActive=@isActive AND strpos(UserName, @userName) > 0 ORDER BY UserName", new { isActive, userName = userName ?? "" });
        }

        public static List<UserRoleViewModel> GetUserRolesByUserId(Guid userId)
        {
            // Returns link rows, not roles; TaskManager compares their RoleId with a task's.
            return Db.Query<UserRoleViewModel>("SELECT * FROM userrole WHERE UserId=@userId", new { userId });
        }

        public static UserRoleViewModel InsertUserRole(UserRoleViewModel userRole)
        {
            if (userRole.Id == Guid.Empty)
            {
                userRole.Id = Guid.NewGuid();
            }
            return Db.Insert<UserRoleViewModel>("userrole", "Id,UserId,RoleId", userRole);
        }

        public static UserRoleViewModel GetUserRoleById(Guid id)
        {
            return Db.First<UserRoleViewModel>("SELECT * FROM userrole WHERE Id=@id", new { id });
        }

        public static int UserRoleDelete(Guid userRoleId)
        {
            return Db.Execute("DELETE FROM userrole WHERE Id=@userRoleId", new { userRoleId });
        }

        public static int DeleteUserRoleByRoleId(Guid roleId)
        {
            // Removes every user's link to the role, the counterpart of RoleManager.DeleteRole.
            return Db.Execute("DELETE FROM userrole WHERE RoleId=@roleId", new { roleId });
        }
    }
}
