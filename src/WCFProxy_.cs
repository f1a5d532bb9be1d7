/*
 * Returns a service object for interface T. When BindingType is missing or "Inprocess", it creates
 * a local object; otherwise it returns a ServiceHelper channel that the caller must close.
 */
using System;
using System.Configuration;

namespace SelreLin
{
    public class WCFProxy_
    {
        public WCFProxy_()
        {

        }

        public static T Proxy<T>()
        {
            if (ConfigurationManager.AppSettings["BindingType"] == null || ConfigurationManager.AppSettings["BindingType"] == "Inprocess")
            {
                // Same lookup as ServiceHelper: the interface name minus its first character,
                // inside the SelreLin namespace.
                return (T)Activator.CreateInstance(Type.GetType("SelreLin." + typeof(T).Name.Substring(1)));
            }
            return ServiceHelper<T>.Create();
        }
    }
}
