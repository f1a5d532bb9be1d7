using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;

namespace SelreLin
{
    public class WCFProxy_
    {
        private static readonly IDictionary<Type, object> CachedFactories = new Dictionary<Type, object>();

        public WCFProxy_()
        {

        }

        public static T Proxy<T>()
        {
            if (ConfigurationManager.AppSettings["BindingType"] == null || ConfigurationManager.AppSettings["BindingType"] == "Inprocess")
            {
                return (T)Activator.CreateInstance(Type.GetType("SelreLin." + typeof(T).Name.Substring(1)));
            }
            lock (CachedFactories)
            {
                if (CachedFactories.ContainsKey(typeof(T)))
                    return ((ChannelFactory<T>)CachedFactories[typeof(T)]).CreateChannel();
            }
            EndpointAddress endPoint = new EndpointAddress(string.Format(ConfigurationManager.AppSettings["EndpointAddress"], typeof(T).Name));
            Binding tmpBinding = null;
            if (ConfigurationManager.AppSettings["BindingType"] == "basicHTTP")
            {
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
                        Mode=endPoint.Uri.Scheme=="https"? BasicHttpSecurityMode.Transport:BasicHttpSecurityMode.None
                    }
                };
                ((BasicHttpBinding)tmpBinding).Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            }
            else if (ConfigurationManager.AppSettings["BindingType"] == "net.tcp")
            {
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
            var channelFactory = new ChannelFactory<T>(tmpBinding, endPoint);
            foreach (OperationDescription op in channelFactory.Endpoint.Contract.Operations)
            {
                DataContractSerializerOperationBehavior dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (dataContractBehavior != null)
                {
                    dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
                }
            }
            lock (CachedFactories)
            {
                if (CachedFactories.ContainsKey(typeof(T)))
                    channelFactory = (ChannelFactory<T>)CachedFactories[typeof(T)];
                else
                    CachedFactories.Add(typeof(T), channelFactory);
            }
            return channelFactory.CreateChannel();
        }
    }
}
