using JALNOREL.Common.Models.ViewModels;
using System.ServiceModel;
using System.Collections.Generic;

namespace SelreLin
{
    /// <summary>
    /// Contract for saving and loading templates together with their areas and data rows.
    /// SaveTemplate takes the template,
    /// its areas and its data rows in one call and returns nothing. The Get methods each take the
    /// same integer template id.
    /// </summary>
    [ServiceContract]
    public interface ITemplateManagerService
    {
        /// <summary>
        ///     The save template.
        /// </summary>
        /// <param name="temp">
        /// The temp.
        /// </param>
        /// <param name="tempareas">
        /// The tempareas.
        /// </param>
        /// <param name="tempdatas">
        /// The tempdatas.
        /// </param>
        [OperationContract]
        void SaveTemplate(TemplatesView temp, List<TemplateAreaView> tempareas, List<TemplateDatasView> tempdatas);

        /// <summary>
        /// The get template data.
        /// </summary>
        /// <param name="TemplateId">
        /// The template Id.
        /// </param>
        /// <returns>
        ///  The <see cref="TemplateDatasView"/>.
        /// </returns>
        [OperationContract]
        List<TemplateDatasView> GetTemplateData(int TemplateId);

        /// <summary>
        /// The get template.
        /// </summary>
        /// <param name="TemplateId">
        /// The template Id.
        /// </param>
        /// <returns>
        ///  The <see cref="TemplatesView"/>.
        /// </returns>
        [OperationContract]
        TemplatesView GetTemplate(int TemplateId);

        /// <summary>
        /// The get template area.
        /// </summary>
        /// <param name="TemplateId">
        /// The template Id.
        /// </param>
        /// <returns>
        ///  The <see cref="TemplateAreaView"/>.
        /// </returns>
        [OperationContract]
        List<TemplateAreaView> GetTemplateArea(int TemplateId);

    }
}
