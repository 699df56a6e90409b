/*
 * Imports legacy data into the application by running SQL queries through
 * CurrentDAFoxproDataConverter.GetDataTable and turning each returned row into business objects
 * that the business-rule layer saves: customer invoices with their stock transaction lines,
 * product locations, and products. Each public import method reports progress through callback,
 * reads fields with GetValueFromRow, and mostly parses them with TryParse so blank or malformed
 * values fall back to defaults. Each returns a status string that becomes an error message if an
 * exception escapes its loop. Invoice import resolves customers, products, locations and tax
 * groups by code or ID, so it links only records that already exist. Private helpers shape note,
 * subtotal and trade-in lines and gather serial-tracked product components for build-up lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Data;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Hql.Ast.ANTLR;
using NHibernate.Linq;
using NHibernate.Transform;
using Mellelix.BFProxy;
using Mellelix.BRGeneral;
using Mellelix.BRGeneral.Interfaces;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.Products;
using Mellelix.DataObjects.Transient;
using Mellelix.DataAccess;
using Mellelix.CommonUtilities;
using NHibernate;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6 : BRConversionBase, IDataConverter
    {
        /// <summary>
        /// Builds an invoice and a product transaction for every invidx row, loads that invoice's
        /// invln rows by link, and saves both together only when a customer was found and the
        /// invoice number is unique. Each skipped invoice appends a reason to the returned string.
        /// Any exception ends the whole import, and invoices still unprocessed are not attempted.
        /// </summary>
        public string ImportCustomerInvoices()
        {
            // Skip reasons are appended to this text, so a result that reports skips still starts
            // with the success message.
            string returnedError = "Customer Invoices Imported";
            // Declared outside the try so the catch can report the zero-based index of the invoice
            // row being processed; it stays 0 when the failure happens before the loop, for
            // example in a query.
            int rowIndex = 0;
            try
            {
                
                // Add to the progress dialog that we're importing basic information             
                callback.OnProgressUpdate(String.Format("Importing Customer Invoices"));           

                // One builder is reused for every query, so it is cleared before each new
                // statement; without that the next SELECT would be appended to the previous one.
                System.Text.StringBuilder sqlExecString = new System.Text.StringBuilder();

                #region Fetch CustomerInvoices
                //now lets grab all the CustomerInvoices
                sqlExecString.Append(
                    " SELECT invidx.debtor, invidx.invnum, invidx.name, invidx.link, invidx.recurring, invidx.hold, invidx.freight, invidx.rounding, invidx.audit,")
                    .Append(" invidx.u1, invidx.u2, invidx.u3, invidx.u4, invidx.u5, invidx.u6, invidx.due, invidx.ref, invidx.method, invidx.jmjobid, invidx.hold,")
                    .Append(" invidx.date1, invidx.date2, invidx.invtitle, invidx.ddate, invidx.psemailw, invidx.freqnum, invidx.freqtype, invidx.link, invidx.delalink,")
                    .Append(" invidx.date, invidx.total, invidx.posted, invidx.ref, invidx.ordnum, invidx.location")
                    .Append(" FROM invidx");
                // The whole invidx table is loaded into memory before any invoice is processed.
                DataTable dtCustomerInvoices = CurrentDAFoxproDataConverter.GetDataTable(
                                              sqlExecString.ToString());
                #endregion

                // The builder still holds the invoice query at this point.
                sqlExecString.Clear();

                #region Fetch CustomerInvoice Custom Field Names
                //grab the custom field names
                sqlExecString.Append(
                    " SELECT fldnames.itext1, fldnames.itext2, fldnames.itext3, fldnames.itext4, fldnames.itext5, fldnames.itext6,")
                    .Append(" fldnames.iline1, fldnames.iline2, fldnames.iline3, fldnames.iline4, fldnames.idate1, fldnames.idate2")
                    .Append(" FROM fldnames");
                // fldnames holds the labels the user gave to the invoice custom-field slots
                // (itext, iline and idate columns).
                DataTable dtCustomerInvoiceCustomFieldNames = CurrentDAFoxproDataConverter.GetDataTable(sqlExecString.ToString());
                #endregion

                // Only the first fldnames row is used; if fldnames is empty, Rows[0] throws and
                // the catch reports an error at row 0 before any invoice is imported.
                DataRow dtCustomNamesRow = dtCustomerInvoiceCustomFieldNames.Rows[0];

                // First create the Custom Fields if the fldnames table has a different set                                    
                this.CreateCustomerInvoiceCustomFields(dtCustomNamesRow);

                // An empty invidx table skips the loop and returns the success message unchanged.
                if (dtCustomerInvoices.Rows.Count > 0)
                {
                    // Now Loop through the CustomerInvoices and insert them into Reflex
                    foreach (DataRow dr in dtCustomerInvoices.Rows)
                    {
                        // IndexOf is zero-based, so with 3 rows the dialog shows "0 of 3", "1 of
                        // 3" and "2 of 3".
                        callback.OnProgressUpdate(String.Format("Importing Customer Invoice {0} of {1}"
                            , dtCustomerInvoices.Rows.IndexOf(dr)
                            , dtCustomerInvoices.Rows.Count));
                        // Kept up to date for the catch message.
                        rowIndex = dtCustomerInvoices.Rows.IndexOf(dr);
                        DOCustomerInvoice customerInvoice = CurrentBRCustomers.CreateCustomerInvoice();

                        // Customer Invoice ID 0 = New ID
                        customerInvoice.InvoiceID = 0;

                        // Unlike most fields, audit uses int.Parse, so a blank or non-numeric
                        // value throws and ends the whole import at this row.
                        int currentAuditNumber = int.Parse(GetValueFromRow(dr, "audit"));
                        customerInvoice.AuditNumber = currentAuditNumber;//Reflex lineitems and invoice number column are one to one.

                        // The transaction carries the stock lines and is saved together with the
                        // invoice by SaveCustomerInvoiceAtomic.
                        DOProductTransaction currentProductTransaction = CurrentBRProducts.CreateProductTransaction(ProductTransactionType.CustomerInvoice);
                        // A fresh list, so the lines appended below start from empty.
                        currentProductTransaction.TransactionLines = new List<DOProductTransactionLine>();

                        // When the parse fails, TryParse sets transactionDate to
                        // DateTime.MinValue, not MinimumDate, and the transaction keeps the date it
                        // was created with; the lines' tax rates are looked up for the transaction's
                        // date.
                        DateTime transactionDate = GlobalConstants.MinimumDate;
                        // The lower bound also rejects dates that parse but fall before
                        // GlobalConstants.MinimumDate; those rows keep the transaction's default
                        // date as well.
                        if (DateTime.TryParse(GetValueFromRow(dr, "date"), out transactionDate) && transactionDate >= GlobalConstants.MinimumDate)
                        {
                            currentProductTransaction.TransactionDate = transactionDate;
                        }

                        currentProductTransaction.OrderNumber = GetValueFromRow(dr, "ordnum");
                        // The same audit number is copied to the invoice, the transaction and each
                        // line below.
                        currentProductTransaction.AuditNumber = currentAuditNumber;
                        
                        int productLocationId = 0;
                        // A blank or non-numeric location parses to 0.
                        int.TryParse(GetValueFromRow(dr, "location"), out productLocationId);
                        if (productLocationId != 0)
                        {
                            currentProductTransaction.LocationFromObject = this.CurrentBRProducts.GetProductLocationByProductLocationID(productLocationId);
                            // The ID is set even when the lookup returns null, so an unknown
                            // location number is kept without an address object.
                            currentProductTransaction.LocationFromID = productLocationId;
                            if (currentProductTransaction.LocationFromObject != null)
                            {
                                currentProductTransaction.LocationFromAddressObject = currentProductTransaction.LocationFromObject.AddressDetail;
                            }

                        }
                        // With no location the transaction falls back to location ID 1, and
                        // LocationFromAddressObject is left unset.
                        if (productLocationId == 0)
                        {
                            currentProductTransaction.LocationFromID = 1;
                        }

                        double currentTotal = 0;
                        // A blank or non-numeric total gives 0. The same value goes to the invoice
                        // as decimal and to the transaction as double, and later decides whether
                        // line discounts are converted.
                        double.TryParse(GetValueFromRow(dr, "total"), out currentTotal);
                        
                        customerInvoice.Total = (decimal)currentTotal;
                        currentProductTransaction.TransactionTotal = currentTotal;

                        int customerId = 0;
                        // Set to 0 first so an unmatched or blank debtor code leaves 0, which
                        // makes the save check below skip this invoice.
                        customerInvoice.CustomerID = customerId;
                        string customerCode = GetValueFromRow(dr, "debtor");
                        // A blank debtor code is not looked up, so the invoice keeps CustomerID 0.
                        DOCustomer customer = string.IsNullOrEmpty(customerCode) ? null : CurrentBRCustomers.GetCustomerByCustomerIDNatural(customerCode);
                        if ( customer!= null)
                        {
                            customerInvoice.CustomerObject = customer;
                            customerId = customer.CustomerID;
                            customerInvoice.CustomerID = customerId;
                        }
                         
                        DateTime dueDate = GlobalConstants.MinimumDate;
                        // Same rule as the transaction date: an unparsed or too-early due date
                        // leaves the DueDate set by CreateCustomerInvoice.
                        if (DateTime.TryParse(GetValueFromRow(dr, "due"), out dueDate) && dueDate >= GlobalConstants.MinimumDate) 
                        {
                            customerInvoice.DueDate = dueDate;
                        }

                        customerInvoice.InvoiceNumber = GetValueFromRow(dr, "invnum");
                        customerInvoice.Name = GetValueFromRow(dr, "name");
                        customerInvoice.Title = GetValueFromRow(dr, "invtitle");
                        customerInvoice.Total = (decimal)currentTotal;

                        #region Statues and Booleans
                        int posted = 0;
                        // Only the integer 0 or a non-integer value gives Pending; "1" gives
                        // Posted, while text such as "True" fails int.TryParse, parses to 0 and
                        // also gives Pending.
                        int.TryParse(GetValueFromRow(dr, "posted"), out posted);
                        if (posted == 0) 
                        {
                            customerInvoice.StatusDisplay = "Pending";                            
                        }
                        else
                        {
                            customerInvoice.StatusDisplay = "Posted";
                        }                        

                        customerInvoice.Reference = GetValueFromRow(dr, "ref");

                        bool isRecurring = false;
                        // bool.TryParse accepts only "True" or "False" in any letter case, so
                        // values such as "1", "Y" or "T" give false.
                        bool.TryParse(GetValueFromRow(dr, "recurring"), out isRecurring);
                        customerInvoice.IsRecurring = isRecurring;

                        int recurringValue = 0;
                        int.TryParse(GetValueFromRow(dr, "freqnum"), out recurringValue);
                        customerInvoice.RecurringValue = recurringValue;

                        int recurringType = 0;
                        int.TryParse(GetValueFromRow(dr, "freqtype"), out recurringType);
                        // Daily is the default; freqtype is cast to the enum only when it lies
                        // above Daily and at or below Yearly, so any other number, or a blank
                        // parsed as 0 outside that range, stays Daily.
                        customerInvoice.RecurringPeriodType = CustomerInvoiceRecurringPeriodType.Daily;
                        if (recurringType > (int)CustomerInvoiceRecurringPeriodType.Daily && recurringType <= (int)CustomerInvoiceRecurringPeriodType.Yearly)
                        {
                            customerInvoice.RecurringPeriodType = (CustomerInvoiceRecurringPeriodType)recurringType;
                        }

                        bool isHeld = false;
                        // Same bool.TryParse rule as recurring: only "True" gives a held invoice.
                        bool.TryParse(GetValueFromRow(dr, "hold"), out isHeld);
                        customerInvoice.IsHeld = isHeld;

                        #endregion

                        decimal freight = 0;
                        // decimal.TryParse uses the current culture, so the decimal separator must
                        // match it; failures give 0.
                        decimal.TryParse(GetValueFromRow(dr, "freight"), out freight);
                        customerInvoice.Freight = freight;

                        decimal rounding = 0;
                        decimal.TryParse(GetValueFromRow(dr, "rounding"), out rounding);
                        customerInvoice.Rounding = rounding;

                        // The method column is copied as the delivery text.
                        customerInvoice.Delivery = GetValueFromRow(dr, "method");
                        int jobID = 0;
                        // A blank or non-numeric job ID gives 0.
                        int.TryParse(GetValueFromRow(dr, "jmjobid"), out jobID);
                        customerInvoice.JobID = jobID;
                        DateTime deliveryDate = GlobalConstants.MinimumDate;
                        // Same date rule as due date: unparsed or too-early delivery dates leave
                        // the default.
                        if (DateTime.TryParse(GetValueFromRow(dr, "ddate"), out deliveryDate) && deliveryDate >= GlobalConstants.MinimumDate) 
                        {
                            customerInvoice.DeliveryDate =deliveryDate;
                        }
                        bool emailInvoice = false;
                        // Same bool.TryParse rule: only "True" sets EmailInvoice.
                        bool.TryParse(GetValueFromRow(dr, "psemailw"), out emailInvoice);
                        customerInvoice.EmailInvoice = emailInvoice;

                        // The custom field values are loaded for this invoice's ID, which is 0 for
                        // a new invoice. The FoxPro values are then written
                        // over them using the field names row.
                        customerInvoice.CustomFields = this.CurrentBRCustomField.GetCustomFieldValues(customerInvoice.InvoiceID, MellelixEntity.CustomerInvoice, false);
                        SetCustomerInvoiceCustomFieldValues(customerInvoice, dr, dtCustomNamesRow);


                        // Setup from Customer
                        List<DOAssociatedContact> associatedContacts = this.CurrentBRCommon.GetAssociatedContactsByTypeAndEntityID(AssociatedContactType.Customer, customerId, false);
                        // SingleOrDefault throws if more than one contact is marked default, which
                        // ends the whole import via the catch.
                        DOAssociatedContact primary = associatedContacts.SingleOrDefault(x => x.ContactDetailObject.IsDefault);
                        // A deep copy of the default contact, or an empty contact when there is
                        // none, is made so the delivery contact is a separate object; ID and
                        // Version are reset to 0 on it.
                        DOContactDetail newDeliverTo = (primary == null) ? CurrentBRSecurity.CreateContactDetail() : Mellelix.CommonUtilities.GlobalFunctions.DeepClone<DOContactDetail>(primary.ContactDetailObject);
                        newDeliverTo.ContactDetailID = 0;
                        newDeliverTo.Version = 0;
                        // Because the ID was just reset, this is always 0 here; the contact object
                        // itself is passed to SaveCustomerInvoiceAtomic.
                        customerInvoice.DeliveryContactDetailID = newDeliverTo.ContactDetailID;

                        // Setup Charge/Delivery Details
                        DOContactDetail newChargeTo = new DOContactDetail();
                        if (customerInvoice.CustomerObject != null && customerInvoice.CustomerObject.ContactDetail != null)
                        {
                            newChargeTo = Mellelix.CommonUtilities.GlobalFunctions.DeepClone<DOContactDetail>(customerInvoice.CustomerObject.ContactDetail);
                            newChargeTo.ContactDetailID = 0;
                            newChargeTo.Version = 0;

                            // Always 0 here, as the ID was reset above.
                            customerInvoice.ChargeToContactDetailID = newChargeTo.ContactDetailID;
                        }


                        // Get Customer Invoice Lines
                        #region Fetch CustomerInvoice Lines
                        int linkAccess = int.Parse(GetValueFromRow(dr, "link"));
                        sqlExecString.Clear();

                        // One line query runs per invoice; the link is an int, so only its digits
                        // and sign go into the SQL text.
                        String where = " FROM invln where invln.link = " + linkAccess + " ";
                        //now lets grab all the CustomerInvoices
                        sqlExecString.Append(
                            " SELECT invln.link, invln.extend, invln.code, invln.desc, invln.qty, invln.rate, invln.cost, invln.note, invln.serial, invln.serialc, invln.doldisc,")
                            .Append(" invln.bldupid, invln.bldup, invln.gstcode")
                            .Append(where);
                        DataTable dtCustomerInvoiceLinesAccess = CurrentDAFoxproDataConverter.GetDataTable(
                                                                  sqlExecString.ToString());
                        #endregion
                        # region FetchTaxGroupID
                        // Tax groups are reloaded for every invoice and the list is handed to
                        // GetTaxGroupID for each line.
                        List<DOFinTaxGroup> taxGroups = this.CurrentBRFinancial.GetTaxGroups(false);
                        # endregion
                        #region Setup CustomerInvoice Lineitems
                        if (dtCustomerInvoiceLinesAccess.Rows.Count > 0)
                        {
                            // Loop through all the CustomerInvoice Lines and Insert them
                            foreach (DataRow dr_lines in dtCustomerInvoiceLinesAccess.Rows)
                            {
                                // A blank or non-numeric bldupid gives 0, so such lines are never
                                // treated as build-up headers here.
                                int buildUpID = 0;
                                int.TryParse(GetValueFromRow(dr_lines, "bldupid"), out buildUpID);
                                // The code is trimmed so the "/N", "/S", "/B", "/T" and "/P"
                                // comparisons below are not defeated by padding.
                                string lineCode = GetValueFromRow(dr_lines, "code").Trim();
                                
                                // A build-up "/B" row is dropped before any line object is made; a
                                // lower-case "/b" is dropped further down instead.
                                if (buildUpID > 0 && lineCode.Equals("/B"))
                                {
                                    continue;
                                }                          

                                // Reset reflex line
                                DOProductTransactionLine currentPoLine = CurrentBRProducts.CreateProductTransactionLine(currentProductTransaction.ProductTransactionID, 0);

                                // This fix is to force a lookup of the product based on the code as the System doesn't always find it
                                if (currentPoLine.ProductObject == null && !String.IsNullOrWhiteSpace(lineCode))
                                {
                                    currentPoLine.ProductObject = CurrentBRProducts.GetProductByProductCode(lineCode);
                                }

                                // The serial flag is stored only when a product was found, and is
                                // set on the product object, not on the line.
                                if (currentPoLine.ProductObject != null)
                                {

                                    bool trackSerialNumbers = false;
                                    bool.TryParse(GetValueFromRow(dr_lines, "serial"), out trackSerialNumbers);
                                    currentPoLine.ProductObject.TrackPurchasedSerialNumbers = trackSerialNumbers;
                                }
                                
                                // This default quantity is always replaced, by the parsed qty below
                                // or by 0 on note and subtotal lines. A blank qty gives 0, not the
                                // default.
                                currentPoLine.Quantity = currentApplicationSettingContext.Products_DefaultInvoiceQuantity;
                                // Lines share the invoice's audit number.
                                currentPoLine.AuditNumber = currentAuditNumber;
                                string lineComment = GetValueFromRow(dr_lines, "note");
                                string lineDescription = GetValueFromRow(dr_lines, "desc");

                                # region Set Tax Group
                                // GetTaxGroupID maps the gstcode to one of the loaded tax groups
                                // using the current application settings.
                                currentPoLine.TaxGroupID = this.GetTaxGroupID(GetValueFromRow(dr_lines, "gstcode"), taxGroups, this.CurrentBRSecurity.GetApplicationSettingsContext());
                                // The rate comes from the transaction date, so lines get the rate
                                // in effect on the invoice date when that parsed. TaxRateID is
                                // left unset when no rate is found.
                                DOFinTaxRate taxRate = this.CurrentBRFinancial.GetTaxRateByTaxGroupID(currentPoLine.TaxGroupID, currentProductTransaction.TransactionDate);
                                if (taxRate != null) { currentPoLine.TaxRateID = taxRate.FinTaxRateID; }
                                # endregion


                                // Marks note and subtotal lines so the amount and product fields
                                // below are not copied onto them.
                                bool isSpecialLine = false;
                                // "/N".ToLower() is "/n", so both letter cases of each special
                                // code are accepted.
                                if (lineCode.Equals("/N") || lineCode.Equals("/N".ToLower()))
                                {
                                    // The invln note text becomes the line's Notes; quantity and
                                    // rate are zeroed there, so its total is 0.
                                    this.SetupNoteLine(currentPoLine, lineComment);
                                    isSpecialLine = true;
                                }
                                // A "/S" line becomes a subtotal line with the "/S" code.
                                if (lineCode.Equals("/S") || lineCode.Equals("/S".ToLower()))
                                {
                                    this.SetUpSubtotalLine(currentPoLine);
                                    isSpecialLine = true;
                                }

                                // "/B", "/T" and "/P" lines in either case are dropped after the
                                // tax lookup and never added to the transaction.
                                if (lineCode.Equals("/B") || lineCode.Equals("/B".ToLower()))
                                {
                                    continue;
                                }
                                if (lineCode.Equals("/T") || lineCode.Equals("/T".ToLower()))
                                {
                                    continue;
                                }
                                if (lineCode.Equals("/P") || lineCode.Equals("/P".ToLower()))
                                {
                                    continue;
                                }

                                // Ordinary lines take the FoxPro code as their product code, and
                                // their notes are cleared, so "note" is kept only on "/N" lines.
                                // Note and subtotal lines keep their setup: the amounts, description
                                // and serial number below are taken only for ordinary lines.
                                if (!isSpecialLine)
                                {
                                    currentPoLine.ProductCode = lineCode;
                                    currentPoLine.Notes = string.Empty;

                                    #region Some Number Based Stuff
                                    double extendedPriceLine = 0;
                                    double.TryParse(GetValueFromRow(dr_lines, "extend"), out extendedPriceLine);
                                    // The source's extended value is stored as the line total as
                                    // given; it is not recomputed from quantity and rate.
                                    currentPoLine.TransactionLineTotal = extendedPriceLine;


                                    currentPoLine.ProductIDReference = currentProductTransaction.ProductTransactionID;
                                    currentPoLine.ProductDescription = lineDescription;

                                    double quantity = 0;
                                    double.TryParse(GetValueFromRow(dr_lines, "qty"), out quantity);
                                    // A blank or non-numeric quantity gives 0 here, replacing the
                                    // default set earlier.
                                    currentPoLine.Quantity = quantity;

                                    double rate = 0;
                                    double.TryParse(GetValueFromRow(dr_lines, "rate"), out rate);
                                    currentPoLine.Rate = rate;

                                    double cost = 0;
                                    double.TryParse(GetValueFromRow(dr_lines, "cost"), out cost);
                                    currentPoLine.Cost = cost;

                                    // serialc holds the serial number text; serial is the tracking
                                    // flag read earlier.
                                    currentPoLine.SerialNumber = GetValueFromRow(dr_lines, "serialc");

                                    // Ordinary lines are typed as Product.
                                    currentPoLine.TransactionLineType = ProductTransactionLineType.Product;
                                
                                    // Correct incorrect calculation in v 6.0
                                    // Example: If the line pre disc/total was $100 and there was a $10 discount previously the result was 90%, where it should have been 10%.
                                
                                    double discountDollar = 0;
                                    // The dollar discount becomes a percentage of the extended
                                    // value, rounded to 4 places: doldisc 10 on extend 100 gives
                                    // 10.0, and doldisc 3 on extend 7 gives 42.8571.
                                    double.TryParse(GetValueFromRow(dr_lines, "doldisc"), out discountDollar);
                                    if (discountDollar > 0 && extendedPriceLine > 0)
                                    {
                                        // The percentage is taken only when the invoice total is
                                        // above 0, so invoices with zero or negative totals get 0%
                                        // even when doldisc is set.
                                        currentPoLine.DiscountPercentage = (currentTotal > 0) ? (Math.Round((discountDollar / extendedPriceLine) * 100,4)) : 0;

                                    }
                                    else
                                    {
                                        currentPoLine.DiscountPercentage = 0;
                                    }                     
                                    #endregion
                                }
                                // Inserting at Count appends, so lines keep the order the query
                                // returned them.
                                currentProductTransaction.TransactionLines.Insert(currentProductTransaction.TransactionLines.Count, currentPoLine);
                            }
                        }
                        #endregion
                        // Requires a matched customer and a non-blank invoice number; otherwise
                        // nothing is saved and a reason is appended.
                        if (customerInvoice.CustomerID != 0 && !String.IsNullOrWhiteSpace(customerInvoice.InvoiceNumber))
                        {
                            // InvoiceID is still 0, so the number is checked against the existing
                            // invoices.
                            if(this.CurrentBRCustomers.IsInvoiceNumberUnique(customerInvoice.InvoiceNumber, customerInvoice.InvoiceID))
                            {
                                // Saves the invoice, its transaction with all lines, and the
                                // charge-to and delivery contacts in one call.
                                this.CurrentBRCustomers.SaveCustomerInvoiceAtomic(customerInvoice, currentProductTransaction, newChargeTo, newDeliverTo);
                            }
                            else
                            {
                                // Each skip adds one line of text ending in a newline, so several
                                // skips give one line each after the success message.
                                returnedError = returnedError + String.Format("Customer Invoice '{0}' was not imported as the Invoice number {1} is not unique.{2}"
                                                        , customerInvoice.Name
                                                        , customerInvoice.InvoiceNumber
                                                        , System.Environment.NewLine);

                            }

                        }
                        else
                        {
                            returnedError = returnedError + String.Format("Customer Invoice '{0}' was not imported as it doesn't have an ID or Customer Code.{1}"
                                                    , customerInvoice.Name
                                                    , System.Environment.NewLine);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This replaces the whole accumulated message, so skip reasons recorded before the
                // failure are lost; rowIndex is zero-based.
                returnedError = String.Format("Error importing Customer Invoices at row {0}{1}{2}"
                                , rowIndex.ToString()
                                , System.Environment.NewLine
                                , ex.Message);
            }
            return returnedError;
        }

        /// <summary>
        /// Creates a location for each locations row with a non-blank name other than "**
        /// Unassigned **" and a non-zero locnum, copies its account IDs, active flag and address,
        /// and saves it. An exception ends the rest of the import and replaces the success text.
        /// </summary>
        public string ImportProductLocations()
        {
            string returnedError = "Product locations Imported";
            try
            {
                callback.OnProgressUpdate(String.Format("Importing Product Locations"));
                
                System.Text.StringBuilder sqlExecString = new System.Text.StringBuilder();
                sqlExecString.Append(" SELECT locnum, name, add1, add2, add3, add4, postcode, phone, fax, active, sales, purch, cstock, emailaddr, contact")
                    .Append(" FROM locations ");
                DataTable dtLocations = CurrentDAFoxproDataConverter.GetDataTable(sqlExecString.ToString());

                if (dtLocations.Rows.Count > 0)
                {
                    // Now Loop through the locations and insert them into Reflex
                    foreach (DataRow dr in dtLocations.Rows)
                    {
                        callback.OnProgressUpdate(String.Format("Importing Product Location {0} of {1}"
                            , dtLocations.Rows.IndexOf(dr)
                            , dtLocations.Rows.Count));
                        string locationDescription = GetValueFromRow(dr, "name");
                        // The "** Unassigned **" placeholder row and nameless rows are never
                        // imported.
                        if (locationDescription != "** Unassigned **" && !String.IsNullOrEmpty(locationDescription))
                        {
                            DOProductLocation newLocation = this.CurrentBRProducts.CreateProductLocation();
                            int locationNumber = 0;
                            
                            newLocation.Description= locationDescription;
                            
                            bool isActive = false;
                            // Same bool.TryParse rule: only "True" or "False" parse, so "1" gives
                            // an inactive location.
                            bool.TryParse(GetValueFromRow(dr, "active"), out isActive);

                            newLocation.IsActive = isActive;
                            
                            string locationSalesAccount = GetValueFromRow(dr, "sales");
                            // Blank account fields leave the default IDs; non-numeric text makes
                            // Convert.ToInt32 throw, ending the import for every remaining
                            // location.
                            if (!String.IsNullOrEmpty(locationSalesAccount))
                            {
                                newLocation.SalesAccountID =  Convert.ToInt32(locationSalesAccount);
                            }
                            string locationPurchAccount = GetValueFromRow(dr, "purch");
                            if (!String.IsNullOrEmpty(locationPurchAccount))
                            {
                                newLocation.PurchasesAccountID = Convert.ToInt32(locationPurchAccount);
                            }
                            string locationClosingStockAccount = GetValueFromRow(dr, "cstock");
                            if (!String.IsNullOrEmpty(locationClosingStockAccount))
                            {
                                newLocation.ClosingStockAccountID = Convert.ToInt32(locationClosingStockAccount);
                            }

                            // The parsed number is not assigned to the location; it only decides
                            // below whether the row is saved, and a blank or non-numeric locnum
                            // gives 0, which skips the row.
                            int.TryParse(GetValueFromRow(dr, "locnum"), out locationNumber);
                            
                            if (locationNumber!=0)
                            {
                                // A location address is a company address only 
                                newLocation.AddressDetail.CompanyName = GetValueFromRow(dr, "add1");

                                // Do not merge Address line 2.
                                string addressLine2 = GetValueFromRow(dr, "add2");
                                if (!String.IsNullOrEmpty(addressLine2))
                                {
                                    // If line 2 starts with a number, keep only the remainder of line 2 in Address2.
                                    string pattern = @"^[0-9]+([A-Za-z]\b)?";
                                    string value = String.Empty;
                                    string replacedValue = String.Empty;
                                    Match m = Regex.Match(addressLine2, pattern, RegexOptions.IgnoreCase);

                                    if (m.Success)
                                    {
                                        value = m.Groups[0].Value;
                                        newLocation.AddressDetail.Address2 = value;
                                        // Only the leading number is removed. The first assignment
                                        // is overwritten straight away.
                                        newLocation.AddressDetail.Address2 = addressLine2.Substring(value.Length).Trim();
                                    }
                                }
                                newLocation.AddressDetail.FullName = GetValueFromRow(dr, "contact");
                                newLocation.AddressDetail.Suburb = GetValueFromRow(dr, "add3");
                                // The combined street field always receives the untouched add2,
                                // leading number included.
                                newLocation.AddressDetail.StreetAndNumberCombined = addressLine2;
                                newLocation.AddressDetail.PhoneBusiness  = GetValueFromRow(dr, "phone");
                                newLocation.AddressDetail.Fax = GetValueFromRow(dr, "fax");
                                newLocation.AddressDetail.EmailBusiness = GetValueFromRow(dr, "emailaddr");

                                // The address shares the location's active flag.
                                newLocation.AddressDetail.IsActive = isActive;
                                
                                // Branches and locations in Foxpro are the same thing.
                                // Ignore add4 as is not used in Foxpro.                                

                                // Save
                                this.CurrentBRProducts.SaveProductLocation(newLocation);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Unlike the invoice import, no row index is reported.
                returnedError = String.Format("Error importing Product Location.{0}{1}"
                                    , System.Environment.NewLine
                                    , ex.Message);
            }
            return returnedError;
        }

        /// <summary>
        /// Creates a product for each products row with its code, description, sell price and
        /// landed costs, and saves it only when the code is unique. An exception ends the rest of
        /// the import and replaces the success text.
        /// </summary>
        public string ImportProducts()
        {
            string returnedError = "Products Imported";            
            try
            {
                callback.OnProgressUpdate("Importing Products");

                System.Text.StringBuilder sqlExecString = new System.Text.StringBuilder();
                sqlExecString.Append(" SELECT code, desc,latest,avgcost,sell1")
                    .Append(" FROM products ");
                DataTable dtProducts = CurrentDAFoxproDataConverter.GetDataTable(sqlExecString.ToString());

                if (dtProducts.Rows.Count > 0)
                {
                    // Now Loop through the products and insert them into Reflex
                    foreach (DataRow dr in dtProducts.Rows)
                    {
                        callback.OnProgressUpdate(String.Format("Importing Product {0} of {1}"
                            , dtProducts.Rows.IndexOf(dr)
                            , dtProducts.Rows.Count));
                        DOProduct newProduct = this.CurrentBRProducts.CreateProduct();

                        newProduct.ProductCode = GetValueFromRow(dr, "code");
                        newProduct.Description = GetValueFromRow(dr, "desc");
                        // Get the unit sell price; a blank price or cost gives 0.
                        newProduct.BaseSellValue = (decimal)GetDouble(dr, "sell1");
                        newProduct.AverageLandedCost = (decimal)GetDouble(dr, "avgcost");
                        newProduct.LatestLandedCost = (decimal)GetDouble(dr, "latest");
                        
                        // ID 0 means the code is compared as for a new product.
                        bool isProductCodeUnique = this.CurrentBRProducts.IsProductCodeUnique(newProduct.ProductCode, 0);

                        // A row with a code that is not unique is skipped silently; nothing is
                        // added to the returned text.
                        if (isProductCodeUnique)
                        {
                            this.CurrentBRProducts.SaveProduct(newProduct, true);
                        }                    
                        
                    }
                }
            }
            catch (Exception ex)
            {

                returnedError = String.Format("Error importing Products.{0}{1}"
                                    ,System.Environment.NewLine
                                    ,ex.Message);
            }
            return returnedError;
        }

        /// <summary>
        /// Treats the tax rate as a percentage and adds it to the trade-in value, rounding to 2
        /// places: 100 at a rate of 15 gives 100 + 1 × 15 = 115.00. A zero trade-in value is left
        /// unchanged. The line then gets code "/T", quantity -1 and the Trade type.
        /// </summary>
        private void SetUpTradeInLine(DOProductTransactionLine line)
        {
            decimal tradeInValueExTax = line.TradeInValueIncludingTax;
            DOFinTaxRate taxRate = line.TaxRateObject;
            if (line != null && tradeInValueExTax != 0)
            {
                line.TradeInValueIncludingTax = Math.Round(tradeInValueExTax + Convert.ToDecimal(tradeInValueExTax / 100) * Convert.ToDecimal(taxRate.Rate), 2);
            }
            line.ProductCode = "/T";
            line.Quantity = -1;

            line.TransactionLineType = ProductTransactionLineType.Trade;
        }

        /// <summary>
        /// Stores the note text on the line and zeroes quantity and rate, so Recalculate returns 0
        /// and a note line never adds to the transaction.
        /// </summary>
        private void SetupNoteLine(DOProductTransactionLine line, string note)
        {
            line.ProductDescription = "Note";
            line.Notes = note;
            line.ProductCode = "/N";
            line.Quantity = 0;
            line.Rate = 0;
            line.TransactionLineType = ProductTransactionLineType.Note;
            line.TransactionLineTotal = Recalculate(line);
        }

        /// <summary>
        /// Multiplies rate by quantity and applies the discount percentage only when it is above
        /// zero: rate 50, quantity 2 and discount 10 give 100 × 0.9 = 90; a zero or negative
        /// discount returns the plain 100.
        /// </summary>
        public double Recalculate(DOProductTransactionLine line) {
            if (line.DiscountPercentage > 0.0) {
                return line.Rate * line.Quantity * ((100.0 - line.DiscountPercentage) / 100.0);
            }
            return line.Rate * line.Quantity;
        }

        /// <summary>
        /// Unlike a note line, the rate and line total are left as they were; only code,
        /// description, quantity and type are set.
        /// </summary>
        private void SetUpSubtotalLine(DOProductTransactionLine line)
        {

            line.ProductDescription = "** Insert Subtotal **";
            line.ProductCode = "/S";
            line.Quantity = 0;
            line.TransactionLineType = ProductTransactionLineType.Subtotal;
        }

        /// <summary>
        /// Gives the line its transaction's ID and the tax rate for its tax group on the
        /// transaction date, then builds the component list for the build-up.
        /// </summary>
        private void SetCustomBuildUps(DOProductTransactionLine line, DataTable dtCustomerInvoiceLines, int buildUpID, DOProductTransaction currentTransaction)
        {
            line.ProductTransactionID = currentTransaction.ProductTransactionID;
            // Get Tax rate,
            line.TaxRateObject = this.CurrentBRFinancial.GetTaxRateByTaxGroupID(line.TaxGroupID, currentTransaction.TransactionDate);


            // Setup a custom build up
            SetProductComponentBuildUp(line, dtCustomerInvoiceLines, buildUpID, currentTransaction);
        }

        /// <summary>
        /// Walks the rows that belong to the same build-up, excluding the "/B" header row. For a
        /// serial-tracked row it adds the line's own product as the first component and a stock
        /// serial holding that row's serial number. Each row's list is then extended with the
        /// product's components, filtered to serial-tracked ones, and merged by component.
        /// </summary>
        private void SetProductComponentBuildUp(DOProductTransactionLine line, DataTable dtCustomerInvoiceLines, int buildUpID, DOProductTransaction currentTransaction)
        {
            if (line.CustomBuildups == null)
            {
                line.CustomBuildups = new List<DOProductComponentCustom>();
            }

            // Get the sub components of this line, as there are two loops, one for top level (multiple) and one for Sub components (single usually)
            string selectStatement = String.Format("bldupid = {0} and code <> '{1}'", buildUpID, "/B");
            // DataTable.Select filters the rows in memory; buildUpID is an int, so the expression
            // reads like "bldupid = 5 and code <> '/B'".
            DataRow[] foundRows = dtCustomerInvoiceLines.Select(selectStatement);
            foreach (DataRow dr in foundRows)
            {
                bool trackSerialNumbers = false;
                bool.TryParse(GetValueFromRow(dr, "serial"), out trackSerialNumbers);

                List<IDOProductComponent> prodComponents = new List<IDOProductComponent>();
                if (trackSerialNumbers)
                {
                    // Step 1: Get the top most product, 
                    IDOProductComponent productComponentFirst = CurrentBRProducts.CreateProductComponent(line.ProductIDReference, line.ProductIDReference);
                    productComponentFirst.Quantity = (decimal)line.Quantity;
                    productComponentFirst.ComponentObject = line.ProductObject;
                    productComponentFirst.ProductObject = line.ProductObject;
                    prodComponents.Add(productComponentFirst);
                    // Each serial-tracked row overwrites the line's SerialNumber, while a separate
                    // stock serial is added for every such row.
                    line.SerialNumber = GetValueFromRow(dr, "serialc");
                    #region create product stock serial
                    if (line.StockSerials == null) { line.StockSerials = new List<DOProductStockSerial>(); }
                    var newProdStockSerial = CurrentBRProducts.CreateProductStockSerial(0);
                    newProdStockSerial.SerialNumber = line.SerialNumber;
                    line.StockSerials.Add(newProdStockSerial);
                    #endregion
                }

                prodComponents.AddRange(GetComponentsRecursive(line.ProductIDReference,  line.ProductTransactionLineID));
                prodComponents = RemoveNonSerialNumberComponents(prodComponents);
                prodComponents = MergeSameProductComponents(prodComponents);
            }
        }

        /// <summary>
        /// Folds later duplicates of a ComponentID into the first one, adding their quantities:
        /// A(2), B(1), A(3) becomes A(5), B(1). The inner loop runs from the end, so RemoveAt never
        /// shifts an element that is still to be visited, and the first occurrences keep their
        /// order. Quantities are added to the existing component objects.
        /// </summary>
        private List<IDOProductComponent> MergeSameProductComponents(List<IDOProductComponent> prodComponents)
        {
            for (int i = 0; i < prodComponents.Count - 1; i++)
            {
                for (var n = prodComponents.Count - 1; n >= (i + 1); n--)
                {
                    if (prodComponents[i].ComponentID == prodComponents[n].ComponentID)
                    {
                        prodComponents[i].Quantity += prodComponents[n].Quantity;
                        //Remove it
                        prodComponents.RemoveAt(n);
                    }
                }
            }
            return prodComponents;
        }

        /// <summary>
        /// Runs backwards so removals do not skip elements. Components whose ComponentObject is
        /// null are kept, as are those that track sold serial numbers.
        /// </summary>
        private List<IDOProductComponent> RemoveNonSerialNumberComponents(List<IDOProductComponent> prodComponents)
        {
            for (var i = prodComponents.Count - 1; i >= 0; i--)
            {
                if (prodComponents[i].ComponentObject != null && (prodComponents[i].ComponentObject.TrackSoldSerialNumbers == false))
                {
                    prodComponents.RemoveAt(i);
                }
            }
            return prodComponents;
        }

        /// <summary>
        /// Returns the product's direct components followed by all deeper ones: if P has A and B,
        /// and A has C, the result is A, B, C. Custom components for this transaction line take
        /// priority, and defaults are used only when none exist. Recursion stops only at products
        /// without components, so component structures must not loop back on themselves.
        /// </summary>
        private List<IDOProductComponent> GetComponentsRecursive(int productID, int transactionLineID)
        {
            List<IDOProductComponent> components = CurrentBRProducts.GetProductComponentsCustomByProductID(false, productID,transactionLineID);
            // If there are no custom components fall over to get the defaults.
            if (components == null || components.Count == 0) {
                components = CurrentBRProducts.GetProductComponentsByProductID(false, productID);
            }
            // Guarantees a non-null list even when both lookups return null.
            if (components == null) {
                components = new List<IDOProductComponent>();
            }

            if (components != null && components.Count>0)
            {
                List<IDOProductComponent> prodComponents = new List<IDOProductComponent>();
                foreach (var productComponentItem in components)
                {
                    prodComponents.AddRange(GetComponentsRecursive(productComponentItem.ComponentID, transactionLineID));
                }
                components.AddRange(prodComponents);
            }
            return components;
        }

    }
}
