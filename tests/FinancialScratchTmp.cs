using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mellelix.DataAccess;
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    public class FinancialScratchTmp
    {
        [Fact]
        public void Journals()
        {
            DOUserServerSession s = TestDatabase.CreateSession("fin_scratch");
            BRFinancial f = new BRFinancial(s);
            DABase da = new DABase(s.ConnectionString);
            DOFinAccountGL bank = new DOFinAccountGL { AccountCode = "1000", Name = "Bank", AccountTypeID = FinancialAccountType.Asset, FinObjectTypeID = FinancialObjectType.Account };
            DOFinAccountGL sales = new DOFinAccountGL { AccountCode = "4000", Name = "Sales", AccountTypeID = FinancialAccountType.Revenue, FinObjectTypeID = FinancialObjectType.Account };
            using (ISession db = da.OpenSession()) using (ITransaction tx = db.BeginTransaction()) { db.Save(bank); db.Save(sales); tx.Commit(); }
            double dr, cr;
            f.GetDebitCreditFromAmount(-50, FinancialAccountType.Revenue, out dr, out cr);
            Assert.Equal(50, dr); Assert.Equal(0, cr);
            var js = new List<DOFinJournal> {
                f.CreateFinJournal(1, new DateTime(2026,5,3), new DateTime(2026,5,3), bank.AccountID, 100, 0, "x", 0, FinJournalSource.GeneralLedger, "r", false, 1),
                f.CreateFinJournal(1, new DateTime(2026,5,3), new DateTime(2026,5,3), sales.AccountID, 0, 100, "x", 0, FinJournalSource.GeneralLedger, "r", false, 1),
                f.CreateFinJournal(1, new DateTime(2026,5,9), new DateTime(2026,5,9), sales.AccountID, 0, 20, "x", 0, FinJournalSource.GeneralLedger, "r", false, 1) };
            using (ISession db = da.OpenSession()) using (ITransaction tx = db.BeginTransaction()) { f.SaveFinJournalsInternal(js, db, true); tx.Commit(); }
            DataTable tb = f.FinTrialBalanceReport(new DateTime(2000,1,1), new DateTime(2026,5,31), false, 1, false);
            Assert.Equal(100.0, Convert.ToDouble(tb.Rows.Cast<DataRow>().Single(r => r["AccountCode"].ToString() == "1000")["ClosingBalance"].ToString()));
            Assert.Equal(120.0, (double)tb.Rows.Cast<DataRow>().Single(r => r["AccountCode"].ToString() == "4000")["ClosingBalance"]);
            Assert.Empty(f.FinTrialBalanceReport(new DateTime(2000,1,1), new DateTime(2026,5,31), false, 2, false).Rows);
            var bal = da.GetList(new List<System.Linq.Expressions.Expression<Func<DOFinAccountBalance,bool>>>()).OrderBy(x => x.AccountID).ToList();
            Assert.Equal(2, bal.Count); Assert.Equal(120, bal[1].Amount); Assert.Equal(new DateTime(2026,4,1), bal[1].Year); Assert.Equal(5, bal[1].Month);
            using (ISession db = da.OpenSession()) using (ITransaction tx = db.BeginTransaction()) {
                db.Save(new DOFinTaxGroup { TaxGroup = "GST" }); tx.Commit(); }
            var g = Assert.Single(f.GetTaxGroups(false));
            using (ISession db = da.OpenSession()) using (ITransaction tx = db.BeginTransaction()) {
                db.Save(new DOFinTaxRate { TaxGroupID = g.TaxGroupID, Name = "GST 12.5", Rate = 12.5, EffectiveDate = new DateTime(2000,1,1) });
                db.Save(new DOFinTaxRate { TaxGroupID = g.TaxGroupID, Name = "GST 15", Rate = 15, EffectiveDate = new DateTime(2010,10,1) }); tx.Commit(); }
            Assert.Equal(12.5, f.GetTaxRateByTaxGroupID(g.TaxGroupID, new DateTime(2009,1,1)).Rate);
            Assert.Equal(15, f.GetTaxRateByTaxGroupID(g.TaxGroupID, new DateTime(2026,1,1)).Rate);
            Assert.Null(f.GetTaxRateByTaxGroupID(g.TaxGroupID, new DateTime(1999,1,1)));
            // HQL of close year
            using (ISession db = da.OpenSession()) using (ITransaction tx = db.BeginTransaction()) {
                db.CreateQuery(string.Format("delete from DOFinJournal j WHERE j.TransactionDate < '{0}' AND j.JournalID > 0", "2026-05-05")).ExecuteUpdate();
                db.CreateQuery(string.Format("delete from DOFinAccountBalance b WHERE b.Year < '{0}' AND b.AccountBalanceID > 0", "2027-05-05")).ExecuteUpdate();
                tx.Commit(); }
            Assert.Equal(1, da.GetList(new List<System.Linq.Expressions.Expression<Func<DOFinJournal,bool>>>()).Count);
            Assert.Empty(da.GetList(new List<System.Linq.Expressions.Expression<Func<DOFinAccountBalance,bool>>>()));
            Mellelix.CommonUtilities.GlobalFunctions.DeepClone(f.GetGLChartAccountsResult(0, true, false, true));
        }
    }
}
