using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelreLin.Tests
{
    internal static class Helpers
    {
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>Runs the action in an AppDomain that reads the host's App.config (copied as host.config), so that its calls go through a channel.</summary>
        public static void WithHostConfig(CrossAppDomainDelegate action)
        {
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host.config") };
            var domain = AppDomain.CreateDomain("host", null, setup);
            try
            {
                domain.DoCallBack(action);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
