/*
 * Lets the ReportParametersType XML type act as a list of ReportParameter items. The serializer
 * fills and writes the __ReportParameterCollection field. The enumerator, Add, indexer, Count,
 * Clear and Remove members all read the ReportParameterCollection property instead. Because that
 * property creates an empty list when the field is null, each of these members works on a new,
 * empty instance.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ReportParametersType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ReportParametersType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("ReportParameter", Type=typeof(ReportParameterType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportParameterTypeCollection __ReportParameterCollection;
        
        /// <summary>
        /// DispId -4 makes this the enumerator COM clients use, and foreach in C# picks up the
        /// public GetEnumerator.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.ReportParameterCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Adding goes through the property, so the list is created on the first Add if needed.
        /// </summary>
        public ReportParameterType Add(ReportParameterType obj) {
            return this.ReportParameterCollection.Add(obj);
        }
        
        /// <summary>
        /// The indexer only reads; there is no way to replace an entry in place through this class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ReportParameterType this[int index] {
            get {
                return this.ReportParameterCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return this.ReportParameterCollection.Count;
            }
        }
        
        public void Clear() {
            this.ReportParameterCollection.Clear();
        }
        
        /// <summary>
        /// Returns the parameter found at the index after removing it; the removal itself is by
        /// value.
        /// </summary>
        public ReportParameterType Remove(int index) {
            ReportParameterType value = this.ReportParameterCollection[index];
            this.ReportParameterCollection.Remove(value);
            return value;
        }
        
        /// <summary>
        /// Passes the object to ArrayList Remove without checking its type.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.ReportParameterCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ReportParameterTypeCollection ReportParameterCollection {
            get {
                // Creating the list lazily keeps Count at 0 and enumeration empty for a parameters
                // block with nothing added.
                if ((this.__ReportParameterCollection == null)) {
                    this.__ReportParameterCollection = new ReportParameterTypeCollection();
                }
                return this.__ReportParameterCollection;
            }
            set {
                this.__ReportParameterCollection = value;
            }
        }
    }
}
