/*
 * Serves currencies and exchange rates through FinancialCache, with lists keyed by the current
 * database name and a string key. On a cache miss it loads from DAFinancial and stores the result.
 * Saves run inside an NHibernate session and transaction through CurrentBRSecurity.SaveOrUpdate,
 * and are followed by audit log entries. GetCurrenciesWithRates joins the active currencies to the
 * stored rates for a date. Where a rate is missing it fills the gap from an online lookup for
 * today, or from the latest stored rate, and saves each rate it fills. The chart helper forwards
 * to a four-argument overload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;


using Mellelix.BRGeneral;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Transient;
using Mellelix.DataObjects.Financials;
using Mellelix.BFProxy;

namespace Mellelix.BRGeneral
{
  /// <summary>
  /// Business logic class for access to the financial tables in the database.
  /// </summary>
  public partial class BRFinancial : BRBase
  {
    
    /// <summary>
    /// Created lazily by CurrentDAFinancial and reused for the life of this object.
    /// </summary>
    private DAFinancial _currentDAFinancial;

    public BRFinancial()
    {
    }

    public BRFinancial(DOUserServerSession userServerSession) : base(userServerSession)
    {
    }

    private DAFinancial CurrentDAFinancial
    {
      get
      {
        // Built on first access from SessionConnectionString, so the session connection must
        // already be set up when a financial method is first called.
        if (_currentDAFinancial == null)
        {
          _currentDAFinancial = new DAFinancial(this.SessionConnectionString);
        }
        return _currentDAFinancial;
      }
    }                                 

    #region DAFinancial
    public List<DOCurrency> GetAllCurrencies(bool includeObselete)
    {
      // Only the list without obsolete currencies is cached, under "Currencies". Asking for
      // obsolete currencies always goes to the data layer.
      if (!includeObselete)
      {
        List<DOBase> dataObjects = FinancialCache.GetDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies");
        if (dataObjects == null)
        {
          List<DOCurrency> currencies = CurrentDAFinancial.GetAllCurrencies(includeObselete);
          // The list returned by SetDataObjectList is the one cast and returned, so a first call
          // and a cached call return the same kind of list.
          dataObjects = FinancialCache.SetDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies", currencies.Cast<DOBase>().ToList());
        }
        return dataObjects.Cast<DOCurrency>().ToList();
      }
      return CurrentDAFinancial.GetAllCurrencies(includeObselete); 
    }

    public List<DOCurrency> GetCurrencies(bool getActive)
    {
      // Active and available lists are cached under separate keys. SaveCurrency invalidates both.
      string key = string.Empty;
      if (getActive)
      {
        key = "Currencies.Active";
      }
      else
      {
        key = "Currencies.Available";
      }
      List<DOBase> dataObjects = FinancialCache.GetDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), key);
      if (dataObjects == null)
      {
        // The base currency ID is read from the "System.BaseCurrency" application setting and
        // passed to the data layer along with the active flag.
        List<DOCurrency> currencies = CurrentDAFinancial.GetCurrencies(getActive, Convert.ToInt32(CurrentBRSecurity.GetApplicationSetting("System.BaseCurrency").Value));
        foreach(DOCurrency currency in currencies)
        {
          // A RealisedGainLossAccountID of 0 means no account, so the reference is cleared before
          // the list is cached.
          if (currency.RealisedGainLossAccountID == 0)
          {
            currency.RealisedGainLossAccount = null;
          }
        }
        dataObjects = FinancialCache.SetDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), key, currencies.Cast<DOBase>().ToList());
      }
      return dataObjects.Cast<DOCurrency>().ToList();
    }

    public List<DOCurrency> GetCurrenciesWithRates(DateTime date, DateTime todaysDate)
    {
      List<DOCurrency> currencies = GetCurrencies(true);
      List<DOCurrencyRate> rates = CurrentDAFinancial.GetCurrencyRates(date);

      // We need the base currency short code to look up yahoo rates
      DOCurrency baseCurrency = this.GetBaseCurrency();

      foreach (DOCurrency curr in currencies)
      {
        // Rates are matched to currencies by CurrencyID. A currency with no stored rate for the
        // date gets one filled in below.
        DOCurrencyRate rate = rates.FirstOrDefault(x => x.Currency.CurrencyID == curr.CurrencyID);
        
        if (rate == null)
        {
          // Only today's date triggers the online lookup. For earlier dates the latest stored rate
          // is used.
          if (date.Date == todaysDate.Date)
          {
            // Buggered if this app is millions of miles from a machine that has yahoo internet access
            rate = CreateCurrencyRate(curr, date, CommonUtilities.GlobalFunctions.GetLatestYahooExchangeRate(baseCurrency.ShortCode, curr.ShortCode));

            // A zero rate here means the online lookup produced no rate, so the latest stored rate
            // is used instead.
            if (rate.UnitPerBase == 0)
            {
              rate = GetCurrencyRateLatestAvailable(curr, date);
            }

          }
          else
          {
            rate = GetCurrencyRateLatestAvailable(curr, date);
          }

          // Null means neither a lookup nor any stored rate produced a value. Nothing is saved,
          // and the currency's CurrencyRate is set to null.
          if (rate != null)
          {
            SaveCurrencyRate(rate);
          }
        }

        curr.CurrencyRate = rate;
      }
      return currencies;
    }

    /// <summary>
    /// Builds a fresh rate dated to the requested date. If a stored rate exists for that exact
    /// date, its ID, Version and value are copied, so saving targets that record. Otherwise the
    /// latest stored rate supplies the value and the new rate is marked unconfirmed. For example,
    /// if there is no rate on the date and the latest rate is 1.25, the result is an unconfirmed
    /// rate of 1.25 with no ID, which SaveCurrencyRate logs with a warning.
    /// </summary>
    private DOCurrencyRate GetCurrencyRateLatestAvailable(DOCurrency currency, DateTime date)
    {
      // Get a rate for an existing day (if any)
      DOCurrencyRate rate = CurrentDAFinancial.GetCurrencyRateByDate(currency, date);

      // Create a rate object with the date (new rate)
      DOCurrencyRate newRate = CreateCurrencyRate(currency, date, 0.0);
      
      if (rate == null)
      {
        // Get the latest available rate
        rate = CurrentDAFinancial.GetCurrencyRateLatestAvailable(currency);
        newRate.IsConfirmed = false;
      }
      else
      {
        newRate.CurrencyRateID = rate.CurrencyRateID;
        newRate.Version = rate.Version;
      }

      // Did we find a rate?
      if (rate != null)
      {
        newRate.UnitPerBase = rate.UnitPerBase;
      }
      else
      {
        // Returns null when the currency has no stored rate at all.
        newRate = null;
      }

      return newRate;
    }

    /// <summary>
    /// Get the latest currency rate avilable. If none found then create one with 0 for exchange rate..need to update
    /// </summary>
    /// <param name="currencyID"></param>
    /// <param name="date"></param>
    /// <returns></returns>
    public DOCurrencyRate GetCurrencyRateLatestAvailable(int currencyID, DateTime date)
    {
      // Loads the currency by ID before applying the same date and latest-rate logic.
      return GetCurrencyRateLatestAvailable(GetCurrencyByID(currencyID), date);
    }

    public List<DOCurrency> GetMajorCurrencies()
    {
      List<DOBase> dataObjects = FinancialCache.GetDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies.Major");
      if (dataObjects == null)
      {
        List<DOCurrency> currencies = CurrentDAFinancial.GetMajorCurrencies();
        dataObjects = FinancialCache.SetDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies.Major", currencies.Cast<DOBase>().ToList());
      }
      return dataObjects.Cast<DOCurrency>().ToList();
    }

    public DOCurrency GetCurrencyByID(int currencyID)
    {
      // Not cached, unlike the list methods. The same rule applies: a zero gain/loss account ID
      // clears the account reference.
      DOCurrency currency = CurrentDAFinancial.GetCurrencyByID(currencyID);
      if (currency.RealisedGainLossAccountID == 0)
      {
        currency.RealisedGainLossAccount = null;
      }
      return currency;
    }

    public DOCurrency GetBaseCurrency()
    {
      // The base currency has its own cache key, filled from the "System.BaseCurrency" setting on
      // a miss.
      DOCurrency currency = FinancialCache.GetDataObject(CurrentBRAdmin.GetCurrentDatabaseName(), "Currency.Base") as DOCurrency;
      if (currency == null)
      {
        currency = CurrentDAFinancial.GetCurrencyByID(Convert.ToInt32(CurrentBRSecurity.GetApplicationSetting("System.BaseCurrency").Value));
        FinancialCache.SetDataObject(CurrentBRAdmin.GetCurrentDatabaseName(), "Currency.Base", currency);
      }
      return currency;
    }

    public void SaveCurrency(DOCurrency currency)
    {
      using (ISession session = CurrentDAFinancial.OpenSession())
      {
        using (ITransaction tx = session.BeginTransaction())
        {
          this.CurrentBRSecurity.SaveOrUpdate(session, currency);
          // The cache is cleared only after the commit succeeds, so the next list read reloads the
          // saved currency. The three keys cleared are the ones read by GetAllCurrencies and
          // GetCurrencies.
          tx.Commit();

          FinancialCache.InvalidateDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies.Active");
          FinancialCache.InvalidateDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies.Available");
          FinancialCache.InvalidateDataObjectList(CurrentBRAdmin.GetCurrentDatabaseName(), "Currencies");
        }
      }
 
      // Logged after the session is disposed. If the commit throws, no audit entry is written.
      this.CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Information, EventCategory.Financials, "Currency Added", string.Format("The {0} {1} has been added to the active currencies.", currency.ShortCode, currency.DisplayName));
    }

    public void SaveCurrencyRate(DOCurrencyRate rate)
    {

      using (ISession session = CurrentDAFinancial.OpenSession())
      {
        using (ITransaction tx = session.BeginTransaction())
        {
          this.CurrentBRSecurity.SaveOrUpdate(session, rate);
          tx.Commit();
        }
      }

      this.CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Information, EventCategory.Financials, "Currency Rate Updated", string.Format("The {0} {1} rate for '{2}' has been updated to '{3}'.", rate.Currency.ShortCode, rate.Currency.DisplayName, rate.Date.ToShortDateString(), rate.UnitPerBase));

      // An unconfirmed rate is one taken from an earlier date, so a warning is logged in addition
      // to the information entry.
      if (!rate.IsConfirmed)
      {
        this.CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Warning, EventCategory.Financials, "Currency Rate Unconfirmed", string.Format("{0} {1} rate for '{2}' was not found. The last available rate has been used ({3}).", rate.Currency.ShortCode, rate.Currency.DisplayName, rate.Date.ToShortDateString(), rate.UnitPerBase));   
      }
    }

    /// <summary>
    /// Defaults to a non-manual, confirmed rate. The fallback path above sets IsConfirmed to false
    /// when no same-day rate exists.
    /// </summary>
    public DOCurrencyRate CreateCurrencyRate(DOCurrency currency, DateTime rateDate, double exRate)
    {
      return new DOCurrencyRate()
      {
        Currency = currency,
        Date = rateDate,
        UnitPerBase = exRate,
        IsManual = false,
        IsConfirmed = true
      };
    }

    #endregion

    #region Chart of Account Helpers

    /// <summary>
    /// This function will GetGLChartAccountsResult a List of DOFinAccounts for the GLView in Financial Charts Setup
    /// It will ensure the Array Items that have not been populated are filled with empty objects to prevent null
    /// reference exceptions
    /// </summary>
    /// <param name="viewDefID"></param>
    /// <param name="includeActive"></param>
    /// <param name="includeInactive"></param>
    /// <returns></returns>
    public List<DOFinAccountGLResult> GetGLChartAccountsResult(int viewDefID, bool includeActive, bool includeInactive)
    {
      // Calls the overload with false as the fourth argument, keeping the same active and inactive
      // filters.
      return GetGLChartAccountsResult(viewDefID, includeActive, includeInactive, false);
    }
    
    #endregion
  }
}
