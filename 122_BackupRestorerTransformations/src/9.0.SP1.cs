/*
 * Adds one boolean System-category call variable, IsContinuingCase, to the transformed data
 * through TransformUtil.CreateVariable. The raw data is not read.
 */
using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Data;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Security;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Transformer for 9.0 SP1.
    /// Encapsulates all transformations for 9.0 SP1 DB Schema changes once these are stable.
    /// </summary>
    class Version9_0SP1Transformer : TransformerBase
    {
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            CreateSystemCallVariables(aTransformedData);
        }

        private static void CreateSystemCallVariables(DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Create IsContinuingCase System Variable");
            // The arguments follow the same positional pattern as the other system variables: a
            // name, the type, the category, a description key built as the name plus
            // "Description", and the group "System".
            TransformUtil.CreateVariable(aTransformedData, SystemVariableConstants.IsContinuingCase, VariableType.Boolean, CategoryType.System, "IsContinuingCaseDescription", "System", false, DateFormatType.None, TimeFormatType.None, true, false);
        }
    }
}
