/*
 * Maps products, their locations and addresses, stock balances, quantity build-ups, product
 * transactions and lines, component lists, serial numbers and product audit rows. Almost every
 * link is a plain int ID. The exceptions are a location's address, which is saved and deleted with
 * the location, and the component rows' read-only product and component references over columns
 * that their own ID properties write.
 */
using Mellelix.DataObjects.Products;
using NHibernate.Mapping.ByCode;

namespace Mellelix.DataObjects.Mapping
{
    public class DOAddressDetailMap : DOBaseMap<DOAddressDetail>
    {
        public DOAddressDetailMap() : base("AddressDetail", x => x.AddressDetailID)
        {
            Property(x => x.FullName);
            Property(x => x.CompanyName);
            Property(x => x.StreetAndNumberCombined);
            Property(x => x.Address2);
            Property(x => x.Suburb);
            Property(x => x.PhoneBusiness);
            Property(x => x.Fax);
            Property(x => x.EmailBusiness);
        }
    }

    public class DOProductMap : DOBaseMap<DOProduct>
    {
        public DOProductMap() : base("Product", x => x.ProductID)
        {
            Property(x => x.ProductCode);
            Property(x => x.Description);
            Property(x => x.BaseSellValue);
            Property(x => x.AverageLandedCost);
            Property(x => x.LatestLandedCost);
            Property(x => x.IsSystem);
            Property(x => x.IsTradeIn);
            Property(x => x.TrackPurchasedSerialNumbers);
            Property(x => x.TrackSoldSerialNumbers);
            Property(x => x.SalesAccountID);
            Property(x => x.PurchaseAccountID);
        }
    }

    public class DOProductLocationMap : DOBaseMap<DOProductLocation>
    {
        public DOProductLocationMap() : base("ProductLocation", x => x.ProductLocationID)
        {
            Property(x => x.Description);
            Property(x => x.SalesAccountID);
            Property(x => x.PurchasesAccountID);
            // The address cascade below covers deletes as well as saves, so deleting a location
            // also deletes its AddressDetail row.
            Property(x => x.ClosingStockAccountID);
            // The address is saved with its location.
            ManyToOne(x => x.AddressDetail, m => { m.Column("AddressDetailID"); m.Cascade(Cascade.All); });
        }
    }

    public class DOProductBalanceMap : DOBaseMap<DOProductBalance>
    {
        public DOProductBalanceMap() : base("ProductBalance", x => x.ProductBalanceID)
        {
            Property(x => x.ProductID);
            Property(x => x.ProductLocationID);
            Property(x => x.Allocated);
            Property(x => x.SalesAccountID);
            // Balance rows carry their own sales and purchase account IDs as separate columns,
            // alongside the accounts held on the product and the location.
            Property(x => x.PurchaseAccountID);
        }
    }

    public class DOProductQuantityBuildupMap : DOBaseMap<DOProductQuantityBuildup>
    {
        public DOProductQuantityBuildupMap() : base("ProductQuantityBuildup", x => x.ProductQuantityBuildupID)
        {
            // A build-up row belongs to a transaction line only through the plain
            // ProductTransactionLineID.
            Property(x => x.ProductTransactionLineID);
            Property(x => x.Quantity);
            Property(x => x.Units);
        }
    }

    public class DOProductTransactionMap : DOBaseMap<DOProductTransaction>
    {
        public DOProductTransactionMap() : base("ProductTransaction", x => x.ProductTransactionID)
        {
            Property(x => x.TransactionType);
            Property(x => x.TransactionDate);
            Property(x => x.OrderNumber);
            Property(x => x.AuditNumber);
            Property(x => x.LocationFromID);
            // LocationFromID and LocationToID are both plain columns, so a transaction's two
            // locations are simply two numbers here.
            Property(x => x.LocationToID);
            Property(x => x.TransactionTotal);
        }
    }

    public class DOProductTransactionLineMap : DOBaseMap<DOProductTransactionLine>
    {
        public DOProductTransactionLineMap() : base("ProductTransactionLine", x => x.ProductTransactionLineID)
        {
            // A line refers to its transaction only by ProductTransactionID. ProductCode and
            // ProductDescription are kept as the line's own columns beside ProductIDReference, so
            // later edits to the product do not change lines already saved.
            Property(x => x.ProductTransactionID);
            Property(x => x.TransactionLineType);
            Property(x => x.ProductIDReference);
            Property(x => x.ProductCode);
            Property(x => x.ProductDescription);
            Property(x => x.SerialNumber);
            Property(x => x.Notes, m => m.Length(4000));
            Property(x => x.Quantity);
            Property(x => x.Rate);
            Property(x => x.Cost);
            Property(x => x.DiscountPercentage);
            Property(x => x.TransactionLineTotal);
            Property(x => x.TradeInValueIncludingTax);
            Property(x => x.TaxGroupID);
            Property(x => x.TaxRateID);
            Property(x => x.AuditNumber);
        }
    }

    public class DOProductComponentMap : DOBaseMap<DOProductComponent>
    {
        public DOProductComponentMap() : base("ProductComponent", x => x.ProductComponentID)
        {
            Property(x => x.ProductID);
            Property(x => x.ComponentID);
            Property(x => x.Quantity);
            // ProductObject and ComponentObject are read-only views of ProductID and ComponentID.
            // To change a link, set the IDs, because assigning the objects writes nothing.
            ManyToOne(x => x.ProductObject, m => { m.Column("ProductID"); m.Insert(false); m.Update(false); });
            ManyToOne(x => x.ComponentObject, m => { m.Column("ComponentID"); m.Insert(false); m.Update(false); });
        }
    }

    public class DOProductComponentCustomMap : DOBaseMap<DOProductComponentCustom>
    {
        public DOProductComponentCustomMap() : base("ProductComponentCustom", x => x.ProductComponentCustomID)
        {
            // Follows the same pattern as the standard component list, with
            // ProductTransactionLineID tying each custom component row to one transaction line.
            Property(x => x.ProductTransactionLineID);
            Property(x => x.ProductID);
            Property(x => x.ComponentID);
            Property(x => x.Quantity);
            ManyToOne(x => x.ProductObject, m => { m.Column("ProductID"); m.Insert(false); m.Update(false); });
            ManyToOne(x => x.ComponentObject, m => { m.Column("ComponentID"); m.Insert(false); m.Update(false); });
        }
    }

    public class DOProductStockSerialMap : DOBaseMap<DOProductStockSerial>
    {
        public DOProductStockSerialMap() : base("ProductStockSerial", x => x.ProductStockSerialID)
        {
            Property(x => x.ProductID);
            // Serial numbers are rows holding only a ProductID and the SerialNumber text, and the
            // mapping enforces no uniqueness of a serial within a product.
            Property(x => x.SerialNumber);
        }
    }

    public class DOProductAuditMap : DOBaseMap<DOProductAudit>
    {
        public DOProductAuditMap() : base("ProductAudit", x => x.ProductAuditID)
        {
            Property(x => x.ProductID);
            Property(x => x.TransactionType);
            Property(x => x.TransactionDate);
            Property(x => x.Quantity);
            // Audit rows record product movements as plain values for product, type, date,
            // quantity and AuditNumber, with no mapped link to the transaction behind them.
            Property(x => x.AuditNumber);
        }
    }
}
