using System;

namespace Mellelix.DataObjects.Financials
{
    /// <summary>
    /// The rate of a currency on a day: units of the currency per unit of the base currency.
    /// IsConfirmed is false for a rate borrowed from an earlier day.
    /// </summary>
    public class DOCurrencyRate : DOBase
    {
        public int CurrencyRateID { get; set; }
        public DOCurrency Currency { get; set; }
        public DateTime Date { get; set; }
        public double UnitPerBase { get; set; }
        public bool IsManual { get; set; }
        public bool IsConfirmed { get; set; }
    }
}
