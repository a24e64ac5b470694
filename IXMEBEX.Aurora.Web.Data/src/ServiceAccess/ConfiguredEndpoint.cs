using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// An endpoint of the site's config (system.serviceModel/client) by its name: its address and
    /// its basicHttpBinding (with the binding configuration it names). The clients are built from
    /// these rather than from the name alone: Mono's ChannelFactory then looks the endpoint's
    /// contract up in every loaded assembly, which aborts the runtime on some of them.
    /// </summary>
    internal class ConfiguredEndpoint
    {
        public readonly BasicHttpBinding Binding;
        public readonly EndpointAddress Address;

        public ConfiguredEndpoint(string name)
        {
            var clients = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            ChannelEndpointElement endpoint = clients.Endpoints.Cast<ChannelEndpointElement>().Single(e => e.Name == name);
            Binding = string.IsNullOrEmpty(endpoint.BindingConfiguration) ? new BasicHttpBinding() : new BasicHttpBinding(endpoint.BindingConfiguration);
            Address = new EndpointAddress(endpoint.Address);
        }
    }
}
