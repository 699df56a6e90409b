/*
 * Builds a DataSet with a single table, one row per fixed asset chosen by an export routine and
 * one column per routine field, named by the field's ObjectPropertyName. Criteria built from the
 * fields and parameters select the assets. Lookup lists and the month-end date are loaded once,
 * before the row loop. Each cell comes from a custom field value when the field has a
 * CustomFieldID; otherwise it comes from a switch on the property name, and names the switch does
 * not handle go to GetValue. Book values are calculated lazily, at most once per asset for each
 * depreciation kind, and a missing asset type or location aborts the whole export with a
 * MellelixException.
 */
namespace Mellelix.BRGeneral
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;

	using NHibernate.Criterion;
	using Mellelix.CommonUtilities;
	using Mellelix.CommonUtilities.Exceptions;
	using Mellelix.DataObjects.ImportExport;
	using Mellelix.DataObjects.FixedAsset;
	using Mellelix.DataObjects;
	using System.Linq;

	public partial class BRAdmin
	{
		/// <summary>
		/// Gets the fixes assets
		/// </summary>
		/// <param name="fields">The export fields</param>
		/// <param name="parameters">The parameters</param>
		/// <returns>Dataset of exported fixed assets</returns>
		public DataSet ExportFixedAsset(IList<DOImportExportRoutineField> fields, List<DOImportExportParameter> parameters)
		{
			// BuildExportDataCriteria turns the routine fields and parameters into NHibernate
			// criteria, and the asset query runs once with them.
			List<ICriterion> criteria = this.BuildExportDataCriteria(fields, parameters);

			List<DOFixedAsset> assets = CurrentBRFixedAsset.GetExportFixedAssets(criteria);

			using (DataSet ds = new DataSet("FixedAssets"))
			{
				// Create the schema for a Fixed asset.
				DataTable table = ds.Tables.Add("FixedAsset");
				// Columns are added in field order with no data type, which a DataTable treats as
				// string. Two fields with the same property name would make Columns.Add throw a
				// DuplicateNameException.
				foreach (DOImportExportRoutineField routineField in fields)
				{
					table.Columns.Add(routineField.ImportExportField.ObjectPropertyName);
				}

				// The type and location lists are fetched once. assetType and assetLocation then
				// keep the last match across assets, so a run of assets with the same type or
				// location skips the list search.
				List<DOFixedAssetType> assetTypes = this.CurrentBRFixedAsset.GetFixedAssetTypesLite(false);
				DOFixedAssetType assetType = null;
				List<DOFixedAssetLocation> assetLocations = this.CurrentBRFixedAsset.GetFixedAssetLocationsLite(false);
				DOFixedAssetLocation assetLocation = null;
				DOFixedAssetBookValue systemBookValue = null;
				DOFixedAssetBookValue nonSystemBookValue = null;
				DOAssetDepreciation depreciation = null;
				// This is the last day of the current month. It is the period end passed to every
				// CalculateBookValue call and the value written to both CurrYearMonth columns.
				DateTime currentYearMonth = GlobalFunctions.LastOfMonth(DateTime.Now);

				// Each lookup list is read once for the whole export and then searched by LookupID
				// in the cases below.
				List<DOLookupExternal> fundingTypes = this.CurrentBRLookup.GetLookupExternalsCached(LookupExternal.FixedAssetFundingType, false);
				List<DOLookupExternal> paymentTypes = this.CurrentBRLookup.GetLookupExternalsCached(LookupExternal.FixedAssetPaymentType, false);
				List<DOLookupExternal> insuranceTypes = this.CurrentBRLookup.GetLookupExternalsCached(LookupExternal.InsuranceType, false);
				List<DOLookupExternal> warrantyTypes = this.CurrentBRLookup.GetLookupExternalsCached(LookupExternal.WarrantyType, false);
				List<DOLookupExternal> extendWarrantyTypes = this.CurrentBRLookup.GetLookupExternalsCached(LookupExternal.ExtendWarrantyType, false);
				List<DOLookupExternal> accountsDepartment = this.CurrentBRLookup.GetLookupExternalsCached(LookupExternal.ADDepartment, false);

				foreach (DOFixedAsset asset in assets)
				{
					// Quantity is set to 1 on each asset before any value is read, so a Quantity
					// column filled through GetValue exports 1.
					asset.Quantity = 1;
					// The custom field values loaded here are what the else branch below searches
					// for fields that have a CustomFieldID.
					asset.CustomFields = this.CurrentBRCustomField.GetFixedAssetCustomFieldValues(asset.AssetID, asset.AssetTypeID, true);

					DataRow row = table.NewRow();
					// These are reset for each asset so that a book value calculated for one asset
					// is never written into the next asset's row.
					systemBookValue = null;
					nonSystemBookValue = null;

					foreach (DOImportExportRoutineField routineField in fields)
					{
						DOImportExportField field = routineField.ImportExportField;

						// set stays true only for a non-custom field whose property name matches
						// no case in the switch, and only those fields reach GetValue.
						bool set = true;
						if (field.CustomFieldID == 0)
						{
							switch (field.ObjectPropertyName)
							{
								case "GroupName":
									set = false;
									row[field.ObjectPropertyName] = asset.AssetGroup.GroupName;
									break;
								case "AssetType":
									{
										// The list is searched only when the cached type is empty
										// or belongs to a different type ID.
										if (assetType == null || assetType.FixedAssetTypeID != asset.AssetTypeID)
										{
											assetType = assetTypes.FirstOrDefault(x => x.FixedAssetTypeID == asset.AssetTypeID);
											if (assetType == null)
											{
												throw new MellelixException(string.Format(
													"The Fixed Asset Type ({0}) for Asset '{1}' cannot be found",
													asset.AssetTypeID, asset.AssetCode));
											}
										}
										set = false;
										row[field.ObjectPropertyName] = assetType.Description;
										break;
									}
								case "AssetLocation":
									{
										if (assetLocation == null || assetLocation.FixedAssetLocationID != asset.AssetLocationID)
										{
											assetLocation = assetLocations.FirstOrDefault(x => x.FixedAssetLocationID == asset.AssetLocationID);
											if (assetLocation == null)
											{
												throw new MellelixException(string.Format(
													"The Fixed Asset Location ({0}) for Asset '{1}' cannot be found",
													asset.AssetLocationID, asset.AssetCode));
											}
										}
										set = false;
										row[field.ObjectPropertyName] = assetLocation.Description;
										break;
									}
								case "Department":
									{
										set = false;
										// Unlike type and location, an unmatched department does
										// not throw; the cell is simply left DBNull.
										DOLookupExternal value = accountsDepartment.FirstOrDefault(x => x.LookupID == asset.DepartmentID);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
								case "AccDepn1":
									{
										set = false;
										// A system depreciation (IsSystem true) feeds the "1"
										// columns and a non-system one feeds the "2" columns. Only
										// the first match of each kind is used. With no match, the
										// cell stays DBNull and no systemBookValue is made.
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == true);
										if (depreciation != null)
										{
											if (systemBookValue == null)
											{
												// AccDepn1 and CurrYearDepn1 share systemBookValue,
												// so whichever of the two columns comes first does
												// the calculation and the other reuses it for the
												// same asset.
												systemBookValue = this.CurrentBRFixedAsset.CalculateBookValue(asset.AssetID, depreciation.Depreciation.LookupID, null, currentYearMonth);
											}
											row[field.ObjectPropertyName] = systemBookValue.AccumDep;
										}
										break;
									}
								case "AccDepn2":
									{
										set = false;
										// This mirrors AccDepn1 for the first non-system
										// depreciation, and it shares nonSystemBookValue with
										// CurrYearDepn2.
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == false);
										if (depreciation != null)
										{
											if (nonSystemBookValue == null)
											{
												nonSystemBookValue = this.CurrentBRFixedAsset.CalculateBookValue(asset.AssetID, depreciation.Depreciation.LookupID, null, currentYearMonth);
											}
											row[field.ObjectPropertyName] = nonSystemBookValue.AccumDep;
										}
										break;
									}
								case "DepnRate1":
									{
										set = false;
										// The rate comes straight from the depreciation record, so
										// no book value is calculated for this column.
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == true);
										if (depreciation != null)
										{
											row[field.ObjectPropertyName] = depreciation.DepreciationRate;
										}
										break;
									}
								case "DepnRate2":
									{
										set = false;
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == false);
										if (depreciation != null)
										{
											row[field.ObjectPropertyName] = depreciation.DepreciationRate;
										}
										break;
									}
								case "DepnType1":
									{
										set = false;
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == true);
										if (depreciation != null)
										{
											// The depreciation type is written as the text
											// ToString returns for it.
											row[field.ObjectPropertyName] = depreciation.DepreciationType.ToString();
										}
										break;
									}
								case "DepnType2":
									{
										set = false;
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == false);
										if (depreciation != null)
										{
											row[field.ObjectPropertyName] = depreciation.DepreciationType.ToString();
										}
										break;
									}
								case "CurrYearDepn1":
									{
										set = false;
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == true);
										if (depreciation != null)
										{
											if (systemBookValue == null)
											{
												systemBookValue = this.CurrentBRFixedAsset.CalculateBookValue(asset.AssetID, depreciation.Depreciation.LookupID, null, currentYearMonth);
											}
											row[field.ObjectPropertyName] = systemBookValue.CurrentYearDepn;
										}
										break;
									}
								case "CurrYearDepn2":
									{
										set = false;
										depreciation = asset.AssetDepreciations.FirstOrDefault(x => x.Depreciation.IsSystem == false);
										if (depreciation != null)
										{
											if (nonSystemBookValue == null)
											{
												nonSystemBookValue = this.CurrentBRFixedAsset.CalculateBookValue(asset.AssetID, depreciation.Depreciation.LookupID, null, currentYearMonth);
											}
											row[field.ObjectPropertyName] = nonSystemBookValue.CurrentYearDepn;
										}
										break;
									}
								case "CurrYearMonth1":
								case "CurrYearMonth2":
									{
										set = false;
										// The "d" format is the short date pattern of the current
										// culture, so the exported text depends on the thread's
										// culture.
										row[field.ObjectPropertyName] = currentYearMonth.ToString("d");
										break;
									}
								case "Notes":
									{
										set = false;
										StringBuilder builder = new StringBuilder();

										// Each note's Data is followed by a line break, so the
										// text ends with a newline. With no notes the cell holds
										// an empty string rather than DBNull.
										foreach (DONoteValue noteValue in asset.Notes)
										{
											builder.AppendLine(noteValue.Data);
										}

										row[field.ObjectPropertyName] = builder.ToString();
										break;
									}
								case "FinanceCompany":
									{
										set = false;
										// This and the lookup cases below it leave the cell DBNull
										// when the asset's ID matches no entry in the list.
										DOLookupExternal value = fundingTypes.FirstOrDefault(x => x.LookupID == asset.FinanceCompanyID);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
								case "FinancePaymentType":
									{
										set = false;
										// FinancePaymentType and InsurancePaymentType are both
										// resolved against the same payment type list.
										DOLookupExternal value = paymentTypes.FirstOrDefault(x => x.LookupID == asset.FinancePaymentType);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
								case "InsuranceCompany":
									{
										set = false;
										DOLookupExternal value = insuranceTypes.FirstOrDefault(x => x.LookupID == asset.InsuranceCompanyID);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
								case "InsurancePaymentType":
									{
										set = false;
										DOLookupExternal value = paymentTypes.FirstOrDefault(x => x.LookupID == asset.InsurancePaymentType);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
								case "InsuranceType":
									{
										set = false;
										DOLookupExternal value = warrantyTypes.FirstOrDefault(x => x.LookupID == asset.InsuranceTypeID);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
								case "WarrantyType":
									{
										set = false;
										DOLookupExternal value = extendWarrantyTypes.FirstOrDefault(x => x.LookupID == asset.WarrantyTypeID);
										if (value != null)
										{
											row[field.ObjectPropertyName] = value.Description;
										}
										break;
									}
							}
						}
						else
						{
							// The match is on CustomFieldID. When the asset has no value for that
							// field, the cell stays DBNull, and set is cleared either way so
							// GetValue is not called.
							DOCustomFieldValue customFieldValue = asset.CustomFields.FirstOrDefault(x => x.CustomField.CustomFieldID == field.CustomFieldID);
							if (customFieldValue != null)
							{
								row[field.ObjectPropertyName] = customFieldValue.Value;
							}
							set = false;
						}

						if (set)
						{
							// GetValue receives the asset, the property name and the asset's code,
							// and its result fills the cell for any property the switch does not
							// handle.
							row[field.ObjectPropertyName] = this.GetValue(asset, field.ObjectPropertyName, asset.AssetCode);
						}
					}

					// A row is added to the table only after every routine field has been
					// processed, so an exception thrown partway through an asset leaves that asset
					// out.
					table.Rows.Add(row);
				}

				return ds;
			}
		}
	}
}
