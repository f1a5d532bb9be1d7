/*
 * Checks the data-source service end to end: a stored SQL query with a default-valued parameter,
 * and a schema function wrapped as a query. The first test creates a data source under a fresh key
 * and runs it several ways: by key, by id, from its JSON form and with an explicit value. It
 * exports the rows as CSV, Excel and JSON, then breaks the query and deletes the source. The
 * second test reads the function's parameter from the schema and stores it on a new data source.
 * It then expects generated SQL that calls the function.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using JALNOREL.Common.Models.Enumeration;
using JALNOREL.Common.Models.ViewModels;
using JALNOREL.Common.Result;
using Newtonsoft.Json;
using OfficeOpenXml;
using Xunit;
using static SelreLin.Tests.Helpers;

namespace SelreLin.Tests
{
    public class DataSourceTests
    {
        [Fact]
        public void DataSource_RunsByKeyWithAValueAndWithItsDefault_AndGivesCsvXlsxAndJson()
        {
            // A fresh key keeps rows left by earlier runs from matching the lookups below.
            var key = Unique("ds");
            ServiceHelper<IDataSourceManagerService>.Use(s =>
            {
                var dataSource = s.InsertDataSource(new DataSourceViewModel { Key = key, Query = "SELECT Slug, TIMESTAMP '2024-05-06 07:08' AS Day FROM sitelanguage WHERE Id = @id" });
                // No value is passed for "id" in most of the calls below, so the default "1" is
                // what selects the row.
                s.InsertDataSourceParameter(new DataSourceParameterViewModel { DataSourceId = dataSource.Id, Name = "id", TypeId = 2, DefaultValue = "1" });
                // Results are read with lower-case column names "slug" and "day", though the query
                // writes Slug and Day.
                Assert.Equal("en", s.GetDataSourceResult(key).Data.Rows[0]["slug"]);
                // An explicit value overrides the default, so id 2 selects a different row.
                Assert.Equal("de", s.GetDataSourceResult(key, new NameValueCollection { { "id", "2" } }).Data.Rows[0]["slug"]);
                Assert.Equal("en", s.GetDataSourceResult(dataSource.Id).Data.Rows[0]["slug"]);
                // The view model serialized to JSON runs the same query and falls back to the same
                // default.
                Assert.Equal("en", s.GetDataSourceResult(new JSonObject { Json = JsonConvert.SerializeObject(dataSource) }).Data.Rows[0]["slug"]);
                // For a plain query, not a procedure, the generated SQL is the stored text
                // unchanged.
                Assert.Equal(dataSource.Query, s.GenerateSql(dataSource.Id));

                // The header row comes first, then one data row, both split by ";". Line endings
                // are folded to "\n" so the comparison holds whichever ending the writer emits.
                Assert.Equal("slug;day\nen;05/06/2024 07:08:00", s.OutputAsCsv(key, ";", null).Replace("\r\n", "\n"));
                // The Excel bytes are opened in memory, and the header is expected in A1 with the
                // first data row in A2.
                using (var package = new ExcelPackage(new MemoryStream(s.OutputAsExcel(key, new NameValueCollection { { "id", "2" } }))))
                {
                    var cells = package.Workbook.Worksheets.First().Cells;
                    Assert.Equal("slug", cells["A1"].Value);
                    Assert.Equal("de", cells["A2"].Value);
                }
                // The format string is applied to the timestamp, so 2024-05-06 07:08 becomes
                // "2024/05". Passing false gives compact JSON on one line.
                Assert.Equal("[{\"slug\":\"en\",\"day\":\"2024/05\"}]", s.OutputAsJson(dataSource, null, false, "yyyy/MM").Data);
                // Passing true gives indented JSON, which spans several lines.
                Assert.Contains("\n", s.OutputAsJson(dataSource, null, true, "yyyy").Data);

                Assert.Equal(key, s.GetListByCriteria(d => d.Key == key).Single().Key);
                dataSource.Query = "SELECT * FROM nowhere";
                s.UpdateDataSource(dataSource);
                // A query against a missing table comes back as a Failed result whose message
                // names the table, instead of throwing.
                var failed = s.GetDataSourceResult(key);
                Assert.Equal(ResultCode.Failed, failed.ResultCode);
                Assert.Contains("nowhere", failed.ResultMessage);
                Assert.Equal(ResultCode.Failed, s.GetDataSourceResult(Unique("none")).ResultCode);
                // Deleting returns one affected row and takes the source's parameters with it.
                Assert.Equal(1, s.DeleteDataSource(dataSource.Id));
                Assert.Empty(s.GetDataSourceParameterByDataSourceId(dataSource.Id));
            });
        }

        [Fact]
        public void DataSource_CallsAFunctionOfTheSchema()
        {
            // The page is given SiteLanguageId 2, so the function called below with language 2
            // must return it.
            var page = ServiceHelper<IPageManagerService>.Use(s => s.Insert(new PageViewModel { Title = "f", RouteValue = Unique("f"), SiteLanguageId = 2 }));
            ServiceHelper<IDataSourceManagerService>.Use(s =>
            {
                Assert.Contains("pages_by_language", s.GetProcedures());
                // The parameter list is read from the schema, and the function is expected to take
                // exactly one parameter.
                var parameter = s.GetProcedureParameters("pages_by_language").Single();
                Assert.Equal("languageid", parameter.Name);
                // The parameter's TypeId is resolved through GetDataTypes and must map to
                // "Integer".
                Assert.Equal("Integer", s.GetDataTypes().Single(t => t.Id == parameter.TypeId).Name);

                // With IsProcedure set, Query holds a function name, not SQL.
                var dataSource = s.InsertDataSource(new DataSourceViewModel { Key = Unique("fn"), Query = "pages_by_language", IsProcedure = true });
                parameter.DataSourceId = dataSource.Id;
                // The schema-read parameter is reused after it is bound to the new data source.
                parameter = s.InsertDataSourceParameter(parameter);
                parameter.DefaultValue = "2";
                Assert.Equal(1, s.UpdateDataSourceParameter(parameter));
                // A procedure source is wrapped as a SELECT over the function, with one
                // placeholder per stored parameter.
                Assert.Equal("SELECT * FROM pages_by_language(@languageid)", s.GenerateSql(dataSource));
                Assert.Contains(s.GetDataSourceResult(dataSource).Data.Rows.Cast<System.Data.DataRow>(), r => (int)r["id"] == page.Id);
                // The data source's id is passed here, and one deleted parameter is expected.
                Assert.Equal(1, s.DeleteDataSourceParameter(dataSource.Id));
            });
        }
    }
}
