namespace Mellelix.DataObjects
{
    /// <summary>The lookup lists a user can edit.</summary>
    public enum LookupExternal
    {
        ADDepartment = 1,
        Branch = 2,
        CustomerPricing = 3,
        ExtendWarrantyType = 4,
        Finance_Branches = 5,
        Finance_Budgets = 6,
        FixedAssetFundingType = 7,
        FixedAssetPaymentType = 8,
        InsuranceType = 9,
        WarrantyType = 10,
        LabelFormat = 11,
        Depreciation = 12
    }

    /// <summary>The lookup lists the application itself defines.</summary>
    public enum LookupInternal
    {
        AuditChangeEntityKey = 1
    }

    /// <summary>An entry of a user lookup list.</summary>
    public class DOLookupExternal : DOBase
    {
        public int LookupID { get; set; }
        public LookupExternal Collection { get; set; }
        public string Description { get; set; }
        public string CustomField1 { get; set; }
        public bool IsSystem { get; set; }
        public int SortOrder { get; set; }
    }

    /// <summary>An entry of an application lookup list; Member is the enum value it stands for.</summary>
    public class DOLookupInternal : DOBase
    {
        public int LookupID { get; set; }
        public LookupInternal Collection { get; set; }
        public int Member { get; set; }
        public string Description { get; set; }
    }
}
