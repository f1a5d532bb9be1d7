/*
 * Service class for workflow tasks that forwards each call to the static TaskManager and returns
 * its result.
 */
using BLL;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;
using System;

namespace SelreLin
{
    public class TaskManagerService : ITaskManagerService
    {
        /// <summary>
        /// Takes page and pageSize plus nullable filters, all passed as given; taskType is an int?
        /// here while TakeOver takes the TaskType enum.
        /// </summary>
        public TaskListViewModel GetTasksByCriteria(int page, int pageSize, Guid? userId, Guid? roleId, bool? IsTerminated, int? taskType, string defaultLanguage)
        {
            return TaskManager.GetTasksByCriteria(page, pageSize, userId, roleId, IsTerminated, taskType, defaultLanguage);
        }

        public int GetTaskCountByCriteria(Guid? userId, Guid? roleId, bool? isTerminated, int? taskType)
        {
            return TaskManager.GetTaskCountByCriteria(userId, roleId, isTerminated, taskType);
        }

        /// <summary>
        /// Both the contentId and the result are nullable.
        /// </summary>
        public ListItemTaskStatus? GetListItemTaskStatusByListIdContentIdUserId(int listId, Guid? contentId, Guid userId)
        {
            return TaskManager.GetListItemTaskStatusByListIdContentIdUserId(listId, contentId, userId);
        }

        public TaskViewModel TakeOver(int listId, Guid contentId, Guid userId, TaskType taskType)
        {
            return TaskManager.TakeOver(listId, contentId, userId, taskType);
        }

        public TaskViewModel GetTaskById(int id)
        {
            return TaskManager.GetTaskById(id);
        }
    }
}
