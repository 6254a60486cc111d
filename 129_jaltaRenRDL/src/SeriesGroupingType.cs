/*
 * Maps a chart series grouping for XmlSerializer. It holds a list of DynamicSeries objects and a
 * list of StaticSeries objects, plus catch-alls for unmatched attributes and one unmatched
 * element. The serializer works on the double-underscore fields. The properties ignored in XML
 * create and keep an empty list when a field is null. Nothing here restricts the data to only one
 * of the two lists.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="SeriesGroupingType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SeriesGroupingType {
        
        /// <summary>
        /// Keeps attributes that nothing else maps, so they are written back.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each DynamicSeries child becomes one DynamicSeriesType object.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DynamicSeries", Type=typeof(DynamicSeriesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DynamicSeriesTypeCollection __DynamicSeriesCollection;
        
        /// <summary>
        /// Each StaticSeries child becomes a StaticSeriesType, which is itself a wrapper over
        /// StaticMember items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StaticSeries", Type=typeof(StaticSeriesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticSeriesTypeCollection __StaticSeriesCollection;
        
        /// <summary>
        /// Holds a child element that matches neither list.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A read on a null field stores a new list, so this never returns null; assigning null
        /// lets the next read start over.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DynamicSeriesTypeCollection DynamicSeriesCollection {
            get {
                if ((this.__DynamicSeriesCollection == null)) {
                    this.__DynamicSeriesCollection = new DynamicSeriesTypeCollection();
                }
                return this.__DynamicSeriesCollection;
            }
            set {
                this.__DynamicSeriesCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the static series list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public StaticSeriesTypeCollection StaticSeriesCollection {
            get {
                if ((this.__StaticSeriesCollection == null)) {
                    this.__StaticSeriesCollection = new StaticSeriesTypeCollection();
                }
                return this.__StaticSeriesCollection;
            }
            set {
                this.__StaticSeriesCollection = value;
            }
        }
    }
}
