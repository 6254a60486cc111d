/*
 * Evaluates an rsb:if condition, runs the element's children when it holds, and runs the else
 * branch otherwise. The condition comes either from an 'exp' expression, parsed and evaluated to a
 * boolean, or from an 'attr' test that looks up an item and attribute and applies the named
 * operator. After the children run, an action of break or continue is raised as an exception for
 * an enclosing loop. SetElseBranch detaches an ElseAction child so it runs only on the false path.
 */
using System;
using System.Data.RSSBus;

namespace Sage50Connector {

  class IfAction : IExecutable, IIfNode {

    protected internal string AttributeName=null;
    protected internal AttributeExpression AttributeCondition;
    /// <summary>
    /// Kept between executions; set from 'item', from the part of 'attr' before a dot, or from the
    /// current item.
    /// </summary>
    protected internal XmlNode2 CurrentNode=null;


    protected internal string ActionName;

    protected internal IExecutable ElseBody;
    protected internal AttributeExpression ItemExpression;
    /// <summary>
    /// Lowercased from the 'operator' attribute, so matching on it is case-insensitive; defaults to
    /// notnull.
    /// </summary>
    protected internal string OperatorName="notnull";

    protected internal ScriptElement Element;

    protected internal AttributeExpression ValueExpression;
    
    protected internal AttributeExpression Expression;

    /// <summary>
    /// Static, so it is shared by all instances: it maps evaluated expression text to its boolean
    /// result, and repeated text skips parsing.
    /// </summary>
    static KeyedCache<string, bool> expressionCache = new KeyedCache<string, bool>();

    public IfAction() {
    }
    
    /// <summary>
    /// Attribute names match case-insensitively; an unknown attribute throws, and so does a lack of
    /// both attr and exp.
    /// </summary>
    public IfAction(ScriptElement element) {
      Element=element;

      ElseBody=null;
      NodeIterator iterator=Element.Attributes.GetIterator();
      while(iterator.HasNext()) {
	ScriptAttribute attribute=(ScriptAttribute)iterator.Next();
	string name=attribute.GetName();
	string value=attribute.GetValue();
	if(TextUtils.EqualsIgnoreCase(name, "attr")) {
	  AttributeCondition=new AttributeExpression(value, Element);
	} else if(TextUtils.EqualsIgnoreCase(name, "value")) {
	  ValueExpression=new AttributeExpression(value, Element);
	} else if(TextUtils.EqualsIgnoreCase(name, "action")) {
	  ActionName=value;
	} else if(TextUtils.EqualsIgnoreCase(name, "item")) {
	  ItemExpression=new AttributeExpression(value, Element);
	} else if(TextUtils.EqualsIgnoreCase(name, "operator")) {
	  this.OperatorName=value.ToLower();
	} else if(TextUtils.EqualsIgnoreCase(name, "exp")) {
	  this.Expression=new AttributeExpression(value, Element);
	} else {
	  throw new ScriptException("rsb:if", "Unknown attribute " + name+ ".", Element);
	}
      }
      if(AttributeCondition == null && this.Expression == null)
	throw new ScriptException("rsb:if", "Attribute 'attr' or 'exp' must be specified for rsb:if.", Element);
    }

    /// <summary>
    /// equals, equalsignorecase and notequals compare strings. Otherwise lessthan and greaterthan
    /// parse both sides as doubles, using a string CompareTo if either parse fails; any other
    /// operator returns false. Example: lessthan with 9 and 10 parses both and returns true.
    /// </summary>
    bool Compare(string left, string right) {
      bool result=false;
      if(this.OperatorName.Equals("equals")) {
	return left.Equals(right);
      } else if(this.OperatorName.Equals("equalsignorecase")) {
	return TextUtils.EqualsIgnoreCase(left, right);
      } else if(this.OperatorName.Equals("notequals")) {
	return (!left.Equals(right));
      } else {
	try {
	  double leftNumber=double.Parse(left);
	  double rightNumber=double.Parse(right);
	  if(this.OperatorName.Equals("lessthan")) {
	    if(leftNumber < rightNumber) return true;
	  } else if(this.OperatorName.Equals("greaterthan")) {
	    if(leftNumber > rightNumber) return true;
	  }	    
	} catch(Exception) {	  
	  if(this.OperatorName.Equals("lessthan")) {
	    if(left.CompareTo(right) >= 0) result=true;
	  } else if(this.OperatorName.Equals("greaterthan")) {
	    if(left.CompareTo(right) <= 0) result=true;
	  }
	}
	return result;
      }
    }

