using System;
using System.Collections.Generic;
using System.Linq;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects;
using Mellelix.DataObjects.FixedAsset;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6
    {
        /// <summary>What a purge of the fixed assets deletes: the rows that point at them first.</summary>
        private static readonly string[] FixedAssetsAndDependents =
        {
            "DOFixedAssetRecVariance", "DOFixedAssetRecAsset", "DOAssetDepreciation", "DOFixedAssetTransaction", "DOFixedAssetJournal", "DOFixedAsset"
        };

        /// <summary>
        /// The fixed asset types (table fatypes); blank or existing descriptions are skipped. A purge
        /// first deletes the assets and GL codes.
        /// </summary>
        public string ImportFixedAssetTypes()
        {
            return ImportFixedAssetNames("Type", " SELECT fatypes.type FROM fatypes", "type", FixedAssetsAndDependents.Concat(new[] { "DOAssetGLCode", "DOFixedAssetType" }),
                                         GetAssetTypeIDs, description => new DOFixedAssetType { Description = description }, x => x.FixedAssetTypeID);
        }

        /// <summary>
        /// The fixed asset locations (table falocs); blank or existing descriptions are skipped. A
        /// purge first deletes the assets and the reconciliation users.
        /// </summary>
        public string ImportFixedAssetLocations()
        {
            return ImportFixedAssetNames("Location", " SELECT falocs.location FROM falocs", "location", FixedAssetsAndDependents.Concat(new[] { "DOFixedAssetRecUser", "DOFixedAssetLocation" }),
                                         GetAssetLocationIDs, description => new DOFixedAssetLocation { Description = description }, x => x.FixedAssetLocationID);
        }

        /// <summary>
        /// Imports the descriptions of a FoxPro table as fixed asset types or locations (kind);
        /// blank descriptions or descriptions that exist already are skipped.
        /// </summary>
        private string ImportFixedAssetNames<T>(string kind, string sql, string column, IEnumerable<string> purge,
                                                Func<ISession, Dictionary<string, int>> getIDs, Func<string, T> create, Func<T, int> id) where T : DOBase
        {
            return ImportRows("Fixed Asset " + kind + "s", "Fixed Asset " + kind, sql, purge,
                (row, session) =>
                {
                    string description = GetValueFromRow(row, column);
                    Dictionary<string, int> ids = getIDs(session);
                    if (description == string.Empty || ids.ContainsKey(description))
                    {
                        return String.Format("Fixed asset {0} '{1}' was not imported as it is blank or exists already.", kind.ToLowerInvariant(), description);
                    }
                    T created = create(description);
                    CurrentBRSecurity.SaveOrUpdate(session, created);
                    ids.Add(description, id(created));
                    return null;
                });
        }

        /// <summary>
        /// The GL accounts each asset type posts to (table faglcode, account codes). A row of an
        /// unknown type is skipped; an unknown account code gives no account (0).
        /// </summary>
        public string ImportFixedAssetGLCodes()
        {
            return ImportRows("Fixed Asset GL Codes", "Fixed Asset GL Code",
                " SELECT faglcode.type, faglcode.asset, faglcode.accum, faglcode.deprn FROM faglcode", new[] { "DOAssetGLCode" },
                (row, session) =>
                {
                    int typeID, assetAccountID, accumAccountID, deprnAccountID;
                    if (!GetAssetTypeIDs(session).TryGetValue(GetValueFromRow(row, "type"), out typeID))
                    {
                        return String.Format("The GL codes of fixed asset type '{0}' were not imported as the type does not exist.", GetValueFromRow(row, "type"));
                    }
                    FindAccount(session, row, "asset", null, out assetAccountID);
                    FindAccount(session, row, "accum", null, out accumAccountID);
                    FindAccount(session, row, "deprn", null, out deprnAccountID);
                    DOAssetGLCode glCode = new DOAssetGLCode();
                    glCode.FixedAssetTypeID = typeID;
                    glCode.AssetAccountID = assetAccountID;
                    glCode.AccumDepAccountID = accumAccountID;
                    glCode.DepExpenseAccountID = deprnAccountID;
                    CurrentBRSecurity.SaveOrUpdate(session, glCode);
                    return null;
                });
        }

        /// <summary>
        /// The fixed asset register (table assets; type and location by description). An asset
        /// without a code or whose code exists is skipped; a quantity of 0 becomes 1, an unknown
        /// type or location 0. A purge first deletes the rows that point at the assets.
        /// </summary>
        public string ImportFixedAssets()
        {
            return ImportRows("Fixed Assets", "Fixed Asset",
                " SELECT assets.code, assets.desc, assets.type, assets.location, assets.qty, assets.purdate, assets.cost, assets.disposed, assets.dispdate FROM assets", FixedAssetsAndDependents,
                (row, session) =>
                {
                    string code = GetValueFromRow(row, "code");
                    if (code == string.Empty || session.Query<DOFixedAsset>().Any(x => x.AssetCode == code))
                    {
                        return String.Format("Fixed asset '{0}' was not imported as its code '{1}' is blank or not unique.", GetValueFromRow(row, "desc"), code);
                    }
                    int typeID, locationID;
                    GetAssetTypeIDs(session).TryGetValue(GetValueFromRow(row, "type"), out typeID);
                    GetAssetLocationIDs(session).TryGetValue(GetValueFromRow(row, "location"), out locationID);
                    DOFixedAsset asset = new DOFixedAsset();
                    asset.AssetCode = code;
                    asset.Description = GetValueFromRow(row, "desc");
                    asset.AssetTypeID = typeID;
                    asset.AssetLocationID = locationID;
                    asset.Quantity = Math.Max(GetInt(row, "qty"), 1);
                    asset.PurchaseDate = GetValueFromRowAsDateTime(row, "purdate", GlobalConstants.MinimumDate);
                    asset.PurchaseCost = GetDouble(row, "cost");
                    asset.IsDisposed = GetBool(row, "disposed");
                    asset.DisposalDate = GetValueFromRowAsDateTime(row, "dispdate", GlobalConstants.MinimumDate);
                    CurrentBRSecurity.SaveOrUpdate(session, asset);
                    return null;
                });
        }

        private Dictionary<string, int> GetAssetTypeIDs(ISession session)
        {
            return GetIDs<DOFixedAssetType>(session, x => x.Description, x => x.FixedAssetTypeID);
        }

        private Dictionary<string, int> GetAssetLocationIDs(ISession session)
        {
            return GetIDs<DOFixedAssetLocation>(session, x => x.Description, x => x.FixedAssetLocationID);
        }
    }
}
