// Licensing web service stand-in: the real service behind LicensingApiClient (ILicensingApi) can't be had here. This one
// refuses every activation and deactivation and has no prolongation. The SSMS host stand-in serves it in process at the
// local address Licensing.config gives the client, so LicensingApiClient's calls reach it.
using System;
using System.Configuration;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using SolroFen.Common.Services.Licensing;
using SolroFen.Common.Services.Licensing.Communication;

namespace SolroFen.Stubs.Licensing
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public sealed class RefusingLicensingApi : ILicensingApi
    {
        public const string Refusal = "The licensing service can't be reached from here: no activation can be verified.";

        private static ServiceHost _host;

        public void Activate(string token, out string activationKey) => throw Refuse();

        public void Deactivate(string token) => throw Refuse();

        public void CheckProlongation(int activationId, out string activationKey) => activationKey = string.Empty;

        private static FaultException<BizLogicFault> Refuse() =>
            new FaultException<BizLogicFault>(new BizLogicFault { Message = Refusal }, Refusal);

        /// <summary>
        /// Serves the stand-in once per process, at the address the configuration gives the client; a process with no
        /// such client endpoint has nothing to reach.
        /// </summary>
        public static void Open()
        {
            var client = ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client"))?.Endpoints
                .Cast<ChannelEndpointElement>().FirstOrDefault(e => e.Contract == typeof(ILicensingApi).FullName);
            if (_host != null || client == null)
                return;
            _host = new ServiceHost(new RefusingLicensingApi());
            _host.AddServiceEndpoint(typeof(ILicensingApi), new BasicHttpBinding(), client.Address);
            try
            {
                _host.Open();
            }
            catch (Exception e) when (e is AddressAlreadyInUseException || e is SocketException)
            {
                // Another process's stand-in already serves the address, and refuses alike.
            }
        }
    }
}
