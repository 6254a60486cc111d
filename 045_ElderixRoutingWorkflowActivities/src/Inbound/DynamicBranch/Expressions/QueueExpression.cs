/*
 * Queue condition expression built on the shared Expression parser. The base class turns the text
 * into postfix tokens in m_ExpressionTokens, this class replaces operand tokens with concrete
 * values, and EvaluateRPN reduces them to a bool. Validate fills in placeholder values to check
 * that the expression can be evaluated at all, and TestExpression fills in values from
 * QueueExpressionTestParameters. Evaluate fills in live queue statistics and call data for a
 * resolved queue, queue group or call variable. Each of the three overwrites the token list in
 * place, walking a copy of it alongside a position counter.
 */
using jaltaRen.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Math.Expression;
using jaltaRen.Lookup;
using jaltaRen.Math.Expression;
using Token = jaltaRen.Framework.Common.Logging.Token;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using System;
using System.Activities;
using System.Collections;
using System.Diagnostics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Collections.Generic;
using System.Globalization;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Activities.EntityReferences;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions;
using jaltaRen.Configuration.BusinessObjects.Notifications;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions
{
    [Serializable]
    public class QueueExpression : Expression
    {
        public QueueExpression(string expr) : base(expr) { }

        public QueueExpression() : base(string.Empty) { }

        /// <summary>
        /// Wraps TestExpression so that any parse or evaluation error, including the
        /// ArgumentExceptions it rethrows, yields false.
        /// </summary>
        public static bool TestQueueExpression(string expr, QueueExpressionTestParameters testParams)
        {
            QueueExpression queueExpr = new QueueExpression(expr);
            bool ret;

            try
            {
                ret = queueExpr.TestExpression(testParams);
            }
            catch (Exception e)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Returns true only if the expression parses and evaluates with dummy values. Bool queue
        /// variables get the localized TRUE text in lower case, and other recognised queue
        /// variables and all string operands get 0. Variables not recognised by
        /// ExpressionHelper.IsValidQueueVariable keep their original token.
        /// </summary>
        public bool Validate()
        {
            bool isValid = false;

            try
            {
                base.GetPostFixNotation();

                int i = 0;
                // Iterating a copy lets the loop assign into m_ExpressionTokens; assigning into
                // the ArrayList being enumerated would make its enumerator throw.
                ArrayList tmpArray = new ArrayList(base.m_ExpressionTokens);

                foreach (var token in tmpArray)
                {
                    if (token is VariableOperand &&
                        ExpressionHelper.IsValidQueueVariable((token as VariableOperand).Name))
                    {
                        Operand narg;

                        if(ExpressionHelper.GetVariableType((token as VariableOperand).Name).Equals(typeof(bool)))
                        {
                            narg = new BoolOperand((token as VariableOperand).Name);
                            narg.ExtractAndSetValue(LocalizableEnumConverter<eTrueFalse>.Localize(eTrueFalse.TRUE, CultureInfo.CurrentCulture).ToLower());
                        }
                        else
                        {
                            narg = new LongOperand((token as VariableOperand).Name);
                            try
                            {
                                narg.ExtractAndSetValue("0");
                            }
                            catch (ArgumentException e)
                            {
                                // Clears the tokens before rethrowing. The outer catch then
                                // returns false, and the instance is left with an empty token
                                // list.
                                m_ExpressionTokens.Clear();
                                throw;
                            }
                        }

                        m_ExpressionTokens[i] = narg;
                    }
                    else if (token is StringOperand)
                    {
                        LongOperand narg = new LongOperand("0");
                        narg.ExtractAndSetValue("0");
                        m_ExpressionTokens[tmpArray.IndexOf(token)] = narg;
                    }

                    i++;
                }

                EvaluateRPN();
                isValid = true;
            }
            catch (Exception e)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Resolves the queue, replaces each operand with its current value, logs the substituted
        /// text and returns the bool result. evaluatedExpression receives the lower-cased
        /// expression with operand names replaced by their values. An empty expression returns
        /// true. A queue argument that is not an IEntityReference, or that resolves to something
        /// other than a queue, queue group or call variable, returns false.
        /// </summary>
        public bool Evaluate(NativeActivityContext context, object queue, IMediaRecord mediaRecord, out string evaluatedExpression)
        {
            Token printVariableToken = LoggingTokens.GetRedirectToken(mediaRecord);
            IRealtimeProvider realtimeProvider = context.GetExtension<IRealtimeProvider>();
            IConfigProvider configProvider = context.GetExtension<IConfigProvider>();

            try
            {
                base.GetPostFixNotation();
            }
            catch (ArgumentException agrex)
            {
                throw;
            }

            int i = 0;
            // Stays as the empty GUID text when a call variable is chosen but holds no data.
            string queueID = Guid.Empty.ToString();
            DeviceTypes queueType = DeviceTypes.Queue;
            ArrayList tmpArray = new ArrayList(base.m_ExpressionTokens);
            evaluatedExpression = ExpressionStr.ToLower();

            if (string.IsNullOrEmpty(evaluatedExpression))
            {
                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "{0} There are no queue conditions to be evaluated ", this);
                return true;
            }

            // Resolve the queue or group reference
            if(queue is IEntityReference)
            {
                var qRef = (queue as IEntityReference);

                // The reference is tried first as a direct entity, then as a group reference, then
                // as a variable reference; the first non-null result is used.
                var q = qRef.ResolveToEntity(context);

                if (q == null)
                {
                    q = new QueueFromGroupReference(qRef.Reference).ResolveToEntity(context);
                    if (q == null)
                    {
                        q = new QueueFromVariableReference(qRef.Reference).ResolveToEntity(context);
                    }
                }

                if(q is QueueBase || q is QueueGroup)
                {
                    if (q is QueueGroup)
                    {
                        queueType = DeviceTypes.QueueGroup;
                    }
                    queueID = q.ID.ToString();
                }
                else if (q is CallVariable)
                {
                    queueType = DeviceTypes.Variable;

                    // For a call variable, the queue ID is the variable's current data as text,
                    // read from this call's media record.
                    var callVar = mediaRecord.GetVariable(q.ID, false);
                    if (callVar != null && callVar.Data != null)
                    {
                        queueID = callVar.Data.ToString();
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            foreach (var token in tmpArray)
            {
                Operand narg = null;
                string keyValue = string.Empty;

                if (token is VariableOperand)
                {
                    try
                    {
                        // Looks up the queue statistic named by the operand for queueID and
                        // queueType. keyValue can return display text that is used in place of the
                        // numeric value.
                        narg = ExpressionHelper.UpdateOperandWithQueueStats((token as VariableOperand), mediaRecord, realtimeProvider, configProvider, queueID, queueType, ref keyValue);
                    }
                    catch (ArgumentException agrex)
                    {
                        m_ExpressionTokens.Clear();
                        throw;
                    }
                }
                else if (token is StringOperand)
                {
                    narg = ExpressionHelper.UpdateOperandWithMediaRecordValue((token as StringOperand), mediaRecord, new Token(string.Empty), ref keyValue);
                }

                if (narg != null)
                {
                    m_ExpressionTokens[i] = narg;
                    // Swaps the operand name in the printable text for keyValue when it is set,
                    // otherwise for the operand value. For example, an operand named calls with
                    // value 4 turns "calls > 2" into "4 > 2".
                    evaluatedExpression = evaluatedExpression.Replace(narg.Name, (!string.IsNullOrEmpty(keyValue) ? keyValue : Convert.ToString(narg.Value)));
                }
                i++;
            }

            try
            {
                TraceHelper.ConversationLog(this, Level.Debug, mediaRecord, "Queue Expression Evaluate ({0}) - Queue Condition Expression: {1}", this, evaluatedExpression);
                return (bool)EvaluateRPN();
            }
            catch (ArgumentException agrex)
            {
                throw;
            }
            catch (Exception e)
            {
                // Callers see only ArgumentException from this step. Other exceptions are
                // rewrapped with their message and their own inner exception.
                throw new ArgumentException(e.Message, e.InnerException);
            }
        }

        public override string ToString()
        {
            return base.ExpressionStr;
        }

        /// <summary>
        /// Builds from the expression text, so the clone parses its own tokens instead of sharing
        /// this instance's list.
        /// </summary>
        public QueueExpression Clone()
        {
            return new QueueExpression(this.ExpressionStr);
        }

        /// <summary>
        /// Works like Evaluate but takes each variable's value from testParams through
        /// ExpressionHelper.GetVariableValue, leaving string operands as parsed. A value that
        /// cannot be set clears the tokens and rethrows the ArgumentException.
        /// </summary>
        public bool TestExpression(QueueExpressionTestParameters testParams)
        {
            try
            {
                base.GetPostFixNotation();
            }
            catch (ArgumentException agrex)
            {
                throw;
            }

            int i = 0;
            ArrayList tmpArray = new ArrayList(base.m_ExpressionTokens);
            string evaluatedExpression = ExpressionStr.ToLower();

            foreach (var token in tmpArray)
            {
                if (token is VariableOperand)
                {
                    Operand narg;

                    if(ExpressionHelper.GetVariableType((token as VariableOperand).Name).Equals(typeof(bool)))
                    {
                        narg = new BoolOperand((token as VariableOperand).Name);
                    }
                    else
                    {
                        narg = new LongOperand((token as VariableOperand).Name);
                    }

                    try
                    {
                        narg.ExtractAndSetValue(ExpressionHelper.GetVariableValue(narg.Name, testParams));
                    }
                    catch (ArgumentException agrex)
                    {
                        m_ExpressionTokens.Clear();
                        throw;
                    }

                    m_ExpressionTokens[i] = narg;
                    evaluatedExpression = evaluatedExpression.Replace((token as VariableOperand).Name, Convert.ToString(narg.Value));
                }

                i++;
            }

            try
            {
                return (bool)EvaluateRPN();
            }
            catch (ArgumentException agrex)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ArgumentException(e.Message, e.InnerException);
            }
        }
    }
}
