/*
 * Looks up site languages and pages for the public site: by language, by parent, up the parent
 * chain and by URL path. GetPageByFullPath rebuilds every page's path in memory from RouteValues.
 * GetParentPage walks ancestors through PageManager, one query at a time.
 */
using System.Collections.Generic;
using System.Linq;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class SiteManager
    {
        public static SiteLanguageViewModel GetSiteLanguageById(int id)
        {
            return Db.First<SiteLanguageViewModel>("SELECT * FROM sitelanguage WHERE Id=@id", new { id });
        }

        public static List<SiteLanguageViewModel> GetActiveSiteLanguages()
        {
            return Db.Query<SiteLanguageViewModel>("SELECT * FROM sitelanguage WHERE IsActive ORDER BY Id");
        }

        public static SiteLanguageViewModel GetSiteLanguagesBySlug(string slug)
        {
            return Db.First<SiteLanguageViewModel>("SELECT * FROM sitelanguage WHERE Slug=@slug", new { slug });
        }

        public static List<PageViewModel> GetActivePages()
        {
            return Db.Query<PageViewModel>("SELECT * FROM page WHERE IsActive ORDER BY Id");
        }

        public static List<PageViewModel> GetPageBySiteLanguageId(int siteLanguageId)
        {
            return Db.Query<PageViewModel>("SELECT * FROM page WHERE SiteLanguageId=@siteLanguageId ORDER BY Id", new { siteLanguageId });
        }

        public static PageViewModel GetFirstChildPage(int parentPageId)
        {
            // The active child with the lowest Id.
            return Db.First<PageViewModel>("SELECT * FROM page WHERE ParentPageId=@parentPageId AND IsActive ORDER BY Id LIMIT 1", new { parentPageId });
        }

        /// <summary>The page's ancestors from the top-level page down to the page itself.</summary>
        public static List<PageViewModel> GetParentPage(int pageId)
        {
            var pages = new List<PageViewModel>();
            // Each step loads the parent by ParentPageId. The loop stops at a page without a
            // parent or at a lookup that gives null, so an unknown pageId gives an empty list.
            // Inserting at 0 puts ancestors first: page 7 under 3 under 1 yields [1, 3, 7].
            for (var page = PageManager.GetPageById(pageId); page != null; page = page.ParentPageId == null ? null : PageManager.GetPageById(page.ParentPageId.Value))
            {
                pages.Insert(0, page);
            }
            return pages;
        }

        public static List<PageViewModel> GetAllDomains()
        {
            return Db.Query<PageViewModel>("SELECT * FROM page WHERE ParentPageId IS NULL ORDER BY Id");
        }

        /// <summary>
        /// The active page whose full path (the RouteValues from its top-level page down, joined by '/') equals fullPath;
        /// else the deepest active parametrized page whose full path begins fullPath; else null.
        /// </summary>
        public static PageViewModel GetPageByFullPath(string fullPath)
        {
            var pages = Db.Query<PageViewModel>("SELECT * FROM page ORDER BY Id");
            var byId = pages.ToDictionary(p => p.Id);
            // Recurses through byId, so inactive ancestors still contribute their RouteValues.
            string PathOf(PageViewModel page) => page.ParentPageId == null ? page.RouteValue : PathOf(byId[page.ParentPageId.Value]) + "/" + page.RouteValue;
            var path = (fullPath ?? "").Trim('/');
            var active = pages.Where(p => p.IsActive).Select(p => new { Page = p, Path = PathOf(p).Trim('/') }).ToList();
            // Appending '/' to both sides makes a prefix match only whole segments. Example: a
            // parametrized page at shop/items matches shop/items/42, because shop/items/42/ starts
            // with shop/items/, but it does not match shop/itemsx. The longest such path wins.
            return active.FirstOrDefault(p => p.Path == path)?.Page
                ?? active.Where(p => p.Page.IsParametrized && (path + "/").StartsWith(p.Path + "/")).OrderByDescending(p => p.Path.Length).FirstOrDefault()?.Page;
        }

        public static SiteMapLastUpdateViewModel GetSiteMapLastUpdate()
        {
            // LastUpdate is the latest UpdateDate among active pages.
            return Db.First<SiteMapLastUpdateViewModel>("SELECT max(UpdateDate) AS LastUpdate FROM page WHERE IsActive");
        }
    }
}
