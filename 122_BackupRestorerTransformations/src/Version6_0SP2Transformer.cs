/*
 * Applies three changes to the transformed backup, all delegated to TransformUtil. It adds the
 * <<ZENVAFENOnlineStatus>> string system variable, turns write-back on by default, and converts
 * the standard reports with the listed IDs to RDL. The two private methods are thin wrappers; the
 * raw data is passed along but never read.
 */
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Reporting;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using System;
using System.Collections.Generic;
using System.Data;

namespace BackupRestorer.Transformations
{
	/// <summary>
	/// Transforms the Backup Data from Version 6.0 SP2 to the latest version.
	/// </summary>
	class Version6_0SP2Transformer : TransformerBase
	{
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            CreateSystemCallVariables(aRawData, aTransformedData);
            SetWriteBackOnByDefault(aRawData, aTransformedData);
            // Only reports whose IDs appear in this list are converted.
            TransformUtil.ConvertStandardReportToRDL(aTransformedData, new List<int> { 63, 74, 117, 65, 75, 334, 335, 71, 78 });

        }

        /// <summary>
        /// The variable's name, String type, description key and true flag are passed unchanged to
        /// TransformUtil.CreateSystemVariable.
        /// </summary>
        private void CreateSystemCallVariables(DataSet aRawData, DataSet aTransformedData)
		{
            //Add variable for ZENVAFEN online status
            TransformUtil.CreateSystemVariable(aTransformedData, "<<ZENVAFENOnlineStatus>>", VariableType.String, "ZENVAFENOnlineStatusDescription", true);

        }

        private void SetWriteBackOnByDefault(DataSet aRawData, DataSet aTransformedData)
        {
            TransformUtil.SetWriteBackOnByDefault(aTransformedData);
        }

	}
}