    public virtual void Execute(ExecutionContext context) {
      context.CheckState();
      context.SetLine(Element.Line);
      
      bool result=false;
      if(this.Expression != null) {
	string text=this.Expression.Evaluate(context);

	if(IfAction.expressionCache.ContainsKey(text)) {
	  result=IfAction.expressionCache.Get(text);
	} else {
	  try {
	    ScriptExpression parsed=ScriptExpression.Parse(text, 1);
	    try {
	      // The result text is read as a boolean; text that is not a boolean counts as true when
	      // non-empty.
	      String value=parsed.Evaluate(null);
	      try {
		result=StringHelper.ToBoolean(value, false);
	      } catch(AdapterException) {
		result=!StringHelper.IsEmpty(value);
	      }
	      
	    } catch(ExpressionException evalError) {
	      throw new ScriptException("rsb:if", "Failed to eval expression: " + text + ". Error: " + StringHelper.GetMessage(evalError), Element);
	    }
	    IfAction.expressionCache.Put(text, result);
	  } catch(ExpressionException parseError) {
	    throw new ScriptException("rsb:if", "Cannot parse expression: " + text + ". Error: " + StringHelper.GetMessage(parseError), Element);
	  }
	}
      } else {
	if(ItemExpression != null) {
	  CurrentNode=context.GetItem(ItemExpression.Evaluate(context));
	}
	
	if(AttributeCondition != null) {
	  int dot=-1;
	  // With a dot, the text before the first dot names the item and the rest names the attribute,
	  // so order.total means attribute total of item order. Without a dot, the current item is
	  // used unless 'item' was given.
	  if((dot=AttributeCondition.Evaluate(context).IndexOf(".")) != -1) {
	    CurrentNode=context.GetItem(AttributeCondition.Evaluate(context).Substring(0, dot));
	    this.AttributeName=AttributeCondition.Evaluate(context).Substring(dot+1);
	  } else {
	    this.AttributeName=AttributeCondition.Evaluate(context);
	    if(ItemExpression == null) {
	      CurrentNode=context.GetCurrentItem();
	    }
	  }
	}
	
	// For a missing item, null gives true, hasvalue and notnull give false, and any other operator
	// throws.
	if(CurrentNode == null) {
	  if(this.OperatorName.Equals("null")) {
	    result=true;
	  } else if(this.OperatorName.Equals("hasvalue")) {
	    result=false;
	  } else {
	    if(!this.OperatorName.Equals("notnull")) {
	      string subject="";
	      if(ItemExpression != null) {
		subject="Item " + ItemExpression.Evaluate(context);
	      } else if(AttributeCondition != null){
		subject="Attribute " + AttributeCondition.Evaluate(context);
	      }
	      throw new ScriptException("rsb:if", subject + " does not exist, only null and notnull operators can be evaluated.", Element);
	    }
	  }
	} else if(AttributeName != null) {
	  string value=null;
	  int count=CurrentNode.CountValues(AttributeName);
	  string comparand=(ValueExpression != null) ? ValueExpression.Evaluate(context) : null;
	  // When the attribute has values and a comparison value exists, Compare alone decides, so
	  // null, notnull and hasvalue then give false.
	  if((count > 0) && (comparand != null)) {
	    value=CurrentNode.GetValue(AttributeName);
	    result=Compare(value, comparand);
	  } else if(this.OperatorName.Equals("null")) {
	    if(count == 0) {
	      result=true;
	    }
	  } else if(this.OperatorName.Equals("notnull")) {
	    if(count > 0) {
	      result=true;
	    }
	  } else if(this.OperatorName.Equals("hasvalue")) {
	    value=CurrentNode.GetValue(AttributeName);
	    if(value != null && !value.Equals("")) {
	      result=true;
	    }
	  } else {
	    // This branch is reached for comparison operators when the attribute has no values or no
	    // comparison value was given, and it throws in every case.
	    if(count > 1) throw new ScriptException("rsb:if", "The attribute '" + AttributeName + "' has more than one value. It cannot be compared with a single value.", Element);
	    if(value == null) throw new ScriptException("rsb:if", "The attribute '" + AttributeName + "' does not exist.", Element);
	    throw new ScriptException("rsb:if", "The value '" + ValueExpression + "' against which the attribute '" + AttributeName + "' was being compared evaluates to null.", Element);
	  }
	} else {
	  // no attribute but we have an item.
	  if(this.OperatorName.Equals("notnull")) {
	    result=true;
	  } else if(!this.OperatorName.Equals("null")) {
	    throw new ScriptException("rsb:if", "Only null and notnull operators can be evaluated on items, attribute must be specifed for other operators.", Element);
	  }
	}
      }

      // Children run in order; break or continue is thrown only after all of them finish.
      if(result) {
	NodeList children=Element.GetChildren();
	NodeIterator iterator=children.GetIterator();
	while(iterator.HasNext()) {
	  ScriptElement child=(ScriptElement)iterator.Next();
	  IExecutable action=(IExecutable)child.Handler;
	  if(action != null) {
	    action.Execute(context);
	  }
	}

	if(ActionName != null) {
	  if(TextUtils.EqualsIgnoreCase(ActionName, "break")) {
	    throw new BreakException(Element);
	  } else if(TextUtils.EqualsIgnoreCase(ActionName, "continue")) {
	    throw new ContinueException(Element);
	  }
	}
      } else {
	if(ElseBody != null) {
	  ElseBody.Execute(context);
	}
      }
    }

    public void SetElseBranch(ScriptElement element) {
      if(element.Handler is ElseAction) {
	// Removing the else element from the children keeps it from running on the true path.
	Element.RemoveChild(element);
	ElseBody=(ElseAction)element.Handler;
      }
    }


  }
  
}
