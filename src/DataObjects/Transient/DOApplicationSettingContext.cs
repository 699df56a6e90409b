using System;
using Mellelix.DataObjects.Customers;

namespace Mellelix.DataObjects.Transient
{
    /// <summary>
    /// The application settings as typed properties: a property stands for the setting of its
    /// name with "." for "_" (System_FinancialYear is "System.FinancialYear").
    /// </summary>
    public class DOApplicationSettingContext
    {
        public DateTime System_FinancialYear { get; set; }
        public string System_ResourceType { get; set; }
        public bool Customers_AutoNumberCustomerAccountID { get; set; }
        public int Customers_DefaultPaymentTermNumDays { get; set; }
        public CustomerPaymentTermType Customers_DefaultPaymentTermType { get; set; }
        public int Financials_CtlLnkTradeInPurchases { get; set; }
        public int Financials_CtlLnkTradeInSales { get; set; }
        public int Financials_YearsToKeepData { get; set; }
        public int Financials_DefaultTaxGroup { get; set; }
        public double Products_DefaultInvoiceQuantity { get; set; }
    }
}
