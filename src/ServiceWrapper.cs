using System.ServiceModel;

namespace KactusDiscovery
{
    /// <summary>
    /// Builds the WCF channel to the application server. servidor is the server's host and port
    /// (for example localhost:8523), servicio the service's name there (for example KIgActivWCF).
    /// The contract requires a session, so the binding is net.tcp.
    /// </summary>
    public class ServiceWrapper<T>
    {
        private readonly ChannelFactory<T> factory;

        public ServiceWrapper(string servidor, string servicio)
        {
            factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None),
                new EndpointAddress(string.Format("net.tcp://{0}/{1}", servidor, servicio)));
        }

        public T Channel
        {
            get { return factory.CreateChannel(); }
        }
    }
}
