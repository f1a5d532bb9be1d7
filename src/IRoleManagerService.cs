namespace SelreLin
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;

    /// <summary>
    /// The RoleManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface IRoleManagerService
    {
		#region Methods

        /// <summary>
        /// The get active roles.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<RoleViewModel> GetActiveRoles();

        /// <summary>
        /// The get role by id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="RoleViewModel"/>.
        /// </returns>
        [OperationContract]
        RoleViewModel GetRoleById(System.Guid id);

        /// <summary>
        /// The insert role.
        /// </summary>
        /// <param name="role">
        /// The role.
        /// </param>
        /// <returns>
        /// The <see cref="RoleViewModel"/>.
        /// </returns>
        [OperationContract]
        RoleViewModel InsertRole(RoleViewModel role);

        /// <summary>
        /// The update role.
        /// </summary>
        /// <param name="role">
        /// The role.
        /// </param>
        /// <returns>
        /// The <see cref="RoleViewModel"/>.
        /// </returns>
        [OperationContract]
        RoleViewModel UpdateRole(RoleViewModel role);

        /// <summary>
        /// The delete role.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int DeleteRole(System.Guid id);

        /// <summary>
        /// The control slug is exist or not.
        /// </summary>
        /// <param name="slug">
        /// The slug.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        [OperationContract]
        bool ControlSlug(string slug, System.Guid id);

        #endregion
    }
}
