/*
 * Holds one customer's record as settable properties on a DOBase subclass: identity and contact,
 * trading and pricing defaults, payment terms, direct debit and card details, finance charges and
 * credit. The class checks nothing and links nothing by itself. Related rows such as group, type,
 * location, manager or sales rep are plain int IDs. Enum-typed fields take their choices from the
 * enums in CustomerEnums.
 */
using System;
using System.Collections.Generic;

namespace Mellelix.DataObjects.Customers
{
    /// <summary>
    /// A customer: its account, trading, payment source, direct debit and credit details.
    /// </summary>
    public class DOCustomer : DOBase
    {
        /// <summary>
        /// An int kept apart from CustomerIDNatural, the string the user sees.
        /// </summary>
        public int CustomerID { get; set; }
        /// <summary>The customer ID shown to the user (auto numbered or typed in).</summary>
        public string CustomerIDNatural { get; set; }
        public string CustomerCode { get; set; }
        public DOContactDetail ContactDetail { get; set; }

        public bool AcceptsEMarketingContact { get; set; }
        /// <summary>
        /// A new object starts as Cash, since Cash is the enum's 0 value.
        /// </summary>
        public CustomerAccountType CustomerAccountType { get; set; }
        public int CustomerGroupID { get; set; }
        public int CustomerTypeID { get; set; }
        public int DefaultLocationID { get; set; }
        public bool ExcludeFromLoyaltyScheme { get; set; }
        public int ManagerID { get; set; }
        public int MarketingTypeID { get; set; }
        public bool ReceivesNewsletter { get; set; }
        public int SalesRepID { get; set; }
        public string PromptNotes { get; set; }
        public string InternalNotes { get; set; }
        public int DefaultDeliveryAddressID { get; set; }
        public string TradingName { get; set; }
        public string LegalName { get; set; }
        /// <summary>
        /// A number of days whose meaning PaymentTermsEnum sets: 20 with DaysAfterInvoice counts 20
        /// days from the invoice, and 20 with DaysAfterEndOfMonth counts 20 days from month end.
        /// </summary>
        public int PaymentTermsCount { get; set; }
        public CustomerPaymentTermType PaymentTermsEnum { get; set; }
        public bool IsStopCredit { get; set; }
        public int DefaultPricingLevel { get; set; }
        public decimal DefaultDiscount { get; set; }
        public bool UseDiscountMatrix { get; set; }
        public int HeadOfficeCustomerID { get; set; }
        public int AssociatedCustomerID { get; set; }
        public bool OrderNumberRequired { get; set; }
        public bool AllowBackorders { get; set; }
        public bool IsInternationalCustomer { get; set; }

        public bool AllowDirectDebits { get; set; }
        public int DirectDebitDay { get; set; }
        /// <summary>
        /// A plain int rather than an enum type, so any integer can be stored here.
        /// </summary>
        public int DirectDebitBankFormatEnum { get; set; }
        public string DirectDebitAccountNum { get; set; }
        public string CreditCardName { get; set; }
        /// <summary>
        /// Kept as a string, so leading zeros such as "0042" survive.
        /// </summary>
        public string CreditCardNumLastFour { get; set; }
        public int CreditCardExpiryMonth { get; set; }
        public int CreditCardExpiryYear { get; set; }

        /// <summary>
        /// Defaults to NoFinanceCharge (0); FinanceChargeRate is a separate decimal that this class
        /// does not tie to the choice.
        /// </summary>
        public CustomerFinanceCharges FinanceChargesEnum { get; set; }
        public decimal FinanceChargeRate { get; set; }
        /// <summary>
        /// The customer-side fields use CustomerDirectDebitTheirs, and each enum sits beside a
        /// string field with the same prefix.
        /// </summary>
        public CustomerDirectDebitTheirs DirectDebitCustomerRefEnum { get; set; }
        public string DirectDebitCustomerRefText { get; set; }
        public CustomerDirectDebitTheirs DirectDebitCustomerCodeEnum { get; set; }
        public string DirectDebitCustomerCodeText { get; set; }
        public CustomerDirectDebitTheirs DirectDebitCustomerParticularsEnum { get; set; }
        public string DirectDebitCustomerParticularsText { get; set; }
        /// <summary>
        /// The our-side fields use CustomerDirectDebitOurs, which has the same numbers as
        /// CustomerDirectDebitTheirs but is a distinct type, so the two need a cast to be assigned
        /// to each other.
        /// </summary>
        public CustomerDirectDebitOurs DirectDebitOurRefEnum { get; set; }
        public string DirectDebitOurRefText { get; set; }
        public CustomerDirectDebitOurs DirectDebitOurCodeEnum { get; set; }
        public string DirectDebitOurCodeText { get; set; }
        public CustomerDirectDebitOurs DirectDebitOurParticularsEnum { get; set; }
        public string DirectDebitOurParticularsText { get; set; }

        public decimal CreditLimit { get; set; }
        public string BankRef { get; set; }
        public string BankBranchRef { get; set; }
        /// <summary>
        /// These dates are not nullable, so a date never set reads as DateTime.MinValue.
        /// </summary>
        public DateTime LastSaleDate { get; set; }
        public DateTime LastPaidDate { get; set; }
        public string TaxNumber { get; set; }
        public DateTime InactiveDate { get; set; }

        /// <summary>Delivery addresses (not persisted with the customer).</summary>
        public List<DOAssociatedContact> DeliveryAddresses { get; set; }
        /// <summary>Filled by the business rules, saved by SaveCustomer.</summary>
        public List<DOCustomFieldValue> CustomFields { get; set; }
        /// <summary>Filled by the business rules, saved by SaveCustomer.</summary>
        public List<DOResource> Thumbnails { get; set; }
        /// <summary>Filled by the business rules, saved by SaveCustomer.</summary>
        public List<DOResource> Documents { get; set; }
    }
}
