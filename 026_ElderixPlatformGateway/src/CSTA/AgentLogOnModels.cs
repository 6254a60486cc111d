using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [XmlRoot("AgentLogOnModels")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class AgentLogOnModels : EntityBase<AgentLogOnModels>
    {
        [XmlElement("logOnToACDDevice")]
        public bool LogOnToACDDevice { get; set; }

        [XmlIgnore]
        [XmlElement("logOnToACDDeviceSpecified")]
        public bool LogOnToACDDeviceSpecified { get; set; }

        [XmlElement("logOnToACDGroupExplOneStep")]
        public bool LogOnToACDGroupExplOneStep { get; set; }

        [XmlIgnore]
        [XmlElement("logOnToACDGroupExplOneStepSpecified")]
        public bool LogOnToACDGroupExplOneStepSpecified { get; set; }

        [XmlElement("logOnToACDGroupExplTwoSteps")]
        public bool LogOnToACDGroupExplTwoSteps { get; set; }

        [XmlIgnore]
        [XmlElement("logOnToACDGroupExplTwoStepsSpecified")]
        public bool LogOnToACDGroupExplTwoStepsSpecified { get; set; }

        [XmlElement("logOnToACDImplOneStep")]
        public bool LogOnToACDImplOneStep { get; set; }

        [XmlIgnore]
        [XmlElement("logOnToACDImplOneStepSpecified")]
        public bool LogOnToACDImplOneStepSpecified { get; set; }
    }
}
