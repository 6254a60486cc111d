using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Common;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// A callback request as the realtime side holds it: no nullable fields (a missing date is
    /// DateTime.MinValue, a missing key Guid.Empty), priority, reason and status as numbers.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    public class CallbackData
    {
        [DataMember] public Guid Pkey { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string ANI { get; set; }
        [DataMember] public string DNIS { get; set; }
        [DataMember] public string Port { get; set; }
        [DataMember] public string CallerPhoneNumber { get; set; }
        [DataMember] public string DestinationNumber { get; set; }
        [DataMember] public string AreaCityName { get; set; }
        [DataMember] public string CountryName { get; set; }
        [DataMember] public string RegionName { get; set; }
        [DataMember] public string IPAddressWeb { get; set; }
        [DataMember] public string RecordedFileName { get; set; }
        [DataMember] public int AttemptedCallsAgent { get; set; }
        [DataMember] public int AttemptedCallsClient { get; set; }
        [DataMember] public DateTime ClientAvailableFrom { get; set; }
        [DataMember] public DateTime ClientAvailableTo { get; set; }
        [DataMember] public DateTime LastAttemptedAgent { get; set; }
        [DataMember] public DateTime LastAttemptedClient { get; set; }
        [DataMember] public DateTime RequestExpiry { get; set; }
        [DataMember] public DateTime TimeReceived { get; set; }
        [DataMember] public Guid FKAgent { get; set; }
        [DataMember] public Guid FKAreaCityCode { get; set; }
        [DataMember] public Guid FKCallbackPlan { get; set; }
        [DataMember] public Guid FKComputer { get; set; }
        [DataMember] public Guid FKCountryCode { get; set; }
        [DataMember] public Guid FKRegionCode { get; set; }
        [DataMember] public Guid FKExtension { get; set; }
        [DataMember] public Guid FKOriginalQueueDestination { get; set; }
        [DataMember] public Guid FKQueueDestination { get; set; }
        [DataMember] public Guid FKVariable { get; set; }
        [DataMember] public short Priority { get; set; }
        [DataMember] public short Reason { get; set; }
        [DataMember] public short Status { get; set; }
    }

    /// <summary>
    /// The callback requests of one change, and the kind of change.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    public class CallbackDataSnapshot
    {
        [DataMember] public List<CallbackData> CallbackRequests { get; set; }

        [DataMember] public ChangeType ChangeType { get; set; }
    }
}
