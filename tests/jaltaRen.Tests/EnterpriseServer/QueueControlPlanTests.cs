using System;
using System.Reflection;
using System.Runtime.Serialization;
using jaltaRen.QueueControlLib;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// Plan conditions join left to right: "A OR B AND C" is (A OR B) AND C, so a true A must not
    /// end the evaluation while an AND follows.
    /// </summary>
    public class QueueControlPlanTests
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        [Fact]
        public void TrueOrFollowedByFalseAndIsBelowThreshold()
        {
            Assembly lib = typeof(Queue).Assembly;
            Type planType = lib.GetType("jaltaRen.QueueControlLib.QueueControlPlan");
            Type nodeType = lib.GetType("jaltaRen.QueueControlLib.QueueControlConditionNode");
            Type pairType = lib.GetType("jaltaRen.QueueControlLib.PlanDevicePair");
            object callsWaiting = Enum.Parse(planType.GetNestedType("VariableTypes"), "CALLS_WAITING_IN_QUEUE");
            object greaterThan = Enum.Parse(nodeType.GetNestedType("COMPARISON_OPERATOR"), "GREATER_THAN");
            Type logical = nodeType.GetNestedType("LOGICAL_OPERATOR");

            // 10 calls waiting: A (> 5) is true, B and C (> 100) are false.
            Array nodes = Array.CreateInstance(nodeType, 3);
            nodes.SetValue(Activator.CreateInstance(nodeType, Guid.Empty, 0, callsWaiting, greaterThan, 5, Enum.Parse(logical, "OR")), 0);
            nodes.SetValue(Activator.CreateInstance(nodeType, Guid.Empty, 1, callsWaiting, greaterThan, 100, Enum.Parse(logical, "AND")), 1);
            nodes.SetValue(Activator.CreateInstance(nodeType, Guid.Empty, 2, callsWaiting, greaterThan, 100, Enum.Parse(logical, "AND")), 2);

            object plan = FormatterServices.GetUninitializedObject(planType);
            planType.GetField("m_arrDynamicConditions", Members).SetValue(plan, nodes);
            var queue = (Queue)FormatterServices.GetUninitializedObject(typeof(Queue));
            typeof(Queue).GetField("m_nCallsWaiting", Members).SetValue(queue, 10);
            object pair = FormatterServices.GetUninitializedObject(pairType);
            pairType.GetField("m_MonitorQueue", Members).SetValue(pair, queue);

            bool above = (bool)planType.GetMethod("IsAboveMaxThreshold", Members).Invoke(plan, new[] { pair });

            Assert.False(above);
        }
    }
}
