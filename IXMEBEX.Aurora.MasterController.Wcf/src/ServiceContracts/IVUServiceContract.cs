#region Resources
using System.ServiceModel;
#endregion
namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// Namespace and Name identify this contract on the wire, so clients built against it stop
    /// matching if either changes.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/aurora/vuservice/2017/11", Name = "VUServiceContract")]
    internal interface IVUServiceContract
    {
        /// <summary>
        /// Request to MC to check if license is in use
        /// </summary>
        [OperationContract]
        bool IsFloatingLicenseInUse();

        /// <summary>
        /// Request to MC to Give location (IP) of floating license server
        /// </summary>
        [OperationContract]
        string GetFloatingLicenseServerIP();

        /// <summary>
        /// Request to MC to Give port number to access floating license server
        /// </summary>
        [OperationContract]
        string GetFloatingLicenseServerPort();
    }
}
