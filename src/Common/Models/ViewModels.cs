/*
 * Plain property bags that the service classes pass in and out for pages, plugins, users, roles,
 * languages, lists with their columns, permissions, relations and workflow steps, tasks, templates
 * and data sources. They hold no logic. Some types use an int Id and others a Guid, and one
 * concept can use either, as SiteLanguageId does. Several mirror a row type in DbModels property
 * for property, which lets InjectFrom copy between them by name and type.
 */
using System;
using System.Collections.Generic;
using JALNOREL.Common.Models.Enumeration;

namespace JALNOREL.Common.Models.ViewModels
{
    /// <summary>
    /// Same properties as the Page row plus ListName; the tests expect GetPageByPageId to fill
    /// ListName with the title of the list set in ListId.
    /// </summary>
    public class PageViewModel
    {
        public int Id { get; set; }
        public int? ParentPageId { get; set; }
        public int SiteLanguageId { get; set; }
        public string Title { get; set; }
        public string RouteValue { get; set; }
        public bool IsParametrized { get; set; }
        public bool IsActive { get; set; }
        public int? ListId { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public string ListName { get; set; }
    }

    public class PagePluginViewModel
    {
        public int Id { get; set; }
        public int PageId { get; set; }
        public string Name { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    public class PagePluginPropertyViewModel
    {
        public int Id { get; set; }
        public int PagePluginId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    public class RoleViewModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Slug { get; set; }
        public bool IsActive { get; set; }
    }

    public class UserViewModel
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
    }

    public class UserRoleViewModel
    {
        public Guid Id { get; set; }
        public Guid UserId { get; set; }
        public Guid RoleId { get; set; }
    }

    /// <summary>
    /// Returned by LogOn and GetAccountByUserName in the tests, where Roles holds the roles linked
    /// to the user through UserRole records.
    /// </summary>
    public class AccountViewModel
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public List<RoleViewModel> Roles { get; set; }
    }

    /// <summary>
    /// Has both an int Id and a Guid UniqueId; language ids elsewhere are ints on pages and Guids
    /// on list versions and most list item calls.
    /// </summary>
    public class SiteLanguageViewModel
    {
        public int Id { get; set; }
        public Guid UniqueId { get; set; }
        public string Slug { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }

    public class SiteMapLastUpdateViewModel
    {
        /// <summary>
        /// Nullable; a lifted comparison such as LastUpdate &gt;= x yields false when it is null.
        /// </summary>
        public DateTime? LastUpdate { get; set; }
    }

    public class ListViewModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string TableName { get; set; }
    }

    public class ApplicationViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class SettingViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class ModuleViewModel
    {
        public Guid Id { get; set; }
        public Guid? ParentId { get; set; }
        public string Name { get; set; }
        public string Alias { get; set; }
        /// <summary>
        /// Nests the same type, so a module and its descendants can be held as a tree; ParentId is
        /// nullable.
        /// </summary>
        public List<ModuleViewModel> ChildModules { get; set; }
    }

    public class SiteModuleRoleViewModel
    {
        public Guid Id { get; set; }
        public Guid ModuleId { get; set; }
        public Guid RoleId { get; set; }
    }

    public class TemplatesView
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class TemplateAreaView
    {
        public int Id { get; set; }
        public int TemplateId { get; set; }
        public string Name { get; set; }
    }

    public class TemplateDatasView
    {
        public int Id { get; set; }
        public int TemplateId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class ListWorkflowViewModel
    {
        public int Id { get; set; }
        public int ListId { get; set; }
        public Guid RoleId { get; set; }
        public int OrderNo { get; set; }
    }

    public class ListColumnViewModel
    {
        public int Id { get; set; }
        public int ListId { get; set; }
        public string FieldName { get; set; }
        public string Title { get; set; }
        public int TypeId { get; set; }
    }

    public class ListPermissionViewModel
    {
        public int Id { get; set; }
        public int ListId { get; set; }
        public Guid RoleId { get; set; }
    }

    public class ListRelationViewModel
    {
        public int Id { get; set; }
        public int ListId { get; set; }
        public int RelatedListId { get; set; }
    }

    public class ListForeignKeyValueViewModel
    {
        /// <summary>
        /// Key is a Guid and Value a string; GetForeignKeyValuesByListName returns a list of these.
        /// </summary>
        public Guid Key { get; set; }
        public string Value { get; set; }
    }

    public class ListVersionSiteLanguageViewModel
    {
        public int ListId { get; set; }
        public Guid ContentId { get; set; }
        public Guid SiteLanguageId { get; set; }
    }

    public class ListItemHistoryViewModel
    {
        /// <summary>
        /// A string rather than a Guid, and it is passed as a string to the history lookups that
        /// take a bundleGuid.
        /// </summary>
        public string BundleGuid { get; set; }
        public Guid UserId { get; set; }
        public DateTime CreateDate { get; set; }
    }

    public class ContentViewModel
    {
        public Guid Id { get; set; }
        public DateTime CreateDate { get; set; }
    }

    public class TaskViewModel
    {
        public int Id { get; set; }
        public int ListId { get; set; }
        public Guid ContentId { get; set; }
        public Guid RoleId { get; set; }
        /// <summary>
        /// Nullable while RoleId is not, so a task can carry a role with no user.
        /// </summary>
        public Guid? UserId { get; set; }
        /// <summary>
        /// Reads as Insert, the first TaskType member, when never set.
        /// </summary>
        public TaskType TaskType { get; set; }
        public bool IsTerminated { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>
    /// Pairs a task list with a separate TotalCount; nothing here ties TotalCount to Tasks.Count.
    /// </summary>
    public class TaskListViewModel
    {
        public List<TaskViewModel> Tasks { get; set; }
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// Same five properties as the DataSource row, which GetListByCriteria relies on to copy rows
    /// into this type.
    /// </summary>
    public class DataSourceViewModel
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Query { get; set; }
        public bool IsProcedure { get; set; }
    }

    public class DataSourceParameterViewModel
    {
        public int Id { get; set; }
        public int DataSourceId { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public string DefaultValue { get; set; }
    }

    public class DataTypeViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SqlType { get; set; }
    }
}
