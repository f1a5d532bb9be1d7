/*
 * Service class over lists: their definitions, columns, role permissions and relations, and the
 * items stored in each list with per-language versions, approval, rejection, unpublishing, history
 * and attached files. Every method hands its arguments to the static ListManager and returns what
 * it returns, and only DeleteListPermissionModel reshapes its input. Items are addressed by a list
 * id or list name plus a content Guid and a site language. The edit calls take posted values as a
 * NameValueCollection and uploads as an HttpFileCollectionBase. The class holds no fields.
 */
using BLL;
using JALNOREL.Common.Extension;
using JALNOREL.Common.Models.ViewModels;
using JALNOREL.Common.Result;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Web;

namespace SelreLin
{
    public class ListManagerService : IListManagerService
    {
        public List<ListViewModel> GetListByFilter(string tableName, string listName)
        {
            return ListManager.GetListByFilter(tableName, listName);
        }

        /// <summary>
        /// Returns a PagedList and, unlike the unpaged filter, also takes the caller's user id.
        /// </summary>
        public PagedList<ListViewModel> GetPagedListByFilter(string tableName, string listName, int pageIndex, int pageSize, Guid userId)
        {
            return ListManager.GetPagedListByFilter(tableName, listName, pageIndex, pageSize, userId);
        }

        public List<ListViewModel> GetAllList()
        {
            return ListManager.GetAllList();
        }

        public ListViewModel GetListById(int contentListId)
        {
            return ListManager.GetListById(contentListId);
        }

        /// <summary>
        /// The tests create a list this way with a unique TableName, then link a page to it through
        /// ListId.
        /// </summary>
        public ListViewModel InsertList(ListViewModel contentList)
        {
            return ListManager.InsertList(contentList);
        }

        public ListViewModel ListUpdate(ListViewModel contentList)
        {
            return ListManager.ListUpdate(contentList);
        }

        public List<ListColumnViewModel> GetListColumnsByListId(int contentListId)
        {
            return ListManager.GetListColumnsByListId(contentListId);
        }

        /// <summary>
        /// Looks a column up by list name and field name instead of by ids.
        /// </summary>
        public ListColumnViewModel GetListColumnByListNameFieldName(string listName, string fieldName)
        {
            return ListManager.GetListColumnByListNameFieldName(listName, fieldName);
        }

        public ListColumnViewModel GetListColumnById(int listColumnId)
        {
            return ListManager.GetListColumnById(listColumnId);
        }

        /// <summary>
        /// Returns one bool for the whole batch rather than a result per column.
        /// </summary>
        public bool UpdateListColumns(List<ListColumnViewModel> listColumns)
        {
            return ListManager.UpdateListColumns(listColumns);
        }

        public List<ListColumnViewModel> GetListColumnByListIdByTypeId(int listId, int typeId)
        {
            return ListManager.GetListColumnByListIdByTypeId(listId, typeId);
        }

        public List<ListPermissionViewModel> GetAllPermissions()
        {
            return ListManager.GetAllPermissions();
        }

        public List<ListPermissionViewModel> GetListPermissionByListId(int ListId)
        {
            return ListManager.GetListPermissionByListId(ListId);
        }

        public ListPermissionViewModel GetListPermissionById(int Id)
        {
            return ListManager.GetListPermissionById(Id);
        }

        public ListPermissionViewModel InsertListPermission(ListPermissionViewModel permission)
        {
            return ListManager.InsertListPermission(permission);
        }

        public ListPermissionViewModel UpdateListPermission(ListPermissionViewModel permission)
        {
            return ListManager.UpdateListPermission(permission);
        }

        public int DeleteListPermission(int id)
        {
            return ListManager.DeleteListPermission(id);
        }

        /// <summary>
        /// Takes only Id from the model and calls the same manager delete as DeleteListPermission,
        /// so the other properties are ignored and a null model throws NullReferenceException.
        /// </summary>
        public int DeleteListPermissionModel(ListPermissionViewModel permission)
        {
            return ListManager.DeleteListPermission(permission.Id);
        }

