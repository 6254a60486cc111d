/*
 * Evaluates conditional script directives against a RequestContext, and also handles library
 * import and file inclusion. ConditionTag reads its element's attributes once in the constructor,
 * and Execute later decides a boolean from one of two sources: a cached expression, or an
 * attribute on a data item found in the context. When the result is true, each child element's
 * directive runs in order; otherwise a separately attached else directive runs. CheckTag,
 * EqualsTag, NotNullTag, NotEqualsTag and NullTag each accept a narrower set of attributes and fix
 * the operator, then reuse the base evaluation. IncludeTag loads a script file, caches the loaded
 * script per tag, grafts its root element under the include element and executes its root block.
 */
using System;

namespace SqlFunctions
{
  /// <summary>
  /// Base conditional directive; the subclasses below fill these same fields from their own
  /// constructors and differ mainly in which attributes they accept and which operator they fix.
  /// </summary>
  class ConditionTag : DirectiveBase, IChildBinder
  {
    protected internal AttributeValue Attribute;
    /// <summary>
    /// Static, so cached expression results are shared by every ConditionTag and subclass instance,
    /// keyed by the evaluated expression text.
    /// </summary>
    private static LruCache<string, bool> ExpressionCache = new LruCache<string, bool>();
    protected internal string AttributeName = null;
    /// <summary>
    /// Recomputed on each Execute from Item or Attribute and kept in the instance between calls.
    /// </summary>
    protected internal DataItem Target = null;
    /// <summary>
    /// Defaults to "notnull", so an attr with no operator tests for presence.
    /// </summary>
    protected internal string Operator = "notnull";
    protected internal string Action;
    protected internal DirectiveBase ElseBody;
    protected internal AttributeValue Item;
    protected internal ElementNode Element;
    protected internal AttributeValue Value;
    protected internal AttributeValue Expression;

    /// <summary>
    /// The subclass constructors chain here implicitly and then set Element, ElseBody and the
    /// attribute fields themselves.
    /// </summary>
    public ConditionTag()
    {
    }

