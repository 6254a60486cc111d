using System;
using System.Runtime.Serialization;

namespace Elderix.Routing.Common.Reporting
{
    /// <summary>
    /// No DataContract attribute on the class, so the DataMember marks here are not what decides
    /// its serialized shape.
    /// </summary>
    public class WorkflowLoggingRequest
    {
        [DataMember]
        public DateTime LogDateTime { get; set; }
        /// <summary>
        /// Despite the name, this holds the workflow name; ChildName holds the activity name.
        /// </summary>
        [DataMember]// name of the workflow (Main, or subroutine) This is actually the worflow name
        public string ActivityName { get; set; }
        [DataMember]// name of the actvity
        public string ChildName { get; set; }
        [DataMember]
        public string ContactID { get; set; }
        /// <summary>
        /// The argument, variable and annotation fields hold their lists already flattened to
        /// strings.
        /// </summary>
        [DataMember]// serialized argument list as key value pairs
        public string ActivityArguments {get;set;}
        [DataMember]// media type either Voice, WebChat or Email
        public string MediaType { get; set; }
        [DataMember]// state of the current activity - completed or faulted
        public string ActivityState { get; set; }
        [DataMember]// serialized variable list as key value pairs
        public string ActivityVariables { get; set; }
        [DataMember]// serialized annotations as key value pairs
        public string ActivityAnnotations { get; set; }
    }
}
