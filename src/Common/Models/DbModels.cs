/*
 * Row shapes for pages, the plugins placed on a page and each plugin's named string properties,
 * linked by PageId and PagePluginId, plus stored data-source definitions holding a query text and
 * an IsProcedure flag.
 */
using System;

namespace JALNOREL.Common.Models.DbModels
{
    public class Page
    {
        public int Id { get; set; }
        /// <summary>
        /// Null when the page has no parent; in the tests such pages appear in GetAllDomins while
        /// child pages do not.
        /// </summary>
        public int? ParentPageId { get; set; }
        public int SiteLanguageId { get; set; }
        public string Title { get; set; }
        public string RouteValue { get; set; }
        public bool IsParametrized { get; set; }
        public bool IsActive { get; set; }
        public int? ListId { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    public class PagePlugin
    {
        public int Id { get; set; }
        public int PageId { get; set; }
        public string Name { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    public class PagePluginProperty
    {
        public int Id { get; set; }
        public int PagePluginId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }

    /// <summary>
    /// Has the same five properties, names and types as DataSourceViewModel, so InjectFrom in
    /// GetListByCriteria copies every one of them.
    /// </summary>
    public class DataSource
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Query { get; set; }
        public bool IsProcedure { get; set; }
    }
}
