namespace SelreLin
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;

    /// <summary>
    ///     The PageManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface IPageManagerService
    {
		#region Methods

        /// <summary>
        /// The get page by page id.
        /// </summary>
        /// <param name="pageId">
        /// The page id.
        /// </param>
        /// <returns>
        /// The <see cref="PageViewModel"/>.
        /// </returns>
        [OperationContract]
        PageViewModel GetPageByPageId(int pageId);

        /// <summary>
        /// The update.
        /// </summary>
        /// <param name="pageViewModel">
        /// The page view model.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        [OperationContract]
        bool Update(PageViewModel pageViewModel);

        /// <summary>
        /// The insert.
        /// </summary>
        /// <param name="pageViewModel">
        /// The page view model.
        /// </param>
        /// <returns>
        /// The <see cref="PageViewModel"/>.
        /// </returns>
        [OperationContract]
        PageViewModel Insert(PageViewModel pageViewModel);

        /// <summary>
        /// The delete.
        /// </summary>
        /// <param name="pageViewModel">
        /// The page view model.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        [OperationContract]
        bool Delete(PageViewModel pageViewModel);

        /// <summary>
        /// The get child pages by parent page id.
        /// </summary>
        /// <param name="parentPageId">
        /// The parent page id.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<PageViewModel> GetChildPagesByParentPageId(int parentPageId);

        /// <summary>
        /// The get all active page by site language id.
        /// </summary>
        /// <param name="siteLanguageId">
        /// The site language id.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<PageViewModel> GetAllActivePageBySiteLanguageId(int siteLanguageId);

        /// <summary>
        /// The get child pages.
        /// </summary>
        /// <param name="siteLanguageId">
        /// The site language id.
        /// </param>
        /// <param name="pageId">
        /// The page id.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<PageViewModel> GetChildPages(int? siteLanguageId, int? pageId, System.Guid userId);

        /// <summary>
        /// The get count page.
        /// </summary>
        /// <param name="parentPageId">
        /// The parent page id.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int GetCountPage(int parentPageId);

        /// <summary>
        /// The get page by id.
        /// </summary>
        /// <param name="pageId">
        /// The page id.
        /// </param>
        /// <returns>
        /// The <see cref="PageViewModel"/>.
        /// </returns>
        [OperationContract]
        PageViewModel GetPageById(int pageId);

        /// <summary>
        /// Gets the page plugin by page id.
        /// </summary>
        /// <param name="pageId">The page id.</param>
        /// <returns>List of page plugin</returns>
        [OperationContract]
        List<PagePluginViewModel> GetPagePluginByPageId(int pageId);

        /// <summary>
        /// Inserts the page plugin.
        /// </summary>
        /// <param name="pagePluginViewModel">The page plugin view model.</param>
        /// <returns>Page Plugin</returns>
        [OperationContract]
        PagePluginViewModel InsertPagePlugin(PagePluginViewModel pagePluginViewModel);

        /// <summary>
        /// Gets the page plugin by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Page plugin</returns>
        [OperationContract]
        PagePluginViewModel GetPagePluginById(int id);

        /// <summary>
        /// Gets the page plugin property by id.
        /// </summary>
        /// <param name="pagePluginId">The page plugin identifier.</param>
        /// <returns>Page plugin property.</returns>
        [OperationContract]
        PagePluginPropertyViewModel GetPagePluginPropertyById(int pagePluginId);

        /// <summary>
        /// Updates the page plugin.
        /// </summary>
        /// <param name="pageObject">The page object.</param>
        /// <returns>Page plugin</returns>
        [OperationContract]
        PagePluginViewModel UpdatePagePlugin(PagePluginViewModel pageObject);

        /// <summary>
        /// Deletes the page plugin.
        /// </summary>
        /// <param name="pagePlugin">The page plugin.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        [OperationContract]
        bool DeletePagePlugin(PagePluginViewModel pagePlugin);

        /// <summary>
        /// Updates the page plugin property.
        /// </summary>
        /// <param name="pop">The pop.</param>
        /// <returns>Page plugin property.</returns>
        [OperationContract]
        PagePluginPropertyViewModel UpdatePagePluginProperty(PagePluginPropertyViewModel pop);

        /// <summary>
        /// Gets the page plugin property.
        /// </summary>
        /// <param name="pagePluginId">The page plugin identifier.</param>
        /// <returns>Page plugin property</returns>
        [OperationContract]
        List<PagePluginPropertyViewModel> GetPagePluginProperty(int pagePluginId);

        /// <summary>
        /// The insert page plugin property.
        /// </summary>
        /// <param name="pop">
        /// The pop.
        /// </param>
        /// <returns>
        /// The <see cref="PagePluginPropertyViewModel"/>.
        /// </returns>
        [OperationContract]
        PagePluginPropertyViewModel InsertPagePluginProperty(PagePluginPropertyViewModel pop);

        #endregion
    }
}
