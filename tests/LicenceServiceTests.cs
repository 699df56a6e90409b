using System;
using System.ServiceModel;
using Mellelix.BRGeneral.LicenceService;
using Mellelix.Stubs.LicenceServer;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    // Job 29: every operation of LicenceServiceSoapClient reaches the licence service and reports its answer.
    // The maker's service cannot be had; the stand-in in stubs/LicenceServer refuses every request.
    public class LicenceServiceTests
    {
        [Fact]
        public void EveryOperationReachesTheServiceAndReportsItsRefusal()
        {
            var client = new LicenceServiceSoapClient("LicenceService.LicenceServiceSoap");
            ServiceHost host = LicenceServerStandIn.Start(client.Endpoint.Address.Uri);
            try
            {
                AssertRefused(() => client.HelloWorld());
                AssertRefused(() => client.GetAllCountries());
                AssertRefused(() => client.GetLicence("x"));
                AssertRefused(() => client.GetStaffUserXml("user", "secret", Guid.NewGuid()));
                AssertRefused(() => client.CreateDemoLicence("Acme", "1 Main St", "", "Centre", "Town", "NZ", "09 123", "021 123", "",
                    "info@acme.test", "acme.test", "Ann", "Owner", "ann@acme.test", "123-456-789", 3, "REF", "test"));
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
