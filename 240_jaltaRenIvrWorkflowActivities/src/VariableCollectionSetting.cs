/*
 * Holds the settings for collecting a caller's keyed digits into a call variable: a greeting
 * prompt ID, the target variable ID, a terminating digit, and minimum and maximum digit counts.
 * Properties write through the inherited Set helper. Reading IsValid runs Validate for every
 * public property name, and Validate adds or removes entries in BrokenRules keyed by field.
 * GetVariable resolves the variable ID through CallVariable.GetByID and caches the result, and
 * ConvertToPropertyText uses it to show the variable's name. Clone copies the five settings into a
 * new instance with empty rules and no cached variable.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.ExtensionMethods;
using system = System;
using jaltaRen.CustomControls;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using syscomp = System.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Ivr.Common;
using System.Reflection;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using BasicStructs = jaltaRen.Ivr.Common;


namespace jaltaRen.Ivr.Workflow.Activities
{
  [Serializable]
  public class VariableCollectionSetting : global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.Entity, ICloneable, global::Elderix.Routing.Workflow.Activities.IPropertyField, IValidation
  {
    #region Declaration section

    private Guid m_greetingPromptRefID;
    [GlobalizedProperty("GreetingPromptRefID", Description = "Desc_GreetingPrompts", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
    [syscomp.Category("Prompts")]
    [syscomp.Browsable(true)]
    public Guid GreetingPromptRefID
    {
      get { return m_greetingPromptRefID; }
      set { Set(ref m_greetingPromptRefID, value, "GreetingPromptRefID"); }
    }

    Guid m_variableRefID;
    /// <summary>
    /// Defaults are "#" as the terminating digit and one digit as both minimum and maximum, which
    /// already satisfies the min/max rule.
    /// </summary>
    private string m_terminatingdigit = "#";
    private int m_minDigitsToCollect = 1;
    private int m_maxDigitCollect = 1;
    /// <summary>
    /// Keyed by property name, except that both digit-count rules share the key "MaxDigitCollect";
    /// it holds only rules that failed their last check.
    /// </summary>
    private Dictionary<string, ValidationError> m_brokenRules = new Dictionary<string, ValidationError>();
    /// <summary>
    /// Cache for GetVariable, reloaded there whenever its ID no longer matches m_variableRefID.
    /// </summary>
    private ICallVariable m_variable;

    [syscomp.Category("Variables")]
    [syscomp.Browsable(true)]
    [GlobalizedProperty("VariableRefID", Description = "Desc_VariableRefID", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
    public Guid VariableRefID
    {
      get { return m_variableRefID; }
      set { Set(ref m_variableRefID, value, "VariableRefID"); }
    }

    /// <summary>
    /// Returns null for an empty ID without calling GetByID, so changing VariableRefID invalidates
    /// the cache lazily on the next call.
    /// </summary>
    [syscomp.Browsable(false)]
    public ICallVariable GetVariable()
    {
      // Caching Variable, if the requested ID is the same that we have in cache don't request the intelliqueue for variable.
      if (m_variableRefID == Guid.Empty)
        m_variable = null;
      else if (m_variable == null || m_variable.ID != m_variableRefID)
        m_variable = CallVariable.GetByID(m_variableRefID);
      return m_variable;
    }

    [syscomp.Browsable(true)]
    [syscomp.Category("Rules")]
    [GlobalizedProperty("TerminatingDigit", Description = "Desc_TerminatingDigit", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
    public string TerminatingDigit
    {
      get { return m_terminatingdigit; }
      set { Set(ref m_terminatingdigit, value, "TerminatingDigit"); }
    }

    [syscomp.Browsable(true)]
    [GlobalizedProperty("MaxDigitCollect", Description = "Desc_MaxDigitCollect", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
    [syscomp.Category("Rules")]
    [syscomp.DefaultValue(1)]
    public int MaxDigitCollect
    {
      get { return m_maxDigitCollect; }
      set { Set(ref m_maxDigitCollect, value, "MaxDigitCollect"); }
    }

    [syscomp.DefaultValue(1)]
    [syscomp.Browsable(true)]
    [GlobalizedProperty("MinDigitCollect", Description = "Desc_MinDigitCollect", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
    [syscomp.Category("Rules")]
    public int MinDigitCollect
    {
      get { return m_minDigitsToCollect; }
      set { Set(ref m_minDigitsToCollect, value, "MinDigitCollect"); }
    }

    [syscomp.Browsable(false)]
    public Dictionary<string, ValidationError> BrokenRules
    {
      get { return m_brokenRules; }
    }

    /// <summary>
    /// Reading this has side effects: every read re-runs full validation and updates BrokenRules
    /// before answering.
    /// </summary>
    [syscomp.Browsable(false)]
    public bool IsValid
    {
      get { return Validate(); }
    }

    private bool Validate()
    {

      // GetProperties returns all public properties, including inherited ones; names without a
      // rule fall through Validate and return null.
      foreach (PropertyInfo objproperty in this.GetType().GetProperties())
      {
        Validate(objproperty.Name);
      }

      // Every key that BrokenRules can hold belongs to a property checked above, so entries left
      // by earlier single-field calls are re-evaluated rather than counted stale.
      return BrokenRules.Count == 0;
    }

    #endregion Declaration section

    #region Validation methods

    /// <summary>
    /// Checks one field's rule, records or clears its entry in BrokenRules, and returns the error,
    /// or null when the field passes or has no rule.
    /// </summary>
    public ValidationError Validate(string fieldName)
    {
      if (fieldName == "VariableRefID")
      {
        if (VariableRefID == Guid.Empty)
        {
          ValidationError objAble = new ValidationError(Resource.ErrorCollectedDigit_Variable, ValidationError.RuleSeverity.Error);
          // An existing entry is kept, so the returned error may be a different object from the
          // stored one.
          if (!(BrokenRules.ContainsKey(fieldName)))
            BrokenRules.Add(fieldName, objAble);

          return objAble;
        }
        else
        {
          BrokenRules.Remove(fieldName);
        }
      }

      if (fieldName == "TerminatingDigit")
      {
        // Null is rejected before IsDialable is called, and a non-dialable value such as a letter
        // fails the rule.
        if (TerminatingDigit == null || !TerminatingDigit.IsDialable())
        {
          ValidationError objAble = new ValidationError(Resource.ErrorCollectedDigit_TerminatingDigit, ValidationError.RuleSeverity.Error);
          if (!(BrokenRules.ContainsKey(fieldName)))
            BrokenRules.Add(fieldName, objAble);

          return objAble;
        }
        else
        {
          BrokenRules.Remove(fieldName);
        }
      }

      if (fieldName == "MaxDigitCollect" || fieldName == "MinDigitCollect")
      {
        // Both digit-count fields share one key so a single min/max error is stored. For example,
        // Min 3 and Max 2 adds it, and after setting Max to 3, validating either field removes it.
        String collectionKey = "MaxDigitCollect";

        if ((MinDigitCollect) > (MaxDigitCollect))
        {
          ValidationError objAble = new ValidationError(Resource.ErrorCollectedDigit_MinMaxDigit, ValidationError.RuleSeverity.Error);
          if (!(BrokenRules.ContainsKey(collectionKey)))
            BrokenRules.Add(collectionKey, objAble);

          return objAble;
        }
        else
        {
          BrokenRules.Remove(collectionKey);
        }
      }

      return null;
    }




    #endregion Validation methods

    #region clone methods

    /// <summary>
    /// Goes through the property setters; BrokenRules and the cached variable start empty in the
    /// copy, so validity must be rechecked on the clone.
    /// </summary>
    public object Clone()
    {
      return new VariableCollectionSetting()
      {
        GreetingPromptRefID = GreetingPromptRefID,
        VariableRefID = VariableRefID,
        MaxDigitCollect = MaxDigitCollect,
        MinDigitCollect = MinDigitCollect,
        TerminatingDigit = TerminatingDigit
      };
    }

    #endregion

    #region IPropertyField Members

    public string ConvertToPropertyText(string aPropertyName)
    {
      // Placeholder returned when no variable ID is set or the lookup yields no variable.
      string strVariableName = "<<LastCollectedDigits>>";

      if (VariableRefID != Guid.Empty)
      {
        ICallVariable variable = this.GetVariable();
        if (variable != null)
          strVariableName = variable.Name;
      }
      return strVariableName;
    }
    #endregion
  }
}
