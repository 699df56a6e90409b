// Stand-in for the maker's licence web service (LicenceServiceSoap), which cannot be had.
// It answers every request, whatever its operation or content, with a SOAP 1.1 fault:
// it refuses every request and never grants a licence. No setting, date or key changes that.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Mellelix.Stubs.LicenceServer
{
    /// <summary>Takes every SOAP request, of any action, as an untyped message.</summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "LicenceServiceSoap")]
    public interface IRefusingLicenceService
    {
        [OperationContract(Action = "*", ReplyAction = "*")]
        Message Handle(Message request);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RefusingLicenceService : IRefusingLicenceService
    {
        public Message Handle(Message request)
        {
            MessageFault fault = MessageFault.CreateFault(
                new FaultCode("Client", "http://schemas.xmlsoap.org/soap/envelope/"),
                new FaultReason(LicenceServerStandIn.RefusalMessage));
            return Message.CreateMessage(request.Version, fault, null);
        }
    }

    /// <summary>Starts the refusing stand-in, from the exe or in-process from a test.</summary>
    public static class LicenceServerStandIn
    {
        public const string RefusalMessage = "Licence service unavailable: this stand-in refuses every request";
        public const string AddressSettingKey = "LicenceServiceAddress";

        /// <summary>Opens a ServiceHost on BasicHttpBinding (SOAP 1.1, like the ASMX service) at the address. Close it to stop.</summary>
        public static ServiceHost Start(Uri address)
        {
            var host = new ServiceHost(new RefusingLicenceService(), address);
            host.AddServiceEndpoint(typeof(IRefusingLicenceService), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }
    }
}
