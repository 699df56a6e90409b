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
        /// Creates the customer invoice custom fields that the fldnames row names (itext1-6 as
        /// text, idate1-2 as dates; a blank name stands for "U1".."U6" and "Date1", "Date2") and
        /// that do not exist yet.
        /// </summary>
        private void CreateCustomerInvoiceCustomFields(DataRow fieldNames)
        {
            List<string> names = new List<string>();
            for (int i = 1; i <= 6; i++)
            {
                names.Add(GetValueFromRow(fieldNames, "itext" + i) == string.Empty ? "U" + i : GetValueFromRow(fieldNames, "itext" + i));
            }
            for (int i = 1; i <= 2; i++)
            {
                names.Add(GetValueFromRow(fieldNames, "idate" + i) == string.Empty ? "Date" + i : GetValueFromRow(fieldNames, "idate" + i));
            }

            List<DOCustomField> existing = CurrentBRCustomField.GetCustomFields(MellelixEntity.CustomerInvoice, 0, false);
            using (ISession session = CurrentDADataConversion.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                foreach (string name in names.Where(n => !existing.Any(x => x.FieldDisplayName == n)))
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
        /// Imports the rows of a FoxPro table: with PurgeAllData the rows of purgeEntity (an HQL
        /// entity with an optional where clause; null for none) are deleted first; importRow then
        /// saves each row in one session and transaction and returns null, or the reason it skipped
        /// the row, which is added to the summary. Any error ends the import with the error text,
        /// and what was saved in that transaction is rolled back.
        /// </summary>
        private string ImportRows(string plural, string singular, string sql, string purgeEntity, Func<DataRow, ISession, string> importRow)
        {
            string result = plural + " Imported";
            try
            {
                callback.OnProgressUpdate("Importing " + plural);
                DataTable rows = CurrentDAFoxproDataConverter.GetDataTable(sql);
                if (PurgeAllData && purgeEntity != null)
                {
                    using (ISession session = CurrentDADataConversion.OpenSession())
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        session.CreateQuery("delete from " + purgeEntity).ExecuteUpdate();
                        transaction.Commit();
                    }
                }
                using (ISession session = CurrentDADataConversion.OpenSession())
                using (ITransaction transaction = session.BeginTransaction())
                {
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

        /// <summary>The IDs of the GL accounts by account code.</summary>
        private static Dictionary<string, int> GetAccountIDs(ISession session)
        {
            return session.Query<DOFinAccountGL>().ToList().GroupBy(x => x.AccountCode ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                          .ToDictionary(x => x.Key, x => x.First().AccountID, StringComparer.OrdinalIgnoreCase);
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
