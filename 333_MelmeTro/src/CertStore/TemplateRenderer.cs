using System;
using System.Data;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace CertStore {
//<Class ID="3" Name="TemplateRenderer">
//  <Description>
//    templates output stream
//  </Description>
//</Class>
//<Source Lang="C#">

/// <summary> templates output stream
/// </summary>
internal sealed class TemplateRenderer : ScriptElement, IScriptContainer
{
	
  /// <summary> the rsb:script
  /// </summary>
  private ScriptNode scriptNode;
	
  /// <summary> the template being rendered
  /// </summary>
  private AttributeExpression templateAttribute = null;
	
  /// <summary> input item
  /// </summary>
  private AttributeExpression inputAttribute;
	
  /// <summary> output item
  /// </summary>
  private AttributeExpression outputAttribute = null;
	
  /// <summary> finally processing instruction (may be null)
  /// </summary>
  internal FinallyBlock finallyBlock = null;
	
  /// <summary> list of rsb:catch
  /// </summary>
  private ItemList catchBlocks = new ItemList();
	
  /// <summary> error message
  /// </summary>
  private string errorMessage = null;
	
  /// <summary> error that occur within one of the catch elements 
  /// </summary>
  private MelmeTro.RSBException pendingException = null;
	
  /// <summary> temp variables available to the template scripting
  /// </summary>
  private Record inputItem = new Record("rsb:render input item");
	
  /// <summary> optional output
  /// </summary>
  private Record outputItem = null;
	
  /// <summary> noresults attribute
  /// </summary>
  private string onErrorValue = null;
	
  /// <summary> error declaration
  /// </summary>
  private string[] templateParts = new string[2];
	
  /// <param name="node">the rsb:render
  /// attributes errors
  /// </param>
  public TemplateRenderer(ScriptNode node)
  {
    this.scriptNode = node;
    catchBlocks = new ItemList();
    KeyEnumerator attributes = node.Attributes.Enumerate();
    while (attributes.MoveNext())
    {
      ScriptAttribute attribute = (ScriptAttribute) attributes.GetCurrent();
      string name = attribute.GetName();
      string value = attribute.GetValue();
      if (name.ToLower().StartsWith("template"))
      {
        templateAttribute = new AttributeExpression(value, this.scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "in") || StringUtil.EqualsIgnoreCase(name, "input"))
      {
        this.inputAttribute = new AttributeExpression(value, this.scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "out") || StringUtil.EqualsIgnoreCase(name, "output"))
      {
        this.outputAttribute = new AttributeExpression(value, this.scriptNode);
      }
      else if (StringUtil.EqualsIgnoreCase(name, "onerror"))
      {
        onErrorValue = value;
      }
      else
      {
        throw new ScriptException("rsb:render", "Unknown keyword parameter " + name + ".", this.scriptNode);
      }
    }
    if (templateAttribute == null)
    {
      throw new ScriptException("rsb:render", "The parameter template must be specified.", this.scriptNode);
    }
    if (errorMessage != null)
    {
      throw new ScriptException("rsb:render", errorMessage, this.scriptNode);
    }
  }
	
  /// <param name="context">current state
  /// </param>
  /// <exception cref="ExitException">when missing parameter is missing
  /// </exception>
  /// <exception cref="RSBException">
  /// </exception>
  public void RenderTemplate(ItemStore context)
  {
    context.CheckAborted();
    context.SetCurrentLine(this.scriptNode.LineNumber);
    ItemStore parentContext = context;
    ItemStore childContext = null;
    BufferStream buffer = null;
    XmlUtil.ParseTemplate(templateAttribute.Evaluate(context), inputItem, templateParts);
    string directory = (string) context.Source.GetDirectory();
    TemplateScript script = new TemplateScript(XmlUtil.ResolvePath(context, directory, templateParts[0]), directory);
    script.Load();
    string scriptPath = XmlUtil.NormalizePath(XmlUtil.GetFullPath(script.Resource.GetLocation()));
		
    // We are going to store script info into this vector.  If we are already processing
    // this particular template somewhere up the chain, we error.  It will not be removed
    // from the vector until the template invocation has finished.	
		
    for (int index = 0;index < context.Request.TemplateStack.Size();index++)
    {
      ResourceReference reference = (ResourceReference) context.Request.TemplateStack.ElementAt(index);
				
      string referencePath = XmlUtil.NormalizePath(XmlUtil.GetFullPath(reference.GetLocation()));
      if (referencePath.Equals(scriptPath))
      {
        throw new ScriptException("rsb:render", "Unable to render template because scripts circular references.", this.scriptNode);
      }
    }
    context.Request.TemplateStack.Push(script.Resource);
    if (onErrorValue != null && StringUtil.EqualsIgnoreCase(onErrorValue, "clear"))
    {
      buffer = new BufferStream();
      // Since we are going to roll back, we have to be able to throw away all output
      childContext = context.CreateChild(null, null, buffer);
    }
    // Normal rendering
    else
    {
      childContext = context.CreateChild(null, null, parentContext.GetOutput());
    }
    childContext.Request = parentContext.Request;
    childContext.Shared = parentContext.Shared;
    Record childInput = childContext.GetOrCreateItem(ItemStore.InputItemName);
    // Placing variables in the context of the other rendering
    childInput.Merge(inputItem);
    // The input items can come from the previous rendering scripts
    if (this.inputAttribute != null)
    {
      ItemList names = XmlUtil.SplitList(this.inputAttribute.Evaluate(context).ToLower(), null);
      for (int index = 0;index < names.Count();index++)
      {
        Record item = context.GetItem((string) names.Get(index));
        if (item == null)
        {
          throw new ScriptException("rsb:render", "Item " + (string) names.Get(index) + " used as an input item does not exist.", this.scriptNode);
        }
        childInput.Merge(item);
      }
    }
    // The output items can also come from the current rendering script
    if (this.outputAttribute != null)
    {
      ItemList names = XmlUtil.SplitList(this.outputAttribute.Evaluate(context).ToLower(), null);
      for (int index = 0;index < names.Count();index++)
      {
        Record item = parentContext.CreateItem((string) names.Get(index));
        childContext.Items.Put(item.Name, item);
      }
    }
    try
    {
      script.Render(childContext);
      if ( ! (buffer == null) )
      {
        byte[] bytes = buffer.ToArray();
        try
        {
          parentContext.GetOutput().Write(bytes);
        }
        catch (System.Exception writeError)
        {
          throw new ScriptException("rsb:render", ExceptionFormatter.GetMessage(writeError), this.scriptNode);
        }
      }
    }
    // A rsb:exit will send processing here and we are being good by
    // not including it.  Other exceptions risk having templates left
    // out of the input vector, corrupting future renders
    catch (ExitException)
    {
    }
    // We pass all exceptions to HandleException for smart throwing.
    catch (MelmeTro.RSBException error)
    {
      this.HandleException(context, error);
    }
    finally
    {
      context.Request.TemplateStack.Pop();
      try
      {
        if (finallyBlock != null)
        {
          finallyBlock.Execute(context);
        }
      }
      finally
      {
        if (pendingException != null)
        {
          MelmeTro.RSBException exception = pendingException;
          pendingException = null;
          throw exception;
        }
      }
    }
  }
	
  /// <param name="context">the context
  /// </param>
  /// <param name="exception">the exception to be processed
  /// </param>
  private void HandleException(ItemStore context, MelmeTro.RSBException exception)
  {
    bool handled = false;
    try
    {
      int index = 0;
      while (index < catchBlocks.Count())
      {
        CatchBlock catchBlock = (CatchBlock) catchBlocks.Get(index);
        catchBlock.SetException(exception);
        catchBlock.Execute(context);
        if (handled = catchBlock.IsHandled())
        {
          break;
        }
        index++;
      }
    }
    catch (MelmeTro.RSBException error)
    {
      pendingException = error;
    }
    if ( ! (handled) )
    {
      pendingException = exception;
    }
  }
	
  public string GetTemplateName()
  {
    string name = templateAttribute.GetText();
    return name;
  }
	
  public void RegisterChild(ScriptNode child)
  {
    if (child.Element is CatchBlock)
    {
      this.scriptNode.AdoptChild(child);
      catchBlocks.Append(child.Element);
    }
    else if (child.Element is FinallyBlock)
    {
      if (finallyBlock == null)
      {
        finallyBlock = (FinallyBlock) child.Element;
      }
      else
      {
        throw new ScriptException("rsb:script", "rsb:finally can not be repeated within a rsb:script section.", this.scriptNode);
      }
      this.scriptNode.AdoptChild(child);
    }
    else
    {
      errorMessage = "Only rsb:catch or rsb:finally may be used within rsb:render.";
    }
  }

  void ScriptElement.Execute(ItemStore context)
  {
    RenderTemplate(context);
  }

  string ScriptElement.GetDescription()
  {
    return GetTemplateName();
  }

  void IScriptContainer.AddChild(ScriptNode child)
  {
    RegisterChild(child);
  }
}

//</Source>
}
