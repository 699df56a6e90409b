using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using Mellelix.BFProxy;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Financials;
using Mellelix.DataObjects.Transient;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.BRGeneral.DataConverters
{
    /// <summary>
    /// Imports the data of Mellelix FoxPro version 6, table by table, reporting its progress to
    /// the calling client through the duplex callback of the current service operation.
    /// </summary>
    public partial class BRDataConvInfFoxV6
    {
        private readonly IMyContractCallback callback;
        private readonly DOApplicationSettingContext currentApplicationSettingContext;
        private readonly string _foxproConnectionString;
        private readonly string _foxproDataSource;
        private readonly Dictionary<Type, Dictionary<string, int>> importIDs = new Dictionary<Type, Dictionary<string, int>>();

        public BRDataConvInfFoxV6(DOUserServerSession userServerSession, string connectionString, List<object> parameters, string dataSource)
            : base(userServerSession)
        {
            _foxproConnectionString = connectionString;
            _foxproDataSource = dataSource;
            callback = OperationContext.Current.GetCallbackChannel<IMyContractCallback>();
            currentApplicationSettingContext = CurrentBRSecurity.GetApplicationSettingsContext();
        }

        /// <summary>
        /// The legacy FoxPro data.
        /// </summary>
        protected DAFoxproDataConverter CurrentDAFoxproDataConverter
        {
            get { return new DAFoxproDataConverter(_foxproConnectionString, _foxproDataSource); }
        }

        /// <summary>
        /// The data of the current database, for the importers that save their rows themselves.
        /// </summary>
        private DABase CurrentDADataConversion
        {
            get { return new DABase(SessionConnectionString); }
        }

        /// <summary>
        /// Creates the customer invoice custom fields that the fldnames row names (itext1-6 and
        /// idate1-2; a blank name stands for "U1".."U6" and "Date1", "Date2") and that no active
        /// field has yet, under the names SetCustomerInvoiceCustomFieldValues looks them up by.
        /// </summary>
        private void CreateCustomerInvoiceCustomFields(DataRow fieldNames)
        {
            List<string> names = new List<string>();
            for (int i = 1; i <= 6; i++)
            {
                names.Add(fieldNames["itext" + i].ToString() == string.Empty ? "U" + i : fieldNames["itext" + i].ToString());
            }
            for (int i = 1; i <= 2; i++)
            {
                names.Add(fieldNames["idate" + i].ToString() == string.Empty ? "Date" + i : fieldNames["idate" + i].ToString());
            }

            List<DOCustomField> existing = CurrentBRCustomField.GetCustomFields(MellelixEntity.CustomerInvoice, 0, true);
            using (ISession session = CurrentDADataConversion.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                foreach (string name in names.Where(n => !existing.Any(x => x.FieldDisplayName.Equals(n))))
                {
                    CurrentBRSecurity.SaveOrUpdate(session, new DOCustomField { Entity = MellelixEntity.CustomerInvoice, FieldDisplayName = name });
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// The tax group of a FoxPro GST code; an unknown or blank code gives the default tax
        /// group of the settings.
        /// </summary>
        private int GetTaxGroupID(string gstCode, List<DOFinTaxGroup> taxGroups, DOApplicationSettingContext settings)
        {
            DOFinTaxGroup taxGroup = taxGroups.FirstOrDefault(x => string.Equals(x.TaxGroup, gstCode.Trim(), StringComparison.OrdinalIgnoreCase));
            return (taxGroup != null) ? taxGroup.TaxGroupID : settings.Financials_DefaultTaxGroup;
        }

        /// <summary>
        /// Imports the rows of a FoxPro table in one session and transaction: with PurgeAllData
        /// the HQL entities of purge (each with an optional where clause, the rows that point at
        /// others first; null for none) are deleted; importRow then saves each row and returns
        /// null, or the reason it skipped the row, which is added to the summary. Any error ends
        /// the import with the error text and rolls back the purge and the rows. The name to ID
        /// lookups of GetIDs are read afresh for each import.
        /// </summary>
        private string ImportRows(string plural, string singular, string sql, IEnumerable<string> purge, Func<DataRow, ISession, string> importRow)
        {
            string result = plural + " Imported";
            try
            {
                callback.OnProgressUpdate("Importing " + plural);
                DataTable rows = CurrentDAFoxproDataConverter.GetDataTable(sql);
                importIDs.Clear();
                using (ISession session = CurrentDADataConversion.OpenSession())
                using (ITransaction transaction = session.BeginTransaction())
                {
                    if (PurgeAllData && purge != null)
                    {
                        foreach (string entity in purge)
                        {
                            session.CreateQuery("delete from " + entity).ExecuteUpdate();
                        }
                    }
                    for (int i = 0; i < rows.Rows.Count; i++)
                    {
                        callback.OnProgressUpdate(String.Format("Importing {0} {1} of {2}", singular, i + 1, rows.Rows.Count));
                        string skipped = importRow(rows.Rows[i], session);
                        if (skipped != null)
                        {
                            result += Environment.NewLine + skipped;
                        }
                    }
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                result = String.Format("Error importing {0}.{1}{2}", plural, Environment.NewLine, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// The IDs of the T rows by name (case-insensitive, the first of a name), read once per
        /// import; an importer adds the rows it saves.
        /// </summary>
        private Dictionary<string, int> GetIDs<T>(ISession session, Func<T, string> name, Func<T, int> id)
        {
            Dictionary<string, int> ids;
            if (!importIDs.TryGetValue(typeof(T), out ids))
            {
                ids = session.Query<T>().ToList().GroupBy(x => name(x) ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                             .ToDictionary(x => x.Key, x => id(x.First()), StringComparer.OrdinalIgnoreCase);
                importIDs.Add(typeof(T), ids);
            }
            return ids;
        }

        /// <summary>The IDs of the GL accounts by account code.</summary>
        private Dictionary<string, int> GetAccountIDs(ISession session)
        {
            return GetIDs<DOFinAccountGL>(session, x => x.AccountCode, x => x.AccountID);
        }

        /// <summary>
        /// Finds the GL account whose code is in the row's column (0 when there is none) and
        /// returns null, or the reason a row that needs it is skipped: "&lt;what&gt; was not
        /// imported as the account &lt;code&gt; does not exist.".
        /// </summary>
        private string FindAccount(ISession session, DataRow row, string column, string what, out int accountID)
        {
            return GetAccountIDs(session).TryGetValue(GetValueFromRow(row, column), out accountID)
                ? null
                : String.Format("{0} was not imported as the account {1} does not exist.", what, GetValueFromRow(row, column));
        }

        private double GetDouble(DataRow row, string columnName)
        {
            double value;
            double.TryParse(GetValueFromRow(row, columnName), out value);
            return value;
        }

        private int GetInt(DataRow row, string columnName)
        {
            decimal value;
            decimal.TryParse(GetValueFromRow(row, columnName), out value);
            return (int)value;
        }

        private bool GetBool(DataRow row, string columnName)
        {
            bool value;
            bool.TryParse(GetValueFromRow(row, columnName), out value);
            return value;
        }
    }
}
