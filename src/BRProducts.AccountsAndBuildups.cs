/*
 * Product business rules covering allocation checks, resolution of the sales and purchases ledger
 * accounts, quantity buildup persistence and the system buildup product. Both account lookups walk
 * the same fallback chain: product balance for the product and location first, then the product
 * location, then the product itself, with 0 meaning "not set" at each step. Quantity buildups are
 * validated before every save and are soft-deleted, and the list query skips deleted rows. The
 * system buildup product is looked up by a fixed code and created on first use.
 */
namespace Mellelix.BRGeneral
{
    public partial class BRProducts : BRBase
    {   
        public bool IsProductAllocated(int productID)
        {
            // Matches only active, non-deleted balance rows for this product whose Allocated is
            // non-zero, so negative allocations count as allocated too.
            System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<DataObjects.Products.DOProductBalance, bool>>> queryExpressions
                = new System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<DataObjects.Products.DOProductBalance, bool>>>
                          {
                              x => (x.ProductID == productID) && (x.Allocated != 0) && (x.IsActive == true) && (x.IsDeleted == false)
                          };
            System.Collections.Generic.List<DataObjects.Products.DOProductBalance> balances = CurrentDAProducts.GetList(queryExpressions);
            // Returns false both when the data layer gives back null and when no rows match.
            return (balances != null && balances.Count > 0);
        }

        /// <summary>
        /// Resolves the sales account in three tiers. For example, a balance SalesAccountID of 0
        /// and a location SalesAccountID of 42 returns 42; if both were 0 the product's own
        /// SalesAccountID is used.
        /// </summary>
        public int GetProductSalesAccountID(DataObjects.Products.DOProduct product, int productLocationID, NHibernate.ISession session, DataObjects.Transient.DOApplicationSettingContext appContext)
        {
            int productSalesAccountID = 0;

            // If the product being sold is a trade in, override with trade-in sales account
            if (product.IsTradeIn)
            {
                // This changes the caller's product object. Because the balance and location tiers
                // are checked first, the trade-in account only takes effect when both of them
                // resolve to 0.
                product.SalesAccountID = appContext.Financials_CtlLnkTradeInSales;
                product.SalesAccountObject = null;
            }

            // Get the product balance
            DataObjects.Products.DOProductBalance balance = GetProductBalanceByProductAndLocation(product.ProductID, productLocationID, session);
			if (balance != null)
                productSalesAccountID = balance.SalesAccountID;

            // If a product balance product sales account is NULL then attempt to get the product location sales account
            if (productSalesAccountID == 0)
            {
                // Reached only when no balance exists or its account is 0.
                DataObjects.Products.DOProductLocation productLocation = GetProductLocationByProductLocationID(productLocationID, session);
                if (productLocation != null)
                    productSalesAccountID = productLocation.SalesAccountID;
            }

            // If a product balance or product location sales account is NULL then use the product sales account
            if (productSalesAccountID == 0)
                productSalesAccountID = product.SalesAccountID;
            return productSalesAccountID;
        }

        /// <summary>
        /// Same three-tier resolution as the sales lookup, reading the purchase account fields
        /// instead.
        /// </summary>
        public int GetProductPurchasesAccountID(DataObjects.Products.DOProduct product, int productLocationID, NHibernate.ISession session, DataObjects.Transient.DOApplicationSettingContext appContext)
        {
            int productPurchasesAccountID = 0;

            // If the product being sold is a trade in, override with trade-in purchases account
            if (product.IsTradeIn)
            {
                // Like the sales case, the trade-in override sits on the product, the last tier,
                // and so applies only when balance and location both give 0.
                product.PurchaseAccountID = appContext.Financials_CtlLnkTradeInPurchases;
                product.PurchaseAccountObject = null;
            }

            // Get the product balance
            DataObjects.Products.DOProductBalance balance = GetProductBalanceByProductAndLocation(product.ProductID, productLocationID, session);
			if (balance != null)
                productPurchasesAccountID = balance.PurchaseAccountID;

            // If a product balance purchases account is NULL then attempt to get the product location purchases account
            if (productPurchasesAccountID == 0)
            {
                DataObjects.Products.DOProductLocation productLocation = GetProductLocationByProductLocationID(productLocationID, session);
                if (productLocation != null)
                    productPurchasesAccountID = productLocation.PurchasesAccountID;
            }

            // If a product balance or product location purchases account is NULL then use the product purchases account
            if (productPurchasesAccountID == 0)
                productPurchasesAccountID = product.PurchaseAccountID;
            return productPurchasesAccountID;
        }

