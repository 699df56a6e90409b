using System;
using System.Collections.Generic;
using System.Linq;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects.FixedAsset;
using NHibernate;
using NHibernate.Linq;

namespace Mellelix.BRGeneral.DataConverters
{
    public partial class BRDataConvInfFoxV6
    {
        /// <summary>The fixed asset types (table fatypes); blank or existing descriptions are skipped.</summary>
        public string ImportFixedAssetTypes()
        {
            return ImportRows("Fixed Asset Types", "Fixed Asset Type", " SELECT fatypes.type FROM fatypes", "DOFixedAssetType",
                (row, session) =>
                {
                    string description = GetValueFromRow(row, "type");
                    if (description == string.Empty || GetAssetTypeIDs(session).ContainsKey(description))
                    {
                        return String.Format("Fixed asset type '{0}' was not imported as it is blank or exists already.", description);
                    }
                    CurrentBRSecurity.SaveOrUpdate(session, new DOFixedAssetType { Description = description });
                    return null;
                });
        }

        /// <summary>The fixed asset locations (table falocs); blank or existing descriptions are skipped.</summary>
        public string ImportFixedAssetLocations()
        {
            return ImportRows("Fixed Asset Locations", "Fixed Asset Location", " SELECT falocs.location FROM falocs", "DOFixedAssetLocation",
                (row, session) =>
                {
                    string description = GetValueFromRow(row, "location");
                    if (description == string.Empty || GetAssetLocationIDs(session).ContainsKey(description))
                    {
                        return String.Format("Fixed asset location '{0}' was not imported as it is blank or exists already.", description);
                    }
                    CurrentBRSecurity.SaveOrUpdate(session, new DOFixedAssetLocation { Description = description });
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
                " SELECT faglcode.type, faglcode.asset, faglcode.accum, faglcode.deprn FROM faglcode", "DOAssetGLCode",
                (row, session) =>
                {
                    int typeID, assetAccountID, accumAccountID, deprnAccountID;
                    if (!GetAssetTypeIDs(session).TryGetValue(GetValueFromRow(row, "type"), out typeID))
                    {
                        return String.Format("The GL codes of fixed asset type '{0}' were not imported as the type does not exist.", GetValueFromRow(row, "type"));
                    }
                    Dictionary<string, int> accounts = GetAccountIDs(session);
                    accounts.TryGetValue(GetValueFromRow(row, "asset"), out assetAccountID);
                    accounts.TryGetValue(GetValueFromRow(row, "accum"), out accumAccountID);
                    accounts.TryGetValue(GetValueFromRow(row, "deprn"), out deprnAccountID);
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
        /// type or location 0.
        /// </summary>
        public string ImportFixedAssets()
        {
            return ImportRows("Fixed Assets", "Fixed Asset",
                " SELECT assets.code, assets.desc, assets.type, assets.location, assets.qty, assets.purdate, assets.cost, assets.disposed, assets.dispdate FROM assets", "DOFixedAsset",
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

        private static Dictionary<string, int> GetAssetTypeIDs(ISession session)
        {
            return session.Query<DOFixedAssetType>().ToList().GroupBy(x => x.Description ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                          .ToDictionary(x => x.Key, x => x.First().FixedAssetTypeID, StringComparer.OrdinalIgnoreCase);
        }

        private static Dictionary<string, int> GetAssetLocationIDs(ISession session)
        {
            return session.Query<DOFixedAssetLocation>().ToList().GroupBy(x => x.Description ?? string.Empty, StringComparer.OrdinalIgnoreCase)
                          .ToDictionary(x => x.Key, x => x.First().FixedAssetLocationID, StringComparer.OrdinalIgnoreCase);
        }
    }
}
