/*
 * Forwards site-language and page lookups to the SiteManager class and returns its results
 * unchanged, with no mapping or exception handling. Several contract names differ slightly from
 * the SiteManager methods they call, so check both when renaming.
 */
using BLL;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using Omu.ValueInjecter;
using System.Collections.Generic;
using System.Data.Entity;

namespace SelreLin
{
    public class SiteManagerService : ISiteManagerService
    {
        public SiteLanguageViewModel GetSiteLanguageById(int id)
        {
            return SiteManager.GetSiteLanguageById(id);
        }

        public PageViewModel GetPageByFullPath(string fullPath)
        {
            return SiteManager.GetPageByFullPath(fullPath);
        }

        public PageViewModel GetFirstChildPage(int parentPageId)
        {
            return SiteManager.GetFirstChildPage(parentPageId);
        }

        public List<PageViewModel> GetActivePages()
        {
            return SiteManager.GetActivePages();
        }

        public List<SiteLanguageViewModel> GetActiveSiteLanguages()
        {
            return SiteManager.GetActiveSiteLanguages();
        }

        public SiteMapLastUpdateViewModel GetSiteMapLastUpdate()
        {
            return SiteManager.GetSiteMapLastUpdate();
        }

        /// <summary>
        /// Forwards to SiteManager.GetParentPage, singular, with the same page id.
        /// </summary>
        public List<PageViewModel> GetParentPages(int pageId)
        {
            return SiteManager.GetParentPage(pageId);
        }

        /// <summary>
        /// Forwards to SiteManager.GetPageBySiteLanguageId, singular, with the id unchanged.
        /// </summary>
        public List<PageViewModel> GetPagesBySiteLanguageId(int siteLanguageId)
        {
            return SiteManager.GetPageBySiteLanguageId(siteLanguageId);
        }

        public SiteLanguageViewModel GetSiteLanguagesBySlug(string slug)
        {
            return SiteManager.GetSiteLanguagesBySlug(slug);
        }

        /// <summary>
        /// The contract method is spelled GetAllDomins. It calls SiteManager.GetAllDomains and
        /// returns page view models, not a separate domain type.
        /// </summary>
        public List<PageViewModel> GetAllDomins()
        {
            return SiteManager.GetAllDomains();
        }
    }
}
