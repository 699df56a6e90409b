using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6
    {
        /// <summary>
        /// The debtors (table debtors). The FoxPro code becomes both the customer ID and code, so
        /// invoices find their customer by it. A debtor without a code or whose code is the ID or
        /// code of a customer (checked in the import's transaction, which the purge and the rows
        /// share) is skipped. A purge first deletes the customers' invoices with what they own, and
        /// leaves the purged customers' contact details.
        /// </summary>
        public string ImportCustomers()
        {
            // CreateCustomer draws a CustomerCode number for each debtor, whose FoxPro code replaces
            // it: the sequence is set back afterwards to the number it had before the rows.
            int nextCustomerCode = CurrentDADataConversion.GetSingleOrDefault(new List<Expression<Func<DOAuditNumber, bool>>> { x => x.AuditNumType == AuditNumType.CustomerCode }).NextNumber;
            string result = ImportRows("Customers", "Customer",
                " SELECT debtors.code, debtors.name, debtors.first, debtors.last, debtors.add1, debtors.add2, debtors.add3, debtors.postcode,"
                + " debtors.phone, debtors.fax, debtors.email, debtors.crlimit, debtors.active FROM debtors",
                new[] { "DOCustomFieldValue where Entity = " + (int)MellelixEntity.CustomerInvoice + " and EntityID in (select i.InvoiceID{0}",
                        "DOProductTransactionLine where ProductTransactionID in (select i.ProductTransactionID{0}",
                        "DOProductTransaction where ProductTransactionID in (select i.ProductTransactionID{0}",
                        "DOContactDetail where ContactDetailID in (select i.ChargeToContactDetailID{0} or ContactDetailID in (select i.DeliveryContactDetailID{0}",
                        "DOCustomerInvoice where CustomerID in (select c.CustomerID from DOCustomer c)", "DOCustomer" }
                    .Select(x => String.Format(x, " from DOCustomerInvoice i where i.CustomerID in (select c.CustomerID from DOCustomer c))")),
                (row, session) =>
                {
                    string code = GetValueFromRow(row, "code");
                    if (code == string.Empty || session.Query<DOCustomer>().Any(x => !x.IsDeleted && (x.CustomerIDNatural == code || x.CustomerCode == code)))
                    {
                        return String.Format("Customer '{0}' was not imported as its code '{1}' is blank or not unique.", GetValueFromRow(row, "name"), code);
                    }
                    DOCustomer customer = CurrentBRCustomers.CreateCustomer();
                    customer.CustomerIDNatural = code;
                    customer.CustomerCode = code;
                    customer.TradingName = GetValueFromRow(row, "name");
                    customer.ContactDetail.CompanyName = GetValueFromRow(row, "name");
                    customer.ContactDetail.FirstName = GetValueFromRow(row, "first");
                    customer.ContactDetail.LastName = GetValueFromRow(row, "last");
                    customer.ContactDetail.Street = GetValueFromRow(row, "add1");
                    customer.ContactDetail.Suburb = GetValueFromRow(row, "add2");
                    customer.ContactDetail.City = GetValueFromRow(row, "add3");
                    customer.ContactDetail.PostCode = GetValueFromRow(row, "postcode");
                    customer.ContactDetail.Phone = GetValueFromRow(row, "phone");
                    customer.ContactDetail.Fax = GetValueFromRow(row, "fax");
                    customer.ContactDetail.Email = GetValueFromRow(row, "email");
                    customer.CreditLimit = (decimal)GetDouble(row, "crlimit");
                    customer.IsActive = GetBool(row, "active");
                    CurrentBRSecurity.SaveOrUpdate(session, customer);
                    return null;
                });
            using (ISession session = CurrentDADataConversion.OpenSession())
            {
                session.CreateQuery("update DOAuditNumber set NextNumber = :next where AuditNumType = :type")
                       .SetParameter("next", nextCustomerCode).SetParameter("type", AuditNumType.CustomerCode).ExecuteUpdate();
            }
            return result;
        }
    }
}
