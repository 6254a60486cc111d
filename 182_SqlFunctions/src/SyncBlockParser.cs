/*
 * Collects sync definitions into SyncBlock objects, each holding StatementBuilder commands whose
 * old and new column values come from before and after blocks. SyncBlockParser acts as the handler
 * of a MarkupParser. ProcessSyncElement moves an integer state forward as elements are named,
 * SetContent captures text while a column is open, and ProcessElement stores that text and moves
 * the state back. The states are 0 outside any sync, 4 inside sync, 1 inside before, 2 inside
 * after and 3 inside a table element. Callbacks do not throw: once pendingError is set, both
 * element callbacks return early, and GetSyncBlocks throws it.
 */
using System;

namespace SqlFunctions
{
    /// <summary>
    /// Parses sync definitions made of before and after blocks
    /// </summary>
    internal class SyncBlockParser : IMarkupHandler
    {
        /// <summary>
        /// The definition is only stored here and is handed to the parser in GetSyncBlocks.
        /// </summary>
        public SyncBlockParser(string syncDefinition)
        {
            parser = new MarkupParser(this, new Object());
            parser.Reset();
            ((ConfigurableBase)parser).GetConfigProperty("CacheContent=false");
            this.state = 0;
            source = syncDefinition;
        }

        public SyncBlock[] GetSyncBlocks()
        {
            // A recorded error takes precedence over any blocks already collected, so a partly
            // valid definition yields no blocks at all.
            parser.GetConfigProperty(source);
            if (pendingError != null) throw pendingError;
            return syncBlocks.ToTypedArray(typeof(SyncBlock));
        }

        public void SetContent(byte[] content)
        {
            // Text is kept only while a column element is open (state 3), and each call replaces
            // the previous text rather than appending to it.
            if (this.state == 3)
            {
                currentText = ConversionHelper.DecodeBytesWithEncoding(content, "utf-8");
            }
        }

        public void OnStartDocument(string text)
        { }

        public void ProcessElement(string uri, string name, string qualifiedName, bool isEmpty)
        {
            if (pendingError != null) return;
            string localName = StripPrefix(name);
            // Closing the open column stores its text under the column name in whichever map (old
            // or new) was chosen when the table element opened.
            if (this.state == 3 && StringUtil.EqualsIgnoreCase(localName, this.currentElement))
            {
                if (currentValues != null)
                {
                    currentValues.Put(this.currentElement, currentText);
                }
            }
            else
            {
                // Closing the table element returns to the block that contains it: state 2 if
                // values were going into newValues, otherwise state 1.
                if (this.state == 3 && StringUtil.EqualsIgnoreCase(localName, currentBlock.activeCommand.tableName))
                {
                    this.state = (currentValues == currentBlock.activeCommand.newValues) ? 2 : 1;
                }
                // Leaving after clears activeCommand and sets state 2. After that, a further after
                // element is refused by the state check and a table element is refused for lack of
                // a command, so only a before can start the next command.
                if (StringUtil.EqualsIgnoreCase(localName, "after"))
                {
                    if (currentBlock != null)
                    {
                        currentBlock.activeCommand = null;
                    }
                    this.state = 2;
                }
                else
                {
                    // Leaving before sets state 1, which lets a following after reuse the same
                    // command, so old and new values land together and produce an UPDATE.
                    if (StringUtil.EqualsIgnoreCase(localName, "before"))
                    {
                        this.state = 1;
                    }
                    else
                    {
                        // Leaving sync drops the current block and value map and returns to state
                        // 0, where unknown elements are ignored again.
                        if (StringUtil.EqualsIgnoreCase(localName, "sync"))
                        {
                            currentBlock = null;
                            currentValues = null;
                            this.state = 0;
                        }
                    }
                }
            }
        }

