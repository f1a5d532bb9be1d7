/*
 * Saves a template with its areas and name/value data rows as one unit, and reads each part back
 * by template Id.
 */
using System.Collections.Generic;
using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class TemplateManager
    {
        /// <summary>Inserts the template when its Id is 0, else updates it; its areas and data rows become exactly the given ones.</summary>
        public static void SaveTemplate(TemplatesView temp, List<TemplateAreaView> tempareas, List<TemplateDatasView> tempdatas)
        {
            // The Id from Insert or Update is copied back so the child rows below carry the right
            // TemplateId; a new template gets its Id only here.
            temp.Id = (temp.Id == 0 ? Db.Insert<TemplatesView>("template", "Name", temp) : Db.Update<TemplatesView>("template", "Name", temp)).Id;
            // Old children are deleted before the new ones are inserted, so rows left out of the
            // lists disappear. For a new template these deletes remove nothing.
            Db.Execute("DELETE FROM templatearea WHERE TemplateId=@Id", temp);
            Db.Execute("DELETE FROM templatedata WHERE TemplateId=@Id", temp);
            foreach (var area in tempareas)
            {
                // The caller's area objects are changed in place.
                area.TemplateId = temp.Id;
                Db.Insert<TemplateAreaView>("templatearea", "TemplateId,Name", area);
            }
            foreach (var data in tempdatas)
            {
                data.TemplateId = temp.Id;
                Db.Insert<TemplateDatasView>("templatedata", "TemplateId,Name,Value", data);
            }
        }

        public static TemplatesView GetTemplate(int templateId)
        {
            return Db.First<TemplatesView>("SELECT * FROM template WHERE Id=@templateId", new { templateId });
        }

        public static List<TemplateAreaView> GetTemplateArea(int templateId)
        {
            return Db.Query<TemplateAreaView>("SELECT * FROM templatearea WHERE TemplateId=@templateId ORDER BY Id", new { templateId });
        }

        public static List<TemplateDatasView> GetTemplateData(int templateId)
        {
            return Db.Query<TemplateDatasView>("SELECT * FROM templatedata WHERE TemplateId=@templateId ORDER BY Id", new { templateId });
        }
    }
}
