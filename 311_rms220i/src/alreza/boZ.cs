/*
 * Builds an ExecuteWorkflow request from the entityid and workflowid inputs and stores its name
 * and XML body in this.m; J defers to the base class, which calls tK.
 */
using EvdeFen.Sql;

namespace alreza
{
	internal class boZ : bFZ, by, eV
	{
		public string h()
		{
			bIa info = new bIa();
			info.tx("<rsb:info                     desc='Executes an execute workflow request.'>");
			info.tx("<input name='entityid'       desc='Name of the relationship to be used for the association.'   required='true' />");
			info.tx("<input name='workflowid'               desc='Id of the target to add associations to.'                   required='true'/>");
			info.tx("<input name='*'               desc='Inputs may vary for various operations.' />");
			info.tx("<output name='id'             desc='Id of the returned entity.' />");
			info.tx("<output name='*'              desc='Entities may be returned with many values.' />");
			info.tx("</rsb:info>");
			string result = info.ToString();
			return result;
		}

		public void J(bau input)
		{
			base.J(input);
		}

		/// <summary>
		/// The two parameters use slots 0 and 1 of one collection, each with name, type and value,
		/// and bog.e serializes them before they are placed inside the Parameters wrapper element.
		/// </summary>
		protected internal override void tK(bau input)
		{
			this.m.Ab("requestname", "ExecuteWorkflow");
			// Both ids pass through d before use; tK assumes the required inputs are present.
			string entityId = this.d(input.ov("entityid"));
			string workflowId = this.d(input.ov("workflowid"));
			bCy parameters = input.oP();
			parameters.fA("paramname", "EntityId", 0);
			parameters.fA("paramtype", "uniqueidentifier", 0);
			parameters.fA("paramvalue", entityId, 0);
			parameters.fA("paramname", "WorkflowId", 1);
			parameters.fA("paramtype", "uniqueidentifier", 1);
			parameters.fA("paramvalue", workflowId, 1);
			string parametersXml = bog.e(parameters);
			string template = "\n         <b:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">             {0}\n         </b:Parameters>";
			this.m.Ab("requestbody", Cr.Wo(template, new string[] { parametersXml }));
		}
	}
}
