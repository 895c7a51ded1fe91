/*
 * Message contracts for the two receiver operations: delivering an envelope and acknowledging it
 * afterwards. Each MessageBodyMember property is serialized as its own part of the message body.
 * The request types can pass a caller or request info to the RequestMessageDataContract base. The
 * delivery response returns acknowledge information, and a separate acknowledge request names the
 * envelope and recipients by Guid.
 */
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NextWay.Services.Communication.Contracts {

    [MessageContract]
    public class DeliverMessageRequestMessage : RequestMessageDataContract, IExtensibleDataObject
    {
        private CommunicationEnvelopeDataContract _envelope;

        private string _archiveIdentifier;

        /// <summary>
        /// ReceiverServiceAdapter.Transform(envelope, ack) converts an AcknowledgeTypeDataContract
        /// into the AcknowledgeType of the new inbox item.
        /// </summary>
        private AcknowledgeTypeDataContract _acknowledgeType;

        /// <summary>
        /// Starts as true, so it stays true unless a caller sets false explicitly.
        /// </summary>
        private bool _isAsyncDelivery = true;

        private ExtensionDataObject _extensionDataField;

        public DeliverMessageRequestMessage() {
        }

        public DeliverMessageRequestMessage(IRequestCaller reqCaller)
            : base(reqCaller) {
        }

        public DeliverMessageRequestMessage(RequestMessageInfo reqInfo)
            : base(reqInfo) {
        }

        [MessageBodyMember]
        public CommunicationEnvelopeDataContract Envelope {
            get { return _envelope; }
            set { _envelope = value; }
        }

        [MessageBodyMember]
        public string ArchiveIdentifier {
            get { return _archiveIdentifier; }
            set { _archiveIdentifier = value; }
        }

        [MessageBodyMember]
        public AcknowledgeTypeDataContract AcknowledgeType {
            get { return _acknowledgeType; }
            set { _acknowledgeType = value; }
        }

        [MessageBodyMember]
        public bool IsAsyncDelivery
        {
            get { return _isAsyncDelivery; }
            set { _isAsyncDelivery = value; }
        }

        /// <summary>
        /// Not marked MessageBodyMember, so the message contract serializer does not write it into
        /// the body.
        /// </summary>
        public ExtensionDataObject ExtensionData {
            get { return _extensionDataField; }
            set { _extensionDataField = value; }
        }
    }

    /// <summary>
    /// Reply to DeliverMessage, carrying only acknowledge information on top of whatever the
    /// response base type defines.
    /// </summary>
    [MessageContract]
    public class DeliverMessageResponseMessage : ResponseMessageDataContract, IExtensibleDataObject {
        private AcknowledgeTypeDataContract _acknowledgeInfo;

        private ExtensionDataObject _extensionDataField;

        [MessageBodyMember]
        public AcknowledgeTypeDataContract AcknowledgeInfo {
            get { return _acknowledgeInfo; }
            set { _acknowledgeInfo = value; }
        }

        public ExtensionDataObject ExtensionData {
            get { return _extensionDataField; }
            set { _extensionDataField = value; }
        }

        public DeliverMessageResponseMessage() {
        }
    }

    /// <summary>
    /// Request for AcknowledgeMessage, which returns nothing; it names an envelope and a list of
    /// recipient Guids together with acknowledge information.
    /// </summary>
    [MessageContract]
    public class AcknowledgeMessageRequestMessage : RequestMessageDataContract, IExtensibleDataObject {

        /// <summary>
        /// Guid is a value type, so an identifier that was never set is sent as Guid.Empty rather
        /// than null.
        /// </summary>
        private Guid _envelopeIdentifier;

        /// <summary>
        /// Reference list that stays null unless assigned.
        /// </summary>
        private CustomList<Guid> _recipientIdentifiers;

        private AcknowledgeTypeDataContract _acknowledgeInfo;

        private ExtensionDataObject _extensionDataField;

        public AcknowledgeMessageRequestMessage() {
        }

        public AcknowledgeMessageRequestMessage(IRequestCaller reqCaller)
            : base(reqCaller) {
        }

        public AcknowledgeMessageRequestMessage(RequestMessageInfo reqInfo)
            : base(reqInfo) {
        }


        [MessageBodyMember]
        public Guid EnvelopeIdentifier {
            get { return _envelopeIdentifier; }
            set { _envelopeIdentifier = value; }
        }

        [MessageBodyMember]
        public CustomList<Guid> RecipientIdentifiers {
            get { return _recipientIdentifiers; }
            set { _recipientIdentifiers = value; }
        }


        [MessageBodyMember]
        public AcknowledgeTypeDataContract AcknowledgeInfo {
            get { return _acknowledgeInfo; }
            set { _acknowledgeInfo = value; }
        }

        public ExtensionDataObject ExtensionData {
            get { return _extensionDataField; }
            set { _extensionDataField = value; }
        }
    }
}
