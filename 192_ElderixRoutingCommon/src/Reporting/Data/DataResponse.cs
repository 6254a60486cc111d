/*
 * Declares an empty, serializable data contract type, which DataEventArgs carries as its response
 * payload.
 */
namespace Elderix.Routing.Common.Reporting.Data
{
    using System;
    using System.Runtime.Serialization;
    using global::Elderix.Routing.Workflow.Common.Telephony;
    using jaltaRen.Common;

    [Serializable]
    [DataContract(Namespace= "http://www.jaltaren.com/ivr")]
    public class DataResponse
	{
	}
}
