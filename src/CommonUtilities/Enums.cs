/*
 * Enumerations shared by the layers. Where a member has an explicit number, that number is what an
 * integer cast gives, as when WindowsLogHelper passes an EventCategory as the event log category.
 */
namespace Mellelix.CommonUtilities
{
    public enum ApplicationEventIDs
    {
        ADSSApplicationLog = 1000
    }

    public enum AuditNumType
    {
        CustomerCode = 1,
        FinJournalBatch = 2,
        CustomerInvoice = 3,
        ProductTransaction = 4,
        FinJournal = 5,
        FixedAsset = 6
    }

    public enum DataConverterType
    {
        DataConverterMellelix = 0,
        MellelixFoxProV6 = 1
    }

    public enum EventCategory
    {
        General = 0,
        Admin = 1,
        Financial = 2,
        Financials = 3,
        FixedAssets = 4
    }

    /// <summary>
    /// The values are the powers of two 1, 2, 4 and 8 rather than a running count.
    /// </summary>
    public enum EventLogEntryTypeMellelix
    {
        Error = 1,
        Warning = 2,
        Information = 4,
        Informational = 8
    }

    public enum MellelixEntity
    {
        Customer = 1,
        CustomerInvoice = 2,
        FixedAsset = 3,
        Product = 4,
        Staff = 5
    }

    /// <summary>
    /// No member has an explicit number, so Common is 0 and each later member is one more, up to
    /// Suppliers at 10; inserting a member shifts every later value.
    /// </summary>
    public enum MellelixModules
    {
        Common,
        Setup,
        Admin,
        Cashbook,
        Customers,
        Financials,
        FixedAssets,
        JobClosedJobs,
        POS,
        Products,
        Suppliers
    }

    public enum ResourceManagerType
    {
        Shared,
        Central,
        Project
    }
}
