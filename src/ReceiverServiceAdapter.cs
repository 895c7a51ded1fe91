/*
 * Converts between outbox and inbox entities and the wire contracts used by IReceiverService. On
 * the sending side, an OutboxItem's content fields are copied into a CommunicationEnvelope and
 * converted to the content contract, and the sender and recipients are mapped address by address.
 * On the receiving side, an envelope contract plus an acknowledge type becomes a new InboxItem.
 * The overloads chain down from envelope to address list to single address, and every Transform
 * overload returns null for null input. The list overloads also return null for empty lists.
 * Field-level conversions are delegated to CommunicationsServiceAdapter.
 */
using System;
using System.Collections.Generic;

using Fenlalio.CommonLibrary.Collections;
using Fenlalio.CommonLibrary.Entities;
using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.Services.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Communications.Generated;
using Fenlalio.CommonLibrary.Services.Implementation.Communications;

namespace NextWay.Services.Communication.Contracts
{
    public static class ReceiverServiceAdapter
    {
        public static CommunicationEnvelopeDataContract Transform(OutboxItem ent)
        {
            // Uses the item's own recipients; a null item passes null recipients and the result is
            // null.
            return Transform(ent, ent != null ? ent.Recipients : null);
        }

        /// <summary>
        /// rec replaces ent.Recipients as the source of recipients and is wrapped in a new
        /// CustomList before mapping.
        /// </summary>
        public static CommunicationEnvelopeDataContract Transform(OutboxItem ent,
            IEnumerable<CommunicationAddress> rec)
        {
            CommunicationEnvelopeDataContract rslt = null;
            if (ent != null)
            {
                rslt = new CommunicationEnvelopeDataContract();
                // Content is built by copying the item's content fields into a
                // CommunicationEnvelope and converting that with CommunicationsServiceAdapter.
                rslt.Content = CommunicationsServiceAdapter.TransformToContentAttributeGroup(ExportToEnvelope(ent));
                if (ent.Sender != null)
                {
                    rslt.Sender = Transform(ent.Sender);
                }

                if (rec != null)
                {
                    // An empty rec gives a null Recipients, the same as a null rec, because the
                    // list overload returns null for zero items.
                    rslt.Recipients = Transform(new CustomList<CommunicationAddress>(rec));
                }
            }

            return rslt;
        }

        public static CustomList<CommunicationAddressEnvelopeDataContract> Transform(CustomList<CommunicationAddress> ents)
        {
            CustomList<CommunicationAddressEnvelopeDataContract> rslt = null;
            // Null and zero items both give null, not an empty list.
            if (ents != null && ents.Count > 0)
            {
                rslt = new CustomList<CommunicationAddressEnvelopeDataContract>();
                foreach (CommunicationAddress address in ents)
                {
                    // A null entry maps to a null element, so positions stay aligned with the
                    // input.
                    rslt.Add(Transform(address));
                }
            }

            return rslt;
        }

        public static CommunicationAddressEnvelopeDataContract Transform(CommunicationAddress ent)
        {
            CommunicationAddressEnvelopeDataContract rslt = null;
            if (ent != null)
            {
                rslt = new CommunicationAddressEnvelopeDataContract();
                rslt.Header = CommunicationsServiceAdapter.TransformToHeaderAttributeGroup(ent);
                rslt.Fields = CommunicationsServiceAdapter.TransformToKeyValueAttributeGroup(ent.Fields);
            }

            return rslt;
        }

        /// <summary>
        /// Builds a fresh inbox item in state New, stamped with the UTC time of conversion rather
        /// than any time sent by the sender.
        /// </summary>
        public static InboxItem Transform(CommunicationEnvelopeDataContract dc,
            AcknowledgeTypeDataContract ack)
        {
            InboxItem rslt = null;
            if (dc != null)
            {
                rslt = new InboxItem();
                rslt.State = InboxStateEnum.New;
                rslt.Timestamp = DateTime.UtcNow;
                rslt.AcknowledgeType = CommunicationsServiceAdapter.Transform(ack);

                // dc.Content is dereferenced without a check, so a non-null envelope must carry
                // content.
                rslt.GlobalIdentifier = dc.Content.GlobalIdentifier;
                rslt.CompanyCode = dc.Content.CompanyCode;
                rslt.UserCode = dc.Content.UserCode;
                rslt.ContentType = CommunicationsServiceAdapter.Transform(dc.Content.ContentType);

                // When OriginalContentType has no value, the inbox item keeps its default for that
                // property.
                if (dc.Content.OriginalContentType.HasValue)
                {
                    rslt.OriginalContentType = CommunicationsServiceAdapter.Transform(dc.Content.OriginalContentType);
                }

                rslt.ContentClassName = dc.Content.ContentClassName;
                rslt.ContentData = dc.Content.ContentData;

                // Priority is mapped by name: the contract value's text is parsed as
                // ItemPriorityEnum, so both types must share member names. For example, if both
                // define High, then High becomes ItemPriorityEnum.High. A name missing from
                // ItemPriorityEnum makes Enum.Parse throw ArgumentException.
                rslt.Priority = (ItemPriorityEnum) Enum.Parse(typeof (ItemPriorityEnum), dc.Content.Priority.ToString());

                if (dc.Sender != null)
                {
                    rslt.Sender = Transform(dc.Sender);
                }

                if (dc.Recipients != null)
                {
                    // Resolves to the list overload, which returns null for an empty list, so
                    // Recipients also stays null in that case.
                    rslt.Recipients = Transform(dc.Recipients);
                } 
            }

            return rslt;
        }

        public static EntityList<CommunicationAddress> Transform(CustomList<CommunicationAddressEnvelopeDataContract> dcs)
        {
            EntityList<CommunicationAddress> rslt = null;
            if (dcs != null && dcs.Count > 0)
            {
                rslt = new EntityList<CommunicationAddress>();
                foreach (CommunicationAddressEnvelopeDataContract dc in dcs)
                {
                    rslt.Add(Transform(dc));
                }
            }

            return rslt;
        }

        public static CommunicationAddress Transform(CommunicationAddressEnvelopeDataContract dc)
        {
            CommunicationAddress rslt = null;
            if (dc != null)
            {
                // The header conversion creates the CommunicationAddress, and the key/value fields
                // are then attached to it.
                rslt = CommunicationsServiceAdapter.Transform(dc.Header);
                rslt.Fields = CommunicationsServiceAdapter.Transform(dc.Fields);
            }

            return rslt;
        }

        /// <summary>
        /// Copies only the content fields; sender and recipients are mapped separately. item must
        /// be non-null, which the calling Transform checks.
        /// </summary>
        private static CommunicationEnvelope ExportToEnvelope(OutboxItem item)
        {
            return new CommunicationEnvelope()
            {
                GlobalIdentifier = item.GlobalIdentifier,
                CompanyCode = item.CompanyCode,
                UserCode = item.UserCode,
                ContentType = item.ContentType,
                OriginalContentType = item.OriginalContentType,
                ContentData = item.ContentData,
                ContentClassName = item.ContentClassName,
                Priority = item.Priority,
            };
        }
    }
}
