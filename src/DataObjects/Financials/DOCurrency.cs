namespace Mellelix.DataObjects.Financials
{
    /// <summary>
    /// A currency. Active currencies are the ones in use; the others are available to be added.
    /// CurrencyRate is the rate BRFinancial found for a day (not persisted).
    /// </summary>
    public class DOCurrency : DOBase
    {
        public int CurrencyID { get; set; }
        public string ShortCode { get; set; }
        public string DisplayName { get; set; }
        public bool IsMajor { get; set; }
        public bool IsObsolete { get; set; }
        /// <summary>The GL account of realised exchange gains and losses; 0 for none.</summary>
        public int RealisedGainLossAccountID { get; set; }
        public DOFinAccountGL RealisedGainLossAccount { get; set; }
        public DOCurrencyRate CurrencyRate { get; set; }
    }
}
