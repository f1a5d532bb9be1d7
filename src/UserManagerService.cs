/*
 * Forwards account, user and user-role operations to the UserManager class and returns its results
 * unchanged, with no mapping, validation or exception handling. Reads, inserts, updates and
 * deletes all pass their arguments through as received, and delete methods return UserManager's
 * integer result directly.
 */
using BLL;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;

namespace SelreLin
{
    public class UserManagerService : IUserManagerService
    {
        /// <summary>
        /// The username and password go to UserManager exactly as received. Nothing is checked or
        /// transformed here, so a failed log-on returns whatever UserManager returns.
        /// </summary>
        public AccountViewModel LogOn(string username, string password)
        {
            return UserManager.LogOn(username, password);
        }

        public AccountViewModel GetAccountByUserName(string UserName)
        {
            return UserManager.GetAccountByUserName(UserName);
        }

        public List<UserViewModel> GetAllUsers()
        {
            return UserManager.GetAll();
        }

        public UserViewModel GetUserByUserId(Guid id)
        {
            return UserManager.GetUserByUserId(id);
        }

        public UserViewModel InsertUser(UserViewModel user)
        {
            return UserManager.Insert(user);
        }

        public UserViewModel UpdateUser(UserViewModel user)
        {
            return UserManager.Update(user);
        }

        /// <summary>
        /// Both filter values are passed through untouched to UserManager.GetUserByCriteria.
        /// </summary>
        public List<UserViewModel> GetUserByCriteria(bool IsActive, string UserName)
        {
            return UserManager.GetUserByCriteria(IsActive, UserName);
        }

        public List<UserRoleViewModel> GetUserRolesByUserId(Guid userId)
        {
            return UserManager.GetUserRolesByUserId(userId);
        }

        public UserRoleViewModel InsertUserRole(UserRoleViewModel UserRole)
        {
            return UserManager.InsertUserRole(UserRole);
        }
        /// <summary>
        /// The Guid parameter named UserRole is forwarded as is, and the int result comes straight
        /// from UserManager.
        /// </summary>
        public int UserRoleDelete(Guid UserRole)
        {
            return UserManager.UserRoleDelete(UserRole);
        }


        public UserRoleViewModel GetUserRoleById(Guid id)
        {
            return UserManager.GetUserRoleById(id);
        }

        public int DeleteUserRoleByRoleId(Guid roleId)
        {
            return UserManager.DeleteUserRoleByRoleId(roleId);
        }
    }
}
