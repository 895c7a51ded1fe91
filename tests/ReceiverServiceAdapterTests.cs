/*
 * Checks ReceiverServiceAdapter in both directions. An outbox item must become a wire envelope
 * whose content, sender and recipients match it, and that envelope must become a new inbox item
 * with a fresh state and timestamp. The internal helpers build sample items and compare addresses,
 * and ReceiverServiceClientTests reuses them. The remaining tests cover the edge cases: null input
 * gives null output, null and empty recipient lists both become null, a null recipient keeps its
 * slot, and the original content type travels only when set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Communications.Generated;
using NextWay.Services.Communication.Contracts;
using Xunit;

namespace NextWay.Services.Communication.Contracts.Tests {
    public class ReceiverServiceAdapterTests {

        /// <summary>
        /// The Hub field is derived from the name, so "first" gets "hub-first". Every address
        /// therefore has its own field values as well as its own Guid, and a mix-up between two
        /// addresses fails the comparison.
        /// </summary>
        internal static CommunicationAddress Address(string name) {
            return new CommunicationAddress {
                Identifier = Guid.NewGuid(),
                Fields = new Dictionary<string, string> { { "Name", name }, { "Hub", "hub-" + name } }
            };
        }

        /// <summary>
        /// Because of params, Outbox(null) passes a null array and leaves Recipients null, while
        /// Outbox() passes an empty array and gives an empty list. Outbox(a, null, c) keeps the
        /// null element in the middle.
        /// </summary>
        internal static OutboxItem Outbox(params CommunicationAddress[] recipients) {
            OutboxItem item = new OutboxItem {
                GlobalIdentifier = Guid.NewGuid(),
                CompanyCode = "C01",
                UserCode = "U07",
                ContentType = ContentTypeEnum.Text,
                ContentData = Encoding.UTF8.GetBytes("hello"),
                ContentClassName = "Note",
                Priority = ItemPriorityEnum.High,
                Sender = Address("sender")
            };
            if (recipients != null) {
                item.Recipients = new EntityList<CommunicationAddress>();
                item.Recipients.AddRange(recipients);
            }
            return item;
        }

        /// <summary>
        /// Compares an entity with its wire form by identifier and by fields. The count check plus
        /// a lookup per wire key makes the comparison independent of order. A wire key the entity
        /// lacks makes the dictionary indexer throw KeyNotFoundException, which fails the test too.
        /// </summary>
        internal static void AssertAddress(CommunicationAddress expected, CommunicationAddressEnvelopeDataContract actual) {
            Assert.Equal(expected.Identifier, actual.Header.Identifier);
            Assert.Equal(expected.Fields.Count, actual.Fields.Count);
            foreach (CommunicationAddressFieldKeyValueDataContract field in actual.Fields) {
                Assert.Equal(expected.Fields[field.Key], field.Value);
            }
        }

        /// <summary>
        /// xUnit compares the two dictionaries entry by entry, not by reference.
        /// </summary>
        internal static void AssertAddress(CommunicationAddress expected, CommunicationAddress actual) {
            Assert.Equal(expected.Identifier, actual.Identifier);
            Assert.Equal(expected.Fields, actual.Fields);
        }

        [Fact]
        public void SendSideTurnsOutboxItemIntoEnvelope() {
            OutboxItem item = Outbox(Address("first"), Address("second"));

            // The overload without a recipient list is expected to carry every recipient, in the
            // outbox's order.
            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(item);

            Assert.Equal(item.GlobalIdentifier, dc.Content.GlobalIdentifier);
            Assert.Equal("C01", dc.Content.CompanyCode);
            Assert.Equal("U07", dc.Content.UserCode);
            // Enums cross to the wire by member: Text stays Text and High stays High.
            Assert.Equal(ContentTypeDataContract.Text, dc.Content.ContentType);
            Assert.Equal(item.ContentData, dc.Content.ContentData);
            Assert.Equal("Note", dc.Content.ContentClassName);
            Assert.Equal(PriorityDataContract.High, dc.Content.Priority);
            AssertAddress(item.Sender, dc.Sender);
            Assert.Equal(2, dc.Recipients.Count);
            AssertAddress(item.Recipients[0], dc.Recipients[0]);
            AssertAddress(item.Recipients[1], dc.Recipients[1]);
        }

        [Fact]
        public void SendSideSubsetOverloadSendsOnlyThatSubset() {
            OutboxItem item = Outbox(Address("first"), Address("second"), Address("third"));

            // The order of the given subset wins over the outbox order. Passing [2] then [0] must
            // put "third" first and "first" second on the wire, and leave "second" out.
            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(item,
                new[] { item.Recipients[2], item.Recipients[0] });

            Assert.Equal(2, dc.Recipients.Count);
            AssertAddress(item.Recipients[2], dc.Recipients[0]);
            AssertAddress(item.Recipients[0], dc.Recipients[1]);
        }

        [Fact]
        public void ReceiveSideTurnsEnvelopeIntoNewInboxItem() {
            OutboxItem item = Outbox(Address("first"), Address("second"));
            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(item);
            // The clock is read just before the conversion, so the assertion below requires a
            // timestamp taken during the call and in UTC.
            DateTime before = DateTime.UtcNow;

            // The acknowledge type is passed separately from the envelope, and Read must arrive as
            // AcknowledgeTypeEnum.Read on the inbox item.
            InboxItem inbox = ReceiverServiceAdapter.Transform(dc, AcknowledgeTypeDataContract.Read);

            Assert.Equal(InboxStateEnum.New, inbox.State);
            Assert.Equal(DateTimeKind.Utc, inbox.Timestamp.Kind);
            Assert.InRange(inbox.Timestamp, before, DateTime.UtcNow);
            Assert.Equal(AcknowledgeTypeEnum.Read, inbox.AcknowledgeType);
            Assert.Equal(item.GlobalIdentifier, inbox.GlobalIdentifier);
            Assert.Equal("C01", inbox.CompanyCode);
            Assert.Equal("U07", inbox.UserCode);
            Assert.Equal(ContentTypeEnum.Text, inbox.ContentType);
            // Outbox never sets OriginalContentType, so it has to stay null after the round trip.
            Assert.Null(inbox.OriginalContentType);
            Assert.Equal(item.ContentData, inbox.ContentData);
            Assert.Equal("Note", inbox.ContentClassName);
            Assert.Equal(ItemPriorityEnum.High, inbox.Priority);
            AssertAddress(item.Sender, inbox.Sender);
            Assert.Equal(2, inbox.Recipients.Count);
            AssertAddress(item.Recipients[0], inbox.Recipients[0]);
            AssertAddress(item.Recipients[1], inbox.Recipients[1]);
        }

        [Fact]
        public void NullInGivesNullOut() {
            // The casts pick each overload; a bare null would be ambiguous between them.
            Assert.Null(ReceiverServiceAdapter.Transform((OutboxItem) null));
            Assert.Null(ReceiverServiceAdapter.Transform((CommunicationEnvelopeDataContract) null, AcknowledgeTypeDataContract.None));
            Assert.Null(ReceiverServiceAdapter.Transform((CommunicationAddress) null));
            Assert.Null(ReceiverServiceAdapter.Transform((CommunicationAddressEnvelopeDataContract) null));

            OutboxItem item = Outbox(Address("first"));
            // A missing sender must not prevent conversion: the envelope is still built, and only
            // Sender is null both on the wire and back on the inbox item.
            item.Sender = null;
            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(item);
            Assert.Null(dc.Sender);
            Assert.Null(ReceiverServiceAdapter.Transform(dc, AcknowledgeTypeDataContract.None).Sender);
        }

        [Fact]
        public void NullOrEmptyRecipientListsGiveNull() {
            // A null list and an empty list are treated alike on the send side.
            Assert.Null(ReceiverServiceAdapter.Transform(Outbox(null)).Recipients);
            Assert.Null(ReceiverServiceAdapter.Transform(Outbox()).Recipients);

            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(Outbox(Address("first")));
            // Emptying the wire list checks the same rule on the receive side.
            dc.Recipients.Clear();
            Assert.Null(ReceiverServiceAdapter.Transform(dc, AcknowledgeTypeDataContract.None).Recipients);
        }

        [Fact]
        public void NullAddressKeepsItsPlace() {
            // With the null in the middle, the indexes on both sides stay aligned with the outbox:
            // position 1 is null and position 2 is still "third".
            OutboxItem item = Outbox(Address("first"), null, Address("third"));

            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(item);
            InboxItem inbox = ReceiverServiceAdapter.Transform(dc, AcknowledgeTypeDataContract.None);

            Assert.Equal(3, dc.Recipients.Count);
            Assert.Null(dc.Recipients[1]);
            AssertAddress(item.Recipients[2], dc.Recipients[2]);
            Assert.Equal(3, inbox.Recipients.Count);
            Assert.Null(inbox.Recipients[1]);
            AssertAddress(item.Recipients[2], inbox.Recipients[2]);
        }

        [Fact]
        public void OriginalContentTypeIsCopiedOnlyWhenPresent() {
            // The first conversion runs without the optional type, then the same item is converted
            // again with Xml set, covering both branches.
            OutboxItem item = Outbox(Address("first"));
            Assert.Null(ReceiverServiceAdapter.Transform(item).Content.OriginalContentType);

            item.OriginalContentType = ContentTypeEnum.Xml;
            CommunicationEnvelopeDataContract dc = ReceiverServiceAdapter.Transform(item);
            Assert.Equal(ContentTypeDataContract.Xml, dc.Content.OriginalContentType);
            Assert.Equal(ContentTypeEnum.Xml, ReceiverServiceAdapter.Transform(dc, AcknowledgeTypeDataContract.None).OriginalContentType);
        }
    }
}
