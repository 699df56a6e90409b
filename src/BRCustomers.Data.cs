/*
 * Holds the customer and invoice rules that the screens call before and during a save. The
 * uniqueness checks each build an expression list for CurrentDACustomers.GetList and report true
 * when nothing matches. CreateCustomerInvoice gives a new invoice empty, non-null defaults.
 * SaveCustomerInvoiceAtomic writes an invoice with its contacts, product transaction, lines and
 * custom values inside one NHibernate transaction, in an order where each record takes the IDs of
 * those saved before it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using Mellelix.DataObjects.Products;

namespace Mellelix.BRGeneral
{
    public partial class BRCustomers
    {
        #region Customer Checks

        /// <summary>
        /// True when no customer other than customerID, deleted or not, has the natural ID.
        /// </summary>
        public bool IsCustomerIDNaturalUnique(string customerIDNatural, int customerID)
        {
            var expressions = new List<Expression<Func<DOCustomer, bool>>>();
            // No IsDeleted filter, so even a deleted customer's natural ID blocks reuse; excluding
            // customerID lets a record keep its own value on update.
            expressions.Add(x => x.CustomerIDNatural == customerIDNatural && x.CustomerID != customerID);

            return CurrentDACustomers.GetList(expressions).Count == 0;
        }

        /// <summary>
        /// True when no undeleted customer other than customerID has the code.
        /// </summary>
        public bool IsCustomerCodeUnique(string customerCode, int customerID)
        {
            var expressions = new List<Expression<Func<DOCustomer, bool>>>();
            // Unlike the natural ID, a code held only by deleted customers may be reused.
            expressions.Add(x => x.CustomerCode == customerCode && x.CustomerID != customerID && !x.IsDeleted);

            return CurrentDACustomers.GetList(expressions).Count == 0;
        }

        #endregion

        #region Customer Invoice Methods

        /// <summary>
        /// Creates & Initializes a new DOCustomerInvoice Dataobject.
        /// </summary>
        public DOCustomerInvoice CreateCustomerInvoice()
        {
            var invoice = new DOCustomerInvoice();
            invoice.InvoiceNumber = String.Empty;
            invoice.Name = String.Empty;
            invoice.Title = String.Empty;
            invoice.Reference = String.Empty;
            invoice.Delivery = String.Empty;
            invoice.StatusDisplay = String.Empty;
            // Dates start at GlobalConstants.MinimumDate rather than being left unset.
            invoice.DeliveryDate = GlobalConstants.MinimumDate;
            invoice.DueDate = GlobalConstants.MinimumDate;
            invoice.RecurringPeriodType = CustomerInvoiceRecurringPeriodType.Daily;
            // An empty list, so SaveCustomerInvoiceAtomic and other callers can iterate it without
            // a null check.
            invoice.CustomFields = new List<DOCustomFieldValue>();

            return invoice;
        }

        /// <summary>
        /// True when no undeleted invoice other than invoiceID has the invoice number.
        /// </summary>
        public bool IsInvoiceNumberUnique(string invoiceNumber, int invoiceID)
        {
            var expressions = new List<Expression<Func<DOCustomerInvoice, bool>>>();
            expressions.Add(x => x.InvoiceNumber == invoiceNumber && x.InvoiceID != invoiceID && !x.IsDeleted);

            return CurrentDACustomers.GetList(expressions).Count == 0;
        }

        /// <summary>
        /// Saves the charge-to and deliver-to contacts, the product transaction with its lines, the
        /// invoice and its custom field values in one transaction.
        /// </summary>
        public void SaveCustomerInvoiceAtomic(DOCustomerInvoice invoice, DOProductTransaction productTransaction, DOContactDetail chargeTo, DOContactDetail deliverTo)
        {
            using (var session = CurrentDACustomers.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    // The contacts are saved first because their ContactDetailIDs are read right
                    // after the saves and copied into the invoice.
                    CurrentBRSecurity.SaveOrUpdate(session, chargeTo);
                    CurrentBRSecurity.SaveOrUpdate(session, deliverTo);
                    invoice.ChargeToContactDetailID = chargeTo.ContactDetailID;
                    invoice.DeliveryContactDetailID = deliverTo.ContactDetailID;

                    CurrentBRSecurity.SaveOrUpdate(session, productTransaction);
                    // A transaction with null lines saves only its header.
                    if (productTransaction.TransactionLines != null)
                    {
                        foreach (var line in productTransaction.TransactionLines)
                        {
                            // Each line takes the transaction's ID, which is read after the
                            // transaction's own save above.
                            line.ProductTransactionID = productTransaction.ProductTransactionID;
                            CurrentBRSecurity.SaveOrUpdate(session, line);
                        }
                    }

                    // The invoice is saved after the transaction so it can carry
                    // ProductTransactionID, and before the custom values, which need its
                    // InvoiceID.
                    invoice.ProductTransactionID = productTransaction.ProductTransactionID;
                    CurrentBRSecurity.SaveOrUpdate(session, invoice);

                    if (invoice.CustomFields != null)
                    {
                        foreach (var customFieldValue in invoice.CustomFields)
                        {
                            customFieldValue.EntityID = invoice.InvoiceID;
                            CurrentBRSecurity.SaveOrUpdate(session, customFieldValue);
                        }
                    }

                    // Commit happens only here; if any save throws, the transaction is disposed
                    // uncommitted and none of these writes are kept.
                    transaction.Commit();
                }
            }
        }

        #endregion
    }
}
