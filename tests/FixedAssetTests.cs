/*
 * Integration tests run BRFixedAsset and BRAdmin against a database that each test seeds under its
 * own name. Seed fills the session, data-access and entity fields that the test bodies and the
 * helpers read, so every test must call it first. The reconciliation test takes one stock count
 * through creation, enrolment, finalising, commit and cancel. The year-close test checks the
 * posted depreciation journals and a book value. The export test checks the exported table's rows,
 * columns and errors. Assertions reread rows through All and Asset to see what the business
 * classes stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.FixedAsset;
using Mellelix.DataObjects.ImportExport;
using Mellelix.DataObjects.Staff;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    /// <summary>
    /// Fixed assets on a register of five assets at three locations (Office, Store, Yard); the
    /// financial year starts in April (factory default 2026-04-01).
    /// </summary>
    public class FixedAssetTests
    {
        /// <summary>
        /// These fields stay null until Seed runs, and All, Asset and every test body depend on
        /// them.
        /// </summary>
        private DOUserServerSession _session;
        private DABase _data;
        private DOFixedAssetLocation _office, _store, _yard;
        private DOStaffMember _ann, _bob;
        private DOLookupExternal _tax, _accounting, _department;
        /// <summary>
        /// Holds the objects Seed saved, keyed by asset code A1 to A5; their AssetID values are
        /// what the tests pass to the business classes.
        /// </summary>
        private Dictionary<string, DOFixedAsset> _assets = new Dictionary<string, DOFixedAsset>();

        private void Seed(string database)
        {
            _session = TestDatabase.CreateSession(database);
            _data = new DABase(_session.ConnectionString);
            List<DOLookupExternal> lookups = All<DOLookupExternal>();
            // Single throws unless exactly one row matches, so the seeded database must hold
            // exactly one system and one non-system depreciation lookup and exactly one department
            // lookup; the system one is the tax method and the other is the accounting method.
            _tax = lookups.Single(x => x.Collection == LookupExternal.Depreciation && x.IsSystem);
            _accounting = lookups.Single(x => x.Collection == LookupExternal.Depreciation && !x.IsSystem);
            _department = lookups.Single(x => x.Collection == LookupExternal.ADDepartment);
            using (ISession s = _data.OpenSession())
            {
                DOFixedAssetGroup group = Save(s, new DOFixedAssetGroup { GroupName = "Plant" });
                int type = Save(s, new DOFixedAssetType { Description = "Computers" }).FixedAssetTypeID;
                _office = Save(s, new DOFixedAssetLocation { Description = "Office" });
                _store = Save(s, new DOFixedAssetLocation { Description = "Store" });
                _yard = Save(s, new DOFixedAssetLocation { Description = "Yard" });
                // Both staff members carry UserID 1, so the tests tell them apart only as separate
                // enrolment targets.
                _ann = Save(s, new DOStaffMember { UserID = 1 });
                _bob = Save(s, new DOStaffMember { UserID = 1 });
                // Saves an asset, records it in _assets under its code and returns its new ID, so
                // a call can be nested straight into depreciation. Passing 0 for the department
                // leaves the asset out of the export test's department filter.
                Func<string, DOFixedAssetLocation, double, DateTime, int, int> asset = (code, location, cost, purchased, department) =>
                    (_assets[code] = Save(s, new DOFixedAsset { AssetCode = code, AssetGroup = group, AssetTypeID = type, AssetLocationID = location.FixedAssetLocationID,
                                                                PurchaseCost = cost, PurchaseDate = purchased, DepartmentID = department })).AssetID;
                Action<int, DOLookupExternal, DepreciationType, double> depreciation = (assetID, lookup, depreciationType, rate) =>
                    s.Save(new DOAssetDepreciation { AssetID = assetID, Depreciation = lookup, DepreciationType = depreciationType, DepreciationRate = rate });
                // A1 is the only asset with two depreciation methods, which lets the year close
                // and the book value be checked per method; A4 and A5 get none.
                int a1 = asset("A1", _office, 12000, new DateTime(2025, 4, 15), _department.LookupID);
                depreciation(a1, _tax, DepreciationType.StraightLine, 20);
                depreciation(a1, _accounting, DepreciationType.DiminishingValue, 30);
                depreciation(asset("A2", _office, 10000, new DateTime(2025, 10, 1), 0), _tax, DepreciationType.DiminishingValue, 30);
                depreciation(asset("A3", _store, 5000, new DateTime(2020, 1, 10), _department.LookupID), _tax, DepreciationType.StraightLine, 100);
                asset("A4", _yard, 1000, new DateTime(2026, 1, 1), 0);
                asset("A5", _store, 800, new DateTime(2026, 1, 1), 0);
                // Flush writes the rows before the session is disposed, so the sessions opened by
                // the business classes can read them.
                s.Flush();
            }
        }

        private List<T> All<T>()
        {
            // An empty filter list reads every row of T.
            return _data.GetList(new List<Expression<Func<T, bool>>>());
        }

        /// <summary>
        /// Returns the same instance so its generated ID can be read straight after saving.
        /// </summary>
        private static T Save<T>(ISession s, T dataObject)
        {
            s.Save(dataObject);
            return dataObject;
        }

        private DOFixedAsset Asset(string code)
        {
            // Reads the asset again by the ID recorded at seed time, so assertions see the values
            // stored by the commit.
            return _data.GetByID<DOFixedAsset>(_assets[code].AssetID);
        }

        [Fact]
        public void ReconciliationEnrolsCountsAndCommitsVariancesWriteOffsAndRelocations()
        {
            Seed("fixedasset_rec");
            BRFixedAsset br = new BRFixedAsset(_session);
            DOFixedAssetReconciliation rec = br.SaveReconciliation(br.CreateFixedAssetReconciliation(false));
            // While rec is open, a second reconciliation requested with true is expected to be
            // refused, and rec remains the current one.
            Assert.Throws<ValidationException>(() => br.SaveReconciliation(br.CreateFixedAssetReconciliation(true)));
            Assert.Equal(rec.FixedAssetReconciliationID, br.GetCurrentReconciliation().FixedAssetReconciliationID);

            DOFixedAssetRecUser annOffice = br.ReconciliationEnrolUser(_office, rec, _ann, false);
            DOFixedAssetRecUser bobStore = br.ReconciliationEnrolUser(_store, rec, _bob, false);
            bobStore.IsUserRecFinalised = true;
            br.SaveReconciliationUser(bobStore);
            // Office is enrolled but not finalised. Store drops out because Bob finalised it.
            // Passing true also lists Yard, where nobody is enrolled.
            Assert.Equal(new[] { "Office" }, br.GetRecNonFinalisedLocations(rec, false).Select(x => x.Description));
            Assert.Equal(new[] { "Office", "Yard" }, br.GetRecNonFinalisedLocations(rec, true).Select(x => x.Description));

            // A second enrolment of the same staff member at the same location is refused. With
            // true, the call gives back an enrolment that is not finalised, and the count of 2
            // below shows that no third row was added.
            Assert.Throws<ValidationException>(() => br.ReconciliationEnrolUser(_store, rec, _bob, false));
            Assert.False(br.ReconciliationEnrolUser(_store, rec, _bob, true).IsUserRecFinalised);
            // Enrolling and removing Bob at Yard leaves the count at two, which shows that removal
            // deletes the enrolment.
            br.ReconciliationRemoveUser(br.ReconciliationEnrolUser(_yard, rec, _bob, false));
            Assert.Equal(2, br.GetEnrolledRecUsers(rec).Count);
            // Commit is refused while Office and the reopened Store enrolments are still not
            // finalised.
            Assert.Throws<ValidationException>(() => br.ReconciliationCommit(rec, null));

            foreach (DOFixedAssetRecUser recUser in br.GetEnrolledRecUsers(rec))
            {
                recUser.IsUserRecFinalised = true;
                br.SaveReconciliationUser(recUser);
            }
            // A1 found in the Store, A5 found in the Office, A3 where it belongs; A2 not found.
            using (ISession s = _data.OpenSession())
            {
                s.Save(new DOFixedAssetRecAsset { Reconciliation = rec, FixedAsset = _assets["A1"], SystemLocation = _office, EnteredLocation = _store });
                s.Save(new DOFixedAssetRecAsset { Reconciliation = rec, FixedAsset = _assets["A5"], SystemLocation = _store, EnteredLocation = _office });
                s.Save(new DOFixedAssetRecAsset { Reconciliation = rec, FixedAsset = _assets["A3"], SystemLocation = _store, EnteredLocation = _store });
                s.Save(new DOUser { Username = "Clerk" });
                s.Flush();
            }
            // A4 also has no count record, but it sits in the Yard, where nobody is enrolled, so
            // only A2 is reported missing.
            Assert.Equal(new[] { "A2" }, br.GetMissingAssetsForRec(rec).Select(x => x.AssetCode));
            // The sale value is taken before the commit so it can be compared with the credit on
            // the write-off transaction.
            double saleValue = br.CalculateSaleValue(_assets["A2"].AssetID, 0, DateTime.Now);
            DOUserServerSession clerk = TestDatabase.OpenSession(_session.ConnectionString, 2);
            // A lock held by another user's session on A5 is expected to stop the commit from
            // moving A5 to the Office, where it was counted; the commit logs a warning that names
            // it.
            Assert.True(new BRAudit(clerk).AcquireLock(typeof(DOFixedAsset).FullName, "A5", false));
            try
            {
                // A2 is passed as a new object that carries only its ID and the write-off flag,
                // which is enough for it to be disposed and sold. A3 is passed without the flag
                // and stays undisposed.
                br.ReconciliationCommit(rec, new List<DOFixedAsset> { new DOFixedAsset { AssetID = _assets["A2"].AssetID, ReconciliationWriteOff = true }, _assets["A3"] });
            }
            finally
            {
                // The lock is released in finally so that a failing commit does not leave A5
                // locked.
                new BRAudit(clerk).ReleaseLock(typeof(DOFixedAsset).FullName, "A5");
            }

            // Only the written-off missing asset gets a variance row; the location differences for
            // A1 and A5 do not.
            DOFixedAssetRecVariance variance = Assert.Single(All<DOFixedAssetRecVariance>());
            Assert.Equal("A2", variance.FixedAsset.AssetCode);
            Assert.Equal(new[] { true, false }, new[] { Asset("A2").IsDisposed, Asset("A3").IsDisposed });
            DOFixedAssetTransaction sale = Assert.Single(All<DOFixedAssetTransaction>());
            Assert.Equal(Tuple.Create(FixedAssetTransactionType.Sale, saleValue, "Asset Reconciliation write-off."), Tuple.Create(sale.TransactionType, sale.Credit, sale.Detail));
            // A1 moves from Office to the counted Store. A5 stays in Store because its lock
            // blocked the move to the Office.
            Assert.Equal(new[] { _store.FixedAssetLocationID, _store.FixedAssetLocationID }, new[] { Asset("A1").AssetLocationID, Asset("A5").AssetLocationID });
            // A committed reconciliation is no longer current, which allows the next one to be
            // created below.
            Assert.Null(br.GetCurrentReconciliation());
            List<DOEventLog> logs = All<DOEventLog>();
            Assert.Contains(logs, x => x.Title == "Reconciliation Complete");
            Assert.Contains("'A5'", logs.Single(x => x.Title == "Reconciliation Warnings").Description);
            Assert.True(new BRAudit(clerk).AcquireLock(typeof(DOFixedAsset).FullName, "A1", false, true));

            // Cancel: refused with two enrolments, allowed for the one left though the session's user has no staff member.
            DOFixedAssetReconciliation next = br.SaveReconciliation(br.CreateFixedAssetReconciliation(false));
            DOFixedAssetRecUser annNext = br.ReconciliationEnrolUser(_office, next, _ann, false);
            br.ReconciliationEnrolUser(_store, next, _bob, false);
            Assert.Throws<ValidationException>(() => br.ReconciliationCancel(next, annNext));
            // GetCurrentRecUser finds Bob's enrolment by reconciliation, staff member and
            // location, so it can be removed and leave Ann's as the only one.
            br.ReconciliationRemoveUser(br.GetCurrentRecUser(next, _bob, _store));
            br.ReconciliationCancel(next, annNext);
            Assert.Null(br.GetCurrentReconciliation());
            // Cancelling also removes the last enrolment.
            Assert.Empty(br.GetEnrolledRecUsers(next));
        }

        [Fact]
        public void YearClosePostsTheYearsDepreciationAndLocksOffTheClosedYear()
        {
            Seed("fixedasset_close");
            BRFixedAsset br = new BRFixedAsset(_session);
            using (ISession s = _data.OpenSession())
            {
                // 2026-03-31 falls before the financial year that starts on 2026-04-01, and
                // 2026-04-01 falls inside it; the CanAdjust check below expects only the earlier
                // one to be locked.
                s.Save(new DOFixedAssetTransaction { AssetID = _assets["A1"].AssetID, TransactionDate = new DateTime(2026, 3, 31), Debit = 12000, CanAdjust = true });
                s.Save(new DOFixedAssetTransaction { AssetID = _assets["A1"].AssetID, TransactionDate = new DateTime(2026, 4, 1), Debit = 1, CanAdjust = true });
                s.Save(new DOFixedAssetJournalExport { ExportDate = new DateTime(2026, 6, 30), Notes = "June" });
                s.Save(new DOFixedAssetJournalExport { ExportDate = new DateTime(2026, 5, 31), Notes = "May" });
                s.Flush();
            }
            // The exports are saved June first but are expected back in date order.
            Assert.Equal(new[] { "May", "June" }, br.GetJournalExports().Select(x => x.Notes));

            br.SetFixedAssetCanAdjustStatus();
            Assert.Equal(new[] { false, true }, All<DOFixedAssetTransaction>().OrderBy(x => x.TransactionDate).Select(x => x.CanAdjust));

            // A1 straight line 20% of 12000: 2400 a year. A1 diminishing 30% from April 2025: 3600, then 30% of 8400 = 2520.
            // A2 diminishing 30% of 10000 from October 2025: 6 months 1500, then 30% of 8500 = 2550.
            // A3 (100% from January 2020) is written down by March 2021; A4 and A5 have no depreciation.
            DateTime yearEnd = new DateTime(2027, 3, 31);
            // The close runs twice for the same year end, and exactly three journals are expected,
            // so the second run must not post duplicates. A3, A4 and A5 post nothing, and each
            // posted journal has CanAdjust false.
            br.PerformFixedAssetYearClose(yearEnd);
            br.PerformFixedAssetYearClose(yearEnd);
            var journals = All<DOFixedAssetJournal>().OrderBy(x => x.AssetID).ThenBy(x => x.DepreciationID)
                                .Select(x => Tuple.Create(x.AssetID, x.DepreciationID, x.Credit, x.TransactionDate, x.CanAdjust)).ToList();
            Assert.Equal(new[]
                {
                    Tuple.Create(_assets["A1"].AssetID, _tax.LookupID, 2400.0, yearEnd, false),
                    Tuple.Create(_assets["A1"].AssetID, _accounting.LookupID, 2520.0, yearEnd, false),
                    Tuple.Create(_assets["A2"].AssetID, _tax.LookupID, 2550.0, yearEnd, false)
                }, journals);

            // For the accounting method at 2026-09-30, six months of the second year give 2520 / 2
            // = 1260, and 3600 + 1260 = 4860. The journal dated 2027-03-31 is not counted at this
            // date.
            DOFixedAssetBookValue a1 = br.CalculateBookValue(_assets["A1"].AssetID, _accounting.LookupID, null, new DateTime(2026, 9, 30));
            Assert.Equal(new[] { 4860.0, 1260.0 }, new[] { a1.AccumDep, a1.CurrentYearDepn });
        }

        [Fact]
        public void ExportGivesOneRowPerAssetWithTheRequestedColumns()
        {
            Seed("fixedasset_export");
            DOCustomField serial;
            using (ISession s = _data.OpenSession())
            {
                // The Serial custom field and its value exist only for A1, so A3's Serial cell is
                // expected to be DBNull.
                serial = Save(s, new DOCustomField { Entity = MellelixEntity.FixedAsset, FieldDisplayName = "Serial" });
                s.Save(new DOCustomFieldValue { CustomFieldID = serial.CustomFieldID, Entity = MellelixEntity.FixedAsset, EntityID = _assets["A1"].AssetID, Value = "SN-1" });
                s.Save(new DONoteValue { Entity = MellelixEntity.FixedAsset, EntityID = _assets["A1"].AssetID, Data = "Bought new" });
                s.Save(new DONoteValue { Entity = MellelixEntity.FixedAsset, EntityID = _assets["A1"].AssetID, Data = "Serviced" });
                s.Flush();
            }
            int id = 0;
            // Field IDs count up from 1 in list order, so ID 2 is DepartmentID and ID 4 is
            // AssetLocation; the parameters refer to fields by these IDs.
            Func<string, int, DOImportExportRoutineField> field = (name, customFieldID) =>
                new DOImportExportRoutineField { ImportExportField = new DOImportExportField { ImportExportFieldID = ++id, ObjectPropertyName = name, CustomFieldID = customFieldID } };
            List<DOImportExportRoutineField> fields = new[] { "AssetCode", "DepartmentID", "AssetType", "AssetLocation", "Department", "GroupName", "AccDepn1", "CurrYearDepn1",
                                                              "DepnRate2", "DepnType1", "Notes", "FinanceCompany" }.Select(x => field(x, 0)).ToList();
            fields.Add(field("Serial", serial.CustomFieldID));
            List<DOImportExportParameter> parameters = new List<DOImportExportParameter>
                {
                    new DOImportExportParameter { ImportExportFieldID = 2, Value = _department.LookupID.ToString() }
                };

            DataTable table = new BRAdmin(_session).ExportFixedAsset(fields, parameters).Tables["FixedAsset"];

            Assert.Equal(new[] { "A1", "A3" }, table.Rows.Cast<DataRow>().Select(x => x["AssetCode"]));
            DataRow a1 = table.Rows[0], a3 = table.Rows[1];
            // Every exported value is a string. Index 1 in a column name is A1's tax method
            // (straight line) and index 2 is its accounting method (30%).
            Assert.Equal(new object[] { "Computers", "Office", "Administration", "Plant", "30", "StraightLine", "SN-1" },
                         new[] { a1["AssetType"], a1["AssetLocation"], a1["Department"], a1["GroupName"], a1["DepnRate2"], a1["DepnType1"], a1["Serial"] });
            // Each note is followed by a newline, including the last one.
            Assert.Equal("Bought new" + Environment.NewLine + "Serviced" + Environment.NewLine, a1["Notes"]);
            // A3's straight-line rate of 100% means all 5000 was written off before this year, so
            // the current year shows 0. A3 has no second method, so DepnRate2 is DBNull. Notes
            // with no rows are an empty string rather than DBNull.
            Assert.Equal(new object[] { "Store", "5000", "0", DBNull.Value, "", DBNull.Value, DBNull.Value },
                         new[] { a3["AssetLocation"], a3["AccDepn1"], a3["CurrYearDepn1"], a3["DepnRate2"], a3["Notes"], a3["FinanceCompany"], a3["Serial"] });

            // A filter on the AssetLocation field is refused, and the message names the field.
            Exception error = Assert.Throws<MellelixException>(() => new BRAdmin(_session).ExportFixedAsset(fields, new List<DOImportExportParameter> { new DOImportExportParameter { ImportExportFieldID = 4, Value = "Office" } }));
            Assert.Contains("'AssetLocation'", error.Message);

            using (ISession s = _data.OpenSession())
            {
                // The bulk update changes A4 directly in the database, pointing it at an asset
                // type that does not exist, so the unfiltered export below has to fail on A4.
                s.CreateQuery("update DOFixedAsset set AssetTypeID = 99 where AssetCode = 'A4'").ExecuteUpdate();
            }
            error = Assert.Throws<MellelixException>(() => new BRAdmin(_session).ExportFixedAsset(fields, new List<DOImportExportParameter>()));
            Assert.Equal("The Fixed Asset Type (99) for Asset 'A4' cannot be found", error.Message);
            // An unknown property name fails with a message naming A1, before A4's missing type is
            // reached.
            error = Assert.Throws<MellelixException>(() => new BRAdmin(_session).ExportFixedAsset(new List<DOImportExportRoutineField> { field("Colour", 0) }, new List<DOImportExportParameter>()));
            Assert.Contains("'A1'", error.Message);
        }
    }
}
