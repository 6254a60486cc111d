/*
 * Holds the settings for collecting caller digits or speech into a call variable: greeting prompt,
 * target variable, terminating digit, digit-count limits and speech options. Every setter goes
 * through Entity.Set, so a change marks the object dirty and raises PropertyChanged for
 * property-grid editing. Rule failures live in a dictionary keyed by field name.
 * Validate(fieldName) adds or removes entries, and IsValid rechecks every public property.
 * GetVariable resolves and caches the chosen CallVariable, which ConvertToPropertyText uses for
 * display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common.Speech;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.CustomControls;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.ExtensionMethods;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties
{
    [Serializable]
    public class VariableCollectionSetting : Entity, ICloneable, IPropertyField, jaltaRen.CustomControls.IValidation
    {
        protected const string ResourceName = "Elderix.Routing.Workflow.Activities.Properties.MyResource";

        /// <summary>
        /// Backing-field for <see cref="GreetingPromptRefID"/>
        /// </summary>
        private Guid m_greetingPromptRefID;

        /// <summary>
        /// No rule checks this value, so Guid.Empty is accepted.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("GreetingPromptRefID", Description = "Desc_GreetingPrompts", Table = ResourceName)]
        [Category("Prompts")]
        public Guid GreetingPromptRefID
        {
            get { return m_greetingPromptRefID; }
            set { Set(ref m_greetingPromptRefID, value, "GreetingPromptRefID"); }
        }

        /// <summary>
        /// Generated once per instance from m_id. Clone does not copy it, so each clone gets a
        /// fresh Guid.
        /// </summary>
        public Guid ID
        {
            get { return m_id; }
        }
        /// <summary>
        /// Backing-field for <see cref="VariableRefID"/>
        /// </summary>
        private Guid m_variableRefID;

        /// <summary>
        /// Backing-field for <see cref="GetVariable"/> 
        /// </summary>
        private CallVariable m_variable;

        /// <summary>
        /// Gets or sets the variable used to hold the call record
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("VariableRefID", Description = "Desc_VariableRefID", Table = ResourceName)]
        [Category("Variables")]
        public Guid VariableRefID
        {
            get { return m_variableRefID; }
            set { Set(ref m_variableRefID, value, "VariableRefID"); }
        }

        /// <summary>
        /// Returns null and drops any cached record when VariableRefID is empty. Otherwise it
        /// returns the cached CallVariable if its ID still matches.
        /// </summary>
        [Browsable(false)]
        public CallVariable GetVariable()
        {
            if (m_variableRefID == Guid.Empty)
            {
                m_variable = null;
            }
            else if (m_variable == null || m_variable.ID != m_variableRefID)
            {
                // Reached when nothing is cached or the cached record has another ID, for example
                // after VariableRefID changes. If GetByID returns null, the next call looks it up
                // again.
                m_variable = Entity<CallVariable>.GetByID(m_variableRefID);
            }
            return m_variable;
        }

        /// <summary>
        /// Backing-field for <see cref="TerminatingDigit"/>
        /// </summary>
        private string m_terminatingdigit = "#";

        /// <summary>
        /// Defaults to "#". Validate rejects null or any value for which IsDialable returns false.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("TerminatingDigit", Description = "Desc_TerminatingDigit", Table = ResourceName)]
        [Category("Rules")]
        public string TerminatingDigit
        {
            get { return m_terminatingdigit; }
            set { Set(ref m_terminatingdigit, value, "TerminatingDigit"); }
        }

        /// <summary>
        /// Backing-field for <see cref="MinDigitCollect"/>
        /// </summary>
        private int m_minDigitsToCollect = 1;

        /// <summary>
        /// Backed by m_maxDigitCollect, declared below. Both limits start at 1, and Validate
        /// requires MinDigitCollect not to exceed this value.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("MaxDigitCollect", Description = "Desc_MaxDigitCollect", Table = ResourceName)]
        [Category("Rules")]
        [DefaultValue(1)]
        public int MaxDigitCollect
        {
            get { return m_maxDigitCollect; }
            set { Set(ref m_maxDigitCollect, value, "MaxDigitCollect"); }
        }

        /// <summary>
        /// Backing-field for <see cref="MaxDigitCollect"/>
        /// </summary>
        private int m_maxDigitCollect = 1;

        [Browsable(true)]
        [GlobalizedProperty("MinDigitCollect", Description = "Desc_MinDigitCollect", Table = ResourceName)]
        [Category("Rules")]
        [DefaultValue(1)]
        public int MinDigitCollect
        {
            get { return m_minDigitsToCollect; }
            set { Set(ref m_minDigitsToCollect, value, "MinDigitCollect"); }
        }

        /// <summary>
        /// When true, SpeechGrammar must be non-blank to pass validation.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("RecognitionEnabled", Description = "Text_RecognitionEnabled", Table = ResourceName)]
        [Category("SpeechOptions")]
        [DefaultValue(false)]
        public bool RecognitionEnabled
        {
            get { return m_RecognitionEnabled; }
            set { Set(ref m_RecognitionEnabled, value, "RecognitionEnabled"); }
        }

        /// <summary>
        /// Hidden from the grid. Its initial value is the SpeechRecognitionTimeout setting read as
        /// milliseconds, and no rule validates it.
        /// </summary>
        [Category("SpeechOptions")]
        [Browsable(false)]
        public TimeSpan RecognitionTimeout
        {
            get { return m_RecognitionTimeout; }
            set { Set(ref m_RecognitionTimeout, value, "RecognitionTimeout"); }
        }


        /// <summary>
        /// The field has no initializer, so a new instance holds the enum's zero value.
        /// DefaultValue only tells the designer which value counts as default.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("SpeechGrammarType", Description = "Text_SpeechGrammarType", Table = ResourceName)]
        [Category("SpeechOptions")]
        [DefaultValue(GrammarTypes.Builtin)]
        public GrammarTypes SpeechGrammarType
        {
            get { return m_SpeechGrammarType; }
            set { Set(ref m_SpeechGrammarType, value, "SpeechGrammarType"); }
        }

        /// <summary>
        /// The field starts as an empty string while DefaultValue names null. The grammar rule
        /// treats both as blank.
        /// </summary>
        [Browsable(true)]
        [GlobalizedProperty("SpeechGrammar", Description = "Text_SpeechGrammar", Table = ResourceName)]
        [Category("SpeechOptions")]
        [DefaultValue(null)]
        public string SpeechGrammar
        {
            get { return m_SpeechGrammar; }
            set { Set(ref m_SpeechGrammar, value, "SpeechGrammar"); }
        }

        /// <summary>
        /// The field starts at 50 though DefaultValue names 0. Repaint asks the property grid to
        /// redraw after a change.
        /// </summary>
        [Category("SpeechOptions")]
        [Browsable(true)]
        [GlobalizedProperty("ConfidenceThreshold", Description = "Text_ConfidenceThreshold", Table = ResourceName)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(0)]
        public int ConfidenceThreshold
        {
            get { return m_ConfidenceThreshold; }
            set { Set(ref m_ConfidenceThreshold, value, "ConfidenceThreshold"); }
        }

        /// <summary>
        /// <see cref="BrokenRules"/>
        /// </summary>
        private Dictionary<string, ValidationError> m_brokenRules = new Dictionary<string, ValidationError>();

        /// <summary>
        /// Exposes the live dictionary, not a copy. MinDigitCollect and MaxDigitCollect both record
        /// under the key "MaxDigitCollect".
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, ValidationError> BrokenRules
        {
            get
            {
                return m_brokenRules;
            }
        }

        /// <summary>
        /// Reading this re-runs every rule, so it updates BrokenRules as a side effect.
        /// </summary>
        [Browsable(false)]
        public bool IsValid
        {
            get
            {
                return Validate();
            }
        }

        /// <summary>
        /// Passes each public property name to Validate(string), and names without a rule return
        /// null. The returned errors are discarded because the result is read from BrokenRules
        /// afterwards.
        /// </summary>
        private bool Validate()
        {
            foreach (var p in this.GetType().GetProperties())
            {
                var message = Validate(p.Name);
            }

            return this.BrokenRules.Count == 0;
        }

        /// <summary>
        /// Checks the rule tied to fieldName. On failure it records an error unless that key
        /// already holds one, then returns a new ValidationError. On success it removes any stored
        /// entry. Unknown names return null without touching BrokenRules.
        /// </summary>
        public ValidationError Validate(string fieldName)
        {
            if (fieldName == "VariableRefID")
            {
                // An empty Guid means no variable was chosen.
                if (VariableRefID == Guid.Empty)
                {
                    var error = new ValidationError(Resources.ErrorCollectedDigit_Variable, ValidationError.RuleSeverity.Error);
                    if (!BrokenRules.ContainsKey(fieldName))
                    {
                        BrokenRules.Add(fieldName, error);
                    }
                    return error;
                }
                else
                {
                    BrokenRules.Remove(fieldName);
                }
            }

            if (fieldName == "TerminatingDigit")
            {
                // A null digit is rejected before IsDialable is consulted.
                if (TerminatingDigit == null || !TerminatingDigit.IsDialable())
                {
                    var error = new ValidationError(Resources.ErrorCollectedDigit_TerminatingDigit, ValidationError.RuleSeverity.Error);
                    if (!BrokenRules.ContainsKey(fieldName))
                    {
                        BrokenRules.Add(fieldName, error);
                    }
                    return error;
                }
                else
                {
                    BrokenRules.Remove(fieldName);
                }
            }

            if (fieldName == "MaxDigitCollect" || fieldName == "MinDigitCollect")
            {
                // Validating either limit sets or clears the same entry. For example, Min 4 with
                // Max 2 fails, while Min 2 with Max 4 passes.
                var fieldToValidate = "MaxDigitCollect";
                if (this.MinDigitCollect > this.MaxDigitCollect)
                {
                    var error = new ValidationError(Resources.ErrorCollectedDigit_MinMaxDigit, ValidationError.RuleSeverity.Error);
                    if (!BrokenRules.ContainsKey(fieldToValidate))
                    {
                        BrokenRules.Add(fieldToValidate, error);
                    }
                    return error;
                }
                else
                {
                    BrokenRules.Remove(fieldToValidate);
                }
            }

            if (fieldName == "SpeechGrammar")
            {
                // Enforced only while recognition is on. With RecognitionEnabled false, even a
                // blank grammar passes and a stored error is removed.
                if (RecognitionEnabled && String.IsNullOrWhiteSpace(SpeechGrammar))
                {
                    var error = new ValidationError(Resources.ErrorCollectedDigit_SpeechGrammar, ValidationError.RuleSeverity.Error);
                    if (!BrokenRules.ContainsKey(fieldName))
                    {
                        BrokenRules.Add(fieldName, error);
                    }
                    return error;
                }
                else
                {
                    BrokenRules.Remove(fieldName);
                }
            }

            if (fieldName == "ConfidenceThreshold")
            {
                // Bounds are inclusive: 0 and 100 pass, while -1 and 101 fail.
                if (ConfidenceThreshold < 0 || ConfidenceThreshold > 100)
                {
                    var error = new ValidationError(Resources.ErrorCollectedDigit_ConfidenceThreshold, ValidationError.RuleSeverity.Error);
                    if (!BrokenRules.ContainsKey(fieldName))
                    {
                        BrokenRules.Add(fieldName, error);
                    }
                    return error;
                }
                else
                {
                    BrokenRules.Remove(fieldName);
                }
            }

            return null;
        }

        /// <summary>
        /// Copies each setting through its setter, so the copy's IsDirty turns true whenever a
        /// value differs from its field initializer. BrokenRules, the cached variable and event
        /// subscribers are not carried over.
        /// </summary>
        public object Clone()
        {
            return new VariableCollectionSetting
            {
                GreetingPromptRefID = GreetingPromptRefID,
                VariableRefID = VariableRefID,
                MaxDigitCollect = MaxDigitCollect,
                MinDigitCollect = MinDigitCollect,
                TerminatingDigit = TerminatingDigit,
                RecognitionEnabled = RecognitionEnabled,
                ConfidenceThreshold = ConfidenceThreshold,
                RecognitionTimeout = RecognitionTimeout,
                SpeechGrammarType = SpeechGrammarType,
                SpeechGrammar = SpeechGrammar
            };
        }

        /// <summary>
        /// Ignores aPropertyName. It shows the selected variable's name, or
        /// "&lt;&lt;LastCollectedDigits&gt;&gt;" when no variable is set or the lookup returns
        /// null.
        /// </summary>
        public string ConvertToPropertyText(string aPropertyName)
        {
            var result = String.Empty;
            result = "<<LastCollectedDigits>>";
            if (VariableRefID != Guid.Empty)
            {
                var callVariableRecord = GetVariable();
                if (callVariableRecord != null)
                {
                    result = callVariableRecord.Name;
                }
            }
            return result;
        }

        private Guid m_id = Guid.NewGuid();

        /// <summary>
        /// Backing-field for <see cref="ConfidenceThreshold"/>
        /// </summary>
        private int m_ConfidenceThreshold = 50;

        /// <summary>
        /// Backing-field for <see cref="RecognitionTimeout"/>
        /// </summary>
        private TimeSpan m_RecognitionTimeout = TimeSpan.FromMilliseconds(Routing.Common.Properties.Settings.Default.SpeechRecognitionTimeout);

        /// <summary>
        /// Backing field for <see cref="SpeechGrammarType" />
        /// </summary>
        public GrammarTypes m_SpeechGrammarType;

        private bool m_RecognitionEnabled;

        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string m_SpeechGrammar = String.Empty;
    }
}
