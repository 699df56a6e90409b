using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Mellelix.DataAccess;
using Mellelix.DataObjects;

namespace Mellelix.BRGeneral
{
    public partial class BRCommon
    {
        /// <summary>
        /// The undeleted contacts of the type that belong to the record entityID, with their
        /// contact details; inactive ones only when includeInactive.
        /// </summary>
        public List<DOAssociatedContact> GetAssociatedContactsByTypeAndEntityID(AssociatedContactType contactType, int entityID, bool includeInactive)
        {
            var expressions = new List<Expression<Func<DOAssociatedContact, bool>>>();
            expressions.Add(x => x.ContactType == contactType && x.EntityID == entityID && !x.IsDeleted);
            if (!includeInactive)
            {
                expressions.Add(x => x.IsActive);
            }

            return new DABase(SessionConnectionString).GetList(expressions);
        }
    }
}
