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
}
