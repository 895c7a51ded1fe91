/*
 * Runs a receiving hub and a client against it in one process. The hub object is hosted by WCF,
 * and a sample outbox item with one sender and two recipients is turned into an envelope by
 * ReceiverServiceAdapter and delivered through the client. The inbox item the hub recorded is
 * printed field by field. The message is then acknowledged as read for the second recipient, and
 * the acknowledgement the hub kept is printed. Both requests carry the same caller, and the
 * delivery returns before the inbox is read.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using NextWay.Services.Communication.Contracts;
using ReceiverHub;

namespace NextWay.Services.Communication.Example {
    /// <summary>
    /// Plays both hubs: hosts a receiving hub from App.config, then delivers an outbox item to it and
    /// acknowledges it for one recipient.
    /// </summary>
    internal static class Program {

        private static void Main() {
            ReceiverService hub = new ReceiverService();
            // Passing an instance rather than a type makes WCF serve every call with this one
            // object, which the service class permits by declaring a single instance. That is what
            // lets Main read hub.Inbox and hub.Acknowledgements afterwards. No base address is
            // given here, so the listening endpoint has to come from configuration.
            ServiceHost host = new ServiceHost(hub);
            host.Open();
            // The client is built from the endpoint configuration named "ReceiverHub", so that
            // entry decides which address the calls go to.
            ReceiverServiceClient client = new ReceiverServiceClient("ReceiverHub");

            OutboxItem item = new OutboxItem() {
                GlobalIdentifier = Guid.NewGuid(),
                CompanyCode = "C01",
                UserCode = "U07",
                ContentType = ContentTypeEnum.Text,
                ContentData = Encoding.UTF8.GetBytes("Meeting moved to 10:00."),
                ContentClassName = "Note",
                Priority = ItemPriorityEnum.High,
                Sender = Address("Alice", "hub-a"),
                Recipients = new EntityList<CommunicationAddress>() { Address("Bob", "hub-b"), Address("Carol", "hub-b") }
            };
            // The same caller info is reused for both requests below.
            RequestMessageInfo caller = new RequestMessageInfo() { CompanyCode = "C01", UserCode = "U07" };

            DeliverMessageResponseMessage reply = client.DeliverMessage(new DeliverMessageRequestMessage(caller) {
                Envelope = ReceiverServiceAdapter.Transform(item),
                ArchiveIdentifier = "archive-0001",
                AcknowledgeType = AcknowledgeTypeDataContract.Delivered
            });
            Console.WriteLine("Delivered; acknowledge info: {0}", reply.AcknowledgeInfo);

            // The list indexer throws ArgumentOutOfRangeException if the delivery left nothing in
            // the inbox.
            InboxItem inbox = hub.Inbox[0];
            Console.WriteLine("Inbox item {0} from {1}/{2}", inbox.GlobalIdentifier, inbox.CompanyCode, inbox.UserCode);
            // The bytes were UTF-8 encoded from the note text, so decoding them the same way gives
            // the sentence back.
            Console.WriteLine("  {0} content, class {1}: \"{2}\"", inbox.ContentType, inbox.ContentClassName,
                Encoding.UTF8.GetString(inbox.ContentData));
            // The o format specifier prints the timestamp in round-trip ISO 8601 form.
            Console.WriteLine("  priority {0}, state {1}, acknowledge {2}, at {3:o}", inbox.Priority, inbox.State,
                inbox.AcknowledgeType, inbox.Timestamp);
            Print("sender", inbox.Sender);
            foreach (CommunicationAddress recipient in inbox.Recipients) {
                Print("recipient", recipient);
            }

            // Only Carol's identifier is sent. It is read from the outbox item because an address
            // keeps its Guid through delivery.
            client.AcknowledgeMessage(new AcknowledgeMessageRequestMessage(caller) {
                EnvelopeIdentifier = item.GlobalIdentifier,
                RecipientIdentifiers = new CustomList<Guid>() { item.Recipients[1].Identifier },
                AcknowledgeInfo = AcknowledgeTypeDataContract.Read
            });
            AcknowledgeMessageRequestMessage ack = hub.Acknowledgements[0];
            Console.WriteLine("Acknowledged {0} as {1} for recipients {2}", ack.EnvelopeIdentifier, ack.AcknowledgeInfo,
                string.Join(", ", ack.RecipientIdentifiers));

            client.Close();
            host.Close();
        }

        /// <summary>
        /// Each call draws a new Guid, so Bob and Carol get distinct identifiers even though both
        /// name the same hub.
        /// </summary>
        private static CommunicationAddress Address(string name, string hub) {
            return new CommunicationAddress() {
                Identifier = Guid.NewGuid(),
                Fields = new Dictionary<string, string>() { { "Name", name }, { "Hub", hub } }
            };
        }

        private static void Print(string role, CommunicationAddress address) {
            // string.Join uses each KeyValuePair's ToString, so Bob prints as "[Name, Bob], [Hub,
            // hub-b]".
            Console.WriteLine("  {0} {1}: {2}", role, address.Identifier, string.Join(", ", address.Fields));
        }
    }
}
