/*
 * Maps fixed assets with their groups, types and locations, depreciation settings, transactions,
 * depreciation journals and journal exports, plus reconciliation records with their user, asset
 * and variance rows, and notes. References between these records load eagerly with their owner. A
 * reconciliation also owns a lazy, field-backed collection of its user rows, whose foreign key is
 * written from the user side. Transactions and journals refer to assets and depreciation only by
 * plain IDs.
 */
using Mellelix.DataObjects.FixedAsset;
using NHibernate.Mapping.ByCode;

namespace Mellelix.DataObjects.Mapping
{
    public class DOFixedAssetMap : DOBaseMap<DOFixedAsset>
    {
        public DOFixedAssetMap() : base("FixedAsset", x => x.AssetID)
        {
            Property(x => x.AssetCode);
            Property(x => x.Description);
            Property(x => x.AssetTypeID);
            Property(x => x.AssetLocationID);
            // AssetGroup is the only writable way to set AssetGroupID. With no cascade, a new
            // group must be saved before the asset is flushed, or NHibernate rejects the unsaved
            // reference.
            ManyToOne(x => x.AssetGroup, m => { m.Column("AssetGroupID"); m.Lazy(LazyRelation.NoLazy); });
            Property(x => x.DepartmentID);
            Property(x => x.Quantity);
            Property(x => x.PurchaseDate);
            Property(x => x.PurchaseCost);
            Property(x => x.FinanceCompanyID);
            Property(x => x.FinancePaymentType);
            Property(x => x.InsuranceCompanyID);
            Property(x => x.InsurancePaymentType);
            Property(x => x.InsuranceTypeID);
            Property(x => x.WarrantyTypeID);
            Property(x => x.IsDisposed);
            Property(x => x.DisposalDate);
        }
    }

    public class DOFixedAssetGroupMap : DOBaseMap<DOFixedAssetGroup>
    {
        public DOFixedAssetGroupMap() : base("FixedAssetGroup", x => x.FixedAssetGroupID)
        {
            Property(x => x.GroupName);
        }
    }

    public class DOFixedAssetTypeMap : DOBaseMap<DOFixedAssetType>
    {
        public DOFixedAssetTypeMap() : base("FixedAssetType", x => x.FixedAssetTypeID)
        {
            Property(x => x.Description);
        }
    }

    public class DOFixedAssetLocationMap : DOBaseMap<DOFixedAssetLocation>
    {
        public DOFixedAssetLocationMap() : base("FixedAssetLocation", x => x.FixedAssetLocationID)
        {
            Property(x => x.Description);
        }
    }

    public class DOAssetDepreciationMap : DOBaseMap<DOAssetDepreciation>
    {
        public DOAssetDepreciationMap() : base("AssetDepreciation", x => x.AssetDepreciationID)
        {
            Property(x => x.AssetID);
            // Depreciation writes DepreciationID. Nothing cascades to it, so a new depreciation
            // object has to be saved first.
            ManyToOne(x => x.Depreciation, m => { m.Column("DepreciationID"); m.Lazy(LazyRelation.NoLazy); });
            Property(x => x.DepreciationType);
            Property(x => x.DepreciationRate);
        }
    }

    public class DOFixedAssetTransactionMap : DOBaseMap<DOFixedAssetTransaction>
    {
        public DOFixedAssetTransactionMap() : base("FixedAssetTransaction", x => x.FixedAssetTransactionID)
        {
            Property(x => x.AssetID);
            // NHibernate stores this enum as its number, so Purchase is saved as 1 and Sale as 2.
            // Renumbering the enum would change the meaning of rows already stored.
            Property(x => x.TransactionType);
            Property(x => x.TransactionDate);
            Property(x => x.Debit);
            Property(x => x.Credit);
            Property(x => x.Detail);
            Property(x => x.AuditNum);
            Property(x => x.CanAdjust);
        }
    }

    public class DOFixedAssetJournalMap : DOBaseMap<DOFixedAssetJournal>
    {
        public DOFixedAssetJournalMap() : base("FixedAssetJournal", x => x.FixedAssetJournalID)
        {
            Property(x => x.AssetID);
            Property(x => x.DepreciationID);
            Property(x => x.TransactionDate);
            Property(x => x.Debit);
            Property(x => x.Credit);
            Property(x => x.Notes);
            Property(x => x.AuditNum);
            Property(x => x.CanAdjust);
        }
    }

