// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using Fenlalio.CommonLibrary.Services.Contracts.Communications.Generated;
using System;
using System.Runtime.Serialization;

namespace Fenlalio.CommonLibrary.Services.Contracts.Communications {
    public enum AcknowledgeTypeDataContract { None, Delivered, Read }

    [DataContract]
    public class CommunicationAddressHeaderDataContract {

        private Guid _identifier;

        [DataMember]
        public Guid Identifier {
            get { return _identifier; }
            set { _identifier = value; }
        }
    }

    [DataContract]
    public class CommunicationAddressFieldKeyValueDataContract {

        private string _key;

        private string _value;

        [DataMember]
        public string Key {
            get { return _key; }
            set { _key = value; }
        }

        [DataMember]
        public string Value {
            get { return _value; }
            set { _value = value; }
        }
    }

    /// <summary>
    /// Wire form of a message's content.
    /// </summary>
    [DataContract]
    public class CommunicationEnvelopeContentDataContract {

        private Guid _globalIdentifier;

        private string _companyCode;

        private string _userCode;

        private ContentTypeDataContract _contentType;

        private ContentTypeDataContract? _originalContentType;

        private byte[] _contentData;

        private string _contentClassName;

        private PriorityDataContract _priority;

        [DataMember]
        public Guid GlobalIdentifier {
            get { return _globalIdentifier; }
            set { _globalIdentifier = value; }
        }

        [DataMember]
        public string CompanyCode {
            get { return _companyCode; }
            set { _companyCode = value; }
        }

        [DataMember]
        public string UserCode {
            get { return _userCode; }
            set { _userCode = value; }
        }

        [DataMember]
        public ContentTypeDataContract ContentType {
            get { return _contentType; }
            set { _contentType = value; }
        }

        [DataMember]
        public ContentTypeDataContract? OriginalContentType {
            get { return _originalContentType; }
            set { _originalContentType = value; }
        }

        [DataMember]
        public byte[] ContentData {
            get { return _contentData; }
            set { _contentData = value; }
        }

        [DataMember]
        public string ContentClassName {
            get { return _contentClassName; }
            set { _contentClassName = value; }
        }

        [DataMember]
        public PriorityDataContract Priority {
            get { return _priority; }
            set { _priority = value; }
        }
    }
}
