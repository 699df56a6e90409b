/*
 * Business rules for fixed-asset reconciliation, plus a helper that turns gateway errors into
 * exceptions. A reconciliation is saved, staff enrol against locations as rec users and finalise
 * them, and then it is either committed or cancelled. Commit records variances for missing assets,
 * sells assets flagged for write-off, moves counted assets to their entered location under audit
 * locks, and stamps CommittedDate. Cancel deletes the reconciliation's rec assets, any remaining
 * enrolment and the reconciliation itself. Each write opens its own NHibernate session and
 * transaction from CurrentDAFixedAsset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel;
using NHibernate;
using NHibernate.Criterion;
using Mellelix.CommonUtilities;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.DataAccess;
using Mellelix.DataObjects.FixedAsset;
using Mellelix.DataObjects.Staff;




namespace Mellelix.BRGeneral
{
  /// <summary>
  /// Implements all the business rules from Fixed Asset
  /// </summary>
  public partial class BRFixedAsset : BRBase
  {
    #region Methods

    #region General

    /// <summary>
    /// Turns the gateway's LastError into a MellelixException. Codes 900 and 901 get the login
    /// wording; any other positive code reports LastErrorMessage as it stands.
    /// </summary>
    private void CheckMellelixLogonGatewayError(dynamic ibsGw)
    {
      int errorCode;

      // If LastError does not parse, TryParse leaves errorCode at 0, so no exception is thrown. A
      // code of 901 gets the login wording; a code of 5 reports only LastErrorMessage.
      Int32.TryParse(Convert.ToString(ibsGw.LastError), out errorCode);

      if (errorCode > 0)
      {
        if ((errorCode == 900) || (errorCode == 901))
        {
          throw new MellelixException(String.Format("Mellelix Gateway: There was a problem attempting to log in.{0}{1}", Environment.NewLine, ibsGw.LastErrorMessage));
        }
        else
        {
          throw new MellelixException(String.Format("Mellelix Gateway: {0}", ibsGw.LastErrorMessage));
        }
      }
    }


    #endregion



    #region Fixed Asset Methods



    #region General

    /// <summary>
    /// Gets a collection of DOFixedAssetJournalExport items.
    /// </summary>
    /// <returns></returns>
    public List<DOFixedAssetJournalExport> GetJournalExports()
    {
      return CurrentDAFixedAsset.GetJournalExports();
    }


    #endregion



    #region Reconciliation

    /// <summary>
    /// Builds an unsaved reconciliation. CommittedDate holds GlobalConstants.MinimumDate until
    /// ReconciliationCommit stamps the real time.
    /// </summary>
    public DOFixedAssetReconciliation CreateFixedAssetReconciliation(bool isSingle)
    {
      return new DOFixedAssetReconciliation()
        {
          IsSingleUser = isSingle,
          CommittedDate = GlobalConstants.MinimumDate,
          StartDate = DateTime.Now
        };
    }


    public DOFixedAssetReconciliation GetCurrentReconciliation()
    {
      return CurrentDAFixedAsset.GetCurrentReconciliation();
    }


    public DOFixedAssetReconciliation SaveReconciliation(DOFixedAssetReconciliation rec)
    {
      // The check compares IDs, so it allows re-saving the current reconciliation. Saving any
      // other one fails while a current one exists, and saving succeeds when there is none.
      DOFixedAssetReconciliation reconciliation = GetCurrentReconciliation();


      if ((reconciliation != null) &&
          (reconciliation.FixedAssetReconciliationID != rec.FixedAssetReconciliationID))
      {
        throw new ValidationException("There is already an Asset Reconciliation in progress.");
      }


      using (ISession session = CurrentDAFixedAsset.OpenSession())
      {
        using (ITransaction transaction = session.BeginTransaction())
        {
          // The object passed in is saved and then returned as it is.
          CurrentBRSecurity.SaveOrUpdate(session, rec);
          transaction.Commit();
        }
      }

      return rec;
    }


    /// <summary>
    /// A new enrolment has ID 0 and starts unfinalised. Nothing is stored until
    /// SaveReconciliationUser is called.
    /// </summary>
    private DOFixedAssetRecUser CreateReconciliationUser(DOFixedAssetLocation loc, DOFixedAssetReconciliation rec, DOStaffMember staff)
    {
      return new DOFixedAssetRecUser()
        {
          FixedAssetLocation = loc,
          Reconciliation = rec,
          StaffMember = staff,
          IsUserRecFinalised = false,
          FixedAssetRecUserID = 0
        };
    }


    public DOFixedAssetRecUser SaveReconciliationUser(DOFixedAssetRecUser recUser)
    {
      using (ISession session = CurrentDAFixedAsset.OpenSession())
      {
        using (ITransaction transaction = session.BeginTransaction())
        {
          CurrentBRSecurity.SaveOrUpdate(session, recUser);
          transaction.Commit();
        }
      }

      return recUser;
    }


    public DOFixedAssetRecUser GetCurrentRecUser(DOFixedAssetReconciliation rec, DOStaffMember staff, DOFixedAssetLocation loc)
    {
      return CurrentDAFixedAsset.GetCurrentRecUser(rec, staff, loc);
    }


    public List<DOFixedAssetRecUser> GetEnrolledRecUsers(DOFixedAssetReconciliation rec)
    {
      return CurrentDAFixedAsset.GetEnrolledRecUsers(rec);
    }


    /// <summary>
    /// Only the first enrolment found for each location is considered, matched by location ID.
    /// Example: location A has an unfinalised enrolment, B a finalised one and C none. The result
    /// is [A] when includeNonCountedLocs is false, or [A, C] when it is true.
    /// </summary>
    public List<DOFixedAssetLocation> GetRecNonFinalisedLocations(DOFixedAssetReconciliation rec, bool includeNonCountedLocs)
    {
      List<DOFixedAssetLocation> locations = GetFixedAssetLocationsLite(false);
      List<DOFixedAssetRecUser> recUsers = GetEnrolledRecUsers(rec);
      List<DOFixedAssetLocation> allowedLocations = new List<DOFixedAssetLocation>();
      DOFixedAssetRecUser recUser = null;


      foreach (DOFixedAssetLocation loc in locations)
      {
        recUser = recUsers.FirstOrDefault(x => x.FixedAssetLocation.FixedAssetLocationID == loc.FixedAssetLocationID);


        if ((recUser != null) && (!recUser.IsUserRecFinalised))
        {
          // The enrolment's location object is added here, not the lite one from the list.
          allowedLocations.Add(recUser.FixedAssetLocation);
          recUser = null;
        }
        else if (recUser == null)
        {
          if (includeNonCountedLocs)
          {
            allowedLocations.Add(loc);
          }
        }
      }


      return allowedLocations;
    }


    /// <summary>
    /// An existing enrolment is reused. A finalised one raises a question-worded
    /// ValidationException unless forceRecReopen is true, in which case its flag is cleared before
    /// saving.
    /// </summary>
    public DOFixedAssetRecUser ReconciliationEnrolUser(DOFixedAssetLocation loc, DOFixedAssetReconciliation rec, DOStaffMember staff, bool forceRecReopen)
    {
      DOFixedAssetRecUser recUser = GetCurrentRecUser(rec, staff, loc);


      if (recUser == null)
      {
        recUser = CreateReconciliationUser(loc, rec, staff);
      }
      else if (recUser.IsUserRecFinalised)
      {
        if (!forceRecReopen)
        {
          throw new ValidationException("The selected location has been finalised." + Environment.NewLine + "Do you wish to re-open reconciliation at this location?");
        }

        recUser.IsUserRecFinalised = false;
      }


      return SaveReconciliationUser(recUser);
    }


    /// <summary>
    /// Deletes the single enrolment in its own transaction, with no check on the reconciliation's
    /// state.
    /// </summary>
    public void ReconciliationRemoveUser(DOFixedAssetRecUser recUser)
    {
      using (ISession session = CurrentDAFixedAsset.OpenSession())
      {
        using (ITransaction transaction = session.BeginTransaction())
        {
          session.Delete(recUser);
          transaction.Commit();
        }
      }
    }


    public void ReconciliationCommit(DOFixedAssetReconciliation rec, List<DOFixedAsset> assetsToWriteOff)
    {
      StringBuilder message = new StringBuilder();
      message.AppendLine("The following warnings were created while committing a Fixed Asset Reconciliation.");


      bool showWarnings = false;
      List<DOFixedAssetRecUser> recUsers = GetEnrolledRecUsers(rec);
      List<DOFixedAsset> assetsAlreadyUpdated = new List<DOFixedAsset>();


      // Every enrolment must be finalised before anything is written; one open enrolment aborts
      // the whole commit.
      foreach (DOFixedAssetRecUser recUser in recUsers)
      {
        if (!recUser.IsUserRecFinalised)
        {
          throw new ValidationException("There are users who have not yet completed there counts." + Environment.NewLine + "Please ensure all users have finalised any locations they have enrolled into.");
        }
      }


      try
      {
        // The record loaded for ID 0 is passed as the rec asset for every variance built for a
        // missing asset.
        DOFixedAssetRecAsset emptyRecAsset = CurrentDAFixedAsset.GetFixedAssetRecAssetByID(0);
        // Missing assets and rec assets are loaded before the session opens, so they are read
        // outside the commit transaction.
        List<DOFixedAsset> missingAssets = GetMissingAssetsForRec(rec);
        List<DOFixedAssetRecAsset> recFixedAssets = CurrentDAFixedAsset.GetRecAssetsByRec(rec);


        using (ISession session = CurrentDAFixedAsset.OpenSession())
        {
          using (ITransaction transaction = session.BeginTransaction())
          {
            foreach (DOFixedAsset asset in missingAssets)
            {
              session.Save(CreateFixedAssetRecVariance(rec, asset, emptyRecAsset));
            }


            if ((assetsToWriteOff != null) && (assetsToWriteOff.Count > 0))
            {
              foreach (DOFixedAsset asset in assetsToWriteOff)
              {
                // Only listed assets with ReconciliationWriteOff set are sold. The sale value
                // comes from CalculateSaleValue with 0 as of now, and SellFixedAsset does not
                // receive this session.
                if (asset.ReconciliationWriteOff)
                {
                  SellFixedAsset(asset.AssetID, CalculateSaleValue(asset.AssetID, 0, DateTime.Now), "Asset Reconciliation write-off.");
                }
              }
            }


            List<DOFixedAsset> allAssets = CurrentDAFixedAsset.GetFixedAssets(false);


            foreach (DOFixedAssetRecAsset recAsset in recFixedAssets)
            {
              // Only rec assets whose entered location differs from the system location are moved.
              if (recAsset.EnteredLocation != recAsset.SystemLocation)
              {
                DOFixedAsset asset = allAssets.Find(x => x.AssetID == recAsset.FixedAsset.AssetID);
                

                // Each asset is locked before its location changes. Locked assets are tracked so
                // the finally block releases them whether the commit succeeds or throws.
                if (CurrentBRAudit.AcquireLock(typeof(DOFixedAsset).FullName, asset.AssetCode, true, true))
                {
                  asset.AssetLocationID = recAsset.EnteredLocation.FixedAssetLocationID;
                  CurrentBRSecurity.SaveOrUpdate(session, asset);
                  assetsAlreadyUpdated.Add(asset);
                }
                else
                {
                  // A lock failure does not stop the commit; the asset keeps its location and a
                  // warning line is added.
                  showWarnings = true;
                  message.AppendLine(String.Format("A lock could not be acquired for Asset '{0}' and has not been transfered to specified location.", asset.AssetCode));
                }
              }
            }


            // The committed date is set in the same transaction as the variances and moves, so
            // they commit together.
            rec.CommittedDate = DateTime.Now;
            session.Update(rec);
            transaction.Commit();
          }
        }


        // Audit events are logged only after the transaction has committed; warnings are logged
        // only if at least one lock failed.
        CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Information, EventCategory.FixedAssets, "Reconciliation Complete", String.Empty);
        
        
        if (showWarnings)
        {
          CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Warning, EventCategory.FixedAssets, "Reconciliation Warnings", message.ToString());
        }
      }
      catch (Exception ex)
      {
        // The failure is logged with the full exception text and then rethrown unchanged.
        CurrentBRAudit.LogEvent(EventLogEntryTypeMellelix.Error, EventCategory.FixedAssets, "Reconciliation Failed", ex.ToString());
        throw;
      }
      finally
      {
        // Only locks this method acquired are released; assets that failed to lock were never
        // added to the list.
        foreach (DOFixedAsset updatedAsset in assetsAlreadyUpdated)
        {
          CurrentBRAudit.ReleaseLock(typeof(DOFixedAsset).FullName, updatedAsset.AssetCode);
        }
      }
    }


    /// <summary>
    /// More than one enrolment blocks cancelling, and zero enrolments allows it. With exactly one,
    /// cancelling is refused only when a recUser is passed whose ID does not match that enrolment.
    /// </summary>
    public void ReconciliationCancel(DOFixedAssetReconciliation rec, DOFixedAssetRecUser recUser)
    {
      bool canCancel = true;
      List<DOFixedAssetRecUser> recUsers = GetEnrolledRecUsers(rec);


      if (recUsers.Count > 1)
      {
        canCancel = false;
      }
      else if (recUsers.Count == 1)
      {
        if ((recUser == null) && (recUsers[0].StaffMember.StaffMemberID == UserServerSession.UserSession.StaffMember.StaffMemberID))
        {
          recUser = recUsers[0];
        }
        else if (recUser != null)
        {
          if (recUsers.FirstOrDefault(x => x.FixedAssetRecUserID == recUser.FixedAssetRecUserID) == null)
          {
            canCancel = false;
          }
        }
      }


      if (!canCancel)
      {
        throw new ValidationException("There are enrolled users in the current Reconciliation." + Environment.NewLine + "Please remove enrolled users and try again.");
      }
      else
      {
        using (ISession session = CurrentDAFixedAsset.OpenSession())
        {
          using (ITransaction transaction = session.BeginTransaction())
          {
            // Rec assets are removed with a bulk HQL delete by reconciliation ID in the same
            // transaction as the enrolment and the reconciliation, so a failure leaves all of them
            // in place.
            session.CreateQuery("delete from DOFixedAssetRecAsset a where a.Reconciliation.FixedAssetReconciliationID = :reconciliationId")
                   .SetParameter("reconciliationId", rec.FixedAssetReconciliationID)
                   .ExecuteUpdate();
            // The single enrolment left, if any, goes with its reconciliation.
            foreach (DOFixedAssetRecUser enrolled in recUsers)
            {
              session.Delete(enrolled);
            }
            // The reconciliation is deleted last, after the rows that reference it.
            session.Delete(rec);
            transaction.Commit();
          }
        }
      }
    }

    #endregion
    #endregion

    #endregion
  }
}
