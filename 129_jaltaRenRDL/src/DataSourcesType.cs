/*
 * Maps the DataSources element of the 2005/01 report definition schema to an object for
 * XmlSerializer, and lets code treat it as a list of DataSource children. The serializer reads and
 * writes only the public fields. Every other member is marked XmlIgnore and works through the
 * DataSourceCollection property, which creates the underlying collection the first time it is
 * read, so callers never see null. Attributes that no member maps are kept in AnyAttr, so they
 * survive a load and save.
 */
namespace jaltaRen.RDL
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Collections;
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataSourcesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinit" +
        "ion")]
    public class DataSourcesType
    {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each DataSource child element becomes one item in this collection, with no wrapper
        /// element around them. When the field is null, no DataSource elements are written.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(DataSourceType), ElementName="DataSource", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSourceTypeCollection __DataSourceCollection;
        
        /// <summary>
        /// DispId -4 marks this method as the COM enumeration member. The public GetEnumerator also
        /// lets a foreach loop run over the wrapper directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.DataSourceCollection.GetEnumerator();
        }
        
        public DataSourceType Add(DataSourceType obj)
        {
            return this.DataSourceCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSourceType this[int index]
        {
            get
            {
                return this.DataSourceCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.DataSourceCollection.Count;
            }
        }
        
        public void Clear()
        {
            this.DataSourceCollection.Clear();
        }
        
        /// <summary>
        /// Looks the item up by position, then removes it by value and returns it. An index outside
        /// the list is therefore handled by the collection's indexer before anything is removed.
        /// </summary>
        public DataSourceType Remove(int index)
        {
            DataSourceType t = this.DataSourceCollection[index];
            this.DataSourceCollection.Remove(t);
            return t;
        }

        public void Remove(object obj)
        {
            this.DataSourceCollection.Remove(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSourceTypeCollection DataSourceCollection
        {
            // Reading this property creates an empty collection when the field is null, so Add,
            // Count and Clear always have an instance to work on. Assigning null only defers that
            // creation to the next read.
            get
            {
                if ((this.__DataSourceCollection == null))
                {
                    this.__DataSourceCollection = new DataSourceTypeCollection();
                }
                return this.__DataSourceCollection;
            }
            set
            {
                this.__DataSourceCollection = value;
            }
        }
    }
}
