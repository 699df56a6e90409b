using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using Mellelix.DataObjects.Products;
using Mellelix.DataObjects.Transient;
using Mellelix.DataObjects.Reporting;
using System.Linq;
using NHibernate;

namespace Mellelix.BRGeneral
{
    public partial class BRCustomers : BRBase
    {
        #region Constants
        /// <summary>
        /// Description used for Payments (when Customer Account Liability is enabled on the General Ledger).
        /// </summary>
        private const string PaymentDescription = "Payment";
        #endregion

        #region Member Variables
        private DACustomers _currentDACustomers;
        #endregion

        #region Properties
        /// <summary>
        /// Data Access layer for the Customers Module.
        /// </summary>
        private DACustomers CurrentDACustomers
        {
            get
            {
                // Created lazily on first use and then reused for the lifetime of this instance.
                if (_currentDACustomers == null)
                    _currentDACustomers = new DACustomers(SessionConnectionString);

                return _currentDACustomers;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BRCustomers()
            : base()
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="userServerSession">User Server Session.</param>
        public BRCustomers(DataObjects.Transient.DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }

        #endregion

        #region Customer Methods

        /// <summary>
        /// Creates & Initializes a new DOCustomer Dataobject.
        /// </summary>
        /// <returns>New DOCustomer Object.</returns>
        public DOCustomer CreateCustomer()
        {
            var customer = new DOCustomer();
            // The settings are read once here and used below for the default payment terms.
            var settings = CurrentBRSecurity.GetApplicationSettingsContext();

            //Auto Generate ID if Cusomter AutoCreateID Setting is On.
            if (CurrentBRSecurity.GetApplicationSettingsContext()
                                 .Customers_AutoNumberCustomerAccountID)
            {
                string nextID = "0";
                var isUnique = false;
                do
                {
                    // Each call advances the stored CustomerCode counter, so numbers drawn and
                    // rejected here are used up and never offered again.
                    nextID = CurrentBRAdmin.GetNextAuditNumAndUpdate(AuditNumType.CustomerCode).ToString();
                    // The loop keeps drawing until IsCustomerIDNaturalUnique returns true, so an
                    // ID already taken by an existing customer is skipped rather than reused.
                    isUnique = IsCustomerIDNaturalUnique(nextID, 0);
                } while (!isUnique);

                customer.CustomerIDNatural = nextID;
            }
            else
            {
                // "0" is the placeholder natural ID when auto numbering is off; the user is
                // expected to supply a real one.
                customer.CustomerIDNatural = "0";
            }

            //Default Values.

            //Base Values
            customer.AcceptsEMarketingContact = false;
            // Each customer gets its own new contact detail, which is saved along with the
            // customer.
            customer.ContactDetail = CurrentBRSecurity.CreateContactDetail();
            customer.CustomerAccountType = CustomerAccountType.Cash;
            customer.CustomerCode = String.Empty;
            customer.CustomerGroupID = 0;
            customer.CustomerTypeID = 0;
            customer.DefaultLocationID = 0;
            customer.DeliveryAddresses = new List<DOAssociatedContact>();
            customer.ExcludeFromLoyaltyScheme = false;
            customer.ManagerID = 0;
            customer.MarketingTypeID = 0;
            customer.ReceivesNewsletter = false;
            customer.SalesRepID = 0;

            customer.PromptNotes = String.Empty;
            customer.InternalNotes = String.Empty;
            customer.DefaultDeliveryAddressID = 0;
            customer.TradingName = String.Empty;
            customer.LegalName = String.Empty;
            // Payment terms start from the application-wide defaults, so a change to those
            // settings only affects customers created afterwards.
            customer.PaymentTermsCount = settings.Customers_DefaultPaymentTermNumDays;
            customer.PaymentTermsEnum = settings.Customers_DefaultPaymentTermType;
            customer.IsStopCredit = false;

            var pricingLevels = CurrentBRLookup.GetLookupExternalsCached(LookupExternal.CustomerPricing, false);
            // The first customer pricing level returned by the cached lookup becomes the default
            // for every new customer, or 0 when there is none.
            customer.DefaultPricingLevel = pricingLevels.Select(x => x.LookupID).FirstOrDefault();
            customer.DefaultDiscount = 0;
            customer.UseDiscountMatrix = false;
            customer.HeadOfficeCustomerID = 0;
            customer.AssociatedCustomerID = 0;
            customer.OrderNumberRequired = false;
            customer.AllowBackorders = true;
            customer.IsInternationalCustomer = false;

            //Payment Source Values
            customer.AllowDirectDebits = false;
            customer.DirectDebitDay = 0;
            customer.DirectDebitBankFormatEnum = 0;
            customer.DirectDebitAccountNum = String.Empty;
            customer.CreditCardName = String.Empty;
            customer.CreditCardNumLastFour = String.Empty;
            customer.CreditCardExpiryMonth = 0;
            customer.CreditCardExpiryYear = 0;

            //Direct Debit Payment Ticket Settings
            customer.FinanceChargesEnum = CustomerFinanceCharges.NoFinanceCharge;
            customer.DirectDebitCustomerRefEnum = CustomerDirectDebitTheirs.None;
            customer.DirectDebitCustomerRefText = String.Empty;
            customer.DirectDebitCustomerCodeEnum = CustomerDirectDebitTheirs.None;
            customer.DirectDebitCustomerCodeText = String.Empty;
            customer.DirectDebitCustomerParticularsEnum = CustomerDirectDebitTheirs.None;
            customer.DirectDebitCustomerParticularsText = String.Empty;
            customer.DirectDebitOurRefEnum = CustomerDirectDebitOurs.None;
            customer.DirectDebitOurRefText = String.Empty;
            customer.DirectDebitOurCodeEnum = CustomerDirectDebitOurs.None;
            customer.DirectDebitOurCodeText = String.Empty;
            customer.DirectDebitOurParticularsEnum = CustomerDirectDebitOurs.None;
            customer.DirectDebitOurParticularsText = String.Empty;
            customer.FinanceChargeRate = 0;

            //Credit Info
            customer.CreditLimit = 0;
            customer.BankRef = String.Empty;
            customer.BankBranchRef = String.Empty;

            //Dates
            customer.LastSaleDate = GlobalConstants.MinimumDate;
            customer.LastPaidDate = GlobalConstants.MinimumDate;

            //Tax Information
            customer.TaxNumber = String.Empty;

            customer.InactiveDate = GlobalConstants.MinimumDate;

            return customer;
        }

        /// <summary>
        /// Creates & Initializes a new DOCustomer Dataobject.
        /// </summary>
        /// <param name="persist">Flag as respresenting the action of persisting a dummy customer.</param>
        /// <returns>New DOCustomer Object.</returns>
        public DOCustomer CreateCustomer(bool persist)
        {
            var customer = this.CreateCustomer();

            if (persist)
            {
                // A persisted placeholder customer is marked deleted, together with its contact
                // detail, so it gets a database ID without showing up as a live customer.
                customer.IsDeleted = true;
                customer.ContactDetail.IsDeleted = true;
                // Validation is overridden because a fresh customer has an empty CustomerCode and
                // would fail the empty-code rule.
                SaveCustomer(customer, true);
            }

            return customer;
        }

        /// <summary>
        /// Gets the Customer with the spcified CustomerID with all fields.
        /// </summary>
        /// <param name="customerID">The CustomerID of the Customer to be retrieved.</param>
        /// <returns>A Customer object containing values from the database.</returns>
        public DOCustomer GetCustomerByCustomerIDFull(int customerID)
        {
            var expressions = new List<Expression<Func<DOCustomer, bool>>>();

            expressions.Add(x => (x.CustomerID == customerID));

            // A null result from the lookup is passed through unchanged; only a found customer
            // gets its custom fields, thumbnails and documents loaded.
            return GetCustomerInternal(CurrentDACustomers.GetSingleOrDefault(expressions));
        }

        /// <summary>
        /// Gets the Customer with the spcified CustomerID with informationn for the trading screen.
        /// </summary>
        /// <param name="customerID">The CustomerID of the Customer to be retrieved.</param>
        /// <returns>A Customer object containing values from the database.</returns>
        public DOCustomer GetCustomerByCustomerIDLite(int customerID)
        {
            var expressions = new List<Expression<Func<DOCustomer, bool>>>();

            expressions.Add(x => (x.CustomerID == customerID));

            // The lite lookup loads only the customer row, without custom fields, images or
            // documents.
            return CurrentDACustomers.GetSingleOrDefault(expressions);
        }

        /// <summary>
        /// Gets the DOCustomer with the spcified CustomerID with informationn for the trading screen.
        /// </summary>
        /// <param name="customerID">The CustomerID of the DOCustomer to be retrieved.</param>
        /// <param name="session">Session object for NHiberatnates session.</param>
        /// <returns>A DOCustomer object containing values from the database.</returns>
        public DOCustomer GetCustomerByCustomerIDLite(int customerID, ISession session)
        {
            var expressions = new List<Expression<Func<DOCustomer, bool>>>();

            expressions.Add(x => (x.CustomerID == customerID));

            // Runs inside the caller's session, so it can take part in that caller's transaction.
            return CurrentDACustomers.GetSingleOrDefault(expressions, session);
        }

        /// <summary>
        /// Returns customer object for the specified Customer Code.
        /// </summary>
        /// <param name="customerCode">Custmer Code for the customer.</param>
        /// <returns>DOCustomer object.</returns>
        public DOCustomer GetCustomerByCustomerCode(string customerCode)
        {
            return CurrentDACustomers.GetCustomerByCustomerCode(customerCode);
        }

        /// <summary>
        /// Returns customer object for the specified Natural Customer ID. (ID Displayed on the Customer entry Panel)
        /// </summary>
        /// <param name="customerIDNatural">Natural Customer ID number</param>
        /// <returns>DOCustomer object.</returns>
        public DOCustomer GetCustomerByCustomerIDNatural(string customerIDNatural)
        {
            var expressions = new List<Expression<Func<DOCustomer, bool>>>();

            expressions.Add(x => x.CustomerIDNatural == customerIDNatural);

            // If several customers share the natural ID, the first one in the returned list wins;
            // null is returned when none match.
            return CurrentDACustomers.GetList(expressions).FirstOrDefault();
        }

        /// <summary>
        /// Ensures that the 'internal' properties of the DOCustomer object are filled.
        /// </summary>
        /// <param name="customer">The Customer to be checked.</param>
        /// <returns>A DOCustomer object containing filled 'internal' values.</returns>
        private DOCustomer GetCustomerInternal(DOCustomer customer)
        {
            if (customer != null)
            {
                customer.CustomFields = CurrentBRCustomField.GetCustomFieldValues(customer.CustomerID, MellelixEntity.Customer, true);
                customer.Thumbnails = CurrentResourceManager.GetImageThumbnails(customer.CustomerID, MellelixEntity.Customer);
                customer.Documents = CurrentResourceManager.GetDocuments(customer.CustomerID, MellelixEntity.Customer);
            }

            return customer;
        }

        /// <summary>
        /// Saves the specified Customer to the database.
        /// </summary>
        /// <param name="customer">The Customer object to be saved.</param>
        /// <returns>The specified Customer containing the new values.</returns>
        public DOCustomer SaveCustomer(DOCustomer customer)
        {
            return SaveCustomer(customer, false);
        }

        /// <summary>
        /// Saves the specified Customer to the database.
        /// </summary>
        /// <param name="customer">The Customer object to be saved.</param>
        /// <param name="overrideValidation">Saves to database despite failing validation.</param>
        /// <returns>The specified Customer containing the new values.</returns>
        public DOCustomer SaveCustomer(DOCustomer customer, bool overrideValidation)
        {
            // The stored copy is read before saving so the active to inactive change can be
            // detected below; it is null for a customer not yet in the database.
            var oldValueCustomer = GetCustomerByCustomerIDLite(customer.CustomerID);

            // Validation runs before any session is opened, so a rejected customer leaves nothing
            // written.
            ValidateCustomer(customer, overrideValidation, false);

            using (var session = CurrentDACustomers.OpenSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    //Set inactive date if active changes to inactive
                    if (!customer.IsActive && oldValueCustomer != null && oldValueCustomer.IsActive)
                        customer.InactiveDate = DateTime.Now;

                    //Clear inactive date if active customer
                    if (customer.IsActive)
                        customer.InactiveDate = GlobalConstants.MinimumDate;

                    // The customer is saved first so that CustomerID is assigned before it is
                    // copied onto custom fields and resources.
                    CurrentBRSecurity.SaveOrUpdate(session, customer);

                    if (customer.CustomFields != null)
                    {
                        foreach (var customFieldValue in customer.CustomFields)
                        {
                            // Custom field values always take the customer's ID here, which also
                            // links values created before the customer had an ID.
                            customFieldValue.EntityID = customer.CustomerID;

                            CurrentBRSecurity.SaveOrUpdate(session, customFieldValue);
                        }
                    }

                    if (customer.Thumbnails != null)
                    {
                        foreach (var resource in customer.Thumbnails)
                        {
                            //If the resource has already been saved, ignore it
                            if (resource.ResourceID == 0)
                            {
                                resource.EntityID = customer.CustomerID;
                                CurrentResourceManager.SaveResource(resource);
                            }
                        }
                    }

                    if (customer.Documents != null)
                    {
                        foreach (var resource in customer.Documents)
                        {
                            //If the resource has already been saved, ignore it
                            if (resource.ResourceID == 0)
                            {
                                resource.EntityID = customer.CustomerID;
                                CurrentResourceManager.SaveResource(resource);
                            }
                        }
                    }

                    // Nothing done through this session is committed unless every step above
                    // completes without an exception.
                    transaction.Commit();
                }
            }

            return customer;
        }

        /// <summary>
        /// Determines if the specified Customer passes all validation checks.
        /// </summary>
        /// <param name="customer">The Customer to be checked.</param>
        /// <param name="overrideValidation">true to suppress all validation rules when saving; otherwise, false.</param>
        /// <param name="suppressExceptions">If true, validation result is not thrown as an exception.</param>
        /// <returns>A Boolean indicating whether the validation passed.</returns>
        public bool ValidateCustomer(DOCustomer customer, bool overrideValidation, bool suppressExceptions)
        {
            bool results = true;

            if (!overrideValidation)
            {
                if (String.IsNullOrWhiteSpace(customer.CustomerCode))
                {
                    // When several rules fail, results holds the outcome of the last failing rule.
                    results = GetValidationResult(suppressExceptions, "Customer Code cannot be empty.");
                }

                // The customer's own ID is passed so that its existing record does not count as a
                // clash with itself.
                if (!IsCustomerCodeUnique(customer.CustomerCode, customer.CustomerID))
                {
                    results = GetValidationResult(suppressExceptions, "A customer with the specified code already exists.");
                }
            }

            return results;
        }
        #endregion
    }
}
