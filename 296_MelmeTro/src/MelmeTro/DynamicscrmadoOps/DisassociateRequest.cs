/*
 * Removes associations between a target record and one or more related records through
 * "mscrmv2ExecuteRequest". Exec first requires equal, non-zero counts of relatedentityid and
 * relatedentitylogicalname inputs. It then fills _input in one of two parameter shapes chosen by
 * _useCRMV4. The CRM 2011 shape is a DisassociateRequest with Target, Relationship and a raw-XML
 * collection holding one reference per related pair. The CRM 4.0 shape is a
 * DisassociateEntitiesRequest with two raw-XML monikers and accepts exactly one related record.
 * Response records arrive through FireItem into results and are each copied to an output row.
 */
using System;

namespace MelmeTro.DynamicscrmadoOps {
public class DisassociateRequest : Core, RSBOperation, RSBCallback {
		/// <summary>
		/// Collects the records FireItem receives during ctx.Call; Exec reads them after the call
		/// returns.
		/// </summary>
		private DigestList results = new DigestList();
		
		public void Exec(RSBContext ctx) {
			RSBLanguageService languageService = (RSBLanguageService) ctx.GetService("language.service");
			RSBItem connection = languageService.GetItem("_connection");
			CommonSetup(ctx, false);							
			// For example, two ids with one logical name, or no ids at all, raise this exception
			// before any request is built.
			if (ctx.GetInputCount("relatedentityid") != ctx.GetInputCount("relatedentitylogicalname") || ctx.GetInputCount("relatedentityid") == 0) {
				throw new ConnectorException("The number of inputs for RelatedEntityId and RelatedEntityLogicalName must match and must be greater than 0.");
			}
			if (!_useCRMV4) {
				_input.SetAttr("requestname", "DisassociateRequest");
				_input.SetAttr("crmsdk", "CRM 2011");
				string targetid = ctx.GetInput("targetid");
				// Ids wrapped in { } are passed to TextHelper.J with 1 and Length - 1, the
				// positions inside the braces; any other id is used as given.
				if (targetid.StartsWith("{") && targetid.EndsWith("}"))
				{
					targetid = TextHelper.J(targetid, 1, targetid.Length - 1);
				}
				_input.SetAttr("ParamName#1", "Target");
				_input.SetAttr("ParamType#1", "Lookup");
				_input.SetAttr("ParamValue#1", targetid);
				_input.SetAttr("ParamLogicalName#1", ctx.GetInput("targetlogicalname"));
				_input.SetAttr("ParamName#2", "Relationship");
				_input.SetAttr("ParamType#2", "Relationship");
				_input.SetAttr("ParamValue#2", ctx.GetInput("relationshipname"));
				
				// Opening element of the reference collection. One EntityReference per id and name
				// pair is appended in input order, and the closing element after the loop must
				// follow them.
				string rawxml = "            <c:value i:type=\"b:EntityReferenceCollection\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\r\n";
				for (int i = 0; i < ctx.GetInputCount("relatedentityid"); i++) 
				{
					string relatedentityid = ctx.GetInput("relatedentityid", i);
					if (relatedentityid.StartsWith("{") && relatedentityid.EndsWith("}"))
					{
						relatedentityid = TextHelper.J(relatedentityid, 1, relatedentityid.Length - 1);
					}
					string relatedentitylogicalname = ctx.GetInput("relatedentitylogicalname", i);
					// Logical names are lowercased only in the 2011 shape; the 4.0 branch sends
					// them as given.
					relatedentitylogicalname = relatedentitylogicalname.ToLower();
					rawxml = rawxml
						+ "              <b:EntityReference>\r\n"
						+ "                <b:Id>" + StringHelper.HJ(relatedentityid) + "</b:Id>\r\n"
						+ "                <b:LogicalName>" + StringHelper.HJ(relatedentitylogicalname) + "</b:LogicalName>\r\n"
						+ "                <b:Name i:nil=\"true\"/>\r\n"
						+ "              </b:EntityReference>\r\n";
				}
				rawxml = rawxml + "            </c:value>\r\n";
				_input.SetAttr("ParamName#3", "RelatedEntities");
				_input.SetAttr("ParamType#3", "Rawxml");
				_input.SetAttr("ParamValue#3", rawxml);
				// The two shapes read their results from different response paths: ExecuteResult
				// here, Response in the 4.0 branch.
				_input.SetAttr("EntityPath", "/Envelope/Body/ExecuteResponse/ExecuteResult");
			}
			else {
				// The 4.0 shape carries a single related moniker, so more than one pair is
				// rejected; index 0 is the only one used.
				if (ctx.GetInputCount("relatedentityid") > 1)
					throw new ConnectorException("Only one entity may be related at a time in the CRM 4.0 SDK.");
				_input.SetAttr("requestname", "DisassociateEntitiesRequest");
				_input.SetAttr("crmsdk", "CRM 4.0");
				string targetid = ctx.GetInput("targetid");
				if (targetid.StartsWith("{") && targetid.EndsWith("}"))
				{
					targetid = TextHelper.J(targetid, 1, targetid.Length - 1);
				}
				_input.SetAttr("ParamName#1", "Moniker1");
				_input.SetAttr("ParamType#1", "Rawxml");
				string rawxml = "\r\n          <Id xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">"
					+ StringHelper.HJ(targetid) + "</Id>\r\n"
					+ "          <Name xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">"
					+ StringHelper.HJ(ctx.GetInput("targetlogicalname"))
					+ "</Name>\r\n";
				_input.SetAttr("ParamValue#1", rawxml);
				string relatedentityid = ctx.GetInput("relatedentityid");
				if (relatedentityid.StartsWith("{") && relatedentityid.EndsWith("}"))
				{
					relatedentityid = TextHelper.J(relatedentityid, 1, relatedentityid.Length - 1);
				}
				_input.SetAttr("ParamName#2", "Moniker2");
				_input.SetAttr("ParamType#2", "Rawxml");
				rawxml = "\r\n          <Id xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">"
					+ StringHelper.HJ(relatedentityid) + "</Id>\r\n"
					+ "          <Name xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">"
					+ StringHelper.HJ(ctx.GetInput("relatedentitylogicalname", 0))
					+ "</Name>\r\n";
				_input.SetAttr("ParamValue#2", rawxml);
				_input.SetAttr("ParamName#3", "RelationshipName");
				_input.SetAttr("ParamType#3", "Relationship");
				_input.SetAttr("ParamValue#3", ctx.GetInput("relationshipname"));
				_input.SetAttr("EntityPath", "/Envelope/Body/ExecuteResponse/Response");
			}
			// FireItem fills results during this call, so the output loop below sees every
			// returned record.
			ctx.Call("mscrmv2ExecuteRequest", _input, this);
			for (int i = 0; i < results.Ug(); i++)
			{
				CrmRecord item = (CrmRecord) results.UX(i);
				// Each result record is copied into the context's current output item before
				// PushItem, giving one output row per record.
				CrmRecord outItem = ((ItemWrapper) ctx.GetOutputItem()).UN();
				outItem.Uo(item.Ug());
				outItem.Ua(item.UZ());
				ctx.PushItem();	
			}
		}
		
