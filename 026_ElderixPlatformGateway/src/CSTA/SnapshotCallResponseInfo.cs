namespace Elderix.PlatformGateway.CSTA
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Call snapshot information in response to the SnapshotCall service request
    /// </summary>
    [Serializable]
    [GeneratedCode("System.Xml", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.ecma-international.org/standards/ecma-323/csta/ed6")]
    [XmlRoot("SnapshotCallResponseInfo")]
    public class SnapshotCallResponseInfo : EntityBase<SnapshotCallResponseInfo>
    {
        [XmlElement("deviceOnCall")]
        public SubjectDeviceID DeviceOnCall { get; set; }

        [XmlElement("callIdentifier")]
        public ConnectionID CallIdentifier { get; set; }

        [XmlElement("servicesPermitted")]
        public ServicesPermitted ServicesPermitted { get; set; }


        [XmlArrayItem("callMediaInfo", IsNullable = false)]
        [XmlArray("mediaServiceInfoList")]
        public List<CallMediaInfoListCallMediaInfo> MediaServiceInfoList { get; set; }

        [XmlElement("locationInfo")]
        public LocationInfo LocationInfo { get; set; }

        public SnapshotCallResponseInfo() :
                base()
        {
            this.LocationInfo = new LocationInfo();
            this.MediaServiceInfoList = new List<CallMediaInfoListCallMediaInfo>();
            this.ServicesPermitted = new ServicesPermitted();
            this.CallIdentifier = new ConnectionID();
            this.DeviceOnCall = new SubjectDeviceID();
        }

        private LocalConnectionState? _localConnectionInfo;

        [XmlElement("localConnectionInfo")]
        public LocalConnectionState LocalConnectionInfo
        {
            get
            {
                if ((this._localConnectionInfo.HasValue))
                {
                    return this._localConnectionInfo.Value;
                }
                else
                {
                    return LocalConnectionState.@null;
                }
            }
            set
            {
                this._localConnectionInfo = value;
            }
        }

        [XmlIgnore()]
        [XmlElement("localConnectionInfoSpecified")]
        public bool LocalConnectionInfoSpecified
        {
            get
            {
                return this._localConnectionInfo.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._localConnectionInfo = null;
                }
            }
        }
    }
}
