/*
 * Carries one communication address across the service boundary as a header plus a list of
 * key/value fields. ExtensionData holds incoming members that the contract does not declare, so
 * they are kept when the object is serialized again.
 */
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using System.Runtime.Serialization;

namespace NextWay.Services.Communication.Contracts {
    [DataContract]
    public class CommunicationAddressEnvelopeDataContract : object, IExtensibleDataObject {

        private CommunicationAddressHeaderDataContract _header;

        private CustomListDataContract<CommunicationAddressFieldKeyValueDataContract> _fields;

        private ExtensionDataObject _extensionDataField;

        /// <summary>
        /// IsRequired makes deserialization fail when the element is missing from the incoming
        /// message.
        /// </summary>
        [DataMember(IsRequired = true)]
        public CommunicationAddressHeaderDataContract Header {
            get { return _header; }
            set { _header = value; }
        }

        [DataMember(IsRequired = true)]
        public CustomListDataContract<CommunicationAddressFieldKeyValueDataContract> Fields {
            get { return _fields; }
            set { _fields = value; }
        }

        public ExtensionDataObject ExtensionData {
            get { return _extensionDataField; }
            set { _extensionDataField = value; }
        }
    }
}
