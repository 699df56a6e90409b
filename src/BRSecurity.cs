/*
 * Maps the name/value rows of the application settings onto the typed properties of
 * DOApplicationSettingContext by reflection. A property's name, with each underscore replaced by a
 * dot, is its setting's name, so System_FinancialYear reads "System.FinancialYear".
 * ObjectValueTypeConverter turns the stored strings into property values and back. SaveOrUpdate is
 * the persistence call other BR classes use inside their own sessions. Users and contact details
 * are read by ID through a DABase made on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Mellelix.CommonUtilities;
using Mellelix.DataAccess;
using Mellelix.DataObjects;
using Mellelix.DataObjects.Transient;
using NHibernate;

namespace Mellelix.BRGeneral
{
    /// <summary>
    /// Business rules for users, contact details and the application settings.
    /// </summary>
    public partial class BRSecurity : BRBase
    {
        public BRSecurity()
        {
        }

        public BRSecurity(DOUserServerSession userServerSession)
            : base(userServerSession)
        {
        }

        #region DataAccess

        private DABase _currentDASecurity;

        private DABase CurrentDASecurity
        {
            get
            {
                if (_currentDASecurity == null)
                {
                    _currentDASecurity = new DABase(SessionConnectionString);
                }
                return _currentDASecurity;
            }
        }

        #endregion

        #region Application Settings

        public DOApplicationSetting GetApplicationSetting(string name)
        {
            return CurrentDASecurity.GetSingleOrDefault(new List<Expression<Func<DOApplicationSetting, bool>>> { x => x.Name == name });
        }

        /// <summary>
        /// The settings as typed properties; a property whose setting is missing keeps its default.
        /// </summary>
        public DOApplicationSettingContext GetApplicationSettingsContext()
        {
            Dictionary<string, DOApplicationSetting> settings = GetApplicationSettings();
            DOApplicationSettingContext context = new DOApplicationSettingContext();
            foreach (PropertyInfo property in typeof(DOApplicationSettingContext).GetProperties())
            {
                DOApplicationSetting setting;
                // A property with no matching setting row is skipped and keeps its default value.
                if (settings.TryGetValue(property.Name.Replace('_', '.'), out setting))
                {
                    // Converts the stored string to the property's own type, for example a
                    // DateTime for System_FinancialYear.
                    property.SetValue(context, ObjectValueTypeConverter.GetObjectFromString(setting.Value, property.PropertyType));
                }
            }
            return context;
        }

        /// <summary>
        /// Writes every property of the context to its setting in one transaction.
        /// </summary>
        public void SaveApplicationSettings(DOApplicationSettingContext context)
        {
            // Reads the current rows once, before the session opens, so each property can be
            // compared with its stored value.
            Dictionary<string, DOApplicationSetting> settings = GetApplicationSettings();
            using (ISession session = CurrentDASecurity.OpenSession())
            {
                using (ITransaction tx = session.BeginTransaction())
                {
                    foreach (PropertyInfo property in typeof(DOApplicationSettingContext).GetProperties())
                    {
                        string name = property.Name.Replace('_', '.');
                        DOApplicationSetting setting;
                        if (!settings.TryGetValue(name, out setting))
                        {
                            // A property without a row gets a new setting with
                            // ApplicationSettingID 0, which forces it to be saved below.
                            setting = new DOApplicationSetting { Name = name };
                        }
                        string value = ObjectValueTypeConverter.GetStringFromObject(property.GetValue(context));
                        // Rows that exist and already hold the same string are not rewritten.
                        if (setting.ApplicationSettingID == 0 || setting.Value != value)
                        {
                            setting.Value = value;
                            SaveOrUpdate(session, setting);
                        }
                    }
                    // All changed settings are committed together. If any save throws, none of
                    // them are written.
                    tx.Commit();
                }
            }
        }

        private Dictionary<string, DOApplicationSetting> GetApplicationSettings()
        {
            // The empty criteria list reads every row. ToDictionary throws an ArgumentException if
            // two rows share a Name.
            return CurrentDASecurity.GetList(new List<Expression<Func<DOApplicationSetting, bool>>>()).ToDictionary(x => x.Name);
        }

        #endregion

        #region Persistence

        public void SaveOrUpdate(ISession session, DOBase dataObject)
        {
            // NHibernate inserts or updates the object depending on its identifier. Nothing is
            // flushed until the caller's transaction commits.
            session.SaveOrUpdate(dataObject);
        }

        #endregion

        #region Users and Contacts

        public DOUser GetUser(int userID)
        {
            return CurrentDASecurity.GetByID<DOUser>(userID);
        }

        public DOContactDetail CreateContactDetail()
        {
            return new DOContactDetail();
        }

        public DOContactDetail GetContactDetail(int contactDetailID)
        {
            return CurrentDASecurity.GetByID<DOContactDetail>(contactDetailID);
        }

        #endregion
    }
}
