/*
 * Three operation handlers share one pattern. Each h sets parameters in bgv from the context and
 * then passes itself as the Pe argument of a nested call, and nj handles each row that call
 * returns. DJD asks for deleted rows of the statement's table between two SystemModstamp bounds.
 * DJi lists tables and drops non-queryable ones unless H is set. DJf turns each field description
 * into a column metadata row and may add two pseudo columns at the end. j returns the rsb:info
 * description text, or an empty string for DJf.
 */
using System;
namespace rfo160R {
  class DJD : Dgc, DS, Pe {
    public void h(DDX Context) {
      G(Context);

      bgv.gd("objectname", bgw.GetStatement().GetTableName());
      // When iu.Up rejects the start value, the request stops here with iB. Its message shows the
      // expected GETDELETED ... WHERE SystemModstamp > form, and no default start is put in its
      // place.
      var startDate = this.R.L();
      if (iu.Up(startDate)){
          throw new iB("InvalidGetDeletedQuery", "The SystemModstamp must be specified to get deleted rows. Please use the query of the form: GETDELETED FROM [TableName] WHERE SystemModstamp > 2013-05-10T15:00:00.");
      }
      bgv.gd("startdate", startDate);
      var endDate = this.R.U();
      // A rejected end value is not an error, unlike the start. The end falls back to the current
      // time from ic.G(), formatted by sr with an empty argument.
      if (iu.Up(endDate)){
         var now = ic.G();
         bgv.gd("enddate", now.sr(""));
      } else {
         bgv.gd("enddate", endDate);
      }

      bgu.Clear();
      ((DDa)(object)Context).yv((DS)new Dwm(), bgv, (Pe)this);
    }

    public string j() {
      DHJ text = new DHJ();
      text.wt("<rsb:info                     desc='Retrieves deleted entities for a given table.'>");
      text.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      text.wt("<output name='id'             desc='Id of the returned entity.' />");
      text.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      text.wt("</rsb:info>");
      
      var s = text.ToString();
      return s;
    }
    
    /// <summary>
    /// Only the id value of each returned row is copied out under 'id' before y.bg() runs; the
    /// row's other fields are not passed on here.
    /// </summary>
    public void nj(Diu data) {    
      y.nA("id", data.bA("id"));
      y.bg();
    }
  }

  /// <summary>
  /// h stores the lowercased table name in tableName and nj reads it for the Site case, so h must
  /// run before any nj callback.
  /// </summary>
  class DJf : Dgc, DS, Pe {
    /// <summary>
    /// Kept from h so that nj, which receives only a row, writes to the same context.
    /// </summary>
    DDX context;

    public string j(){
      string text = "";
      return text;
    }
    
    public void h(DDX Context) {
      context = Context;

      G(Context);

      // Lowercasing here lets the later comparison with 'site' match however the caller spelled
      // the table; a null name stays null.
      tableName = Context.by("tableName");
      tableName = tableName != null ? tableName.ToLower() : tableName;
      
      string columnName = Context.by("ColumnName");

      bgv.gd("objectname", tableName);
      bgv.gd("fieldname", columnName);
      // Field rows from the DJz call reach nj. The pseudo columns below are added only after that
      // call returns, so they come after every real column.
      Context.d((DS)new DJz(), bgv, (Pe)this, Context.bn());

      var pseudoCols = bgx.GetConnectionProperty("pseudocolumns");
      // Pseudo columns are added only when the pseudocolumns connection property is exactly '*=*';
      // any other value adds none.
      if (pseudoCols != null && pseudoCols.Equals("*=*")) {
        Context.nA("ColumnName",         "SOQL");
        Context.nA("IsKey",              "false");
        Context.nA("IsNullable",         "true");
        Context.nA("ColumnSize",         "2000");
        Context.nA("NumericScale",       "0");
        Context.nA("SystemDataType",     "String");
        Context.nA("IsPseudoColumn",     "true");
        Context.nA("IsReadOnly",         "false");
        Context.nA("Description",        "Specifies the SOQL query to execute against the Salesforce servers. If this pseudo column is set from the WHERE clause it will take precedence over the original query.");
        Context.nS("SOQL",               "SQOL");

        Context.nA("ColumnName",        "ExternalIdColumn");
        Context.nA("IsKey",              "false");
        Context.nA("IsNullable",         "true");
        Context.nA("ColumnSize",         "2000");
        Context.nA("NumericScale",       "0");
        Context.nA("SystemDataType",     "String");
        Context.nA("IsPseudoColumn",     "true");
        Context.nA("IsReadOnly",         "false");
        Context.nA("Description",        "Specifies the external Id column to use if performing an insert. If this value is specified, upsert will be used when the INSERT command is called.");
        Context.nS("ExternalIdColumn",   "ExternalIdColumn");
      }
    }