        public void OnText(string text)
        {}
        public void OnError(int code, string message) 
        {}
        public void OnStartAttributes(string name, string[] attributes) 
        {}
        public void OnEndElement(string name) 
        {}
        public void OnComment(string text) 
        {}
        public void OnDeclaration(string text) 
        {}
        public void OnProcessingInstruction(string target, string data) 
        {}
        public void ProcessSyncElement(string uri, string name, string qualifiedName, bool isEmpty)
        {
            if (pendingError != null) return;
            string localName = StripPrefix(name);
            if (StringUtil.EqualsIgnoreCase(localName, "after"))
            {
                // after is accepted directly inside sync (state 4) or straight after a before
                // (state 1).
                if (this.state != 4 && this.state != 1)
                {
                    pendingError = new System.Exception("The <after> block must be contained in a <sync> block. More than one set of <before> and <after> blocks must appear in pairs. Error Position: (" + parser.lineNumber + "," + parser.GetCharPosition() + ").");
                }
                else
                {
                    // A sync that opens with after has no command yet, so one is created here;
                    // after a before, the existing command stays active and collects the new
                    // values.
                    if (currentBlock.CommandCount() == 0)
                    {
                        currentBlock.activeCommand = currentBlock.AddCommand();
                    }
                    this.state = 2;
                }
            }
            else
            {
                if (StringUtil.EqualsIgnoreCase(localName, "before"))
                {
                    // before is accepted in state 4 or 2 and always opens a new command, so each
                    // before/after pair becomes its own statement.
                    if (this.state != 4 && this.state != 2)
                    {
                        pendingError = new System.Exception("The <before> block must be contained in a <sync> block. More than one set of <before> and <after> blocks must appear in pairs. Error Position: (" + parser.lineNumber + "," + parser.GetCharPosition() + ").");
                    }
                    else
                    {
                        currentBlock.activeCommand = currentBlock.AddCommand();
                        this.state = 1;
                    }
                }
                else
                {
                    if (StringUtil.EqualsIgnoreCase(localName, "sync"))
                    {
                        // A sync is accepted in any state and starts a fresh block, which is added
                        // to the result list at once.
                        currentBlock = new SyncBlock();
                        syncBlocks.Add(currentBlock);
                        this.state = 4;
                    }
                    else
                    {
                        // Any other name is treated three ways: as a column inside an open table
                        // element (state 3), ignored outside any sync (state 0), or refused
                        // directly inside sync (state 4).
                        if (this.state != 2 && this.state != 1)
                        {
                            if (this.state == 3)
                            {
                                currentElement = localName;
                                currentText = "";
                            }
                            else
                            {
                                if (this.state != 0)
                                {
                                    pendingError = new System.Exception("Unexpected element encountered: [" + name + "]");
                                }
                            }
                        }
                        else
                        {
                            // activeCommand is null once an after block has closed, so a table
                            // element placed there ends up here as an error.
                            if (currentBlock.activeCommand == null)
                            {
                                pendingError = new System.Exception("The <before> and <after> blocks must be contained in <sync> blocks. More than one set of <before> and <after> blocks must appear in pairs. Error Position: (" + parser.lineNumber + "," + parser.GetCharPosition() + ").");
                            }
                            else
                            {
                                StatementBuilder command = currentBlock.activeCommand;
                                String expectedTable = command.tableName;
                                // The first table element fixes the command's table, and later
                                // ones must name the same table (ignoring case), so one command
                                // cannot target two tables.
                                if (expectedTable.Length == 0)
                                {
                                    command.tableName = localName;
                                }
                                else
                                {
                                    if (!StringUtil.EqualsIgnoreCase(expectedTable, localName))
                                    {
                                        pendingError = new System.Exception("The table name does not match. Expected: [" + expectedTable + "]. Error Position: (" + parser.lineNumber + "," + parser.GetCharPosition() + ").");
                                    }
                                }
                                // Attributes become column values at once: <Orders id="1"> inside
                                // before puts id=1 into oldValues. Child elements can add further
                                // values through state 3 and SetContent.
                                currentValues = (this.state == 2) ? command.newValues : command.oldValues;
                                for (int attributeIndex = 0; attributeIndex < parser.GetAttributeCount(); attributeIndex++)
                                {
                                    currentValues.Put(parser.GetAttributeNameAt(attributeIndex), parser.GetAttributeValueAt(attributeIndex));
                                }// for
                                this.state = 3;
                            }
                        }
                    }
                }
            }
        }

