namespace SelreLin
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;

    /// <summary>
    ///     The SiteManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface ISiteManagerService
    {
		#region Methods

        /// <summary>
        ///     The get Site Language
        /// </summary>
        /// <param name="id"> The id.</param>
        /// <returns> The <see cref="SiteLanguageViewModel" /></returns>
        [OperationContract]
        SiteLanguageViewModel GetSiteLanguageById(int id);

        /// <summary>
        /// The get page by full path.
        /// </summary>
        /// <param name="fullPath">
        /// The full path.
        /// </param>
        /// <returns>
        /// The <see cref="PageViewModel"/>.
        /// </returns>
        [OperationContract]
        PageViewModel GetPageByFullPath(string fullPath);

        /// <summary>
        /// The get first child page.
        /// </summary>
        /// <param name="parentPageId">
        /// The parent page id.
        /// </param>
        /// <returns>
        /// The <see cref="PageViewModel"/>.
        /// </returns>
        [OperationContract]
        PageViewModel GetFirstChildPage(int parentPageId);

        /// <summary>
        /// The get active pages.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<PageViewModel> GetActivePages();

        /// <summary>
        /// The get active site languages.
        /// </summary>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<SiteLanguageViewModel> GetActiveSiteLanguages();

        /// <summary>
        /// The get site map last update.
        /// </summary>
        /// <returns>
        /// The <see cref="SiteMapLastUpdateViewModel"/>.
        /// </returns>
        [OperationContract]
        SiteMapLastUpdateViewModel GetSiteMapLastUpdate();

        /// <summary>
        ///     The get parent pages.
        /// </summary>
        /// <param name="pageId"> The page id.</param>
        /// <returns> The <see cref="List" />.</returns>
        [OperationContract]
        List<PageViewModel> GetParentPages(int pageId);

        /// <summary>
        /// The get pages by site language id.
        /// </summary>
        /// <param name="siteLanguageId">
        /// The site language id.
        /// </param>
        /// <returns>
        /// The <see cref="List"/>.
        /// </returns>
        [OperationContract]
        List<PageViewModel> GetPagesBySiteLanguageId(int siteLanguageId);

        /// <summary>
        /// The get_ site language_by_ slug.
        /// </summary>
        /// <param name="slug">
        /// The slug.
        /// </param>
        /// <returns>
        /// The <see cref="SiteLanguageViewModel"/>.
        /// </returns>
        [OperationContract]
        SiteLanguageViewModel GetSiteLanguagesBySlug(string slug);

        /// <summary>
        /// Returns a list of PageViewModel rather than a domain type.
        /// </summary>
        [OperationContract]
        List<PageViewModel> GetAllDomins();
        #endregion
    }
}
