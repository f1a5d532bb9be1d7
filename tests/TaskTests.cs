/*
 * Exercises the task service end to end: it sets up a role, a list created with that role's id, a
 * member user assigned to that role, and two list items, the second of which is then updated. It
 * then checks task counts, paging, lookup by id, per-user status and take-over, with each service
 * call run through ServiceHelper.Use.
 */
using System;
using System.Linq;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;
using Xunit;
using static SelreLin.Tests.ListTests;

namespace SelreLin.Tests
{
    public class TaskTests
    {
        [Fact]
        public void Tasks_ByCriteriaAndPage_StatusForEachUser_AndTakeOver()
        {
            var firstRole = ServiceHelper<IRoleManagerService>.Use(s => s.InsertRole(new RoleViewModel { Name = "first", IsActive = true }));
            var list = NewList(firstRole.Id, Guid.NewGuid());
            var member = ServiceHelper<IUserManagerService>.Use(s => s.InsertUser(new UserViewModel { UserName = Helpers.Unique("m"), IsActive = true }));
            ServiceHelper<IUserManagerService>.Use(s => s.InsertUserRole(new UserRoleViewModel { UserId = member.Id, RoleId = firstRole.Id }));
            var first = ServiceHelper<IListManagerService>.Use(s => s.InsertListItem(list.Id, null, English, Values("a"), Editor, null)).ContentId;
            var second = ServiceHelper<IListManagerService>.Use(s => s.InsertListItem(list.Id, null, English, Values("b"), Editor, null)).ContentId;
            // Updating the second item gives it a task of type Update, while the first item keeps
            // its Insert task.
            ServiceHelper<IListManagerService>.Use(s => s.UpdateListItem(list.Id, second, English, Values("c"), Editor, null));

            ServiceHelper<ITaskManagerService>.Use(s =>
            {
                Assert.Equal(2, s.GetTaskCountByCriteria(null, firstRole.Id, false, null));
                // With the third argument true and the type filter set to Insert, only one of the
                // two tasks is counted.
                Assert.Equal(1, s.GetTaskCountByCriteria(null, firstRole.Id, true, (int)TaskType.Insert));
                // A page size of 1 puts the updated second item on page 1 and the first item on
                // page 2, while TotalCount still reports both.
                var page = s.GetTasksByCriteria(1, 1, null, firstRole.Id, false, null, null);
                Assert.Equal(2, page.TotalCount);
                Assert.Equal(second, page.Tasks.Single().ContentId);
                Assert.Equal(TaskType.Update, page.Tasks[0].TaskType);
                Assert.Equal(first, s.GetTasksByCriteria(2, 1, null, firstRole.Id, false, null, null).Tasks.Single().ContentId);
                Assert.Equal(page.Tasks[0].Id, s.GetTaskById(page.Tasks[0].Id).Id);

                // The same task reads as waiting for the member's own role, but as waiting for
                // another role when asked as Editor.
                Assert.Equal(ListItemTaskStatus.WaitingForUserRole, s.GetListItemTaskStatusByListIdContentIdUserId(list.Id, first, member.Id));
                Assert.Equal(ListItemTaskStatus.WaitingForAnotherRole, s.GetListItemTaskStatusByListIdContentIdUserId(list.Id, first, Editor.Id));
                // Taking over with a type the item's task doesn't have returns null. Taking over
                // with Insert assigns the task to the member, which changes both users' status and
                // lets a filter by the member's id count it.
                Assert.Null(s.TakeOver(list.Id, first, member.Id, TaskType.Update));
                Assert.Equal(member.Id, s.TakeOver(list.Id, first, member.Id, TaskType.Insert).UserId);
                Assert.Equal(ListItemTaskStatus.TakenOverByUser, s.GetListItemTaskStatusByListIdContentIdUserId(list.Id, first, member.Id));
                Assert.Equal(ListItemTaskStatus.TakenOverByAnotherUser, s.GetListItemTaskStatusByListIdContentIdUserId(list.Id, first, Editor.Id));
                Assert.Equal(1, s.GetTaskCountByCriteria(member.Id, null, false, null));
                // A content id with no task yields a null status.
                Assert.Null(s.GetListItemTaskStatusByListIdContentIdUserId(list.Id, Guid.NewGuid(), member.Id));
            });
        }
    }
}
