using System;
using System.ServiceModel;
using Mellelix.CommonUtilities;

namespace Mellelix.BFProxy
{
    /// <summary>
    /// The middle tier's legacy data conversion: a duplex contract whose callback receives the
    /// conversion's progress.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IMyContractCallback))]
    public interface IDataConversionService
    {
        /// <summary>
        /// Converts the legacy data for the session given and returns the rendered summary report.
        /// </summary>
        [OperationContract]
        byte[] PerformDataConversion(Guid sessionID, DataConverterType type, string connectionString, string dataSource);
    }
}
