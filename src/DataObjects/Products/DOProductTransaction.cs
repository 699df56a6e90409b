using System;
using System.Collections.Generic;

namespace Mellelix.DataObjects.Products
{
    /// <summary>A product transaction (e.g. the stock side of a customer invoice) and its lines.</summary>
    public class DOProductTransaction : DOBase
    {
        public int ProductTransactionID { get; set; }
        public ProductTransactionType TransactionType { get; set; }
        public DateTime TransactionDate { get; set; }
        public string OrderNumber { get; set; }
        public int AuditNumber { get; set; }
        public int LocationFromID { get; set; }
        public int LocationToID { get; set; }
        public double TransactionTotal { get; set; }

        /// <summary>Not persisted: filled by the caller.</summary>
        public DOProductLocation LocationFromObject { get; set; }
        public DOAddressDetail LocationFromAddressObject { get; set; }
        public List<DOProductTransactionLine> TransactionLines { get; set; }
    }

    /// <summary>A stock movement of a product (read by the transaction history).</summary>
    public class DOProductAudit : DOBase
    {
        public int ProductAuditID { get; set; }
        public int ProductID { get; set; }
        public ProductTransactionType TransactionType { get; set; }
        public DateTime TransactionDate { get; set; }
        public double Quantity { get; set; }
        public int AuditNumber { get; set; }
    }
}
