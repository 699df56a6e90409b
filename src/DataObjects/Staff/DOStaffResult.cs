namespace Mellelix.DataObjects.Staff
{
    /// <summary>
    /// A staff member as a search lists it. ContactDetail is left empty by the search and filled
    /// by the caller when it needs the name.
    /// </summary>
    public class DOStaffResult
    {
        public int StaffMemberID { get; set; }
        public int UserID { get; set; }
        public int ContactDetailID { get; set; }
        public DOContactDetail ContactDetail { get; set; }
    }
}
