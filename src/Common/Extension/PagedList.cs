/*
 * Carries one page of items plus its page index, page size and the total count over all pages.
 */
using System.Collections.Generic;

namespace JALNOREL.Common.Extension
{
    public class PagedList<T>
    {
        public List<T> Items { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
    }
}
