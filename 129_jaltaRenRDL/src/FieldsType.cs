/*
 * Maps the Fields element of a dataset for XmlSerializer and lets callers treat it as a list of
 * FieldType items. The serialized field __FieldCollection holds the Field children. Enumeration,
 * Add, the indexer, Count, Clear and the two Remove overloads all go through the FieldCollection
 * property, which creates the collection the first time it is read.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FieldsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class FieldsType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Every FieldType item is serialized as a Field element placed directly inside Fields; no
        /// extra wrapper element is produced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(FieldType), ElementName="Field", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FieldTypeCollection __FieldCollection;
        
        /// <summary>
        /// DispId -4 is the COM enumerator id; the public GetEnumerator also makes foreach work on
        /// the Fields object itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return FieldCollection.GetEnumerator();
        }
        
        public FieldType Add(FieldType obj) {
            return FieldCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public FieldType this[int index] {
            get {
                return (FieldCollection[index]);
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return FieldCollection.Count;
            }
        }
        
        public void Clear() {
            FieldCollection.Clear();
        }
        
        /// <summary>
        /// Looks the item up by index, removes that same object by value, and returns it to the
        /// caller.
        /// </summary>
        public FieldType Remove(int index) {
            FieldType retVal = FieldCollection[index];
            FieldCollection.Remove(retVal);
            return retVal;
        }
        
        /// <summary>
        /// Relies on the collection being an ArrayList; removes the first element equal to obj and
        /// leaves the list unchanged when none matches.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)FieldCollection).Remove(obj);
        }

    /// <summary>
    /// XmlIgnore stops the serializer from writing this property as well as the field. The getter
    /// turns a null field into an empty collection.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public FieldTypeCollection FieldCollection {
      get {
        if ((this.__FieldCollection == null)) {
          this.__FieldCollection = new FieldTypeCollection();
        }
        return this.__FieldCollection;
      }
      set {
        this.__FieldCollection = value;
      }
    }
    }
}
