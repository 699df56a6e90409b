using System;
using System.Collections.Generic;
using Mellelix.CommonUtilities;

namespace Mellelix.DataObjects.FixedAsset
{
    /// <summary>
    /// An asset of the fixed asset register. The ID properties of lookups hold DOLookupExternal
    /// LookupIDs; AssetDepreciations, CustomFields and Notes are filled by the business rules.
    /// </summary>
    public class DOFixedAsset : DOBase
    {
        public DOFixedAsset()
        {
            AssetDepreciations = new List<DOAssetDepreciation>();
            CustomFields = new List<DOCustomFieldValue>();
            Notes = new List<DONoteValue>();
            DisposalDate = GlobalConstants.MinimumDate;
        }

        public int AssetID { get; set; }
        public string AssetCode { get; set; }
        public string Description { get; set; }
        public int AssetTypeID { get; set; }
        public int AssetLocationID { get; set; }
        public DOFixedAssetGroup AssetGroup { get; set; }
        public int DepartmentID { get; set; }
        public int Quantity { get; set; }
        public DateTime PurchaseDate { get; set; }
        public double PurchaseCost { get; set; }
        public int FinanceCompanyID { get; set; }
        public int FinancePaymentType { get; set; }
        public int InsuranceCompanyID { get; set; }
        public int InsurancePaymentType { get; set; }
        public int InsuranceTypeID { get; set; }
        public int WarrantyTypeID { get; set; }
        public bool IsDisposed { get; set; }
        public DateTime DisposalDate { get; set; }

        /// <summary>Set by the caller of a reconciliation commit for an asset to write off; not stored.</summary>
        public bool ReconciliationWriteOff { get; set; }

        public List<DOAssetDepreciation> AssetDepreciations { get; set; }
        public List<DOCustomFieldValue> CustomFields { get; set; }
        public List<DONoteValue> Notes { get; set; }
    }

    /// <summary>The group an asset is reported under.</summary>
    public class DOFixedAssetGroup : DOBase
    {
        public int FixedAssetGroupID { get; set; }
        public string GroupName { get; set; }
    }

    /// <summary>The type of an asset; custom fields can be defined per type.</summary>
    public class DOFixedAssetType : DOBase
    {
        public int FixedAssetTypeID { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A place where assets are kept and counted.</summary>
    public class DOFixedAssetLocation : DOBase
    {
        public int FixedAssetLocationID { get; set; }
        public string Description { get; set; }
    }
}
