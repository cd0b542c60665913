/*
 * WCF service contract with three licensing operations. Each can report a BizLogicFault as a typed
 * SOAP fault, and Activate and CheckProlongation return an activation key through an out
 * parameter.
 */
using System.ServiceModel;

namespace SolroFen.Common.Services.Licensing
{
    [ServiceContract]
    public interface ILicensingApi
    {
        [OperationContract]
        [FaultContract(typeof (Communication.BizLogicFault))]
        void Activate(string token, out string activationKey);
        
        [OperationContract]
        [FaultContract(typeof (Communication.BizLogicFault))]
        void Deactivate(string token);

        [OperationContract]
        [FaultContract(typeof (Communication.BizLogicFault))]
        void CheckProlongation(int activationId, out string activationKey);
    }
}
