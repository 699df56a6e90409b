using System.Collections.Generic;

namespace Mellelix.DataObjects
{
    /// <summary>
    /// The base of the sale and purchase documents (customer invoices ...).
    /// </summary>
    public abstract class DOSalePurchDocBase : DOBase
    {
        /// <summary>Filled by the business rules, saved with the document (not mapped).</summary>
        public List<DOCustomFieldValue> CustomFields { get; set; }
    }
}
