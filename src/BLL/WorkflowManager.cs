using System;
using System.Collections.Generic;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    /// <summary>A list's approval steps, in OrderNo.</summary>
    public static class WorkflowManager
    {
        private const string Columns = "ListId,RoleId,OrderNo";

        public static ListWorkflowViewModel GetListWorkflowById(int id)
        {
            return Db.First<ListWorkflowViewModel>("SELECT * FROM listworkflow WHERE Id=@id", new { id });
        }

        public static List<ListWorkflowViewModel> GetListWorkflowsByListId(int listId)
        {
            return Db.Query<ListWorkflowViewModel>("SELECT * FROM listworkflow WHERE ListId=@listId ORDER BY OrderNo, Id", new { listId });
        }

        public static ListWorkflowViewModel InsertListWorkflow(ListWorkflowViewModel listWorkflow)
        {
            return Db.Insert<ListWorkflowViewModel>("listworkflow", Columns, listWorkflow);
        }

        public static ListWorkflowViewModel UpdateListWorkflow(ListWorkflowViewModel listWorkflow)
        {
            return Db.Update<ListWorkflowViewModel>("listworkflow", Columns, listWorkflow);
        }

        public static int DeleteListWorkflow(int id)
        {
            return Db.Execute("DELETE FROM listworkflow WHERE Id=@id", new { id });
        }

        /// <summary>The RoleId of the step after the role's step; the first step's when the role has none; Guid.Empty after the last step or without steps.</summary>
        public static Guid GetNextWorkflow(int listId, Guid roleId)
        {
            var steps = GetListWorkflowsByListId(listId);
            var index = steps.FindIndex(s => s.RoleId == roleId) + 1;
            return index < steps.Count ? steps[index].RoleId : Guid.Empty;
        }

        /// <summary>The step before the role's step; null at the first step.</summary>
        public static ListWorkflowViewModel GetPrevWorkflow(int listId, Guid roleId)
        {
            var steps = GetListWorkflowsByListId(listId);
            var index = steps.FindIndex(s => s.RoleId == roleId);
            return index > 0 ? steps[index - 1] : null;
        }
    }
}
