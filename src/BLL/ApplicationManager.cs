using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    /// <summary>The application is one record.</summary>
    public static class ApplicationManager
    {
        public static ApplicationViewModel GetApplication()
        {
            return Db.First<ApplicationViewModel>("SELECT * FROM application ORDER BY Id LIMIT 1");
        }

        /// <summary>Stores the application, inserting it when there is none, and returns it.</summary>
        public static ApplicationViewModel Update(ApplicationViewModel model)
        {
            var stored = GetApplication();
            if (stored == null)
            {
                return Db.Insert<ApplicationViewModel>("application", "Name", model);
            }
            model.Id = stored.Id;
            return Db.Update<ApplicationViewModel>("application", "Name", model);
        }
    }
}
