using System;
using System.ServiceModel;
using System.Threading;
using Mellelix.BRGeneral.LicenceService;
using Mellelix.Stubs.LicenceServer;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    // Every operation of LicenceServiceSoapClient reaches the licence service and reports its answer.
    // The maker's service cannot be had; the stand-in in stubs/LicenceServer refuses every request.
    public class LicenceServiceTests
    {
        [Fact]
        public void OperationsReachTheConfiguredServiceAndReportItsRefusal()
        {
            // Mono's ServiceHost leaves an ambient System.Transactions transaction on the thread that
            // opens it, which later database work on that thread would join: WCF runs on a thread of its own.
            Exception error = null;
            Thread caller = new Thread(() =>
            {
                try { CallOperations(); }
                catch (Exception ex) { error = ex; }
            });
            caller.Start();
            caller.Join();
            if (error != null) throw error;
        }

        private static void CallOperations()
        {
            var client = new LicenceServiceSoapClient("LicenceService.LicenceServiceSoap");
            ServiceHost host = LicenceServerStandIn.Start(client.Endpoint.Address.Uri);
            try
            {
                AssertRefused(() => client.HelloWorld());
                AssertRefused(() => client.GetLicence("x"));
                AssertRefused(() => client.UpdateDemoLicence7("REG-1", "Acme", "1 Main St", "", "Centre", "Town", "NZ", "09 123", "021 123", "",
                    "info@acme.test", "acme.test", "Ann", "Owner", "ann@acme.test", "123-456-789", 3, "REF", "test", 2, 1, 0, "FIN,CUS",
                    true, false, "INV-1", "ACC-1", false, "", "Partner", "3.12.61.10"));
            }
            finally
            {
                client.Abort();
                host.Close();
            }
        }

        private static void AssertRefused(Func<object> call)
        {
            FaultException fault = Assert.ThrowsAny<FaultException>(() => call());
            Assert.Equal(LicenceServerStandIn.RefusalMessage, fault.Message);
        }
    }
}
