/*
 * Wraps a list of StaticMemberType items so the type can be used like a collection, while
 * XmlSerializer sees only the StaticMember elements held in the field. Every wrapper member goes
 * through the StaticMemberCollection property, which creates the backing collection on first use.
 * Calling Count or Clear on a new instance therefore works on an empty collection instead of
 * failing on null.
 */
namespace jaltaRen.RDL
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "StaticCategoriesType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class StaticCategoriesType
    {
        /// <summary>
        /// Keeps attributes that no member maps, so they are written back on output.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each StaticMemberType item becomes one StaticMember element, with no wrapper element
        /// around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(StaticMemberType), ElementName = "StaticMember", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticMemberTypeCollection __StaticMemberCollection;

        /// <summary>
        /// DispId -4 marks this as the COM enumerator member. Being a public GetEnumerator, it also
        /// lets foreach loop over an instance directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.StaticMemberCollection .GetEnumerator();
        }

        /// <summary>
        /// Hands the item to the backing collection and returns whatever that collection's Add
        /// returns.
        /// </summary>
        public StaticMemberType Add(StaticMemberType obj)
        {
            return this.StaticMemberCollection.Add(obj);
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StaticMemberType this[int index]
        {
            get
            {
                return this.StaticMemberCollection[index];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.StaticMemberCollection.Count;
            }
        }

        public void Clear()
        {
            this.StaticMemberCollection.Clear();
        }

        /// <summary>
        /// Looks up the item at the given position, removes that item through the collection, and
        /// returns it to the caller.
        /// </summary>
        public StaticMemberType Remove(int index)
        {
            StaticMemberType toRemove = this.StaticMemberCollection[index];
            this.StaticMemberCollection.Remove(toRemove);
            return toRemove;
        }

        /// <summary>
        /// Removes through the ArrayList view of the backing collection, so any object can be
        /// passed in.
        /// </summary>
        public void Remove(object obj)
        {
            ((System.Collections.ArrayList)(this.StaticMemberCollection)).Remove(obj);
        }

        /// <summary>
        /// A null field, on first use or after null is assigned, is replaced by a new empty
        /// collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StaticMemberTypeCollection StaticMemberCollection
        {
            get
            {
                if ((this.__StaticMemberCollection == null))
                {
                    this.__StaticMemberCollection = new StaticMemberTypeCollection();
                }
                return this.__StaticMemberCollection;
            }
            set
            {
                this.__StaticMemberCollection = value;
            }
        }
    }
}
