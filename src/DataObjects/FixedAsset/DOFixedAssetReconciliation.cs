using System;
using System.Collections.Generic;
using Mellelix.DataObjects.Staff;

namespace Mellelix.DataObjects.FixedAsset
{
    /// <summary>
    /// A count of the assets at their locations. It is in progress until CommittedDate is set
    /// (GlobalConstants.MinimumDate stands for not committed).
    /// </summary>
    public class DOFixedAssetReconciliation : DOBase
    {
        public int FixedAssetReconciliationID { get; set; }
        public bool IsSingleUser { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime CommittedDate { get; set; }

        /// <summary>
        /// Only maps the enrolments so that the database deletes them with the reconciliation
        /// (on delete cascade); never read.
        /// </summary>
        private IList<DOFixedAssetRecUser> _recUsers;
    }

    /// <summary>A staff member enrolled to count one location of a reconciliation.</summary>
    public class DOFixedAssetRecUser : DOBase
    {
        public int FixedAssetRecUserID { get; set; }
        public DOFixedAssetReconciliation Reconciliation { get; set; }
        public DOFixedAssetLocation FixedAssetLocation { get; set; }
        public DOStaffMember StaffMember { get; set; }
        public bool IsUserRecFinalised { get; set; }
    }

    /// <summary>
    /// An asset found by a count: SystemLocation is where the register has it, EnteredLocation
    /// where it was found.
    /// </summary>
    public class DOFixedAssetRecAsset : DOBase
    {
        public int FixedAssetRecAssetID { get; set; }
        public DOFixedAssetReconciliation Reconciliation { get; set; }
        public DOFixedAsset FixedAsset { get; set; }
        public DOFixedAssetLocation SystemLocation { get; set; }
        public DOFixedAssetLocation EnteredLocation { get; set; }
    }

    /// <summary>
    /// A difference a committed reconciliation found: an asset of a counted location that no
    /// count found (RecAsset is then null).
    /// </summary>
    public class DOFixedAssetRecVariance : DOBase
    {
        public int FixedAssetRecVarianceID { get; set; }
        public DOFixedAssetReconciliation Reconciliation { get; set; }
        public DOFixedAsset FixedAsset { get; set; }
        public DOFixedAssetRecAsset RecAsset { get; set; }
    }
}