    /// <summary>
    /// Parses the element's attributes; any attribute outside attr, value, action, item, operator
    /// and exp is rejected at construction rather than at run time.
    /// </summary>
    public ConditionTag(ElementNode element)
    {
      Element = element;
      ElseBody = null;
      ArrayListEnumerator attributes = Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "attr"))
        {
          Attribute = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "value"))
        {
          Value = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "action"))
        {
          Action = value;
        }
        else if (StringUtil.Jc(name, "item"))
        {
          Item = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "operator"))
        {
          // Lowercased so it matches the lowercase literals that Compare and Execute test against,
          // e.g. "LessThan" becomes "lessthan".
          this.Operator = value.ToLower();
        }
        else if (StringUtil.Jc(name, "exp"))
        {
          this.Expression = new AttributeValue(value, Element);
        }
        else
        {
          throw new ScriptSyntaxException("rsb:if", "Unknown attribute " + name + ".", Element);
        }
      }

      // At least one of attr or exp is required; if exp is given, Execute uses it and ignores
      // attr, item and value.
      if (Attribute == null && this.Expression == null)
      {
        throw new ScriptSyntaxException("rsb:if", "Attribute 'attr' or 'exp' must be specified for rsb:if.", Element);
      }
    }

    /// <summary>
    /// Applies Operator to two strings. The equality operators return at once, and lessthan and
    /// greaterthan compare as numbers when both sides parse. Any other operator gives false.
    /// </summary>
    private bool Compare(string left, string right)
    {
      bool matched = false;
      // These checks come before any number parsing, so "1.0" equals "1" is false here.
      if (this.Operator.Equals("equals"))
      {
        return left.Equals(right);
      }
      else if (this.Operator.Equals("equalsignorecase"))
      {
        return StringUtil.Jc(left, right);
      }
      else if (this.Operator.Equals("notequals"))
      {
        return (!(left.Equals(right)));
      }

      try
      {
        // double.Parse follows the current culture. For example, greaterthan with "10" and "9" is
        // true numerically, where a plain string comparison would give false.
        double leftNumber = double.Parse(left);
        double rightNumber = double.Parse(right);
        if (this.Operator.Equals("lessthan"))
        {
          if (leftNumber < rightNumber)
          {
            return true;
          }
        }
        else if (this.Operator.Equals("greaterthan"))
        {
          if (leftNumber > rightNumber)
          {
            return true;
          }
        }
      }
      catch (System.Exception)
      {
        // Reached when either side fails to parse. The culture-aware string.CompareTo then orders
        // the values, so lessthan with "abc" and "abd" is true.
        if (this.Operator.Equals("lessthan"))
        {
          if (left.CompareTo(right) < 0)
          {
            matched = true;
          }
        }
        else if (this.Operator.Equals("greaterthan"))
        {
          if (left.CompareTo(right) > 0)
          {
            matched = true;
          }
        }
      }

      return matched;
    }
    /// <summary>
    /// Computes the condition, then runs either the children or the else body. A break or continue
    /// action is raised as an exception only after the children have run.
    /// </summary>
    public virtual void Execute(RequestContext context)
    {
      context.NotifyObserver();
      context.SetResultCode(Element.NodeIndex);

      bool result = false;

      string text;

      if (this.Expression != null)
      {
        // The expression text is produced from the context first, and that text is the cache key,
        // so different texts are cached separately.
        text = this.Expression.lK(context);

        if (ConditionTag.ExpressionCache.ContainsKey(text))
        {
          // On a hit, the expression is neither compiled nor evaluated again.
          result = (bool)ConditionTag.ExpressionCache.Get(text);
        }
        else
        {
          try
          {
            ExpressionNode node = ExpressionNode.Compile(text, 1);
            try
            {
              // Evaluated with a null argument, so the outcome depends only on the text; this is
              // what makes caching by text consistent.
              string evaluated = node.EvaluateToString(null);
              try
              {
                result = CoreHelpers.ParseBoolOrDefault(evaluated, false);
              }
              catch (ToolkitException)
              {
                // When the result does not parse as a boolean, any non-empty string counts as
                // true, e.g. "abc" gives true and "" gives false.
                result = !CoreHelpers.IsNullOrEmpty(evaluated);
              }
            }
            catch (ExpressionException ex)
            {
              // This ScriptSyntaxException is not an ExpressionException, so the outer catch lets
              // it through unchanged; only compile failures get the "Cannot parse" message.
              throw new ScriptSyntaxException("rsb:if", "Failed to eval expression: " + text + ". Error: " + CoreHelpers.GetExceptionMessage(ex), Element);
            }
            // Only successful evaluations are cached; failures throw before this point and are
            // retried on the next call.
            ConditionTag.ExpressionCache.Put(text, result);
          }
          catch (ExpressionException ex)
          {
            throw new ScriptSyntaxException("rsb:if", "Cannot parse expression: " + text + ". Error: " + CoreHelpers.GetExceptionMessage(ex), Element);
          }
        }
      }
      else
      {
        if (Item != null)
        {
          // The item's name is resolved from the context on every call, so the same tag can test
          // different items per request.
          Target = context.FindItem(Item.lK(context));
        }

        if (Attribute != null)
        {
          int dot = -1;
          // Only the first dot splits the name. "user.name" looks up item "user" and attribute
          // "name", and that lookup replaces any Target found through item.
          if ((dot = Attribute.lK(context).IndexOf(".")) != -1)
          {
            Target = context.FindItem(Attribute.lK(context).Substring(0, dot));
            this.AttributeName = Attribute.lK(context).Substring(dot + 1);
          }
          else
          {
            this.AttributeName = Attribute.lK(context);
            if (Item == null)
            {
              // With a plain attribute name and no item, the top item of the context is tested.
              Target = context.GetTopItem();
            }
          }
        }

        // With no target, null yields true and hasvalue or notnull yield false; every other
        // operator throws, since there is nothing to compare.
        if (Target == null)
        {
          if (this.Operator.Equals("null"))
          {
            result = true;
          }
          else if (this.Operator.Equals("hasvalue"))
          {
            result = false;
          }
          else if (!this.Operator.Equals("notnull"))
          {
            // The message names the item in preference to the attribute when both were given.
            text = "";
            if (Item != null)
            {
              text = "Item " + Item.lK(context);
            }
            else if (Attribute != null)
            {
              text = "Attribute " + Attribute.lK(context);
            }
            throw new ScriptSyntaxException("rsb:if", text + " does not exist, only null and notnull operators can be evaluated.", Element);
          }
        }
        else
        {
          // A target plus an attribute name: a value comparison happens only when the attribute
          // has at least one value and value resolved to non-null.
          if (this.AttributeName != null)
          {
            string current = null;
            int count = Target.CountAttributeValues(this.AttributeName);
            string expected = null;

            if (Value != null)
            {
              expected = Value.lK(context);
            }

            // Compare receives the value from GetAttribute, which this code calls only when
            // CountAttributeValues is above zero.
            if (count > 0 && expected != null)
            {
              current = Target.GetAttribute(this.AttributeName);
              result = this.Compare(current, expected);
            }
            else if (this.Operator.Equals("null"))
            {
              // null means no values at all, and notnull means at least one; neither looks at the
              // value's content.
              if (count == 0)
              {
                result = true;
              }
            }
            else if (this.Operator.Equals("notnull"))
            {
              if (count > 0)
              {
                result = true;
              }
            }
            else if (this.Operator.Equals("hasvalue"))
            {
              // hasvalue goes further than notnull: an attribute whose value is "" counts as
              // having no value.
              current = Target.GetAttribute(this.AttributeName);
              if (current != null && !current.Equals(""))
              {
                result = true;
              }
            }
            else
            {
              // Comparison operators that cannot run explain why: several values, no value, or a
              // value attribute that resolved to null.
              if (count > 1)
              {
                throw new ScriptSyntaxException("rsb:if", "The attribute '" + this.AttributeName + "' has more than one value. It cannot be compared with a single value.", Element);
              }
              else if (count == 0)
              {
                throw new ScriptSyntaxException("rsb:if", "The attribute '" + this.AttributeName + "' does not exist.", Element);
              }
              else
              {
                throw new ScriptSyntaxException("rsb:if", "The value '" + Value + "' against which the attribute '" + this.AttributeName + "' was being compared evaluates to null.", Element);
              }
            }
          }
          else
          {
            // A target with no attribute name comes only from item. For it, notnull is true, null
            // leaves false, and comparisons are refused.
            if (this.Operator.Equals("notnull"))
            {
              result = true;
            }
            else if (this.Operator.Equals("null"))
            {
            }
            else
            {
              throw new ScriptSyntaxException("rsb:if", "Only null and notnull operators can be evaluated on items, attribute must be specifed for other operators.", Element);
            }
          }
        }
      }

      // Children run in document order, and each child's directive is its UserData; children with
      // null UserData are skipped.
      if (result)
      {
        ObjectList children = Element.GetChildren();
        ArrayListEnumerator enumerator = children.ToEnumerator();
        while (enumerator.HasMore())
        {
          ElementNode child = (ElementNode)enumerator.NextItem();
          DirectiveBase directive = (DirectiveBase)child.UserData;
          if (directive != null)
          {
            directive.Execute(context);
          }
        }

        // break or continue is only acted on after a true result and after the children have run;
        // any other action text is ignored.
        if (this.Action != null)
        {
          if (StringUtil.Jc(this.Action, "break"))
          {
            throw new BreakException(Element);
          }
          else if (StringUtil.Jc(this.Action, "continue"))
          {
            throw new LoopBreakException(Element);
          }
        }
      }
      else if (this.ElseBody != null)
      {
        // The else body is held outside the child list, so it runs only on a false result.
        this.ElseBody.Execute(context);
      }
    }

    /// <summary>
    /// Links a following else node to this condition. It is removed from the children first so the
    /// true branch loop never runs it as an ordinary child.
    /// </summary>
    public void AttachElseBody(ElementNode node)
    {
      // Nodes whose UserData is not an ElseNode are left untouched.
      if (node.UserData is ElseNode)
      {
        Element.RemoveChild(node);
        this.ElseBody = (ElseNode)node.UserData;
      }
    }
  }

  /// <summary>
  /// Accepts attr, item, action and value. With value, the resolved text is tested for truthiness;
  /// without it, the attribute is checked with hasvalue.
  /// </summary>
  sealed class CheckTag : ConditionTag
  {
    private AttributeValue CheckValue = null;

    public CheckTag(ElementNode element)
    {
      Element = element;
      ElseBody = null;
      ArrayListEnumerator attributes = Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "attr"))
        {
          Attribute = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "item"))
        {
          Item = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "action"))
        {
          Action = value;
        }
        else if (StringUtil.Jc(name, "value"))
        {
          this.CheckValue = new AttributeValue(value, Element);
        }
        else
        {
          throw new ScriptSyntaxException("rsb:check", "Unknown attribute " + name + ".", Element);
        }
      }

      // Set after the loop, so no attribute can override it.
      this.Operator = "hasvalue";

      // One of attr or value is required, and value may not be combined with attr.
      if ((Attribute == null && this.CheckValue == null))
      {
        throw new ScriptSyntaxException("rsb:check", "Attribute 'attr' or 'value' must be specified for rsb:check.", Element);
      }
      if ((this.CheckValue != null) && (Attribute != null || Target != null))
      {
        throw new ScriptSyntaxException("rsb:check", "If 'value' is specified 'attr' may not be specfied in rsb:check.", Element);
      }
    }

    /// <summary>
    /// Without value, the base path evaluates hasvalue on the attribute.
    /// </summary>
    public override void Execute(RequestContext context)
    {
      if (this.CheckValue == null)
      {
        base.Execute(context);
      }
      else
      {
        string value = this.CheckValue.lK(context);
        // Truthy means non-empty and not matching "false" through StringUtil.Jc, so "0" counts as
        // true here.
        if (!(value.Equals("")) && !(StringUtil.Jc(value, "false")))
        {
          ObjectList children =Element.GetChildren();
          ArrayListEnumerator enumerator = children.ToEnumerator();
          while (enumerator.HasMore())
          {
            ElementNode child = (ElementNode)enumerator.NextItem();
            DirectiveBase directive = (DirectiveBase)child.UserData;
            if (directive != null)
            {
              directive.Execute(context);
            }
          }
        }
        else
        {
          if (this.ElseBody != null)
          {
            this.ElseBody.Execute(context);
          }
        }
      }
    }
  }

  /// <summary>
  /// Compares an attribute with a value; case set to "ignore" or "insensitive", in any letter case,
  /// switches the operator to equalsignorecase.
  /// </summary>
  sealed class EqualsTag : ConditionTag
  {
    private string CaseMode = null;

    public EqualsTag(ElementNode element)
    {
      Element = element;
      ElseBody = null;
      ArrayListEnumerator attributes = Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "attr"))
        {
          Attribute = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "action"))
        {
          Action = value;
        }
        else if (StringUtil.Jc(name, "item"))
        {
          Item = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "value"))
        {
          Value = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "case"))
        {
          this.CaseMode = value;
        }
        else
        {
          throw new ScriptSyntaxException("rsb:equals", "Unknown attribute " + name + ".", Element);
        }
      }
      this.Operator = "equals";
      if ((this.CaseMode != null) && (this.CaseMode.ToLower().Equals("ignore") || (this.CaseMode.ToLower().Equals("insensitive"))))
      {
        this.Operator = "equalsignorecase";
      }

      // Both attr and value are required, so Execute always has something to compare.
      if (Attribute == null || Value == null)
      {
        throw new ScriptSyntaxException("rsb:equals", "Attribute 'attr' and 'value' must be specified for rsb:equal.", Element);
      }
    }
  }

  /// <summary>
  /// Tests for presence with notnull and accepts only attr, item and action.
  /// </summary>
  sealed class NotNullTag : ConditionTag
  {
    public NotNullTag(ElementNode element)
    {
      Element = element;
      ElseBody = null;
      ArrayListEnumerator attributes = Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "attr"))
        {
          Attribute = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "action"))
        {
          Action = value;
        }
        else if (StringUtil.Jc(name, "item"))
        {
          Item = new AttributeValue(value, Element);
        }
        else
        {
          throw new ScriptSyntaxException("rsb:notnull", "Unknown attribute " + name + ".", Element);
        }
      }
      this.Operator = "notnull";
      // Either attr or item satisfies this check, although the message names only attr.
      if (Attribute == null && Item == null)
      {
        throw new ScriptSyntaxException("rsb:notnull", "Attribute 'attr' must be specified for rsb:notnull.", Element);
      }
    }
  }

  /// <summary>
  /// Tests an attribute against a value with notequals; attr and value are both required.
  /// </summary>
  sealed class NotEqualsTag : ConditionTag
  {
    public NotEqualsTag(ElementNode element)
    {
      Element = element;
      ElseBody = null;
      ArrayListEnumerator attributes = Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "attr"))
        {
          Attribute = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "value"))
        {
          Value = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "item"))
        {
          Item = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "action"))
        {
          Action = value;
        }
        else
        {
          throw new ScriptSyntaxException("rsb:notequals", "Unknown attribute " + name + ".", Element);
        }
      }

      this.Operator = "notequals";
      if (Attribute == null || Value == null)
      {
        throw new ScriptSyntaxException("rsb:notequals", "Attribute 'attr' and 'value' must be specified for rsb:notequal.", Element);
      }
    }
  }

  /// <summary>
  /// Tests for absence with null and accepts only attr, item and action.
  /// </summary>
  sealed class NullTag : ConditionTag
  {
    public NullTag(ElementNode element)
    {
      Element = element;
      ElseBody = null;
      ArrayListEnumerator attributes = Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "attr"))
        {
          Attribute = new AttributeValue(value, Element);
        }
        else if (StringUtil.Jc(name, "action"))
        {
          Action = value;
        }
        else if (StringUtil.Jc(name, "item"))
        {
          Item = new AttributeValue(value, Element);
        }
        else
        {
          throw new ScriptSyntaxException("rsb:notexist", "Unknown attribute " + name + ".", Element);
        }
      }
      // With an item alone, a missing item or an existing item gives true and false respectively.
      this.Operator = "null";
      if (Attribute == null && Item == null)
      {
        throw new ScriptSyntaxException("rsb:null", "Attribute 'attr' must be specified for rsb:null.", Element);
      }
    }
  }

  /// <summary>
  /// Directive that passes a library, an optional namespace and an optional prefix to the request's
  /// invoker.
  /// </summary>
  sealed class ImportTag : DirectiveBase
  {
    private AttributeValue Library;
    private AttributeValue Namespace;
    private AttributeValue Prefix;
    protected internal ElementNode Element;

    public ImportTag(ElementNode element)
    {
      this.Element = element;
      CommandFactory.Create(element.GetParent());
      ArrayListEnumerator attributes = this.Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();
        if (StringUtil.Jc(name, "lib"))
        {
          this.Library = new AttributeValue(value, this.Element);
        }
        else if (StringUtil.Jc(name, "prefix"))
        {
          this.Prefix = new AttributeValue(value, this.Element);
        }
        else if (StringUtil.Jc(name, "ns"))
        {
          this.Namespace = new AttributeValue(value, this.Element);
        }
        else
        {
          throw new ScriptSyntaxException("rsb:import", "Unknown attribute " + name + ".", this.Element);
        }
      }

      // lib is required, and prefix is accepted only together with ns.
      if (this.Library == null)
      {
        throw new ScriptSyntaxException("rsb:import", "Attribute 'lib' must be specified for rsb:import.", this.Element);
      }
      if ((this.Prefix != null) && (this.Namespace == null))
      {
        throw new ScriptSyntaxException("rsb:import", "Attribute 'ns' must be specified with the 'prefix' attribute in rsb:import.", this.Element);
      }
    }

    /// <summary>
    /// The invoker from the context is cast to ComponentRegistry; namespace and prefix are passed
    /// as null when not given.
    /// </summary>
    public void Execute(RequestContext context)
    {
      ComponentRegistry registry = (ComponentRegistry)context.GetInvoker();
      registry.T(this.Library.lK(context), this.Namespace != null ? this.Namespace.lK(context) : null, this.Prefix != null ? this.Prefix.lK(context) : null);
    }
  }

  /// <summary>
  /// Includes another script file and runs it in the current request, caching the loaded script per
  /// tag instance.
  /// </summary>
  sealed class IncludeTag : DirectiveBase
  {
    private ElementNode Element;
    private AttributeValue FileAttribute;
    /// <summary>
    /// Per instance, and shared by ReadContent, which stores file text under the resolved path, and
    /// LoadScript, which stores ScriptBuilder objects under the path as given.
    /// </summary>
    private NameTable Cache = new NameTable();
    private bool ResolveLocal = false;
    private string Language = null;
    public IncludeTag(ElementNode element)
    {
      this.Element = element;

      ArrayListEnumerator attributes = this.Element.Attributes.ToEnumerator();
      while (attributes.HasMore())
      {
        QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
        string name = attribute.GetLocalName();
        string value = attribute.GetValue();

        // file and document are matched case-insensitively by prefix, while resolvelocal and
        // language are matched case-sensitively by prefix.
        if (name.ToLower().StartsWith("file")  || name.ToLower().StartsWith("document"))
        {
          FileAttribute = new AttributeValue(value, this.Element);
        }
        else if (name.StartsWith("resolvelocal"))
        {
          // Only the text "true", in any letter case, turns ResolveLocal on.
          if (value.ToLower().Equals("true"))
          {
            ResolveLocal = true;
          }
        }
        else if (name.StartsWith("language"))
        {
          Language = value;
        }
        else
        {
          throw new ScriptSyntaxException("rsb:include", "Unknown attribute " + name + ".", this.Element);
        }
      }

      // When language is set, the file is required, because the content is then read through
      // ReadContent instead of being executed.
      if ((Language != null) && ((FileAttribute == null) || FileAttribute.ToString().Equals("")))
      {
        throw new ScriptSyntaxException("rsb:include", "The file to be included must be specified when language is set.", this.Element);
      }

      // With resolvelocal and no language, the script is loaded once at construction without a
      // context, and its block becomes the parent element's UserData.
      if (ResolveLocal && Language == null && FileAttribute != null)
      {
        ScriptBlock block = LoadScript(null, FileAttribute.ToString());
        this.Element.GetParent().UserData = block;
      }
    }

    /// <summary>
    /// Runs the included script for this request; a tag with language set does nothing here.
    /// </summary>
    public void Execute(RequestContext context)
    {
      if (Language != null)
      {
        return;
      }
      context.NotifyObserver();
      context.SetResultCode(this.Element.NodeIndex);

      // An absent file attribute passes "", which LoadScript turns into null, so nothing runs.
      ScriptBlock block = LoadScript(context, FileAttribute != null ? FileAttribute.lK(context) : "");

      if (block != null)
      {
        // Refuses to include once ait.JX() reports more than 200, reported as circular includes.
        if (context.response.ait.JX() > 200)
        {
          throw new ScriptSyntaxException("rsb:include", "Unable to include file because scripts circular references.", this.Element);
        }
        // The JY call before the block and the JH call in finally pair up even when the included
        // script throws.
        context.response.ait.JY(block);
        try
        {
          block.Execute(context);
        }
        finally
        {
          context.response.ait.JH();
        }
      }
    }

    public string GetLanguage()
    {
      string language = this.Language;
      return language;
    }
    /// <summary>
    /// Returns the raw text of the file attribute's target and caches it by resolved path.
    /// </summary>
    public string ReadContent()
    {
      // Uses the attribute's ToString and the owner's cnv without a request context, so it does
      // not depend on per-request values.
      string path = EngineHelpers.ResolveVirtualPath(null, this.Element.Owner.cnv, FileAttribute.ToString());

      if (Cache.ContainsKey(path))
      {
        return (String)Cache.JY(path);
      }

      string content = null;
      try
      {
        content = EngineHelpers.ReadFile(null, path);
      }
      catch (ScriptException ex)
      {
        throw new ScriptSyntaxException("rsb:include", "Unable to read the file specified in include." + CodedException.MessageOf(ex), this.Element);
      }

      // Stored only after a successful read; failures are wrapped and not cached.
      Cache.Ji(path, content);

      return content;
    }
    /// <summary>
    /// Returns the root block for a path, building and caching the script on the first request for
    /// that path.
    /// </summary>
    private ScriptBlock LoadScript(RequestContext context, string path)
    {
      try
      {
        string localpath = path;
        // Looked up by the path as given, before resolution, so a cache hit skips resolving and
        // checking the file.
        if (Cache.ContainsKey(localpath))
        {
          return ((ScriptBuilder)Cache.JY(localpath)).RootBlock;
        }

        // A null or empty path falls through to return null.
        if (!(path == null || path.Equals("")))
        {
          string baseDirectory = this.Element.Owner.cnv;
          ScriptBuilder builder = null;

          // Paths containing "~" are resolved through the context, others relative to the owner's
          // cnv directory when it is non-null.
          if (path.IndexOf("~") != -1)
          {
            path = EngineHelpers.ResolvePath(context, path);
          }
          else if (baseDirectory != null)
          {
            path = EngineHelpers.ResolveVirtualPath(context, baseDirectory, path);
          }

          String localname = path;
          String localdir = EngineHelpers.GetFullDirectory(path);
          // resolvelocal makes the included script use the including script's base directory
          // instead of its own directory.
          if (ResolveLocal)
          {
            localdir = baseDirectory;
          }

          builder = new ScriptBuilder(localname, localdir);
          builder.CheckScriptFile();
          // The built root element is attached only when first built, because later calls return
          // from the cache first.
          this.Element.AppendChild(builder.RootElement);
          builder.RootElement.SetParent(this.Element);
          if (builder != null)
          {
            Cache.Ji(localpath, builder);
            return builder.RootBlock;
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure, including from CheckScriptFile, is reported with the path, which may
        // already be resolved at that point.
        throw new ScriptSyntaxException("rsb:include", "Could not include file " + path + ". " + CodedException.MessageOf(ex), this.Element);
      }
      return null;
    }
  }
}
