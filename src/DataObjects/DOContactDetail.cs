/*
 * Holds a contact's name, company, phone and address as strings, deriving a display name on each
 * read.
 */
namespace Mellelix.DataObjects
{
    /// <summary>A person's or company's contact details.</summary>
    public class DOContactDetail : DOBase
    {
        public int ContactDetailID { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string Street { get; set; }
        public string Suburb { get; set; }
        public string City { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public bool IsDefault { get; set; }

        public string FullName
        {
            // Null parts count as empty and Trim drops the joining space, so FirstName "Ann" with
            // a null LastName gives "Ann", and two nulls give an empty string; Title and
            // CompanyName are never included.
            get { return ((FirstName ?? string.Empty) + " " + (LastName ?? string.Empty)).Trim(); }
        }
    }
}
