/*
 * Exposes the single application record as a service, handing reads and updates straight to
 * ApplicationManager with no logic of its own.
 */
using BLL;
using JALNOREL.Common.Models.ViewModels;

namespace SelreLin
{
    public class ApplicationManagerService : IApplicationManagerService
    {
        public ApplicationViewModel GetApplication()
        {
            return ApplicationManager.GetApplication();
        }

        public ApplicationViewModel Update(ApplicationViewModel model)
        {
            return ApplicationManager.Update(model);
        }
    }
}
