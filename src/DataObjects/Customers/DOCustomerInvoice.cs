using System;

namespace Mellelix.DataObjects.Customers
{
    /// <summary>
    /// A customer invoice; its lines are the lines of its product transaction.
    /// </summary>
    public class DOCustomerInvoice : DOSalePurchDocBase
    {
        public int InvoiceID { get; set; }
        public string InvoiceNumber { get; set; }
        public int AuditNumber { get; set; }
        public int CustomerID { get; set; }
        /// <summary>The customer of CustomerID when loaded (not persisted).</summary>
        public DOCustomer CustomerObject { get; set; }
        public int ProductTransactionID { get; set; }
        public int ChargeToContactDetailID { get; set; }
        public int DeliveryContactDetailID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Reference { get; set; }
        public string Delivery { get; set; }
        public DateTime DeliveryDate { get; set; }
        public DateTime DueDate { get; set; }
        public bool EmailInvoice { get; set; }
        public decimal Freight { get; set; }
        public decimal Rounding { get; set; }
        public decimal Total { get; set; }
        public bool IsHeld { get; set; }
        public bool IsRecurring { get; set; }
        public int RecurringValue { get; set; }
        public CustomerInvoiceRecurringPeriodType RecurringPeriodType { get; set; }
        public int JobID { get; set; }
        public string StatusDisplay { get; set; }
    }

    /// <summary>An opening balance of a customer (read by the transaction history).</summary>
    public class DOCustomerOpen : DOBase
    {
        public int CustomerOpenID { get; set; }
        public DateTime TransactionDate { get; set; }
        public decimal Credit { get; set; }
        public string Description { get; set; }
        public int AuditNumber { get; set; }
    }

    /// <summary>The tax of a customer opening balance (read by the transaction history).</summary>
    public class DOCustomerOpenTax : DOBase
    {
        public int CustomerOpenTaxID { get; set; }
        public decimal TaxAmount { get; set; }
        public int FinTaxGroupID { get; set; }
        public int FinTaxRateID { get; set; }
        public int AuditNumber { get; set; }
    }

    /// <summary>A line of a customer's ledger (read by the transaction history).</summary>
    public class DOCustomerAudit : DOBase
    {
        public int CustomerAuditID { get; set; }
        public DateTime TransactionDate { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string Description { get; set; }
        public int AuditNum { get; set; }
        public bool Matched { get; set; }
    }

    /// <summary>A payment by a customer (read by the transaction history).</summary>
    public class DOCustomerPaid : DOBase
    {
        public int CustomerPaidID { get; set; }
        public DateTime TransactionDate { get; set; }
        public decimal AmountTotal { get; set; }
        public string Description { get; set; }
        public int AuditNumber { get; set; }
    }
}
