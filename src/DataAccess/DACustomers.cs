using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Mellelix.DataObjects.Customers;

namespace Mellelix.DataAccess
{
    /// <summary>
    /// Data access for the Customers module.
    /// </summary>
    public class DACustomers : DABase
    {
        public DACustomers(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// The undeleted customer with the code, or null.
        /// </summary>
        public DOCustomer GetCustomerByCustomerCode(string customerCode)
        {
            return GetSingleOrDefault(new List<Expression<Func<DOCustomer, bool>>> { x => x.CustomerCode == customerCode && !x.IsDeleted });
        }
    }
}
