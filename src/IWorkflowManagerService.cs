namespace SelreLin
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;

    /// <summary>
    /// Contract for the approval workflow steps attached to content lists, where each step is
    /// looked up by list and by role. Workflows are stored by integer id. They can be read by id or
    /// by list, inserted, updated and deleted.
    /// </summary>
    [ServiceContract]
    public interface IWorkflowManagerService
    {
        /// <summary>
        /// The GetListWorkflowById.
        /// </summary>
        /// <param name="id">Unique numeric key</param>
        /// <returns>ListWorkflowViewModel</returns>
        [OperationContract]
	    ListWorkflowViewModel GetListWorkflowById(int id);

        /// <summary>
        /// The GetListWorkflowsByListId.
        /// </summary>
        /// <param name="ListId">Unique numeric key</param>
        /// <returns>List<ListWorkflowViewModel></returns>
        [OperationContract]
        List<ListWorkflowViewModel> GetListWorkflowsByListId(int ListId);

        /// <summary>
        /// The InsertListWorkflow.
        /// </summary>
        /// <param name="listWorkflow">listWorkflow to insert</param>
        /// <returns>The <see cref="ListWorkflowViewModel"/>.
        /// </returns>
        [OperationContract]
        ListWorkflowViewModel InsertListWorkflow(ListWorkflowViewModel listWorkflow);

        /// <summary>
        /// The UpdateListWorkflow.
        /// </summary>
        /// <param name="listWorkflow">listWorkflow to update</param>
        /// <returns>The <see cref="ListWorkflowViewModel"/>.
        /// </returns>
        [OperationContract]
        ListWorkflowViewModel UpdateListWorkflow(ListWorkflowViewModel listWorkflow);

        /// <summary>
        /// The DeleteListWorkflow.
        /// </summary>
        /// <param name="id">listWorkflow to delete</param>
        /// <returns>The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int DeleteListWorkflow(int id);

        /// <summary>
        /// The GetNextWorkflow.
        /// </summary>
        /// <param name="listId">listWorkflow to get</param>
        /// <returns>The <see cref="Guid"/>.
        /// </returns>
        [OperationContract]
        Guid GetNextWorkflow(int listId, Guid roleid);

        /// <summary>
        /// Looks up the workflow step that comes before the one for the given role in the list.
        /// GetNextWorkflow returns only a Guid for the following step, while this method returns
        /// the whole ListWorkflowViewModel for the preceding step.
        /// </summary>
        [OperationContract]
	    ListWorkflowViewModel GetPrevWorkflow(int listId, Guid roleid);
	}
}
