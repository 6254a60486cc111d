/*
 * Relates one target record to one or more other records by filling a request item and handing it
 * to the mscrmv2ExecuteRequest operation. Exec first runs CommonSetup, which creates _input and
 * sets _useCRMV4. It then writes numbered ParamName/ParamType/ParamValue attributes in either the
 * CRM 2011 shape (an AssociateRequest carrying an EntityReferenceCollection) or the CRM 4.0 shape
 * (an AssociateEntitiesRequest with two monikers and a relationship name). Items returned by the
 * call reach FireItem, are buffered in _entities, and are pushed as output rows once the call
 * returns.
 */
using System;

using MelmeTro.Mscrmv2;
using MelmeTro;
using CertificateValidation;

namespace MelmeTro.DynamicscrmadoOps
{
    public class AssociateRequest : Core, RSBOperation, RSBCallback
    {

        /// <summary>
        /// Filled by FireItem during ctx.Call and read back in Exec after the call, so output rows
        /// are emitted only once the whole request has finished.
        /// </summary>
        private DigestList _entities = new DigestList();


        //
        // Execute operation
        //
        public void Exec(RSBContext ctx)
        {
            RSBLanguageService ls =
                (RSBLanguageService)ctx.GetService(
                            "language.service");

            RSBItem connection = ls.GetItem("_connection");
            // Must run before the _useCRMV4 test and every _input.SetAttr below, since it creates
            // _input and sets that flag.
            CommonSetup(ctx,false);

            // Ids and logical names are paired by index, so their counts must match and at least
            // one pair is needed. For example, 2 ids with 1 logical name, or 0 of each, are
            // rejected.
            if (ctx.GetInputCount("relatedentityid") !=
                  ctx.GetInputCount("relatedentitylogicalname")
                       ||  ctx.GetInputCount("relatedentityid") == 0)
            {
                throw new ConnectorException(
                            "The number of inputs for RelatedEntityId and RelatedEntityLogicalName "
                            + "must match and must be greater than 0.");
            }

            if (!_useCRMV4)
            {
                _input.SetAttr("requestname", "AssociateRequest");
                _input.SetAttr("crmsdk", "CRM 2011");

                String targetid = ctx.GetInput("targetid");
                // Only an id that both starts with { and ends with } goes through TextHelper.J;
                // any other id is used as given. The same test is applied to each related id and
                // in the CRM 4.0 branch.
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

                // Raw XML for the RelatedEntities parameter: one b:EntityReference per
                // id/logical-name pair, inside a c:value element typed as
                // EntityReferenceCollection. It is sent with parameter type Rawxml.
                String xml = "            <c:value i:type=\"b:EntityReferenceCollection\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:b=\"http://schemas.microsoft.com/xrm/2011/Contracts\" xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">\r\n";
                for (int i = 0; i < ctx.GetInputCount("relatedentityid"); i++)
                {

                    string relatedentityid = ctx.GetInput("relatedentityid", i);
                    if (relatedentityid.StartsWith("{") && relatedentityid.EndsWith("}"))
                    {
                        relatedentityid = TextHelper.J(relatedentityid, 1, relatedentityid.Length - 1);
                    }
                    string relatedentitylogicalname = ctx.GetInput("relatedentitylogicalname", i);
                    // Logical names are lowercased in this branch only; the CRM 4.0 branch sends
                    // the target and related logical names as given.
                    relatedentitylogicalname = relatedentitylogicalname.ToLower();
                    xml = xml + "              <b:EntityReference>\r\n                <b:Id>" +
                                StringHelper.HJ(relatedentityid) + "</b:Id>\r\n                <b:LogicalName>" +
                                        StringHelper.HJ(relatedentitylogicalname) + "</b:LogicalName>\r\n                <b:Name i:nil=\"true\"/>\r\n              </b:EntityReference>\r\n";

                }
                xml = xml + "            </c:value>\r\n";
                _input.SetAttr("ParamName#3", "RelatedEntities");
                _input.SetAttr("ParamType#3", "Rawxml");
                _input.SetAttr("ParamValue#3", xml);
                _input.SetAttr("EntityPath", "/Envelope/Body/ExecuteResponse/ExecuteResult");
            }
            else
            {

                // The CRM 4.0 request carries a single pair of monikers, so more than one related
                // id is refused. The earlier count check already guarantees at least one.
                if (ctx.GetInputCount("relatedentityid") > 1)
                {
                    throw new ConnectorException(
                             "Only one entity may be related at a time in the CRM 4.0 SDK.");
                }

                _input.SetAttr("requestname", "AssociateEntitiesRequest");
                _input.SetAttr("crmsdk", "CRM 4.0");

                String targetid = ctx.GetInput("targetid");
                if (targetid.StartsWith("{") && targetid.EndsWith("}"))
                {
                    targetid = TextHelper.J(targetid, 1, targetid.Length - 1);
                }

                _input.SetAttr("ParamName#1", "Moniker1");
                _input.SetAttr("ParamType#1", "Rawxml");
                String xml = "\r\n          <Id xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">" +
                             StringHelper.HJ(targetid) + "</Id>\r\n" +
                             "          <Name xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">" +
                                            StringHelper.HJ(ctx.GetInput("targetlogicalname")) + "</Name>\r\n";
                _input.SetAttr("ParamValue#1", xml);

                // With exactly one related id allowed here, this id and the logical name read at
                // index 0 make up the single Moniker2 pair.
                String relatedentityid = ctx.GetInput("relatedentityid");
                if (relatedentityid.StartsWith("{") && relatedentityid.EndsWith("}"))
                {
                    relatedentityid = TextHelper.J(relatedentityid, 1, relatedentityid.Length - 1);
                }

                _input.SetAttr("ParamName#2", "Moniker2");
                _input.SetAttr("ParamType#2", "Rawxml");
                xml = "\r\n          <Id xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">" +
                        StringHelper.HJ(relatedentityid) +
                        "</Id>\r\n          <Name xmlns=\"http://schemas.microsoft.com/crm/2006/CoreTypes\">" +
                            StringHelper.HJ(ctx.GetInput("relatedentitylogicalname", 0)) + "</Name>\r\n";
                _input.SetAttr("ParamValue#2", xml);

                _input.SetAttr("ParamName#3", "RelationshipName");
                _input.SetAttr("ParamType#3", "Relationship");
                _input.SetAttr("ParamValue#3", ctx.GetInput("relationshipname"));

                _input.SetAttr("EntityPath", "/Envelope/Body/ExecuteResponse/Response");

            }

            // This instance is passed as the callback; its FireItem buffers each returned item in
            // _entities, which the loop below reads.
            ctx.Call("mscrmv2ExecuteRequest",
                         _input,
                            this);

            // Emits one output row per buffered record: each pass fills the current output item's
            // record from the buffered one, then calls PushItem. If nothing was buffered, no row
            // is pushed.
            for (int i = 0; i < _entities.Ug(); i++)
            {
                CrmRecord entity = (CrmRecord)_entities.UX(i);
                CrmRecord newEntity = ((ItemWrapper)ctx.GetOutputItem()).UN();
                newEntity.Uo(entity.Ug());
                newEntity.Ua(entity.UZ());
                ctx.PushItem();
            }
        }

