/*
 * Reports the fields of an SAP query, covering both its output columns and its selection
 * parameters. Exec loads the query, then collects one QueryField per output field and records each
 * field's position by name. It then walks the selection parameters. A parameter whose name matches
 * an output field fills that field's input index and possibly its description; any other parameter
 * becomes a new input field. Every collected field that has a name is emitted as one item.
 */
using System;
using System.Data.RsbCommon;
using Lookups;

namespace MelmeTro.SapOps {
  public class GetQueryInfo: SapQueryBase, RSBOperation {
    public string Info() {
      return "<rsb:info desc='Get columns and data from a table.'>" + SapQueryBase.NS + SapQueryBase.CONNECTION + SapQueryBase.IN_PROXY + SapQueryBase.IN_FIREWALL + SapQueryBase.COMMON_INPUTS + InputNameConstants.KeepConnect +
        "<input name='usergroup' desc='The user group to return queries for.' required='true' />" + 
        "<input name='query' desc='The name of the query.' required='true'/>" + 
        "<input name='workspace' desc='The workspace to use when executing the query.' values='Global,Local' default='Global'/>" +
        "<output name='queryname' desc='The name of the query.'/>" +
        "<output name='usergroup' desc='The user group the query is associated with.'/>" +
        "<output name='variant' desc='The variant associated with the query.'/></rsb:info>";
    }

    public void Exec(RSBContext ctx) {
      try {
        string usergroup;
        ColumnList fields;
        ColumnMap mappedFields;
        int i;
        string fieldCType;
        QueryField fieldInfo;
        int index;
        string sysMsg;
        try {
          Connect(ctx);
          
          usergroup = ctx.GetInput("usergroup");
          // An empty value or 'global' selects workspace 1, and 'local' selects 0; any other value
          // leaves the workspace unchanged.
          if(Conversions.IsNullOrEmpty(ctx.GetInput("workspace"))) {
            SapQuery1.setWorkspace(1);
          }
          else if(ctx.GetInput("workspace").ToLower().Equals("global")) {
            SapQuery1.setWorkspace(1);
          }
          else if(ctx.GetInput("workspace").ToLower().Equals("local")) {
            SapQuery1.setWorkspace(0);
          }
          SapQuery1.setQueryName(ctx.GetInput("query"));
          SapQuery1.setUserGroup(usergroup);

          // execute runs before getFieldCount and getParameterCount are read below.
          SapQuery1.execute();
          fields = new ColumnList();
          mappedFields = new ColumnMap();
          for(i = 0; i < SapQuery1.getFieldCount(); i++) {
            fieldCType = GetType(SapQuery1.getType(i));
            fieldInfo = new QueryField();
            fieldInfo.Name = SapQuery1.getFieldName(i);
            fieldInfo.FieldType = fieldCType;
            fieldInfo.Description = SapQuery1.getFieldDescription(i);
            fieldInfo.Decimals = SapQuery1.getDecimals(i);
            fieldInfo.InputIndex = "";
            fieldInfo.Length = SapQuery1.getLength(i);
            fieldInfo.FieldClass = "output";
            // Maps each field name to its position in fields, so that a selection parameter with
            // the same name can find and update that QueryField.
            mappedFields.Put(fieldInfo.Name, i);
            fields.Add(fieldInfo);
          }
          for(i = 0; i < SapQuery1.getParameterCount(); i++) {
            fieldInfo = new QueryField();
            // setSelIndex makes parameter i current; the parameterless getters that follow read
            // from it.
            SapQuery1.setSelIndex(i);
            if(mappedFields.ContainsKey(SapQuery1.getParameterName())) {
              // The stored position is converted back to an int through its string form.
              index = Conversions.ParseInt(""+mappedFields.Get(SapQuery1.getParameterName()));
              // This is the object already held in fields, so the edits below change what is
              // emitted; the QueryField created at the top of the loop is discarded.
              fieldInfo = (QueryField)fields.Get(index);
              fieldInfo.InputIndex = ""+SapQuery1.getInput();
              // The workspace value fills the description only when the output field has no
              // description of its own.
              if(!Conversions.IsNullOrEmpty(SapQuery1.getWorkSpace())) {
                if(Conversions.IsNullOrEmpty(fieldInfo.Description)) {
                  fieldInfo.Description = SapQuery1.getWorkSpace();
                }
              }
            }
            else {
              // An unmatched parameter becomes an input field; its type comes from getOption and
              // its ApiName from getHigh.
              fieldCType = GetType(SapQuery1.getOption());
              fieldInfo.Name = SapQuery1.getParameterName();
              fieldInfo.ApiName = SapQuery1.getHigh();
              fieldInfo.Description = SapQuery1.getWorkSpace();
              fieldInfo.FieldType = fieldCType;
              fieldInfo.InputIndex = ""+SapQuery1.getInput();
              fieldInfo.Length = SapQuery1.getLength();
              fieldInfo.FieldClass = "input";
              fields.Add(fieldInfo);
            }
          }
          // Output fields come first, in field order, followed by input-only parameters in
          // parameter order; entries with an empty name are skipped.
          for(i = 0; i < fields.Size(); i++) {
            fieldInfo = (QueryField)fields.Get(i);
            if(Conversions.IsNullOrEmpty(fieldInfo.Name))
              continue;
            ctx.SetOutput("fieldclass", fieldInfo.FieldClass );
            ctx.SetOutput("fieldname", fieldInfo.Name );
            ctx.SetOutput("fieldapiname", fieldInfo.ApiName );
            ctx.SetOutput("fielddescription", fieldInfo.Description );
            ctx.SetOutput("fieldtype", fieldInfo.FieldType );
            ctx.SetOutput("fieldinputindex", fieldInfo.InputIndex );
            ctx.SetOutput("fielddecimals", ""+fieldInfo.Decimals );
            ctx.SetOutput("fieldlength", ""+fieldInfo.Length );
            ctx.PushItem();
          }
        }
        catch(Exception ex) {
          sysMsg = ex.Message;
          // Any exception becomes an OperationException, using errorCode and errorMsg when
          // hasError is set and rfcurl is given, and the original message otherwise.
          if(hasError && !Conversions.IsNullOrEmpty(ctx.GetInput("rfcurl")) ) {
            throw new OperationException("ERROR[" + errorCode + "]" + errorMsg);
          }
          else {
            throw new OperationException(sysMsg); 
          }
        }
      }
      finally {
        SapQuery1.releaseResources();
      }
    }

    /// <summary>
    /// Holds one field's metadata. Every string defaults to empty and every number to 0, so values
    /// that are never set are output as '' or '0'.
    /// </summary>
    internal sealed class QueryField {
      public string FieldType = "";
      public string Description = "";
      public string ApiName = "";
      public string Name = "";
      public string FieldClass = "";
      public string InputIndex = "";
      public int Length = 0;
      public int Decimals = 0;

      public QueryField() {
        
      }
    } //End of internal class...
  }
}
