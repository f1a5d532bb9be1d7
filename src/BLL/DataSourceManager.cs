/*
 * Runs stored data sources against PostgreSQL and exports their rows. A data source holds either
 * SQL text or a routine name (IsProcedure), and its parameters are kept in datasourceparameter in
 * Id order. Those parameters are resolved from request values or defaults, converted by the
 * database to their data type's SQL type, and bound by name. GetDataSourceResult is the core that
 * the CSV, Excel and JSON outputs all read their DataTable from. The other methods are CRUD on
 * datasource and datasourceparameter, plus information_schema lookups that list public routines
 * and their IN parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using Dapper;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;
using JALNOREL.Common.Result;
using Newtonsoft.Json;
using OfficeOpenXml;

namespace BLL
{
    /// <summary>Data sources: given SQL (a statement with @Name placeholders, or the name of a function or procedure) run with their parameters.</summary>
    public static class DataSourceManager
    {
        private const string Columns = "Key,Name,Query,IsProcedure";

        public static MDataSourceResult GetDataSourceResult(string key, NameValueCollection values)
        {
            var dataSource = GetDataSourceByKey(key);
            return dataSource == null ? new MDataSourceResult { ResultCode = ResultCode.Failed, ResultMessage = "No data source has the key " + key + "." } : GetDataSourceResult(dataSource, values);
        }

        public static MDataSourceResult GetDataSourceResult(JSonObject jSonObject, NameValueCollection values)
        {
            // The data source comes from its JSON form rather than from the database, but its Id
            // still selects the stored parameters.
            return GetDataSourceResult(JsonConvert.DeserializeObject<DataSourceViewModel>(jSonObject.Json), values);
        }

        public static MDataSourceResult GetDataSourceResult(int dataSourceId)
        {
            // No request values are passed, so each parameter takes its DefaultValue.
            return GetDataSourceResult(GetDataSourceById(dataSourceId), null);
        }

        /// <summary>Runs the data source; each parameter's value comes from values by name, else from its DefaultValue, converted to its data type. A failure gives the database's message.</summary>
        public static MDataSourceResult GetDataSourceResult(DataSourceViewModel dataSource, NameValueCollection values)
        {
            try
            {
                // Maps a data type Id to its SQL type name. A parameter whose TypeId is absent
                // throws KeyNotFoundException, which the catch turns into a Failed result.
                var types = GetDataTypes().ToDictionary(t => t.Id, t => t.SqlType);
                using (var connection = Db.Open())
                {
                    var parameters = new DynamicParameters();
                    foreach (var parameter in GetDataSourceParameterByDataSourceId(dataSource.Id))
                    {
                        // The database does the conversion. For an integer parameter with value
                        // "42", SELECT CAST(@value AS integer) returns the int 42, which is then
                        // bound by name. A name missing from values, or null values, falls back to
                        // DefaultValue, and a value the cast rejects throws into the catch.
                        parameters.Add(parameter.Name, connection.ExecuteScalar($"SELECT CAST(@value AS {types[parameter.TypeId]})", new { value = values?[parameter.Name] ?? parameter.DefaultValue }));
                    }
                    var table = new DataTable(dataSource.Key ?? "Result");
                    // One connection serves both the casts and the query. Since the parameters
                    // hold typed values, a plain query may use any of them as @Name.
                    table.Load(connection.ExecuteReader(GenerateSql(dataSource, values), parameters));
                    return new MDataSourceResult { ResultCode = ResultCode.Success, Data = table };
                }
            }
            catch (Exception exception)
            {
                // Any failure, from lookup to query, comes back as Failed with the exception's
                // message and no Data.
                return new MDataSourceResult { ResultCode = ResultCode.Failed, ResultMessage = exception.Message };
            }
        }

        public static string GenerateSql(int dataSourceId)
        {
            return GenerateSql(GetDataSourceById(dataSourceId), null);
        }

        /// <summary>The SQL that runs: the query as given, or for a procedure the call with its parameters in order.</summary>
        public static string GenerateSql(DataSourceViewModel dataSource, NameValueCollection values)
        {
            if (!dataSource.IsProcedure)
            {
                return dataSource.Query;
            }
            // A routine becomes a call that lists the stored parameters in Id order. For example,
            // Query get_orders with parameters From then To gives SELECT * FROM get_orders(@From,
            // @To), whose names GetDataSourceResult binds.
            return $"SELECT * FROM {dataSource.Query}({string.Join(", ", GetDataSourceParameterByDataSourceId(dataSource.Id).Select(p => "@" + p.Name))})";
        }

        public static string OutputAsCsv(string key, string seperator, NameValueCollection values)
        {
            var table = GetDataSourceResult(key, values).Data;
            // The first line holds the column names, then comes one line per row. Each value is
            // written with the invariant culture (1.5 stays 1.5, not 1,5) and joined by the
            // separator without quoting.
            var lines = new[] { string.Join(seperator, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) }
                .Concat(table.Rows.Cast<DataRow>().Select(r => string.Join(seperator, r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))));
            return string.Join(Environment.NewLine, lines);
        }

        public static byte[] OutputAsExcel(string key, NameValueCollection values)
        {
            // The sheet is named after the key and filled from A1, with the column headers in its
            // first row; GetAsByteArray returns the workbook as .xlsx bytes.
            using (var package = new ExcelPackage())
            {
                package.Workbook.Worksheets.Add(key).Cells["A1"].LoadFromDataTable(GetDataSourceResult(key, values).Data, true);
                return package.GetAsByteArray();
            }
        }

        /// <summary>The rows as a JSON array of objects, indented when asked, dates written in dateTimeFormat.</summary>
        public static OperationResult OutputAsJson(DataSourceViewModel dataSource, NameValueCollection values, bool indent, string dateTimeFormat)
        {
            var result = GetDataSourceResult(dataSource, values);
            // Code and message pass through unchanged. Data is null on failure; otherwise it is
            // the DataTable serialised by Json.NET as an array of row objects.
            return new OperationResult
            {
                ResultCode = result.ResultCode,
                ResultMessage = result.ResultMessage,
                Data = result.Data == null ? null : JsonConvert.SerializeObject(result.Data, indent ? Formatting.Indented : Formatting.None, new JsonSerializerSettings { DateFormatString = dateTimeFormat })
            };
        }

        public static List<DataSource> GetListByCriteria(Func<DataSource, bool> predicate)
        {
            // Reads every data source and filters in memory, so the predicate can be any C# test.
            return Db.Query<DataSource>("SELECT * FROM datasource ORDER BY Id").Where(predicate).ToList();
        }

        public static DataSourceViewModel GetDataSourceById(int dataSourceId)
        {
            return Db.First<DataSourceViewModel>("SELECT * FROM datasource WHERE Id=@dataSourceId", new { dataSourceId });
        }

        public static DataSourceViewModel GetDataSourceByKey(string dataSourceKey)
        {
            // The key is matched exactly, and the result is null when no row has it.
            return Db.First<DataSourceViewModel>("SELECT * FROM datasource WHERE Key=@dataSourceKey", new { dataSourceKey });
        }

        public static DataSourceViewModel InsertDataSource(DataSourceViewModel model)
        {
            return Db.Insert<DataSourceViewModel>("datasource", Columns, model);
        }

        public static DataSourceViewModel UpdateDataSource(DataSourceViewModel model)
        {
            return Db.Update<DataSourceViewModel>("datasource", Columns, model);
        }

        /// <summary>Removes the data source and its parameters; the data source rows removed.</summary>
        public static int DeleteDataSource(int id)
        {
            // Parameters are deleted first so none is left for a removed data source. The returned
            // count covers data source rows only.
            DeleteDataSourceParameter(id);
            return Db.Execute("DELETE FROM datasource WHERE Id=@id", new { id });
        }

        public static List<DataSourceParameterViewModel> GetDataSourceParameterByDataSourceId(int dataSourceId)
        {
            // Id order is also the argument order GenerateSql uses for routines.
            return Db.Query<DataSourceParameterViewModel>("SELECT * FROM datasourceparameter WHERE DataSourceId=@dataSourceId ORDER BY Id", new { dataSourceId });
        }

        public static DataSourceParameterViewModel InsertDataSourceParameter(DataSourceParameterViewModel viewModel)
        {
            return Db.Insert<DataSourceParameterViewModel>("datasourceparameter", "DataSourceId,Name,TypeId,DefaultValue", viewModel);
        }

        public static int UpdateDataSourceParameter(DataSourceParameterViewModel viewModel)
        {
            // Returns the number of rows changed (0 when the Id matches none), not the row itself
            // as the insert does.
            return Db.Execute("UPDATE datasourceparameter SET DataSourceId=@DataSourceId, Name=@Name, TypeId=@TypeId, DefaultValue=@DefaultValue WHERE Id=@Id", viewModel);
        }

        public static int DeleteDataSourceParameter(int dataSourceId)
        {
            return Db.Execute("DELETE FROM datasourceparameter WHERE DataSourceId=@dataSourceId", new { dataSourceId });
        }

        /// <summary>The names of the procedures and functions in the public schema.</summary>
        public static List<string> GetProcedures()
        {
            // DISTINCT because overloaded routines share one name.
            return Db.Query<string>("SELECT DISTINCT routine_name FROM information_schema.routines WHERE routine_schema='public' ORDER BY 1");
        }

        /// <summary>The input parameters of the procedure or function, with the data type whose SQL type they have.</summary>
        public static List<DataSourceParameterViewModel> GetProcedureParameters(string storedProcedure)
        {
            // specific_name ties each parameter to its own routine. The LEFT JOIN maps the
            // information_schema type name to a data type (File excluded), giving TypeId 0 when
            // none matches. Only IN parameters are kept, in ordinal order, which is the order a
            // call takes them.
            return Db.Query<DataSourceParameterViewModel>("SELECT p.parameter_name AS Name, COALESCE(d.Id, 0) AS TypeId FROM information_schema.parameters p " +
                "JOIN information_schema.routines r ON r.specific_schema=p.specific_schema AND r.specific_name=p.specific_name " +
                "LEFT JOIN datatype d ON d.SqlType=p.data_type AND d.Name<>'File' " +
                "WHERE r.routine_schema='public' AND r.routine_name=@storedProcedure AND p.parameter_mode='IN' ORDER BY p.ordinal_position", new { storedProcedure });
        }

        public static List<DataTypeViewModel> GetDataTypes()
        {
            // Returned in Id order; GetDataSourceResult and ListManager build lookups by Id from
            // this.
            return Db.Query<DataTypeViewModel>("SELECT * FROM datatype ORDER BY Id");
        }
    }
}
