/*
 * Tests for BRProducts share one products database through an xUnit class fixture.
 * ProductsDatabase builds that database once for all ProductTests, with location L1 holding its
 * own sales (110) and purchases (210) accounts and location L2 holding 0 for both. Because the
 * rows persist across tests, each test uses its own product codes and line IDs. Product creates
 * products through BRProducts. Balance writes balance rows straight through a DAProducts session,
 * so tests can set allocation, account and active/deleted flags freely.
 */
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataAccess;
using Mellelix.DataObjects.Products;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    /// <summary>One products database: two locations (L1 with its own accounts, L2 without).</summary>
    public class ProductsDatabase
    {
        public ProductsDatabase()
        {
            Session = TestDatabase.CreateSession("products");
            BRProducts products = new BRProducts(Session);
            L1 = Location(products, "Main store", 110, 210);
            L2 = Location(products, "Yard", 0, 0);
        }

        public DOUserServerSession Session { get; private set; }
        public int L1 { get; private set; }
        public int L2 { get; private set; }

        /// <summary>
        /// A sales or purchases account of 0 gives the location no account of its own, so account
        /// resolution at L2 falls through to the product.
        /// </summary>
        private static int Location(BRProducts products, string description, int sales, int purchases)
        {
            DOProductLocation location = products.CreateProductLocation();
            location.Description = description;
            location.SalesAccountID = sales;
            location.PurchasesAccountID = purchases;
            location.AddressDetail.CompanyName = description + " Ltd";
            products.SaveProductLocation(location);
            return location.ProductLocationID;
        }
    }

    public class ProductTests : IClassFixture<ProductsDatabase>
    {
        private readonly ProductsDatabase _db;
        private readonly BRProducts _products;

        public ProductTests(ProductsDatabase db)
        {
            _db = db;
            _products = new BRProducts(db.Session);
        }

        private DOProduct Product(string code, int sales = 0, int purchases = 0, bool tradeIn = false)
        {
            DOProduct product = _products.CreateProduct();
            product.ProductCode = code;
            product.SalesAccountID = sales;
            product.PurchaseAccountID = purchases;
            product.IsTradeIn = tradeIn;
            return _products.SaveProduct(product);
        }

        /// <summary>
        /// The row is flushed before the session closes so that BRProducts, which reads through its
        /// own sessions, sees it.
        /// </summary>
        private void Balance(DOProduct product, int locationID, double allocated, int sales = 0, int purchases = 0, bool active = true, bool deleted = false)
        {
            using (ISession session = new DAProducts(_db.Session.ConnectionString).OpenSession())
            {
                session.Save(new DOProductBalance
                {
                    ProductID = product.ProductID, ProductLocationID = locationID, Allocated = allocated,
                    SalesAccountID = sales, PurchaseAccountID = purchases, IsActive = active, IsDeleted = deleted
                });
                session.Flush();
            }
        }

        [Fact]
        public void IsProductAllocatedCountsOnlyActiveUndeletedNonZeroBalances()
        {
            // Positive has a 0 balance at L1 and 3 at L2, so it counts as allocated. Negative
            // counts because -2 is non-zero. Inactive's two balances of 5 are inactive or deleted.
            // None has only a zero balance.
            DOProduct positive = Product("ALLOC-POS"), negative = Product("ALLOC-NEG"), inactive = Product("ALLOC-OFF"), none = Product("ALLOC-NONE");
            Balance(positive, _db.L1, 0);
            Balance(positive, _db.L2, 3);
            Balance(negative, _db.L1, -2);
            Balance(inactive, _db.L1, 5, active: false);
            Balance(inactive, _db.L2, 5, deleted: true);
            Balance(none, _db.L1, 0);

            Assert.True(_products.IsProductAllocated(positive.ProductID));
            Assert.True(_products.IsProductAllocated(negative.ProductID));
            Assert.False(_products.IsProductAllocated(inactive.ProductID));
            Assert.False(_products.IsProductAllocated(none.ProductID));
        }

        [Fact]
        public void AccountsResolveFromBalanceThenLocationThenProductAndTradeInFromSettings()
        {
            DOProduct product = Product("ACC-1", 100, 200);
            DOProduct tradeIn = Product("ACC-TRADE", 100, 200, tradeIn: true);
            Balance(product, _db.L1, 0, sales: 120);
            // The trade-in accounts are set only on this in-memory context, which is passed
            // straight to the account lookups.
            DOApplicationSettingContext context = new BRSecurity(_db.Session).GetApplicationSettingsContext();
            context.Financials_CtlLnkTradeInSales = 900;
            context.Financials_CtlLnkTradeInPurchases = 901;

            using (ISession session = new DAProducts(_db.Session.ConnectionString).OpenSession())
            {
                // At L1 the balance's sales account 120 comes first. Its purchases account is 0,
                // so L1's 210 is used. At L2 neither the balance nor the location has accounts,
                // giving the product's 100 and 200. The trade-in product takes 900 and 901 from
                // the settings at L2, but L1's own account 110 comes before that setting.
                Assert.Equal(120, _products.GetProductSalesAccountID(product, _db.L1, session, context));
                Assert.Equal(210, _products.GetProductPurchasesAccountID(product, _db.L1, session, context));
                Assert.Equal(100, _products.GetProductSalesAccountID(product, _db.L2, session, context));
                Assert.Equal(200, _products.GetProductPurchasesAccountID(product, _db.L2, session, context));
                Assert.Equal(900, _products.GetProductSalesAccountID(tradeIn, _db.L2, session, context));
                Assert.Equal(901, _products.GetProductPurchasesAccountID(tradeIn, _db.L2, session, context));
                Assert.Equal(110, _products.GetProductSalesAccountID(tradeIn, _db.L1, session, context));
            }
        }

        [Fact]
        public void QuantityBuildupsAreValidatedSavedInTheCallersSessionSoftDeletedAndListed()
        {
            const int lineID = 77;
            // A line ID, quantity or units of 0 is each refused, and the ID stays 0, which shows
            // nothing was saved. The -1 quantity below shows that negatives are accepted.
            foreach (DOProductQuantityBuildup invalid in new[] { Buildup(0, 1, 1), Buildup(lineID, 0, 1), Buildup(lineID, 1, 0) })
            {
                Assert.Throws<ValidationException>(() => _products.SaveQuantityBuildup(invalid));
                Assert.Equal(0, invalid.ProductQuantityBuildupID);
            }
            Assert.Empty(_products.GetQuantityBuildups(lineID));

            DOProductQuantityBuildup first = _products.SaveQuantityBuildup(Buildup(lineID, 2, 3));
            using (ISession session = new DAProducts(_db.Session.ConnectionString).OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                // The row goes into the caller's open transaction. GetQuantityBuildups is expected
                // to see only the first buildup until Commit, and both after it.
                _products.SaveQuantityBuildupNoSession(Buildup(lineID, -1, 4), session);
                Assert.Single(_products.GetQuantityBuildups(lineID));
                transaction.Commit();
            }
            Assert.Equal(2, _products.GetQuantityBuildups(lineID).Count);

            // Deleting marks the row IsDeleted, and GetQuantityBuildups leaves it out, but GetByID
            // still finds it.
            _products.DeleteQuantityBuildup(first);
            DOProductQuantityBuildup left = Assert.Single(_products.GetQuantityBuildups(lineID));
            Assert.Equal(-1, left.Quantity);
            Assert.True(new DAProducts(_db.Session.ConnectionString).GetByID<DOProductQuantityBuildup>(first.ProductQuantityBuildupID).IsDeleted);
        }

        private DOProductQuantityBuildup Buildup(int lineID, double quantity, double units)
        {
            DOProductQuantityBuildup buildup = _products.CreateQuantityBuildup();
            buildup.ProductTransactionLineID = lineID;
            buildup.Quantity = quantity;
            buildup.Units = units;
            return buildup;
        }

        [Fact]
        public void GetSystemBuildupProductCreatesItOnceAndThenReturnsIt()
        {
            // The first call creates the system product, and a separate BRProducts instance gets
            // the same ID and the code SYSTEM_BUILDUP back.
            DOProduct first = _products.GetSystemBuildupProduct();
            Assert.True(first.ProductID > 0);
            Assert.True(first.IsSystem);
            DOProduct second = new BRProducts(_db.Session).GetSystemBuildupProduct();
            Assert.Equal(first.ProductID, second.ProductID);
            Assert.Equal("SYSTEM_BUILDUP", second.ProductCode);
        }
    }
}
