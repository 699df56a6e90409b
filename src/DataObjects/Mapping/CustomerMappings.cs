/*
 * Maps customers, invoices, associated contacts, custom field definitions and values, opening
 * balances with their tax, customer audit lines and payments. Most links to other records are
 * plain int ID columns that NHibernate reads and writes as numbers without loading anything. Only
 * three are mapped references. The customer and the associated contact each load their contact
 * detail eagerly and persist a new one along with themselves. A custom field value loads its field
 * definition read-only, over the same column that its CustomFieldID property already writes.
 */
using Mellelix.DataObjects.Customers;
using NHibernate.Mapping.ByCode;

namespace Mellelix.DataObjects.Mapping
{
    public class DOCustomerMap : DOBaseMap<DOCustomer>
    {
        public DOCustomerMap() : base("Customer", x => x.CustomerID)
        {
            Property(x => x.CustomerIDNatural);
            // Fields such as CustomerGroupID, SalesRepID, HeadOfficeCustomerID and
            // DefaultDeliveryAddressID are plain numbers. Changing one rewrites its column but
            // loads nothing, and the mapping does not check that the target row exists.
            Property(x => x.CustomerCode);
            // The customer's own contact detail is saved along with it.
            ManyToOne(x => x.ContactDetail, m => { m.Column("ContactDetailID"); m.Cascade(Cascade.Persist); m.Lazy(LazyRelation.NoLazy); });
            Property(x => x.AcceptsEMarketingContact);
            Property(x => x.CustomerAccountType);
            Property(x => x.CustomerGroupID);
            Property(x => x.CustomerTypeID);
            Property(x => x.DefaultLocationID);
            Property(x => x.ExcludeFromLoyaltyScheme);
            Property(x => x.ManagerID);
            Property(x => x.MarketingTypeID);
            Property(x => x.ReceivesNewsletter);
            Property(x => x.SalesRepID);
            Property(x => x.PromptNotes, m => m.Length(4000));
            Property(x => x.InternalNotes, m => m.Length(4000));
            Property(x => x.DefaultDeliveryAddressID);
            Property(x => x.TradingName);
            Property(x => x.LegalName);
            Property(x => x.PaymentTermsCount);
            Property(x => x.PaymentTermsEnum);
            Property(x => x.IsStopCredit);
            Property(x => x.DefaultPricingLevel);
            Property(x => x.DefaultDiscount);
            Property(x => x.UseDiscountMatrix);
            Property(x => x.HeadOfficeCustomerID);
            Property(x => x.AssociatedCustomerID);
            Property(x => x.OrderNumberRequired);
            Property(x => x.AllowBackorders);
            Property(x => x.IsInternationalCustomer);
            Property(x => x.AllowDirectDebits);
            Property(x => x.DirectDebitDay);
            Property(x => x.DirectDebitBankFormatEnum);
            Property(x => x.DirectDebitAccountNum);
            Property(x => x.CreditCardName);
            // Only the last four digits and the expiry month and year of a card have mapped
            // columns. No mapped column holds a full card number.
            Property(x => x.CreditCardNumLastFour);
            Property(x => x.CreditCardExpiryMonth);
            Property(x => x.CreditCardExpiryYear);
            Property(x => x.FinanceChargesEnum);
            Property(x => x.FinanceChargeRate);
            // Each direct debit reference, code and particulars item is mapped as two independent
            // columns, an ...Enum value and a ...Text value. Both are stored whatever the Enum
            // column says.
            Property(x => x.DirectDebitCustomerRefEnum);
            Property(x => x.DirectDebitCustomerRefText);
            Property(x => x.DirectDebitCustomerCodeEnum);
            Property(x => x.DirectDebitCustomerCodeText);
            Property(x => x.DirectDebitCustomerParticularsEnum);
            Property(x => x.DirectDebitCustomerParticularsText);
            Property(x => x.DirectDebitOurRefEnum);
            Property(x => x.DirectDebitOurRefText);
            Property(x => x.DirectDebitOurCodeEnum);
            Property(x => x.DirectDebitOurCodeText);
            Property(x => x.DirectDebitOurParticularsEnum);
            Property(x => x.DirectDebitOurParticularsText);
            Property(x => x.CreditLimit);
            Property(x => x.BankRef);
            Property(x => x.BankBranchRef);
            Property(x => x.LastSaleDate);
            Property(x => x.LastPaidDate);
            Property(x => x.TaxNumber);
            // InactiveDate sits beside the IsActive flag inherited from the base map, and the
            // mapping does not keep the two in step.
            Property(x => x.InactiveDate);
        }
    }

