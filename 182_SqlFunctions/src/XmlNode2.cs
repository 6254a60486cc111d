/*
 * Represents one XML element with a name, escaped text, parallel lists of attribute names and
 * values, and child elements, and writes itself and its children as indented markup. SetText
 * escapes text on every call, while attribute values are stored as given, so callers escape them
 * first. WriteTo recurses into children with two more spaces of indent and writes text only for
 * elements that have no children.
 */
using System;

namespace SqlFunctions

{
    internal class XmlNode2
    {
        private String name;
        private String text;
        /// <summary>
        /// attrNames and attrValues are parallel: position i in each list forms one attribute, so
        /// they are always added together.
        /// </summary>
        private ObjectList attrNames = null;
        private ObjectList attrValues = null;
        private ObjectList children;
        public XmlNode2(String name, String text, String attribute, ObjectList children)
        {
            SetName(name);
            // Both attribute lists are created here, before any attribute is stored.
            if (attrNames == null)
            {
                attrNames = new ObjectList();
                attrValues = new ObjectList();
            }
            // With an attribute name, the text argument becomes that attribute's value, stored
            // without escaping, and the element text is left empty.
            if (!CoreHelpers.IsNullOrEmpty(attribute))
            {
                attrNames.Add(attribute);
                attrValues.Add(text);
                SetText("");
            }
            else
            {
                SetText(text);
            }
            if (children == null)
            {
                this.children = new ObjectList();
            }
            else
            {
                // The caller's list becomes this node's child list.
                this.children = children;
            }
        }
        /**
		 * Gets the value of tag
		 *
		 */
        public String GetName()
        {
            String result = this.name;
            return result;
        }
        /**
		 * Sets the value of tag
		 *
		 */
        public void SetName(String name)
        {
            // Null or empty names are rejected, so every node has a tag to write.
            if (CoreHelpers.IsNullOrEmpty(name))
            {
                throw new ScriptException("XmlNode Error", "You must specify an element name.");
            }
            this.name = name;
        }
        /**
		 * Sets the value of text.
		 *
		 */
        public void SetText(String text)
        {
            // Null and empty both store "". Other text is escaped on every call, so text that is
            // already escaped gets escaped again.
            if (CoreHelpers.IsNullOrEmpty(text))
            {
                this.text = "";
            }
            else
            {
                this.text = CoreHelpers.EscapeHtmlEntities(text);
            }
        }
        /**
		 * Gets the attribute names
		 *
		 */
        public ObjectList GetAttrNames()
        {
            ObjectList result = attrNames;
            return result;
        }
        /**
		 * Gets the children
		 *
		 */
        public ObjectList GetChildren()
        {
            ObjectList result = this.children;
            return result;
        }
        /**
		 * Gets the child at the index
		 *
		 */
        public XmlNode2 GetChild(int index)
        {
            XmlNode2 result = (XmlNode2)this.children.GetItem(index);
            return result;
        }
        /**
		 * Adds a child to this element
		 */
        public void AddChild(XmlNode2 child)
        {
            GetChildren().Add(child);
        }
        /**
		 * Adds an attribute
		 */
        public void AddAttribute(String name, String value)
        {
            // An empty name is ignored, which lets AddPath call this even when the step has no
            // attribute.
            if (!CoreHelpers.IsNullOrEmpty(name))
            {
                attrNames.Add(name); attrValues.Add(value);
            }
        }
        /**
		 * Writes the element and children with the indent and out put stream.
		 */
        public void WriteTo(String indent, TextBuilder output)
        {
            if (output.JH() > 0)
            {
                output.JY("\r\n");
            }
            output.JY(indent).JY("<").JY(GetName()); 

            for (int i = 0; i < GetAttrNames().ItemCount(); i++)
            {
                String attrName = (String)this.attrNames.GetItem(i);
                String attrValue = (String)attrValues.GetItem(i);
                output.JY(" ").JY(attrName).JY("=");
                // Quotes are added only where the value lacks them, so a value already wrapped in
                // double quotes is written as it is. The value itself is not escaped here.
                if (!attrValue.StartsWith("\"")) output.JY("\"");
                output.JY(attrValue);
                if (!attrValue.EndsWith("\"")) output.JY("\"");
            }

            output.JY(">");
            // An element with children writes no text. Children are indented two more spaces, and
            // the closing tag goes on its own line.
            if (GetChildren().ItemCount() > 0)
            {
                for (int i = 0; i < GetChildren().ItemCount(); i++)
                {
                    GetChild(i).WriteTo(indent + "  ", output);
                }
                output.JY("\r\n").JY(indent).JY("</").JY(GetName()).JY(">");
            }
            else
            {
                // A childless element keeps its text and closing tag on the same line, giving an
                // empty pair when the text is empty.
                output.JY(this.text);
                output.JY("</").JY(GetName()).JY(">");
            }
        }
    }
}
