#region Namespaces

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Mellelix.BusinessUtilities.Caching;
using Mellelix.BusinessUtilities.Locking;
using Mellelix.CommonUtilities.ConfigSections;
using Mellelix.CommonUtilities.Exceptions;
using Mellelix.CommonUtilities.Helpers;
using System.Security;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using Configuration = System.Configuration.Configuration;
using Mellelix.DataObjects.Transient;
using Mellelix.DataObjects;

#endregion

namespace Mellelix.BRGeneral
{
     /// <summary>
     /// This class serves as the base class for the business layer classes
     /// </summary>
     public class BRBase
     {
          #region Class Level Member Variable Declarations

          private IResourceManager _currentResourceManager;
          private DOUserServerSession _userServerSession;

          private Configuration _serverConfig;
          private ServiceConfigSection _serverConfigSection;

          #endregion

          #region Constructors

          public BRBase()
          {

          }

          public BRBase(DOUserServerSession userServerSession)
          {
               UserServerSession = userServerSession;
               // A call without a session token works for the session its thread last handed on.
               if( userServerSession != null )
               {
                    DOServerSession.Current = userServerSession;
               }
          }

          #endregion

          #region Properties

          /// <summary>
          /// use this method to get a new business rule object from the BRSecurity
          /// class
          /// </summary>
          /// <returns></returns>
          public BRSecurity CurrentBRSecurity
          {
               get
               {
                    // Each access builds a new BRSecurity sharing this session; nothing is cached,
                    // so repeated use creates repeated objects.
                    return (new BRSecurity(this.UserServerSession));
               }
          }
          /// <summary>
          /// use this method to get a new business rule object from the 
          /// BRCustomField class
          /// </summary>
          /// <returns></returns>

