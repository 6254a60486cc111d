/*
 * Maps VariableCompareCondition to its 7.X-8.X namespace by calling Add for this type and then one
 * Update per property, most of them plain pass-throughs. No Update names Parent, and no PreProcess
 * is overridden. The inherited ChildrenToProcess still unions Parent into the children.
 */
using System;
using System.Xml;

using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Conditions
{
    [PFXmlVersion("7.X-8.X")]
    [PFXmlName("VariableCompareCondition", "clr-namespace:jaltaRen.Configuration.BusinessObjects.IntelligentQueue;assembly=jaltaRen.Configuration")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("pcbi", "clr-namespace:jaltaRen.Configuration.BusinessObjects.IntelligentQueue;assembly=jaltaRen.Configuration")]
    public class VariableCompareConditionSchema7000 : VariableCompareConditionSchema6000
    {
        public VariableCompareConditionSchema7000()
        {
            Add<VariableCompareConditionSchema7000>();
            // The 6.X constructor has already run its Add for the base type. Unlike
            // QueueConditionSchema7000, this constructor calls Add for its own type before the
            // Update calls.
            Update<VariableCompareConditionSchema7000>(ID, ID, Transformations.PassThroughGuid(context => Guid.NewGuid()));
            Update<VariableCompareConditionSchema7000>(xName, xName, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(LastModified, LastModified, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(Created, Created, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(DecisionType, DecisionType, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(Operator, Operator, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(VariableCompareConditionID, VariableCompareConditionID, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(Variable, Variable, Transformations.PassThroughValue);
            // As in the queue condition schema, GroupingData's entry gives DecisionType as its
            // second argument, next to DecisionType's own entry above.
            Update<VariableCompareConditionSchema7000>(GroupingData, DecisionType, Transformations.PassThroughValue);
            // OrderedIndex is the only property here passed through PassThroughInt(0);
            // SequenceNumber, whose default is also "0", passes through as text.
            Update<VariableCompareConditionSchema7000>(OrderedIndex, OrderedIndex, Transformations.PassThroughInt(0));
            Update<VariableCompareConditionSchema7000>(SequenceNumber, SequenceNumber, Transformations.PassThroughValue);
            Update<VariableCompareConditionSchema7000>(ValueToEvaluate, ValueToEvaluate, Transformations.PassThroughValue);
        }
    }
}