    /// <summary>
    /// ChargeToContactDetailID and DeliveryContactDetailID are plain IDs. Unlike the customer's own
    /// contact detail, these detail rows are neither loaded nor saved with the invoice.
    /// </summary>
    public class DOCustomerInvoiceMap : DOBaseMap<DOCustomerInvoice>
    {
        public DOCustomerInvoiceMap() : base("CustomerInvoice", x => x.InvoiceID)
        {
            Property(x => x.InvoiceNumber);
            Property(x => x.AuditNumber);
            Property(x => x.CustomerID);
            Property(x => x.ProductTransactionID);
            Property(x => x.ChargeToContactDetailID);
            Property(x => x.DeliveryContactDetailID);
            Property(x => x.Name);
            Property(x => x.Title);
            Property(x => x.Reference);
            Property(x => x.Delivery);
            Property(x => x.DeliveryDate);
            Property(x => x.DueDate);
            Property(x => x.EmailInvoice);
            Property(x => x.Freight);
            Property(x => x.Rounding);
            Property(x => x.Total);
            Property(x => x.IsHeld);
            Property(x => x.IsRecurring);
            Property(x => x.RecurringValue);
            Property(x => x.RecurringPeriodType);
            Property(x => x.JobID);
            // StatusDisplay is persisted like any other column, so its stored text changes only
            // when the invoice itself is saved.
            Property(x => x.StatusDisplay);
        }
    }

    public class DOAssociatedContactMap : DOBaseMap<DOAssociatedContact>
    {
        public DOAssociatedContactMap() : base("AssociatedContact", x => x.AssociatedContactID)
        {
            // ContactType and EntityID identify the owning record only as plain values; there is
            // no mapped reference to the owner.
            Property(x => x.ContactType);
            Property(x => x.EntityID);
            // Uses the same eager load and Persist cascade as the customer's contact detail, so
            // saving a new associated contact also saves its ContactDetailObject. Because only
            // Persist cascades, deleting the associated contact leaves the detail row in place.
            ManyToOne(x => x.ContactDetailObject, m => { m.Column("ContactDetailID"); m.Cascade(Cascade.Persist); m.Lazy(LazyRelation.NoLazy); });
        }
    }

    public class DOCustomFieldMap : DOBaseMap<DOCustomField>
    {
        public DOCustomFieldMap() : base("CustomField", x => x.CustomFieldID)
        {
            Property(x => x.Entity);
            Property(x => x.EntityTypeID);
            Property(x => x.FieldDisplayName);
        }
    }

    public class DOCustomFieldValueMap : DOBaseMap<DOCustomFieldValue>
    {
        public DOCustomFieldValueMap() : base("CustomFieldValue", x => x.CustomFieldValueID)
        {
            Property(x => x.CustomFieldID);
            // This is a read-only view of the CustomFieldID column: to change the field, set
            // CustomFieldID, because assigning CustomField alone writes nothing. Two mappings may
            // share one column only because this one is neither inserted nor updated.
            ManyToOne(x => x.CustomField, m => { m.Column("CustomFieldID"); m.Insert(false); m.Update(false); m.Lazy(LazyRelation.NoLazy); });
            Property(x => x.Entity);
            Property(x => x.EntityID);
            Property(x => x.Value, m => m.Length(4000));
        }
    }

    public class DOCustomerOpenMap : DOBaseMap<DOCustomerOpen>
    {
        public DOCustomerOpenMap() : base("CustomerOpen", x => x.CustomerOpenID)
        {
            Property(x => x.TransactionDate);
            Property(x => x.Credit);
            Property(x => x.Description);
            Property(x => x.AuditNumber);
        }
    }

    /// <summary>
    /// Opening balance rows and their tax rows have no mapped relation to each other; both simply
    /// carry AuditNumber as a plain column.
    /// </summary>
    public class DOCustomerOpenTaxMap : DOBaseMap<DOCustomerOpenTax>
    {
        public DOCustomerOpenTaxMap() : base("CustomerOpenTax", x => x.CustomerOpenTaxID)
        {
            Property(x => x.TaxAmount);
            Property(x => x.FinTaxGroupID);
            Property(x => x.FinTaxRateID);
            Property(x => x.AuditNumber);
        }
    }

    public class DOCustomerAuditMap : DOBaseMap<DOCustomerAudit>
    {
        public DOCustomerAuditMap() : base("CustomerAudit", x => x.CustomerAuditID)
        {
            Property(x => x.TransactionDate);
            Property(x => x.Debit);
            Property(x => x.Credit);
            Property(x => x.Description);
            Property(x => x.AuditNum);
            Property(x => x.Matched);
        }
    }

    public class DOCustomerPaidMap : DOBaseMap<DOCustomerPaid>
    {
        public DOCustomerPaidMap() : base("CustomerPaid", x => x.CustomerPaidID)
        {
            Property(x => x.TransactionDate);
            Property(x => x.AmountTotal);
            Property(x => x.Description);
            Property(x => x.AuditNumber);
        }
    }
}
