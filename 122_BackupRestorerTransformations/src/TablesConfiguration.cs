/*
 * Builds the list of Table definitions from an XML element. Each child element of the root is one
 * table. The pkeymapping, foreignkeymapping and lookupforeignkeymapping elements under it become
 * PrimaryKey, ForeignKeyMapping and LookupForeignKeyMapping objects attached to that table. All
 * parsing happens in the XmlElement constructor, so the object is complete once constructed, and
 * the Tables property exposes the resulting live list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace BackupRestorer.Transformations
{
	public sealed class TablesConfiguration
	{
		#region Local Variables
		private List<Table>		m_Tables						= new List<Table>();
		private XmlElement		m_XmlElementRoot				= null;

		#region Local XML Constants
		private const string	XML_ATTRIBUTE_NAME				= "name";
		private const string	XML_ATTRIBUTE_ISBASETABLE		= "isbasetable";
		private const string	XML_ATTRIBUTE_FIELDNAME			= "fieldname";
		private const string	XML_ATTRIBUTE_FKCOLUMNNAME		= "fkcolumnname";
		private const string	XML_ATTRIBUTE_REFTABLENAME		= "reftablename";
		private const string	XML_ATTRIBUTE_REFFIELDNAME		= "reffieldname";
		private const string	XML_ATTRIBUTE_LOOKUPREFFIELDNAME= "lookupfieldname";
		private const string	XML_ATTRIBUTE_LOOKUPTYPE		= "lookuptype";
		private const string	XML_ELEMENT_PKEYMAPPING			= "pkeymapping";
		private const string	XML_ELEMENT_FOREIGNKEYMAPPING	= "foreignkeymapping";
		private const string	XML_ELEMENT_LOOKUPFOREIGNKEYMAPPING = "lookupforeignkeymapping";
		#endregion
		#endregion

		#region Constructor
		/// <summary>
		/// Builds an empty configuration; nothing is parsed, and Tables stays empty unless the
		/// setter replaces it.
		/// </summary>
		public TablesConfiguration()
		{
			// do nothing
		}

		public TablesConfiguration( XmlElement root )
		{
			m_XmlElementRoot	= root;
			// Initialize clears the list before ParseXML fills it, so parsing always starts from
			// an empty list.
			Initialize();
			ParseXML();
		}
		#endregion

		#region Private Methods
		private void Initialize()
		{
			m_Tables.Clear();
		}
		#endregion

		#region Parse XML
		private void ParseXML()
		{
			// Every child element must be a table element with name and isbasetable attributes; a
			// missing attribute throws. Comment or whitespace nodes have no attributes and are skipped.
			foreach( XmlNode node in m_XmlElementRoot.ChildNodes )
			{
				if( node.NodeType != XmlNodeType.Element )
					continue;
				string name			= node.Attributes.GetNamedItem( XML_ATTRIBUTE_NAME ).Value;
				// bool.Parse accepts true or false in any letter case, with surrounding spaces,
				// and throws FormatException for anything else, such as 1.
				bool isBaseTable	= bool.Parse( node.Attributes.GetNamedItem( XML_ATTRIBUTE_ISBASETABLE ).Value );

				Table table			= new Table( name, isBaseTable );

				// The three passes are independent and each adds to its own list on the table.
				ProcessPrimaryKeys( node, table );
				ProcessForeignKeys( node, table );
				ProcessLookupForeignKeys( node, table);

				// add the table to the list of tables
				m_Tables.Add( table );
			}
		}

		private void ProcessPrimaryKeys( XmlNode node, Table table )
		{
			// The .// path matches pkeymapping elements at any depth under the table element, not
			// only direct children. GetNamedItem returns null for a missing attribute, so a
			// mapping without fieldname throws when Value is read.
			foreach( XmlNode innernode in node.SelectNodes( string.Format( ".//{0}", XML_ELEMENT_PKEYMAPPING ) ) )
			{
				string fieldname	= innernode.Attributes.GetNamedItem( XML_ATTRIBUTE_FIELDNAME ).Value;

				// add the primary key
				PrimaryKey p = new PrimaryKey( fieldname, table );

				table.PrimaryKeys.Add( p );
			}
		}

		private void ProcessLookupForeignKeys( XmlNode node, Table table )
		{
			foreach( XmlNode innernode in node.SelectNodes( string.Format( ".//{0}", XML_ELEMENT_LOOKUPFOREIGNKEYMAPPING ) ) )
			{
				// The reference table and column start empty here; they are set only when
				// PerformLookup is called with a value.
				string fkColumnName	= innernode.Attributes.GetNamedItem( XML_ATTRIBUTE_FKCOLUMNNAME ).Value;
				string lookupRefFieldName	= innernode.Attributes.GetNamedItem( XML_ATTRIBUTE_LOOKUPREFFIELDNAME ).Value;
				string lookupType		= innernode.Attributes.GetNamedItem( XML_ATTRIBUTE_LOOKUPTYPE ).Value;

				// add the foreign keys
				LookupForeignKeyMapping lookupForeignKeyMapping = new LookupForeignKeyMapping( fkColumnName, 
																		string.Empty, 
																		string.Empty, 
																		table, 
																		lookupRefFieldName,
																		lookupType );

				table.LookupForeignKeys.Add( lookupForeignKeyMapping );
			}
		}

		private void ProcessForeignKeys( XmlNode node, Table table)
		{
			foreach (XmlNode innernode in node.SelectNodes(string.Format(".//{0}", XML_ELEMENT_FOREIGNKEYMAPPING)))
			{
				string fkColumnName = innernode.Attributes.GetNamedItem(XML_ATTRIBUTE_FKCOLUMNNAME).Value;
				string refTableName = innernode.Attributes.GetNamedItem(XML_ATTRIBUTE_REFTABLENAME).Value;
				// Unlike lookup mappings, plain mappings take the reference table and field
				// straight from the reftablename and reffieldname attributes.
				string refColumnName = innernode.Attributes.GetNamedItem(XML_ATTRIBUTE_REFFIELDNAME).Value;

				// add the foreign keys
				ForeignKeyMapping foreignKeyMapping = new ForeignKeyMapping(fkColumnName,
																		refTableName,
																		refColumnName,
																		table);

				table.ForeignKeys.Add(foreignKeyMapping);
			}
		}
		#endregion

		#region Public Accessors
		[XmlElement( "tables" )]
		public List<Table> Tables
		{
			get { return m_Tables; }
			// The setter replaces the whole list, so a Tables reference taken earlier no longer
			// reflects this configuration.
			set { m_Tables = value; }
		}
		#endregion
	}
}