    public class DOFixedAssetJournalExportMap : DOBaseMap<DOFixedAssetJournalExport>
    {
        public DOFixedAssetJournalExportMap() : base("FixedAssetJournalExport", x => x.FixedAssetJournalExportID)
        {
            Property(x => x.ExportDate);
            Property(x => x.Notes);
        }
    }

    public class DOFixedAssetReconciliationMap : DOBaseMap<DOFixedAssetReconciliation>
    {
        public DOFixedAssetReconciliationMap() : base("FixedAssetReconciliation", x => x.FixedAssetReconciliationID)
        {
            Property(x => x.IsSingleUser);
            Property(x => x.StartDate);
            Property(x => x.CommittedDate);
            // The enrolments go with their reconciliation (ReconciliationCancel deletes it).
            Bag<DOFixedAssetRecUser>("_recUsers", m =>
                {
                    // NHibernate reads and fills the private _recUsers field directly rather than
                    // going through a property.
                    m.Access(Accessor.Field);
                    // Inverse: the collection does not write the foreign key; each
                    // DOFixedAssetRecUser's Reconciliation reference does. Adding a user to
                    // _recUsers without setting that reference therefore saves no link.
                    m.Inverse(true);
                    // The users are loaded only when the collection is first touched, and that
                    // needs the session to still be open.
                    m.Lazy(CollectionLazy.Lazy);
                    // The key gets ON DELETE CASCADE, so the database itself removes the user rows
                    // when their reconciliation row is deleted, without NHibernate deleting them
                    // one by one.
                    m.Key(k => { k.Column("FixedAssetReconciliationID"); k.OnDelete(OnDeleteAction.Cascade); });
                }, r => r.OneToMany());
        }
    }

    public class DOFixedAssetRecUserMap : DOBaseMap<DOFixedAssetRecUser>
    {
        public DOFixedAssetRecUserMap() : base("FixedAssetRecUser", x => x.FixedAssetRecUserID)
        {
            // This reference writes FixedAssetReconciliationID on behalf of the inverse bag on the
            // reconciliation.
            ManyToOne(x => x.Reconciliation, m => { m.Column("FixedAssetReconciliationID"); m.Lazy(LazyRelation.NoLazy); });
            ManyToOne(x => x.FixedAssetLocation, m => { m.Column("FixedAssetLocationID"); m.Lazy(LazyRelation.NoLazy); });
            ManyToOne(x => x.StaffMember, m => { m.Column("StaffMemberID"); m.Lazy(LazyRelation.NoLazy); });
            Property(x => x.IsUserRecFinalised);
        }
    }

    public class DOFixedAssetRecAssetMap : DOBaseMap<DOFixedAssetRecAsset>
    {
        public DOFixedAssetRecAssetMap() : base("FixedAssetRecAsset", x => x.FixedAssetRecAssetID)
        {
            ManyToOne(x => x.Reconciliation, m => { m.Column("FixedAssetReconciliationID"); m.Lazy(LazyRelation.NoLazy); });
            ManyToOne(x => x.FixedAsset, m => { m.Column("AssetID"); m.Lazy(LazyRelation.NoLazy); });
            // SystemLocation and EnteredLocation are two separate columns, each loaded with the
            // row, so the two locations can differ for the same asset.
            ManyToOne(x => x.SystemLocation, m => { m.Column("SystemLocationID"); m.Lazy(LazyRelation.NoLazy); });
            ManyToOne(x => x.EnteredLocation, m => { m.Column("EnteredLocationID"); m.Lazy(LazyRelation.NoLazy); });
        }
    }

    public class DOFixedAssetRecVarianceMap : DOBaseMap<DOFixedAssetRecVariance>
    {
        public DOFixedAssetRecVarianceMap() : base("FixedAssetRecVariance", x => x.FixedAssetRecVarianceID)
        {
            ManyToOne(x => x.Reconciliation, m => { m.Column("FixedAssetReconciliationID"); m.Lazy(LazyRelation.NoLazy); });
            ManyToOne(x => x.FixedAsset, m => { m.Column("AssetID"); m.Lazy(LazyRelation.NoLazy); });
            // Variance rows point at the reconciliation, the asset and the reconciliation's asset
            // row. None of these cascades, so each must already be saved.
            ManyToOne(x => x.RecAsset, m => { m.Column("FixedAssetRecAssetID"); m.Lazy(LazyRelation.NoLazy); });
        }
    }

    public class DONoteValueMap : DOBaseMap<DONoteValue>
    {
        public DONoteValueMap() : base("NoteValue", x => x.NoteValueID)
        {
            Property(x => x.Entity);
            Property(x => x.EntityID);
            Property(x => x.Data, m => m.Length(4000));
        }
    }
}
