/*
 * Describes a routing-workflow condition as an ordered list of variable comparisons joined by
 * decision types, with optional parenthesis groupings that refer to conditions by grouping id. Two
 * renderings walk the same list in sequence order and emit the same parentheses.
 * GetSmartHeaderTitle yields a short display label. GetRuntimeExpressionString yields the text
 * that Evaluate hands to VariableCompareExpression. Evaluate first attaches realtime and
 * message-index services from the workflow context to the media record. It then builds and
 * evaluates that text, and any failure or empty condition list counts as false.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using Csla;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Activities.Properties;
using MccEs = jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions
{
   [Serializable]
   public class ConditionVariableCompare : ConditionBase, IGroupByGuid<VariableCompareCondition, CombinationOperator>
   {
      /// <summary>
      /// Constructors that take a collection store that instance itself, replacing the empty one
      /// made by the default constructor, so the caller and this condition share it.
      /// </summary>
      private readonly VariableCompareConditionCollection m_conditions;
      /// <summary>
      /// Hands out the live collection rather than a copy, so edits through it change this
      /// condition directly.
      /// </summary>
      public VariableCompareConditionCollection GetUnsafeConditions() => m_conditions;

      /// <summary>
      /// The getter returns a detached list, so editing it has no effect. The setter refills the
      /// existing collection in place, so holders of GetUnsafeConditions or Members see the new
      /// contents.
      /// </summary>
      public List<VariableCompareCondition> VariableCompareConditions
      {
         get
         {
            return m_conditions.ToList();
         }
         set
         {
            m_conditions.Clear();
            m_conditions.AddRange( value );
         }
      }

      /// <summary>
      /// Built once when the type initializes, using the culture current at that moment; later
      /// culture changes do not alter these operator texts.
      /// </summary>
      private static readonly IDictionary<eOperator, string> mOperatorResourceLookup = LocalizableEnumConverter<eOperator>.GetLocalizedLookupTable( CultureInfo.CurrentCulture );

      private static readonly string[] mAllNonSymbolsOps = new string[] { "|", "^", "&", "=", "!=", "<", "<=", ">", ">=", "+", "-", "*", "/", "%", "(", ")" };

      private GuidGroupingContainer m_groupings = null;
      /// <summary>
      /// Created lazily, so setting null just means the next read yields a fresh empty container.
      /// </summary>
      public GuidGroupingContainer Groupings
      {
         get
         {
            if( null == m_groupings )
            {
               m_groupings = new GuidGroupingContainer();
            }
            return m_groupings;
         }
         set
         {
            m_groupings = value;
         }
      }

      public VariableCompareExpression Expression { get; set; }

      public bool IsReportable { get; set; }

      public ConditionVariableCompare()
      {
         this.ConditionName = string.Empty;
         m_groupings = new GuidGroupingContainer();
         m_conditions = new VariableCompareConditionCollection();
         this.Expression = new VariableCompareExpression();
      }

      public ConditionVariableCompare( VariableCompareConditionCollection conditionCollection )
      : this()
      {
         m_conditions = conditionCollection;
      }

      public ConditionVariableCompare( VariableCompareConditionCollection conditionCollection, GuidGroupingContainer groupings )
      : this( conditionCollection )
      {
         m_groupings = groupings;
      }

      public ConditionVariableCompare( VariableCompareConditionCollection conditionCollection, GuidGroupingContainer groupings, string name )
      : this( conditionCollection, groupings )
      {
         this.ConditionName = name;
      }

      public override object Clone()
      {
         // Copies into a new collection so the clone never shares its list with this instance;
         // groupings, name and IsReportable are carried over, while Expression gets a fresh
         // default from the constructor.
         var conditions = new VariableCompareConditionCollection();
         conditions.AddRange( m_conditions.Clone() );
         var condition = new ConditionVariableCompare( conditions, this.Groupings.Clone(), this.ConditionName ) { IsReportable = this.IsReportable };
         return condition;
      }

      /// <summary>
      /// Gives a human-readable label: display names, localized operators, and names in place of
      /// GUID values, cut to its first 50 characters with no marker that it was cut.
      /// </summary>
      public string GetSmartHeaderTitle( IMediaRecord mediaRecord = null )
      {
         var expressionBuilder = new StringBuilder();

         var groups = this.Groupings.GetGroupings().ToList();

         this.VariableCompareConditions.OrderBy( vcc => vcc.SequenceNumber )
            .ForEach( vcc =>
              {
                 // If there is a grouping then insert the opening parentheses
                 groups.Where( gg => gg.StartingCondition == vcc.GroupingID )
                       .ForEach( gg => expressionBuilder.Append( "(" ) );

                 var variable = LookUpManager.CallVariableAll[vcc.Variable];
                 var valueToEvalStr = vcc.ValueToEvaluate;

                 // A time-only DateTime variable with a literal value is shown as a zero-padded
                 // clock time, for example a converted time of 9:05:03 gives "09:05:03".
                 if( ( null != variable ) &&
                     ( !Guid.TryParse( vcc.ValueToEvaluate, out _ ) ) &&
                     ( variable.VariableType == VariableType.DateTime ) &&
                     ( variable.DateFormatType == DateFormatType.None ) )
                 {
                    var dt = TelephonyHelper.ConvertToDateTime( valueToEvalStr, variable.DateFormatType, variable.TimeFormatType );
                    valueToEvalStr = $"{dt.Hour:00}:{dt.Minute:00}:{dt.Second:00}";
                 }

                 // An empty value is replaced by the expression's EmptyString token so the label
                 // still shows a right-hand side.
                 if( valueToEvalStr == string.Empty )
                 {
                    valueToEvalStr = VariableCompareExpression.EmptyString;
                 }

                 // A GUID value names another call variable or a device entity; its name replaces
                 // the id where one is found. If the entity lookup fails, the failure is logged
                 // and the raw id stays in the label.
                 if( Guid.TryParse( valueToEvalStr, out var guid ) )
                 {
                    var devVar = LookUpManager.CallVariableAll[guid];

                    if( null != devVar )
                    {
                       valueToEvalStr = devVar.DisplayName;
                    }
                    else
                    {
                       try
                       {
                          var ent = ActivityHelper.GetDeviceEntity( guid, variable.VariableType );
                          if( ent != null )
                          {
                             valueToEvalStr = ent.Name;
                          }
                       }
                       catch( Exception e )
                       {
                          TraceHelper.ConversationLog( this, mediaRecord, e );
                       }
                    }
                 }

                 expressionBuilder.AppendFormat( "{0} {1} {2}",
                                                 variable?.DisplayName ?? vcc.Variable.ToString(),
                                                 mOperatorResourceLookup[vcc.Operator],
                                                 valueToEvalStr );

                 // If there is a grouping then insert the closing parentheses
                 groups.Where( gg => gg.EndingCondition == vcc.GroupingID )
                       .ForEach( gg => expressionBuilder.Append( ")" ) );

                 // A condition's DecisionType joins it to the next one, so it is appended only for
                 // sequence numbers below Count - 1. With sequence numbers 0 and 1, only condition
                 // 0 is followed by its operator.
                 if( vcc.SequenceNumber < this.VariableCompareConditions.Count - 1 )
                 {
                    expressionBuilder.AppendFormat( " {0} ", vcc.DecisionType );
                 }
              } );

         var returnValue = expressionBuilder.ToString();

         if( returnValue.Length > 50 )
         {
            returnValue = returnValue.Substring( 0, 50 );
         }

         return returnValue;
      }

      /// <summary>
      /// Builds the text that VariableCompareExpression evaluates, naming each variable by id. The
      /// media record is preferred for variable metadata, and cvCol is used only when there is no
      /// record. Either may be null, in which case no date conversion happens.
      /// </summary>
      public static string GetRuntimeExpressionString( ConditionVariableCompare target, IMediaRecord mediaRecord, CallVariableCollection cvCol  )
      {
         var expressionBuilder = new StringBuilder();

         var groups = target.Groupings.GetGroupings().ToList();

         target.VariableCompareConditions.OrderBy( vcc => vcc.SequenceNumber )
            .ForEach( vcc =>
              {
                 // If there is a grouping then insert the opening parentheses
                 groups.Where( gg => gg.StartingCondition == vcc.GroupingID )
                       .ForEach( gg => expressionBuilder.Append( "(" ) );

                 LittleCallVariable lcvVariable = null;
                 if( null != mediaRecord )
                 {
                    lcvVariable = mediaRecord.GetVariable( vcc.Variable );
                 }
                 else if( null != cvCol )
                 {
                    var cv = cvCol[vcc.Variable];
                    if( null != cv )
                    {
                       lcvVariable = cv.ToLittleCallVariable();
                    }
                 }
                 var valueToEval = vcc.ValueToEvaluate;
                 // A GUID value refers to another variable, so it is never converted as a date
                 // below.
                 var valueAsGuid = Guid.TryParse( vcc.ValueToEvaluate, out var _ );

                 if( null != lcvVariable &&
                     !valueAsGuid &&
                     lcvVariable.VariableType == VariableType.DateTime )
                 {
                    var dt = TelephonyHelper.ConvertToDateTime( valueToEval,
                                                          lcvVariable.DateFormatType,
                                                          lcvVariable.TimeFormatType );

                    valueToEval = dt.ToString();

                    // Dates become tick counts so they compare as numbers. A time-only variable
                    // uses the time of day, so a value of 01:00:00 becomes 36000000000 (3600 s ×
                    // 10,000,000 ticks). Date-only and full date-time values use the full tick
                    // count.
                    if( lcvVariable.DateFormatType != DateFormatType.None &&
                        lcvVariable.TimeFormatType == TimeFormatType.None )
                    {
                       valueToEval = dt.Ticks
                                       .ToString();
                    }
                    else if( lcvVariable.DateFormatType == DateFormatType.None &&
                             lcvVariable.TimeFormatType != TimeFormatType.None )
                    {
                       valueToEval = dt.TimeOfDay.Ticks
                                       .ToString();
                    }
                    else
                    {
                       valueToEval = dt.Ticks
                                       .ToString();
                    }
                 }

                 if( valueToEval == string.Empty )
                 {
                    valueToEval = VariableCompareExpression.EmptyString;
                 }

                 // Values wrapped in single quotes keep those quotes and have only their inner
                 // text HTML-encoded, so 'a<b' becomes 'a&lt;b'. Other values are encoded whole.
                 var valueStr = valueToEval.Trim();

                 // This formats the input so that when the expression is evaluated it works properly
                 if( valueStr.Length > 1 && valueStr.First() == '\'' && valueStr.Last() == '\'' )
                    valueStr = "'" + WebUtility.HtmlEncode( valueStr.Substring( 1, valueStr.Length - 2 ) ) + "'";
                 else
                    valueStr = WebUtility.HtmlEncode( valueStr );

                 // The same localized lookup decides the form: symbolic operators such as "<=" are
                 // written as symbols, and any other operator is written by its enum name.
                 if( !mAllNonSymbolsOps.Contains( mOperatorResourceLookup[vcc.Operator] ) )
                 {
                    expressionBuilder.AppendFormat( "{0} {1} {2}",
                                                    vcc.Variable,
                                                    vcc.Operator,
                                                    valueStr );
                 }
                 else
                 {
                    expressionBuilder.AppendFormat( "{0} {1} {2}",
                                                    vcc.Variable,
                                                    mOperatorResourceLookup[vcc.Operator],
                                                    valueStr );
                 }

                 // If there is a grouping then insert the closing parentheses
                 groups.Where( gg => gg.EndingCondition == vcc.GroupingID )
                       .ForEach( gg => expressionBuilder.Append( ")" ) );

                 if( vcc.SequenceNumber < target.VariableCompareConditions.Count - 1 )
                 {
                    expressionBuilder.AppendFormat( " {0} ", vcc.DecisionType );
                 }

              } );

         return expressionBuilder.ToString();
      }

      /// <summary>
      /// Variable comparisons are evaluated through Evaluate(activity, context, mediaRecord), as the
      /// other conditions are; this form has no caller.
      /// </summary>
      public override bool Evaluate( NativeActivityContext context, params object[] parameters )
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Returns false when there are no comparisons or when building or evaluating throws; the
      /// exception is logged rather than rethrown. A true result is also written to the database
      /// trace with both the named and the resolved expression.
      /// </summary>
      public override bool Evaluate( Activity activity, NativeActivityContext context, IMediaRecord mediaRecord )
      {
         bool success;
         var redirectToken = ConversationLogExtensions.GetRedirectToken( mediaRecord );

         // Need to get the ZENVAFEN Realtime engine
         if( mediaRecord is MediaRecord record && record.GetRealtimeProvider() == null )
         {
            var provider = context.GetExtension<IRealtimeProvider>();
            if( provider != null )
            {
               record.SetRealtimeProvider( provider );
            }
         }

         if( mediaRecord is MediaRecord mediaR && mediaR.GetMessageIndexController() == null )
         {
            var controller = context.GetExtension<MccEs.IMessageIndexController>();
            if( controller != null )
            {
               mediaR.SetMessageIndexController( controller );
            }
         }

         var expression = new VariableCompareExpression( GetRuntimeExpressionString( this, mediaRecord, null ) ).Clone();

         // This block will check for the existance of the ZENVAFENOnlineStatus business variable.
         // If present, it will update the value to be more accurate with what is happening on the zenvafen health engine provider.
         if( expression.ExpressionStr.Contains( "a7b0443a-8ff5-46fe-b458-0f9eccf9b45f" ) )
         {
            UpdateZENVAFENOnlineStatus( context, mediaRecord );
         }

         TraceHelper.ConversationLog( this, Level.Trace, mediaRecord, $"{activity} - Evaluating Condition: {expression.ExpressionStr}" );
         try
         {
            if( this.m_conditions.Count > 0 )
            {
               success = expression.Evaluate( out _, out var cleanedExpression, mediaRecord, redirectToken );

               TraceHelper.ConversationLog( this, Level.Debug, mediaRecord, $"{activity} - Resolved Condition to: {TraceHelper.TrimLongLogLineOutput( this, Settings.Default.VariableLoggingLineLengthLimit, cleanedExpression )}" );
               TraceHelper.ConversationLog( this, Level.Trace, mediaRecord, $"{activity} - Evaluated Condition to: {success}" );

               if( success )
               {
                  var msg = $"Successful Evaluation: Original Expression: [{this.ToStringUseName( context )}] Evaluating Expression: [{cleanedExpression}]";
                  TraceHelper.DbTraceLog( this, context, mediaRecord, msg );
               }
            }
            else
            {
               success = false;
            }
         }
         catch( Exception e )
         {
            success = false;
            TraceHelper.ConversationLog( this, mediaRecord, e );
         }

         return success;
      }

      public override string ToString()
      {
         // Relies on each member's GetCallVariable to supply the display name; operators are
         // printed by enum name, not localized.
         return GuidGroupingHelper.Get_Grouping_Expression( ( VariableCompareCondition member ) => member.GetCallVariable().DisplayName + " " + member.Operator.ToString() + " " + member.ValueToEvaluate,
                                                            ( VariableCompareCondition memberJoin ) => " " + memberJoin.DecisionType.ToString() + " ",
                                                            this );
      }

      public string ToStringUseName( NativeActivityContext context )
      {
         // Uses the configured Name from the context's entity cache, so this form needs a
         // NativeActivityContext, unlike ToString.
         return GuidGroupingHelper.Get_Grouping_Expression( ( VariableCompareCondition member ) => GetCallVariable( context, member.Variable ).Name + " " + member.Operator.ToString() + " " + member.ValueToEvaluate,
                                                            ( VariableCompareCondition memberJoin ) => " " + memberJoin.DecisionType.ToString() + " ",
                                                            this );
      }

      /// <summary>
      /// Never returns null: without a config provider, or without a cached entry, a new
      /// CallVariable built from just the id is returned.
      /// </summary>
      private static CallVariable GetCallVariable( NativeActivityContext context, Guid id )
      {
         CallVariable returnValue;

         var provider = context.GetExtension<IConfigProvider>();

         if( provider != null )
         {
            returnValue = provider.EntityCache.GetDevice<CallVariable>( id );
            if( null == returnValue )
            {
               return new CallVariable( id );
            }
         }
         else
         {
            returnValue = new CallVariable( id );
         }

         return returnValue;
      }

      /// <summary>
      /// Exposes the live collection for the IGroupByGuid grouping helpers, so changes through it
      /// alter this condition.
      /// </summary>
      public IList<VariableCompareCondition> Members => this.m_conditions;

      /// <summary>
      /// Writes the realtime provider manager's current connection state into the record's
      /// online-status variable. Any failure is logged and swallowed, so evaluation continues with
      /// the previous value.
      /// </summary>
      private void UpdateZENVAFENOnlineStatus( NativeActivityContext context, IMediaRecord mediaRecord )
      {
         try
         {
            var provider = context.GetExtension<IRealtimeProvider>();
            mediaRecord.UpdateVariableData( "<<ZENVAFENOnlineStatus>>", provider.ProviderManager.IsConnected );
            TraceHelper.ConversationLog( this, Level.Debug, mediaRecord, "{0} - Successfully updated ZENVAFENOnlineStatus to [{1}].", this, provider.ProviderManager.IsConnected );
         }
         catch( Exception ex )
         {
            TraceHelper.ConversationLog( this, mediaRecord, ex, true );
         }
      }

      public override bool Equals( ICondition other )
      {
         if( other is ConditionVariableCompare d )
         {
            // The pairwise test checks only variable, operator and value, not DecisionType,
            // sequence number or grouping id.
            return AreEquivalent( this, d, ( a, b ) => a.Variable == b.Variable && a.Operator == b.Operator && a.ValueToEvaluate == b.ValueToEvaluate );
         }

         return false;
      }
   }
}
