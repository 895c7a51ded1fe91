// Stand-in for the maker's common library (Fenlalio.CommonLibrary), written from what src/ calls.
using System;
using System.Collections.Generic;

using Fenlalio.CommonLibrary.Entities.Communications;
using Fenlalio.CommonLibrary.SOA;
using Fenlalio.CommonLibrary.Services.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Communications;
using Fenlalio.CommonLibrary.Services.Contracts.Communications.Generated;

namespace Fenlalio.CommonLibrary.Services.Implementation.Communications
{
    /// <summary>
    /// Converts the communication entities to their wire attribute groups and back. Null input
    /// gives null; enums are mapped by member name.
    /// </summary>
    public static class CommunicationsServiceAdapter
    {
        public static CommunicationEnvelopeContentDataContract TransformToContentAttributeGroup(CommunicationEnvelope ent)
        {
            CommunicationEnvelopeContentDataContract rslt = null;
            if (ent != null)
            {
                rslt = new CommunicationEnvelopeContentDataContract();
                rslt.GlobalIdentifier = ent.GlobalIdentifier;
                rslt.CompanyCode = ent.CompanyCode;
                rslt.UserCode = ent.UserCode;
                rslt.ContentType = MapByName<ContentTypeDataContract>(ent.ContentType);
                if (ent.OriginalContentType.HasValue)
                {
                    rslt.OriginalContentType = MapByName<ContentTypeDataContract>(ent.OriginalContentType.Value);
                }

                rslt.ContentData = ent.ContentData;
                rslt.ContentClassName = ent.ContentClassName;
                rslt.Priority = MapByName<PriorityDataContract>(ent.Priority);
            }

            return rslt;
        }

        public static CommunicationAddressHeaderDataContract TransformToHeaderAttributeGroup(CommunicationAddress ent)
        {
            CommunicationAddressHeaderDataContract rslt = null;
            if (ent != null)
            {
                rslt = new CommunicationAddressHeaderDataContract();
                rslt.Identifier = ent.Identifier;
            }

            return rslt;
        }

        public static CustomListDataContract<CommunicationAddressFieldKeyValueDataContract> TransformToKeyValueAttributeGroup(
            Dictionary<string, string> fields)
        {
            CustomListDataContract<CommunicationAddressFieldKeyValueDataContract> rslt = null;
            if (fields != null)
            {
                rslt = new CustomListDataContract<CommunicationAddressFieldKeyValueDataContract>();
                foreach (KeyValuePair<string, string> field in fields)
                {
                    rslt.Add(new CommunicationAddressFieldKeyValueDataContract() { Key = field.Key, Value = field.Value });
                }
            }

            return rslt;
        }

        public static CommunicationAddress Transform(CommunicationAddressHeaderDataContract dc)
        {
            CommunicationAddress rslt = null;
            if (dc != null)
            {
                rslt = new CommunicationAddress();
                rslt.Identifier = dc.Identifier;
            }

            return rslt;
        }

        public static Dictionary<string, string> Transform(
            CustomListDataContract<CommunicationAddressFieldKeyValueDataContract> dcs)
        {
            Dictionary<string, string> rslt = null;
            if (dcs != null)
            {
                rslt = new Dictionary<string, string>();
                foreach (CommunicationAddressFieldKeyValueDataContract dc in dcs)
                {
                    rslt.Add(dc.Key, dc.Value);
                }
            }

            return rslt;
        }

        public static AcknowledgeTypeEnum Transform(AcknowledgeTypeDataContract dc)
        {
            return MapByName<AcknowledgeTypeEnum>(dc);
        }

        public static ContentTypeEnum Transform(ContentTypeDataContract dc)
        {
            return MapByName<ContentTypeEnum>(dc);
        }

        public static ContentTypeEnum? Transform(ContentTypeDataContract? dc)
        {
            return dc.HasValue ? Transform(dc.Value) : (ContentTypeEnum?) null;
        }

        private static T MapByName<T>(Enum value)
        {
            return (T) Enum.Parse(typeof (T), value.ToString());
        }
    }
}
