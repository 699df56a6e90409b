/*
 * Reads currencies and their daily rates through DABase: the list queries hand a predicate to
 * GetList and then sort the returned list by ShortCode in memory. The latest-rate lookup instead
 * opens its own NHibernate session for an ordered query. Rates are matched on the calendar day
 * only, so callers may pass any time of day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.DataObjects.Financials;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// Data access for currencies and their rates; the GL tables are read through DABase.GetList.
    /// </summary>
    public class DAFinancial : DABase
    {
        public DAFinancial(string connectionString)
            : base(connectionString)
        {
        }

        public List<DOCurrency> GetAllCurrencies(bool includeObsolete)
        {
            // With includeObsolete true the bracket is always true, so only deleted currencies are
            // left out.
            return GetList(new List<Expression<Func<DOCurrency, bool>>> { x => !x.IsDeleted && (includeObsolete || !x.IsObsolete) })
                   .OrderBy(x => x.ShortCode).ToList();
        }

        /// <summary>
        /// The active (or, with getActive false, the available) currencies other than the base one.
        /// </summary>
        public List<DOCurrency> GetCurrencies(bool getActive, int baseCurrencyID)
        {
            // With getActive false this returns the undeleted, non-obsolete currencies whose
            // IsActive is false; the base currency is left out either way.
            return GetList(new List<Expression<Func<DOCurrency, bool>>> { x => !x.IsDeleted && !x.IsObsolete && x.IsActive == getActive && x.CurrencyID != baseCurrencyID })
                   .OrderBy(x => x.ShortCode).ToList();
        }

        public List<DOCurrency> GetMajorCurrencies()
        {
            return GetList(new List<Expression<Func<DOCurrency, bool>>> { x => !x.IsDeleted && !x.IsObsolete && x.IsMajor })
                   .OrderBy(x => x.ShortCode).ToList();
        }

        public DOCurrency GetCurrencyByID(int currencyID)
        {
            return GetByID<DOCurrency>(currencyID);
        }

        public List<DOCurrencyRate> GetCurrencyRates(DateTime date)
        {
            // Drops the time of day, so a call at 14:30 matches rates stored at midnight of that
            // day.
            DateTime day = date.Date;
            return GetList(new List<Expression<Func<DOCurrencyRate, bool>>> { x => x.Date == day });
        }

        public DOCurrencyRate GetCurrencyRateByDate(DOCurrency currency, DateTime date)
        {
            DateTime day = date.Date;
            int currencyID = currency.CurrencyID;
            return GetSingleOrDefault(new List<Expression<Func<DOCurrencyRate, bool>>> { x => x.Currency.CurrencyID == currencyID && x.Date == day });
        }

        /// <summary>The currency's rate of the latest day on record, or null.</summary>
        public DOCurrencyRate GetCurrencyRateLatestAvailable(DOCurrency currency)
        {
            int currencyID = currency.CurrencyID;
            using (ISession session = OpenSession())
            {
                // Newest day first; two rates on the same day are decided by the higher
                // CurrencyRateID. FirstOrDefault runs the query before the session is disposed.
                return session.Query<DOCurrencyRate>().Where(x => x.Currency.CurrencyID == currencyID)
                              .OrderByDescending(x => x.Date).ThenByDescending(x => x.CurrencyRateID).FirstOrDefault();
            }
        }
    }
}
