namespace SqlFunctions
{
/// <summary>
/// Handles the root rsb:connector element. It keeps the connector's
/// descriptive attributes and holds the operations (scripts) defined inside it.
/// </summary>

internal sealed class ConnectorBlock : ScriptBlock, DirectiveBase, IChildBinder
{
    private ElementNode node;
    public NameTable Metadata = new NameTable();
    /// <summary>
    /// Constructor given the connector element
    /// </summary>
    /// <param name="element"></param>
    public ConnectorBlock(ElementNode element)
    {
        node = element;
        if(node.GetParent() != null)
        {
            throw new ScriptSyntaxException("rsb:connector", "rsb:connector should be the root CXMLElement.", node);
        }

        ArrayListEnumerator attributes = node.Attributes.ToEnumerator();
        while(attributes.HasMore())
        {
            QualifiedAttribute tag2 = (QualifiedAttribute)attributes.NextItem();
            string attr = tag2.GetLocalName(); string value = tag2.GetValue();
            if(StringUtil.EqualsIgnoreCase(attr, "version"))
            {
                this.Metadata.SetValue("version", value);
            }
            else if(attr.StartsWith("lang"))
            {
                this.Language = value;
            }
            else if("company".Equals(attr))
            {
                this.Metadata.SetValue("company", value);
            }
            else if(attr.StartsWith("copy"))
            {
                this.Metadata.SetValue("copyright", value);
            }
            else if(attr.StartsWith("trade"))
            {
                this.Metadata.SetValue("trademark", value);
            }
            else if("title".Equals(attr))
            {
                this.Metadata.SetValue("title", value);
            }
            else if(attr.StartsWith("key"))
            {
                this.Metadata.SetValue("keywords", value);
            }
            else if(attr.StartsWith("desc"))
            {
                this.Metadata.SetValue("description", value);
            }
            else if("url".Equals(attr))
            {
                this.Metadata.SetValue("url", value);
            }
            else
            {
                throw new ScriptSyntaxException("rsb:connector", "Unknown attribute \"" + attr + "\".", node);
            }
        }
    }

    /// <summary>
    /// Connectors are not executed themselves, only their operations are.
    /// </summary>
    /// <param name="context"></param>
    public override void Execute(RequestContext context)
    {
        throw new ScriptException("rsb:script_connector", "MelmeTro connectors cannot be executed by themselves, execute the operation inside.");
    }

    /// <summary>
    /// Adds a nested script and passes the connector's language on to it.
    /// </summary>
    /// <param name="child"></param>
    public override void AddChild(ElementNode child)
    {
        if(child.UserData is ScriptBlock)
        {
            ScriptBlock rw = (ScriptBlock) child.UserData;
            Children.Append(rw);
            if(Language != null)
            {
                rw.Language = Language;
            }
        }
    }
}
}
