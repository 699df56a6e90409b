/*
 * Maps currencies and exchange rates, general ledger accounts with their consolidation, balances
 * and budgets, journal lines, and tax groups, rates and details. Links are mostly plain int ID
 * columns. The only mapped references are the currency's realised gain/loss account and a rate's
 * currency, and both are loaded eagerly with their owner.
 */
using NHibernate;
using NHibernate.Mapping.ByCode;
using Mellelix.DataObjects.Financials;

namespace Mellelix.DataObjects.Mapping
{
    public class DOCurrencyMap : DOBaseMap<DOCurrency>
    {
        public DOCurrencyMap() : base("Currency", x => x.CurrencyID)
        {
            Property(x => x.ShortCode);
            Property(x => x.DisplayName);
            Property(x => x.IsMajor);
            Property(x => x.IsObsolete);
            // This property is what writes the column; the reference mapped after it only reads
            // it.
            Property(x => x.RealisedGainLossAccountID);
            // 0 stands for no account, so the column has no foreign key and a missing row reads as null.
            ManyToOne(x => x.RealisedGainLossAccount, m => { m.Column("RealisedGainLossAccountID"); m.Insert(false); m.Update(false); m.Lazy(LazyRelation.NoLazy); m.NotFound(NotFoundMode.Ignore); m.ForeignKey("none"); });
        }
    }

    public class DOCurrencyRateMap : DOBaseMap<DOCurrencyRate>
    {
        public DOCurrencyRateMap() : base("CurrencyRate", x => x.CurrencyRateID)
        {
            // A rate must have a currency: the column is not nullable and is written only through
            // this reference, since there is no separate CurrencyID property to set.
            ManyToOne(x => x.Currency, m => { m.Column("CurrencyID"); m.NotNullable(true); m.Lazy(LazyRelation.NoLazy); });
            // Date is stored in the RateDate column as a date only, so the time of day is dropped.
            // For example, a rate saved at 14:30 reads back as midnight of that day.
            Property(x => x.Date, m => { m.Column("RateDate"); m.Type(NHibernateUtil.Date); });
            Property(x => x.UnitPerBase);
            Property(x => x.IsManual);
            Property(x => x.IsConfirmed);
        }
    }

    public class DOFinAccountGLMap : DOBaseMap<DOFinAccountGL>
    {
        public DOFinAccountGLMap() : base("FinAccountGL", x => x.AccountID)
        {
            Property(x => x.AccountCode);
            // The property and column names differ: HQL and criteria queries use Name, while raw
            // SQL uses DisplayName.
            Property(x => x.Name, m => m.Column("DisplayName"));
            Property(x => x.AccountTypeID);
            Property(x => x.FinObjectTypeID);
            Property(x => x.CurrencyID);
        }
    }

    public class DOFinAccountConsolidationMap : DOBaseMap<DOFinAccountConsolidation>
    {
        public DOFinAccountConsolidationMap() : base("FinAccountConsolidation", x => x.ConsolidationID)
        {
            Property(x => x.AccountID);
            Property(x => x.GLAccountID);
        }
    }

    public class DOFinAccountBalanceMap : DOBaseMap<DOFinAccountBalance>
    {
        public DOFinAccountBalanceMap() : base("FinAccountBalance", x => x.AccountBalanceID)
        {
            Property(x => x.AccountID);
            Property(x => x.BranchID);
            // The mapping sets no uniqueness on AccountID, BranchID, Year and Month, so it does
            // not block duplicate balance rows for one period.
            Property(x => x.Year);
            Property(x => x.Month);
            Property(x => x.Amount);
        }
    }

    public class DOFinAccountBudgetMap : DOBaseMap<DOFinAccountBudget>
    {
        public DOFinAccountBudgetMap() : base("FinAccountBudget", x => x.AccountBudgetID)
        {
            Property(x => x.AccountID);
            Property(x => x.BudgetID);
            Property(x => x.BranchID);
            Property(x => x.FinancialYear);
            // Each row holds twelve monthly amounts, one column per month, so a whole year's
            // budget reads and saves as a single record.
            Property(x => x.Month1);
            Property(x => x.Month2);
            Property(x => x.Month3);
            Property(x => x.Month4);
            Property(x => x.Month5);
            Property(x => x.Month6);
            Property(x => x.Month7);
            Property(x => x.Month8);
            Property(x => x.Month9);
            Property(x => x.Month10);
            Property(x => x.Month11);
            Property(x => x.Month12);
        }
    }

    public class DOFinJournalMap : DOBaseMap<DOFinJournal>
    {
        public DOFinJournalMap() : base("FinJournal", x => x.JournalID)
        {
            Property(x => x.BatchID);
            Property(x => x.TransactionDate);
            Property(x => x.DateEntered);
            Property(x => x.AccountID);
            Property(x => x.BranchID);
            // Each journal line has both a Debit and a Credit column. Nothing in the mapping keeps
            // one of them zero or keeps a batch balanced.
            Property(x => x.Debit);
            Property(x => x.Credit);
            Property(x => x.Notes);
            Property(x => x.FinAuditNum);
            Property(x => x.Source);
            Property(x => x.Reference);
            Property(x => x.IsReconciled);
            Property(x => x.Lock);
        }
    }

    public class DOFinTaxGroupMap : DOBaseMap<DOFinTaxGroup>
    {
        public DOFinTaxGroupMap() : base("FinTaxGroup", x => x.TaxGroupID)
        {
            Property(x => x.TaxGroup);
        }
    }

    public class DOFinTaxRateMap : DOBaseMap<DOFinTaxRate>
    {
        public DOFinTaxRateMap() : base("FinTaxRate", x => x.FinTaxRateID)
        {
            // A rate belongs to its group only through the plain TaxGroupID and carries an
            // EffectiveDate. Choosing which rate applies on a given date is not part of the
            // mapping.
            Property(x => x.TaxGroupID);
            Property(x => x.Name);
            Property(x => x.Rate);
            Property(x => x.EffectiveDate);
        }
    }

    public class DOFinTaxDetailMap : DOBaseMap<DOFinTaxDetail>
    {
        public DOFinTaxDetailMap() : base("FinTaxDetail", x => x.FinTaxDetailID)
        {
            Property(x => x.TransDate);
            Property(x => x.TotalAmount);
            Property(x => x.TaxAmount);
            Property(x => x.TransDescription);
            Property(x => x.TaxRateID);
            Property(x => x.AuditNum);
        }
    }
}
