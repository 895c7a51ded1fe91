// Stand-in for a receiving hub: the service end of IReceiverService, keeping what it gets in memory.
using System.Collections.Generic;
using System.ServiceModel;
using Fenlalio.CommonLibrary.Entities.Communications;
using NextWay.Services.Communication.Contracts;

namespace ReceiverHub {
    /// <summary>
    /// One instance serves every call, so what it keeps can be read by whoever hosts it.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ReceiverService : IReceiverService {

        public readonly List<DeliverMessageRequestMessage> Deliveries = new List<DeliverMessageRequestMessage>();

        public readonly List<InboxItem> Inbox = new List<InboxItem>();

        public readonly List<AcknowledgeMessageRequestMessage> Acknowledgements = new List<AcknowledgeMessageRequestMessage>();

        public DeliverMessageResponseMessage DeliverMessage(DeliverMessageRequestMessage request) {
            Deliveries.Add(request);
            Inbox.Add(ReceiverServiceAdapter.Transform(request.Envelope, request.AcknowledgeType));
            return new DeliverMessageResponseMessage() { AcknowledgeInfo = request.AcknowledgeType };
        }

        public void AcknowledgeMessage(AcknowledgeMessageRequestMessage request) {
            Acknowledgements.Add(request);
        }
    }
}
