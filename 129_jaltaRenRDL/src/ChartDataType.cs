/*
 * Lets the ChartDataType XML type be used like a collection of ChartSeries. XmlSerializer fills
 * and writes the __ChartSeriesCollection field, while every other member goes through the
 * ChartSeriesCollection property, which creates an empty list on first read. Because of that,
 * enumerating, counting or clearing an instance that was never filled works on an empty list
 * instead of throwing.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ChartDataType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ChartDataType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("ChartSeries", Type=typeof(ChartSeriesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ChartSeriesTypeCollection __ChartSeriesCollection;
        
        /// <summary>
        /// DispId -4 is the COM id for a new enumerator, so COM clients can enumerate this object.
        /// A public GetEnumerator also lets C# foreach walk the series directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.ChartSeriesCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Returns whatever the collection's Add returns for the item.
        /// </summary>
        public ChartSeriesType Add(ChartSeriesType obj) {
            return this.ChartSeriesCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public ChartSeriesType this[int index] {
            get {
                return this.ChartSeriesCollection[index];
            }
        }
        
        /// <summary>
        /// On a fresh instance, reading Count also creates the backing list, so it yields 0 rather
        /// than failing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return this.ChartSeriesCollection.Count;
            }
        }
        
        public void Clear() {
            this.ChartSeriesCollection.Clear();
        }
        
        /// <summary>
        /// Fetches the item at the index, asks the collection to remove that object by value, then
        /// hands it back to the caller.
        /// </summary>
        public ChartSeriesType Remove(int index) {
            ChartSeriesType value = this.ChartSeriesCollection[index];
            this.ChartSeriesCollection.Remove(value);
            return value;
        }
        
        /// <summary>
        /// Takes any object and routes it through the non-generic ArrayList Remove, so no
        /// ChartSeriesType check is made here.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.ChartSeriesCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ChartSeriesTypeCollection ChartSeriesCollection {
            get {
                if ((this.__ChartSeriesCollection == null)) {
                    this.__ChartSeriesCollection = new ChartSeriesTypeCollection();
                }
                return this.__ChartSeriesCollection;
            }
            set {
                this.__ChartSeriesCollection = value;
            }
        }
    }
}
