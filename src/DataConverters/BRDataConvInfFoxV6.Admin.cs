using System;
using System.Collections.Generic;
using System.Linq;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Staff;
using Mellelix.DataObjects.Transient;
using NHibernate.Linq;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6
    {
        /// <summary>
        /// The staff (table staff). A row with neither first nor last name is skipped; a purge
        /// replaces the staff members that have no login, first deleting their contact details and
        /// their fixed asset reconciliation users.
        /// </summary>
        public string ImportStaffMembers()
        {
            return ImportRows("Staff Members", "Staff Member",
                " SELECT staff.code, staff.first, staff.last, staff.email, staff.phone, staff.mobile, staff.active FROM staff",
                new[] { "DOFixedAssetRecUser where StaffMember.StaffMemberID in (select s.StaffMemberID from DOStaffMember s where s.UserID = 0)",
                        "DOContactDetail where ContactDetailID in (select s.ContactDetailID from DOStaffMember s where s.UserID = 0)", "DOStaffMember where UserID = 0" },
                (row, session) =>
                {
                    if (GetValueFromRow(row, "first") == string.Empty && GetValueFromRow(row, "last") == string.Empty)
                    {
                        return String.Format("Staff member '{0}' was not imported as it has no name.", GetValueFromRow(row, "code"));
                    }
                    DOContactDetail contact = CurrentBRSecurity.CreateContactDetail();
                    contact.FirstName = GetValueFromRow(row, "first");
                    contact.LastName = GetValueFromRow(row, "last");
                    contact.Email = GetValueFromRow(row, "email");
                    contact.Phone = GetValueFromRow(row, "phone");
                    contact.Mobile = GetValueFromRow(row, "mobile");
                    CurrentBRSecurity.SaveOrUpdate(session, contact);

                    DOStaffMember staffMember = new DOStaffMember();
                    staffMember.ContactDetailID = contact.ContactDetailID;
                    staffMember.IsActive = GetBool(row, "active");
                    CurrentBRSecurity.SaveOrUpdate(session, staffMember);
                    return null;
                });
        }

        /// <summary>
        /// The first day of the current financial year (control.finyear) into the setting
        /// System.FinancialYear; a blank date leaves the setting as it is. The setting is saved
        /// through BRSecurity in a session of its own, outside the import's transaction.
        /// </summary>
        public string ImportFinancialYear()
        {
            return ImportRows("Financial Year", "Financial Year", " SELECT control.finyear FROM control", null,
                (row, session) =>
                {
                    DateTime financialYear = GetValueFromRowAsDateTime(row, "finyear", GlobalConstants.MinimumDate);
                    if (financialYear == GlobalConstants.MinimumDate)
                    {
                        return "The financial year was not imported as the control table has none.";
                    }
                    DOApplicationSettingContext settings = CurrentBRSecurity.GetApplicationSettingsContext();
                    settings.System_FinancialYear = financialYear;
                    CurrentBRSecurity.SaveApplicationSettings(settings);
                    return null;
                });
        }

        /// <summary>
        /// The next numbers of the audit number sequences (table control); a number of 0 or less
        /// leaves its sequence as it is.
        /// </summary>
        public string ImportAuditNumbers()
        {
            Dictionary<AuditNumType, string> columns = new Dictionary<AuditNumType, string>
            {
                { AuditNumType.FinJournal, "nextaudit" },
                { AuditNumType.FinJournalBatch, "nextbatch" },
                { AuditNumType.CustomerInvoice, "nextinv" },
                { AuditNumType.CustomerCode, "nextcust" },
                { AuditNumType.ProductTransaction, "nexttrans" }
            };
            return ImportRows("Audit Numbers", "Audit Numbers",
                " SELECT control.nextaudit, control.nextbatch, control.nextinv, control.nextcust, control.nexttrans FROM control", null,
                (row, session) =>
                {
                    foreach (KeyValuePair<AuditNumType, string> column in columns.Where(x => GetInt(row, x.Value) > 0))
                    {
                        DOAuditNumber auditNumber = session.Query<DOAuditNumber>().FirstOrDefault(x => x.AuditNumType == column.Key)
                                                    ?? new DOAuditNumber { AuditNumType = column.Key };
                        auditNumber.NextNumber = GetInt(row, column.Value);
                        CurrentBRSecurity.SaveOrUpdate(session, auditNumber);
                    }
                    return null;
                });
        }
    }
}
