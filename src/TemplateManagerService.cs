/*
 * Service class for templates with their areas and name-value data. SaveTemplate sends a template
 * and both lists to the static TemplateManager in one call, and the reads fetch each part by
 * template id.
 */
using BLL;
using JALNOREL.Common.Models.ViewModels;
using System.Collections.Generic;

namespace SelreLin
{
    public class TemplateManagerService : ITemplateManagerService
    {
        public void SaveTemplate(TemplatesView temp, List<TemplateAreaView> tempareas, List<TemplateDatasView> tempdatas)
        {
            TemplateManager.SaveTemplate(temp, tempareas, tempdatas);
        }

        public List<TemplateDatasView> GetTemplateData(int TemplateId)
        {
            return TemplateManager.GetTemplateData(TemplateId);
        }

        public TemplatesView GetTemplate(int TemplateId)
        {
            return TemplateManager.GetTemplate(TemplateId);
        }

        public List<TemplateAreaView> GetTemplateArea(int TemplateId)
        {
            return TemplateManager.GetTemplateArea(TemplateId);
        }
    }
}
