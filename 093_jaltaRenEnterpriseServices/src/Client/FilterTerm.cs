/*
 * Evaluates one filter condition against an object by reading a public property through reflection
 * and comparing it with Value. The constructor turns operator text into the enum values, and
 * Evaluate converts Value to the property's type before comparing. The term's own LogicalOperator
 * is not used here; it is kept for the code that combines this term's result with the next term's.
 * Conversion and parse errors are not caught here and reach the caller.
 */
using System;
using System.Linq;
using System.Reflection;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.EnterpriseServices.Client
{
    /// <summary>
    /// A term's Field, operator, Value and LogicalOperator can all be reassigned after
    /// construction, and Evaluate reads them on every call.
    /// </summary>
    public class FilterTerm
    {
        /// <summary>
        /// Name of the object property
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// Gets the Comparison operator to use against the filter 
        /// <see cref="jaltaRen.EnterpriseServices.Client.FilterTermComparisonOperator"> FilterTermComparisonOperator</see> value to use for matching.
        /// </summary>
        public FilterTermComparisonOperator ComparisonOperator { get; set; }
        
        /// <summary>
        /// Value 
        /// </summary>
        public string Value { get; set; }
        
        /// <summary>
        ///  Logical operator 
        ///  <see cref="jaltaRen.EnterpriseServices.Client.FilterTermLogicalOperator">FilterTermLogicalOperator</see> to use 
        ///  to compare multiple filter expressions.
        /// </summary>
        public FilterTermLogicalOperator LogicalOperator { get; set; }

        /// <summary>
        /// Leaves every property at its default; Evaluate calls Field.Equals without a null check,
        /// so Field must be assigned before Evaluate is called.
        /// </summary>
        public FilterTerm()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="jaltaRen.EnterpriseServices.Client.FilterTerm">FilterTerm</see> class.
        /// </summary>
        /// <param name="field">The field to evaluate.</param>
        /// <param name="compareOperator">The comparison operator.</param>
        /// <param name="value">The value to evaluate against.</param>
        /// <param name="logicalOperator">The logical operator.</param>
        public FilterTerm(string field, string compareOperator, string value, string logicalOperator)
        {
            this.Field = field;
            FilterTermComparisonOperator compResult = FilterTermComparisonOperator.None;
            // The bool result is ignored: unrecognized operator text leaves None, and a None
            // operator makes Evaluate return false for this term unless Field is "forcefire".
            tryParseCompareOperator(compareOperator, out compResult);
            this.ComparisonOperator = compResult;
            this.Value = value;
            FilterTermLogicalOperator logResult = FilterTermLogicalOperator.None;
            // An empty string, such as the missing operator after the last term, also gives None,
            // meaning nothing follows this term.
            tryParseOperator(logicalOperator, out logResult);
            this.LogicalOperator = logResult;
        }

        private bool tryParseOperator(string s, out FilterTermLogicalOperator result)
        {
            bool success = true;
            result = FilterTermLogicalOperator.None;
            // Trim lets " & " match, and it requires s to be non-null.
            string opString = s.Trim();
            if (opString.Equals("&", StringComparison.OrdinalIgnoreCase))
            {
                result = FilterTermLogicalOperator.And;
            }
            else if (opString.Equals("|", StringComparison.OrdinalIgnoreCase))
            {
                result = FilterTermLogicalOperator.Or;
            }
            else
            {
                success = false;
            }
            return success;
        }

        private bool tryParseCompareOperator(string s, out FilterTermComparisonOperator result)
        {
            bool success = true;
            result = FilterTermComparisonOperator.None;
            // The comparisons are case-insensitive, so "CONTAINS" or "startswith" are accepted as
            // well.
            string compString = s.Trim();
            if (compString.Equals("=", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.Equals;
            }
            else if (compString.Equals("<>", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.NotEqual;
            }
            else if (compString.Equals("<", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.LessThan;
            }
            else if (compString.Equals(">", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.GreaterThan;
            }
            else if (compString.Equals("contains", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.Contains;
            }
            else if (compString.Equals("startsWith", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.StartsWith;
            }
            else if (compString.Equals("endsWith", StringComparison.OrdinalIgnoreCase) == true)
            {
                result = FilterTermComparisonOperator.EndsWith;
            }
            else
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Evaluates the specified filter term against the target object.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        public bool Evaluate(object target)
        {
            bool pass = false;
            PropertyInfo prop = null;
            // The "forcefire" field, matched in any case, passes without reading the target, so it
            // passes even for a target with no such property.
            if (Field.Equals("forcefire", StringComparison.InvariantCultureIgnoreCase))
            {
                pass = true;
            }
            else
            {
                try
                {
                    // GetProperty matches the public property name with exact case; if nothing
                    // matches it returns null, and the term then fails.
                    prop = target.GetType().GetProperty(Field);
                }
                catch (ArgumentNullException)
                {
                    Logger.Log(Level.Warn, new Token( typeof( FilterTerm ) ), "Field is null for the Filter term" );

                }
                if (prop != null)
                {
                    // Evaluate reads the target's current value on each call; nothing is cached
                    // between calls.
                    object currentStatePropValue = prop.GetValue(target, null);
                    object filterTermPropValue = null;
                    // For guids, we need to first instantiate the vlaue as a Guid so that it can be converted to Type.Guid
                    if ( prop.PropertyType == typeof( Guid ))
                    {
                        // Guid properties are special-cased; a Value that is not a valid Guid
                        // makes Guid.Parse throw out of Evaluate.
                        filterTermPropValue = Guid.Parse(this.Value);
                    }
                    else
                    {
                        // This turns the text into the property's type, for example "5" into Int32
                        // 5 for an int property; text that can't be converted throws out of
                        // Evaluate.
                        filterTermPropValue = Convert.ChangeType( this.Value, prop.PropertyType );
                    }

                    // If the property value is null, the term fails for every operator, NotEqual
                    // included.
                    if (currentStatePropValue != null && filterTermPropValue != null)
                    {
                        switch (ComparisonOperator)
                        {
                            case FilterTermComparisonOperator.None:
                                break;
                            case FilterTermComparisonOperator.Equals:
                                // The values are compared after conversion, so an int property
                                // holding 5 matches Value "5" as two Int32 values.
                                pass = (filterTermPropValue.Equals(currentStatePropValue));
                                break;
                            case FilterTermComparisonOperator.NotEqual:
                                pass = !(filterTermPropValue.Equals(currentStatePropValue));
                                break;
                            case FilterTermComparisonOperator.LessThan:
                                if (currentStatePropValue is IComparable && filterTermPropValue is IComparable)
                                {
                                    // The property value is the left side: a property of 3 against
                                    // Value "5" gives 3.CompareTo(5) = -1, so the term passes; if
                                    // the values can't be compared, pass stays false.
                                    int result = ((IComparable)currentStatePropValue).CompareTo(filterTermPropValue);
                                    pass = result < 0 ? true : false;
                                }
                                break;
                            case FilterTermComparisonOperator.GreaterThan:
                                if ( ( currentStatePropValue is IComparable ) && 
                                     ( filterTermPropValue is IComparable ) )
                                {
                                    // This mirrors LessThan: a property of 7 against Value "5"
                                    // gives a positive result and passes.
                                    int result = ((IComparable)currentStatePropValue).CompareTo(filterTermPropValue);
                                    pass = result > 0 ? true : false;
                                }
                                break;
                            case FilterTermComparisonOperator.Contains:
                                // Both sides are compared through ToString, so the text matching
                                // runs on the converted value's string form, not on the raw Value.
                                pass = currentStatePropValue.ToString().Contains(filterTermPropValue.ToString());
                                break;
                            case FilterTermComparisonOperator.StartsWith:
                                pass = currentStatePropValue.ToString().StartsWith(filterTermPropValue.ToString());
                                break;
                            case FilterTermComparisonOperator.EndsWith:
                                pass = currentStatePropValue.ToString().EndsWith(filterTermPropValue.ToString());
                                break;
                        }
                    }
                }
            }
            return pass;
        }
    }
}
