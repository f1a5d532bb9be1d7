namespace SelreLin
{
    using System;
    using System.ServiceModel;
	using JALNOREL.Common.Models.Enumeration;
	using JALNOREL.Common.Models.ViewModels;

	/// <summary>
	/// The TaskManagerService interface.
	/// </summary>
	[ServiceContract]
	public interface ITaskManagerService
	{
		#region Methods

		/// <summary>
		///     The get tasks by criteria.
		/// </summary>
		/// <param name="page">
		/// The page.
		/// </param>
		/// <param name="pageSize">
		///     The page size.
		/// </param>
		/// <param name="userId">
		///     The user id.
		/// </param>
		/// <param name="roleId">
		///     The role id.
		/// </param>
		/// <param name="taskType">
		///     The task type. 
		/// </param>
		/// <param name="IsTerminated">The is terminated.</param>		
		/// <param name="defaultLanguage">The default language.</param>
		/// <returns>
		/// The <see cref="TaskListViewModel" />.
		/// </returns>
		[OperationContract]
		TaskListViewModel GetTasksByCriteria(
			int page,
			int pageSize,
			Guid? userId,
			Guid? roleId,
			bool? IsTerminated,
			int? taskType,
			string defaultLanguage);

		/// <summary>
		///     The get task count by criteria.
		/// </summary>
		/// <param name="userId">
		///     The user id.
		/// </param>
		/// <param name="roleId">
		///     The role id.
		/// </param>
		/// <param name="taskType">
		/// The task type.
		/// </param>
		/// <param name="isTerminated">The is terminated.</param>		
		/// <returns>
		///     The count of task.
		/// </returns>
		[OperationContract]
		int GetTaskCountByCriteria(Guid? userId, Guid? roleId, bool? isTerminated, int? taskType);

		/// <summary>
        /// The get list item task status_ by list id_ content id_ user id.
        /// </summary>
        /// <param name="listId">
        /// The list id.
        /// </param>
        /// <param name="contentId">
        /// The content id.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns>
        /// The <see cref="ListItemTaskStatus"/>.
        /// </returns>
        [OperationContract]
		ListItemTaskStatus? GetListItemTaskStatusByListIdContentIdUserId(int listId, Guid? contentId, Guid userId);

        /// <summary>
        /// The take over.
        /// </summary>
        /// <param name="listId">
        /// The list id.
        /// </param>
        /// <param name="contentId">
        /// The content id.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <param name="taskType">
        /// The task type.
        /// </param>
        /// <returns>
        /// The <see cref="TaskViewModel"/>.
        /// </returns>
        [OperationContract]
        TaskViewModel TakeOver(int listId, Guid contentId, Guid userId, TaskType taskType);

	    /// <summary>
	    ///     The get task by id.
	    /// </summary>
	    /// <param name="id">id</param>
	    /// <returns>
	    ///  Filtered task view model.
	    /// </returns>
	    [OperationContract]
	    TaskViewModel GetTaskById(int id);
		#endregion
	}
}
