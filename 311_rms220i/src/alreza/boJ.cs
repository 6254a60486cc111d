/*
 * Builds an AssociateRequest and sends it through bFZ's flow. tK sets requestname, fills indexed
 * parameter entries for Target, Relationship and RelatedEntities, and adds per-index related
 * entity fields. It serializes them with bog.e and wraps the result in a Parameters element as
 * requestbody. J only delegates to bFZ.J, which calls Y before tK runs.
 */
using System;
using System.Data.SqlClient;

using EvdeFen.Sql;

namespace alreza
{
internal class boJ : bFZ, by, eV {
    public string h() {
      bIa info = new bIa();
      info.tx("<rsb:info                     desc='Executes an associate request.'>");
      info.tx("<input name='relationshipname'       desc='Name of the relationship to be used for the association.'   required='true' />");
      info.tx("<input name='targetid'               desc='Id of the target to add associations to.'                   required='true'/>");
      info.tx("<input name='targetlogicalname'      desc='The logical name of the target to add associations to.'     required='true' />");
      info.tx("<input name='relatedentityid#'              desc='Id of an entity to relate to the target.'            required='true' />");
      info.tx("<input name='relatedentitylogicalname#'     desc='Logical name of the entity to relate to the target.' required='true' />");
      info.tx("<input name='*'               desc='Inputs may vary for various operations.' />");
      info.tx("<output name='id'             desc='Id of the returned entity.' />");
      info.tx("<output name='*'              desc='Entities may be returned with many values.' />");
      info.tx("</rsb:info>");
      return info.ToString();
    }
    
    public void J(bau context) {
      base.J(context);
    }

    /// <summary>
    /// Replaces the base tK, so Y is not run a second time here; the values it needs were set by
    /// bFZ.J.
    /// </summary>
    protected internal override void tK(bau context) {
      m.Ab("requestname", "AssociateRequest");
    
      // d strips surrounding braces, so ids given as "{...}" reach the request without them.
      string targetId = d(context.ov("targetid"));
      string targetLogicalName = context.ov("targetlogicalname");

      bCy parameters = context.oP();
    
      // Fixed params
      parameters.fA("paramname", "Target", 0);
      parameters.fA("paramtype", "Lookup", 0);
      parameters.fA("paramvalue", targetId, 0);
      parameters.fA("paramlogicalname", targetLogicalName, 0);

      string relationshipName = context.ov("relationshipname");
    
      parameters.fA("paramname", "Relationship", 1);
      parameters.fA("paramtype", "Relationship", 1);
      parameters.fA("paramvalue", relationshipName, 1);

      // RelatedEntities variable list.
      int relatedCount = context.of("relatedentityid");
      parameters.fA("paramname", "RelatedEntities", 2);
      parameters.fA("paramtype", "EntityReferenceCollection", 2);

      for (int index = 0; index < relatedCount; index++) {
        string relatedName = context.Pm("relatedentityname", index);
        string relatedId = d(context.Pm("relatedentityid", index));
        string relatedLogicalName = context.ov("relatedentitylogicalname").ToLower();

        parameters.fA("relatedid", relatedId, index);
        parameters.fA("relatedname", relatedName, index);
        parameters.fA("relatedLogicalname", relatedLogicalName, index);
      }
      // The serialized parameter entries are inserted at {0} of the wrapper template through
      // Cr.Wo.
      string body = bog.e(parameters);
    
      m.Ab("requestbody", Cr.Wo("\n         <b:Parameters xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\">             {0}\n         </b:Parameters>", body));
    }
}
}
