namespace SelreLin
{
	using System;
	using System.Collections.Generic;
	using System.ServiceModel;
	using JALNOREL.Common.Models.ViewModels;

	/// <summary>
	/// The UserManagerService interface.
	/// </summary>
	[ServiceContract]
	public interface IUserManagerService
	{
		#region Methods


		/// <summary>
		/// The log on.
		/// </summary>
		/// <param name="username">
		/// The username.
		/// </param>
		/// <param name="password">
		/// The password.
		/// </param>
		/// <returns>
		/// The <see cref="AccountViewModel"/>.
		/// </returns>
		[OperationContract]
		AccountViewModel LogOn(string username, string password);

		/// <summary>
		/// Looks up an account by user name alone, with no password. LogOn checks a name and
		/// password pair, whereas this call returns the account only from the name.
		/// </summary>
		[OperationContract]
		AccountViewModel GetAccountByUserName(string UserName);

		/// <summary>
		/// Returns every user record with no filter applied. GetUserByCriteria is the filtered
		/// alternative.
		/// </summary>
		[OperationContract]
		List<UserViewModel> GetAllUsers();

		/// <summary>
		/// The get user by user id.
		/// </summary>
		/// <param name="id">
		/// The id.
		/// </param>
		/// <returns>
		/// The <see cref="UserViewModel"/>.
		/// </returns>
		[OperationContract]
		UserViewModel GetUserByUserId(Guid id);
		
		/// <summary>
		/// The get user roles by user id.
		/// </summary>
		/// <param name="userId">
		/// The user id.
		/// </param>
		/// <returns>
		/// The list of <see cref="UserRoleViewModel"/>.
		/// </returns>
		[OperationContract]
		List<UserRoleViewModel> GetUserRolesByUserId(Guid userId);

		/// <summary>
		/// Adds a role assignment for a user and returns the stored assignment as a
		/// UserRoleViewModel.
		/// </summary>
		[OperationContract]
		UserRoleViewModel InsertUserRole(UserRoleViewModel UserRole);

		/// <summary>
		/// Deletes one role assignment, taking the assignment's Guid as its argument. Despite the
		/// parameter name, this is not a user id or a role id. DeleteUserRoleByRoleId removes all
		/// assignments for a role instead.
		/// </summary>
		[OperationContract]
		int UserRoleDelete(Guid UserRole);

		/// <summary>
		/// The insert user.
		/// </summary>
		/// <param name="user">
		/// The user.
		/// </param>
		/// <returns>
		/// The <see cref="UserViewModel"/>.
		/// </returns>
		[OperationContract]
		UserViewModel InsertUser(UserViewModel user);

		/// <summary>
		/// The update user.
		/// </summary>
		/// <param name="user">
		/// The user.
		/// </param>
		/// <returns>
		/// The <see cref="UserViewModel"/>.
		/// </returns>
		[OperationContract]
		UserViewModel UpdateUser(UserViewModel user);

		/// <summary>
		/// Filters users by active flag and user name. IsActive is a plain bool, not a nullable
		/// one, so a call always filters on either active or inactive users and cannot return both.
		/// </summary>
		[OperationContract]
		List<UserViewModel> GetUserByCriteria(bool IsActive, string UserName);

		/// <summary>
		/// The get user role by id.
		/// </summary>
		/// <param name="id">
		/// The id.
		/// </param>
		/// <returns>
		/// The <see cref="UserRoleViewModel"/>.
		/// </returns>
		[OperationContract]
		UserRoleViewModel GetUserRoleById(Guid id);

		/// <summary>
		/// The delete user roles by role id.
		/// </summary>
		/// <param name="roleId">
		/// The role id.
		/// </param>
		/// <returns>
		/// The <see cref="int"/>.
		/// </returns>
		[OperationContract]
		int DeleteUserRoleByRoleId(Guid roleId);


		#endregion
	}
}
