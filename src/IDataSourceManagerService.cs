namespace SelreLin
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ServiceModel;
    using JALNOREL.Common.Models.ViewModels;
    using JALNOREL.Common.Result;
    using System.Linq.Expressions;
    using JALNOREL.Common.Models.DbModels;

    /// <summary>
    ///      The DataSourceManagerService interface.
    /// </summary>
    [ServiceContract]
    public interface IDataSourceManagerService 
    {
        /// <summary>
        /// The output as excel.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="nameValueCollection">
        /// The name value collection.
        /// </param>
        /// <returns>
        /// The <see>
        ///     <cref>byte</cref>
        /// </see>
        ///     .
        /// </returns>
        [OperationContract]
        byte[] OutputAsExcel(string key, NameValueCollection nameValueCollection);

        /// <summary>
        /// The output as csv.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="seperator">
        /// The seperator.
        /// </param>
        /// <param name="nameValueCollection">
        /// The name value collection.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        [OperationContract]
        string OutputAsCsv(string key, string seperator, NameValueCollection nameValueCollection);

        /// <summary>
        /// The output as json.
        /// </summary>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <param name="nameValueCollection">
        /// The name value collection.
        /// </param>
        /// <param name="indent">
        /// The indent.
        /// </param>
        /// <param name="dateTimeFormat">
        /// The date time format.
        /// </param>
        /// <returns>
        /// The <see cref="OperationResult"/>.
        /// </returns>
        [OperationContract]
        OperationResult OutputAsJson(DataSourceViewModel dataSource, NameValueCollection nameValueCollection, bool indent, string dateTimeFormat);

        /// <summary>
        ///     The generate sql.
        /// </summary>
        /// <param name="dataSourceId">
        /// The data source id.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        [OperationContract(Name = "GenerateSqlDataSourceId")]
        string GenerateSql(int dataSourceId);

        /// <summary>
        ///     The generate sql.
        /// </summary>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <param name="nameValueCollection">
        /// The name value collection.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        [OperationContract(Name = "GenerateSqlDataSourceNameValueCollection")]
        string GenerateSql(DataSourceViewModel dataSource, NameValueCollection nameValueCollection = null);

        /// <summary>
        /// The get data source result.
        /// </summary>
        /// <param name="key">
        /// The key.
        /// </param>
        /// <param name="conditionParamsAndValues">
        /// The condition params and values.
        /// </param>
        /// <returns>
        /// The <see cref="MDataSourceResult"/>.
        /// </returns>
        [OperationContract(Name = "GetDataSourceResultKeyAndParameters")]
        MDataSourceResult GetDataSourceResult(string key, NameValueCollection conditionParamsAndValues = null);

        /// <summary>
        /// The get data source result.
        /// </summary>
        /// <param name="dataSource">
        /// The data source.
        /// </param>
        /// <param name="conditionParamsAndValues">
        /// The condition params and values.
        /// </param>
        /// <returns>
        /// The <see cref="MDataSourceResult"/>.
        /// </returns>
        [OperationContract(Name = "GetDataSourceResultDataSourceAndParameters")]
        MDataSourceResult GetDataSourceResult(DataSourceViewModel dataSource, NameValueCollection conditionParamsAndValues = null);

        /// <summary>
        /// The get data source result.
        /// </summary>
        /// <param name="jSonObject">
        /// The j son Object.
        /// </param>
        /// <param name="conditionParamsAndValues">
        /// The condition params and values.
        /// </param>
        /// <returns>
        /// The <see cref="MDataSourceResult"/>.
        /// </returns>
        [OperationContract(Name = "GetDataSourceResultJSonObjectAndParameters")]
        MDataSourceResult GetDataSourceResult(JSonObject jSonObject, NameValueCollection conditionParamsAndValues = null);

        /// <summary>
        /// The get data source result.
        /// </summary>
        /// <param name="dataSourceId">
        /// The data source id.
        /// </param>
        /// <returns>
        /// The <see cref="MDataSourceResult"/>.
        /// </returns>
        [OperationContract(Name = "GetDataSourceResultDataSourceIdAndParameters")]
        MDataSourceResult GetDataSourceResult(int dataSourceId);

        /// <summary>
        /// The get list by criteria.
        /// </summary>
        /// <param name="pradicate">
        /// The pradicate.
        /// </param>
        /// <returns>
        /// The <see>
        ///     <cref>List</cref>
        /// </see>
        ///     .
        /// </returns>
        [OperationContract]
        List<DataSourceViewModel> GetListByCriteria(Expression<Func<DataSource, bool>> pradicate);

        /// <summary>
        /// The get data source by id.
        /// </summary>
        /// <param name="dataSourceId">
        /// The data source id.
        /// </param>
        /// <returns>
        /// The <see cref="DataSourceViewModel"/>.
        /// </returns>
        [OperationContract]
        DataSourceViewModel GetDataSourceById(int dataSourceId);

        /// <summary>
        /// The get data source by key.
        /// </summary>
        /// <param name="dataSourceKey">
        /// The data source key.
        /// </param>
        /// <returns>
        /// The <see cref="DataSourceViewModel"/>.
        /// </returns>
        [OperationContract]
        DataSourceViewModel GetDataSourceByKey(string dataSourceKey);

        /// <summary>
        /// The get data source parameter by data source id.
        /// </summary>
        /// <param name="dataSourceId">
        /// The data source id.
        /// </param>
        /// <returns>
        /// The <see>
        ///     <cref>List</cref>
        /// </see>
        ///     .
        /// </returns>
        [OperationContract]
        List<DataSourceParameterViewModel> GetDataSourceParameterByDataSourceId(int dataSourceId);

        /// <summary>
        /// The get procedures.
        /// </summary>
        /// <returns>
        /// The <see>
        ///     <cref>List</cref>
        /// </see>
        ///     .
        /// </returns>
        [OperationContract]
        List<string> GetProcedures();

        /// <summary>
        /// The get procedure parameters.
        /// </summary>
        /// <param name="storedProcedure">
        /// The stored procedure.
        /// </param>
        /// <returns>
        /// The <see>
        ///     <cref>List</cref>
        /// </see>
        ///     .
        /// </returns>
        [OperationContract]
        List<DataSourceParameterViewModel> GetProcedureParameters(string storedProcedure);

        /// <summary>
        /// The update data source parameter.
        /// </summary>
        /// <param name="viewModel">
        /// The viewmodel.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int UpdateDataSourceParameter(DataSourceParameterViewModel viewModel);

        /// <summary>
        /// The insert data source parameter.
        /// </summary>
        /// <param name="viewModel">
        /// The viewmodel.
        /// </param>
        /// <returns>
        /// The <see cref="DataSourceParameterViewModel"/>.
        /// </returns>
        [OperationContract]
        DataSourceParameterViewModel InsertDataSourceParameter(DataSourceParameterViewModel viewModel);

        /// <summary>
        /// The delete data source parameter.
        /// </summary>
        /// <param name="dataSourceId">
        /// The data Source Id.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int DeleteDataSourceParameter(int dataSourceId);

        /// <summary>
        /// The update data source.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <returns>
        /// The <see cref="DataSourceViewModel"/>.
        /// </returns>
        [OperationContract]
        DataSourceViewModel UpdateDataSource(DataSourceViewModel model);

        /// <summary>
        /// The insert data source.
        /// </summary>
        /// <param name="model">
        /// The model.
        /// </param>
        /// <returns>
        /// The <see cref="DataSourceViewModel"/>.
        /// </returns>
        [OperationContract]
        DataSourceViewModel InsertDataSource(DataSourceViewModel model);

        /// <summary>
        /// The delete data source.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        [OperationContract]
        int DeleteDataSource(int id);

        /// <summary>
        /// The get data types.
        /// </summary>
        /// <returns>
        /// The <see>
        ///     <cref>List</cref>
        /// </see>
        ///     .
        /// </returns>
        [OperationContract]
        List<DataTypeViewModel> GetDataTypes();
    }
}