        #region Quantity Buildup

        public DataObjects.Products.DOProductQuantityBuildup CreateQuantityBuildup()
        {
            return new DataObjects.Products.DOProductQuantityBuildup();
        }

        public DataObjects.Products.DOProductQuantityBuildup SaveQuantityBuildup(DataObjects.Products.DOProductQuantityBuildup quantityBuildup)
        {
            // Validation runs with exceptions not suppressed, before any session is opened.
            ValidateQuantityBuildup(quantityBuildup, false); 

            using(NHibernate.ISession session = CurrentDAProducts.OpenSession())
            {
                using(NHibernate.ITransaction transaction = session.BeginTransaction())
                {
                    // Saves inside its own session and transaction, so the row is committed when
                    // this method returns.
                    CurrentBRSecurity.SaveOrUpdate(session, quantityBuildup);
                    transaction.Commit();
                }
            }
            return quantityBuildup;
        }

        /// <summary>
        /// Uses the caller's session and does not commit, so the caller decides when the save
        /// becomes durable.
        /// </summary>
        public DataObjects.Products.DOProductQuantityBuildup SaveQuantityBuildupNoSession(DataObjects.Products.DOProductQuantityBuildup quantityBuildup, NHibernate.ISession session)
        {
            ValidateQuantityBuildup(quantityBuildup, false); 
            CurrentBRSecurity.SaveOrUpdate(session, quantityBuildup);
            return quantityBuildup;
        }

        public void DeleteQuantityBuildup(DataObjects.Products.DOProductQuantityBuildup quantityBuildup)
        {
            using(NHibernate.ISession session = CurrentDAProducts.OpenSession())
            {
                using(NHibernate.ITransaction transaction = session.BeginTransaction())
                {
                    // Soft delete: the row is kept and flagged, and GetQuantityBuildups then stops
                    // returning it.
                    quantityBuildup.IsDeleted = true;
                    CurrentBRSecurity.SaveOrUpdate(session, quantityBuildup);
                    transaction.Commit();
                }
            }
        }

        public System.Collections.Generic.List<DataObjects.Products.DOProductQuantityBuildup> GetQuantityBuildups(int productTransactionLineID)
		{
            System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<DataObjects.Products.DOProductQuantityBuildup, bool>>> queryExpressions = new System.Collections.Generic.List<System.Linq.Expressions.Expression<System.Func<DataObjects.Products.DOProductQuantityBuildup, bool>>>
                          {
                            x => x.ProductTransactionLineID == productTransactionLineID
                          };
            // Excludes soft-deleted buildups so deletions made by DeleteQuantityBuildup are
            // hidden.
            queryExpressions.Add(x => x.IsDeleted == false);    

			return CurrentDAProducts.GetList(queryExpressions);
        }

        /// <summary>
        /// Every check runs in turn. Each failing check overwrites result with what
        /// GetValidationResult returns, so the returned value comes from the last failure, and it
        /// stays true when nothing fails.
        /// </summary>
        public bool ValidateQuantityBuildup(DataObjects.Products.DOProductQuantityBuildup quantityBuildup, bool suppressExceptions)
        {
            bool result = true;

			// Zero is treated as missing for the line ID, the quantity and the units alike.
			if (quantityBuildup.ProductTransactionLineID == 0) 
            {
                result = GetValidationResult(suppressExceptions, "A valid ProductTransactionLineID must be entered.");
            }

			if (quantityBuildup.Quantity == 0)
			{
				result = GetValidationResult(suppressExceptions, "A valid quantity value must be entered.");
			}

			if (quantityBuildup.Units == 0)
			{
				result = GetValidationResult(suppressExceptions, "A valid units value must be entered.");
			}
            return result;
        }

        #endregion 

		#region SystemBuildup

        public DataObjects.Products.DOProduct GetSystemBuildupProduct()
        {
            // The fixed product code is the only key used to find the system buildup product.
            DataObjects.Products.DOProduct product = GetProductByProductCode("SYSTEM_BUILDUP");

            // Check it exists, if not - create it
            if (product == null)
            {
                product = CreateProduct();
                product.ProductCode = "SYSTEM_BUILDUP";
                product.IsSystem = true;
                // Reassigned to what SaveProduct returns, so the caller gets the saved product
                // rather than the unsaved one.
                product = SaveProduct(product);
            }

            return product;
        }

		#endregion


    }
}
