/*
 * Defines the base map that every entity map in these files derives from. Each table therefore
 * gets a database-generated identity key, an optimistic version column, and the same created,
 * updated, active and deleted stamps. Derived maps pass in their table name and key property, then
 * add their own columns in their constructors. The rest of this file maps users, settings, audit
 * number counters, lookups, contact details and staff members.
 */
using System;
using System.Linq.Expressions;
using NHibernate.Mapping.ByCode;
using NHibernate.Mapping.ByCode.Conformist;

namespace Mellelix.DataObjects.Mapping
{
    /// <summary>
    /// Maps the table, identity key and record stamps that every DOBase shares.
    /// </summary>
    public abstract class DOBaseMap<T> : ClassMapping<T> where T : DOBase
    {
        protected DOBaseMap(string table, Expression<Func<T, int>> id)
        {
            Table(table);
            // Lazy(false) turns off proxies for each mapped class, so a reference to any of these
            // entities loads the real object rather than a proxy.
            Lazy(false);
            // The database generates the key on insert. Saving a new entity therefore sends its
            // INSERT at once to learn the ID, and the ID stays 0 until then.
            Id(id, m => m.Generator(Generators.Identity));
            // Every update checks and then bumps Version. If another session saved the row after
            // this one loaded it, the update matches no row and NHibernate raises a stale-object
            // error instead of overwriting the other change.
            Version(x => x.Version, m => { });
            Property(x => x.CreatedBy);
            Property(x => x.CreatedDate);
            Property(x => x.UpdatedBy);
            Property(x => x.UpdatedDate);
            Property(x => x.IsActive);
            Property(x => x.IsDeleted);
        }
    }

    public class DOUserMap : DOBaseMap<DOUser>
    {
        public DOUserMap() : base("User", x => x.UserID)
        {
            Property(x => x.Username);
            Property(x => x.Password);
        }
    }

    public class DOApplicationSettingMap : DOBaseMap<DOApplicationSetting>
    {
        public DOApplicationSettingMap() : base("ApplicationSetting", x => x.ApplicationSettingID)
        {
            Property(x => x.Name);
            Property(x => x.Value, m => m.Length(4000));
        }
    }

    public class DOAuditNumberMap : DOBaseMap<DOAuditNumber>
    {
        public DOAuditNumberMap() : base("AuditNumber", x => x.AuditNumberID)
        {
            Property(x => x.AuditNumType);
            // Because of the version check, if two sessions load the same counter row and both
            // write a new NextNumber, only one can succeed and the later flush fails.
            Property(x => x.NextNumber);
        }
    }

    public class DOLookupExternalMap : DOBaseMap<DOLookupExternal>
    {
        public DOLookupExternalMap() : base("LookupExternal", x => x.LookupID)
        {
            Property(x => x.Collection);
            Property(x => x.Description);
            Property(x => x.CustomField1);
            Property(x => x.IsSystem);
            Property(x => x.SortOrder);
        }
    }

    public class DOLookupInternalMap : DOBaseMap<DOLookupInternal>
    {
        public DOLookupInternalMap() : base("LookupInternal", x => x.LookupID)
        {
            Property(x => x.Collection);
            Property(x => x.Member);
            Property(x => x.Description);
        }
    }

    public class DOContactDetailMap : DOBaseMap<DOContactDetail>
    {
        public DOContactDetailMap() : base("ContactDetail", x => x.ContactDetailID)
        {
            Property(x => x.Title);
            Property(x => x.FirstName);
            Property(x => x.LastName);
            Property(x => x.CompanyName);
            Property(x => x.Email);
            Property(x => x.Phone);
            Property(x => x.Mobile);
            Property(x => x.Fax);
            Property(x => x.Street);
            Property(x => x.Suburb);
            Property(x => x.City);
            Property(x => x.PostCode);
            Property(x => x.Country);
            Property(x => x.IsDefault);
        }
    }

    public class DOStaffMemberMap : DOBaseMap<Staff.DOStaffMember>
    {
        public DOStaffMemberMap() : base("StaffMember", x => x.StaffMemberID)
        {
            Property(x => x.UserID);
            Property(x => x.ContactDetailID);
        }
    }
}
