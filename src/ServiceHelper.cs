/*
 * Runs calls against a service interface T, either in the same process or over WCF, as chosen by
 * the BindingType app setting. When the setting is missing or "Inprocess", the concrete class is
 * found by dropping T's first character and adding the SelreLin namespace, then created with
 * Activator. Otherwise a channel comes from a ChannelFactory cached per endpoint, with the address
 * built from the EndpointAddress pattern and the binding from GetEndpointBinding. Both Use
 * overloads close the channel on success and abort it on failure, while Create leaves closing to
 * the caller. The static caches exist once per closed type T and share one lock.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Configuration;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace SelreLin
{
    public class ServiceHelper<T>
    {
        /// <summary>
        /// Static fields of a generic class exist once per T, so this map only ever holds
        /// typeof(T), at most one entry: the formatted address for that interface.
        /// </summary>
        private static readonly IDictionary<Type, string> CachedEndpointNames = new Dictionary<Type, string>();
        public static void Use(Action<T> codeBlock)
        {
            if ((ConfigurationManager.AppSettings["BindingType"] == null || ConfigurationManager.AppSettings["BindingType"] == "Inprocess"))
            {
                // Example: IPageManagerService becomes SelreLin.PageManagerService. Type.GetType
                // with a namespace-qualified name searches only the calling assembly and mscorlib,
                // so a type it cannot find yields null and CreateInstance throws.
                var service = (T)Activator.CreateInstance(Type.GetType("SelreLin." + typeof(T).Name.Substring(1)));
                codeBlock.Invoke(service);
                return;
            }

            var proxy = (IClientChannel)GetChannelFactory().CreateChannel();
            bool success = false;
            try
            {
                // Disposing the channel closes it. If the block or the close throws, success stays
                // false and the finally aborts the channel, so a faulted channel is torn down
                // rather than left open.
                using (proxy)
                {
                    codeBlock((T)proxy);
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    proxy.Abort();
                }
            }
        }
        /// <summary>
        /// Returns a channel with no lifetime handling, so the caller must close or abort it.
        /// Unlike Use, it skips the Inprocess check and always goes through a channel factory.
        /// </summary>
        public static T Create()
        {
            return GetChannelFactory().CreateChannel();
        }
        /// <summary>
        /// Same choice and channel handling as Use(Action&lt;T&gt;), but the block's value is kept
        /// and returned only after the channel has closed without error.
        /// </summary>
        public static TResult Use<TResult>(Func<T, TResult> codeBlock)
        {
            if ((ConfigurationManager.AppSettings["BindingType"] == null || ConfigurationManager.AppSettings["BindingType"] == "Inprocess"))
            {
                var service = (T)Activator.CreateInstance(Type.GetType("SelreLin." + typeof(T).Name.Substring(1)));
                return codeBlock(service);
            }

            var proxy = (IClientChannel)GetChannelFactory().CreateChannel();
            bool success = false;
            try
            {
                TResult result;
                using (proxy)
                {
                    result = codeBlock((T)proxy);
                }
                success = true;
                return result;
            }
            finally
            {
                if (!success)
                {
                    proxy.Abort();
                }
            }
        }

        /// <summary>
        /// Factories keyed by endpoint address, held once per T like CachedEndpointNames. This
        /// dictionary instance is also the lock object for both caches.
        /// </summary>
        private static readonly IDictionary<string, ChannelFactory<T>> _cachedFactories = new Dictionary<string, ChannelFactory<T>>();

        private static ChannelFactory<T> GetChannelFactory()
        {
            // The whole lookup-or-create runs under the lock, so two threads cannot both build a
            // factory for the same endpoint, which would make Add throw on the duplicate key.
            lock (_cachedFactories)
            {
                string endpoint = GetEndpointAddress();
                // The binding is built on every call but used only when no factory is cached yet.
                // Addresses starting with "https" in any letter case select transport security,
                // which only the basicHTTP binding uses.
                var binding = GetEndpointBinding(endpoint.ToLower().StartsWith("https"));

                if (_cachedFactories.ContainsKey(endpoint))
                    return _cachedFactories[endpoint];

                var factory = new ChannelFactory<T>(binding, endpoint);
                // Raises MaxItemsInObjectGraph to int.MaxValue on every operation that has a data
                // contract serializer behavior, so large object graphs are not rejected by the
                // default item limit.
                foreach (OperationDescription op in factory.Endpoint.Contract.Operations)
                {
                    var dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>();

                    if (dataContractBehavior != null)
                    {
                        dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                    }
                }
                _cachedFactories.Add(endpoint, factory);
                return factory;
            }
        }

        private static string GetEndpointAddress()
        {
            Type interfaceType = typeof(T);

            // Takes the same lock that GetChannelFactory already holds when it calls here. Monitor
            // locks are re-entrant, so the nested lock does not deadlock.
            lock (_cachedFactories)
            {
                if (CachedEndpointNames.ContainsKey(interfaceType))
                {
                    return CachedEndpointNames[interfaceType];
                }
                else
                {
                    // The setting is a format pattern whose {0} receives the interface name; for
                    // example, "base/{0}.svc" gives "base/IPageManagerService.svc". A missing
                    // setting makes string.Format throw ArgumentNullException.
                    string endpoint = string.Format(ConfigurationManager.AppSettings["EndpointAddress"], typeof(T).Name);
                    CachedEndpointNames.Add(interfaceType, endpoint);
                    return CachedEndpointNames[interfaceType];
                }
            }
        }

        /// <summary>
        /// BindingType is compared case-sensitively, and any value other than basicHTTP, net.tcp or
        /// net.pipe returns null. isSSL affects only basicHTTP.
        /// </summary>
        public static Binding GetEndpointBinding(bool isSSL)
        {
            Binding tmpBinding = null;

            if (ConfigurationManager.AppSettings["BindingType"] == "basicHTTP")
            {
                // Message, buffer, array and string limits are set to int.MaxValue and every
                // timeout to 5 minutes 30 seconds. Https addresses get transport security with no
                // client credential; other addresses get none.
                tmpBinding = new BasicHttpBinding()
                {
                    MaxReceivedMessageSize = int.MaxValue,
                    MaxBufferPoolSize = int.MaxValue,
                    MaxBufferSize = int.MaxValue,
                    TransferMode = TransferMode.Buffered,
                    OpenTimeout = new TimeSpan(0, 5, 30),
                    ReceiveTimeout = new TimeSpan(0, 5, 30),
                    CloseTimeout = new TimeSpan(0, 5, 30),
                    SendTimeout = new TimeSpan(0, 5, 30),
                    HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                    ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas
                    {
                        MaxDepth = 128,
                        MaxArrayLength = int.MaxValue,
                        MaxBytesPerRead = 16384,
                        MaxStringContentLength = int.MaxValue
                    },
                    Security = {
                        Mode=isSSL? BasicHttpSecurityMode.Transport:BasicHttpSecurityMode.None
                    }
                };
                ((BasicHttpBinding)tmpBinding).Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            }
            else if (ConfigurationManager.AppSettings["BindingType"] == "net.tcp")
            {
                // Always uses transport security with encryption and signing, whatever isSSL says,
                // and allows port sharing and up to 2000 connections.
                tmpBinding = new NetTcpBinding()
                {
                    MaxReceivedMessageSize = int.MaxValue,
                    MaxConnections = 2000,
                    ListenBacklog = 500,
                    MaxBufferPoolSize = int.MaxValue,
                    MaxBufferSize = int.MaxValue,
                    TransferMode = TransferMode.Buffered,
                    OpenTimeout = new TimeSpan(0, 5, 30),
                    ReceiveTimeout = new TimeSpan(0, 5, 30),
                    CloseTimeout = new TimeSpan(0, 5, 30),
                    SendTimeout = new TimeSpan(0, 5, 30),
                    TransactionFlow = false,
                    TransactionProtocol = TransactionProtocol.OleTransactions,
                    HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                    ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas
                    {
                        MaxDepth = 128,
                        MaxArrayLength = int.MaxValue,
                        MaxBytesPerRead = 16384,
                        MaxStringContentLength = int.MaxValue
                    },
                    Security = {
                        Mode= SecurityMode.Transport,
                        Transport= new TcpTransportSecurity{
                            ProtectionLevel= System.Net.Security.ProtectionLevel.EncryptAndSign
                        }
                    },
                    PortSharingEnabled=true
                };
            }
            else if (ConfigurationManager.AppSettings["BindingType"] == "net.pipe")
            {
                // Named pipes run with security turned off and ignore isSSL.
                tmpBinding = new NetNamedPipeBinding()
                {
                    MaxReceivedMessageSize = int.MaxValue,
                    MaxConnections = 2000,
                    MaxBufferPoolSize = int.MaxValue,
                    MaxBufferSize = int.MaxValue,
                    TransferMode = TransferMode.Buffered,
                    OpenTimeout = new TimeSpan(0, 5, 30),
                    ReceiveTimeout = new TimeSpan(0, 5, 30),
                    CloseTimeout = new TimeSpan(0, 5, 30),
                    SendTimeout = new TimeSpan(0, 5, 30),
                    TransactionFlow = false,
                    TransactionProtocol = TransactionProtocol.OleTransactions,
                    HostNameComparisonMode = HostNameComparisonMode.StrongWildcard,
                    ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas
                    {
                        MaxDepth = 128,
                        MaxArrayLength = int.MaxValue,
                        MaxBytesPerRead = 16384,
                        MaxStringContentLength = int.MaxValue
                    },
                    Security = {
                        Mode= NetNamedPipeSecurityMode.None,
                        Transport= new NamedPipeTransportSecurity{
                            ProtectionLevel= System.Net.Security.ProtectionLevel.None
                        }
                    }
                };
            }
            return tmpBinding;
        }

    }
}
