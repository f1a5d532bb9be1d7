/*
 * Keeps list definitions (lists, columns, permissions and relations) and drives list items through
 * storage, versioning and approval. Each list owns an item table, created by InsertList and
 * widened by UpdateListColumns, whose rows are keyed by ContentId, SiteLanguageId and IsLive.
 * Every save passes through Store, which writes a JSON version and file bytes, then updates or
 * inserts the working row. A content row holds the BundleGuid shared by saves until Publish clears
 * it. TaskManager and WorkflowManager decide whether a save goes live at once: Approve moves an
 * open task along the workflow and publishes or removes the item only after its last step.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using Dapper;
using JALNOREL.Common.Extension;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;
using JALNOREL.Common.Result;
using Newtonsoft.Json;

namespace BLL
{
    /// <summary>
    /// Lists and their items. A list's items live in its own table (TableName): a working row (IsLive 0) and a live row (IsLive 1)
    /// per item (ContentId) and site language (its UniqueId); each save also writes a version, grouped in bundles from one publish to the next.
    /// </summary>
    public static class ListManager
    {
        #region List

        public static ListViewModel GetListById(int id)
        {
            return Db.First<ListViewModel>("SELECT * FROM list WHERE Id=@id", new { id });
        }

        private static ListViewModel GetListByTitle(string title)
        {
            // Callers that address a list by name come here; when titles repeat, the first row
            // returned is used.
            return Db.First<ListViewModel>("SELECT * FROM list WHERE Title=@title", new { title });
        }

        public static List<ListViewModel> GetAllList()
        {
            return Db.Query<ListViewModel>("SELECT * FROM list ORDER BY Id");
        }

        /// <summary>The lists whose TableName and Title contain the given texts (an empty text matches any).</summary>
        public static List<ListViewModel> GetListByFilter(string tableName, string listName)
        {
            // Nulls become empty text because PostgreSQL strpos with an empty needle returns 1, so
            // the test passes, whereas a NULL would drop every row. The match is case-sensitive:
            // tableName ord matches orders.
            return Db.Query<ListViewModel>("SELECT * FROM list WHERE strpos(TableName, @tableName) > 0 AND strpos(Title, @listName) > 0 ORDER BY Id",
                new { tableName = tableName ?? "", listName = listName ?? "" });
        }

        /// <summary>Page pageIndex (counted from 0) of the filtered lists on which one of the user's roles holds a permission.</summary>
        public static PagedList<ListViewModel> GetPagedListByFilter(string tableName, string listName, int pageIndex, int pageSize, Guid userId)
        {
            // Collects the ListIds reachable through any of the user's roles. A list granted to
            // two roles appears twice, which Contains does not mind.
            var permitted = Db.Query<int>("SELECT lp.ListId FROM listpermission lp JOIN userrole ur ON ur.RoleId=lp.RoleId WHERE ur.UserId=@userId", new { userId });
            var lists = GetListByFilter(tableName, listName).Where(l => permitted.Contains(l.Id)).ToList();
            // Paging runs in memory after the permission filter, so TotalCount is the permitted
            // total. For example, pageIndex 2 with pageSize 10 skips 20 and takes up to 10.
            return new PagedList<ListViewModel> { Items = lists.Skip(pageIndex * pageSize).Take(pageSize).ToList(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = lists.Count };
        }

        /// <summary>Stores the list and creates its item table.</summary>
        public static ListViewModel InsertList(ListViewModel list)
        {
            // The row is inserted first so the table is created under the stored TableName. The
            // new table has only the fixed columns; list columns come later through
            // UpdateListColumns.
            list = Db.Insert<ListViewModel>("list", "Title,TableName", list);
            // PostgreSQL folds unquoted names to lower case, so rows read back carry contentid,
            // islive and so on.
            Db.Execute($"CREATE TABLE {list.TableName} (Id serial PRIMARY KEY, ContentId uuid NOT NULL, SiteLanguageId uuid NOT NULL, IsLive int NOT NULL, CreateDate timestamp, UpdateDate timestamp)");
            return list;
        }

        public static ListViewModel ListUpdate(ListViewModel list)
        {
            return Db.Update<ListViewModel>("list", "Title,TableName", list);
        }

        #endregion

        #region ListColumn

        public static List<ListColumnViewModel> GetListColumnsByListId(int listId)
        {
            // Id order decides which column is first, and GetForeignKeyValuesByListName shows that
            // column as an item's text.
            return Db.Query<ListColumnViewModel>("SELECT * FROM listcolumn WHERE ListId=@listId ORDER BY Id", new { listId });
        }

        public static ListColumnViewModel GetListColumnById(int id)
        {
            return Db.First<ListColumnViewModel>("SELECT * FROM listcolumn WHERE Id=@id", new { id });
        }

        public static ListColumnViewModel GetListColumnByListNameFieldName(string listName, string fieldName)
        {
            return Db.First<ListColumnViewModel>("SELECT c.* FROM listcolumn c JOIN list l ON l.Id=c.ListId WHERE l.Title=@listName AND c.FieldName=@fieldName", new { listName, fieldName });
        }

        public static List<ListColumnViewModel> GetListColumnByListIdByTypeId(int listId, int typeId)
        {
            return Db.Query<ListColumnViewModel>("SELECT * FROM listcolumn WHERE ListId=@listId AND TypeId=@typeId ORDER BY Id", new { listId, typeId });
        }

        /// <summary>Saves the columns; a column with Id 0 is new and is added to its list's item table with the SQL type of its data type.</summary>
        public static bool UpdateListColumns(List<ListColumnViewModel> listColumns)
        {
            // Loaded once per call. A TypeId missing from it throws KeyNotFoundException after the
            // earlier columns are already saved.
            var types = DataTypes();
            foreach (var column in listColumns)
            {
                // For an existing column only Title is written, so its FieldName and type stay as
                // the table was built.
                if (column.Id != 0)
                {
                    Db.Update<ListColumnViewModel>("listcolumn", "Title", column);
                    continue;
                }
                Db.Insert<ListColumnViewModel>("listcolumn", "ListId,FieldName,Title,TypeId", column);
                // The new column is added to the item table right after its row is inserted. For
                // example, FieldName Price with SQL type numeric gives ALTER TABLE products ADD
                // COLUMN Price numeric.
                Db.Execute($"ALTER TABLE {GetListById(column.ListId).TableName} ADD COLUMN {column.FieldName} {types[column.TypeId].SqlType}");
            }
            // Failures surface as exceptions; the result is true whenever the loop completes.
            return true;
        }

        private static Dictionary<int, DataTypeViewModel> DataTypes()
        {
            // Keyed by data type Id. Store reads both Name (to spot File columns) and SqlType from
            // the entries.
            return DataSourceManager.GetDataTypes().ToDictionary(t => t.Id);
        }

        #endregion

        #region ListPermission

        public static List<ListPermissionViewModel> GetAllPermissions()
        {
            return Db.Query<ListPermissionViewModel>("SELECT * FROM listpermission ORDER BY Id");
        }

        public static List<ListPermissionViewModel> GetListPermissionByListId(int listId)
        {
            return Db.Query<ListPermissionViewModel>("SELECT * FROM listpermission WHERE ListId=@listId ORDER BY Id", new { listId });
        }

        public static ListPermissionViewModel GetListPermissionById(int id)
        {
            return Db.First<ListPermissionViewModel>("SELECT * FROM listpermission WHERE Id=@id", new { id });
        }

        public static ListPermissionViewModel InsertListPermission(ListPermissionViewModel permission)
        {
            // Each row grants one role a permission on one list; GetPagedListByFilter reads these
            // through userrole.
            return Db.Insert<ListPermissionViewModel>("listpermission", "ListId,RoleId", permission);
        }

        public static ListPermissionViewModel UpdateListPermission(ListPermissionViewModel permission)
        {
            // Rewrites ListId and RoleId of the row with the model's Id, returning null when no
            // row has it.
            return Db.Update<ListPermissionViewModel>("listpermission", "ListId,RoleId", permission);
        }

        public static int DeleteListPermission(int id)
        {
            return Db.Execute("DELETE FROM listpermission WHERE Id=@id", new { id });
        }

        #endregion

        #region ListRelation

        public static ListRelationViewModel InsertListRelation(ListRelationViewModel relation)
        {
            return Db.Insert<ListRelationViewModel>("listrelation", "ListId,RelatedListId", relation);
        }

        public static ListRelationViewModel UpdateListRelation(ListRelationViewModel relation)
        {
            return Db.Update<ListRelationViewModel>("listrelation", "ListId,RelatedListId", relation);
        }

        public static int DeleteListRelation(int id)
        {
            return Db.Execute("DELETE FROM listrelation WHERE Id=@id", new { id });
        }

        public static List<ListRelationViewModel> GetAllListRelation()
        {
            return Db.Query<ListRelationViewModel>("SELECT * FROM listrelation ORDER BY Id");
        }

        public static List<ListRelationViewModel> GetListRelationByListId(int listId)
        {
            return Db.Query<ListRelationViewModel>("SELECT * FROM listrelation WHERE ListId=@listId ORDER BY Id", new { listId });
        }

        #endregion

        #region ListItem reads

        /// <summary>The live items of the list with that Title in that language: ContentId as key, the first column's value as text.</summary>
        public static List<ListForeignKeyValueViewModel> GetForeignKeyValuesByListName(string listName, string defaultLanguage)
        {
            var list = GetListByTitle(listName);
            // The first column by Id serves as the item's display text. A missing list, or a list
            // without columns, yields an empty result.
            var column = list == null ? null : GetListColumnsByListId(list.Id).FirstOrDefault();
            if (column == null)
            {
                return new List<ListForeignKeyValueViewModel>();
            }
            // Only live rows in the given language are read. The cast to text lets any column type
            // fill Value, and Guid.Parse throws FormatException for language text that is not a
            // GUID.
            return Db.Query<ListForeignKeyValueViewModel>($"SELECT ContentId AS Key, CAST({column.FieldName} AS text) AS Value FROM {list.TableName} WHERE IsLive=1 AND SiteLanguageId=@language ORDER BY Id",
                new { language = Guid.Parse(defaultLanguage) });
        }

        private static string Where(int isLive, Guid language, Dictionary<string, object> filters, DynamicParameters parameters)
        {
            // AddDynamicParams merges into whatever the caller already added, such as skip and
            // take.
            parameters.AddDynamicParams(new { isLive, language });
            var where = "WHERE IsLive=@isLive AND SiteLanguageId=@language";
            var index = 0;
            foreach (var filter in filters ?? new Dictionary<string, object>())
            {
                parameters.Add("f" + index, filter.Value);
                where += $" AND {filter.Key}=@f{index++}";
            }
            return where;
        }

        public static int? GetListItemCountByListId(int listId, Dictionary<string, object> filters, int isLive, string defaultLanguage)
        {
            var list = GetListById(listId);
            if (list == null)
            {
                // Returning null rather than 0 tells a missing list apart from an empty one.
                return null;
            }
            var parameters = new DynamicParameters();
            var where = Where(isLive, Guid.Parse(defaultLanguage), filters, parameters);
            return Db.First<int>($"SELECT count(*) FROM {list.TableName} {where}", parameters);
        }

        /// <summary>Rows first to last (counted from 1) of the filtered rows, in the order sortBuilder gives.</summary>
        public static DataTable GetListItemsByListIdFieldNames(int listId, Dictionary<string, object> filters, string sortBuilder, int first, int last, int isLive, Guid defaultLanguage)
        {
            var list = GetListById(listId);
            if (list == null)
            {
                return null;
            }
            // first and last are 1-based and inclusive, so first 11 and last 20 give OFFSET 10
            // LIMIT 10.
            var parameters = new DynamicParameters(new { skip = first - 1, take = last - first + 1 });
            var where = Where(isLive, defaultLanguage, filters, parameters);
            // sortBuilder is ORDER BY text such as Title DESC; without it, rows come in Id order.
            var orderBy = string.IsNullOrEmpty(sortBuilder) ? "Id" : sortBuilder;
            return Table($"SELECT * FROM {list.TableName} {where} ORDER BY {orderBy} OFFSET @skip LIMIT @take", parameters);
        }

        private static DataTable Table(string sql, object parameters)
        {
            using (var connection = Db.Open())
            {
                var table = new DataTable("Items");
                // The reader is read to the end before the connection is disposed, so the table
                // stays usable after return.
                table.Load(connection.ExecuteReader(sql, parameters));
                return table;
            }
        }

        private static NameValueCollection Row(ListViewModel list, string sql, object parameters)
        {
            // sql carries {0} for the table name. Dapper's untyped row is a dictionary from column
            // name to value, or null when nothing matched or the list is missing.
            var row = list == null ? null : (IDictionary<string, object>)Db.First<object>(string.Format(sql, list.TableName), parameters);
            if (row == null)
            {
                return null;
            }
            var values = new NameValueCollection();
            foreach (var value in row)
            {
                // Values become invariant-culture strings, and database nulls become empty strings
                // because Convert.ToString of null yields empty. Keys are the column names as the
                // database returns them.
                values[value.Key] = Convert.ToString(value.Value, CultureInfo.InvariantCulture);
            }
            return values;
        }

        public static NameValueCollection GetListItem(int listId, int listItemId)
        {
            // Found by row Id alone, whatever its language or live state.
            return Row(GetListById(listId), "SELECT * FROM {0} WHERE Id=@listItemId", new { listItemId });
        }

        /// <summary>The working row of the item in that language.</summary>
        public static NameValueCollection GetListItemByListIdContentIdSitelanguageId(int listId, Guid contentId, Guid siteLanguageId)
        {
            return Row(GetListById(listId), "SELECT * FROM {0} WHERE ContentId=@contentId AND SiteLanguageId=@siteLanguageId AND IsLive=0", new { contentId, siteLanguageId });
        }

        public static ContentViewModel GetContentById(Guid id)
        {
            return Db.First<ContentViewModel>("SELECT * FROM content WHERE Id=@id", new { id });
        }

        #endregion

        #region Versions and history

        public static List<ListVersionSiteLanguageViewModel> GetListVersionSiteLanguagesByListIdContentId(int listId, Guid contentId)
        {
            // One row per language in which the content has any version.
            return Db.Query<ListVersionSiteLanguageViewModel>("SELECT DISTINCT ListId, ContentId, SiteLanguageId FROM listitemversion WHERE ListId=@listId AND ContentId=@contentId", new { listId, contentId });
        }

        public static List<ListVersionSiteLanguageViewModel> GetListVersionSiteLanguagesByListId(int listId)
        {
            return Db.Query<ListVersionSiteLanguageViewModel>("SELECT DISTINCT ListId, ContentId, SiteLanguageId FROM listitemversion WHERE ListId=@listId", new { listId });
        }

        /// <summary>The newest version of each language.</summary>
        public static DataTable GetLastListItemVersionByListIdContentId(int listId, Guid contentId)
        {
            // DISTINCT ON keeps the first row of each language in the ORDER BY, and Id DESC makes
            // that the highest Id, which is the newest version.
            return Table("SELECT DISTINCT ON (SiteLanguageId) * FROM listitemversion WHERE ListId=@listId AND ContentId=@contentId ORDER BY SiteLanguageId, Id DESC", new { listId, contentId });
        }

        /// <summary>One entry per bundle (its last version's user and date), newest first.</summary>
        public static List<ListItemHistoryViewModel> GetListItemHistory(int listId, Guid contentId)
        {
            // The inner query keeps each bundle's highest-Id version, and the outer sort orders
            // bundles by that Id. Versions 3 and 5 in bundle A and 7 in bundle B give B (7) then A
            // (5).
            return Db.Query<ListItemHistoryViewModel>("SELECT * FROM (SELECT DISTINCT ON (BundleGuid) BundleGuid, UserId, CreateDate, Id FROM listitemversion " +
                "WHERE ListId=@listId AND ContentId=@contentId ORDER BY BundleGuid, Id DESC) v ORDER BY Id DESC", new { listId, contentId });
        }

        public static List<ListVersionSiteLanguageViewModel> GetListHistorySiteLanguagesByListIdBundleGuid(int listId, string bundleGuid)
        {
            return Db.Query<ListVersionSiteLanguageViewModel>("SELECT DISTINCT ListId, ContentId, SiteLanguageId FROM listitemversion WHERE ListId=@listId AND BundleGuid=@bundleGuid", new { listId, bundleGuid });
        }

        /// <summary>The values of the bundle's newest version in that language.</summary>
        public static NameValueCollection GetListItemByListIdContentIdSitelanguageIdBundleGuid(int listId, Guid contentId, Guid siteLanguageId, string bundleGuid)
        {
            // Data is the JSON object of field name to string that Store wrote; the result is null
            // when that bundle has no version in that language.
            var data = Db.First<string>("SELECT Data FROM listitemversion WHERE ListId=@listId AND ContentId=@contentId AND SiteLanguageId=@siteLanguageId AND BundleGuid=@bundleGuid ORDER BY Id DESC LIMIT 1",
                new { listId, contentId, siteLanguageId, bundleGuid });
            if (data == null)
            {
                return null;
            }
            var values = new NameValueCollection();
            foreach (var value in JsonConvert.DeserializeObject<Dictionary<string, string>>(data))
            {
                values[value.Key] = value.Value;
            }
            return values;
        }

        public static byte[] GetListItemFile(int listId, int listItemVersionId, int listItemColumnId)
        {
            // The join to listitemversion requires the version to belong to listId; the result is
            // null when no file matches.
            return Db.First<byte[]>("SELECT f.Data FROM listitemfile f JOIN listitemversion v ON v.Id=f.ListItemVersionId WHERE v.ListId=@listId AND f.ListItemVersionId=@listItemVersionId AND f.ListColumnId=@listItemColumnId",
                new { listId, listItemVersionId, listItemColumnId });
        }

        #endregion

        #region ListItem saves and workflow

        /// <summary>Writes a version (with the posted files) and the working row of the item in that language; a new content when contentId is null.</summary>
        private static InsertResult Store(ListViewModel list, Guid? contentId, Guid siteLanguageId, NameValueCollection values, Guid userId, HttpFileCollectionBase files)
        {
            if (list == null)
            {
                return new InsertResult { ResultCode = ResultCode.Failed, ResultMessage = "No such list." };
            }
            // One timestamp is used for the content, version and row written by this call.
            var now = DateTime.Now;
            var id = contentId ?? Guid.NewGuid();
            // Creates the content row with a fresh bundle, or keeps the bundle already open. After
            // Publish sets BundleGuid to NULL, COALESCE takes the new value, so all saves between
            // two publishes share one bundle.
            var bundleGuid = Db.First<string>("INSERT INTO content (Id, CreateDate, BundleGuid) VALUES (@id, @now, @bundleGuid) ON CONFLICT (Id) DO UPDATE SET BundleGuid=COALESCE(content.BundleGuid, @bundleGuid) RETURNING BundleGuid",
                new { id, now, bundleGuid = Guid.NewGuid().ToString() });
            var types = DataTypes();
            var columns = GetListColumnsByListId(list.Id);
            // File columns are those whose data type is named File and that have a posted file
            // under their FieldName.
            var fileColumns = columns.Where(c => types[c.TypeId].Name == "File" && files?[c.FieldName] != null).ToList();
            // Works on a copy so the caller's values stay unchanged while file columns take the
            // posted file name as their value.
            var data = new NameValueCollection(values ?? new NameValueCollection());
            fileColumns.ForEach(c => data[c.FieldName] = files[c.FieldName].FileName);

            // The version records every key of data as a JSON object, including keys that match no
            // column; its Id links the files stored below.
            var versionId = Db.First<int>("INSERT INTO listitemversion (ListId, ContentId, SiteLanguageId, Data, UserId, CreateDate, BundleGuid) VALUES (@listId, @id, @siteLanguageId, @data, @userId, @now, @bundleGuid) RETURNING Id",
                new { listId = list.Id, id, siteLanguageId, data = JsonConvert.SerializeObject(data.AllKeys.ToDictionary(k => k, k => data[k])), userId, now, bundleGuid });
            foreach (var column in fileColumns)
            {
                // Each file is read fully into memory and stored with the version and column it
                // belongs to.
                var bytes = new MemoryStream();
                files[column.FieldName].InputStream.CopyTo(bytes);
                Db.Execute("INSERT INTO listitemfile (ListItemVersionId, ListColumnId, FileName, Data) VALUES (@versionId, @Id, @fileName, @bytes)",
                    new { versionId, column.Id, fileName = data[column.FieldName], bytes = bytes.ToArray() });
            }

            // Only columns with a value are written: on update the others keep what they had, and
            // on insert they stay NULL.
            var given = columns.Where(c => data[c.FieldName] != null).ToList();
            var parameters = new DynamicParameters(new { id, siteLanguageId, now });
            // Each value is bound as text and cast in SQL to its column's type; a numeric column,
            // for example, gets CAST(@v0 AS numeric).
            var casts = given.Select((c, i) => { parameters.Add("v" + i, data[c.FieldName]); return $"CAST(@v{i} AS {types[c.TypeId].SqlType})"; }).ToList();
            // The update touches the working row only. RETURNING Id yields null when no such row
            // exists, and the insert then creates it with IsLive 0. The Id in the result is this
            // row's Id.
            var rowId = Db.First<int?>($"UPDATE {list.TableName} SET UpdateDate=@now{string.Concat(given.Select((c, i) => $", {c.FieldName}={casts[i]}"))} " +
                "WHERE ContentId=@id AND SiteLanguageId=@siteLanguageId AND IsLive=0 RETURNING Id", parameters)
                ?? Db.First<int>($"INSERT INTO {list.TableName} (ContentId, SiteLanguageId, IsLive, CreateDate, UpdateDate{string.Concat(given.Select(c => ", " + c.FieldName))}) " +
                $"VALUES (@id, @siteLanguageId, 0, @now, @now{string.Concat(casts.Select(c => ", " + c))}) RETURNING Id", parameters);
            return new InsertResult { ResultCode = ResultCode.Success, ContentId = id, Id = rowId };
        }

        /// <summary>Copies the item's working rows to its live rows and closes its bundle.</summary>
        private static void Publish(ListViewModel list, Guid contentId)
        {
            // Column list shared by the INSERT and its SELECT, for example ", Title, Price".
            var columns = string.Concat(GetListColumnsByListId(list.Id).Select(c => ", " + c.FieldName));
            // Live rows of every language are replaced by copies of the working rows, so a
            // language without a working row ends with no live row. Clearing BundleGuid makes the
            // next Store start a new bundle. The three statements go in one command.
            Db.Execute($"DELETE FROM {list.TableName} WHERE ContentId=@contentId AND IsLive=1; " +
                $"INSERT INTO {list.TableName} (ContentId, SiteLanguageId, IsLive, CreateDate, UpdateDate{columns}) SELECT ContentId, SiteLanguageId, 1, CreateDate, UpdateDate{columns} FROM {list.TableName} WHERE ContentId=@contentId AND IsLive=0; " +
                "UPDATE content SET BundleGuid=NULL WHERE Id=@contentId", new { contentId });
        }

        private static void Remove(ListViewModel list, Guid contentId)
        {
            // Working and live rows of all languages are deleted; versions, files and the content
            // row stay.
            Db.Execute($"DELETE FROM {list.TableName} WHERE ContentId=@contentId", new { contentId });
        }

        /// <summary>Moves the item's task to the next step; after the last step, or without a task, publishes the item (removes it for a Delete task).</summary>
        private static void Approve(ListViewModel list, Guid contentId)
        {
            var task = TaskManager.GetOpenTask(list.Id, contentId);
            // Guid.Empty, whether returned by GetNextWorkflow or set when there is no task, means
            // the item finishes here.
            var next = task == null ? Guid.Empty : WorkflowManager.GetNextWorkflow(list.Id, task.RoleId);
            if (next != Guid.Empty)
            {
                // The task moves to the next step's role, and the item stays as it is.
                TaskManager.MoveTask(task.Id, next);
                return;
            }
            // The task?. check makes a missing task count as not Delete, so an item without a task
            // is published.
            if (task?.TaskType == TaskType.Delete)
            {
                Remove(list, contentId);
            }
            else
            {
                Publish(list, contentId);
            }
            if (task != null)
            {
                TaskManager.TerminateTask(task.Id);
            }
        }

        private static UpdateResult Success()
        {
            return new UpdateResult { ResultCode = ResultCode.Success };
        }

        public static InsertResult InsertListItem(int listId, Guid? contentId, Guid siteLanguageId, NameValueCollection values, UserViewModel user, HttpFileCollectionBase files)
        {
            var result = Store(GetListById(listId), contentId, siteLanguageId, values, user.Id, files);
            if (result.ResultCode == ResultCode.Success)
            {
                // A new item gets a task of type Insert; ContentId is the new Guid when none was
                // given.
                TaskManager.OpenTask(listId, result.ContentId, TaskType.Insert);
            }
            return result;
        }

        public static UpdateResult UpdateListItem(int listId, Guid contentId, Guid siteLanguageId, NameValueCollection values, UserViewModel user, HttpFileCollectionBase files)
        {
            // InsertResult is returned as UpdateResult, so it derives from it; Id and ContentId
            // come from Store.
            var result = Store(GetListById(listId), contentId, siteLanguageId, values, user.Id, files);
            if (result.ResultCode == ResultCode.Success)
            {
                TaskManager.OpenTask(listId, contentId, TaskType.Update);
            }
            return result;
        }

        /// <summary>Stores the given values when there are any, then approves the item.</summary>
        public static UpdateResult ApproveListItem(ListViewModel list, Guid contentId, Guid siteLanguageId, NameValueCollection values, UserViewModel user, HttpFileCollectionBase files)
        {
            // Null or empty values store nothing, so approval works on what is already saved.
            if (values?.Count > 0)
            {
                Store(list, contentId, siteLanguageId, values, user.Id, files);
            }
            Approve(list, contentId);
            return Success();
        }

        /// <summary>Sends the item's task one step back; at the first step the task ends and the item stays unpublished.</summary>
        public static UpdateResult RejectListItem(int listId, Guid contentId, Guid userId)
        {
            var task = TaskManager.GetOpenTask(listId, contentId);
            if (task == null)
            {
                return new UpdateResult { ResultCode = ResultCode.Failed, ResultMessage = "The item has no open task." };
            }
            // At the first step there is no previous one, so the task ends; the working row stays
            // and the live rows are untouched.
            var previous = WorkflowManager.GetPrevWorkflow(listId, task.RoleId);
            if (previous != null)
            {
                TaskManager.MoveTask(task.Id, previous.RoleId);
            }
            else
            {
                TaskManager.TerminateTask(task.Id);
            }
            return Success();
        }

        public static UpdateResult UnPublishListItem(int listId, Guid contentId, Guid userId)
        {
            // Only the live rows are deleted, so the working row remains and can be published
            // again.
            Db.Execute($"DELETE FROM {GetListById(listId).TableName} WHERE ContentId=@contentId AND IsLive=1", new { contentId });
            return Success();
        }

        /// <summary>Removes the item's rows of that language (the site language's int Id).</summary>
        public static UpdateResult DeleteListItemSiteLanguage(int listId, Guid contentId, int siteLanguageId, Guid userId)
        {
            // Rows hold the language's UniqueId Guid, so the int Id is looked up first; both
            // working and live rows of that language are deleted.
            Db.Execute($"DELETE FROM {GetListById(listId).TableName} WHERE ContentId=@contentId AND SiteLanguageId=@UniqueId",
                new { contentId, SiteManager.GetSiteLanguageById(siteLanguageId).UniqueId });
            return Success();
        }

        /// <summary>Removes the item, after a Delete task's approval when the list has steps.</summary>
        public static UpdateResult DeleteListItem(int listId, Guid contentId, Guid userId)
        {
            // When OpenTask returns false, the rows are removed at once; otherwise Approve removes
            // them when it finds the Delete task.
            if (!TaskManager.OpenTask(listId, contentId, TaskType.Delete))
            {
                Remove(GetListById(listId), contentId);
            }
            return Success();
        }

        public static InsertResult AddAndApproveListItem(string listName, Guid? contentId, Guid siteLanguageId, NameValueCollection values, Guid userId, HttpFileCollectionBase files)
        {
            // Addressed by title, with no task opened. Calling Publish right after Store makes
            // every language's working row live.
            var list = GetListByTitle(listName);
            var result = Store(list, contentId, siteLanguageId, values, userId, files);
            if (result.ResultCode == ResultCode.Success)
            {
                Publish(list, result.ContentId);
            }
            return result;
        }

        public static UpdateResult UpdateAndApproveListItem(string listName, Guid contentId, Guid siteLanguageId, NameValueCollection values, Guid userId, HttpFileCollectionBase files)
        {
            // Takes the same path as adding, with the content given so Store updates its rows.
            return AddAndApproveListItem(listName, contentId, siteLanguageId, values, userId, files);
        }

        public static UpdateResult DeleteAndApproveListItem(string listName, Guid contentId, Guid userId)
        {
            // Removes the rows at once without a task.
            Remove(GetListByTitle(listName), contentId);
            return Success();
        }

        #endregion
    }
}
