using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace SelreLin.Host
{
    /// <summary>The start: one ServiceHost for each SelreLin class that implements a service contract.</summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(args);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Opens each service (or only the contracts named) at string.Format(EndpointAddress, interfaceName) on the binding that BindingType names.</summary>
        public static List<ServiceHost> Start(params string[] contracts)
        {
            var hosts = new List<ServiceHost>();
            foreach (var service in typeof(ServiceHelper<>).Assembly.GetTypes().Where(t => t.IsClass && t.Namespace == "SelreLin"))
            {
                foreach (var contract in service.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false) && (contracts.Length == 0 || contracts.Contains(i.Name))))
                {
                    var address = string.Format(ConfigurationManager.AppSettings["EndpointAddress"], contract.Name);
                    var host = new ServiceHost(service);
                    host.AddServiceEndpoint(contract, ServiceHelper<object>.GetEndpointBinding(address.ToLower().StartsWith("https")), address);
                    host.Open();
                    hosts.Add(host);
                    Console.WriteLine(address);
                }
            }
            return hosts;
        }
    }
}
