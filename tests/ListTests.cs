/*
 * Drives list items through their full life: creation per site language with a file, approval into
 * the live set, updates with history, unpublishing and deletion. NewList builds each list with a
 * text column, a file column and an optional chain of approval steps. Count reads how many rows
 * are live (1) or not (0) in one language. English, German and Editor are shared by all tests.
 * Other tests cover multi-step approval and rejection, the combined add/update/delete-and-approve
 * calls, failures on unknown lists, and permission-filtered paging of lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;
using Xunit;
using static SelreLin.Tests.Helpers;

namespace SelreLin.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Both values are passed as site-language ids, so they must match site-language rows in
        /// the database.
        /// </summary>
        public static readonly Guid English = Guid.Parse("6f1c1e4e-0d4f-4b7a-9a57-1b2f6e0e0001"), German = Guid.Parse("6f1c1e4e-0d4f-4b7a-9a57-1b2f6e0e0002");

        /// <summary>
        /// A stub upload carrying the name "a.txt" and three bytes, which the first test reads back
        /// from storage.
        /// </summary>
        private class PostedFile : HttpPostedFileBase
        {
            public override string FileName => "a.txt";
            public override Stream InputStream { get; } = new MemoryStream(new byte[] { 1, 2, 3 });
        }

        private class PostedFiles : HttpFileCollectionBase
        {
            /// <summary>
            /// The file is offered only under "attachment", the file column's field name. Any other
            /// name yields null.
            /// </summary>
            public override HttpPostedFileBase this[string name] => name == "attachment" ? new PostedFile() : null;
        }

        /// <summary>A list with a text column "title" and a file column "attachment", and an approval step for each role given.</summary>
        public static ListViewModel NewList(params Guid[] stepRoles)
        {
            // Title and table name are unique per call, so repeated runs do not collide.
            var list = ServiceHelper<IListManagerService>.Use(s => s.InsertList(new ListViewModel { Title = Unique("list"), TableName = Unique("items") }));
            ServiceHelper<IListManagerService>.Use(s => s.UpdateListColumns(new List<ListColumnViewModel>
            {
                new ListColumnViewModel { ListId = list.Id, FieldName = "title", Title = "Title", TypeId = 1 },
                new ListColumnViewModel { ListId = list.Id, FieldName = "attachment", Title = "Attachment", TypeId = 6 }
            }));
            // Each role becomes one step with OrderNo equal to its position. With no roles the
            // list has no steps, and one approval publishes.
            for (var i = 0; i < stepRoles.Length; i++)
            {
                ServiceHelper<IWorkflowManagerService>.Use(s => s.InsertListWorkflow(new ListWorkflowViewModel { ListId = list.Id, RoleId = stepRoles[i], OrderNo = i }));
            }
            return list;
        }

        /// <summary>
        /// Keys are column field names, so only "title" is set and the file column is filled from
        /// the upload.
        /// </summary>
        public static NameValueCollection Values(string title) => new NameValueCollection { { "title", title } };

        /// <summary>
        /// A new id each run. It is only passed as the acting user and is never inserted as a user.
        /// </summary>
        public static readonly UserViewModel Editor = new UserViewModel { Id = Guid.NewGuid() };

        /// <summary>
        /// isLive is 1 for published rows and 0 for the rest. The line in AndApprove that adds both
        /// counts checks that nothing remains. .Value assumes the list exists, since an unknown
        /// list returns null.
        /// </summary>
        private static int Count(ListViewModel list, int isLive, Guid language) =>
            ServiceHelper<IListManagerService>.Use(s => s.GetListItemCountByListId(list.Id, null, isLive, language.ToString())).Value;

        [Fact]
        public void Item_InTwoLanguagesWithAFile_IsPublishedByOneApproval_ThenUpdatedUnpublishedAndDeleted()
        {
            var list = NewList();
            ServiceHelper<IListManagerService>.Use(s =>
            {
                // A null content id creates new content. The result carries both the new ContentId
                // and the row Id.
                var inserted = s.InsertListItem(list.Id, null, English, Values("hello"), Editor, new PostedFiles());
                Assert.Equal(ResultCode.Success, inserted.ResultCode);
                // Reusing the content id adds a German version of the same content instead of a
                // new item.
                s.InsertListItem(list.Id, inserted.ContentId, German, Values("hallo"), Editor, null);
                Assert.NotNull(s.GetContentById(inserted.ContentId));
                Assert.Equal("a.txt", s.GetListItem(list.Id, inserted.Id)["attachment"]);
                // DataTable.Select filters the version rows to the English one, whose Id is needed
                // to fetch the stored file.
                var version = s.GetLastListItemVersionByListIdContentId(list.Id, inserted.ContentId).Select($"SiteLanguageId = '{English}'").Single();
                // The column is looked up by list title and field name, and the bytes must be
                // exactly those uploaded.
                Assert.Equal(new byte[] { 1, 2, 3 }, s.GetListItemFile(list.Id, (int)version["Id"], s.GetListColumnByListNameFieldName(list.Title, "attachment").Id));

                Assert.Equal(0, Count(list, 1, English));
                // This list has no steps, so a single approval publishes the item.
                s.ApproveListItem(list, inserted.ContentId, English, null, Editor, null);
                Assert.Equal(1, Count(list, 1, English));
                // The approval given for English also makes the German version live.
                Assert.Equal(1, Count(list, 1, German));
                Assert.Equal("hello", s.GetListItemsByListIdFieldNames(list.Id, new Dictionary<string, object> { { "title", "hello" } }, "title DESC", 1, 10, 1, English).Rows[0]["title"]);
                // Foreign-key values map each content id to its title.
                Assert.Equal("hello", s.GetForeignKeyValuesByListName(list.Title, English.ToString()).Single(v => v.Key == inserted.ContentId).Value);

                Assert.Equal(ResultCode.Success, s.UpdateListItem(list.Id, inserted.ContentId, English, Values("changed"), Editor, null).ResultCode);
                Assert.Equal("changed", s.GetListItemByListIdContentIdSitelanguageId(list.Id, inserted.ContentId, English)["title"]);
                // Every update adds a version, newest first: entry 0 is "changed" and entry 1 is
                // "hello".
                var history = s.GetListItemHistory(list.Id, inserted.ContentId);
                Assert.Equal(2, history.Count);
                Assert.Equal("changed", s.GetListItemByListIdContentIdSitelanguageIdBundleGuid(list.Id, inserted.ContentId, English, history[0].BundleGuid)["title"]);
                Assert.Equal("hello", s.GetListItemByListIdContentIdSitelanguageIdBundleGuid(list.Id, inserted.ContentId, English, history[1].BundleGuid)["title"]);
                // The first bundle covers both languages, so two are listed.
                Assert.Equal(2, s.GetListHistorySiteLanguagesByListIdBundleGuid(list.Id, history[1].BundleGuid).Count);
                Assert.Equal(2, s.GetListVersionSiteLanguagesByListIdContentId(list.Id, inserted.ContentId).Count);

                s.UnPublishListItem(list.Id, inserted.ContentId, Editor.Id);
                Assert.Equal(0, Count(list, 1, English));
                // Only the language whose slug is "de" is removed; the English version stays until
                // DeleteListItem.
                s.DeleteListItemSiteLanguage(list.Id, inserted.ContentId, ServiceHelper<ISiteManagerService>.Use(site => site.GetSiteLanguagesBySlug("de")).Id, Editor.Id);
                Assert.Null(s.GetListItemByListIdContentIdSitelanguageId(list.Id, inserted.ContentId, German));
                Assert.NotNull(s.GetListItemByListIdContentIdSitelanguageId(list.Id, inserted.ContentId, English));
                s.DeleteListItem(list.Id, inserted.ContentId, Editor.Id);
                Assert.Null(s.GetListItemByListIdContentIdSitelanguageId(list.Id, inserted.ContentId, English));
            });
        }

        [Fact]
        public void Item_WithTwoSteps_IsPublishedAfterTheSecondApproval_AndARejectionAtTheFirstStepEndsTheTask()
        {
            // Two steps with fresh roles; Editor holds neither, yet each approval call still
            // advances one step.
            var list = NewList(Guid.NewGuid(), Guid.NewGuid());
            ServiceHelper<IListManagerService>.Use(s =>
            {
                var contentId = s.InsertListItem(list.Id, null, English, Values("first"), Editor, null).ContentId;
                s.ApproveListItem(list, contentId, English, null, Editor, null);
                // After the first of two approvals nothing is live yet.
                Assert.Equal(0, Count(list, 1, English));
                s.ApproveListItem(list, contentId, English, null, Editor, null);
                Assert.Equal(1, Count(list, 1, English));
                // Once the last step approves, no task is left for the editor.
                Assert.Null(ServiceHelper<ITaskManagerService>.Use(t => t.GetListItemTaskStatusByListIdContentIdUserId(list.Id, contentId, Editor.Id)));

                s.UpdateListItem(list.Id, contentId, English, Values("second"), Editor, null);
                s.ApproveListItem(list, contentId, English, null, Editor, null);
                // A rejection at the second step leaves a task open.
                s.RejectListItem(list.Id, contentId, Editor.Id);
                Assert.NotNull(ServiceHelper<ITaskManagerService>.Use(t => t.GetListItemTaskStatusByListIdContentIdUserId(list.Id, contentId, Editor.Id)));
                // A rejection at the first step ends the task, and the live row keeps the earlier
                // title "first".
                s.RejectListItem(list.Id, contentId, Editor.Id);
                Assert.Null(ServiceHelper<ITaskManagerService>.Use(t => t.GetListItemTaskStatusByListIdContentIdUserId(list.Id, contentId, Editor.Id)));
                Assert.Equal("first", s.GetListItemsByListIdFieldNames(list.Id, null, null, 1, 1, 1, English).Rows[0]["title"]);
                // With no task left, another rejection fails.
                Assert.Equal(ResultCode.Failed, s.RejectListItem(list.Id, contentId, Editor.Id).ResultCode);

                // Deletion also passes through both steps: the row stays live after one approval
                // and is gone after the second.
                s.DeleteListItem(list.Id, contentId, Editor.Id);
                s.ApproveListItem(list, contentId, English, null, Editor, null);
                Assert.Equal(1, Count(list, 1, English));
                s.ApproveListItem(list, contentId, English, null, Editor, null);
                Assert.Equal(0, Count(list, 1, English));
            });
        }

        [Fact]
        public void AndApprove_PublishesAndRemovesAtOnce_EvenWithSteps()
        {
            // The list has one step, yet these calls publish, update and remove without a separate
            // approval. They take the list title and a user id, not the list and user models.
            var list = NewList(Guid.NewGuid());
            ServiceHelper<IListManagerService>.Use(s =>
            {
                var contentId = s.AddAndApproveListItem(list.Title, null, English, Values("one"), Editor.Id, null).ContentId;
                Assert.Equal(1, Count(list, 1, English));
                s.UpdateAndApproveListItem(list.Title, contentId, English, Values("two"), Editor.Id, null);
                Assert.Equal("two", s.GetListItemsByListIdFieldNames(list.Id, null, null, 1, 1, 1, English).Rows[0]["title"]);
                s.DeleteAndApproveListItem(list.Title, contentId, Editor.Id);
                Assert.Equal(0, Count(list, 1, English) + Count(list, 0, English));
                // An unknown list title gives Failed instead of throwing.
                Assert.Equal(ResultCode.Failed, s.AddAndApproveListItem(Unique("none"), null, English, Values("x"), Editor.Id, null).ResultCode);
            });
        }

        [Fact]
        public void UnknownList_GivesAFailedResultAndNothingFound()
        {
            ServiceHelper<IListManagerService>.Use(s =>
            {
                // An unknown list gives a Failed result on insert, null from the count and item
                // reads, and no foreign-key values.
                Assert.Equal(ResultCode.Failed, s.InsertListItem(-1, null, English, Values("x"), Editor, null).ResultCode);
                Assert.Null(s.GetListItemCountByListId(-1, null, 1, English.ToString()));
                Assert.Null(s.GetListItem(-1, 1));
                Assert.Empty(s.GetForeignKeyValuesByListName(Unique("none"), English.ToString()));
            });
        }

        [Fact]
        public void PagedFilter_ShowsAListOnlyToAUserWhoseRoleHoldsAPermission_AndColumnsPermissionsRelations()
        {
            var list = NewList();
            var role = ServiceHelper<IRoleManagerService>.Use(s => s.InsertRole(new RoleViewModel { Name = "editors", IsActive = true }));
            var user = ServiceHelper<IUserManagerService>.Use(s => s.InsertUser(new UserViewModel { UserName = Unique("u"), IsActive = true }));
            ServiceHelper<IUserManagerService>.Use(s => s.InsertUserRole(new UserRoleViewModel { UserId = user.Id, RoleId = role.Id }));
            ServiceHelper<IListManagerService>.Use(s =>
            {
                // Membership in a role is not enough; the list appears only once that role holds a
                // permission on it.
                Assert.Equal(0, s.GetPagedListByFilter(list.TableName, "", 0, 10, user.Id).TotalCount);
                var permission = s.InsertListPermission(new ListPermissionViewModel { ListId = list.Id, RoleId = role.Id });
                // Substring(3) drops the start of the title, and the match still finds the list,
                // so the filter matches part of the title.
                var paged = s.GetPagedListByFilter(list.TableName, list.Title.Substring(3), 0, 10, user.Id);
                Assert.Equal(list.Id, paged.Items.Single().Id);
                Assert.Equal(1, paged.TotalCount);
                // Page index 1 with size 10 is empty for one match, so pages start at 0.
                Assert.Empty(s.GetPagedListByFilter(list.TableName, "", 1, 10, user.Id).Items);
                Assert.Equal(0, s.GetPagedListByFilter(list.TableName, "", 0, 10, Guid.NewGuid()).TotalCount);
                // GetListByFilter takes no user, and it finds the list after the permission was
                // granted.
                Assert.Equal(list.Id, s.GetListByFilter(list.TableName, "").Single().Id);
                Assert.Contains(s.GetAllList(), l => l.Id == list.Id);
                Assert.Equal(role.Id, s.GetListPermissionById(permission.Id).RoleId);
                Assert.Equal(1, s.DeleteListPermissionModel(permission));
                Assert.Empty(s.GetListPermissionByListId(list.Id));

                list.Title = Unique("renamed");
                Assert.Equal(list.Title, s.ListUpdate(list).Title);
                Assert.Equal("attachment", s.GetListColumnByListIdByTypeId(list.Id, 6).Single().FieldName);
                var column = s.GetListColumnsByListId(list.Id)[0];
                column.Title = "Heading";
                // UpdateListColumns also updates an existing column found by its Id; NewList uses
                // it to add columns.
                s.UpdateListColumns(new List<ListColumnViewModel> { column });
                Assert.Equal("Heading", s.GetListColumnById(column.Id).Title);

                // A list may be related to itself.
                var relation = s.InsertListRelation(new ListRelationViewModel { ListId = list.Id, RelatedListId = list.Id });
                Assert.Equal(relation.Id, s.GetListRelationByListId(list.Id).Single().Id);
                Assert.Equal(1, s.DeleteListRelation(relation.Id));
            });
        }
    }
}
