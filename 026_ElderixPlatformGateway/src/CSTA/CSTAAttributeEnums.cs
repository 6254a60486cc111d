// Written for this build: the CSTA (ECMA-323 ed6) attribute enumerations that the generated
// schema classes (Generated_CSTA_Schema.cs, CSTA3.cs, the connection-state events) name and the
// tree does not hold, and the data path cross reference IOCrossRefID. Members are the schema's values, which
// XmlSerializer writes and reads by name.
namespace Elderix.PlatformGateway.CSTA {
    using System.Xml.Serialization;

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum LocalConnectionState { @null, initiated, alerting, connected, hold, queued, fail }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum MediaClassComponents { voice, data, image, audio, other, notKnown, im, chat, email, message }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum LocalDeviceIDTypeOfNumber { dialingNumber, deviceNumber }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum LocalDeviceIDBitRate { constant, variable }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum LocalDeviceIDSwitchingSubDomainCCIEType { isdn, atm, isoEthernet, rsvp, other }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DeviceIDTypeOfNumber { dialingNumber, deviceNumber }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DeviceIDBitRate { constant, variable }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DeviceIDSwitchingSubDomainCCIEType { isdn, atm, isoEthernet, rsvp, other }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum MediaCallCharacteristicsBitRate { constant, variable }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum MediaCallCharacteristicsSwitchingSubDomainCCIEType { isdn, atm, isoEthernet, rsvp, other }
    // Choice identifiers of CSTA3.cs: each names the element its Item was read from.
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IncludeInSchema=false)]
    public enum ItemChoiceType { globallyUniqueCallLinkageID, subDomainCallLinkageID }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IncludeInSchema=false)]
    public enum ItemChoiceType1 { globallyUniqueThreadID, subDomainThreadID }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IncludeInSchema=false)]
    public enum ItemChoiceType2 { deviceIdentifier, notKnown, restricted }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6", IncludeInSchema=false)]
    public enum ItemChoiceType3 { notKnown, notRequired, notSpecified, numberDialed, restricted }

    [XmlType(AnonymousType=true, Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ConnectionInformationFlowDirection { transmit, receive, transmitAndReceive }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum DeviceCategory { acd, group, networkInterface, park, routeingDevice, station, voiceUnit, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum ReqDeviceCategory { acd, groupACD, groupHunt, groupPick, groupOther, networkInterface, park, routeingDevice, station, voiceUnit, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum NamedDeviceTypes { acd, acdGroup, huntGroup, pickGroup, other }

    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public enum MediaServiceType { cstaVoiceUnit, dataModem, digitalDataIsochronousIeee1394, digitalDataIsochronousGeoport, digitalDataIsochronousIeeeAtm, digitalDataIsochronousIsdn, digitalDataApi, ectfS100MediaServicesDefault, ectfS100MediaServicesAppServices, im, other }

    // The input/output cross reference of a data path: an octet string given by the switch or by the computer.
    [XmlType(Namespace="http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    public class IOCrossRefID : EntityBase<IOCrossRefID> {
        [XmlElement("switchProvided", DataType="hexBinary")]
        public byte[] SwitchProvided { get; set; }

        [XmlElement("computerProvided", DataType="hexBinary")]
        public byte[] ComputerProvided { get; set; }
    }
}
