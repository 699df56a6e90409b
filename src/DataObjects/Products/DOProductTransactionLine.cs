/*
 * Holds one line of a product transaction, tied to it by ProductTransactionID, with its product,
 * quantity, pricing, tax and serial values; the lists and objects at the end are attached by
 * callers beside the stored values.
 */
using System.Collections.Generic;
using Mellelix.DataObjects.Financials;

namespace Mellelix.DataObjects.Products
{
    /// <summary>A line of a product transaction: a product, a note, a subtotal or a trade-in.</summary>
    public class DOProductTransactionLine : DOBase
    {
        public int ProductTransactionLineID { get; set; }
        public int ProductTransactionID { get; set; }
        public ProductTransactionLineType TransactionLineType { get; set; }
        public int ProductIDReference { get; set; }
        public string ProductCode { get; set; }
        public string ProductDescription { get; set; }
        public string SerialNumber { get; set; }
        public string Notes { get; set; }
        public double Quantity { get; set; }
        public double Rate { get; set; }
        public double Cost { get; set; }
        public double DiscountPercentage { get; set; }
        public double TransactionLineTotal { get; set; }
        public decimal TradeInValueIncludingTax { get; set; }
        public int TaxGroupID { get; set; }
        public int TaxRateID { get; set; }
        public int AuditNumber { get; set; }

        /// <summary>Not persisted: filled by the caller.</summary>
        public DOProduct ProductObject { get; set; }
        public DOFinTaxRate TaxRateObject { get; set; }
        /// <summary>
        /// Each DOProductComponentCustom points back through ProductTransactionLineID and takes the
        /// place of the product's default components for this line.
        /// </summary>
        public List<DOProductComponentCustom> CustomBuildups { get; set; }
        /// <summary>
        /// Each entry pairs a ProductID with one SerialNumber.
        /// </summary>
        public List<DOProductStockSerial> StockSerials { get; set; }
    }
}
