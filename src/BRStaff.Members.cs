using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.DataAccess;
using Mellelix.DataObjects.Staff;

namespace Mellelix.BRGeneral
{
    public partial class BRStaff
    {
        /// <summary>
        /// The undeleted staff member of a logon with its contact detail, or null when the user is
        /// no staff member.
        /// </summary>
        public DOStaffMember GetStaffMemberByUserID(int userID)
        {
            DOStaffMember staffMember = new DABase(SessionConnectionString).GetSingleOrDefault(
                new List<Expression<Func<DOStaffMember, bool>>> { x => x.UserID == userID && !x.IsDeleted });
            if (staffMember != null)
            {
                staffMember.ContactDetail = CurrentBRSecurity.GetContactDetail(staffMember.ContactDetailID);
            }
            return staffMember;
        }

        /// <summary>
        /// The undeleted staff members, the active ones and/or the inactive ones. The results
        /// carry no contact detail.
        /// </summary>
        public List<DOStaffResult> SearchStaffMembers(bool includeActive, bool includeInactive)
        {
            return new DABase(SessionConnectionString)
                .GetList(new List<Expression<Func<DOStaffMember, bool>>> { x => !x.IsDeleted && ((includeActive && x.IsActive) || (includeInactive && !x.IsActive)) })
                .OrderBy(x => x.StaffMemberID)
                .Select(x => new DOStaffResult { StaffMemberID = x.StaffMemberID, UserID = x.UserID, ContactDetailID = x.ContactDetailID })
                .ToList();
        }
    }
}
