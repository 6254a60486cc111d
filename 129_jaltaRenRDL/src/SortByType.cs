/*
 * Maps one sort-by element for XmlSerializer. SortExpression strings and Direction values are
 * bound through two collection fields, and unmatched attributes and one unmatched element are kept
 * for round-tripping. Two XmlIgnore properties give code the same collections, created empty on
 * first read.
 */
using System.Xml.Serialization;

namespace jaltaRen.RDL
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlType(TypeName = "SortByType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class SortByType
	{
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="SortExpression", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SortExpressionCollection __SortExpressionCollection;
		
		/// <summary>
		/// Items are typed as Direction rather than string, so the serializer converts each
		/// Direction child through that type.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(Direction), ElementName="Direction", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public DirectionCollection __DirectionCollection;
		
		/// <summary>
		/// Holds a single unmatched child element, since the field is not an array.
		/// </summary>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any;
		
		[XmlIgnore()]
		public SortExpressionCollection SortExpressionCollection
		{
			get
			{
				if ((this.__SortExpressionCollection == null))
				{
					this.__SortExpressionCollection = new SortExpressionCollection();
				}
				return this.__SortExpressionCollection;
			}
			set
			{
				this.__SortExpressionCollection = value;
			}
		}
		
		[XmlIgnore()]
		public DirectionCollection DirectionCollection
		{
			get
			{
				// The two collections are independent, so nothing here keeps sort expressions and
				// directions the same length, and pairing them by index is left to the caller.
				if ((this.__DirectionCollection == null))
				{
					this.__DirectionCollection = new DirectionCollection();
				}
				return this.__DirectionCollection;
			}
			set
			{
				this.__DirectionCollection = value;
			}
		}
	}
}
