using System.ServiceModel;

namespace Mellelix.BFProxy
{
    /// <summary>
    /// The duplex callback through which a long running service operation tells its client how
    /// far it has got.
    /// </summary>
    [ServiceContract]
    public interface IMyContractCallback
    {
        [OperationContract(IsOneWay = true)]
        void OnProgressUpdate(string message);
    }
}
