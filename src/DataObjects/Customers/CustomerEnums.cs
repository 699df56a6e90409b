namespace Mellelix.DataObjects.Customers
{
    public enum CustomerAccountType
    {
        Cash = 0,
        Account = 1
    }

    public enum CustomerFinanceCharges
    {
        NoFinanceCharge = 0,
        FinanceCharge = 1
    }

    /// <summary>Which customer value fills a direct debit field on the customer's side.</summary>
    public enum CustomerDirectDebitTheirs
    {
        None = 0,
        CustomerCode = 1,
        InvoiceNumber = 2,
        Text = 3
    }

    /// <summary>Which value fills a direct debit field on our side.</summary>
    public enum CustomerDirectDebitOurs
    {
        None = 0,
        CustomerCode = 1,
        InvoiceNumber = 2,
        Text = 3
    }

    /// <summary>How the payment terms' number of days counts.</summary>
    public enum CustomerPaymentTermType
    {
        DaysAfterInvoice = 0,
        DaysAfterEndOfMonth = 1
    }

    public enum CustomerInvoiceRecurringPeriodType
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Yearly = 3
    }
}
