/*
 * Creates, reads and saves products, product locations, balances, transaction lines and components
 * through a DAProducts made on first use from the session's connection string. Each save opens its
 * own session and transaction and writes through CurrentBRSecurity.SaveOrUpdate before committing.
 * Reads that take an ISession run in the caller's session, so they can take part in a transaction
 * the caller already holds. The component reads return the shared IDOProductComponent interface
 * whether the rows are default components or the custom ones of a transaction line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Products;
using NHibernate;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for products: the data members (products, locations, balances, transactions
    /// and components).
    /// </summary>
    public partial class BRProducts
    {
        private DAProducts _currentDAProducts;

        private DAProducts CurrentDAProducts
        {
            get
            {
                // The DAProducts is made on first use and reused by every member of this instance.
                if (_currentDAProducts == null)
                {
                    _currentDAProducts = new DAProducts(SessionConnectionString);
                }
                return _currentDAProducts;
            }
        }

        #region Products

        public DOProduct CreateProduct()
        {
            return new DOProduct();
        }

        public DOProduct GetProductByProductCode(string productCode)
        {
            // Returns null when no undeleted product has the code. Deleted products are ignored,
            // so a deleted product's code does not block a new one.
            return CurrentDAProducts.GetSingleOrDefault(new List<Expression<Func<DOProduct, bool>>>
                                                        {
                                                            x => x.ProductCode == productCode && x.IsDeleted == false
                                                        });
        }

        /// <summary>
        /// True when no other undeleted product (another ProductID) has the code.
        /// </summary>
        public bool IsProductCodeUnique(string productCode, int productID)
        {
            // The product's own ID is excluded so that resaving a product does not clash with
            // itself. For example, if product 7 holds code "A1", then ("A1", 7) is unique and
            // ("A1", 8) is not.
            return CurrentDAProducts.GetList(new List<Expression<Func<DOProduct, bool>>>
                                             {
                                                 x => x.ProductCode == productCode && x.ProductID != productID && x.IsDeleted == false
                                             }).Count == 0;
        }

        public DOProduct SaveProduct(DOProduct product)
        {
            // Passes false for suppressExceptions.
            return SaveProduct(product, false);
        }

        /// <summary>
        /// Saves a product. Nothing is validated here, so suppressExceptions is unused; the
        /// caller checks the code itself.
        /// </summary>
        public DOProduct SaveProduct(DOProduct product, bool suppressExceptions)
        {
            using (ISession session = CurrentDAProducts.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    // If SaveOrUpdate throws, Commit is never reached and the transaction is
                    // disposed uncommitted, so nothing is written.
                    CurrentBRSecurity.SaveOrUpdate(session, product);
                    transaction.Commit();
                }
            }
            // Returns the same instance it was given, now attached to the session that saved it.
            return product;
        }

        #endregion

        #region Locations and balances

        public DOProductLocation CreateProductLocation()
        {
            // Starts with an empty AddressDetail so callers can fill in the address fields without
            // a null check.
            return new DOProductLocation { AddressDetail = new DOAddressDetail() };
        }

        /// <summary>
        /// Saves the location with its address.
        /// </summary>
        public void SaveProductLocation(DOProductLocation productLocation)
        {
            using (ISession session = CurrentDAProducts.OpenSession())
            {
                using (ITransaction transaction = session.BeginTransaction())
                {
                    CurrentBRSecurity.SaveOrUpdate(session, productLocation);
                    transaction.Commit();
                }
            }
        }

        public DOProductLocation GetProductLocationByProductLocationID(int productLocationID)
        {
            // Reads in a session of the data access object's own. The overload below reads in the
            // caller's session instead.
            return CurrentDAProducts.GetByID<DOProductLocation>(productLocationID);
        }

        public DOProductLocation GetProductLocationByProductLocationID(int productLocationID, ISession session)
        {
            // NHibernate's Get returns null when no location has the ID.
            return session.Get<DOProductLocation>(productLocationID);
        }

        /// <summary>
        /// The undeleted balance of a product at a location, read in the caller's session.
        /// </summary>
        public DOProductBalance GetProductBalanceByProductAndLocation(int productID, int productLocationID, ISession session)
        {
            // Returns null when the product has no undeleted balance at that location.
            return CurrentDAProducts.GetSingleOrDefault(new List<Expression<Func<DOProductBalance, bool>>>
                                                        {
                                                            x => x.ProductID == productID && x.ProductLocationID == productLocationID && x.IsDeleted == false
                                                        }, session);
        }

        #endregion

        #region Transactions and components (data conversion)

        public DOProductTransaction CreateProductTransaction(ProductTransactionType transactionType)
        {
            // Dated today at midnight, with an empty line list so lines can be added straight
            // away.
            return new DOProductTransaction
                   {
                       TransactionType = transactionType,
                       TransactionDate = DateTime.Today,
                       TransactionLines = new List<DOProductTransactionLine>()
                   };
        }

        /// <summary>
        /// A new line of the transaction; with a product ID the line takes that product's code and
        /// description.
        /// </summary>
        public DOProductTransactionLine CreateProductTransactionLine(int productTransactionID, int productID)
        {
            DOProductTransactionLine line = new DOProductTransactionLine
                                            {
                                                ProductTransactionID = productTransactionID,
                                                TransactionLineType = ProductTransactionLineType.Product
                                            };
            // A productID of 0 means no product, so the line keeps blank product fields.
            if (productID != 0)
            {
                line.ProductObject = CurrentDAProducts.GetByID<DOProduct>(productID);
                // An ID with no product leaves ProductObject null and leaves ProductIDReference,
                // the code and the description unset.
                if (line.ProductObject != null)
                {
                    line.ProductIDReference = productID;
                    line.ProductCode = line.ProductObject.ProductCode;
                    line.ProductDescription = line.ProductObject.Description;
                }
            }
            return line;
        }

        public IDOProductComponent CreateProductComponent(int productID, int componentID)
        {
            return new DOProductComponent { ProductID = productID, ComponentID = componentID };
        }

        public DOProductStockSerial CreateProductStockSerial(int productID)
        {
            return new DOProductStockSerial { ProductID = productID };
        }

        /// <summary>
        /// The product's default components (undeleted; active only unless includeInactive).
        /// </summary>
        public List<IDOProductComponent> GetProductComponentsByProductID(bool includeInactive, int productID)
        {
            List<Expression<Func<DOProductComponent, bool>>> criteria = new List<Expression<Func<DOProductComponent, bool>>>
                                                                        {
                                                                            x => x.ProductID == productID && x.IsDeleted == false
                                                                        };
            // The active-only condition is added to the criteria list only when inactive
            // components are excluded.
            if (!includeInactive)
            {
                criteria.Add(x => x.IsActive == true);
            }
            // Casts to the interface so default components share a return type with the custom
            // ones below.
            return CurrentDAProducts.GetList(criteria).Cast<IDOProductComponent>().ToList();
        }

        /// <summary>
        /// The product's components on one transaction line (undeleted; active only unless
        /// includeInactive).
        /// </summary>
        public List<IDOProductComponent> GetProductComponentsCustomByProductID(bool includeInactive, int productID, int productTransactionLineID)
        {
            List<Expression<Func<DOProductComponentCustom, bool>>> criteria = new List<Expression<Func<DOProductComponentCustom, bool>>>
                                                                              {
                                                                                  x => x.ProductID == productID && x.ProductTransactionLineID == productTransactionLineID && x.IsDeleted == false
                                                                              };
            if (!includeInactive)
            {
                criteria.Add(x => x.IsActive == true);
            }
            return CurrentDAProducts.GetList(criteria).Cast<IDOProductComponent>().ToList();
        }

        #endregion
    }
}
