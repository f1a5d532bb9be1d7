/*
 * Exposes page, page-plugin and plugin-property operations by delegating to the PageManager and
 * ListManager classes. Page writes copy the incoming PageViewModel onto a fresh Page entity with
 * ValueInjecter, set timestamps, trim the route and then delegate. Most reads return PageManager's
 * result unchanged. Page Update, Insert and Delete turn every exception into false or null, while
 * the plugin methods let exceptions propagate.
 */
using BLL;
using JALNOREL.Common.Extension;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;

namespace SelreLin
{
    public class PageManagerService : IPageManagerService
    {
        /// <summary>
        /// Loads the page and, when it has a ListId, looks that list up and copies its Title into
        /// ListName. A missing page returns null, and a missing list leaves ListName as loaded.
        /// </summary>
        public PageViewModel GetPageByPageId(int pageId)
        {
            var _page = PageManager.GetPageById(pageId);
            if (_page != null && _page.ListId != null)
            {
                var _list = ListManager.GetListById(_page.ListId.ToInt());
                if (_list != null)
                {
                    _page.ListName = _list.Title;
                }
            }
            return _page;
        }

        /// <summary>
        /// Returns true only when PageManager.Update returns a non-null entity. Any exception gives
        /// false and its details are dropped; this includes a parametrized page whose null
        /// RouteValue reaches EndsWith.
        /// </summary>
        public bool Update(PageViewModel pageViewModel)
        {
            try
            {
                var _page = new Page();
                _page.InjectFrom(pageViewModel);
                _page.UpdateDate = DateTime.Now;
                // Parametrized routes are stored without trailing slashes. TrimEnd removes every
                // one, so "items/" and "items//" both become "items", while non-parametrized
                // routes keep theirs.
                if (_page.IsParametrized && _page.RouteValue.EndsWith("/"))
                {
                    _page.RouteValue = _page.RouteValue.TrimEnd('/');
                }
                return PageManager.Update(_page) != null;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Forces IsActive to true and sets CreateDate and UpdateDate to the same local time,
        /// whatever the caller sent. It returns a fresh view model filled from the inserted entity,
        /// or null when PageManager returns null or anything throws.
        /// </summary>
        public PageViewModel Insert(PageViewModel pageViewModel)
        {
            try
            {
                var _pageViewModel = new PageViewModel();
                var _page = new Page();
                _page.InjectFrom(pageViewModel);
                _page.IsActive = true;
                _page.CreateDate = DateTime.Now;
                _page.UpdateDate = DateTime.Now;
                if (_page.IsParametrized && _page.RouteValue.EndsWith("/"))
                {
                    _page.RouteValue = _page.RouteValue.TrimEnd('/');
                }
                var _insertedPage = PageManager.Insert(_page);
                if (_insertedPage != null)
                {
                    _pageViewModel.InjectFrom(_insertedPage);
                    return _pageViewModel;
                }
                else
                    return null;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Copies the view model onto a Page and forwards it; any exception becomes false.
        /// </summary>
        public bool Delete(PageViewModel pageViewModel)
        {
            try
            {
                Page _page = new Page();
                _page.InjectFrom(pageViewModel);
                return PageManager.Delete(_page);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public List<PageViewModel> GetChildPagesByParentPageId(int parentPageId)
        {
            return PageManager.GetChildPageByParentPageId(parentPageId);
        }

        public List<PageViewModel> GetAllActivePageBySiteLanguageId(int siteLanguageId)
        {
            return PageManager.GetAllActiveBySiteLanguageId(siteLanguageId);
        }

        public List<PageViewModel> GetChildPages(int? siteLanguageId, int? pageId, Guid userId)
        {
            return PageManager.GetChildPages(siteLanguageId, pageId, userId);
        }

        public int GetCountPage(int parentPageId)
        {
            return PageManager.GetCountPage(parentPageId);
        }

        /// <summary>
        /// Unlike GetPageByPageId, returns the page without filling ListName.
        /// </summary>
        public PageViewModel GetPageById(int pageId)
        {
            return PageManager.GetPageById(pageId);
        }

        public List<PagePluginViewModel> GetPagePluginByPageId(int pageId)
        {
            return PageManager.GetPagePluginByPageId(pageId);
        }

        /// <summary>
        /// Passes the view model through as received; no dates are set here, unlike the update
        /// methods.
        /// </summary>
        public PagePluginViewModel InsertPagePlugin(PagePluginViewModel model)
        {
            return PageManager.InsertPagePlugin(model);
        }

        public PagePluginViewModel GetPagePluginById(int id)
        {
            return PageManager.GetPagePluginById(id);
        }

        public bool DeletePagePlugin(PagePluginViewModel pagePlugin)
        {
            return PageManager.DeletePagePlugin(pagePlugin);
        }

        /// <summary>
        /// Copies the view model onto an entity, sets UpdateDate and stores it, then copies the
        /// stored entity back onto the caller's own object. It returns that same instance, so the
        /// argument changes too. There is no try/catch, so failures propagate.
        /// </summary>
        public PagePluginPropertyViewModel UpdatePagePluginProperty(PagePluginPropertyViewModel pop)
        {
            var _pop = new PagePluginProperty();
            _pop.InjectFrom(pop);
            _pop.UpdateDate = DateTime.Now;
            _pop = PageManager.UpdatePagePluginProperty(_pop);
            pop.InjectFrom(_pop);
            return pop;
        }

        public List<PagePluginPropertyViewModel> GetPagePluginProperty(int pagePluginId)
        {
            return PageManager.GetPagePluginProperty(pagePluginId);
        }

        public PagePluginPropertyViewModel InsertPagePluginProperty(PagePluginPropertyViewModel pop)
        {
            return PageManager.InsertPagePluginProperty(pop);
        }


        public PagePluginPropertyViewModel GetPagePluginPropertyById(int pagePluginId)
        {
            return PageManager.GetPagePluginPropertyById(pagePluginId);
        }

        /// <summary>
        /// Same round trip as UpdatePagePluginProperty: the passed view model is updated in place
        /// and returned, and exceptions propagate.
        /// </summary>
        public PagePluginViewModel UpdatePagePlugin(PagePluginViewModel pagePlugin)
        {
            var _pagePlugin = new PagePlugin();
            _pagePlugin.InjectFrom(pagePlugin);
            _pagePlugin.UpdateDate = DateTime.Now;
            _pagePlugin = PageManager.UpdatePagePlugin(_pagePlugin);
            pagePlugin.InjectFrom(_pagePlugin);
            return pagePlugin;
        }
    }
}
