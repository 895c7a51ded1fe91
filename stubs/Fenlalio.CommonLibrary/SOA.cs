// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using Fenlalio.CommonLibrary.Collections;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Fenlalio.CommonLibrary.SOA {
    public class CustomListDataContract<T> : CustomList<T> {
    }

    /// <summary>
    /// Names the caller of a request: its company and user.
    /// </summary>
    [DataContract]
    public class RequestMessageInfo {

        private string _companyCode;

        private string _userCode;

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
    }

    public interface IRequestCaller {
        RequestMessageInfo RequestInfo { get; }
    }

    /// <summary>
    /// Base of every request message: the caller travels as a message header.
    /// </summary>
    [MessageContract]
    public class RequestMessageDataContract {

        private RequestMessageInfo _requestInfo;

        public RequestMessageDataContract() {
        }

        public RequestMessageDataContract(IRequestCaller reqCaller)
            : this(reqCaller.RequestInfo) {
        }

        public RequestMessageDataContract(RequestMessageInfo reqInfo) {
            _requestInfo = reqInfo;
        }

        [MessageHeader]
        public RequestMessageInfo RequestInfo {
            get { return _requestInfo; }
            set { _requestInfo = value; }
        }
    }

    [MessageContract]
    public class ResponseMessageDataContract {
    }
}
