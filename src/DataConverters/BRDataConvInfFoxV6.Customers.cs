using System;
using Mellelix.DataObjects.Customers;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6
    {
        /// <summary>
        /// The debtors (table debtors). The FoxPro code becomes both the customer ID and code, so
        /// invoices find their customer by it. A debtor without a code, whose code exists, or that
        /// fails the customer validation is skipped.
        /// </summary>
        public string ImportCustomers()
        {
            return ImportRows("Customers", "Customer",
                " SELECT debtors.code, debtors.name, debtors.first, debtors.last, debtors.add1, debtors.add2, debtors.add3, debtors.postcode,"
                + " debtors.phone, debtors.fax, debtors.email, debtors.crlimit, debtors.active FROM debtors", "DOCustomer",
                (row, session) =>
                {
                    string code = GetValueFromRow(row, "code");
                    if (code == string.Empty || !CurrentBRCustomers.IsCustomerIDNaturalUnique(code, 0))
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
                    if (!CurrentBRCustomers.ValidateCustomer(customer, false, true))
                    {
                        return String.Format("Customer '{0}' was not imported as it is not valid.", code);
                    }
                    CurrentBRCustomers.SaveCustomer(customer);
                    return null;
                });
        }
    }
}
