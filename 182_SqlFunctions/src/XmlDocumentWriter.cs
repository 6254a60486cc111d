/*
 * Builds an XML document from slash-separated paths whose steps may carry an [n] index and an
 * @attribute suffix. AddPath splits the path, resolves each step against the roots list or against
 * the children of current, and then either reuses the n-th same-named element or appends the next
 * one. It raises an error when an index skips ahead. current carries the position between steps
 * and is cleared after each call and after a ScriptException. ToString writes an optional
 * declaration followed by every root through XmlNode2.WriteTo.
 */
using System;

namespace SqlFunctions

{
    internal class XmlDocumentWriter
    {
        /// <summary>
        /// Top-level elements in the order they were added. Roots with the same name are told apart
        /// by the step's [n] index.
        /// </summary>
        private ObjectList roots;
        /// <summary>
        /// The element reached by the previous step. Null between calls, so the first step searches
        /// roots.
        /// </summary>
        private XmlNode2 current = null;
        /// <summary>
        /// Defaults to true, so the declaration is written unless SetIncludeDeclaration(false) is
        /// called.
        /// </summary>
        private bool includeDeclaration = true;

        /// <summary>
        /// Creates an instance of XmlWriter
        /// </summary>
        public XmlDocumentWriter() 
        {
            roots = new ObjectList();
        }
        /**
		 * Takes a Xpath string and convert it to a String[];
		 *
		 */
        private String[] SplitPath(String path, char separator)
        {
            TypedList<String> parts = new TypedList<String>();
            int start = 0; int pos = 0;
            bool inPredicate = false;
            for (; pos < path.Length; pos++)
            {
                if (path[pos] == '[') inPredicate = true;
                else if (path[pos] == ']') inPredicate = false;

                // As in JsonPathWriter, a separator between [ and ] does not split the path.
                if (path[pos] == separator && !inPredicate)
                {

                    parts.Add(StringUtil.H(path, start, pos));
                    start = pos + 1;
                }
            }
            parts.Add(StringUtil.H(path, start, pos));
            string[] result = new String[parts.ItemCount()];
            for (int i = 0; i < parts.ItemCount(); i++)
            {
                result[i] = parts.GetItem(i);
            }
            return result;
        }
        /**
		 * Writes a new XPath and value.
		 *
		 */
        public void AddPath(String xpath, String value)
        {
            try
            {
                String[] steps = SplitPath(xpath, '/');
                for (int i = 0; i < steps.Length; i++)
                {
                    String step = steps[i];
                    if (step.Equals("")) continue;

                    String name = StripIndex(step);
                    // The value is escaped here for attributes only; XmlNode2.SetText (also used by
                    // its constructor) escapes text itself, so element text is given the raw value.
                    String escaped = EscapeValue(value);
                    int index = GetIndex(step);
                    // attribute decides below whether the value goes into an attribute or into
                    // element text.
                    String attribute = GetAttributeName(step);
                    if (current == null)
                    {
                        // matchCount counts the same-named roots passed over until the index-th
                        // one is reached. For item[1], the first item root is skipped (matchCount
                        // becomes 0) and the second is taken.
                        int matchCount = -1;

                        for (int c = 0; c < roots.ItemCount(); c++)
                        {
                            if (((XmlNode2)roots.GetItem(c)).GetName().Equals(name))
                            {
                                if (matchCount != index - 1)
                                {
                                    matchCount++;
                                    continue;
                                }
                                current = (XmlNode2)roots.GetItem(c);
                                break;
                            }

                        }
                        if (current == null)
                        {
                            // A new root is allowed when index is 0 or exactly one past the
                            // existing count. With a single item root, item[1] creates a second
                            // root, while item[2] throws.
                            if (index > 0 && !(matchCount == index - 1))
                            {
                                throw new ScriptException("Invalid Xpath", "XPath index is invalid.  You have skipped a repeated element.");
                            }
                            // When an attribute is given, the node constructor stores the value
                            // under that attribute name and leaves the text empty.
                            current = new XmlNode2(name, CoreHelpers.IsNullOrEmpty(attribute) ? value : escaped, attribute, null);
                            roots.Add(current);
                        }
                        else
                        {
                            // On an existing root an attribute is appended on every call, even for
                            // a non-leaf step. Repeated attribute names are not merged.
                            if (!CoreHelpers.IsNullOrEmpty(attribute))
                            {
                                current.AddAttribute(attribute, escaped);
                            }
                            else if (i == steps.Length - 1)
                            {
                                current.SetText(value);
                            }
                        }
                        // The root step sets text on an existing root only when it is the leaf
                        // step.
                        continue;
                    }
                    bool found = false;
                    int matches = -1;
                    int foundAt = -1;
                    // The loop stops as soon as matches reaches index, so foundAt points at the
                    // index-th same-named child when enough of them exist.
                    for (int c = 0; matches < index && c < current.GetChildren().ItemCount(); c++)
                    {
                        if (current.GetChild(c).GetName().Equals(name))
                        {
                            found = true;
                            matches++;
                            foundAt = c;
                        }
                    }
                    if (found == false)
                    {
                        // A missing name is created whatever the index, so b[5] under an element
                        // without b succeeds. The value becomes the new element's text even on a
                        // non-leaf or attribute step. AddAttribute ignores an empty attribute
                        // name.
                        XmlNode2 node = new XmlNode2(name, value, null, null);
                        node.AddAttribute(attribute, escaped);
                        current.AddChild(node);
                        current = node;
                    }
                    else if (matches == index)
                    {
                        if (i == steps.Length - 1)
                        {
                            current = current.GetChild(foundAt);
                            if (!CoreHelpers.IsNullOrEmpty(attribute))
                            {
                                current.AddAttribute(attribute, escaped);
                            }
                            else
                            {
                                current.SetText(value);
                            }
                        }
                        else
                        {
                            // Intermediate steps only move down; an attribute on such a step is
                            // ignored here.
                            current = current.GetChild(foundAt);
                        }
                    }

                    else if (matches == index - 1)
                    {
                        // Appends the next same-named sibling. Example: with children b, b, step
                        // b[2] gives matches 1, so a third b is added.
                        XmlNode2 node = new XmlNode2(name, CoreHelpers.IsNullOrEmpty(attribute) ? value : escaped, attribute, null);
                        current.AddChild(node);
                        current = node;
                    }
                    else
                    {
                        // Any larger gap is rejected, such as b[3] with only two b children.
                        throw new ScriptException("Invalid Xpath", "XPath index is invalid.  You have skipped a repeated element.");
                    }
                }
                this.current = null;
            }
            catch (ScriptException ex)
            {
                // current is reset so the next path starts at the roots. Elements created before
                // the failure remain.
                this.current = null;
                throw new ToolkitException("Error adding XPath: " + ex.GetFullMessage());
            }
        }
        /**
		 * Returns the attribute name after the @ of the step, or an empty
		 * string if there is none.
		 *
		 */
        private String GetAttributeName(String step)
        {
            int at = step.IndexOf("@");
            return at == -1 ? "" : StringUtil.JY(step, at + 1);
        }
        /**
		 * Returns the index of a element. Some[1\] to 1
		 *
		 */
        private int GetIndex(String step)
        {
            // Same index rule as JsonPathWriter: a step without both brackets gives 0.
            int open = step.IndexOf("["); int close = step.IndexOf("]");
            String text = "0";
            if (open >= 0 && close >= 0)
            {
                text = StringUtil.H(step, open + 1, close);
            }
            try
            {
                int index = CoreHelpers.ParseInt(text);
                return index;
            }
            catch (Exception)
            {
                throw new ScriptException("XmlWriter Error", "Illegal XPath, predicate only supports indicies. XPath=" + step);
            }
        }
        /**
		 * Escapes the string value.
		 *
		 */
        private String EscapeValue(String value)
        {
            // Escaping is applied once here. Passing this result to XmlNode2.SetText would escape
            // it a second time.
            return CoreHelpers.EscapeHtmlEntities(value);
        }
        /**
		 * Removes the index or attribute off a element. Some[1\] to Some
		 */
        private String StripIndex(String step)
        {
            int open = step.IndexOf("[");
            if (open >= 0)
            {
                return StringUtil.H(step, 0, open);
            }
            // Checked only when there is no [. If both are present, everything from the first [ on
            // is dropped, attribute included.
            if (step.IndexOf("@") >= 0)
            {
                int at = step.IndexOf("@");
                return StringUtil.H(step, 0, at);
            }
            return step;
        }
        /**
		 * Adds the XML Version 1.0 declaration to the top of the doc if true.
		 * 
		 */
        public void SetIncludeDeclaration(bool include)
        {
            this.includeDeclaration = include;
        }
        /**
		 * Returns the XML document.
		 */
        public override String ToString()
        {
            TextBuilder output = new TextBuilder();
            if (this.includeDeclaration)
            {
                // Written before any root.
                output.JY("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            }

            for (int i = 0; i < roots.ItemCount(); i++)
            {
                ((XmlNode2)roots.GetItem(i)).WriteTo("", output);
            }
            return output.ToString();
        }
    }
}
