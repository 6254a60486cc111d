/*
 * Describes one selectable report column and how it maps to a source table, column and type. The
 * attributes drive XmlSerializer: it uses the parameterless constructor and then each public
 * read/write property. The full constructor instead sets most fields from code and fixes
 * EntityType to Standard. IsValid checks only the table and column mapping. Copy rebuilds an equal
 * instance through the property setters.
 */
using System;
using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <summary>
    /// Sets the XML type name to "entity" for this class when it is serialized.
    /// </summary>
    [XmlType("entity")]
    public class Entity
    {
        /// <summary>
        /// Sentinel for the two int fields below, so "not set" stays distinct from a real value of
        /// 0.
        /// </summary>
        private const int INVALID_INT_VALUE = -1;

        /// <summary>
        /// Unlike most string fields here it has no initializer, so it stays null after the
        /// parameterless constructor until a setter or the full constructor assigns it.
        /// </summary>
        private string m_SourceDataType;

        private eEntityType m_eType;
        private bool m_hasDependency;
        private string m_requiredSDC;
        private bool m_isReadOnly;
        private StreamType m_eStream;
        private StatType m_eStatType;
        private string m_displayStreamType;
        private string m_displayStatType;
        /// <summary>
        /// Defaults to 0; the full constructor never sets it, so only the setter or deserialization
        /// gives a width.
        /// </summary>
        private double m_ColumnWidth;
        private string m_SourceDataTable = string.Empty;
        private string m_SourceDataColumn = string.Empty;
        private string m_DisplayName = string.Empty;
        private string m_DisplayDeviceType = string.Empty;
        private string m_DisplayMediaServerFamily = string.Empty;
        private string m_reportItemValue = string.Empty;
        private string m_totalReportItemValue = string.Empty;
        private string m_field = string.Empty;
        /// <summary>
        /// Both start at -1. The full constructor overwrites them, but a deserialized entity with
        /// no such elements keeps -1.
        /// </summary>
        private int m_MediaServerFamily = INVALID_INT_VALUE;
        private int m_DeviceType = INVALID_INT_VALUE;

        [XmlElement("columnWidth")]
        public double ColumnWidth
        {
            get { return m_ColumnWidth; }
            set { m_ColumnWidth = value; }
        }

        [XmlElement("streamType")]
        public StreamType StreamType
        {
            get { return m_eStream; }
            set { m_eStream = value; }
        }

        [XmlElement("statType")]
        public StatType StatType
        {
            get { return m_eStatType; }
            set { m_eStatType = value; }
        }

        /// <summary>
        /// This and displayStatType have no XmlElement attribute, yet XmlSerializer still writes
        /// them as public read/write properties, with the property name as the element name.
        /// </summary>
        public string displayStreamType
        {
            get { return m_displayStreamType; }
            set { m_displayStreamType = value; }
        }
        
        public string displayStatType
        {
            get { return m_displayStatType; }
            set { m_displayStatType = value; }
        }

        [XmlElement("entityType")]
        public eEntityType EntityType
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        [XmlElement("sourceDataTable")]
        public string SourceDataTable
        {
            get { return m_SourceDataTable; }
            set { m_SourceDataTable = value; }
        }

        [XmlElement("sourceDataColumn")]
        public string SourceDataColumn
        {
            get { return m_SourceDataColumn; }
            set { m_SourceDataColumn = value; }
        }

        [XmlElement("sourceDataType")]
        public string SourceDataType
        {
            get { return m_SourceDataType; }
            set { m_SourceDataType = value; }
        }

        [XmlElement("displayName")]
        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        [XmlElement("mediaServerFamily")]
        public int MediaServerFamily
        {
            get { return m_MediaServerFamily; }
            set { m_MediaServerFamily = value; }
        }

        [XmlElement("deviceType")]
        public int DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        [XmlElement("displayDeviceType")]
        public string DisplayDeviceType
        {
            get { return m_DisplayDeviceType; }
            set { m_DisplayDeviceType = value; }
        }

        [XmlElement("displayMediaServerFamily")]
        public string DisplayMediaServerFamily
        {
            get { return m_DisplayMediaServerFamily; }
            set { m_DisplayMediaServerFamily = value; }
        }
                
        [XmlElement("hasDependency")]
        public bool HasDependency
        {
            get { return m_hasDependency; }
            set { m_hasDependency = value; }
        }

        /// <summary>
        /// The element name "Required" differs from the property name, so renaming the attribute
        /// string would stop XML files that use it from loading.
        /// </summary>
        [XmlElement("Required")]
        public string RequiredSDC
        {
            get { return m_requiredSDC; }
            set { m_requiredSDC = value; }
        }

        [XmlElement("ReadOnly")]
        public bool ReadOnly
        {
            get { return this.m_isReadOnly; }
            set { this.m_isReadOnly = value; }
        }

        [XmlElement("ReportItemValue")]
        public string ReportItemValue
        {
            get { return this.m_reportItemValue; }
            set { this.m_reportItemValue = value; }
        }

        [XmlElement("TotalReportItemValue")]
        public string TotalReportItemValue
        {
            get { return this.m_totalReportItemValue; }
            set { this.m_totalReportItemValue = value; }
        }
        [XmlElement("Field")]
        public string Field
        {
            get { return this.m_field; }
            set { this.m_field = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create instances while
        /// reading XML; removing it breaks deserialization.
        /// </summary>
        public Entity()
        {
        }
        
        /// <summary>
        /// Sets fourteen of the twenty fields. ColumnWidth, StreamType, StatType and the two
        /// display-type strings keep their defaults (0, the enum default, null). EntityType is
        /// always Standard.
        /// </summary>
        public Entity(string SourceDataTable, string SourceDataColumn, string DisplayName, string DisplayDeviceType, string DisplayMediaServerFamily, int MediaServerFamily, int DeviceType, Type SourceDataType, bool hasDependency,string sdcRequired,bool isReadonly,string reportItemValue,string totalReportItemValue,string dbField)
        {
            this.m_SourceDataTable = SourceDataTable;
            this.m_SourceDataColumn = SourceDataColumn;
            this.m_DisplayName = DisplayName;
            this.m_DisplayDeviceType = DisplayDeviceType;
            this.m_DisplayMediaServerFamily = DisplayMediaServerFamily;
            this.m_MediaServerFamily = MediaServerFamily;
            this.m_DeviceType = DeviceType;
            // Type.ToString gives the full type name, for example typeof(int) becomes
            // "System.Int32". A null Type throws a NullReferenceException here.
            this.m_SourceDataType = SourceDataType.ToString();
            this.m_eType = eEntityType.Standard;
            this.m_hasDependency = hasDependency;
            this.m_requiredSDC = sdcRequired;
            this.m_isReadOnly = isReadonly;
            this.m_reportItemValue = reportItemValue;
            this.m_totalReportItemValue = totalReportItemValue;
            this.m_field=dbField;
        }

        /// <summary>
        /// Returns true only when both the source column and the source table are non-null and
        /// non-empty. For example, table "X" with column "" gives false. No other field is checked.
        /// </summary>
        public bool IsValid()
        {
            if (String.IsNullOrEmpty(this.m_SourceDataColumn) || String.IsNullOrEmpty(this.m_SourceDataTable))
            {
                return false; 
            }
            return true;
        }

        /// <summary>
        /// Copies each of the twenty properties, which covers every instance field. A field added
        /// later must also be listed here, or copies will silently drop it. Reference-typed
        /// property values are assigned, not cloned.
        /// </summary>
        public Entity Copy()
        {
            return new Entity
            {
                ColumnWidth = this.ColumnWidth,
                DeviceType = this.DeviceType,
                DisplayDeviceType = this.DisplayDeviceType,
                DisplayMediaServerFamily = this.DisplayMediaServerFamily,
                DisplayName = this.DisplayName,
                displayStatType = this.displayStatType,
                displayStreamType = this.displayStreamType,
                EntityType = this.EntityType,
                Field=this.Field,
                HasDependency = this.HasDependency,
                MediaServerFamily = this.MediaServerFamily,
                ReadOnly = this.ReadOnly,
                ReportItemValue = this.ReportItemValue,
                RequiredSDC = this.RequiredSDC,
                SourceDataColumn = this.SourceDataColumn,
                SourceDataTable = this.SourceDataTable,
                SourceDataType = this.SourceDataType,
                StatType = this.StatType,
                StreamType = this.StreamType,
                TotalReportItemValue = this.TotalReportItemValue
            };
        }
    }
}
