/*
 * Result types for service calls: UpdateResult carries a ResultCode and a message, and each
 * subclass adds a payload, the new ids for inserts, a string for OutputAsJson, or a DataTable for
 * data-source queries.
 */
using System;
using System.Data;
using JALNOREL.Common.Models.Enumeration;

namespace JALNOREL.Common.Result
{
    public class UpdateResult
    {
        public ResultCode ResultCode { get; set; }
        public string ResultMessage { get; set; }
    }

    public class InsertResult : UpdateResult
    {
        public Guid ContentId { get; set; }
        public int Id { get; set; }
    }

    public class OperationResult : UpdateResult
    {
        public string Data { get; set; }
    }

    public class MDataSourceResult : UpdateResult
    {
        public DataTable Data { get; set; }
    }

    /// <summary>A data source definition given as JSON text.</summary>
    public class JSonObject
    {
        public string Json { get; set; }
    }
}
