/*
 * Declares a data import contract with one parameterless method per kind of record, from staff and
 * accounts through fixed assets, customers and invoices, each returning a string.
 */
using Mellelix.BRGeneral;


namespace Mellelix.BRGeneral.Interfaces
{
	public interface IDataConverter
	{
		/// <summary>
		/// A settable flag shared by every import method; since none of the methods take arguments,
		/// options like this reach them only through the object's state.
		/// </summary>
		bool PurgeAllData { get; set; }

		string ImportStaffMembers();
		string ImportFinancialYear();
		string ImportAuditNumbers();
		string ImportChartOfAccounts();
		string ImportAccountBalances();
		string ImportAccountBudgets();
		string ImportFinJournals();
		string ImportFinJournalBatches();
		string ImportFinDailyBankings();
		string ImportFinBankReconciliation();
		string ImportFinPayees();
		string ImportFinReportReprints();
		string ImportFinBankImports();
		string ImportFinBankImportRules();
		string ImportFinTaxDetail();
		string ImportFinControlLinks();
		string ImportFixedAssetTypes();
		string ImportFixedAssetLocations();
		string ImportFixedAssetGLCodes();
		string ImportFixedAssets();
		string ImportCustomers();
		string ImportProducts();
		string ImportProductLocations();
		string ImportCustomerInvoices();
	}
}
