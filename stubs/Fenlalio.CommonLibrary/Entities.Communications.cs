// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using Fenlalio.CommonLibrary.Entities;
using System;
using System.Collections.Generic;

namespace Fenlalio.CommonLibrary.Entities.Communications {
    public enum InboxStateEnum { New }

    public enum ItemPriorityEnum { Low, Normal, High }

    public enum ContentTypeEnum { Text, Xml, Binary }

    public enum AcknowledgeTypeEnum { None, Delivered, Read }

    public class CommunicationAddress {
        public Guid Identifier { get; set; }

        public Dictionary<string, string> Fields { get; set; }
    }

    /// <summary>
    /// What an outbox and an inbox item have in common: the content, its sender and recipients.
    /// </summary>
    public abstract class CommunicationItem {
        public Guid GlobalIdentifier { get; set; }

        public string CompanyCode { get; set; }

        public string UserCode { get; set; }

        public ContentTypeEnum ContentType { get; set; }

        public ContentTypeEnum? OriginalContentType { get; set; }

        public byte[] ContentData { get; set; }

        public string ContentClassName { get; set; }

        public ItemPriorityEnum Priority { get; set; }

        public CommunicationAddress Sender { get; set; }

        public EntityList<CommunicationAddress> Recipients { get; set; }
    }

    public class OutboxItem : CommunicationItem {
    }

    public class InboxItem : CommunicationItem {
        public InboxStateEnum State { get; set; }

        public DateTime Timestamp { get; set; }

        public AcknowledgeTypeEnum AcknowledgeType { get; set; }
    }
}
