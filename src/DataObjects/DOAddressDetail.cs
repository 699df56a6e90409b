/*
 * Holds a persisted address as plain string properties; the ID, record stamps, IsActive set to
 * true and Version come from DOBase, and nothing here checks or formats the values.
 */
namespace Mellelix.DataObjects
{
    /// <summary>A postal and business address, such as a product location's.</summary>
    public class DOAddressDetail : DOBase
    {
        public int AddressDetailID { get; set; }
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string StreetAndNumberCombined { get; set; }
        public string Address2 { get; set; }
        public string Suburb { get; set; }
        public string PhoneBusiness { get; set; }
        public string Fax { get; set; }
        public string EmailBusiness { get; set; }
    }
}
