/*
 * Wire form of a whole message: content, an optional sender and the recipient addresses, each
 * address carried as an address envelope. ReceiverServiceAdapter fills it from an outbox item on
 * the sending side and turns it back into an inbox item on the receiving side. ExtensionData keeps
 * undeclared members through a round trip.
 */
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using System.Runtime.Serialization;

namespace NextWay.Services.Communication.Contracts {
    [DataContract]
    public class CommunicationEnvelopeDataContract : object, IExtensibleDataObject {

        private CommunicationEnvelopeContentDataContract _content;

        private CommunicationAddressEnvelopeDataContract _sender;

        private CustomList<CommunicationAddressEnvelopeDataContract> _recipients;

        private ExtensionDataObject _extensionDataField;

        [DataMember(IsRequired = true)]
        public CommunicationEnvelopeContentDataContract Content {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// Optional on the wire; the adapter leaves it null when the outbox item has no sender and
        /// skips it when building the inbox item.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CommunicationAddressEnvelopeDataContract Sender {
            get { return _sender; }
            set { _sender = value; }
        }

        [DataMember(IsRequired = true)]
        public CustomList<CommunicationAddressEnvelopeDataContract> Recipients {
            get { return _recipients; }
            set { _recipients = value; }
        }

        public ExtensionDataObject ExtensionData {
            get { return _extensionDataField; }
            set { _extensionDataField = value; }
        }
    }
}
