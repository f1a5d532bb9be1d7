/*
 * Service class for data sources: outputs a source's data as bytes, CSV text or a JSON result,
 * generates SQL, runs a source given by key, model, JSON definition or id, and edits sources and
 * their parameters. Each method forwards its arguments unchanged to the static DataSourceManager
 * and returns its result. The one exception is GetListByCriteria, which first compiles the
 * predicate and then maps the rows. The class has no fields, so instances keep no state of their
 * own and calls need no order.
 */
using BLL;
using JALNOREL.Common.Models.DbModels;
using JALNOREL.Common.Models.ViewModels;
using JALNOREL.Common.Result;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;

namespace SelreLin
{
    public class DataSourceManagerService : IDataSourceManagerService
    {
        /// <summary>
        /// The key and the parameter collection go to the manager exactly as given.
        /// </summary>
        public byte[] OutputAsExcel(string key, NameValueCollection nameValueCollection)
        {
            return DataSourceManager.OutputAsExcel(key, nameValueCollection);
        }

        public string OutputAsCsv(string key, string seperator, NameValueCollection nameValueCollection)
        {
            return DataSourceManager.OutputAsCsv(key, seperator, nameValueCollection);
        }

        public OperationResult OutputAsJson(DataSourceViewModel dataSource, NameValueCollection nameValueCollection, bool indent, string dateTimeFormat)
        {
            return DataSourceManager.OutputAsJson(dataSource, nameValueCollection, indent, dateTimeFormat);
        }

        public string GenerateSql(int dataSourceId)
        {
            return DataSourceManager.GenerateSql(dataSourceId);
        }

        /// <summary>
        /// Unlike the id overload, this one takes a whole model and an optional collection that
        /// stays null when omitted.
        /// </summary>
        public string GenerateSql(DataSourceViewModel dataSource, NameValueCollection nameValueCollection = null)
        {
            return DataSourceManager.GenerateSql(dataSource, nameValueCollection);
        }

        /// <summary>
        /// Four overloads identify the source by key, by model, by a JSON definition or by id; only
        /// the id overload takes no collection of condition values.
        /// </summary>
        public MDataSourceResult GetDataSourceResult(string key, NameValueCollection conditionParamsAndValues = null)
        {
            return DataSourceManager.GetDataSourceResult(key, conditionParamsAndValues);
        }

        public MDataSourceResult GetDataSourceResult(DataSourceViewModel dataSource, NameValueCollection conditionParamsAndValues = null)
        {
            return DataSourceManager.GetDataSourceResult(dataSource, conditionParamsAndValues);
        }

        public MDataSourceResult GetDataSourceResult(JSonObject jSonObject, NameValueCollection conditionParamsAndValues = null)
        {
            return DataSourceManager.GetDataSourceResult(jSonObject, conditionParamsAndValues);
        }

        public MDataSourceResult GetDataSourceResult(int dataSourceId)
        {
            return DataSourceManager.GetDataSourceResult(dataSourceId);
        }

        /// <summary>
        /// Expression.Compile turns the tree into a delegate, so the manager receives a Func rather
        /// than an expression, and a null predicate throws NullReferenceException here. Each
        /// returned DataSource is copied into a new DataSourceViewModel by InjectFrom, which sets
        /// every same-named property of matching type, here all five. The cast is needed because
        /// InjectFrom returns object.
        /// </summary>
        public List<DataSourceViewModel> GetListByCriteria(Expression<Func<DataSource, bool>> pradicate)
        {
            return DataSourceManager.GetListByCriteria(pradicate.Compile()).Select(d => (DataSourceViewModel)new DataSourceViewModel().InjectFrom(d)).ToList();
        }

        public DataSourceViewModel GetDataSourceById(int dataSourceId)
        {
            return DataSourceManager.GetDataSourceById(dataSourceId);
        }

        public DataSourceViewModel GetDataSourceByKey(string dataSourceKey)
        {
            return DataSourceManager.GetDataSourceByKey(dataSourceKey);
        }

        public List<DataSourceParameterViewModel> GetDataSourceParameterByDataSourceId(int dataSourceId)
        {
            return DataSourceManager.GetDataSourceParameterByDataSourceId(dataSourceId);
        }

        public List<string> GetProcedures()
        {
            return DataSourceManager.GetProcedures();
        }

        public List<DataSourceParameterViewModel> GetProcedureParameters(string storedProcedure)
        {
            return DataSourceManager.GetProcedureParameters(storedProcedure);
        }

        public int UpdateDataSourceParameter(DataSourceParameterViewModel viewModel)
        {
            return DataSourceManager.UpdateDataSourceParameter(viewModel);
        }

        public DataSourceParameterViewModel InsertDataSourceParameter(DataSourceParameterViewModel viewModel)
        {
            return DataSourceManager.InsertDataSourceParameter(viewModel);
        }

        public int DeleteDataSourceParameter(int dataSourceId)
        {
            return DataSourceManager.DeleteDataSourceParameter(dataSourceId);
        }

        public DataSourceViewModel UpdateDataSource(DataSourceViewModel model)
        {
            return DataSourceManager.UpdateDataSource(model);
        }

        public DataSourceViewModel InsertDataSource(DataSourceViewModel model)
        {
            return DataSourceManager.InsertDataSource(model);
        }

        public int DeleteDataSource(int id)
        {
            return DataSourceManager.DeleteDataSource(id);
        }

        public List<DataTypeViewModel> GetDataTypes()
        {
            return DataSourceManager.GetDataTypes();
        }
    }
}
