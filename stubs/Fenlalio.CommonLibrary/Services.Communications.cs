// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using Fenlalio.CommonLibrary.Entities.Communications;
using System;

namespace Fenlalio.CommonLibrary.Services.Communications {
    /// <summary>
    /// The content of one message, without its sender and recipients.
    /// </summary>
    public class CommunicationEnvelope {
        public Guid GlobalIdentifier { get; set; }

        public string CompanyCode { get; set; }

        public string UserCode { get; set; }

        public ContentTypeEnum ContentType { get; set; }

        public ContentTypeEnum? OriginalContentType { get; set; }

        public byte[] ContentData { get; set; }

        public string ContentClassName { get; set; }

        public ItemPriorityEnum Priority { get; set; }
    }
}
