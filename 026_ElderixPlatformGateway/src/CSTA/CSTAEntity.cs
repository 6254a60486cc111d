using EventCause = Elderix.PlatformGateway.Messaging.EventCause; // the CSTA event cause list, held in Messaging
using System;
using System.Collections.Generic;
using Elderix.PlatformGateway.CSTA;

namespace Elderix.PlatformGateway.CSTA
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DisplayAttributeList")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DisplayAttributeList : EntityBase<DisplayAttributeList>
    {

        private long physicalBaseRowNumberField;

        private long physicalBaseColumnNumberField;

        private long offsetField;

        [System.Xml.Serialization.XmlElementAttribute("physicalBaseRowNumber")]
        public long PhysicalBaseRowNumber
        {
            get
            {
                return this.physicalBaseRowNumberField;
            }
            set
            {
                this.physicalBaseRowNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("physicalBaseRowNumberSpecified")]
        public bool PhysicalBaseRowNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("physicalBaseColumnNumber")]
        public long PhysicalBaseColumnNumber
        {
            get
            {
                return this.physicalBaseColumnNumberField;
            }
            set
            {
                this.physicalBaseColumnNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("physicalBaseColumnNumberSpecified")]
        public bool PhysicalBaseColumnNumberSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("offset")]
        public long Offset
        {
            get
            {
                return this.offsetField;
            }
            set
            {
                this.offsetField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("offsetSpecified")]
        public bool OffsetSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SendBroadcastDataResponse : EntityBase<SendBroadcastDataResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SendData : EntityBase<SendData>
    {

        private IOCrossRefID ioCrossRefIDField;

        private string ioRegisterReqIDField;

        private DisplayAttributeList displayAttributesField;

        private byte[] ioDataField;

        private CSTACommonArguments extensionsField;

        private System.Nullable<EventCause> ioCauseField;

        [System.Xml.Serialization.XmlElementAttribute("ioCrossRefID")]
        public IOCrossRefID IoCrossRefID
        {
            get
            {
                return this.ioCrossRefIDField;
            }
            set
            {
                this.ioCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ioRegisterReqID")]
        public string IoRegisterReqID
        {
            get
            {
                return this.ioRegisterReqIDField;
            }
            set
            {
                this.ioRegisterReqIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttributes")]
        public DisplayAttributeList DisplayAttributes
        {
            get
            {
                return this.displayAttributesField;
            }
            set
            {
                this.displayAttributesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary", ElementName = "ioData")]
        public byte[] IoData
        {
            get
            {
                return this.ioDataField;
            }
            set
            {
                this.ioDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ioCause")]
        public EventCause IoCause
        {
            get
            {
                if ((this.ioCauseField == null))
                {
                    return EventCause.aCDBusy;
                }
                else
                {
                    return ((EventCause)(this.ioCauseField));
                }
            }
            set
            {
                this.ioCauseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("ioCauseSpecified")]
        public bool IoCauseSpecified
        {
            get
            {
                return (this.ioCauseField != null);
            }
            set
            {
                if ((value == false))
                {
                    this.ioCauseField = null;
                }
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SendDataResponse : EntityBase<SendDataResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SendMulticastData : EntityBase<SendMulticastData>
    {

        private List<IOCrossRefID> ioCrossRefIDListField;

        private byte[] ioDataField;

        private DisplayAttributeList displayAttributesField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlArrayAttribute("ioCrossRefIDList")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ioCrossRefID", IsNullable = false)]
        public List<IOCrossRefID> IoCrossRefIDList
        {
            get
            {
                return this.ioCrossRefIDListField;
            }
            set
            {
                this.ioCrossRefIDListField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "hexBinary", ElementName = "ioData")]
        public byte[] IoData
        {
            get
            {
                return this.ioDataField;
            }
            set
            {
                this.ioDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("displayAttributes")]
        public DisplayAttributeList DisplayAttributes
        {
            get
            {
                return this.displayAttributesField;
            }
            set
            {
                this.displayAttributesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SendMulticastDataResponse : EntityBase<SendMulticastDataResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class StartDataPath : EntityBase<StartDataPath>
    {

        private string ioRegisterReqIDField;

        private CSTAObject objectField;

        private string displayIDField;

        private long numberOfCharactersToCollectField;

        private string terminationCharacterField;

        private long timeoutField;

        private CSTACommonArguments extensionsField;

        private System.Nullable<DataPathDirection> dataPathDirectionField;

        private System.Nullable<DataPathType> dataPathTypeField;

        [System.Xml.Serialization.XmlElementAttribute("ioRegisterReqID")]
        public string IoRegisterReqID
        {
            get
            {
                return this.ioRegisterReqIDField;
            }
            set
            {
                this.ioRegisterReqIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("object")]
        public CSTAObject Object
        {
            get
            {
                return this.objectField;
            }
            set
            {
                this.objectField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("displayID")]
        public string DisplayID
        {
            get
            {
                return this.displayIDField;
            }
            set
            {
                this.displayIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("numberOfCharactersToCollect")]
        public long NumberOfCharactersToCollect
        {
            get
            {
                return this.numberOfCharactersToCollectField;
            }
            set
            {
                this.numberOfCharactersToCollectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberOfCharactersToCollectSpecified")]
        public bool NumberOfCharactersToCollectSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationCharacter")]
        public string TerminationCharacter
        {
            get
            {
                return this.terminationCharacterField;
            }
            set
            {
                this.terminationCharacterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("timeout")]
        public long Timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("timeoutSpecified")]
        public bool TimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathDirection")]
        public DataPathDirection DataPathDirection
        {
            get
            {
                if ((this.dataPathDirectionField == null))
                {
                    return DataPathDirection.computeFunctionToObject;
                }
                else
                {
                    return ((DataPathDirection)(this.dataPathDirectionField));
                }
            }
            set
            {
                this.dataPathDirectionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathDirectionSpecified")]
        public bool DataPathDirectionSpecified
        {
            get
            {
                return (this.dataPathDirectionField != null);
            }
            set
            {
                if ((value == false))
                {
                    this.dataPathDirectionField = null;
                }
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("dataPathType")]
        public DataPathType DataPathType
        {
            get
            {
                if ((this.dataPathTypeField == null))
                {
                    return DataPathType.text;
                }
                else
                {
                    return ((DataPathType)(this.dataPathTypeField));
                }
            }
            set
            {
                this.dataPathTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataPathTypeSpecified")]
        public bool DataPathTypeSpecified
        {
            get
            {
                return (this.dataPathTypeField != null);
            }
            set
            {
                if ((value == false))
                {
                    this.dataPathTypeField = null;
                }
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class StartDataPathResponse : EntityBase<StartDataPathResponse>
    {

        private IOCrossRefID ioCrossRefIDField;

        private long numberOfCharactersToCollectField;

        private string terminationCharacterField;

        private long timeoutField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("ioCrossRefID")]
        public IOCrossRefID IoCrossRefID
        {
            get
            {
                return this.ioCrossRefIDField;
            }
            set
            {
                this.ioCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("numberOfCharactersToCollect")]
        public long NumberOfCharactersToCollect
        {
            get
            {
                return this.numberOfCharactersToCollectField;
            }
            set
            {
                this.numberOfCharactersToCollectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("numberOfCharactersToCollectSpecified")]
        public bool NumberOfCharactersToCollectSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("terminationCharacter")]
        public string TerminationCharacter
        {
            get
            {
                return this.terminationCharacterField;
            }
            set
            {
                this.terminationCharacterField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("timeout")]
        public long Timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("timeoutSpecified")]
        public bool TimeoutSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class StopDataPath : EntityBase<StopDataPath>
    {

        private IOCrossRefID ioCrossRefIDField;

        private string ioRegisterRequestIDField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("ioCrossRefID")]
        public IOCrossRefID IoCrossRefID
        {
            get
            {
                return this.ioCrossRefIDField;
            }
            set
            {
                this.ioCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ioRegisterRequestID")]
        public string IoRegisterRequestID
        {
            get
            {
                return this.ioRegisterRequestIDField;
            }
            set
            {
                this.ioRegisterRequestIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class StopDataPathResponse : EntityBase<StopDataPathResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SuspendDataPath : EntityBase<SuspendDataPath>
    {

        private IOCrossRefID ioCrossRefIDField;

        private string ioRegisterRequestIDField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("ioCrossRefID")]
        public IOCrossRefID IoCrossRefID
        {
            get
            {
                return this.ioCrossRefIDField;
            }
            set
            {
                this.ioCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ioRegisterRequestID")]
        public string IoRegisterRequestID
        {
            get
            {
                return this.ioRegisterRequestIDField;
            }
            set
            {
                this.ioRegisterRequestIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class SuspendDataPathResponse : EntityBase<SuspendDataPathResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DataCollected : EntityBase<DataCollected>
    {

        private string dcollCrossRefIDField;

        private DigitsData digitsDataField;

        private TelTonesData telTonesDataField;

        private ConnectionInformation connectionInformationField;

        private CSTACommonArguments extensionsField;

        private System.Nullable<DcollCause> dcollcauseField;

        [System.Xml.Serialization.XmlElementAttribute("dcollCrossRefID")]
        public string DcollCrossRefID
        {
            get
            {
                return this.dcollCrossRefIDField;
            }
            set
            {
                this.dcollCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("digitsData")]
        public DigitsData DigitsData
        {
            get
            {
                return this.digitsDataField;
            }
            set
            {
                this.digitsDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("telTonesData")]
        public TelTonesData TelTonesData
        {
            get
            {
                return this.telTonesDataField;
            }
            set
            {
                this.telTonesDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("connectionInformation")]
        public ConnectionInformation ConnectionInformation
        {
            get
            {
                return this.connectionInformationField;
            }
            set
            {
                this.connectionInformationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("dcollcause")]
        public DcollCause Dcollcause
        {
            get
            {
                if ((this.dcollcauseField == null))
                {
                    return DcollCause.flushCharReceived;
                }
                else
                {
                    return ((DcollCause)(this.dcollcauseField));
                }
            }
            set
            {
                this.dcollcauseField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dcollcauseSpecified")]
        public bool DcollcauseSpecified
        {
            get
            {
                return (this.dcollcauseField != null);
            }
            set
            {
                if ((value == false))
                {
                    this.dcollcauseField = null;
                }
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("DigitsData")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DigitsData : EntityBase<DigitsData>
    {
        private string digitsDetectedField;
        private List<long> digitsDurationField;
        private List<long> digitsPauseDurationField;

        [System.Xml.Serialization.XmlElementAttribute("digitsDetected")]
        public string DigitsDetected
        {
            get
            {
                return this.digitsDetectedField;
            }
            set
            {
                this.digitsDetectedField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute("digitsDuration")]
        [System.Xml.Serialization.XmlArrayItemAttribute("digitsDurationItem", IsNullable = false)]
        public List<long> DigitsDuration
        {
            get
            {
                return this.digitsDurationField;
            }
            set
            {
                this.digitsDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute("digitsPauseDuration")]
        [System.Xml.Serialization.XmlArrayItemAttribute("digitsPauseDurationItem", IsNullable = false)]
        public List<long> DigitsPauseDuration
        {
            get
            {
                return this.digitsPauseDurationField;
            }
            set
            {
                this.digitsPauseDurationField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("TelTonesData")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class TelTonesData : EntityBase<TelTonesData>
    {

        private ToneDetected toneDetectedField;

        private long toneFrequencyField;

        private long toneDurationField;

        private long tonePauseDurationField;

        [System.Xml.Serialization.XmlElementAttribute("toneDetected")]
        public ToneDetected ToneDetected
        {
            get
            {
                return this.toneDetectedField;
            }
            set
            {
                this.toneDetectedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("toneFrequency")]
        public long ToneFrequency
        {
            get
            {
                return this.toneFrequencyField;
            }
            set
            {
                this.toneFrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("toneFrequencySpecified")]
        public bool ToneFrequencySpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("toneDuration")]
        public long ToneDuration
        {
            get
            {
                return this.toneDurationField;
            }
            set
            {
                this.toneDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("toneDurationSpecified")]
        public bool ToneDurationSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("tonePauseDuration")]
        public long TonePauseDuration
        {
            get
            {
                return this.tonePauseDurationField;
            }
            set
            {
                this.tonePauseDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("tonePauseDurationSpecified")]
        public bool TonePauseDurationSpecified { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DataCollectedResponse : EntityBase<DataCollectedResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DataCollectionResumed : EntityBase<DataCollectionResumed>
    {

        private string dcollCrossRefIDField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("dcollCrossRefID")]
        public string DcollCrossRefID
        {
            get
            {
                return this.dcollCrossRefIDField;
            }
            set
            {
                this.dcollCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DataCollectionResumedResponse : EntityBase<DataCollectionResumedResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DataCollectionSuspended : EntityBase<DataCollectionSuspended>
    {

        private string dcollCrossRefIDField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("dcollCrossRefID")]
        public string DcollCrossRefID
        {
            get
            {
                return this.dcollCrossRefIDField;
            }
            set
            {
                this.dcollCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class DataCollectionSuspendedResponse : EntityBase<DataCollectionSuspendedResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class ResumeDataCollection : EntityBase<ResumeDataCollection>
    {

        private string dcollCrossRefIDField;

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("dcollCrossRefID")]
        public string DcollCrossRefID
        {
            get
            {
                return this.dcollCrossRefIDField;
            }
            set
            {
                this.dcollCrossRefIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class ResumeDataCollectionResponse : EntityBase<ResumeDataCollectionResponse>
    {

        private CSTACommonArguments extensionsField;

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6", IsNullable = false)]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class StartDataCollection : EntityBase<StartDataCollection>
    {

        private CallObject objectField;

        private DigitsReportingCriteria digitsReportingCriteriaField;

        private CSTACommonArguments extensionsField;

        private System.Nullable<DataCollType> dataCollTypeField;

        [System.Xml.Serialization.XmlElementAttribute("object")]
        public CallObject Object
        {
            get
            {
                return this.objectField;
            }
            set
            {
                this.objectField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("digitsReportingCriteria")]
        public DigitsReportingCriteria DigitsReportingCriteria
        {
            get
            {
                return this.digitsReportingCriteriaField;
            }
            set
            {
                this.digitsReportingCriteriaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extensions")]
        public CSTACommonArguments Extensions
        {
            get
            {
                return this.extensionsField;
            }
            set
            {
                this.extensionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("dataCollType")]
        public DataCollType DataCollType
        {
            get
            {
                if ((this.dataCollTypeField == null))
                {
                    return DataCollType.digits;
                }
                else
                {
                    return ((DataCollType)(this.dataCollTypeField));
                }
            }
            set
            {
                this.dataCollTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("dataCollTypeSpecified")]
        public bool DataCollTypeSpecified
        {
            get
            {
                return (this.dataCollTypeField != null);
            }
            set
            {
                if ((value == false))
                {
                    this.dataCollTypeField = null;
                }
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [System.Xml.Serialization.XmlRootAttribute("CallObject")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    public partial class CallObject : EntityBase<CallObject>
    {

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("call", typeof(ConnectionID))]
        [System.Xml.Serialization.XmlElementAttribute("device", typeof(DeviceID))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