        /// <summary>
        /// defaultLanguage is a string here, as in GetListItemCountByListId.
        /// </summary>
        public List<ListForeignKeyValueViewModel> GetForeignKeyValuesByListName(string listName, string defaultLanguage)
        {
            return ListManager.GetForeignKeyValuesByListName(listName, defaultLanguage);
        }

        /// <summary>
        /// Returns a nullable int, so callers must handle null; defaultLanguage is a string here
        /// but a Guid in GetListItemsByListIdFieldNames.
        /// </summary>
        public int? GetListItemCountByListId(int listId, Dictionary<string, object> filters, int isLive, string defaultLanguage)
        {
            return ListManager.GetListItemCountByListId(listId, filters, isLive, defaultLanguage);
        }

        /// <summary>
        /// first, last, the filters and the sortBuilder text are passed through unchanged, and the
        /// result is an untyped DataTable whose columns this code does not fix.
        /// </summary>
        public DataTable GetListItemsByListIdFieldNames(int listId, Dictionary<string, object> filters, string sortBuilder, int first, int last, int isLive, Guid defaultLanguage)
        {
            return ListManager.GetListItemsByListIdFieldNames(listId, filters, sortBuilder, first, last, isLive, defaultLanguage);
        }

        /// <summary>
        /// contentId is nullable here, unlike in UpdateListItem, and the InsertResult carries the
        /// new Id and ContentId alongside the ResultCode.
        /// </summary>
        public InsertResult InsertListItem(int listId, Guid? contentId, Guid siteLanguageId, NameValueCollection values, UserViewModel user, HttpFileCollectionBase files)
        {
            return ListManager.InsertListItem(listId, contentId, siteLanguageId, values, user, files);
        }

        /// <summary>
        /// Two lookups return an item as a NameValueCollection: one by its int item id, the other
        /// by content Guid and language Guid.
        /// </summary>
        public NameValueCollection GetListItem(int listId, int listItemId)
        {
            return ListManager.GetListItem(listId, listItemId);
        }

        public NameValueCollection GetListItemByListIdContentIdSitelanguageId(int listId, Guid contentId, Guid siteLanguageId)
        {
            return ListManager.GetListItemByListIdContentIdSitelanguageId(listId, contentId, siteLanguageId);
        }

        public UpdateResult UpdateListItem(int listId, Guid contentId, Guid siteLanguageId, NameValueCollection values, UserViewModel user, HttpFileCollectionBase files)
        {
            return ListManager.UpdateListItem(listId, contentId, siteLanguageId, values, user, files);
        }

        /// <summary>
        /// Takes the whole ListViewModel rather than a list id.
        /// </summary>
        public UpdateResult ApproveListItem(ListViewModel list, Guid contentId, Guid siteLanguageId, NameValueCollection values, UserViewModel user, HttpFileCollectionBase files)
        {
            return ListManager.ApproveListItem(list, contentId, siteLanguageId, values, user, files);
        }

        public List<ListVersionSiteLanguageViewModel> GetListVersionSiteLanguagesByListIdContentId(int listId, Guid contentId)
        {
            return ListManager.GetListVersionSiteLanguagesByListIdContentId(listId, contentId);
        }

        public List<ListVersionSiteLanguageViewModel> GetListVersionSiteLanguagesByListId(int listId)
        {
            return ListManager.GetListVersionSiteLanguagesByListId(listId);
        }

        /// <summary>
        /// Returns a DataTable rather than a list, unlike the other version reads.
        /// </summary>
        public DataTable GetLastListItemVersionByListIdContentId(int listId, Guid contentId)
        {
            return ListManager.GetLastListItemVersionByListIdContentId(listId, contentId);
        }

        /// <summary>
        /// Unpublish, delete, reject and the language delete all take the acting user's Guid and
        /// return an UpdateResult whose ResultCode reports the outcome.
        /// </summary>
        public UpdateResult UnPublishListItem(int listId, Guid contentId, Guid userId)
        {
            return ListManager.UnPublishListItem(listId, contentId, userId);
        }

