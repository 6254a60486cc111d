/*
 * Creates an option-set column through the service from a literal INSERT whose columns carry
 * ColumnName, DisplayName, OptionSetInt, DataSourceDataType, Description and OptionSetString.
 * ExecuteInsert writes these into cgv, then picks a cgy operation from three facts: whether a
 * table was given, whether the column already exists on that entity, and whether a global option
 * set with that name exists. Fk appends each received record to results. GlobalOptionSetExists,
 * GetTableColumns and the final dispatch each clear and refill results in turn, so the lookups
 * must finish before ExecuteInsert reads its own results.
 */
using System;

using EvdeFen.Sql;

namespace rms220i {
  internal class Mzs : MLN, RY, us {

    // Results returned by the service for the current request.
    internal MsC results;

    
    // constructor
    public Mzs() : base() {
      this.results = new MsC();
    }

    // Fl
    public string Fl() {
      string r = "";
      return r;
    }


    // Oz
    public void Oz(MxH context) {
      // g and Q run outside the try, so only a DY from ExecuteInsert reaches i.
      this.g(context);
      this.Q();


      try {
        this.ExecuteInsert();
      }
      catch (DY ex) {
        this.i(ex);
      }
    
    }
    

    // Fk
    public void Fk(MwY record) {
      this.results.Add(record);
    }

    // ExecuteInsert
    private void ExecuteInsert() {
      EvdeFen.Sql.SqlInsertStatement statement = this.cgs.GetInsert();
      if (statement.GetSelect() == null) {
        // Get the columns and the values.
        EvdeFen.Sql.SqlCollection<EvdeFen.Sql.SqlColumn> columns = statement.GetColumns();
        string columnName = AC.sq(qe.K(columns, "ColumnName"));
        string displayName = qe.K(columns, "DisplayName");
        string optionSetInt = qe.K(columns, "OptionSetInt");
        string dataType = qe.K(columns, "DataSourceDataType");
        string description = qe.K(columns, "Description");
        string optionSetString = qe.K(columns, "OptionSetString");
        
        // When AC.OJ holds for DataSourceDataType, "picklist" is sent as the data type.
        if (AC.OJ(dataType)) {
          dataType = "picklist";
        }
        
        this.cgv.bt(IHN.VN, dataType);

        string tableName = this.G.th("table");
        string entityName = null;

        if (!AC.OJ(tableName)) {
          entityName = this.D.f(tableName);
          this.cgv.bt(IHN.e, entityName);
        }
                
        this.cgv.bt(IHN.Vc, displayName);
        this.cgv.bt(IHN.Vb, columnName);
        this.cgv.bt(IHN.lJ, optionSetInt);
        this.cgv.bt(IHN.Vt, description);
        this.cgv.bt(IHN.ls, optionSetString);
        
        RY operation = null;
        bool isGlobal = this.GlobalOptionSetExists(columnName);
        // With a table, a new column uses rO, with IHN.le set to "true" when a global set of that
        // name exists; an existing column uses rF, but is refused if a global set of that name
        // exists. Without a table, an existing global set uses rF, and otherwise rG runs after the
        // version check.
        if (!AC.OJ(entityName)) {
          // Check to see if the global optionset is already created and use UpdateSchema instead
          Hzs<string, string> tableColumns = this.GetTableColumns(entityName);
          
          // tableColumns is keyed by internal name, so columnName is matched against internal
          // names, not display names.
          if (!AC.OJ(columnName) && !tableColumns.ContainsKey(columnName)) {
            if (isGlobal) {
              this.cgv.bt(IHN.le, "true");
            }
            operation = this.cgy.rO();
          } else {
            if (isGlobal) {
              throw new DY("CoreException", AC.kL("The Global OptionSet '{0}' is already exists", columnName));
            }
            operation = this.cgy.rF();
          }
        } else {
          if (isGlobal) {
            operation = this.cgy.rF();
          } else {
            string serverVersion = this.cgv.tq("_persist_serverversion");
            Version parsedVersion;
            // The version is compared as a System.Version when it parses, so "10.0" passes and
            // "5.0" is refused; a value that does not parse falls back to a string comparison with
            // "6.0".
            if ( !AC.OJ(serverVersion) && (Version.TryParse(serverVersion, out parsedVersion) ? parsedVersion < new Version(6, 0) : serverVersion.CompareTo("6.0") < 0) ) {
              throw new DY("CoreException", "Batch INSERT queries (INSERT-SELECT) are not supported in CRM 4.0 and 2011.");
            }

            operation = this.cgy.rG();
          }
        }

        this.results.Clear();
        ((MxM)this.G).Ob(operation, this.cgv, this);

        int affectedRows = 0;
        for ( int i = 0; i < this.results.a(); i++ ) {
          MwY result = (MwY)this.results.L(i);
          if (AC.tt(result.tq("success"), false)) {
            affectedRows++;
            
            continue;
          }

          // The first failed result throws, so the count is reported only when every result
          // passed.
          throw new DY("CoreException", result.tq("errormessage"));
        }

        this.G.hr("@affectedrows", affectedRows + "");
        this.G.te();

        for (int i = 0; i < this.results.a(); i++ ) {
          MwY result = (MwY)this.results.L(i);
          if (AC.tt(result.tq("success"), false)) {
            // Each successful result reports the same table, column and OptionSetInt values from
            // the statement, not values read from the result.
            this.G.hr("TableName", tableName);
            this.G.hr("ColumnName", columnName);
            this.G.hr("OptionSetInt", optionSetInt);
            this.G.te();
          }
        } // i
      }
      else {
        throw new DY("CoreException", AC.kL("The table '{0}' does not support BULK operations.", "OptionSetInfo"));
      }
    }
    

    // GlobalOptionSetExists
    private bool GlobalOptionSetExists(string columnName) {
      // Clearing here discards entries from earlier calls; the list of global sets is then
      // searched for an exact, case-sensitive match on columnname.
      this.results.Clear();
      bool found = false;
      
      // This will get all the Global OptionSets no matter what entity it belongs to.
      RY operation = this.cgy.rA();
      
      ((MxM)this.G).Ob(operation, this.cgv, this);

      for ( int i = 0; i < this.results.a(); i++) {
        MwY result = (MwY)this.results.L(i);
        string name = result.tq("columnname");
        if (name.Equals(columnName)) {
          found = true;
          break;
        }
      } // i
      
      return found;

    }
    

    // GetTableColumns
    private Hzs<string, string> GetTableColumns(string tableName) {
      this.results.Clear();
      
      // The table name stays in cgv under "table" after this call, so later dispatches that use
      // cgv carry it as well.
      this.cgv.bt("table", tableName);

      Hzs<string, string> columns = new Hzs<string, string>();
      
      ((MxM)this.G).Ob(new Itt(), this.cgv, this);

      
      for ( int i = 0; i < this.results.a(); i++) {
        MwY result = (MwY)this.results.L(i);

        string displayName = result.tq("crmdisplayname");
        string internalName = result.tq("InternalColumnName");
        // A row is kept only when AC.OJ holds for neither name; it maps the internal name to the
        // CRM display name.
        if (!AC.OJ(displayName) && !AC.OJ(internalName)) {
          columns.d(internalName, displayName);
        }
        
      } // i
        
      return columns;

    }
    

  } // Mzs


} // rms220i
