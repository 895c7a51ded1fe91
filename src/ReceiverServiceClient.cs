/*
 * WCF client proxy for IReceiverService: each operation forwards the request unchanged to the
 * channel that ClientBase builds from an endpoint configuration, or from a binding and an address.
 * The constructor overloads only choose where that configuration comes from. The parameterless
 * constructor relies on the endpoint configuration for the contract. An instance owns its channel,
 * so callers close or abort it when done.
 */
using System.ServiceModel;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;

namespace NextWay.Services.Communication.Contracts {
    public class ReceiverServiceClient : System.ServiceModel.ClientBase<IReceiverService>, IReceiverService {

        public ReceiverServiceClient() {
        }
        
        public ReceiverServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReceiverServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReceiverServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReceiverServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public DeliverMessageResponseMessage DeliverMessage(DeliverMessageRequestMessage request)
        {
            // Blocks until the service replies; communication errors and service faults surface
            // here as exceptions.
            return base.Channel.DeliverMessage(request);
        }
        
        public void AcknowledgeMessage(AcknowledgeMessageRequestMessage request)
        {
            base.Channel.AcknowledgeMessage(request);
        }
    }
}
