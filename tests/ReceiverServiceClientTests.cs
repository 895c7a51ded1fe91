/*
 * Runs the adapter output through real WCF calls over BasicHttpBinding on the loopback address.
 * The hub instance is hosted directly so the tests can inspect what it recorded. xUnit creates a
 * new instance of this class for each test and disposes it afterwards, so every test gets its own
 * hub, host and client on the same fixed address. The tests check that the caller header, the
 * extra request fields and the envelope all arrive intact.
 */
using System;
using System.ServiceModel;
using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using NextWay.Services.Communication.Contracts;
using ReceiverHub;
using Xunit;

namespace NextWay.Services.Communication.Contracts.Tests {
    public class ReceiverServiceClientTests : IDisposable {

        /// <summary>
        /// The host and the client both use this one address, so the port has to be free on the
        /// machine.
        /// </summary>
        private const string Address = "http://127.0.0.1:8732/ReceiverService";

        private readonly ReceiverService _hub = new ReceiverService();

        private readonly ServiceHost _host;

        private readonly ReceiverServiceClient _client;

        private readonly RequestMessageInfo _caller = new RequestMessageInfo { CompanyCode = "C01", UserCode = "U07" };

        public ReceiverServiceClientTests() {
            // Hosting the instance rather than the type works because the service class is
            // single-instance. The empty relative address puts the endpoint at the base address
            // itself.
            _host = new ServiceHost(_hub, new Uri(Address));
            _host.AddServiceEndpoint(typeof(IReceiverService), new BasicHttpBinding(), "");
            _host.Open();
            // Binding and address are given in code, so these tests need no configuration file.
            _client = new ReceiverServiceClient(new BasicHttpBinding(), new EndpointAddress(Address));
        }

        /// <summary>
        /// Runs after each test, closing the client before the host it calls.
        /// </summary>
        public void Dispose() {
            _client.Close();
            _host.Close();
        }

        [Fact]
        public void DeliverMessageHandsTheEnvelopeToTheHub() {
            OutboxItem item = ReceiverServiceAdapterTests.Outbox(
                ReceiverServiceAdapterTests.Address("first"), ReceiverServiceAdapterTests.Address("second"));

            // IsAsyncDelivery is set explicitly so the hub-side check shows the value crossed the
            // wire.
            DeliverMessageResponseMessage reply = _client.DeliverMessage(new DeliverMessageRequestMessage(_caller) {
                Envelope = ReceiverServiceAdapter.Transform(item),
                ArchiveIdentifier = "archive-42",
                AcknowledgeType = AcknowledgeTypeDataContract.Delivered,
                IsAsyncDelivery = false
            });

            Assert.Equal(AcknowledgeTypeDataContract.Delivered, reply.AcknowledgeInfo);
            // Assert.Single fails on zero or on several recorded calls and returns the one
            // element, proving exactly one delivery reached the hub.
            DeliverMessageRequestMessage request = Assert.Single(_hub.Deliveries);
            // The caller info travels as a message header, so these checks show the header
            // survived the call.
            Assert.Equal("C01", request.RequestInfo.CompanyCode);
            Assert.Equal("U07", request.RequestInfo.UserCode);
            Assert.Equal("archive-42", request.ArchiveIdentifier);
            Assert.False(request.IsAsyncDelivery);
            InboxItem inbox = Assert.Single(_hub.Inbox);
            Assert.Equal(item.GlobalIdentifier, inbox.GlobalIdentifier);
            Assert.Equal(item.ContentData, inbox.ContentData);
            ReceiverServiceAdapterTests.AssertAddress(item.Sender, inbox.Sender);
            Assert.Equal(2, inbox.Recipients.Count);
            ReceiverServiceAdapterTests.AssertAddress(item.Recipients[0], inbox.Recipients[0]);
            ReceiverServiceAdapterTests.AssertAddress(item.Recipients[1], inbox.Recipients[1]);
        }

        [Fact]
        public void AcknowledgeMessageHandsTheRecipientsToTheHub() {
            Guid envelope = Guid.NewGuid();
            Guid recipient = Guid.NewGuid();

            _client.AcknowledgeMessage(new AcknowledgeMessageRequestMessage(_caller) {
                EnvelopeIdentifier = envelope,
                RecipientIdentifiers = new CustomList<Guid> { recipient },
                AcknowledgeInfo = AcknowledgeTypeDataContract.Read
            });

            AcknowledgeMessageRequestMessage request = Assert.Single(_hub.Acknowledgements);
            Assert.Equal(envelope, request.EnvelopeIdentifier);
            // The array and the list are compared element by element in order, so the hub must
            // hold exactly this one recipient Guid.
            Assert.Equal(new[] { recipient }, request.RecipientIdentifiers);
            Assert.Equal(AcknowledgeTypeDataContract.Read, request.AcknowledgeInfo);
        }
    }
}
