using System;
using System.Data;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.IO;

namespace CertStore {
//<Class ID="4" Name="RssFeedWriter">
//  <Description>
//    xml template
//  </Description>
//</Class>
//<Source Lang="C#">

/// <summary> xml template 
/// </summary>
internal sealed class RssFeedWriter : ScriptElement
{
	
  /// <summary> encode attribute 
  /// </summary>
  private AttributeExpression encodeAttribute;
	
  /// <summary> description attribute 
  /// </summary>
  private AttributeExpression descriptionAttribute;
	
  /// <summary> item attribute 
  /// </summary>
  private AttributeExpression itemAttribute;
	
  /// <summary> output xml template of the selected item 
  /// </summary>
  private Record outputItem;
	
  /// <summary> meta information
  /// </summary>
  private AttributeExpression metaAttribute;
	
  /// <summary> reference to a rsb:xml 
  /// </summary>
  private ScriptNode scriptNode;
	
  /// <summary> title attribute
  /// </summary>
  private AttributeExpression titleAttribute;
	
  /// <param name="node">the rsb:xml
  /// </param>
  /// <exception cref="ScriptException">if an attribute is unknown
  /// </exception>
  public RssFeedWriter(ScriptNode node)
  {
    scriptNode = node;
    int attributeCount = 0;
    KeyEnumerator attributes = scriptNode.Attributes.Enumerate();
    while (attributes.MoveNext())
    {
      ScriptAttribute attribute = (ScriptAttribute) attributes.GetCurrent();
      string name = attribute.GetName();
      string value = attribute.GetValue();
      if (StringUtil.EqualsIgnoreCase(name, "item"))
      {
        this.itemAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "title"))
      {
        this.titleAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (name.ToLower().StartsWith("desc"))
      {
        this.descriptionAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (name.ToLower().StartsWith("meta"))
      {
        this.metaAttribute = new AttributeExpression(value, scriptNode);
      }
      else if (name.ToLower().StartsWith("encod"))
      {
        this.encodeAttribute = new AttributeExpression(value, scriptNode);
      }
      else
      {
        throw new ScriptException("rsb:push", "Unknown attribute " + name + ".", scriptNode);
      }
      attributeCount++;
    }
  }
	
  /// <param name="context">the current processing instruction
  /// </param>
  public void WriteFeed(ItemStore context)
  {
    context.CheckAborted();
    context.SetCurrentLine(scriptNode.LineNumber);
    bool keepCData = false;
    string description = null;
    string title = null;
    ItemList oldDescription = null;
    ItemList oldTitle = null;
    bool keepStyling = context.Request.KeepStyling;
    if (this.encodeAttribute != null)
    {
      // If the encode attribute is set and its value is cdata then don't trim
      // the character when writing to the output stream for this item
      if (this.encodeAttribute.Evaluate(context).ToLower().Equals("cdata"))
      {
        keepCData = true;
      }
    }
    if (this.itemAttribute != null)
    {
      this.outputItem = context.GetItem(this.itemAttribute.Evaluate(context));
      if (this.outputItem == null)
      {
        throw new ScriptException("rsb:push", "No such item " + this.itemAttribute.Evaluate(context), scriptNode);
      }
    }
    else
    {
      this.outputItem = context.GetDefaultItem();
    }
    if (this.titleAttribute != null)
    {
      title = this.titleAttribute.Evaluate(context);
    }
    // Without a description attribute, the output of the children becomes the description
    if (this.descriptionAttribute == null)
    {
      ResponseStream previousOutput = null;
      try
      {
        BufferStream buffer = new BufferStream();
        previousOutput = context.GetOutput();
        context.SetOutput(buffer);
        ItemList children = scriptNode.GetChildren();
        KeyEnumerator childEnumerator = children.Enumerate();
        while (childEnumerator.MoveNext())
        {
          ScriptNode child = (ScriptNode) childEnumerator.GetCurrent();
          ScriptElement element = (ScriptElement) child.Element;
          if (element != null)
          {
            element.Execute(context);
          }
        }
        byte[] bytes = buffer.ToArray();
        if (bytes.Length > 0)
        {
          if (previousOutput != null)
          {
            previousOutput.Write(bytes);
          }
          description = IdentifierUtil.BytesToString(bytes);
        }
      }
      catch (System.IO.IOException)
      {
        throw new ScriptException("rsb:push", "Unable to write to the template stream.", scriptNode);
      }
      finally
      {
        context.SetOutput(previousOutput);
        if (description != null && description.Equals(""))
        {
          description = null;
        }
      }
    }
    // Otherwise take it from the description attribute
    else
    {
      description = descriptionAttribute.Evaluate(context);
    }
    // Set the description if defined
    if (description != null)
    {
      oldDescription = outputItem.GetAttrValues("rss:description", false);
      outputItem.SetAttr("rss:description", description);
    }
    // Set the title if defined
    if (title != null)
    {
      oldTitle = outputItem.GetAttrValues("rss:title", false);
      outputItem.SetAttr("rss:title", title);
    }
    if (keepCData)
    {
      outputItem.SetAttr("_cdata_description", "true");
    }
    Record metaItem = null;
    if (this.metaAttribute != null)
    {
      metaItem = context.GetItem(this.metaAttribute.Evaluate(context));
    }
    if (metaItem != null)
    {
      context.PushMeta(metaItem);
    }
    try
    {
      if (keepStyling)
      {
        Record copy = new Record(outputItem.Name);
        copy.SetAttributes(outputItem.GetAttributes());
        copy.SetParams(outputItem.GetParams());
        outputItem.SetParams(new RequestParams());
        context.Push(copy);
      }
      else
      {
        context.Push(outputItem);
      }
    }
    finally
    {
      if ( ! (description == null || keepStyling) )
      {
        outputItem.SetAttr("rss:description", oldDescription);
      }
      if ( ! (title == null || keepStyling) )
      {
        outputItem.SetAttr("rss:title", oldTitle);
      }
      if (metaItem != null)
      {
        context.PopMeta();
      }
    }
  }
	
  /// <summary> Return a description of the processing instruction. Used
  /// when listing the children of a given processing
  /// instruction.
  /// </summary>
  /// <returns> In this case an empty string
  /// </returns>
  public string GetOutputName()
  {
    string name = "";
    return name;
  }

  void ScriptElement.Execute(ItemStore context)
  {
    WriteFeed(context);
  }

  string ScriptElement.GetDescription()
  {
    return GetOutputName();
  }
}

//</Source>
}
