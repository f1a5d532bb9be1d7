/*
 * Reads and writes pages, the plugins placed on a page and each plugin's name/value properties,
 * with int keys that Insert does not send. Plugin and property inserts stamp both dates here.
 * Their updates write UpdateDate as the caller left it and never touch CreateDate. Deleting a
 * plugin clears its properties first.
 */
using System;
using System.Collections.Generic;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class PageManager
    {
        /// <summary>
        /// Id is absent, so Insert sends no key and Update never rewrites it.
        /// </summary>
        private const string Columns = "ParentPageId,SiteLanguageId,Title,RouteValue,IsParametrized,IsActive,ListId,CreateDate,UpdateDate";

        public static PageViewModel GetPageById(int pageId)
        {
            return Db.First<PageViewModel>("SELECT * FROM page WHERE Id=@pageId", new { pageId });
        }

        public static Page Insert(Page page)
        {
            return Db.Insert<Page>("page", Columns, page);
        }

        public static Page Update(Page page)
        {
            return Db.Update<Page>("page", Columns, page);
        }

        public static bool Delete(Page page)
        {
            // @Id binds to the page's own Id property; the result is true when at least one row
            // went.
            return Db.Execute("DELETE FROM page WHERE Id=@Id", page) > 0;
        }

        public static List<PageViewModel> GetChildPageByParentPageId(int parentPageId)
        {
            return Db.Query<PageViewModel>("SELECT * FROM page WHERE ParentPageId=@parentPageId ORDER BY Id", new { parentPageId });
        }

        public static List<PageViewModel> GetAllActiveBySiteLanguageId(int siteLanguageId)
        {
            return Db.Query<PageViewModel>("SELECT * FROM page WHERE IsActive AND SiteLanguageId=@siteLanguageId ORDER BY Id", new { siteLanguageId });
        }

        /// <summary>The children of pageId (the top-level pages when null), of that language when one is given; no model ties pages to users, so userId selects nothing.</summary>
        public static List<PageViewModel> GetChildPages(int? siteLanguageId, int? pageId, Guid userId)
        {
            // IS NOT DISTINCT FROM lets a null pageId match ParentPageId IS NULL, where = would
            // match nothing. A null siteLanguageId makes the second test true for every row.
            // Example: (null, null) gives every top-level page; (2, 5) gives page 5's children in
            // language 2.
            return Db.Query<PageViewModel>("SELECT * FROM page WHERE ParentPageId IS NOT DISTINCT FROM @pageId AND (@siteLanguageId IS NULL OR SiteLanguageId=@siteLanguageId) ORDER BY Id", new { siteLanguageId, pageId });
        }

        public static int GetCountPage(int parentPageId)
        {
            // Counts direct children only, active or not.
            return Db.First<int>("SELECT count(*) FROM page WHERE ParentPageId=@parentPageId", new { parentPageId });
        }

        public static List<PagePluginViewModel> GetPagePluginByPageId(int pageId)
        {
            return Db.Query<PagePluginViewModel>("SELECT * FROM pageplugin WHERE PageId=@pageId ORDER BY Id", new { pageId });
        }

        public static PagePluginViewModel InsertPagePlugin(PagePluginViewModel model)
        {
            // Both dates get the same local time, written onto the caller's model.
            model.CreateDate = model.UpdateDate = DateTime.Now;
            return Db.Insert<PagePluginViewModel>("pageplugin", "PageId,Name,CreateDate,UpdateDate", model);
        }

        public static PagePluginViewModel GetPagePluginById(int id)
        {
            return Db.First<PagePluginViewModel>("SELECT * FROM pageplugin WHERE Id=@id", new { id });
        }

        public static PagePlugin UpdatePagePlugin(PagePlugin pagePlugin)
        {
            // CreateDate is not in the list, so it keeps its insert value; UpdateDate is saved as
            // the caller set it.
            return Db.Update<PagePlugin>("pageplugin", "PageId,Name,UpdateDate", pagePlugin);
        }

        /// <summary>True when the plugin was removed; its properties go with it.</summary>
        public static bool DeletePagePlugin(PagePluginViewModel pagePlugin)
        {
            // Properties go first so none is left pointing at a removed plugin; the result
            // reflects only the plugin delete.
            Db.Execute("DELETE FROM pagepluginproperty WHERE PagePluginId=@Id", pagePlugin);
            return Db.Execute("DELETE FROM pageplugin WHERE Id=@Id", pagePlugin) > 0;
        }

        public static List<PagePluginPropertyViewModel> GetPagePluginProperty(int pagePluginId)
        {
            return Db.Query<PagePluginPropertyViewModel>("SELECT * FROM pagepluginproperty WHERE PagePluginId=@pagePluginId ORDER BY Id", new { pagePluginId });
        }

        public static PagePluginPropertyViewModel GetPagePluginPropertyById(int id)
        {
            return Db.First<PagePluginPropertyViewModel>("SELECT * FROM pagepluginproperty WHERE Id=@id", new { id });
        }

        public static PagePluginPropertyViewModel InsertPagePluginProperty(PagePluginPropertyViewModel pop)
        {
            // Same date stamping as InsertPagePlugin.
            pop.CreateDate = pop.UpdateDate = DateTime.Now;
            return Db.Insert<PagePluginPropertyViewModel>("pagepluginproperty", "PagePluginId,Name,Value,CreateDate,UpdateDate", pop);
        }

        public static PagePluginProperty UpdatePagePluginProperty(PagePluginProperty pop)
        {
            // As in UpdatePagePlugin, CreateDate stays untouched.
            return Db.Update<PagePluginProperty>("pagepluginproperty", "PagePluginId,Name,Value,UpdateDate", pop);
        }
    }
}
