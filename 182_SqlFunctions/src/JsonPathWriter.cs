/*
 * Builds a JSON tree from slash-separated paths and values, then writes it out. AddValue passes
 * each path to AddNode, which splits it with SplitPath, reads each step's name and [n] index with
 * StripIndex and GetIndex, quotes the value through QuoteValue, and walks or grows the JsonElement
 * tree starting at the roots list. The field current holds the element reached so far and is
 * shared from step to step. It is reset to null at the end of a successful call and whenever a
 * ScriptException is caught, so each path begins again at the roots. ToString writes every root in
 * order.
 */
using System;

namespace SqlFunctions

{
    internal class JsonPathWriter
    {
        /// <summary>
        /// Top-level elements in the order they were added. A later path's first step reuses a root
        /// with the same name whatever index that step carries.
        /// </summary>
        private ObjectList roots = null;
        /// <summary>
        /// The element reached by the previous step of the path being added. It is null between
        /// calls, and that null makes the first step search roots instead of children.
        /// </summary>
        private JsonElement current = null;
        /// <summary>
        /// When true, QuoteValue wraps every non-null value in double quotes before it is stored.
        /// </summary>
        protected bool quoteValues = false;
        /// <summary>
        /// Chooses the second strategy in AddNode: repeated names collapse into one element holding
        /// an array of values or Row elements, instead of being written as same-named siblings.
        /// </summary>
        protected bool arrayMode = false;
        
        /// <summary>
        /// Creates and instance of JsonWriter.
        /// </summary>
        public JsonPathWriter() 
        {
            roots = new ObjectList(); 
        }
 
        /**
		 * Takes a Xpath string and convert it to a String[];
		 *
		 */
        private String[] SplitPath(String path, char separator)
        {
            // Collects the path's parts in order. A separator between [ and ] is not a split
            // point, so in a/b[x/y]/c only the first and last slash split.
            TypedList<String> parts = new TypedList<String>();
            int start = 0; int pos = 0;
            bool inPredicate = false;
            for (; pos < path.Length; pos++)
            {
                if (path[pos] == '[') inPredicate = true;
                else if (path[pos] == ']') inPredicate = false;

                // The flag is a plain on/off switch, so nested brackets are not counted: any ]
                // turns it off.
                if (path[pos] == separator && !inPredicate)
                {

                    parts.Add(StringUtil.H(path, start, pos));
                    start = pos + 1;
                }
            }
            // The part after the last separator is always added. A leading, trailing or doubled
            // separator therefore leaves an empty part, which AddNode skips.
            parts.Add(StringUtil.H(path, start, pos));
            string[] result = new String[parts.ItemCount()];
            for (int i = 0; i < parts.ItemCount(); i++)
            {
                result[i] = parts.GetItem(i);
            }
            return result;
        }
        /** Adds a new XPath
		 * @param String
		 *            xpath to be written.
		 * @param String
		 *            value that will be written at the XPath.
		 */
        public void AddValue(String xpath, String value)
        {
            // Delegates with the KindValue type. AddNode describes how the path is resolved.
            AddNode(xpath, value, JsonElement.KindValue);
        }
 
