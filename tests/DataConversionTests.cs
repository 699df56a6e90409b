/*
 * Runs one data conversion end to end and checks what it left behind. The class fixture seeds a
 * test database with rows that the conversion must keep, replace or use as defaults, builds a
 * SQLite source file from a script copied beside the tests, hosts the conversion service in the
 * test process and calls it over a duplex net.tcp channel. Progress messages arrive on the
 * callback object and the byte result is decoded as the summary report. The three tests share that
 * single run and read the saved rows through the fixture's Get helper, so none of them may change
 * data that another one checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Text;
using Mellelix.BFProxy;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Customers;
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.FixedAsset;
using Mellelix.DataObjects.Products;
using Mellelix.DataObjects.Staff;
using Mellelix.DataObjects.Transient;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Mellelix.BRGeneral.Tests
{
    /// <summary>
    /// One FoxPro conversion (DataConversion.FoxPro.sql) run over the WCF duplex call; the
    /// tests check its progress, its summary report and the importers' rules on what it saved.
    /// </summary>
    public class DataConversionTests : IClassFixture<DataConversionTests.Conversion>
    {
        /// <summary>
        /// xUnit builds the fixture once for the class, so this one object, and the single
        /// conversion it ran, is handed to every test.
        /// </summary>
        private readonly Conversion conversion;

        public DataConversionTests(Conversion conversion)
        {
            this.conversion = conversion;
        }

        /// <summary>
        /// Multiple concurrency without a synchronization context lets callbacks arrive on channel
        /// threads while the service call is still waiting for its reply; that is why every add and
        /// read locks the list.
        /// </summary>
        [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
        public class Progress : IMyContractCallback
        {
            public readonly List<string> Messages = new List<string>();

            public void OnProgressUpdate(string message)
            {
                lock (Messages) { Messages.Add(message); }
            }
        }

        public class Conversion
        {
            /// <summary>
            /// Field initializers run before the constructor body, so the session and the callback
            /// target exist before seeding and the call.
            /// </summary>
            public readonly DOUserServerSession Session = TestDatabase.CreateSession("DataConversionTests");
            public readonly Progress Progress = new Progress();
            /// <summary>
            /// Set once from the service's reply; the private setter keeps the tests from replacing
            /// it.
            /// </summary>
            public string Report { get; private set; }

            public Conversion()
            {
                // A product whose code the FoxPro products repeat, a customer that the purge replaces with an
                // invoice that it deletes, and the default tax group (Z, the second GST code imported) for
                // unknown GST codes.
                BRProducts products = new BRProducts(Session);
                DOProduct existing = products.CreateProduct();
                existing.ProductCode = "P100";
                existing.Description = "Existing widget";
                products.SaveProduct(existing);
                BRCustomers customers = new BRCustomers(Session);
                DOCustomer purged = customers.CreateCustomer();
                purged.CustomerIDNatural = purged.CustomerCode = "C001";
                customers.SaveCustomer(purged);
                DOCustomerInvoice stale = customers.CreateCustomerInvoice();
                stale.CustomerID = purged.CustomerID;
                using (var db = new DABase(Session.ConnectionString).OpenSession())
                {
                    // The field is saved in its own session only to get its generated ID; the
                    // value is stored later with the invoice, and every stale row carries the word
                    // Stale so the tests can check that it was purged.
                    int field = (int)db.Save(new DOCustomField { Entity = MellelixEntity.CustomerInvoice, FieldDisplayName = "Old" });
                    stale.CustomFields.Add(new DOCustomFieldValue { CustomFieldID = field, Entity = MellelixEntity.CustomerInvoice, Value = "Stale" });
                }
                DOProductTransaction staleTransaction = products.CreateProductTransaction(ProductTransactionType.CustomerInvoice);
                staleTransaction.TransactionLines.Add(new DOProductTransactionLine { ProductCode = "Stale" });
                // Saves the invoice, its product transaction and both contact details together,
                // each marked Stale for the purge checks.
                customers.SaveCustomerInvoiceAtomic(stale, staleTransaction, new DOContactDetail { CompanyName = "Stale" }, new DOContactDetail { CompanyName = "Stale" });
                BRSecurity security = new BRSecurity(Session);
                DOApplicationSettingContext settings = security.GetApplicationSettingsContext();
                settings.Financials_DefaultTaxGroup = 2;
                // Saved before the run so the importer already reads this default when it meets a
                // tax code it does not know.
                security.SaveApplicationSettings(settings);

                string foxproFile = Path.Combine(Path.GetTempPath(), "mellelix-foxpro-" + Guid.NewGuid() + ".db");
                using (SqliteConnection connection = new SqliteConnection("Data Source=" + foxproFile))
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataConversion.FoxPro.sql")), connection))
                {
                    connection.Open();
                    // The whole script runs as one command, creating the source tables and their
                    // rows in the new file.
                    command.ExecuteNonQuery();
                }

                // Mono's ServiceHost and channel Open leave an ambient System.Transactions transaction
                // on the opening thread, which Npgsql would enlist that thread's later connections in:
                // the WCF side runs on a thread of its own.
                Exception error = null;
                // The worker stores any exception so it can be rethrown on the test thread after
                // Join; an exception left unhandled on the worker would end the process instead.
                Thread caller = new Thread(() =>
                {
                    try { Report = Call(Session.SessionID, foxproFile, Progress); }
                    catch (Exception ex) { error = ex; }
                });
                caller.Start();
                caller.Join();
                // The source file is deleted whether or not the call failed, and only then is the
                // error rethrown.
                File.Delete(foxproFile);
                if (error != null) throw error;
            }

            /// <summary>Hosts the service on 127.0.0.1 and runs the conversion through a duplex channel.</summary>
            private static string Call(Guid sessionID, string foxproFile, IMyContractCallback progress)
            {
                // A listener on port 0 gets a free port from the operating system; the port is
                // read, then released for the service host to bind.
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                string address = "net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/DataConversion";
                listener.Stop();
                // No transport security, five-minute timeouts for a long conversion, and a message
                // cap of 1 << 24, 16 MiB, so the report bytes fit in the reply.
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None) { SendTimeout = TimeSpan.FromMinutes(5), ReceiveTimeout = TimeSpan.FromMinutes(5), MaxReceivedMessageSize = 1 << 24 };
                ServiceHost host = new ServiceHost(typeof(DataConversionService));
                host.AddServiceEndpoint(typeof(IDataConversionService), binding, address);
                // ServiceHost carries a ServiceDebugBehavior by default, so Find returns it;
                // exception details in faults let a service error show up in the test failure.
                host.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
                host.Open();
                // The InstanceContext wraps the Progress object, so the service's callbacks reach
                // OnProgressUpdate.
                DuplexChannelFactory<IDataConversionService> factory = new DuplexChannelFactory<IDataConversionService>(new InstanceContext(progress), binding, new EndpointAddress(address));
                IDataConversionService client = factory.CreateChannel();
                try
                {
                    // The report comes back as bytes and is decoded as UTF-8.
                    return Encoding.UTF8.GetString(client.PerformDataConversion(sessionID, DataConverterType.MellelixFoxProV6, "Mode=ReadOnly", foxproFile));
                }
                finally
                {
                    ((IClientChannel)client).Abort();
                    // Abort tears down channel, factory and host without a graceful close, and it
                    // runs even when the call throws.
                    factory.Abort();
                    host.Abort();
                }
            }

            /// <summary>
            /// Reads rows of any mapped type that match one criterion, through a new DABase on the
            /// fixture's connection string.
            /// </summary>
            public List<T> Get<T>(Expression<Func<T, bool>> criterion)
            {
                return new DABase(Session.ConnectionString).GetList(new List<Expression<Func<T, bool>>> { criterion });
            }
        }

        [Fact]
        public void ConversionOverWcfReportsProgressAndOneSummaryLinePerImport()
        {
            // Locks the same list the callback locks, so reads never overlap an add.
            lock (conversion.Progress.Messages)
            {
                Assert.Contains("Importing Staff Members", conversion.Progress.Messages);
                Assert.Contains("Importing Account 1 of 4", conversion.Progress.Messages);
                Assert.Contains("Importing Customer Invoice 0 of 4", conversion.Progress.Messages);
            }
            string[] imports =
            {
                "Financial Year", "Audit Numbers", "Staff Members", "Chart of Accounts", "Control Links", "Account Balances", "Account Budgets",
                "Journal Batches", "Journals", "Daily Bankings", "Bank Reconciliations", "Payees", "Report Reprints", "Bank Imports",
                "Bank Import Rules", "Tax Detail", "Fixed Asset Types", "Fixed Asset Locations", "Fixed Asset GL Codes", "Fixed Assets",
                "Product locations", "Products", "Customers", "Customer Invoices"
            };
            // Each search starts just past the previous match, so the headings must occur in this
            // order; starting from -1, the first search begins at 0, and a missing or earlier
            // heading gives an index no greater than the last, failing with its name.
            int at = -1;
            foreach (string import in imports)
            {
                int next = conversion.Report.IndexOf(import + " Imported", at + 1, StringComparison.Ordinal);
                Assert.True(next > at, import);
                at = next;
            }
            Assert.DoesNotContain("Error importing", conversion.Report);
            // An invoice without a debtor code is skipped with a reason, and the rows after it are still read.
            string skipped = "Customer Invoice '{0}' was not imported as it doesn't have an ID or Customer Code." + Environment.NewLine;
            // The two skip lines must follow the Customer Invoices heading directly, each ending
            // in a newline, which fixes both their order and the report layout.
            Assert.Contains("Customer Invoices Imported" + string.Format(skipped, "Cash sale") + string.Format(skipped, "Unknown Ltd"), conversion.Report);
            DOApplicationSettingContext settings = new BRSecurity(conversion.Session).GetApplicationSettingsContext();
            Assert.Equal(new DateTime(2025, 4, 1), settings.System_FinancialYear);
            Assert.Equal(conversion.Get<DOFinAccountGL>(x => x.AccountCode == "4000").Single().AccountID, settings.Financials_CtlLnkTradeInSales);
            // The imported next journal number, 500, is what the call returns.
            Assert.Equal(500, new BRAdmin(conversion.Session).GetNextAuditNumAndUpdate(AuditNumType.FinJournal));
            // The customer code counter is read from its stored row, without advancing it.
            Assert.Equal(120, conversion.Get<DOAuditNumber>(x => x.AuditNumType == AuditNumType.CustomerCode).Single().NextNumber);
        }

        [Fact]
        public void InvoiceLinesKeepNotesTurnDollarDiscountsIntoPercentagesAndDefaultTheTaxGroup()
        {
            DOCustomerInvoice invoice = conversion.Get<DOCustomerInvoice>(x => x.InvoiceNumber == "INV1").Single();
            Assert.Empty(conversion.Get<DOCustomerInvoice>(x => x.InvoiceNumber == "INV2"));
            List<DOProductTransactionLine> lines = conversion.Get<DOProductTransactionLine>(x => x.ProductTransactionID == invoice.ProductTransactionID).OrderBy(x => x.ProductTransactionLineID).ToList();
            // Lines are ordered by ID to compare them in saved order; the codes /N and /S become
            // Note and Subtotal lines.
            Assert.Equal(new[] { "P100", "/N", "/S" }, lines.Select(x => x.ProductCode));
            Assert.Equal(new List<ProductTransactionLineType> { ProductTransactionLineType.Product, ProductTransactionLineType.Note, ProductTransactionLineType.Subtotal }, lines.Select(x => x.TransactionLineType));
            // The source's dollar discount is stored as a percentage, 10 here; the product line
            // keeps tax group 1 and the note line gets the default group 2 set in the fixture.
            Assert.Equal(10, lines[0].DiscountPercentage);
            Assert.Equal(1, lines[0].TaxGroupID);
            Assert.Equal("Deliver on Friday", lines[1].Notes);
            Assert.Equal(2, lines[1].TaxGroupID);
            List<DOCustomFieldValue> values = new BRCustomField(conversion.Session).GetCustomFieldValues(invoice.InvoiceID, MellelixEntity.CustomerInvoice, false);
            Assert.Equal(8, values.Count);
            Assert.Equal("North site", values.Single(x => x.CustomField.FieldDisplayName == "Site").Value);
            // All eight custom field values come back for the invoice; a blank field is stored as
            // an empty string, not left out.
            Assert.Equal("", values.Single(x => x.CustomField.FieldDisplayName == "Date2").Value);
            // INV3's customer has INV1's ID: INV3 gets values of its own and INV1 keeps its values.
            DOCustomerInvoice second = conversion.Get<DOCustomerInvoice>(x => x.InvoiceNumber == "INV3").Single();
            Assert.Equal(invoice.InvoiceID, second.CustomerID);
            // Reading by INV3's own invoice ID gives its own eight values and its South site, so
            // values are not mixed across the two invoices.
            values = new BRCustomField(conversion.Session).GetCustomFieldValues(second.InvoiceID, MellelixEntity.CustomerInvoice, false);
            Assert.Equal(8, values.Count);
            Assert.Equal("South site", values.Single(x => x.CustomField.FieldDisplayName == "Site").Value);
        }

        [Fact]
        public void RowsThatCannotBeImportedAreSkippedWithAReasonAndDefaultsFilled()
        {
            // The existing product keeps its description, so P100 from the source does not
            // overwrite it, while P200 is added once.
            Assert.Equal("Existing widget", conversion.Get<DOProduct>(x => x.ProductCode == "P100").Single().Description);
            Assert.Single(conversion.Get<DOProduct>(x => x.ProductCode == "P200"));
            // Two staff members without a user link are imported; the nameless one is only named
            // in the report.
            Assert.Equal(2, conversion.Get<DOStaffMember>(x => x.UserID == 0).Count);
            Assert.Contains("Staff member 'XX' was not imported as it has no name.", conversion.Report);
            Assert.Contains("Account 'Sales again' was not imported as the account code 4000 is not unique.", conversion.Report);
            // Balance rows need a month of 1 to 12 and account codes must be unique; failing rows
            // are named in the report and the import goes on with the rest.
            Assert.Contains("A balance of account 6000 was not imported as its month 13 is not 1 to 12.", conversion.Report);
            // The fixed asset V1 is stored with a quantity of 1.
            Assert.Equal(1, conversion.Get<DOFixedAsset>(x => x.AssetCode == "V1").Single().Quantity);
            Assert.Equal("Acme Ltd", conversion.Get<DOCustomer>(x => x.CustomerIDNatural == "C001").Single().TradingName);
            // Every remaining invoice points to an existing customer, and only two
            // customer-invoice product transactions remain, so the fixture's stale invoice and
            // transaction are gone.
            Assert.All(conversion.Get<DOCustomerInvoice>(x => true), x => Assert.Single(conversion.Get<DOCustomer>(c => c.CustomerID == x.CustomerID)));
            Assert.Equal(2, conversion.Get<DOProductTransaction>(x => x.TransactionType == ProductTransactionType.CustomerInvoice).Count);
            Assert.Empty(conversion.Get<DOProductTransactionLine>(x => x.ProductCode == "Stale"));
            Assert.Empty(conversion.Get<DOCustomFieldValue>(x => x.Value == "Stale"));
            Assert.Empty(conversion.Get<DOContactDetail>(x => x.CompanyName == "Stale"));
            // Every journal posted to an account ends up in batch 7.
            Assert.All(conversion.Get<DOFinJournal>(x => x.AccountID > 0), x => Assert.Equal(7, x.BatchID));
        }
    }
}
