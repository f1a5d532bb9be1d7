/*
 * Integration tests that drive the service interfaces through ServiceHelper<T>.Use and assert how
 * roles, users and logon, pages and their plugins, site languages, path lookup and navigation
 * behave. Each test builds its own records with names from Unique to keep them apart. Most then
 * read the records back, change them and delete them in one sequence whose order matters, since
 * later assertions depend on earlier updates. The last test starts the host and checks calls over
 * proxies. The tests expect an existing language with slug en.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using JALNOREL.Common.Models.ViewModels;
using Xunit;
using static SelreLin.Tests.Helpers;

namespace SelreLin.Tests
{
    public class CoreServiceTests
    {
        /// <summary>
        /// Each helper inserts one record through the matching service and returns what the insert
        /// gives back. NewUser gives every user the same password, which the logon test relies on.
        /// NewPage uses the route as the title and language 1 unless told otherwise.
        /// </summary>
        private static RoleViewModel NewRole(bool isActive = true) =>
            ServiceHelper<IRoleManagerService>.Use(s => s.InsertRole(new RoleViewModel { Name = Unique("role"), Slug = Unique("slug"), IsActive = isActive }));

        private static UserViewModel NewUser(bool isActive = true) =>
            ServiceHelper<IUserManagerService>.Use(s => s.InsertUser(new UserViewModel { UserName = Unique("user"), Password = "secret", IsActive = isActive }));

        private static PageViewModel NewPage(string route, int? parentId = null, bool isParametrized = false, int languageId = 1) =>
            ServiceHelper<IPageManagerService>.Use(s => s.Insert(new PageViewModel { Title = route, RouteValue = route, ParentPageId = parentId, IsParametrized = isParametrized, SiteLanguageId = languageId }));

        [Fact]
        public void Roles_AreStoredChangedCheckedForSlugAndDeleted()
        {
            var role = NewRole();
            var inactive = NewRole(false);
            ServiceHelper<IRoleManagerService>.Use(s =>
            {
                Assert.NotEqual(Guid.Empty, role.Id);
                role.Name = "renamed";
                Assert.Equal("renamed", s.UpdateRole(role).Name);
                Assert.Equal("renamed", s.GetRoleById(role.Id).Name);
                // Updating an unknown id returns null rather than throwing.
                Assert.Null(s.UpdateRole(new RoleViewModel { Id = Guid.NewGuid(), Name = "none" }));
                var active = s.GetActiveRoles();
                Assert.Contains(active, r => r.Id == role.Id);
                Assert.DoesNotContain(active, r => r.Id == inactive.Id);
                // ControlSlug is expected to be true when the slug belongs to a role other than
                // the given id, and false for the slug's own role.
                Assert.True(s.ControlSlug(role.Slug, inactive.Id));
                Assert.False(s.ControlSlug(role.Slug, role.Id));
                Assert.Equal(1, s.DeleteRole(role.Id));
                Assert.Null(s.GetRoleById(role.Id));
            });
        }

        [Fact]
        public void LogOn_GivesTheAccountWithRoles_OnlyForTheRightPasswordOfAnActiveUser()
        {
            var user = NewUser();
            var inactive = NewUser(false);
            var role = NewRole();
            ServiceHelper<IUserManagerService>.Use(s =>
            {
                // The role link must exist before LogOn, because account.Roles.Single() below
                // throws unless exactly one role comes back.
                s.InsertUserRole(new UserRoleViewModel { UserId = user.Id, RoleId = role.Id });
                var account = s.LogOn(user.UserName, "secret");
                Assert.Equal(user.Id, account.Id);
                Assert.Equal(role.Id, account.Roles.Single().Id);
                Assert.Equal(user.Id, s.GetAccountByUserName(user.UserName).Id);
                // A wrong password, an inactive user and an unknown name each yield null.
                Assert.Null(s.LogOn(user.UserName, "wrong"));
                Assert.Null(s.LogOn(inactive.UserName, "secret"));
                Assert.Null(s.LogOn(Unique("nobody"), "secret"));
            });
        }

        [Fact]
        public void Users_AndTheirRoles()
        {
            var user = NewUser();
            var role = NewRole();
            ServiceHelper<IUserManagerService>.Use(s =>
            {
                user.UserName += "x";
                Assert.Equal(user.UserName, s.UpdateUser(user).UserName);
                Assert.Null(s.UpdateUser(new UserViewModel { Id = Guid.NewGuid(), UserName = "none" }));
                Assert.Equal(user.UserName, s.GetUserByUserId(user.Id).UserName);
                Assert.Contains(s.GetAllUsers(), u => u.Id == user.Id);
                // Substring(2) drops the first two characters, so the search must match part of a
                // name. With false as the first argument the full name finds nothing, and an empty
                // string with true includes the user.
                Assert.Equal(user.Id, s.GetUserByCriteria(true, user.UserName.Substring(2)).Single().Id);
                Assert.Empty(s.GetUserByCriteria(false, user.UserName));
                Assert.Contains(s.GetUserByCriteria(true, ""), u => u.Id == user.Id);

                var userRole = s.InsertUserRole(new UserRoleViewModel { UserId = user.Id, RoleId = role.Id });
                Assert.Equal(role.Id, s.GetUserRoleById(userRole.Id).RoleId);
                Assert.Equal(userRole.Id, s.GetUserRolesByUserId(user.Id).Single().Id);
                // A link can be removed by its own id or by role id without a user id; each count
                // is 1 because only one link exists at that point.
                Assert.Equal(1, s.UserRoleDelete(userRole.Id));
                s.InsertUserRole(new UserRoleViewModel { UserId = user.Id, RoleId = role.Id });
                Assert.Equal(1, s.DeleteUserRoleByRoleId(role.Id));
                Assert.Empty(s.GetUserRolesByUserId(user.Id));
            });
        }

        [Fact]
        public void Pages_AreStoredFoundCountedAndDeleted()
        {
            var parent = NewPage(Unique("p"), languageId: 2);
            var child = NewPage("child/", parent.Id, isParametrized: true, languageId: 2);
            ServiceHelper<IPageManagerService>.Use(s =>
            {
                // NewPage never sets IsActive, so inserts are expected to make pages active, and
                // the trailing slash of child/ is expected to be stripped from the route.
                Assert.True(parent.IsActive);
                Assert.Equal("child", child.RouteValue);
                Assert.Equal(child.Id, s.GetChildPagesByParentPageId(parent.Id).Single().Id);
                Assert.Equal(1, s.GetCountPage(parent.Id));
                // The first argument is the language: the child is found under language 2 and not
                // under 1, and null arguments still include the parent.
                Assert.Equal(child.Id, s.GetChildPages(2, parent.Id, Guid.Empty).Single().Id);
                Assert.Empty(s.GetChildPages(1, parent.Id, Guid.Empty));
                Assert.Contains(s.GetChildPages(null, null, Guid.Empty), p => p.Id == parent.Id);
                Assert.Contains(s.GetAllActivePageBySiteLanguageId(2), p => p.Id == child.Id);

                child.Title = "changed";
                Assert.True(s.Update(child));
                Assert.Equal("changed", s.GetPageById(child.Id).Title);
                // Updating an id that does not exist reports false.
                Assert.False(s.Update(new PageViewModel { Id = -1, Title = "missing", RouteValue = "missing" }));

                // Links the page to a new list so that GetPageByPageId can be checked for the
                // list's title in ListName.
                var list = ServiceHelper<IListManagerService>.Use(l => l.InsertList(new ListViewModel { Title = "pages list", TableName = Unique("pages") }));
                child.ListId = list.Id;
                s.Update(child);
                Assert.Equal("pages list", s.GetPageByPageId(child.Id).ListName);

                // A second Delete of the same page reports false.
                Assert.True(s.Delete(child));
                Assert.False(s.Delete(child));
                Assert.Null(s.GetPageById(child.Id));
            });
        }

        [Fact]
        public void PagePlugins_AndTheirProperties()
        {
            var page = NewPage(Unique("p"));
            ServiceHelper<IPageManagerService>.Use(s =>
            {
                var plugin = s.InsertPagePlugin(new PagePluginViewModel { PageId = page.Id, Name = "menu" });
                plugin.Name = "footer";
                Assert.Equal("footer", s.UpdatePagePlugin(plugin).Name);
                Assert.Equal("footer", s.GetPagePluginById(plugin.Id).Name);
                Assert.Equal(plugin.Id, s.GetPagePluginByPageId(page.Id).Single().Id);

                var property = s.InsertPagePluginProperty(new PagePluginPropertyViewModel { PagePluginId = plugin.Id, Name = "color", Value = "red" });
                property.Value = "blue";
                Assert.Equal("blue", s.UpdatePagePluginProperty(property).Value);
                Assert.Equal("blue", s.GetPagePluginPropertyById(property.Id).Value);
                Assert.Equal(property.Id, s.GetPagePluginProperty(plugin.Id).Single().Id);

                // Deleting the plugin also leaves no properties under its id, and deleting it
                // again reports false.
                Assert.True(s.DeletePagePlugin(plugin));
                Assert.Null(s.GetPagePluginById(plugin.Id));
                Assert.Empty(s.GetPagePluginProperty(plugin.Id));
                Assert.False(s.DeletePagePlugin(plugin));
            });
        }

        [Fact]
        public void SiteLanguages()
        {
            ServiceHelper<ISiteManagerService>.Use(s =>
            {
                // Relies on a language with slug en and name English already being stored.
                var english = s.GetSiteLanguagesBySlug("en");
                Assert.Equal("English", s.GetSiteLanguageById(english.Id).Name);
                Assert.Contains(s.GetActiveSiteLanguages(), l => l.UniqueId == english.UniqueId);
                Assert.Null(s.GetSiteLanguagesBySlug("xx"));
            });
        }

        [Fact]
        public void PageByFullPath_TakesTheExactPageElseTheDeepestParametrizedOne()
        {
            var top = NewPage(Unique("top"));
            var news = NewPage("news", top.Id, isParametrized: true);
            var item = NewPage("item", news.Id, isParametrized: true);
            var about = NewPage("about", top.Id);
            ServiceHelper<ISiteManagerService>.Use(s =>
            {
                // Leading and trailing slashes are ignored when a path matches a page exactly.
                Assert.Equal(about.Id, s.GetPageByFullPath("/" + top.RouteValue + "/about/").Id);
                // An extra segment under a parametrized page resolves to that page, and the
                // deepest parametrized match wins, here item under news.
                Assert.Equal(news.Id, s.GetPageByFullPath(top.RouteValue + "/news/2024").Id);
                Assert.Equal(item.Id, s.GetPageByFullPath(top.RouteValue + "/news/item/7").Id);
                // A page that is not parametrized takes no extra segment, and a segment that only
                // starts with a route, such as newsroom, does not match news.
                Assert.Null(s.GetPageByFullPath(top.RouteValue + "/about/7"));
                Assert.Null(s.GetPageByFullPath(top.RouteValue + "/newsroom"));
            });
        }

        [Fact]
        public void Navigation()
        {
            var top = NewPage(Unique("top"), languageId: 2);
            var second = NewPage("second", top.Id, languageId: 2);
            var first = NewPage("first", top.Id, languageId: 2);
            var leaf = NewPage("leaf", second.Id, languageId: 2);
            // first is deactivated before the checks. The first-child lookup is expected to return
            // second, and the active-page list to leave first out while the per-language list
            // keeps it.
            ServiceHelper<IPageManagerService>.Use(s => { first.IsActive = false; s.Update(first); });
            ServiceHelper<ISiteManagerService>.Use(s =>
            {
                Assert.Equal(second.Id, s.GetFirstChildPage(top.Id).Id);
                // Parents come back root first and include the page itself.
                Assert.Equal(new[] { top.Id, second.Id, leaf.Id }, s.GetParentPages(leaf.Id).Select(p => p.Id));
                // GetAllDomins is expected to hold the parentless top page and not its child.
                Assert.Contains(s.GetAllDomins(), p => p.Id == top.Id);
                Assert.DoesNotContain(s.GetAllDomins(), p => p.Id == second.Id);
                Assert.Contains(s.GetActivePages(), p => p.Id == leaf.Id);
                Assert.DoesNotContain(s.GetActivePages(), p => p.Id == first.Id);
                Assert.Contains(s.GetPagesBySiteLanguageId(2), p => p.Id == first.Id);
                // Allows one second of slack between the site map time and the leaf's UpdateDate;
                // a null LastUpdate fails the comparison.
                Assert.True(s.GetSiteMapLastUpdate().LastUpdate >= leaf.UpdateDate.AddSeconds(-1));
            });
        }

        [Fact]
        public void TheStartedHost_ServesCallsOverBasicHttp()
        {
            WithHostConfig(() =>
            {
                // Start returns the opened hosts, and the finally block closes each one even when
                // an assertion fails.
                var hosts = Host.Program.Start();
                try
                {
                    var role = NewRole();
                    // A role inserted through ServiceHelper is read back through a proxy from
                    // WCFProxy_.
                    Assert.Equal(role.Name, WCFProxy_.Proxy<IRoleManagerService>().GetRoleById(role.Id).Name);
                    // Two proxies for the same contract are expected to share one channel factory.
                    Assert.Same(((IClientChannel)WCFProxy_.Proxy<IRoleManagerService>()).GetProperty<IChannelFactory>(), ((IClientChannel)WCFProxy_.Proxy<IRoleManagerService>()).GetProperty<IChannelFactory>());
                    // Checks that ServiceHelper still works while the hosts are up.
                    Assert.Equal("en", ServiceHelper<ISiteManagerService>.Use(s => s.GetSiteLanguagesBySlug("en")).Slug);
                }
                finally
                {
                    hosts.ForEach(h => h.Close());
                }
            });
        }
    }
}
