/*
 * Builds a list of Table objects from an XML element: each element child of the root becomes one
 * table, named and flagged from its attributes, and its primary, foreign and lookup foreign key
 * mappings are collected from descendant elements. The XmlElement constructor does all the work at
 * once, clearing the list and then parsing. The parameterless constructor leaves an empty list and
 * a null root for XML serialization to fill through the Tables setter.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations
{
    [Serializable()]
    public sealed class TablesConfiguration
    {
        #region static members

        private const string XML_ATTRIBUTE_NAME = "name";
        private const string XML_ATTRIBUTE_ISBASETABLE = "isbasetable";
        private const string XML_ATTRIBUTE_FIELDNAME = "fieldname";
        private const string XML_ATTRIBUTE_FKCOLUMNNAME = "fkcolumnname";
        private const string XML_ATTRIBUTE_REFTABLENAME = "reftablename";
        private const string XML_ATTRIBUTE_REFFIELDNAME = "reffieldname";
        private const string XML_ATTRIBUTE_LOOKUPREFFIELDNAME = "lookupfieldname";
        private const string XML_ATTRIBUTE_LOOKUPTYPE = "lookuptype";

        private const string XML_ELEMENT_PKEYMAPPING = "pkeymapping";
        private const string XML_ELEMENT_FOREIGNKEYMAPPING = "foreignkeymapping";
        private const string XML_ELEMENT_LOOKUPFOREIGNKEYMAPPING = "lookupforeignkeymapping";
        #endregion

        private XmlElement m_XmlElementRoot;
        private List<Table> m_Tables = new List<Table>();

        public TablesConfiguration() { }

        public TablesConfiguration(XmlElement root)
        {
            m_XmlElementRoot = root;
            Initialize();
            ParseXML();
        }

        private void Initialize()
        {
            m_Tables.Clear();
         }

        private void ParseXML()
        {
            string name;
            bool isBaseTable;
            Table t;

            // Every child element is treated as a table. Comment or whitespace nodes have no
            // attributes and are skipped.
            foreach (XmlNode node in m_XmlElementRoot.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                // A missing name or isbasetable attribute makes GetNamedItem return null, and the
                // .Value access then throws; bool.Parse accepts only "true" or "false" in any
                // letter case and throws FormatException otherwise.
                name = node.Attributes.GetNamedItem(XML_ATTRIBUTE_NAME).Value;
                isBaseTable = bool.Parse(node.Attributes.GetNamedItem(XML_ATTRIBUTE_ISBASETABLE).Value);
                t = new Table(name, isBaseTable);
                // Each mapping kind fills its own list on t, so the order of these three calls
                // does not change the result; t joins the list only after all three succeed.
                ProcessPrimaryKeys(node, t);
                ProcessForeignKeys(node, t);
                ProcessLookupForeignKeys(node, t);
                m_Tables.Add(t);
            }
        }

        private void ProcessPrimaryKeys(XmlNode node, Table table)
        {
            // The .// path matches pkeymapping elements at any depth below the table node, not
            // just direct children, so nested ones count too; each needs a fieldname attribute.
            XmlNodeList pkeys = node.SelectNodes(string.Format(".//{0}", XML_ELEMENT_PKEYMAPPING));
            string fieldName;
            PrimaryKey pKey;

            foreach (XmlNode pkeyMapping in pkeys)
            {
                fieldName = pkeyMapping.Attributes.GetNamedItem(XML_ATTRIBUTE_FIELDNAME).Value;
                pKey = new PrimaryKey(fieldName, table);
                table.PrimaryKeys.Add(pKey);
            }
        }

        private void ProcessLookupForeignKeys(XmlNode node, Table table)
        {
            XmlNodeList ltFkeys = node.SelectNodes(string.Format(".//{0}", XML_ELEMENT_LOOKUPFOREIGNKEYMAPPING));
            string fieldName, lookupColumnName, lookType;
            LookupForeignKeyMapping lFkeyMapping;

            foreach (XmlNode fKeyMapping in ltFkeys)
            {
                fieldName = fKeyMapping.Attributes.GetNamedItem(XML_ATTRIBUTE_FKCOLUMNNAME).Value;
                lookupColumnName = fKeyMapping.Attributes.GetNamedItem(XML_ATTRIBUTE_LOOKUPREFFIELDNAME).Value;
                lookType = fKeyMapping.Attributes.GetNamedItem(XML_ATTRIBUTE_LOOKUPTYPE).Value;
                // Only the column name, lookup field and lookup type come from the XML; the
                // referenced table and field arguments are passed as empty strings.
                lFkeyMapping = new LookupForeignKeyMapping(fieldName, string.Empty, string.Empty, table, lookupColumnName, lookType);
                table.LookupForeignKeys.Add(lFkeyMapping);
            }
        }

        private void ProcessForeignKeys(XmlNode node, Table table)
        {
            XmlNodeList fKeys = node.SelectNodes(string.Format(".//{0}", XML_ELEMENT_FOREIGNKEYMAPPING));
            string fieldName, refTableName, refTable;
            ForeignKeyMapping fKeyMapping;

            foreach (XmlNode fKeyMap in fKeys)
            {
                fieldName = fKeyMap.Attributes.GetNamedItem(XML_ATTRIBUTE_FKCOLUMNNAME).Value;
                refTableName = fKeyMap.Attributes.GetNamedItem(XML_ATTRIBUTE_REFTABLENAME).Value;
                // refTable holds the reffieldname attribute value, which becomes the third
                // constructor argument after the referenced table name.
                refTable = fKeyMap.Attributes.GetNamedItem(XML_ATTRIBUTE_REFFIELDNAME).Value;
                fKeyMapping = new ForeignKeyMapping(fieldName, refTableName, refTable, table);
                table.ForeignKeys.Add(fKeyMapping);
            }
        }

        /// <summary>
        /// Tables.
        /// </summary>
        /// <value>The tables.</value>
        [XmlElement("tables")]
        public List<Table> Tables
        {
            get { return m_Tables; }
            // Assigning here replaces the parsed tables outright; XmlSerializer reads and writes
            // this list as tables elements.
            set { m_Tables = value; }
        }  
    }
}