		/// <summary>
		/// Inputs ending in # are repeatable and are read by index in Exec.
		/// </summary>
		public string Info() {
			InfoBuilder result = new InfoBuilder();
			result.Uf("<rsb:info                            desc='Executes a disassociate request.'>");
			result.Uf("<input name='relationshipname'       desc='Name of the relationship to be used for the disassociation.'        required='true' />");
			result.Uf("<input name='targetid'               desc='Id of the target to remove associations from.'                      required='true'/>");
			result.Uf("<input name='targetlogicalname'      desc='The logical name of the target to remove associations from.'        required='true' />");
			result.Uf("<input name='relatedentityid#'              desc='Id of an entity to disassociate from the target.'            required='true' />");
			result.Uf("<input name='relatedentitylogicalname#'     desc='Logical name of the entity to disassociate from the target.' required='true' />");
			result.Uf("<input name='*'                      desc='Inputs may vary for various operations.' />");
			result.Uf("<output name='id'                    desc='Id of the returned entity.' />");
			result.Uf("<output name='*'                     desc='Entities may be returned with many values.' />");
			result.Uf("</rsb:info>");
			return result.HU();
		}
		
		public void FireItem(RSBItem item)
		{
			CrmRecord record = ((ItemWrapper) item).UN();
			results.Add(record);
		}
	}
}
