/*
 * Moves restored version 7 data to version 8 in two ways. It renumbers the Type column of the
 * callflow and subroutine tables through a fixed map. It also rewrites the workflow files returned
 * by TransformerChain.GetWorkflowFiles, replacing the AgentId variable token and its GUID with the
 * AgentReporting token and GUID. Transform runs the two table updates first and the file rewrite
 * last. Legacy default workflows, keyed by GUID, each carry an expected type and are left alone
 * when they already have it.
 */
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Inqueue;
using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using jaltaRen.BAL;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RDL;
using jaltaRen.Xml.Utilities.Workflow;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace BackupRestorer.Transformations
{
	class Version7_to_Version8_Transformer : TransformerBase
	{
		private const string tblConfig_VWM_Callflow = "tblConfig_VWM_Callflow";
		private const string tblConfig_VWM_Subroutine = "tblConfig_VWM_Subroutine";

		/// <summary>
		/// Most version 7 types map to themselves. 5 to 8 fold back onto 3, 2, 1 and 4, 9 becomes
		/// 26, and 29 becomes 0. Types not in the map are left unchanged by the non-default branch.
		/// </summary>
		private static Dictionary<int, int> WorkflowTypeMap_7_To_8 = new Dictionary<int, int>()
		{
			{ 0, 0 },
			{ 1, 1 },
			{ 2, 2 },
			{ 3, 3 },
			{ 4, 4 },
			{ 5, 3 },
			{ 6, 2 },
			{ 7, 1 },
			{ 8, 4 },
			{ 9, 26 },
			{ 10, 10 },
			{ 11, 11 },
			{ 12, 12 },
			{ 13, 13 },
			{ 14, 14 },
			{ 15, 15 },
			{ 16, 16 },
			{ 17, 17 },
			{ 18, 18 },
			{ 19, 19 },
			{ 20, 20 },
			{ 21, 21 },
			{ 22, 22 },
			{ 23, 23 },
			{ 24, 24 },
			{ 25, 25 },
			{ 26, 26 },
			{ 27, 27 },
			{ 28, 28 },
			{ 29, 0 }
        };

		/// <summary>
		/// Expected version 8 type for each legacy default workflow; a row with one of these keys
		/// is remapped only when its current Type differs.
		/// </summary>
		private static readonly Dictionary<Guid, int> mDefaultWorkflowTypes = new Dictionary<Guid, int>()
		{
			{ TransformerChain.Legacy_DefaultAbandonCallbackWorkflowId, 3 },
			{ TransformerChain.Legacy_DefaultCallbackOutboundWorkflowId, 3 },
			{ TransformerChain.Legacy_DefaultVoiceCallbackInboundWorkflowId, 26 },
			{ TransformerChain.Legacy_DefaultVoiceCallbackWorkflowId, 3 },
			{ TransformerChain.Legacy_DefaultWebWorkflowId, 3 }
		};

		protected override void Transform(DataSet rawData, DataSet transformedData)
		{
			UpdateCallfowWorkflowTypes(transformedData);
			UpdateSubroutineWorkflowTypes(transformedData);
			ReplaceReferencesOfAgentIdVariableWithAgentReportingVariable();
		}

		private void ReplaceReferencesOfAgentIdVariableWithAgentReportingVariable()
		{
			Logger.Log(this, Level.Info, "ReplaceReferencesOfAgentIdVariableWithAgentReportingVariable - Executing...");

			foreach (var entry in TransformerChain.GetWorkflowFiles())
			{
				Logger.Log(this, Level.Info, "{0}", entry.Key.FullName);

				// Each file is read whole and written back as UTF-8. The token is matched in its
				// XML-escaped form, so an unescaped <<AgentId>> is not replaced. Replace is
				// case-sensitive, which is why the GUID is replaced in both its upper- and
				// lower-case forms.
				string contents = File.ReadAllText(entry.Key.FullName, Encoding.UTF8);

				contents = contents.Replace("&lt;&lt;AgentId&gt;&gt;", "&lt;&lt;AgentReporting&gt;&gt;");
				contents = contents.Replace("4E0E2C2B-FDAE-424C-9A32-53199B71BD90", "3D0E5562-34C5-45BC-BBD9-DE1BC29BE0E8");
				contents = contents.Replace("4e0e2c2b-fdae-424c-9a32-53199b71bd90", "3d0e5562-34c5-45bc-bbd9-de1bc29be0e8");

				File.WriteAllText(entry.Key.FullName, contents, Encoding.UTF8);
			}

			Logger.Log(this, Level.Info, "ReplaceReferencesOfAgentIdVariableWithAgentReportingVariable - Complete");
		}

		private static void UpdateCallfowWorkflowTypes(DataSet aTransformedData)
		{
			foreach (DataRow callflow in aTransformedData.Tables[tblConfig_VWM_Callflow].Rows)
			{
				// Pkey and Type must be non-null in every row, because Field<Guid> and Field<int>
				// throw on DBNull.
				Guid pkey = callflow.Field<Guid>("Pkey");
				int type = callflow.Field<int>("Type");

				// Example: a legacy default whose expected type is 26 and whose current Type is 9
				// is mapped to 26; with Type 26 it is left as is.
				if (mDefaultWorkflowTypes.ContainsKey(pkey))
				{
					if (type != mDefaultWorkflowTypes[pkey])
					{
						callflow["Type"] = WorkflowTypeMap_7_To_8[type];
					}
				}
				else if (WorkflowTypeMap_7_To_8.ContainsKey(type) && WorkflowTypeMap_7_To_8[type] != type)
				{
					callflow["Type"] = WorkflowTypeMap_7_To_8[type];
				}
			}
		}

		/// <summary>
		/// Applies the same rules as UpdateCallfowWorkflowTypes to the subroutine table.
		/// </summary>
		private static void UpdateSubroutineWorkflowTypes(DataSet aTransformedData)
		{
			foreach (DataRow subroutine in aTransformedData.Tables[tblConfig_VWM_Subroutine].Rows)
			{
				Guid pkey = subroutine.Field<Guid>("Pkey");
				int type = subroutine.Field<int>("Type");

				if (mDefaultWorkflowTypes.ContainsKey(pkey))
				{
					if (type != mDefaultWorkflowTypes[pkey])
					{
						subroutine["Type"] = WorkflowTypeMap_7_To_8[type];
					}
				}
				else if (WorkflowTypeMap_7_To_8.ContainsKey(type) && WorkflowTypeMap_7_To_8[type] != type)
				{
					subroutine["Type"] = WorkflowTypeMap_7_To_8[type];
				}
			}
		}
	}
}
