/*
 * Service class for per-list workflow steps, each tying a role to a list with an OrderNo; every
 * call goes to the static WorkflowManager unchanged.
 */
using BLL;
using JALNOREL.Common.Models.ViewModels;
using System;
using System.Collections.Generic;

namespace SelreLin
{
    public class WorkflowManagerService : IWorkflowManagerService
    {
        public ListWorkflowViewModel GetListWorkflowById(int id)
        {
            return WorkflowManager.GetListWorkflowById(id);
        }

        public List<ListWorkflowViewModel> GetListWorkflowsByListId(int ListId)
        {
            return WorkflowManager.GetListWorkflowsByListId(ListId);
        }

        public ListWorkflowViewModel InsertListWorkflow(ListWorkflowViewModel listWorkflow)
        {
            return WorkflowManager.InsertListWorkflow(listWorkflow);
        }

        public ListWorkflowViewModel UpdateListWorkflow(ListWorkflowViewModel listWorkflow)
        {
            return WorkflowManager.UpdateListWorkflow(listWorkflow);
        }

        public int DeleteListWorkflow(int id)
        {
            return WorkflowManager.DeleteListWorkflow(id);
        }

        /// <summary>
        /// Returns a bare Guid while GetPrevWorkflow returns a whole ListWorkflowViewModel, so
        /// callers of the two handle different shapes.
        /// </summary>
        public Guid GetNextWorkflow(int listId, Guid roleid)
        {
            return WorkflowManager.GetNextWorkflow(listId, roleid);
        }

        public ListWorkflowViewModel GetPrevWorkflow(int listId, Guid roleid)
        {
            return WorkflowManager.GetPrevWorkflow(listId, roleid);
        }
    }
}