    public void nj(Diu data){
      context.by().bp(null);
      context.nA("relationshipnames",         data.bA("relationshipnames"));
      context.nA("childtableRelatedFields",   data.bA("childtableRelatedFields"));
      context.nA("childtables",               data.bA("childtables"));

      string colname = data.bA("name");

      // Only a field named ID, compared through DHR.e, is marked as a key; every other field gets
      // iskey false.
      if (DHR.e(colname, "ID") ) {
        context.nA("iskey", "true");
      } else {
        context.nA("iskey", "false");
      }
            
      context.nA("columnname", colname);

      // referenceto can hold several values, and they are joined with commas, so values X and Y
      // give 'X,Y' and no values give an empty string.
      int refs = data.bS("referenceto");
      string cleanreferences = "";

      for (int i = 0; i < refs; i++) {
        if (i > 0) {
          cleanreferences += ",";
        }
        cleanreferences += data.gv("referenceto", i);      
      }

      context.nA("referenceto", cleanreferences);

      // references is filled only for a single target, so 'X' becomes 'X.Id'. No target, or a list
      // such as 'X,Y', gives an empty string because no single referenced column exists.
      if (cleanreferences.Length > 0 && cleanreferences.IndexOf(",") == -1) {
        cleanreferences += ".Id";
        context.nA("references", cleanreferences);
      } else {
        context.nA("references", "");
      }
           
      string relationshipname = data.bA("relationshipname");
      if (relationshipname == null) {
        relationshipname = "";
      }
      context.nA("relationshipName", relationshipname);
      
      string type;

      string schemaType = data.bA("soaptype");
      type = data.bA("type");



      // Address fields produce no column row: everything below, including the final nS call, is
      // skipped for type 'address'.
      if (!DHR.e(type, "address")) {
        context.nA("int_DSType", schemaType);
        context.nA("numericscale", "0");

        // Picklist entries are matched by position i. The count comes from the value list, and the
        // active, default and label lists are read at the same indexes.
        int picklists = data.bS("picklistvalues_value");
        for (int i = 0; i < picklists; i++) {
          context.yu("picklist_isactive",     data.gv("picklistvalues_active", i), i);
          context.yu("picklist_isdefault",    data.gv("picklistvalues_defaultvalue", i), i);
          context.yu("picklist_label",        data.gv("picklistvalues_label", i), i);
          context.yu("picklist_value",        data.gv("picklistvalues_value", i), i);
        }


        // A non-empty columnsize connection property overrides each field's length. The double and
        // int branches below still replace it with precision or digits.
        string columnsize = bgx.GetConnectionProperty("columnsize");
        if (columnsize != null && !columnsize.Equals("")) {
          context.nA("columnsize", columnsize ?? "");
        } else {
          context.nA("columnsize", data.bA("length"));
        }

        // soaptype picks the data type, and unmatched types such as xsd:string fall through to
        // string. A double takes its size and scale from precision and scale, so precision 18 and
        // scale 2 give columnsize 18 and numericscale 2.
        if (DHR.e(schemaType, "xsd:double")) {
          context.nA("systemdatatype", "double");
          context.nA("datatype", "double");
          context.nA("columnsize", data.bA("precision"));
          context.nA("numericscale", data.bA("scale"));

        } else if (DHR.e(schemaType, "xsd:boolean")) {
          context.nA("systemdatatype", "boolean");
          context.nA("datatype", "boolean");


        } else if (DHR.e(schemaType, "xsd:int")) {
          context.nA("systemdatatype", "int");
          context.nA("datatype", "int");          
          context.nA("columnsize", data.bA("digits"));
          context.nA("numericscale", data.bA("scale"));

        } else if (DHR.e(schemaType, "xsd:date")) {
          context.nA("systemdatatype", "date");
          context.nA("datatype", "date");
        
        } else if (DHR.e(schemaType, "xsd:datetime")) {
          context.nA("systemdatatype", "datetime");
          context.nA("datatype", "datetime");

        } else {
          context.nA("systemdatatype", "string");
          context.nA("datatype", "string");        
        }

        string updatable  = data.bA("updatable");
        string nillable   = data.bA("nillable");
        string createable = data.bA("createable");

        // A field is writable if either updatable or createable is 'true'. It is read-only only
        // when both checks fail.
        if (updatable != null && DHR.e(updatable, "true")) {
          context.nA("isreadonly", "false");
        } else if (createable != null && DHR.e(createable, "true")) {
          context.nA("isreadonly", "false");
        } else {
          context.nA("isreadonly", "true");
        }

        context.nA("isdbgenerated", "" + iu.H(data.bA("defaultedOnCreate"), false));

        if (nillable != null && DHR.e(nillable, "true")) {
          context.nA("isnullable", "true");
        } else {
          context.nA("isnullable", "false");
        }

        string desc = DJB.C("Label {0} corresponds to this field.", data.bA("label"));

        context.nA("description", desc);

        // On the site table, two usage fields are forced to double with size 10 and scale 2. This
        // check runs after the soaptype branch, so its values win.
        if (tableName.Equals("site")) { // special case for Site table
          if (colname.ToLower().Equals("dailybandwidthused") || colname.ToLower().Equals("dailyrequesttimeused")) {
            context.nA("systemdatatype", "double");
            context.nA("datatype", "double");          
            context.nA("columnsize", "10");
            context.nA("numericscale", "2");
          }
        }


        // The nS call comes last, so every attribute above is already set when it runs.
        context.nS(colname, colname);
      }
    }

