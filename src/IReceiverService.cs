/*
 * Service contract of the receiving side: DeliverMessage hands over an envelope and returns
 * acknowledge information, and AcknowledgeMessage sends an acknowledgement.
 */
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using System.ServiceModel;

namespace NextWay.Services.Communication.Contracts {
    [ServiceContract]
    public interface IReceiverService {

        [OperationContract]
        DeliverMessageResponseMessage DeliverMessage(DeliverMessageRequestMessage request);

        /// <summary>
        /// Not marked IsOneWay, so the caller still waits for an empty reply and sees faults.
        /// </summary>
        [OperationContract]
        void AcknowledgeMessage(AcknowledgeMessageRequestMessage request);
    }
}
