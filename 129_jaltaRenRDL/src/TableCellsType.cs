/*
 * Lets the TableCellsType XML type be used as a list of TableCell items. The serializer maps only
 * the __TableCellCollection field, turning each TableCell element into one item. Enumeration, Add,
 * indexing, Count, Clear and removal all pass through TableCellCollection, which creates an empty
 * list on first read. These members therefore never find the list null, even on an instance built
 * with new.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "TableCellsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TableCellsType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("TableCell", Type=typeof(TableCellType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableCellTypeCollection __TableCellCollection;
        
        /// <summary>
        /// DispId -4 is the COM new-enumerator id, and the public GetEnumerator lets foreach
        /// iterate the cells.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.TableCellCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Returns whatever the collection's Add returns for the cell.
        /// </summary>
        public TableCellType Add(TableCellType obj) {
            return this.TableCellCollection.Add(obj);
        }
        
        /// <summary>
        /// Get-only: a cell is replaced with Remove and Add, not by assignment through the index.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TableCellType this[int index] {
            get {
                return this.TableCellCollection[index];
            }
        }
        
        /// <summary>
        /// Reading Count on a fresh instance creates the list and yields 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return this.TableCellCollection.Count;
            }
        }
        
        public void Clear() {
            this.TableCellCollection.Clear();
        }
        
        /// <summary>
        /// The cell at the index is fetched first so it can be returned, then removed by value.
        /// </summary>
        public TableCellType Remove(int index) {
            TableCellType value = this.TableCellCollection[index];
            this.TableCellCollection.Remove(value);
            return value;
        }
        
        /// <summary>
        /// Hands any object to ArrayList Remove with no TableCellType check.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.TableCellCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public TableCellTypeCollection TableCellCollection {
            get {
                if ((this.__TableCellCollection == null)) {
                    this.__TableCellCollection = new TableCellTypeCollection();
                }
                return this.__TableCellCollection;
            }
            set {
                this.__TableCellCollection = value;
            }
        }
    }
}
