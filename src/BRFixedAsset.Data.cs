using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.FixedAsset;
using Mellelix.DataObjects.Transient;
using NHibernate;
using NHibernate.Criterion;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Fixed assets: data access, book values, sales, year close and the export's asset list.
    /// </summary>
    public partial class BRFixedAsset
    {
        public BRFixedAsset()
        {
        }

        public BRFixedAsset(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }

        private DAFixedAsset _currentDAFixedAsset;

        private DAFixedAsset CurrentDAFixedAsset
        {
            get
            {
                if (_currentDAFixedAsset == null)
                {
                    _currentDAFixedAsset = new DAFixedAsset(SessionConnectionString);
                }
                return _currentDAFixedAsset;
            }
        }

        #region Lists

        public List<DOFixedAssetLocation> GetFixedAssetLocationsLite(bool includeInactive)
        {
            return CurrentDAFixedAsset.GetList(new List<Expression<Func<DOFixedAssetLocation, bool>>> { x => !x.IsDeleted && (includeInactive || x.IsActive) })
                                      .OrderBy(x => x.Description).ToList();
        }

        public List<DOFixedAssetType> GetFixedAssetTypesLite(bool includeInactive)
        {
            return CurrentDAFixedAsset.GetList(new List<Expression<Func<DOFixedAssetType, bool>>> { x => !x.IsDeleted && (includeInactive || x.IsActive) })
                                      .OrderBy(x => x.Description).ToList();
        }

        /// <summary>
        /// The assets by asset code that meet the criteria, with their depreciations and notes.
        /// </summary>
        public List<DOFixedAsset> GetExportFixedAssets(List<ICriterion> criteria)
        {
            List<DOFixedAsset> assets = CurrentDAFixedAsset.GetExportFixedAssets(criteria);
            List<DOAssetDepreciation> depreciations = CurrentDAFixedAsset.GetList(new List<Expression<Func<DOAssetDepreciation, bool>>> { x => !x.IsDeleted });
            List<DONoteValue> notes = CurrentDAFixedAsset.GetList(new List<Expression<Func<DONoteValue, bool>>> { x => x.Entity == MellelixEntity.FixedAsset && !x.IsDeleted });

            foreach (DOFixedAsset asset in assets)
            {
                asset.AssetDepreciations = depreciations.Where(x => x.AssetID == asset.AssetID).OrderBy(x => x.AssetDepreciationID).ToList();
                asset.Notes = notes.Where(x => x.EntityID == asset.AssetID).OrderBy(x => x.NoteValueID).ToList();
            }

            return assets;
        }

        #endregion

        #region Reconciliation

        /// <summary>
        /// The active, undisposed assets of the locations enrolled in the reconciliation that no
        /// count of it found.
        /// </summary>
        public List<DOFixedAsset> GetMissingAssetsForRec(DOFixedAssetReconciliation rec)
        {
            List<int> countedLocationIDs = GetEnrolledRecUsers(rec).Select(x => x.FixedAssetLocation.FixedAssetLocationID).ToList();
            List<int> foundAssetIDs = CurrentDAFixedAsset.GetRecAssetsByRec(rec).Select(x => x.FixedAsset.AssetID).ToList();

            return CurrentDAFixedAsset.GetFixedAssets(false)
                                      .Where(x => !x.IsDisposed && countedLocationIDs.Contains(x.AssetLocationID) && !foundAssetIDs.Contains(x.AssetID))
                                      .ToList();
        }

        public DOFixedAssetRecVariance CreateFixedAssetRecVariance(DOFixedAssetReconciliation rec, DOFixedAsset asset, DOFixedAssetRecAsset recAsset)
        {
            return new DOFixedAssetRecVariance { Reconciliation = rec, FixedAsset = asset, RecAsset = recAsset };
        }

        #endregion

        #region Book value and sale

        /// <summary>
        /// The depreciation of an asset for one depreciation (its Depreciation lookup ID) up to the
        /// month of monthEnd. The month of purchase counts in full. Each financial year depreciates
        /// rate% a year for the months held in it: of the cost (straight line) or of the book value
        /// at the start of the year (diminishing value), rounded to cents and never below a book
        /// value of 0. CurrentYearDepn is the part in the financial year of monthEnd. With no such
        /// depreciation on the asset nothing is depreciated. A null session reads in a session of
        /// its own.
        /// </summary>
        public DOFixedAssetBookValue CalculateBookValue(int assetID, int depreciationID, ISession session, DateTime monthEnd)
        {
            if (session == null)
            {
                using (ISession ownSession = CurrentDAFixedAsset.OpenSession())
                {
                    return CalculateBookValue(assetID, depreciationID, ownSession, monthEnd);
                }
            }

            DOFixedAsset asset = session.Get<DOFixedAsset>(assetID);
            DOAssetDepreciation depreciation = CurrentDAFixedAsset.GetSingleOrDefault(new List<Expression<Func<DOAssetDepreciation, bool>>>
                {
                    x => x.AssetID == assetID && x.Depreciation.LookupID == depreciationID && !x.IsDeleted
                }, session);
            DOFixedAssetBookValue bookValue = new DOFixedAssetBookValue { Cost = asset.PurchaseCost };

            if (depreciation == null)
            {
                return bookValue;
            }

            DateTime financialYear = CurrentBRSecurity.GetApplicationSettingsContext().System_FinancialYear;
            DateTime firstMonth = new DateTime(asset.PurchaseDate.Year, asset.PurchaseDate.Month, 1);
            DateTime lastMonth = new DateTime(monthEnd.Year, monthEnd.Month, 1);
            DateTime currentYear = GlobalFunctions.GetFinYear(financialYear, lastMonth);

            for (DateTime year = GlobalFunctions.GetFinYear(financialYear, firstMonth); year <= lastMonth; year = year.AddYears(1))
            {
                DateTime from = (year > firstMonth) ? year : firstMonth;
                DateTime to = (year.AddYears(1).AddMonths(-1) < lastMonth) ? year.AddYears(1).AddMonths(-1) : lastMonth;
                int months = Math.Max(0, (to.Year - from.Year) * 12 + to.Month - from.Month + 1);
                double basis = (depreciation.DepreciationType == DepreciationType.StraightLine) ? bookValue.Cost : bookValue.BookValue;
                double depn = Math.Min(bookValue.BookValue, Math.Round(basis * depreciation.DepreciationRate / 100 * months / 12, 2));

                bookValue.AccumDep = Math.Round(bookValue.AccumDep + depn, 2);
                if (year == currentYear)
                {
                    bookValue.CurrentYearDepn = depn;
                }
            }

            return bookValue;
        }

        /// <summary>
        /// The book value of an asset at the end of the month of saleDate for one depreciation;
        /// 0 means the asset's system depreciation (IsSystem).
        /// </summary>
        public double CalculateSaleValue(int assetID, int depreciationID, DateTime saleDate)
        {
            if (depreciationID == 0)
            {
                DOAssetDepreciation systemDepreciation = CurrentDAFixedAsset.GetSingleOrDefault(new List<Expression<Func<DOAssetDepreciation, bool>>>
                    {
                        x => x.AssetID == assetID && x.Depreciation.IsSystem && !x.IsDeleted
                    });
                depreciationID = (systemDepreciation == null) ? 0 : systemDepreciation.Depreciation.LookupID;
            }

            return CalculateBookValue(assetID, depreciationID, null, GlobalFunctions.LastOfMonth(saleDate)).BookValue;
        }

        /// <summary>
        /// Disposes the asset and records the sale as a fixed asset transaction credited with the
        /// sale value.
        /// </summary>
        public void SellFixedAsset(int assetID, double saleValue, string notes)
        {
            int auditNum = CurrentBRAdmin.GetNextAuditNumAndUpdate(AuditNumType.FixedAsset);

            using (ISession session = CurrentDAFixedAsset.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    DOFixedAsset asset = session.Get<DOFixedAsset>(assetID);
                    asset.IsDisposed = true;
                    asset.DisposalDate = DateTime.Now;
                    CurrentBRSecurity.SaveOrUpdate(session, asset);
                    CurrentBRSecurity.SaveOrUpdate(session, new DOFixedAssetTransaction
                        {
                            AssetID = assetID,
                            TransactionType = FixedAssetTransactionType.Sale,
                            TransactionDate = asset.DisposalDate,
                            Credit = saleValue,
                            Detail = notes,
                            AuditNum = auditNum,
                            CanAdjust = true
                        });
                    transaction.Commit();
                }
            }
        }

        #endregion

        #region Year close

        /// <summary>
        /// Locks off the fixed asset transactions and journals dated before the current financial
        /// year (CanAdjust = false).
        /// </summary>
        public void SetFixedAssetCanAdjustStatus()
        {
            DateTime financialYear = CurrentBRSecurity.GetApplicationSettingsContext().System_FinancialYear;

            using (ISession session = CurrentDAFixedAsset.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    foreach (string entity in new[] { "DOFixedAssetTransaction", "DOFixedAssetJournal" })
                    {
                        session.CreateQuery("update " + entity + " set CanAdjust = :canAdjust where CanAdjust = :couldAdjust and TransactionDate < :financialYear")
                               .SetParameter("canAdjust", false)
                               .SetParameter("couldAdjust", true)
                               .SetParameter("financialYear", financialYear)
                               .ExecuteUpdate();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Posts, for each active undisposed asset and each of its depreciations, the depreciation
        /// of the financial year ending finYear as a fixed asset journal dated finYear (credit,
        /// locked off, one audit number for the close). Journals already posted for that date are
        /// not posted again, so a reclose adds only what is missing.
        /// </summary>
        public void PerformFixedAssetYearClose(DateTime finYear)
        {
            List<DOFixedAsset> assets = CurrentDAFixedAsset.GetFixedAssets(false).Where(x => !x.IsDisposed).ToList();
            int auditNum = CurrentBRAdmin.GetNextAuditNumAndUpdate(AuditNumType.FixedAsset);

            using (ISession session = CurrentDAFixedAsset.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    List<DOAssetDepreciation> depreciations = CurrentDAFixedAsset.GetList(new List<Expression<Func<DOAssetDepreciation, bool>>> { x => !x.IsDeleted }, session);
                    List<DOFixedAssetJournal> posted = CurrentDAFixedAsset.GetList(new List<Expression<Func<DOFixedAssetJournal, bool>>> { x => x.TransactionDate == finYear && !x.IsDeleted }, session);

                    foreach (DOFixedAsset asset in assets)
                    {
                        foreach (DOAssetDepreciation depreciation in depreciations.Where(x => x.AssetID == asset.AssetID))
                        {
                            int depreciationID = depreciation.Depreciation.LookupID;

                            if (posted.Any(x => x.AssetID == asset.AssetID && x.DepreciationID == depreciationID))
                            {
                                continue;
                            }

                            DOFixedAssetBookValue bookValue = CalculateBookValue(asset.AssetID, depreciationID, session, finYear);

                            if (bookValue.CurrentYearDepn != 0)
                            {
                                CurrentBRSecurity.SaveOrUpdate(session, new DOFixedAssetJournal
                                    {
                                        AssetID = asset.AssetID,
                                        DepreciationID = depreciationID,
                                        TransactionDate = finYear,
                                        Credit = bookValue.CurrentYearDepn,
                                        Notes = "Year end depreciation",
                                        AuditNum = auditNum,
                                        CanAdjust = false
                                    });
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        #endregion
    }
}
