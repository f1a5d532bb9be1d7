/*
 * Declares a WCF service contract with two operations, one reading an ApplicationViewModel and one
 * updating it and returning the result.
 */
using JALNOREL.Common.Models.ViewModels;
using System.ServiceModel;

namespace SelreLin
{
    [ServiceContract]
    public interface IApplicationManagerService
    {
        [OperationContract]
        ApplicationViewModel GetApplication();

        [OperationContract]
        ApplicationViewModel Update(ApplicationViewModel model);
    }
}