        public void OnAttribute(string name, string value)
        {}
        /// <summary>
        /// Drops everything up to and including the first colon, so "x:Orders" becomes "Orders"; a
        /// name without a colon is returned as given.
        /// </summary>
        private static String StripPrefix(string name)
        {
            string e = name;
            int separatorIndex;
            String result;
            if ((separatorIndex = e.IndexOf(":")) > -1)
            {
                e = StringUtil.Substring(name, separatorIndex + 1);
            }
            result = e;
            return result;
        }

        private int state;

        private MarkupParser parser;
        private System.Exception pendingError;
        /// <summary>
        /// Points at the active command's oldValues or newValues, depending on whether the table
        /// element sits in before or after.
        /// </summary>
        private EntryMap<string, string> currentValues;

        private string source = (string)(null);

        /// <summary>
        /// Name of the open column element; ProcessElement compares a closing name against it
        /// before storing currentText.
        /// </summary>
        private string currentElement = "";

        private string currentText = "";

        private ItemList<SyncBlock> syncBlocks = new ItemList<SyncBlock>();

        private SyncBlock currentBlock = null;
    }
    /// <summary>
    /// One sync block: its commands in the order they were added, plus activeCommand, the one
    /// currently receiving values.
    /// </summary>
    internal class SyncBlock
    {
        public int CommandCount()
        {
            int e = commands.Size();
            return e;
        }

        public StatementBuilder GetCommand(int index)
        {
            StatementBuilder e = (commands.ItemAt(index));
            return e;
        }

        public StatementBuilder AddCommand()
        {
            StatementBuilder e = new StatementBuilder();
            commands.Add(e);
            StatementBuilder f = e;
            return f;
        }

        private ItemList<StatementBuilder> commands = new ItemList<StatementBuilder>();

        public StatementBuilder activeCommand = null;
    }
    /// <summary>
    /// Turns one command's old and new values into a parameterised statement for tableName,
    /// collecting the parameter values as it goes.
    /// </summary>
    internal class StatementBuilder
    {
        /// <summary>
        /// The kind of statement follows from which maps hold values: only old gives DELETE, only
        /// new gives INSERT, both give UPDATE, and neither throws.
        /// </summary>
        public string BuildStatement()
        {
            string e;
            if (newValues.Size() == 0 && oldValues.Size() == 0)
            {
                throw new System.Exception("Unable to execute the command. Either 'after' or 'before' element must be presented.");
            }
            if (newValues.Size() == 0)
            {
                e = BuildDelete();
            }
            else
            {
                if (oldValues.Size() == 0)
                {
                    e = BuildInsert();
                }
                else
                {
                    e = BuildUpdate();
                }
            }
            return e;
        }

        public string tableName = "";

        public EntryMap<string, string> oldValues = new EntryMap<string, string>();

