using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects.FixedAsset;
using Mellelix.DataObjects.Staff;
using NHibernate;
using NHibernate.Criterion;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// Data access for the Fixed Assets module.
    /// </summary>
    public class DAFixedAsset : DABase
    {
        public DAFixedAsset(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// The reconciliation not yet committed, or null.
        /// </summary>
        public DOFixedAssetReconciliation GetCurrentReconciliation()
        {
            DateTime notCommitted = GlobalConstants.MinimumDate;
            return GetSingleOrDefault(new List<Expression<Func<DOFixedAssetReconciliation, bool>>> { x => x.CommittedDate == notCommitted && !x.IsDeleted });
        }

        /// <summary>
        /// The enrolment of the staff member at the location in the reconciliation, or null.
        /// </summary>
        public DOFixedAssetRecUser GetCurrentRecUser(DOFixedAssetReconciliation rec, DOStaffMember staff, DOFixedAssetLocation loc)
        {
            return GetSingleOrDefault(new List<Expression<Func<DOFixedAssetRecUser, bool>>>
                {
                    x => x.Reconciliation.FixedAssetReconciliationID == rec.FixedAssetReconciliationID
                         && x.StaffMember.StaffMemberID == staff.StaffMemberID
                         && x.FixedAssetLocation.FixedAssetLocationID == loc.FixedAssetLocationID
                });
        }

        public List<DOFixedAssetRecUser> GetEnrolledRecUsers(DOFixedAssetReconciliation rec)
        {
            return GetList(new List<Expression<Func<DOFixedAssetRecUser, bool>>> { x => x.Reconciliation.FixedAssetReconciliationID == rec.FixedAssetReconciliationID })
                   .OrderBy(x => x.FixedAssetRecUserID).ToList();
        }

        public DOFixedAssetRecAsset GetFixedAssetRecAssetByID(int id)
        {
            return GetByID<DOFixedAssetRecAsset>(id);
        }

        /// <summary>
        /// The counted assets of a reconciliation, read in one session so that rows naming the
        /// same location share one location object.
        /// </summary>
        public List<DOFixedAssetRecAsset> GetRecAssetsByRec(DOFixedAssetReconciliation rec)
        {
            return GetList(new List<Expression<Func<DOFixedAssetRecAsset, bool>>> { x => x.Reconciliation.FixedAssetReconciliationID == rec.FixedAssetReconciliationID });
        }

        /// <summary>
        /// The undeleted assets; inactive ones only when asked.
        /// </summary>
        public List<DOFixedAsset> GetFixedAssets(bool includeInactive)
        {
            return GetList(new List<Expression<Func<DOFixedAsset, bool>>> { x => !x.IsDeleted && (includeInactive || x.IsActive) })
                   .OrderBy(x => x.AssetCode).ToList();
        }

        /// <summary>
        /// The undeleted assets meeting every criterion, by asset code.
        /// </summary>
        public List<DOFixedAsset> GetExportFixedAssets(List<ICriterion> criteria)
        {
            using (ISession session = OpenSession())
            {
                ICriteria query = session.CreateCriteria(typeof(DOFixedAsset)).Add(Restrictions.Eq("IsDeleted", false));
                foreach (ICriterion criterion in criteria)
                {
                    query.Add(criterion);
                }
                return query.AddOrder(Order.Asc("AssetCode")).List<DOFixedAsset>().ToList();
            }
        }

        public List<DOFixedAssetJournalExport> GetJournalExports()
        {
            return GetList(new List<Expression<Func<DOFixedAssetJournalExport, bool>>> { x => !x.IsDeleted })
                   .OrderBy(x => x.ExportDate).ThenBy(x => x.FixedAssetJournalExportID).ToList();
        }
    }
}
