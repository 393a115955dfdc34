using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Builds the WCF channel to the application server. valueA is the server's host and port
    /// (for example localhost:8523), valueB the service's name there (for example KIgActivWCF).
    /// The contract requires a session, so the binding is net.tcp.
    /// </summary>
    public class ServiceWrapper<T>
    {
        private readonly ChannelFactory<T> factory;

        public ServiceWrapper(string valueA, string valueB)
        {
            factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
                new EndpointAddress(string.Format("net.tcp://{0}/{1}", valueA, valueB)));
        }

        public T Channel
        {
            get { return factory.CreateChannel(); }
        }
    }
}