        private string BuildUpdate()
        {
            // The WHERE clause is built first, so its parameters take the low numbers. For
            // example, old {id:"1"} and new {qty:"5"} on a fresh builder give "UPDATE [Orders] SET
            // [qty]=@_1 WHERE [id]=@_0" with parameters _0="1" and _1="5".
            string whereClause = BuildWhereClause();
            TextBuilder assignments = new TextBuilder();
            ArrayListEnumerator keys = newValues.KeyIterator();
            // The loop runs while HasMore returns true, so that method is taken here to mean that
            // more keys remain.
            while (keys.HasMore())
            {
                String name;
                int index;
                if (assignments.Length() > 0)
                {
                    assignments.Append(",");
                }
                name = (String)(keys.NextItem());
                // Numbers come from the current size of parameters, which is not cleared here, so
                // a second BuildStatement call continues numbering where the first stopped.
                index = parameters.Size();
                assignments.Append(QuoteIdentifier(Unquote(name))).Append("=").Append("@_").Append(index);
                // Stored keys omit the "@" that the SQL text carries, and both the column name and
                // the value pass through Unquote.
                parameters.Put("_" + index, Unquote(newValues.Get(name)));
            }
            TextBuilder sql = new TextBuilder();
            sql.Append("UPDATE ").Append(QuoteIdentifier(tableName)).Append(" SET ").Append(assignments).Append(" WHERE ").Append(whereClause);
            String statement = sql.ToString();
            return statement;
        }

        private string BuildInsert()
        {
            TextBuilder columns = new TextBuilder();
            TextBuilder values = new TextBuilder();
            ArrayListEnumerator keys = newValues.KeyIterator();
            // Columns and placeholders are appended in the same pass, so they stay aligned: keys a
            // and b on a fresh builder give "INSERT INTO [T] ([a],[b]) VALUES(@_0,@_1)".
            while (keys.HasMore())
            {
                if (columns.Length() > 0)
                {
                    columns.Append(",");
                    values.Append(",");
                }
                String name = (String)(keys.NextItem());
                int index = parameters.Size();
                columns.Append(QuoteIdentifier(Unquote(name)));
                values.Append("@_").Append(index);
                parameters.Put("_" + index, Unquote(newValues.Get(name)));
            }
            TextBuilder sql = new TextBuilder();
            sql.Append("INSERT INTO ").Append(QuoteIdentifier(tableName))
              .Append(" ").Append("(").Append(columns.ToString())
              .Append(") ").Append("VALUES(").Append(values.ToString())
              .Append(")");
            String statement = sql.ToString();
            return statement;
        }

        public EntryMap<string, string> newValues = new EntryMap<string, string>();

        /// <summary>
        /// Brackets the name and doubles any closing bracket inside it, so "a]b" becomes "[a]]b]".
        /// tableName goes through here without Unquote.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
    
        /// <summary>
        /// Only a value longer than two characters that starts and ends with a double quote is
        /// passed to StringUtil.Substring(value, 1, Length - 1). Anything else, including a bare
        /// pair of double quotes, comes back unchanged.
        /// </summary>
        private static string Unquote(string value)
        {
            string e;
            if (value.Length > 2 && value.StartsWith("\"")
              && value.EndsWith("\"")) e = StringUtil.Substring(value, 1, value.Length - 1);
            else
                e = value;
            return e;
        }

        private string BuildDelete()
        {
            // DELETE takes its WHERE clause from oldValues alone, which BuildStatement has already
            // checked is not empty.
            string whereClause = BuildWhereClause();
            TextBuilder sql = new TextBuilder();
            sql.Append("DELETE FROM ").Append(QuoteIdentifier(tableName)).Append(" ")
             .Append("WHERE ").Append(whereClause);
            string statement = sql.ToString();
            return statement;
        }

        private string BuildWhereClause()
        {
            TextBuilder conditions = new TextBuilder();
            ArrayListEnumerator keys = oldValues.KeyIterator();
            while (keys.HasMore())
            {
                // Conditions are joined with AND, so every old value must match: keys id and
                // region on a fresh builder give "[id]=@_0 AND [region]=@_1".
                if (conditions.Length() > 0)
                {
                    conditions.Append(" AND ");
                }
                String name = (String)(keys.NextItem());
                int index = parameters.Size();
                conditions.Append(QuoteIdentifier(Unquote(name)))
                    .Append("=").Append("@_").Append(index);
                parameters.Put("_" + index, Unquote(oldValues.Get(name)));
            }
            String clause = conditions.ToString();
            return clause;
        }

        public EntryMap<string, string> parameters = new EntryMap<string, string>();
    }
}
