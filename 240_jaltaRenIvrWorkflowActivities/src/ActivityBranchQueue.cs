/*
 * Defines a branch activity whose condition is a queue condition. It exposes the condition's
 * expression as a read-only designer property and checks that the condition's queue ID names a
 * known queue, queue group or call variable. The attributes attach ActivityBranchQueueValidator,
 * which calls Validate during workflow validation, and ActivityBranchQueueDesigner, which edits
 * the condition and trims the property grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime.Configuration;
using System.Workflow.Runtime.DebugEngine;
using System.Workflow.Runtime.Hosting;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Common.Configuration;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Ivr.Workflow.Activities.Decisions.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Branch;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using Microsoft.Crm.Sdk;
using Microsoft.Crm.SdkTypeProxy;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using QueueCollection = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueCollection;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityValidator(typeof(ActivityBranchQueueValidator))]
    [Designer(typeof(ActivityBranchQueueDesigner))]
    public class ActivityBranchQueue : Telephony.Branch.ActivityBranchTelephony
    {
        /// <summary>
        /// Gets the expression of the queue condition
        /// </summary>
        /// <value>The expression of the queue condition</value>
        [GlobalizedProperty("Expression", Description = "Desc_Expression", Table = "jaltaRen.Ivr.Workflow.Activities.MyResource")]
        [Browsable(true)]
        [Category("Condition")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Expression
        {
            // Returns an empty string if Condition is not a ConditionQueue.
            get
            {
                var condition = Condition as ConditionQueue;
                if (condition == null)
                    return string.Empty;
                return condition.Expression.ToString();
            }
        }

        public ActivityBranchQueue()
        {
        }

        /// <summary>
        /// Returns a list, not a collection, so the validator can append the errors to its own; an
        /// empty list means the branch passed. Unlike Expression, this uses a direct cast, so a
        /// Condition of another type throws InvalidCastException. Only a null Condition returns the
        /// empty list early.
        /// </summary>
        public List<ValidationError> Validate()
        {
            var retValue = new List<ValidationError>();
            var condition = (ConditionQueue)Condition;
            if (condition == null)
                return retValue;

            // queue
            if (condition.QueueId.Equals(System.Guid.Empty) ||
                jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<QueueCollection>().FindByID(condition.QueueId) == null &&
                jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<QueueGroupCollection>().FindByID(condition.QueueId) == null &&
                jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection>().FindByID(condition.QueueId) == null)
            {
                // Reached when the ID is Guid.Empty, or when it matches no entry in any of the
                // three lookup lists. Because && binds tighter than ||, an ID found only among
                // call variables still passes. The arguments are the error text, error number 100,
                // false for an error rather than a warning, and the property name reported with
                // it.
                var error = new ValidationError(Resource.QueueNotAssigned, 100, false, "Queue ID");
                retValue.Add(error);
            }

            return retValue;
        }
    }
}
