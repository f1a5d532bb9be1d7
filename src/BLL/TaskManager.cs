using System;
using System.Linq;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    /// <summary>The tasks that list item saves open and approvals move (one open task an item).</summary>
    public static class TaskManager
    {
        private const string Criteria = "WHERE (@userId IS NULL OR UserId=@userId) AND (@roleId IS NULL OR RoleId=@roleId) AND (@isTerminated IS NULL OR IsTerminated=@isTerminated) AND (@taskType IS NULL OR TaskType=@taskType)";

        /// <summary>The tasks matching each criterion given, newest first, page `page` (counted from 1); no field shows an item's text, so defaultLanguage selects nothing.</summary>
        public static TaskListViewModel GetTasksByCriteria(int page, int pageSize, Guid? userId, Guid? roleId, bool? isTerminated, int? taskType, string defaultLanguage)
        {
            var tasks = Db.Query<TaskViewModel>($"SELECT * FROM task {Criteria} ORDER BY CreateDate DESC, Id DESC OFFSET @skip LIMIT @pageSize",
                new { userId, roleId, isTerminated, taskType, skip = (page - 1) * pageSize, pageSize });
            return new TaskListViewModel { Tasks = tasks, TotalCount = GetTaskCountByCriteria(userId, roleId, isTerminated, taskType) };
        }

        public static int GetTaskCountByCriteria(Guid? userId, Guid? roleId, bool? isTerminated, int? taskType)
        {
            return Db.First<int>($"SELECT count(*) FROM task {Criteria}", new { userId, roleId, isTerminated, taskType });
        }

        /// <summary>Null when the item has no open task; else whom it waits for, or who took it over.</summary>
        public static ListItemTaskStatus? GetListItemTaskStatusByListIdContentIdUserId(int listId, Guid? contentId, Guid userId)
        {
            var task = contentId == null ? null : GetOpenTask(listId, contentId.Value);
            if (task == null)
            {
                return null;
            }
            if (task.UserId != null)
            {
                return task.UserId == userId ? ListItemTaskStatus.TakenOverByUser : ListItemTaskStatus.TakenOverByAnotherUser;
            }
            return UserManager.GetUserRolesByUserId(userId).Any(r => r.RoleId == task.RoleId) ? ListItemTaskStatus.WaitingForUserRole : ListItemTaskStatus.WaitingForAnotherRole;
        }

        /// <summary>Assigns the item's open task of that type to the user; null when there is none.</summary>
        public static TaskViewModel TakeOver(int listId, Guid contentId, Guid userId, TaskType taskType)
        {
            return Db.First<TaskViewModel>("UPDATE task SET UserId=@userId WHERE ListId=@listId AND ContentId=@contentId AND TaskType=@taskType AND NOT IsTerminated RETURNING *",
                new { listId, contentId, userId, taskType = (int)taskType });
        }

        public static TaskViewModel GetTaskById(int id)
        {
            return Db.First<TaskViewModel>("SELECT * FROM task WHERE Id=@id", new { id });
        }

        internal static TaskViewModel GetOpenTask(int listId, Guid contentId)
        {
            return Db.First<TaskViewModel>("SELECT * FROM task WHERE ListId=@listId AND ContentId=@contentId AND NOT IsTerminated", new { listId, contentId });
        }

        /// <summary>Opens a task at the first step's role when the list has steps (ending the item's open one); false when it has none.</summary>
        internal static bool OpenTask(int listId, Guid contentId, TaskType taskType)
        {
            var steps = WorkflowManager.GetListWorkflowsByListId(listId);
            if (steps.Count == 0)
            {
                return false;
            }
            Db.Execute("UPDATE task SET IsTerminated=true WHERE ListId=@listId AND ContentId=@contentId AND NOT IsTerminated", new { listId, contentId });
            Db.Execute("INSERT INTO task (ListId, ContentId, RoleId, TaskType, CreateDate) VALUES (@listId, @contentId, @RoleId, @taskType, @now)",
                new { listId, contentId, steps[0].RoleId, taskType = (int)taskType, now = DateTime.Now });
            return true;
        }

        /// <summary>Hands the task to the step of roleId, to be taken over anew.</summary>
        internal static void MoveTask(int id, Guid roleId)
        {
            Db.Execute("UPDATE task SET RoleId=@roleId, UserId=NULL WHERE Id=@id", new { id, roleId });
        }

        internal static void TerminateTask(int id)
        {
            Db.Execute("UPDATE task SET IsTerminated=true WHERE Id=@id", new { id });
        }
    }
}