    /// <summary>
    /// Empty until h assigns it; nj depends on it being set.
    /// </summary>
    string tableName = "";
  }

  class DJi : Dgc, DS, Pe {    
    public void h(DDX Context) {
      Bg connection = (Bg) Context.bb("connection");

      // H changes only when the ExposeNonqueryable property passes the iu.Up check as false;
      // otherwise the default false stays. H is set before G(Context) runs.
      if (iu.Up(connection.GetConnectionProperty("ExposeNonqueryable")) == false){
        this.H       = iu.H(connection.GetConnectionProperty("ExposeNonqueryable"), false);
      }


      G(Context);

      iu.va(Context.bj(), bgv, false);
      bgv.gd("connectionobject", C);

      this.bgu.Clear();
      ((DDa)(object)Context).yv((DS)new Dwe(), bgv, (Pe)this);
    }

    public string j(){
      DHJ text = new DHJ();
      text.wt("<rsb:info                     desc='Lists the tables available in Salesforce.'>");
      text.wt("<input name='*'               desc='Inputs may vary for various operations.' />");
      text.wt("<output name='id'             desc='Id of the returned entity.' />");
      text.wt("<output name='*'              desc='Entities may be returned with many values.' />");
      text.wt("</rsb:info>");
      
      var s = text.ToString();
      return s;
    }

    public void nj(Diu data){    
      // With H false, a table whose queryable value is anything but 'true' (ignoring case) is
      // skipped without y.bg(). With H true, every table passes.
      if (H == false && data.bA("queryable").ToLower().Equals("true") == false) {
        return;
      }

      y.bg();      
    }

    internal bool H = false;
  }
}
