/*
 * Logical expression over schedule members. Each string operand in the parsed expression is the
 * GUID of a ConditionScheduleMember in the mapping. It becomes true or false by evaluating that
 * member at a given date and time against the loaded holidays and business schedules. The
 * constructor loads holidays and business schedules once, from the entity cache when one is given
 * and from the full collections otherwise. Evaluate parses the text as a logical expression, then
 * runs this class's own postfix evaluation and reports every failure as an ArgumentException.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Math.Expression;
using Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Conditions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Math.Expression;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using System.Linq;
using Token = jaltaRen.Framework.Common.Logging.Token;

namespace Elderix.Routing.Workflow.Activities.Inbound.DynamicBranch.Expressions
{
    [Serializable]
    public class ScheduleConditionExpression : Expression
    {
        #region Properties

        /// <summary>
        /// Keyed by the GUID written as each string operand's name; an operand without an entry
        /// fails evaluation with an ArgumentException.
        /// </summary>
        private Dictionary<Guid, ConditionScheduleMember> m_mapping;
        private string mActivityname = string.Empty;
        private Token mToken = new Token(string.Empty);
        private readonly IObservableEntityCache mEntityCache;

        public IList<BusinessSchedule> BusinessSchedules { get; private set; }
        
        public IList<Holiday> Holidays { get; private set; }
        #endregion

        #region Methods

        public ScheduleConditionExpression(string expr, Dictionary<Guid, ConditionScheduleMember> mapping, IObservableEntityCache entityCache, string activityName, Token token) : base(expr)
        {
            this.m_mapping = mapping;
            mActivityname = activityName;
            mToken = token;
            mEntityCache = entityCache;
            if (mEntityCache != null)
            {
                BusinessSchedules = mEntityCache.GetDevices<BusinessSchedule>().ToList();
                Holidays = mEntityCache.GetDevices<Holiday>().ToList();
            }
            else
            {
                BusinessSchedules = BusinessScheduleCollection.GetAll().ToArray<BusinessSchedule>();
                Holidays = HolidayCollection.GetAll().ToArray<Holiday>();
            }
        }

        /// <summary>
        /// Sets only an empty expression; the mapping, schedules and holidays stay null.
        /// </summary>
        public ScheduleConditionExpression()
            : base(string.Empty)
        { }

        public bool Evaluate(DateTime dateTime, IMediaRecord mediaRecord = null)
        {
            try
            {
                base.GetPostFixNotation(ExpressionType.ET_LOGICAL);
            }
            catch (ArgumentException agrex)
            {
                // Rethrown with the message only, dropping the original exception and its stack
                // trace.
                throw new ArgumentException(agrex.Message);
            }

            try
            {
                return (bool)EvaluateRPN(dateTime, mediaRecord);
            }
            catch (Exception e)
            {
                throw new ArgumentException(e.Message);
            }
        }

        /// <summary>
        /// Walks the postfix tokens with a stack. Operands are pushed. Each operator pops the right
        /// operand and then the left, turns any schedule-member GUID into a BoolOperand by
        /// evaluating its member, and pushes the operator's result. For example, postfix A B op
        /// pops and evaluates B first, then A, then calls Eval(A, B).
        /// </summary>
        protected object EvaluateRPN(DateTime dateTime, IMediaRecord mediaRecord)
        {
            var stopWatch = new Stopwatch();
            stopWatch.Start();
            try
            {
                Stack results = new Stack();

                foreach (var item in base.m_ExpressionTokens)
                {
                    Operand one = null;
                    Operand two = null;
                    try
                    {
                        if (item is IOperand)
                        {
                            results.Push(item);
                        }
                        else if (item is IOperator)
                        {
                            BoolOperand bool1;
                            BoolOperand bool2;

                            two = (Operand)results.Pop();

                            if (two is StringOperand)
                            {
                                // A name that is not a valid GUID makes the Guid constructor
                                // throw, which the catch below reports as an ArgumentException.
                                Guid schMemberID = new Guid((two as StringOperand).Name);

                                bool bool_2 = m_mapping[schMemberID].Evaluate(dateTime, Holidays, BusinessSchedules, mActivityname, mToken, mediaRecord);
                                bool2 = new BoolOperand("bo2", bool_2);
                            }
                            else
                            {
                                bool2 = (BoolOperand)two;
                            }

                            one = (Operand)results.Pop();

                            if (one is StringOperand)
                            {
                                Guid schMemberID = new Guid((one as StringOperand).Name);

                                bool bool_2 = m_mapping[schMemberID].Evaluate(dateTime, Holidays, BusinessSchedules, mActivityname, mToken, mediaRecord);
                                bool1 = new BoolOperand("bo1", bool_2);
                            }
                            else
                            {
                                bool1 = (BoolOperand)one;
                            }

                            var evaluated = ((IOperator)item).Eval(bool1, bool2);
                            results.Push(evaluated);
                        }
                    }
                    catch (Exception agrex)
                    {
                        throw new ArgumentException(agrex.Message);
                    }
                }

                // A balanced expression leaves exactly one entry; zero or several entries mean
                // operands and operators did not match up.
                if (results.Count != 1)
                {
                    throw new ArgumentException("Invalid expression.  Result stack contains more than 1 entry");
                }
                var result = (Operand)results.Pop();

                // An expression with a single member never meets an operator, so its GUID is
                // evaluated here.
                if (result is StringOperand)
                {
                    Guid schMemberID = new Guid((result as StringOperand).Name);

                    return m_mapping[schMemberID].Evaluate(dateTime, Holidays, BusinessSchedules, mActivityname, mToken, mediaRecord);
                }
                else
                {
                    return result.Value;
                }
            }
            finally
            {
                // Runs in finally, so the elapsed time is logged on both success and failure.
                stopWatch.Stop();
                Logger.Log(Level.Debug, global::Elderix.Routing.Common.Logging.ConversationLogExtensions.GetRedirectToken(mediaRecord),
                "[{0}] - ScheduleCondition time took: [{1} miliseconds]", mActivityname, stopWatch.ElapsedMilliseconds);
            }
        }

        #endregion
    }
}