        /// <summary>
        /// Walks the path one step at a time, reusing existing elements with the same name and
        /// repeat index and creating the rest. The type argument is applied to the leaf. A
        /// ScriptException is rethrown as a ToolkitException after current is reset, so the
        /// next call starts from the roots.
        /// </summary>
        public void AddNode(String xpath, String value, int type)
        {
            try
            {
                // Splitting on '/' ignores slashes inside predicates, so an index like [0] stays
                // attached to its step.
                String[] steps = SplitPath(xpath, '/');
                for (int i = 0; i < steps.Length; i++)
                {
                    String step = steps[i];
                    if (step.Equals("")) continue;
                    // The leaf is decided by position in steps. With a trailing slash the last
                    // real step is not the leaf, so the value and type are not applied to it.
                    bool isLast = (i == steps.Length - 1);

                    String name = StripIndex(step);
                    // A null value stays null, and the KindArray branches test for that before
                    // adding an item.
                    String quoted = QuoteValue(value);
                    // A step without [n] has index 0. A non-numeric predicate raises
                    // ScriptException, which ends the call.
                    int index = GetIndex(step);

                    // First step of the path. Roots are matched by name only; the index matters
                    // only when deciding whether to append an array item.
                    if (current == null)
                    {
                        foreach (JsonElement root in roots)
                        {
                            if (root.GetName().Equals(name))
                            {
                                current = root;
                                break;
                            }
                        }

                        if (current == null)
                        {
                            // A new root. Its text and type are set only when the path has this
                            // single step; otherwise later steps fill in the children.
                            current = new JsonElement(name, "");
                            if (isLast)
                            {
                                // For a single-step array path, the value becomes the first
                                // unnamed item instead of the root's own text.
                                if (type == JsonElement.KindArray && quoted != null)
                                {
                                    JsonElement child = new JsonElement("", quoted);
                                    current.AddChild(child);
                                }
                                else
                                {
                                    current.SetText(quoted);
                                }

                                current.SetType(type);
                            }
                            roots.Add(current);
                        }
                        else
                        {
                            // On an existing root with KindArray and an index above 0, the value
                            // is appended as another unnamed item, even when more steps follow.
                            // For example, AddNode("tags[0]", "a", KindArray) creates tags with
                            // item a, then AddNode("tags[1]", "b", KindArray) appends b.
                            if (type == JsonElement.KindArray && index > 0)
                            {
                                JsonElement child = new JsonElement("", quoted);
                                current.AddChild(child);
                            }
                            else if (isLast && type > JsonElement.KindValue)
                            {
                                // Only a type numerically above KindValue replaces the root's
                                // type. The existing root's text is not updated in this branch.
                                current.SetType(type);
                            }
                        }

                        // Skips the child search, because current now holds the root for the next
                        // step.
                        continue;
                    }

                    // lastIndex counts matches of name among current's children, and the loop
                    // stops once it reaches index. foundAt keeps the position of the last match.
                    bool found = false;
                    int lastIndex = -1;
                    int foundAt = -1;
                    for (int c = 0; lastIndex < index && c < current.GetChildren().ItemCount(); c++)
                    {
                        if (current.GetChild(c).GetName().Equals(name))
                        {
                            found = true;
                            foundAt = c;
                            // For a leaf array child, lastIndex jumps to that child's item count
                            // minus one, so index is compared with items rather than siblings.
                            // Example outside arrayMode: with an array child of 3 items, index 2
                            // selects it and index 3 appends a fourth item.
                            if (!isLast || (type != JsonElement.KindArray && (!arrayMode || current.GetChild(c).GetType() != JsonElement.KindArray)))
                            {
                                lastIndex++;
                            }
                            else
                            {
                                lastIndex = current.GetChild(c).GetChildren().ItemCount() - 1;
                            }
                        }
                    }
                    // In arrayMode a repeated name does not add a sibling. The existing element is
                    // turned into an array of values (leaf) or of Row elements (non-leaf).
                    if (arrayMode)
                    {
                        if (found == false)
                        {
                            // Index starts back at 0 or we are Root
                            JsonElement child = new JsonElement(name, !isLast ? "" : quoted, type);
                            // Adding a child to a parent that already has children marks that
                            // parent as an object, unless the parent is named Row.
                            if (current.GetChildren().ItemCount() > 0 && !current.GetName().Equals("Row"))
                            {
                                current.SetType(JsonElement.KindObject);
                            }
                            current.AddChild(child);
                            current = child;
                        }
                        else if (lastIndex == index)
                        {
                            if (isLast)
                            {
                                current = current.GetChild(foundAt);
                                current.SetText(quoted);
                            }
                            else
                            {
                                current = current.GetChild(foundAt);
                            }
                        }
                        else if (foundAt >= 0 && foundAt < current.GetChildren().ItemCount())
                        {
                            // A matched name whose index differs from the counted matches is
                            // treated as a repeat of the last match.
                            JsonElement existing = current.GetChild(foundAt);
                            if (isLast)
                            {
                                // A scalar leaf is converted in place into an array whose first
                                // unnamed item carries the old text, and the element's own text is
                                // cleared.
                                if (existing.GetType() != JsonElement.KindArray)
                                {
                                    JsonElement first = new JsonElement("", existing.GetText());
                                    existing.SetText("");
                                    existing.SetType(JsonElement.KindArray);
                                    existing.AddChild(first);
                                }
                                // Values are not appended when the array already holds Row
                                // elements.
                                if (!existing.GetChild(0).GetName().Equals("Row"))
                                {
                                    JsonElement item = new JsonElement("", quoted);
                                    existing.AddChild(item);
                                }
                            }
                            else
                            {
                                // we are converting the previous node to a Row
                                if (!existing.GetChild(0).GetName().Equals("Row"))
                                {
                                    // A repeat on a non-leaf step. The existing children are given
                                    // to a first Row and cleared from existing, then a second
                                    // empty Row becomes current for the remaining steps.
                                    JsonElement row = new JsonElement("Row", JsonElement.KindArray, new ObjectList(existing.GetChildren()));
                                    existing.ClearChildren();
                                    existing.SetType(JsonElement.KindArray);
                                    existing.AddChild(row);
                                    row = new JsonElement("Row", "", JsonElement.KindArray);
                                    existing.AddChild(row);
                                    current = row;
                                }
                                else
                                {
                                    // A new Row is started only when index equals the number of
                                    // Rows; any other index reuses the last Row. With two Rows,
                                    // index 2 adds a third, while index 0 or 1 both go to the
                                    // second.
                                    if (index == existing.GetChildren().ItemCount())
                                    {
                                        JsonElement row = new JsonElement("Row", "", JsonElement.KindArray);
                                        existing.AddChild(row);
                                        current = row;
                                    }
                                    else
                                    {
                                        current = existing.GetChild(existing.GetChildren().ItemCount() - 1);
                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new ScriptException("Invalid Xpath", "XPath index is invalid.  You have skipped a repeated element.");
                        }
                    }
                    else
                    {
                        if (found == false)
                        {
                            JsonElement child;
                            // A new array leaf holds the value as its first unnamed item. A null
                            // value falls through to the plain constructor below.
                            if (isLast && type == JsonElement.KindArray && quoted != null)
                            {
                                child = new JsonElement(name, "", type);
                                JsonElement item = new JsonElement("", quoted);
                                child.AddChild(item);
                            }
                            else
                            {
                                // Index starts back at 0 or we are Root
                                child = new JsonElement(name, !isLast ? "" : quoted, type);
                            }

                            current.AddChild(child);
                            current = child;
                        }
                        else if (lastIndex == index)
                        {
                            // Exact match: moves to the index-th same-named child and, on the
                            // leaf, overwrites its text. The type argument is not applied in this
                            // branch.
                            if (isLast)
                            {
                                current = current.GetChild(foundAt);
                                
                                current.SetText(quoted);
                            }
                            else
                            {
                                current = current.GetChild(foundAt);
                            }
                        }
                        else if (lastIndex == index - 1)
                        {
                            // index is one past the last match. Example: with children b, b, step
                            // b[2] gives lastIndex 1, so a third b is added. On a non-leaf step
                            // that new sibling also receives the value as its text.
                            if (isLast && type == JsonElement.KindArray)
                            {
                                JsonElement item = new JsonElement("", quoted);
                                current.GetChild(foundAt).AddChild(item);
                            }
                            else
                            {
                                JsonElement item = new JsonElement(name, quoted);
                                current.AddChild(item);
                                current = item;
                            }
                        }
                        else
                        {
                            // Any other gap is accepted only on the leaf, where the last matching
                            // child takes the new type and keeps its text. Elsewhere the gap is an
                            // error.
                            if (isLast)
                            {
                                current = current.GetChild(foundAt);
                                current.SetType(type);
                            }
                            else
                            {
                                throw new ScriptException("Invalid Xpath", "XPath index is invalid.  You have skipped a repeated element.");
                            }
                        }
                    }
                }
                // Clearing current makes the next call start again at the roots.
                current = null;
            }
            catch (ScriptException ex)
            {
                // current is reset before rethrowing so the next path starts at the roots.
                // Elements created by earlier steps of the failed path stay in the tree.
                current = null;
                throw new ToolkitException("Error adding XPath: " + ex.GetFullMessage());
            }
        }
        /**
		 * Returns the index of the element. Some[1\] to 1
		 */
        private int GetIndex(String step)
        {
            // Only the first [ and first ] are used. Without both, the text stays "0", so
            // "item[3]" gives 3 and "item" gives 0.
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
                // Any parse failure is reported as ScriptException, which AddNode turns into a
                // ToolkitException.
                throw new ScriptException("JsonWriter Error", "Illegal XPath, predicate only supports indicies. XPath=" + step);
            }
        }
        /**
		 * Adds quotes around the value when quoting is enabled. Null values
		 * are not allowed to have the quotes added.
		 */
        private String QuoteValue(String value)
        {
            if (value == null)
            {
                return value;
            }
            // Only quotes are added; quotes already inside the value pass through unchanged.
            if (quoteValues) return "\"" + value + "\"";
            return value;

        }
        /**
		 * Removes the index off the element name. Some[1\] to Some
		 */
        private String StripIndex(String step)
        {
            // A step without [ is returned unchanged.
            int open = step.IndexOf("[");
            if (open >= 0)
            {
                return StringUtil.H(step, 0, open);
            }
            return step;
        }
        /**
		 * Writes the Json object to a string. An empty object or array
		 * is returned as an empty string.
		 */
        public override String ToString()
        {
            // Roots are written in order with an empty indent. This loop adds nothing between
            // them.
            TextBuilder output = new TextBuilder();
            for (int i = 0; i < roots.ItemCount(); i++)
            {
                ((JsonElement)roots.GetItem(i)).WriteTo("", output);
            }
            // Only output that is exactly [] or {} is dropped, so several empty roots written
            // together are returned as they are.
            if (output.ToString().Equals("[]") || output.ToString().Equals("{}"))
            {
                return "";
            }
            return output.ToString();
        }
    }
}
