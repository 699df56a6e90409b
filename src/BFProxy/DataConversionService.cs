/*
 * Turns the caller's session ID back into its registered server session and runs BRAdmin's
 * conversion on it, returning the report as bytes.
 */
using System;
using Mellelix.BRGeneral;
using Mellelix.CommonUtilities;
using Mellelix.DataObjects.Transient;

namespace Mellelix.BFProxy
{
    /// <summary>
    /// The service class of IDataConversionService: runs BRAdmin.PerformDataConversion for the
    /// caller's session.
    /// </summary>
    public class DataConversionService : IDataConversionService
    {
        public byte[] PerformDataConversion(Guid sessionID, DataConverterType type, string connectionString, string dataSource)
        {
            object userData;
            BRAdmin admin = new BRAdmin(DOServerSession.GetSession(sessionID));
            // No conversion options are passed, and the out value userData is discarded.
            return admin.PerformDataConversion(type, connectionString, new System.Collections.Generic.List<object>(), dataSource, out userData).ToArray();
        }
    }
}
