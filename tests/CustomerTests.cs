/*
 * Checks the customer business rules: how CreateCustomer numbers new customers and fills defaults
 * from application settings, what SaveCustomer stores (custom fields, resources, inactive date)
 * and what it refuses, and the lookups by ID, code and natural ID. Two helpers save a coded
 * customer in one step and toggle the auto-numbering setting. Each test opens its own database
 * through TestDatabase.CreateSession, so customer numbers start afresh in each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using Mellelix.DataObjects.Transient;
using NHibernate;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    public class CustomerTests
    {
        /// <summary>
        /// Creates, codes and saves a customer; a null naturalID keeps whatever CreateCustomer
        /// assigned, and the object SaveCustomer returns is passed back.
        /// </summary>
        private static DOCustomer SaveNew(BRCustomers customers, string code, string naturalID)
        {
            DOCustomer customer = customers.CreateCustomer();
            customer.CustomerCode = code;
            if (naturalID != null)
                customer.CustomerIDNatural = naturalID;
            return customers.SaveCustomer(customer);
        }

        /// <summary>
        /// Round-trips the whole settings context and changes only the auto-number flag, so every
        /// other setting keeps its saved value.
        /// </summary>
        private static void SetAutoNumbering(DOUserServerSession session, bool on)
        {
            BRSecurity security = new BRSecurity(session);
            DOApplicationSettingContext settings = security.GetApplicationSettingsContext();
            settings.Customers_AutoNumberCustomerAccountID = on;
            security.SaveApplicationSettings(settings);
        }

        [Fact]
        public void CreateCustomerNumbersFromAuditNumbersAndTakesDefaultsFromSettings()
        {
            DOUserServerSession session = TestDatabase.CreateSession("customers_create");
            BRCustomers customers = new BRCustomers(session);

            // With auto-numbering off the natural ID stays "0", while payment terms of 20 days
            // after end of month and the first pricing lookup are still filled from settings.
            SetAutoNumbering(session, false);
            DOCustomer manual = SaveNew(customers, "TAKEN", null);
            Assert.Equal("0", manual.CustomerIDNatural);
            Assert.Equal(20, manual.PaymentTermsCount);
            Assert.Equal(CustomerPaymentTermType.DaysAfterEndOfMonth, manual.PaymentTermsEnum);
            Assert.Equal(new BRLookup(session).GetLookupExternalsCached(LookupExternal.CustomerPricing, false)[0].LookupID, manual.DefaultPricingLevel);
            // Giving the manual customer "2" takes that number, so the auto-numbered customers
            // below get 1 and then 3: the sequence skips a natural ID in use, and each
            // CreateCustomer call uses up a number even though neither customer is saved.
            manual.CustomerIDNatural = "2";
            customers.SaveCustomer(manual);

            SetAutoNumbering(session, true);
            Assert.Equal("1", customers.CreateCustomer().CustomerIDNatural);
            Assert.Equal("3", customers.CreateCustomer().CustomerIDNatural);

            // CreateCustomer(true) saves a placeholder at once, together with its contact detail,
            // and marks it deleted, so it holds real IDs without being a live customer.
            DOCustomer placeholder = customers.CreateCustomer(true);
            Assert.True(placeholder.CustomerID > 0 && placeholder.ContactDetail.ContactDetailID > 0);
            Assert.True(customers.GetCustomerByCustomerIDLite(placeholder.CustomerID).IsDeleted);
        }

        [Fact]
        public void SaveCustomerKeepsCustomFieldsAndInactiveDateAndRefusesBadCodes()
        {
            DOUserServerSession session = TestDatabase.CreateSession("customers_save");
            BRCustomers customers = new BRCustomers(session);
            using (ISession db = new DABase(session.ConnectionString).OpenSession())
            {
                // One custom field definition is inserted directly so GetCustomFieldValues has a
                // value to return for a customer not yet saved (ID 0).
                db.Save(new DOCustomField { Entity = MellelixEntity.Customer, FieldDisplayName = "Grade" });
                db.Flush();
            }

            DOCustomer customer = customers.CreateCustomer();
            customer.CustomerCode = "ACME";
            customer.CustomFields = new BRCustomField(session).GetCustomFieldValues(0, MellelixEntity.Customer, true);
            customer.CustomFields[0].Value = "Gold";
            customer.Documents = new List<DOResource> { new DOResource { ResourceType = ResourceType.GenericDocument, Entity = MellelixEntity.Customer, FileName = "terms.txt", Description = "Terms", OriginalData = new byte[] { 1, 2 } } };
            customer.Thumbnails = new List<DOResource> { new DOResource { ResourceType = ResourceType.Image, Entity = MellelixEntity.Customer, FileName = "logo.png", OriginalData = new byte[] { 3 } } };
            customers.SaveCustomer(customer);
            // Thumbnails are written under the Images/Customers folder of this test database's own
            // directory.
            Assert.EndsWith(Path.Combine("customers_save", "Images", "Customers"), Path.GetDirectoryName(customer.Thumbnails[0].FileLocation));

            DOCustomer saved = customers.GetCustomerByCustomerIDFull(customer.CustomerID);
            DOCustomFieldValue grade = Assert.Single(saved.CustomFields);
            Assert.Equal("Gold", grade.Value);
            // Saving puts the new customer's ID on each custom field value, which had no entity ID
            // when built.
            Assert.Equal(customer.CustomerID, grade.EntityID);
            Assert.Equal("Terms", Assert.Single(saved.Documents).Description);
            // An active customer keeps the minimum date as its inactive date; deactivating and
            // saving sets it to today.
            Assert.Equal(GlobalConstants.MinimumDate, saved.InactiveDate);
            Assert.True(customers.ValidateCustomer(saved, false, false));

            saved.IsActive = false;
            customers.SaveCustomer(saved);
            Assert.Equal(DateTime.Today, customers.GetCustomerByCustomerIDLite(customer.CustomerID).InactiveDate.Date);

            DOCustomer bad = customers.CreateCustomer();
            // A customer with no code fails validation, and so does one with a duplicate code;
            // SaveCustomer throws ValidationException in both cases, leaving ID 0 and no stored
            // customer under its natural ID.
            Assert.False(customers.ValidateCustomer(bad, false, true));
            Assert.Throws<ValidationException>(() => customers.SaveCustomer(bad));
            bad.CustomerCode = "ACME";
            Assert.False(customers.ValidateCustomer(bad, false, true));
            Assert.Throws<ValidationException>(() => customers.SaveCustomer(bad));
            Assert.Equal(0, bad.CustomerID);
            Assert.Null(customers.GetCustomerByCustomerIDNatural(bad.CustomerIDNatural));
        }

        [Fact]
        public void CustomersAreFoundByIDCodeAndNaturalID()
        {
            DOUserServerSession session = TestDatabase.CreateSession("customers_find");
            BRCustomers customers = new BRCustomers(session);
            DOCustomer first = SaveNew(customers, "FIRST", null);
            DOCustomer second = SaveNew(customers, "SECOND", null);

            // The full load gives empty collections, not null, when the customer has no custom
            // fields, images or documents.
            DOCustomer full = customers.GetCustomerByCustomerIDFull(second.CustomerID);
            Assert.Equal("SECOND", full.CustomerCode);
            Assert.Empty(full.CustomFields);
            Assert.Empty(full.Thumbnails);
            Assert.Empty(full.Documents);
            Assert.Equal("FIRST", customers.GetCustomerByCustomerIDLite(first.CustomerID).CustomerCode);
            using (ISession db = new DACustomers(session.ConnectionString).OpenSession())
            {
                // The lite lookup can also run inside a session the caller has already opened.
                Assert.Equal("SECOND", customers.GetCustomerByCustomerIDLite(second.CustomerID, db).CustomerCode);
            }
            Assert.Equal(first.CustomerID, customers.GetCustomerByCustomerCode("FIRST").CustomerID);
            Assert.Equal(second.CustomerID, customers.GetCustomerByCustomerIDNatural(second.CustomerIDNatural).CustomerID);
            // A deleted customer holds the next number: auto-numbering passes over it.
            DOCustomer deleted = customers.CreateCustomer();
            // The proposed number plus one is taken by the deleted row, so THIRD, numbered afresh,
            // would land on it unless deleted rows count as used; the lookup below finds THIRD
            // itself.
            deleted.CustomerIDNatural = (int.Parse(deleted.CustomerIDNatural) + 1).ToString();
            deleted.IsDeleted = true;
            customers.SaveCustomer(deleted, true);
            DOCustomer third = SaveNew(customers, "THIRD", null);
            Assert.Equal(third.CustomerID, customers.GetCustomerByCustomerIDNatural(third.CustomerIDNatural).CustomerID);

            // Unknown IDs, codes and natural IDs give null from every lookup rather than throwing.
            Assert.Null(customers.GetCustomerByCustomerIDFull(999));
            Assert.Null(customers.GetCustomerByCustomerIDLite(999));
            Assert.Null(customers.GetCustomerByCustomerCode("NONE"));
            Assert.Null(customers.GetCustomerByCustomerIDNatural("999"));
        }
    }
}