        public string Info()
        {
            InfoBuilder info = new InfoBuilder();
            // The # suffix on relatedentityid and relatedentitylogicalname marks them as
            // repeatable inputs, matching the indexed reads in Exec.
            info.Uf("<rsb:info                     desc='Executes an associate request.'>");
            info.Uf("<input name='relationshipname'       desc='Name of the relationship to be used for the association.'   required='true' />");
            info.Uf("<input name='targetid'               desc='Id of the target to add associations to.'                   required='true'/>");
            info.Uf("<input name='targetlogicalname'      desc='The logical name of the target to add associations to.'     required='true' />");
            info.Uf("<input name='relatedentityid#'              desc='Id of an entity to relate to the target.'            required='true' />");
            info.Uf("<input name='relatedentitylogicalname#'     desc='Logical name of the entity to relate to the target.' required='true' />");
            info.Uf("<input name='*'               desc='Inputs may vary for various operations.' />");
            info.Uf("<output name='id'             desc='Id of the returned entity.' />");
            info.Uf("<output name='*'              desc='Entities may be returned with many values.' />");
            info.Uf("</rsb:info>");
            return info.HU();
        }


        public void FireItem(RSBItem item)
        {
            // The item must be an ItemWrapper, or the cast throws InvalidCastException. Its record
            // is kept until Exec emits it after the call.
            CrmRecord entity = ((ItemWrapper)item).UN();
            _entities.Add(entity);
        }

    }

}
