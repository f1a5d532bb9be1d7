/*
 * Covers module trees and role-based module access, the single settings and application records,
 * replacement of template areas and data, and the order of workflow steps. The module test builds
 * three levels, grants only the middle one through a role, and deletes by alias. The workflow test
 * inserts steps out of order, then expects next and previous lookups to follow OrderNo, with
 * Guid.Empty or null past either end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JALNOREL.Common.Models.ViewModels;
using Xunit;
using static SelreLin.Tests.Helpers;

namespace SelreLin.Tests
{
    public class ModuleSettingTemplateWorkflowTests
    {
        [Fact]
        public void Modules_NestToAnyDepth_AreGrantedThroughUserRoles_AndDeleteByAlias()
        {
            // Parent and child share this alias, and the grandchild has none, so deleting by alias
            // is expected to remove two modules.
            var alias = Unique("alias");
            ServiceHelper<IModuleManagerService>.Use(s =>
            {
                var parent = s.InsertModule(new ModuleViewModel { Name = Unique("parent"), Alias = alias });
                var child = s.InsertModule(new ModuleViewModel { Name = Unique("child"), ParentId = parent.Id, Alias = alias });
                var grandchild = s.InsertModule(new ModuleViewModel { Name = Unique("grandchild"), ParentId = child.Id });
                // Only top-level modules sit at the root; each level hangs under ChildModules, so
                // the child is absent from the root.
                var top = s.GetAllModuleHierarchical().Single(m => m.Id == parent.Id);
                Assert.Equal(grandchild.Id, top.ChildModules.Single().ChildModules.Single().Id);
                Assert.DoesNotContain(s.GetAllModuleHierarchical(), m => m.Id == child.Id);

                var role = ServiceHelper<IRoleManagerService>.Use(r => r.InsertRole(new RoleViewModel { Name = "modules", IsActive = true }));
                var user = ServiceHelper<IUserManagerService>.Use(u => u.InsertUser(new UserViewModel { UserName = Unique("u"), IsActive = true }));
                var other = ServiceHelper<IUserManagerService>.Use(u => u.InsertUser(new UserViewModel { UserName = Unique("u"), IsActive = true }));
                ServiceHelper<IUserManagerService>.Use(u => u.InsertUserRole(new UserRoleViewModel { UserId = user.Id, RoleId = role.Id }));
                // Only the child is granted, and the user is expected to get exactly that module,
                // without its parent or grandchild.
                s.InsertSiteModuleRole(new SiteModuleRoleViewModel { ModuleId = child.Id, RoleId = role.Id });
                Assert.Equal(child.Id, s.GetModulesByUserId(user.Id).Single().Id);
                Assert.Empty(s.GetModulesByUserId(other.Id));

                Assert.Equal(2, s.GetModuleByAlias(alias).Count);
                Assert.Equal(2, s.DeleteModuleByAlias(alias));
                Assert.Empty(s.GetModuleByAlias(alias));
                // The grandchild survives its parent's deletion because it carries no alias.
                Assert.NotNull(s.GetModuleById(grandchild.Id));
            });
        }

        [Fact]
        public void Settings_AreStoredChangedAndReadBack()
        {
            ServiceHelper<ISettingManagerService>.Use(s =>
            {
                // GetSettings returns null when none exist, so one is created on first run.
                var setting = s.GetSettings() ?? s.InsertSetting(new SettingViewModel { Name = "first" });
                setting.Name = Unique("name");
                s.UpdateSetting(setting);
                Assert.Equal(setting.Name, s.GetSettings().Name);
            });
        }

        [Fact]
        public void Application_IsStoredAsOneRecord()
        {
            ServiceHelper<IApplicationManagerService>.Use(s =>
            {
                // Update always targets the one application record, so both calls return the same
                // Id.
                var first = s.Update(new ApplicationViewModel { Name = Unique("app") });
                var second = s.Update(new ApplicationViewModel { Name = Unique("app") });
                Assert.Equal(first.Id, second.Id);
                Assert.Equal(second.Name, s.GetApplication().Name);
            });
        }

        [Fact]
        public void Template_SavedAgain_KeepsExactlyTheGivenAreasAndData()
        {
            ServiceHelper<ITemplateManagerService>.Use(s =>
            {
                var template = new TemplatesView { Name = "home" };
                // SaveTemplate fills template.Id, which the reads below depend on.
                s.SaveTemplate(template, new List<TemplateAreaView> { new TemplateAreaView { Name = "a1" }, new TemplateAreaView { Name = "a2" } },
                    new List<TemplateDatasView> { new TemplateDatasView { Name = "d1", Value = "1" }, new TemplateDatasView { Name = "d2", Value = "2" } });
                Assert.Equal(2, s.GetTemplateArea(template.Id).Count);
                template.Name = "start";
                // Saving again replaces the areas and data with only those given, instead of
                // adding to them.
                s.SaveTemplate(template, new List<TemplateAreaView> { new TemplateAreaView { Name = "a3" } }, new List<TemplateDatasView> { new TemplateDatasView { Name = "d3", Value = "3" } });
                Assert.Equal("start", s.GetTemplate(template.Id).Name);
                Assert.Equal("a3", s.GetTemplateArea(template.Id).Single().Name);
                Assert.Equal("3", s.GetTemplateData(template.Id).Single().Value);
                Assert.Null(s.GetTemplate(-1));
            });
        }

        [Fact]
        public void Workflow_WalksNextAndPreviousBothWays()
        {
            // A large random id is unlikely to have steps from earlier runs; it need not be a real
            // list.
            var listId = new Random().Next(100000, int.MaxValue);
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            ServiceHelper<IWorkflowManagerService>.Use(s =>
            {
                // With no steps for the list, the next-step lookup returns Guid.Empty.
                Assert.Equal(Guid.Empty, s.GetNextWorkflow(listId, a));
                // Steps are inserted out of order to show that lookups follow OrderNo, not
                // insertion order.
                s.InsertListWorkflow(new ListWorkflowViewModel { ListId = listId, RoleId = c, OrderNo = 3 });
                var first = s.InsertListWorkflow(new ListWorkflowViewModel { ListId = listId, RoleId = a, OrderNo = 1 });
                var second = s.InsertListWorkflow(new ListWorkflowViewModel { ListId = listId, RoleId = Guid.NewGuid(), OrderNo = 2 });
                second.RoleId = b;
                Assert.Equal(b, s.UpdateListWorkflow(second).RoleId);
                Assert.Equal(new[] { a, b, c }, s.GetListWorkflowsByListId(listId).Select(w => w.RoleId));

                // A role with no step yields the first step.
                Assert.Equal(a, s.GetNextWorkflow(listId, Guid.NewGuid()));
                Assert.Equal(b, s.GetNextWorkflow(listId, a));
                Assert.Equal(c, s.GetNextWorkflow(listId, b));
                Assert.Equal(Guid.Empty, s.GetNextWorkflow(listId, c));
                Assert.Equal(b, s.GetPrevWorkflow(listId, c).RoleId);
                Assert.Equal(a, s.GetPrevWorkflow(listId, b).RoleId);
                // The first step has no previous one, so the lookup returns null.
                Assert.Null(s.GetPrevWorkflow(listId, a));

                Assert.Equal(1, s.DeleteListWorkflow(first.Id));
                Assert.Null(s.GetListWorkflowById(first.Id));
            });
        }
    }
}