        /// <summary>
        /// siteLanguageId is an int here, while the other item calls take it as a Guid.
        /// </summary>
        public UpdateResult DeleteListItemSiteLanguage(int listId, Guid contentId, int siteLanguageId, Guid userId)
        {
            return ListManager.DeleteListItemSiteLanguage(listId, contentId, siteLanguageId, userId);
        }

        public UpdateResult DeleteListItem(int listId, Guid contentId, Guid userId)
        {
            return ListManager.DeleteListItem(listId, contentId, userId);
        }

        public UpdateResult RejectListItem(int listId, Guid contentId, Guid userId)
        {
            return ListManager.RejectListItem(listId, contentId, userId);
        }

        public ContentViewModel GetContentById(Guid id)
        {
            return ListManager.GetContentById(id);
        }

        public List<ListItemHistoryViewModel> GetListItemHistory(int listId, Guid contentId)
        {
            return ListManager.GetListItemHistory(listId, contentId);
        }

        /// <summary>
        /// Takes bundleGuid as a string, the type of ListItemHistoryViewModel.BundleGuid returned
        /// by GetListItemHistory.
        /// </summary>
        public List<ListVersionSiteLanguageViewModel> GetListHistorySiteLanguagesByListIdBundleGuid(int listId, string bundleGuid)
        {
            return ListManager.GetListHistorySiteLanguagesByListIdBundleGuid(listId, bundleGuid);
        }

        /// <summary>
        /// Reads an item by the content, language and bundleGuid keys together.
        /// </summary>
        public NameValueCollection GetListItemByListIdContentIdSitelanguageIdBundleGuid(int listId, Guid contentId, Guid siteLanguageId, string bundleGuid)
        {
            return ListManager.GetListItemByListIdContentIdSitelanguageIdBundleGuid(listId, contentId, siteLanguageId, bundleGuid);
        }

        /// <summary>
        /// The three AndApprove calls address the list by name and take a bare user Guid instead of
        /// a UserViewModel; only the add form accepts a null contentId.
        /// </summary>
        public InsertResult AddAndApproveListItem(string listName, Guid? contentId, Guid siteLanguageId, NameValueCollection values, Guid userId, HttpFileCollectionBase files)
        {
            return ListManager.AddAndApproveListItem(listName, contentId, siteLanguageId, values, userId, files);
        }

        public UpdateResult UpdateAndApproveListItem(string listName, Guid contentId, Guid siteLanguageId, NameValueCollection values, Guid userId, HttpFileCollectionBase files)
        {
            return ListManager.UpdateAndApproveListItem(listName, contentId, siteLanguageId, values, userId, files);
        }

        public UpdateResult DeleteAndApproveListItem(string listName, Guid contentId, Guid userId)
        {
            return ListManager.DeleteAndApproveListItem(listName, contentId, userId);
        }

        /// <summary>
        /// Returns a byte array located by the list id, the item version id and the column id.
        /// </summary>
        public byte[] GetListItemFile(int listId, int listItemVersionId, int listItemColumnId)
        {
            return ListManager.GetListItemFile(listId, listItemVersionId, listItemColumnId);
        }

        public ListRelationViewModel InsertListRelation(ListRelationViewModel listRelationViewModel)
        {
            return ListManager.InsertListRelation(listRelationViewModel);
        }

        public ListRelationViewModel UpdateListRelation(ListRelationViewModel listRelationViewModel)
        {
            return ListManager.UpdateListRelation(listRelationViewModel);
        }

        public int DeleteListRelation(int id)
        {
            return ListManager.DeleteListRelation(id);
        }

        public List<ListRelationViewModel> GetAllListRelation()
        {
            return ListManager.GetAllListRelation();
        }

        public List<ListRelationViewModel> GetListRelationByListId(int listId)
        {
            return ListManager.GetListRelationByListId(listId);
        }
    }
}