          public BRCustomField CurrentBRCustomField
          {
               get
               {
                    return (new BRCustomField(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the BRAdmin
          /// class
          /// </summary>
          /// <returns></returns>
          public BRAdmin CurrentBRAdmin
          {
               get
               {
                    return (new BRAdmin(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the BRAudit
          /// class
          /// </summary>
          /// <returns></returns>
          public BRAudit CurrentBRAudit
          {
               get
               {
                    return (new BRAudit(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the BRLookup
          /// class
          /// </summary>
          /// <returns></returns>
          public BRLookup CurrentBRLookup
          {
               get
               {
                    return (new BRLookup(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the BRStaff
          /// class
          /// </summary>
          /// <returns></returns>
          public BRStaff CurrentBRStaff
          {
               get
               {
                    return (new BRStaff(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the 
          /// BRReporting class
          /// </summary>
          /// <returns></returns>
          public BRReporting CurrentBRReporting
          {
               get
               {
                    return (new BRReporting(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the 
          /// BRFixedAsset class
          /// </summary>
          /// <returns></returns>
          public BRFixedAsset CurrentBRFixedAsset
          {
               get
               {
                    return (new BRFixedAsset(this.UserServerSession));
               }
          }
          /// <summary>
          /// use this method to get a new business rule object from the
          /// BRFinancial class
          /// </summary>
          /// <returns></returns>
          public BRFinancial CurrentBRFinancial
          {
               get
               {
                    return (new BRFinancial(this.UserServerSession));
               }
          }


          /// <summary>
          /// use this method to get a new business rule object from the
          /// BRUpgrade class
          /// </summary>
          /// <returns></returns>
          public BRUpgrade CurrentBRUpgrade
          {
               get
               {
                    return (new BRUpgrade(this.UserServerSession));
               }
          }


          /// <summary>
          /// use this method to get a new business rule object from the
          /// BRCommon class
          /// </summary>
          /// <returns></returns>
          public BRCommon CurrentBRCommon
          {
               get
               {
                    return (new BRCommon(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the
          /// BRProducts class
          /// </summary>
          /// <returns></returns>
          public BRProducts CurrentBRProducts
          {
               get
               {
                    return (new BRProducts(this.UserServerSession));
               }
          }

          /// <summary>
          /// use this method to get a new business rule object from the
          /// BRCustomers class
          /// </summary>
          /// <returns></returns>
          public BRCustomers CurrentBRCustomers
          {
               get
               {
                    return (new BRCustomers(this.UserServerSession));
               }
          }

          /// <summary>
          /// Returns false or throws an exception with the supplied message
          /// based on the suppressExceptions flag.
          /// </summary>
          /// <param name="suppressExceptions"></param>
          /// <param name="message"></param>
          /// <returns></returns>
          protected static 
               bool GetValidationResult( bool suppressExceptions,
                                                 string message )
          {
               // With suppressExceptions false this always throws, so false is only ever returned
               // when exceptions are suppressed.
               if( !suppressExceptions )
               {
                    throw new ValidationException( message );
               }

               return false;
          }

          /// <summary>
          /// Gets the current resource manager
          /// </summary>
          /// <returns></returns>
          protected IResourceManager CurrentResourceManager
          {
               get
               {
                    // if the resource manager is null then create
                    // the correct type based on the session, the UserSession
                    // and get the type from the security application setting
                    if( this._currentResourceManager == null )
                    {
                         // Created on first use from the "System.ResourceType" application setting
                         // and then reused for the life of this instance.
                         this._currentResourceManager =
                                   ResourceManagerFactory.CreateResourceManager( this.UserServerSession,
                                                                                    this.CurrentBRSecurity.GetApplicationSetting( "System.ResourceType" ) );
                    }

                    return this._currentResourceManager;
               }
               set
               {
                    this._currentResourceManager = value;
               }
          }

          /// <summary>
          /// Gets the connection string to the current database
          /// </summary>
          /// <returns>Returns the current connections connection string</returns>
          protected string SessionConnectionString
          {
               get
               {
                    // if the UserSession is not null return its connection string
                    if( UserServerSession != null )
                    {
                         return UserServerSession.ConnectionString;
                    }

                    // otherwise return an empty string
                    return string.Empty;
               }
          }


          /// <summary>
          /// Zero stands for "no user" when there is no session, user session or user.
          /// </summary>
          protected int SessionUserID
          {
               get
               {
                    // if the user is not null return its ID
                    if( User != null )
                    {
                         return User.UserID;
                    }

                    // otherwise return zero
                    return 0;
               }
          }

          /// <summary>
          /// Gets the current user
          /// </summary>
          protected DOUser User
          {
               get
               {
                    // Both the server session and its user session may be null; either way there
                    // is no current user.
                    if( UserServerSession != null && UserServerSession.UserSession != null )
                    {
                         return UserServerSession.UserSession.User;
                    }
                    else
                    {
                         return null;
                    }
               }
          }

          /// <summary>
          /// Gets the user server session for this business rule set, if
          /// the value is null the values are set from the DOServerSession
          /// class.
          /// </summary>
          protected DOUserServerSession UserServerSession
          {
               get
               {
                    if( this._userServerSession == null )
                    {
                         // Resolved once from the incoming message's token and then kept; an
                         // unreadable or absent token gives Guid.Empty, which is passed to
                         // GetSession as is.
                         this._userServerSession = DOServerSession.GetSession( GetSessionID() );
                    }

                    return this._userServerSession;
               }
               set
               {
                    _userServerSession = value;
               }
          }

          protected Guid GetSessionID()
          {
               return GetSessionID( OperationContext.Current );
          }
          
          private Guid GetSessionID( OperationContext context )
          {
               Guid sessionID = Guid.Empty;

               if (context != null)
               {
                    // The as-cast leaves null for a missing or non-string property, and TryParse
                    // then leaves sessionID at Guid.Empty.
                    string sessionString = (context.IncomingMessageProperties["AuthTokenKey"]) as string;

                    Guid.TryParse(sessionString, out sessionID);
               }

               return sessionID;
          }


          protected void SetSessionID( Guid sessionID )
          {
               SetSessionID(OperationContext.Current, sessionID);
          }

          /// <summary>
          /// Failures such as no current OperationContext, where context is null, are swallowed, so
          /// the session ID is silently not set.
          /// </summary>
          private void SetSessionID(OperationContext context, Guid sessionID)
          {
            try
            {
                context.IncomingMessageProperties["AuthTokenKey"] = sessionID.ToString();
            }
            catch
            {

            }
          }

          private Configuration ServerConfig
          {
               get
               {
                    if( _serverConfig == null )
                    {
                         // Opened once per instance and reused until RefreshServerConfig clears
                         // it.
                         _serverConfig = ConfigurationManager.OpenExeConfiguration( ConfigurationUserLevel.None );   
                    }

                    return _serverConfig;
               }
          }

          protected void SaveServerConfig()
          {
               // Only changed sections are written; the cached Configuration and section are then
               // dropped so the next read reloads the saved file.
               ServerConfig.Save( ConfigurationSaveMode.Modified );
               RefreshServerConfig();
          }

        protected ServiceConfigSection ServerConfigSection
        {
            get
            {
                if (_serverConfigSection == null)
                {
                    // The as-cast yields null when the "mellelix.service" section is missing or of
                    // another type, and callers then fail on .Databases or .Settings.
                    _serverConfigSection = ServerConfig.GetSection("mellelix.service") as ServiceConfigSection;
                }

                return _serverConfigSection;
            }
        }

          /// <summary>
          /// Clears only this instance's copies; other BRBase instances keep their own cached
          /// configuration until they refresh.
          /// </summary>
          public void RefreshServerConfig()
          {
               _serverConfig = null;
               _serverConfigSection = null;
          }

          /// <summary>
          /// Gets the database configuration information from the config file
          /// for the database with the given key.
          /// </summary>
          /// <param name="databaseKey"></param>
          /// <returns></returns>
          public ConfigDatabase GetConfigDatabase( int databaseKey )
          {
               ConfigDatabases dbs = ServerConfigSection.Databases;

               foreach( ConfigDatabase db in dbs )
               {
                    // The key is the connection string's String.GetHashCode, the same value
                    // GetDatabases hands out as DatabaseKey, so two entries with equal connection
                    // strings share a key and only the first is returned. String hash codes are
                    // not guaranteed stable across .NET runtimes or processes, so keys should not
                    // be persisted.
                    if( db.ConnectionString.GetHashCode() == databaseKey )
                    {
                         return db;
                    }
               }

               return null;
          }

          public DODatabase GetDatabases(int databaseKey)
          {
              // Goes through GetDatabases(), so an empty database list also triggers the demo
              // restore before this returns null.
              foreach (DODatabase database in GetDatabases())
              {
                  if (database.DatabaseKey == databaseKey)
                  {
                      return database;

                  }


              }
              return null;
          }

          public List<DODatabase> GetDatabases()
          {
              List<DODatabase> databases = new List<DODatabase>();
             
              // Get the database configurations from the config file
              ConfigDatabases dbs = ServerConfigSection.Databases;
              DODatabase database;

              foreach (ConfigDatabase db in dbs)
              {
                  // DatabaseKey is the connection string's hash code; GetConfigDatabase and
                  // GetDatabases(int) find an entry again by recomputing it.
                  database = new DODatabase(db.Name, db.ConnectionString.GetHashCode(),
                      ExtractDatabaseNameFromConnectionString(db.ConnectionString));

                  databases.Add(database);

              }
              // The demo restore runs after the list is built, so the call that triggers it still
              // returns an empty list; the restored entry appears only once the cached config is
              // refreshed.
              if (dbs.Count <= 0)
              {
                  //attempt to create demo database configuration
                  CurrentBRAdmin.RestoreDatabaseFactoryDefaults("Data0000");

              }
              return databases;
          }

        /// <summary>
        /// Same list as GetDatabases but never restores the demo database when none are configured.
        /// </summary>
        public List<DODatabase> GetDatabasesWithoutDemoCreation()
        {
            List<DODatabase> databases = new List<DODatabase>();

            // Get the database configurations from the config file
            ConfigDatabases dbs = ServerConfigSection.Databases;
            DODatabase database;

            foreach (ConfigDatabase db in dbs)
            {
                database = new DODatabase(db.Name, db.ConnectionString.GetHashCode(),
                    ExtractDatabaseNameFromConnectionString(db.ConnectionString));

                databases.Add(database);

            }
            return databases;
        }

        public string ExtractDatabaseNameFromConnectionString(string conn)
        {
            try
            {
                return DatabaseHelper.ExtractDatabaseNameFromConnectionString(conn);
            }
            catch (Exception ex)
            {
                throw new MellelixException(
                    "There was an error while attempting to extract Database Name from Connection String.", ex);
            }
        }

    public string ExtractSQLInstanceNameFromConnectionString(string conn)
    {
        try
        {
            return DatabaseHelper.ExtractSQLInstanceNameFromConnectionString(conn);
        }
        catch (Exception ex)
        {
            throw new MellelixException(
                "There was an error while attempting to extract Server Instance name from Connection String.", ex);
        }
    }

    private bool GetRecordLockingValue()
          {
               ConfigSetting setting = ServerConfigSection.Settings["RecordLocking"];

               // Only the value "On", in any letter case, enables locking; a missing setting or
               // any other value disables it. The setting is read from the cached section on every
               // lock call.
               if( setting != null && setting.Value.Equals( "On", StringComparison.InvariantCultureIgnoreCase ) )
               {
                    return true;
               }

               return false;
          }

          #region Caching

          /// <summary>
          /// Static, so every cache and its registration in this list is shared by all BRBase
          /// instances and all sessions in the process.
          /// </summary>
          private static List<DataObjectCache> _cacheList = new List<DataObjectCache>();
          private static DataObjectCache _securityCache   = new DataObjectCache( _cacheList );
          private static DataObjectCache _staffCache      = new DataObjectCache( _cacheList );
          private static DataObjectCache _lookupCache     = new DataObjectCache( _cacheList );
          private static DataObjectCache _fixedAssetCache = new DataObjectCache( _cacheList );
          private static DataObjectCache _productCache    = new DataObjectCache( _cacheList );
          private static DataObjectCache _financialCache = new DataObjectCache( _cacheList );

          protected List<DataObjectCache> CacheList
          {
               get
               {
                    return _cacheList;
               }
          }

          /// <summary>
          /// Invalidates every registered cache process-wide, not just the ones this rule set uses.
          /// </summary>
          public void ClearCache()
          {
               foreach( DataObjectCache cache in CacheList )
               {
                    cache.InvalidateAll();
               }
          }

          #region Properties

          protected DataObjectCache SecurityCache
          {
               get
               {
                    return _securityCache;
               }
          }

          protected DataObjectCache StaffCache
          {
               get
               {
                    return _staffCache;
               }
          }

          protected DataObjectCache LookupCache
          {
               get
               {
                    return _lookupCache;
               }
          }

          protected DataObjectCache FixedAssetCache
          {
               get
               {
                    return _fixedAssetCache;
               }
          }

          protected DataObjectCache ProductCache
          {
               get
               {
                    return _productCache;
               }
          }

          protected DataObjectCache FinancialCache
          {
               get
               {
                    return _financialCache;
               }
          }
          
          #endregion

          #endregion
          
          #region DataObjectSafe

        /// <summary>
        /// One lock store for the whole process, so locks taken through one rule set are visible to
        /// every other.
        /// </summary>
        private static DataObjectSafe _dataObjectSafe = new DataObjectSafe();

        protected DataObjectSafe DataObjectSafe {
            get {
                return _dataObjectSafe;
            }
        }

          protected bool AcquireLock( DOBase target, object key, bool currentUserSafe )
          {
               return AcquireLock( target, key, false, currentUserSafe );
          }

          protected bool AcquireLock( DOBase target, object key, bool supressExceptions, bool currentUserSafe )
          {
               // Locks are keyed by the target's full type name plus the key, so the target's
               // runtime type decides which lock is used.
               return AcquireLock( target.GetType().FullName, key, supressExceptions, currentUserSafe );
          }

          protected bool AcquireLock( string typeName, object key, bool currentUserSafe )
          {
               return AcquireLock( typeName, key, false, currentUserSafe );
          }

          protected bool AcquireLock( string typeName, object key, bool supressExceptions, bool currentUserSafe )
          {
               // User must be set; a missing session or user throws a NullReferenceException here
               // instead of falling back to ID 0 as SessionUserID does.
               return AcquireLock( typeName, key, User.UserID, supressExceptions, currentUserSafe );
          }

          private bool AcquireLock( string typeName, object key, int userID, bool supressExceptions, bool currentUserSafe )
          {
               // With record locking off every acquire reports success without touching
               // DataObjectSafe.
               if( !GetRecordLockingValue() )
               {
                    return true;
               }

               return DataObjectSafe.AcquireLock( typeName, key, userID, supressExceptions, currentUserSafe );
          }

          protected void ReleaseLock( DOBase target, object key )
          {
               ReleaseLock( target.GetType().FullName, key );
          }

          protected void ReleaseLock( string typeName, object key )
          {
               ReleaseLock( typeName, key, User.UserID );
          }

          protected void ReleaseLock( string typeName, object key, int userID )
          {
               // With locking off, release is a no-op, matching AcquireLock, which then never took
               // a lock.
               if( !GetRecordLockingValue() )
               {
                    return;
               }

               DataObjectSafe.ReleaseLock( typeName, key, userID );
          }

        /// <summary>
        /// With locking off nothing is released; otherwise every lock on this type name and key is
        /// released, whoever holds it.
        /// </summary>
        protected void ReleaseDataObject( DOBase target, object key )
        {
            ReleaseDataObject( target.GetType().FullName, key );
        }

        protected void ReleaseDataObject( string typeName, object key )
        {
            if( !GetRecordLockingValue() )
            {
                return;
            }

            DataObjectSafe.ReleaseDataObject( typeName, key );
        }

        /// <summary>
        /// Requires a current user; with locking enabled this releases every lock held by that
        /// user.
        /// </summary>
        protected void ReleaseUser()
          {
               ReleaseUser( User.UserID );
          }

          protected void ReleaseUser( int userID )
          {
               if( !GetRecordLockingValue() )
               {
                    return;
               }

               DataObjectSafe.ReleaseUser( userID );
          }

          #endregion

          #endregion

          #region Methods

          /// <summary>
          /// This method provides a way for the deployment framework to test 
          /// and make sure that the middle tier is alive.
          /// </summary>
          public void Ping()
          {
              //do nothing. This method is to be used as a means to check if everything 
              //is setup right. It provides no actual function other then to check if 
              //a connection can be estabilished
          }

          #endregion
     }
}
