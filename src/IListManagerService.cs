namespace SelreLin
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.ServiceModel;
    using System.Web;
    using JALNOREL.Common.Extension;
    using JALNOREL.Common.Models.ViewModels;
    using JALNOREL.Common.Result;

    /// <summary>
    /// The ListManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface IListManagerService
    {
		#region Methods

	    #region List
	    /// <summary>
		///    Get list by filter
		/// </summary>
		/// <param name="tableName"> Sql table name.</param>
	    /// <param name="listName"> Name of list.</param>
	    /// <returns>List view model</returns>
		[OperationContract]
		List<ListViewModel> GetListByFilter(string tableName, string listName);

	    /// <summary>
	    /// Get paged list by filter
	    /// </summary>
	    /// <param name="tableName"> Sql table name.</param>
	    /// <param name="listName"> Name of list.</param>
	    /// <param name="pageIndex">Current page index</param>
	    /// <param name="pageSize">Page size</param>
	    /// <param name="userId">The user id.</param>
	    /// <returns>Paged list view model</returns>
		[OperationContract]
	    PagedList<ListViewModel> GetPagedListByFilter(string tableName, string listName, int pageIndex, int pageSize, Guid userId);

	    /// <summary>
	    ///  Get all list
	    /// </summary>
	    /// <returns>List view model</returns>
		[OperationContract]
		List<ListViewModel> GetAllList();

	    /// <summary>
	    ///   Get list by id
	    /// </summary>
	    /// <param name="contentListId">Content list Id.</param>
	    /// <returns>List view model</returns>
		[OperationContract]
		ListViewModel GetListById(int contentListId);

	    /// <summary>
	    ///   Insert new list
	    /// </summary>
	    /// <param name="contentList">List view model</param>
	    /// <returns>List view model</returns>
	    [OperationContract]
		ListViewModel InsertList(ListViewModel contentList);

	    /// <summary>
	    ///   Update list
	    /// </summary>
	    /// <param name="contentList">List view model</param>
	    /// <returns>List view model</returns>
		[OperationContract]
		ListViewModel ListUpdate(ListViewModel contentList);

	    #endregion

	    #region ListColumn
		/// <summary>
        /// The get list columns by list id.
        /// </summary>
        /// <param name="contentListId">
        /// The content list id.
        /// </param>
        /// <returns>
        /// The <see cref="List<ListColumnViewModel>"/>.
        /// </returns>
        [OperationContract]
        List<ListColumnViewModel> GetListColumnsByListId(int contentListId);

	    /// <summary>
	    /// The get list column by list Name and field name
	    /// </summary>
	    /// <param name="listName">
	    /// Name of the list.
	    /// </param>
	    /// <param name="fieldName">
	    ///  Field name of list column.
	    /// </param>
	    /// <returns>
	    /// The <see cref="ListColumnViewModel"/>.
	    /// </returns>
	    [OperationContract]
	    ListColumnViewModel GetListColumnByListNameFieldName(string listName, string fieldName);


	    /// <summary>
	    ///  The get list column by id
	    /// </summary>
	    /// <param name="listColumnId">List column Id</param>
	    /// <returns> List column view model</returns>
        [OperationContract]
	    ListColumnViewModel GetListColumnById(int listColumnId);

	    /// <summary>
	    /// The update list columns
	    /// </summary>
	    /// <param name="listColumns">
	    /// List of column view model
	    /// </param>
	    /// <returns>
	    /// The <see cref="bool"/>.
	    /// </returns>
	    [OperationContract]
	    bool UpdateListColumns(List<ListColumnViewModel> listColumns);

	    /// <summary>
	    ///  The get list column by list id and type id
	    /// </summary>
	    /// <param name="listId"> List Id</param>
	    /// <param name="typeId"> Type Id</param>
	    /// <returns>
	    /// List of Column view model
	    /// </returns>
        [OperationContract]
        List<ListColumnViewModel> GetListColumnByListIdByTypeId(int listId, int typeId);

	    #endregion

	    #region ListPermission
	    /// <summary>
	    /// Get all list permissions
	    /// </summary>
	    /// <returns>List of list permission view model</returns>
	    [OperationContract]
	    List<ListPermissionViewModel> GetAllPermissions();

	    /// <summary>
	    /// Get list permissions by list id
	    /// </summary>
	    /// <param name="ListId">The list id.</param>
	    /// <returns>List of list permission view model</returns>
	    [OperationContract]
	    List<ListPermissionViewModel> GetListPermissionByListId(int ListId);

	    /// <summary>
	    /// Get list permission by id
	    /// </summary>
	    /// <param name="Id">The list permission id.</param>
	    /// <returns>List permission view model</returns>
	    [OperationContract]
	    ListPermissionViewModel GetListPermissionById(int Id);

	    /// <summary>
	    /// Insert list permission
	    /// </summary>
	    /// <param name="permission">List permission view model</param>
	    /// <returns>List permission view model</returns>
	    [OperationContract]
	    ListPermissionViewModel InsertListPermission(ListPermissionViewModel permission);

	    /// <summary>
	    /// Update list permission
	    /// </summary>
	    /// <param name="permission">List permission view model</param>
	    /// <returns>List permission view model</returns>
	    [OperationContract]
	    ListPermissionViewModel UpdateListPermission(ListPermissionViewModel permission);

	    /// <summary>
	    /// Delete list permission by id
	    /// </summary>
	    /// <param name="id">The list permission id.</param>
	    /// <returns>Result</returns>
	    [OperationContract]
	    int DeleteListPermission(int id);

	    /// <summary>
	    /// Delete list permission
	    /// </summary>
	    /// <param name="permission">List permission view model</param>
	    /// <returns>Result</returns>
	    [OperationContract]
	    int DeleteListPermissionModel(ListPermissionViewModel permission);
	    #endregion

	    #region ListForeignKeyValue
	    /// <summary>
        /// The get foreign key values by list name.
        /// </summary>
        /// <param name="listName">
        /// The list Name.
        /// </param>
		/// <param name="defaultLanguage">
		/// The default language.
		/// </param>
        /// <returns>
        /// The <see cref="List<ListForeignKeyValueViewModel>"/>.
        /// </returns>
        [OperationContract]
		List<ListForeignKeyValueViewModel> GetForeignKeyValuesByListName(string listName, string defaultLanguage);
		#endregion

	    #region ListItem
		/// <summary>
        /// Gets list item countby list id.
        /// </summary>
        /// <param name="listId">
        /// The list id.
        /// </param>
        /// <param name="filters">
        /// The filters.
        /// </param>
		/// <param name="isLive">
		/// The is Live.
		/// </param>
        /// <param name="defaultLanguage">
        /// The defaultLanguage.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
		int? GetListItemCountByListId(int listId, Dictionary<string, object> filters, int isLive, string defaultLanguage);

        /// <summary>
        /// The get list items by list id (field names).
        /// </summary>
        /// <param name="listId">
        /// The list id.
        /// </param>
        /// <param name="filters">
        /// The filters.
        /// </param>
        /// <param name="sortBuilder">
        /// Sort Builder.
        /// </param>
        /// <param name="first">
        /// The first.
        /// </param>
        /// <param name="last">
        /// The last.
        /// </param>
        /// <param name="isLive">
        /// The is Live.
        /// </param>
        /// <param name="defaultLanguage">
        /// The defaultLanguage.
        /// </param>
        /// <returns>
        /// The <see cref="DataTable"/>.
        /// </returns>
        [OperationContract]
		DataTable GetListItemsByListIdFieldNames(int listId, Dictionary<string, object> filters, string sortBuilder, int first, int last, int isLive, Guid defaultLanguage);

        /// <summary>
        /// The insert list item.
        /// </summary>
        /// <param name="listId">
        /// The list id.
        /// </param>
        /// <param name="contentId">
        /// The content id.
        /// </param>
        /// <param name="siteLanguageId">
        /// The site language id.
        /// </param>
        /// <param name="values">
        /// The values.
        /// </param>
        /// <param name="user">
        /// The user.
        /// </param>
        /// <param name="files">
        /// The files.
        /// </param>
        /// <returns>
        /// The <see cref="InsertResult"/>.
        /// </returns>
        [OperationContract]
		InsertResult InsertListItem(
			int listId,
			Guid? contentId,
			Guid siteLanguageId,
			NameValueCollection values,
			UserViewModel user,
			HttpFileCollectionBase files);

        /// <summary>
		/// Gets the list item.
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="listItemId">The list item id.</param>
		/// <returns>NameValueCollection.</returns>
        [OperationContract]
        NameValueCollection GetListItem(int listId, int listItemId);

        /// <summary>
		/// Gets the list item.
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="contentId">The content id.</param>
		/// <param name="siteLanguageId">The site language id.</param>
		/// <returns>NameValueCollection.</returns>
        [OperationContract]
	    NameValueCollection GetListItemByListIdContentIdSitelanguageId(int listId, Guid contentId, Guid siteLanguageId);

	    /// <summary>
	    /// The update list item.
	    /// </summary>
	    /// <param name="listId">
	    /// The list id.
	    /// </param>
	    /// <param name="contentId">
	    /// The content id.
	    /// </param>
	    /// <param name="siteLanguageId">
	    /// The site language id.
	    /// </param>
	    /// <param name="values">
	    /// The values.
	    /// </param>
	    /// <param name="user">
	    /// The user.
	    /// </param>
	    /// <param name="files">
	    /// The files.
	    /// </param>
	    /// <returns>
	    /// The <see cref="UpdateResult"/>.
	    /// </returns>
	    [OperationContract]
	    UpdateResult UpdateListItem(
			int listId,
			Guid contentId,
			Guid siteLanguageId,
			NameValueCollection values,
			UserViewModel user,
			HttpFileCollectionBase files);



	    /// <summary>
	    /// The approve list item.
	    /// </summary>
	    /// <param name="list">
	    /// The list.
	    /// </param>
	    /// <param name="contentId">
	    /// The content id.
	    /// </param>
	    /// <param name="siteLanguageId">
	    /// The site language id.
	    /// </param>
	    /// <param name="values">
	    /// The values.
	    /// </param>
	    /// <param name="user">
	    /// The user.
	    /// </param>
	    /// <param name="files">
	    /// The files.
	    /// </param>
	    /// <returns>
	    /// The <see cref="UpdateResult"/>.
	    /// </returns>
	    [OperationContract]
	    UpdateResult ApproveListItem(
			ListViewModel list,
		    Guid contentId,
		    Guid siteLanguageId,
		    NameValueCollection values,
		    UserViewModel user,
		    HttpFileCollectionBase files);

	    /// <summary>
		/// The get list version site languages by list Id and content Id
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="contentId">The content id.</param>
		/// <returns>
		/// List of list version site languages
		/// </returns>
	    [OperationContract]
	    List<ListVersionSiteLanguageViewModel> GetListVersionSiteLanguagesByListIdContentId(
			int listId, 
			Guid contentId);

	    /// <summary>
	    /// The get list version site languages by list Id
	    /// </summary>
	    /// <param name="listId">The list id.</param>
	    /// <returns>
	    /// List of list version site languages
	    /// </returns>
	    [OperationContract]
	    List<ListVersionSiteLanguageViewModel> GetListVersionSiteLanguagesByListId(int listId);

	    /// <summary>
		/// The get last list Item version by list id and content id
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="contentId">The content id.</param>
		/// <returns>
		/// The <see cref="DataTable"/>.
		/// </returns>
		[OperationContract]
		DataTable GetLastListItemVersionByListIdContentId(int listId, Guid contentId);

	    /// <summary>
	    /// The un publish list item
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
	    /// The <see cref="UpdateResult"/>.
	    /// </returns>
	    [OperationContract]
		UpdateResult UnPublishListItem(int listId, Guid contentId, Guid userId);

	    /// <summary>
	    /// delete the list item site language
	    /// </summary>
	    /// <param name="listId">
	    /// The list id.
	    /// </param>
	    /// <param name="contentId">
	    /// The content id.
	    /// </param>
	    /// <param name="siteLanguageId">
	    /// The site Language Id.
	    /// </param>
	    /// <param name="userId">
	    /// The user id.
	    /// </param>
	    /// <returns>
	    /// The <see cref="UpdateResult"/>.
	    /// </returns>
	    [OperationContract]
        UpdateResult DeleteListItemSiteLanguage(int listId, Guid contentId, int siteLanguageId, Guid userId);

		/// <summary>
		/// delete the list item 
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="contentId">The content id.</param>
		/// <param name="userId">The user id.</param>
		/// <returns>
		/// The <see cref="UpdateResult"/>.
		/// </returns>
        [OperationContract]
        UpdateResult DeleteListItem(int listId, Guid contentId, Guid userId);

        /// <summary>
		/// The reject list item
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="contentId">The content id.</param>
		/// <param name="userId">The user id.</param>
		/// <returns>
		/// The <see cref="UpdateResult"/>.
		/// </returns>
        [OperationContract]
		UpdateResult RejectListItem(int listId, Guid contentId, Guid userId);

	    /// <summary>
	    /// Returns the content record for the given id. It carries no content list id, so the id
	    /// alone selects the record, whichever list the item belongs to.
	    /// </summary>
	    [OperationContract]
	    ContentViewModel GetContentById(Guid id);

	    /// <summary>
	    /// Gets the list item history.
	    /// </summary>
	    /// <param name="listId">The list id.</param>
	    /// <param name="contentId">The content id.</param>
	    /// <returns>List<ListItemHistoryViewModel>.</returns>
	    [OperationContract]
	    List<ListItemHistoryViewModel> GetListItemHistory(int listId, Guid contentId);

	    /// <summary>
		/// The get list version site languages by list Id and bundle Guid
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="bundleGuid">The bundle Guid.</param>
		/// <returns>
		/// List of list version site languages
		/// </returns>
		[OperationContract]
		List<ListVersionSiteLanguageViewModel> GetListHistorySiteLanguagesByListIdBundleGuid(
			int listId,
		    string bundleGuid);

	    /// <summary>
		/// The get list item  history by list Id and content Id and site language Id and bundle Guid
		/// </summary>
		/// <param name="listId">The list id.</param>
		/// <param name="contentId">The content id.</param>
		/// <param name="siteLanguageId">The siteLanguage Id.</param>
		/// <param name="bundleGuid">The bundle Guid.</param>
		/// <returns>
		/// NameValueCollection
		/// </returns>
		[OperationContract]
		NameValueCollection GetListItemByListIdContentIdSitelanguageIdBundleGuid(int listId,Guid contentId, Guid siteLanguageId, string bundleGuid);

        /// <summary>
        /// Inserts a list item and approves it in one call. The list is found by name rather than
        /// by numeric id, and the caller is passed as a user id rather than a full user view model.
        /// A null contentId is accepted here, as it is in InsertListItem, while the update and
        /// delete variants require a content id. The returned InsertResult reports the outcome of
        /// the combined insert and approval.
        /// </summary>
        [OperationContract]
        InsertResult AddAndApproveListItem(
            string listName,
            Guid? contentId,
            Guid siteLanguageId,
            NameValueCollection values,
            Guid userId,
            HttpFileCollectionBase files);

        /// <summary>
        /// Updates an existing list item and approves it in one call. The list is named by
        /// listName, and contentId is not nullable, so the item must already exist under that
        /// content id. Values and files are passed the same way as in UpdateListItem. Only the user
        /// id is sent, not a UserViewModel.
        /// </summary>
        [OperationContract]
        UpdateResult UpdateAndApproveListItem(
            string listName,
            Guid contentId,
            Guid siteLanguageId,
            NameValueCollection values,
            Guid userId,
            HttpFileCollectionBase files);

        /// <summary>
        /// Deletes a list item and approves the deletion in one call. The list is selected by name.
        /// Unlike DeleteListItemSiteLanguage, no site language is given, so the whole item for the
        /// content id is targeted.
        /// </summary>
        [OperationContract]
        UpdateResult DeleteAndApproveListItem(
            string listName,
            Guid contentId,
            Guid userId);

        /// <summary>
        /// Returns the raw bytes of a file stored in a list item column. Three values select the
        /// file: the list, the specific item version and the column. Because the key is a version
        /// id, different versions of the same item can return different files.
        /// </summary>
        [OperationContract]
        byte[] GetListItemFile(int listId, int listItemVersionId, int listItemColumnId);

        /// <summary>
        /// Insert List Relation
        /// </summary>
        /// <param name="listRelationViewModel">List Relation View Model</param>
        /// <returns>List Relation View Model</returns>
        [OperationContract]
        ListRelationViewModel InsertListRelation(ListRelationViewModel listRelationViewModel);

        /// <summary>
        /// Update List Relation
        /// </summary>
        /// <param name="listRelationViewModel">List Relation View Model</param>
        /// <returns>List Relation View Model</returns>
        [OperationContract]
        ListRelationViewModel UpdateListRelation(ListRelationViewModel listRelationViewModel);

        /// <summary>
        /// Delete List Relation
        /// </summary>
        /// <param name="id">List Relation Id</param>
        /// <returns>Result</returns>
        [OperationContract]
        int DeleteListRelation(int id);

        /// <summary>
        /// Get all list relation
        /// </summary>
        /// <returns>List Relation List View Model</returns>
        [OperationContract]
        List<ListRelationViewModel> GetAllListRelation();

        /// <summary>
        /// Get list relation by list id
        /// </summary>
        /// <param name="listId">List id</param>
        /// <returns>List Relation List View Model</returns>
        [OperationContract]
        List<ListRelationViewModel> GetListRelationByListId(int listId);

		#endregion



		#endregion
	}
}
