namespace Mellelix.DataObjects.Staff
{
    /// <summary>A member of staff; UserID links the staff member to a logon.</summary>
    public class DOStaffMember : DOBase
    {
        public int StaffMemberID { get; set; }
        public int UserID { get; set; }
        public int ContactDetailID { get; set; }
        public DOContactDetail ContactDetail { get; set; }
    }
}
