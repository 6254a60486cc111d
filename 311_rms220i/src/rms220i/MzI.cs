/*
 * Builds organization-service request XML from SQL column values: attribute key-value pairs,
 * alternate-key blocks, related-entity lists and SetState or Close requests. V, K and c read one
 * value per column, either from a row via MwY.tq (with a 'null:'-prefixed marker entry) or, when
 * no table is given, from the column's literal SqlValueExpression. Plain values go to
 * BuildAttribute, which asks ToTypedValue for an xsi type, namespace and inner XML and fills
 * AttributeTemplate. K defers reference and partylist columns to BuildReference, which reads their
 * companion columns. H builds pairs from parameter rows, and g picks a request template by entity
 * name and operation code; the only shared state is the static readonly templates.
 */
using System;
using EvdeFen.Sql;

namespace rms220i {
  /// <summary>
  /// Stateless: all members are static, and the templates are filled with String.Format, which
  /// inserts the argument text as given.
  /// </summary>
  internal class MzI {
    // SetState支持Entity 类型: https://docs.microsoft.com/en-us/dotnet/api/microsoft.crm.sdk.messages.setstaterequest?view=dynamics-general-ce-9

    private const string XmlSchemaNamespace = "http://www.w3.org/2001/XMLSchema";
    /// <summary>
    /// Contracts namespace used for EntityReference, Money, OptionSetValue, EntityCollection and
    /// Relationship values.
    /// </summary>
    private const string XrmContractsNamespace = "http://schemas.microsoft.com/xrm/2011/Contracts";

    /// <summary>
    /// Literal T, millisecond precision and no offset; ToTypedValue appends Z only when
    /// isCurrentTime is true.
    /// </summary>
    private static readonly string IsoDateFormat = "yyyy-MM-dd'T'HH:mm:ss.fff";
    /// <summary>
    /// One attribute pair: {0} is the key and {1} a complete c:value element, either
    /// TypedValueTemplate output or NilValue.
    /// </summary>
    private static readonly string AttributeTemplate = "\n               <b:KeyValuePairOfstringanyType>\n                  <c:key>{0}</c:key>{1}\n               </b:KeyValuePairOfstringanyType>";
    /// <summary>
    /// {0} is the xsi type name, {1} the namespace bound to prefix d for that type and {2} the
    /// inner content; these are entries 1 to 3 of the ToTypedValue result.
    /// </summary>
    private static readonly string TypedValueTemplate = "\n                  <c:value i:type=\"d:{0}\" xmlns:d=\"{1}\">{2}</c:value>";
    /// <summary>
    /// BuildAttribute emits this instead of a typed value when AC.OJ holds for the value or the
    /// value is the MvN.cgl instance.
    /// </summary>
    private static readonly string NilValue = "\n                  <c:value i:nil=\"true\" />";
    /// <summary>
    /// The two Name variants for EntityReferenceTemplate: nil when AC.OJ holds for the related
    /// name, otherwise the name after AC.OA.
    /// </summary>
    private static readonly string NilName = "<b:Name i:nil=\"true\"/>";
    private static readonly string NameTemplate = "<b:Name>{0}</b:Name>";
    /// <summary>
    /// Placeholder order differs from element order: {0} is the logical name, {1} the id and {2}
    /// one of the Name fragments above.
    /// </summary>
    private static readonly string EntityReferenceTemplate = "\n                  <b:EntityReference>\n                    <b:Id>{1}</b:Id>\n                    <b:LogicalName>{0}</b:LogicalName>\n                    {2}\n                  </b:EntityReference>";
    /// <summary>
    /// {0} is the parameter name, {1} the type written after the b: prefix and {2} the concatenated
    /// EntityReference entries built in H.
    /// </summary>
    private static readonly string RelatedEntitiesTemplate = "\n               <b:KeyValuePairOfstringanyType>\n                 <c:key>{0}</c:key>\n                 <c:value i:type=\"b:{1}\">                     {2}\n                 </c:value>\n               </b:KeyValuePairOfstringanyType>";
    private static readonly string DataKeyValueTemplate = "                <d:KeyValuePairOfstringanyType>\n                  <c:key>{0}</c:key>\n                  {1}\n                </d:KeyValuePairOfstringanyType>\n";
    /// <summary>
    /// Wraps the pairs from V; unlike the other fragments it binds prefixes b and c itself, with b
    /// bound to the 7.1 contracts namespace.
    /// </summary>
    private static readonly string KeyAttributesTemplate = "              <a:KeyAttributes xmlns:c=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\" xmlns:b=\"http://schemas.microsoft.com/xrm/7.1/Contracts\">\n                 {0}              </a:KeyAttributes>";
    /// <summary>
    /// Filled by g: {0} is the entity logical name, {1} the record id, {2} the State option value
    /// and {3} the Status option value. Prefixes a, b, c and i must already be bound where the
    /// request is placed.
    /// </summary>
    private static readonly string SetStateTemplate = "              <c:OrganizationRequest i:type=\"d:SetStateRequest\" xmlns:d=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n                <a:Parameters>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>EntityMoniker</b:key>\n                    <b:value i:type=\"a:EntityReference\">\n                      <a:Id>{1}</a:Id>\n                      <a:LogicalName>{0}</a:LogicalName>\n                      <a:Name i:nil=\"true\" />\n                    </b:value>\n                  </a:KeyValuePairOfstringanyType>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>State</b:key>\n                    <b:value i:type=\"a:OptionSetValue\">\n                      <a:Value>{2}</a:Value>\n                    </b:value>\n                  </a:KeyValuePairOfstringanyType>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>Status</b:key>\n                    <b:value i:type=\"a:OptionSetValue\">\n                      <a:Value>{3}</a:Value>\n                    </b:value>\n                  </a:KeyValuePairOfstringanyType>\n                </a:Parameters>\n                <a:RequestId i:nil=\"true\" />\n                <a:RequestName>SetState</a:RequestName>\n              </c:OrganizationRequest>\n";
    /// <summary>
    /// Filled by g for opportunities: {0} is the opportunity id, {1} the Status option value and
    /// {2} Win or Lose, which forms both the request type and the request name.
    /// </summary>
    private static readonly string CloseOpportunityTemplate = "              <c:OrganizationRequest i:type=\"d:{2}OpportunityRequest\" xmlns:d=\"http://schemas.microsoft.com/crm/2011/Contracts\">\n                <a:Parameters>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>OpportunityClose</b:key>\n                    <b:value i:type=\"a:Entity\">\n                      <a:Attributes>\n                        <a:KeyValuePairOfstringanyType>\n                          <b:key>opportunityid</b:key>\n                          <b:value i:type=\"a:EntityReference\">\n                            <a:Id>{0}</a:Id>\n                            <a:LogicalName>opportunity</a:LogicalName>\n                            <a:Name i:nil=\"true\" />\n                          </b:value>\n                        </a:KeyValuePairOfstringanyType>\n                      </a:Attributes>\n                      <a:EntityState i:nil=\"true\" />\n                      <a:FormattedValues />\n                      <a:Id>00000000-0000-0000-0000-000000000000</a:Id>\n                      <a:LogicalName>opportunityclose</a:LogicalName>\n                      <a:RelatedEntities />\n                    </b:value>\n                  </a:KeyValuePairOfstringanyType>\n                  <a:KeyValuePairOfstringanyType>\n                    <b:key>Status</b:key>\n                    <b:value i:type=\"a:OptionSetValue\">\n                      <a:Value>{1}</a:Value>\n                    </b:value>\n                  </a:KeyValuePairOfstringanyType>\n                </a:Parameters>\n                <a:RequestId i:nil=\"true\" />\n                <a:RequestName>{2}Opportunity</a:RequestName>\n              </c:OrganizationRequest>";

    /// <summary>
    /// Builds the KeyAttributes block from composite key columns. Each target in
    /// processed_targetkeys maps to an ordered list of key column names, and its value is cut into
    /// parts that pair with those names by position. Example: a target whose AC.tz result for '|'
    /// has three parts and whose key list has three names yields three pairs in list order. The
    /// method returns null as soon as AC.OJ holds for any target's value, so one missing value
    /// discards the whole block.
    /// </summary>
    public static string V(MwY table, bH colinfos, MsK cols, Hzs<string, HNz<string>> processed_targetkeys, bool setvalue) {
      MCx sxml = new MCx();
      int i;

      // Targets missing from cols or unknown to colinfos (colinfos.N) are skipped silently, not
      // reported.
      MsR targetkeys = processed_targetkeys.a();
      while (targetkeys.kA()) {
        string targetkey = (string)targetkeys.kG();
        if (!cols.ContainsKey(targetkey) || !colinfos.N(targetkey))
          continue;
        
        // info belongs to the target column and supplies useIndependentTime for all of its parts;
        // the per-part source name and type come from t below.
        ColumnInfo info = colinfos.w(targetkey);
        SqlColumn col = (SqlColumn)cols.i(targetkey.ToLower());

        string value = "";

        // With no table, a value is taken only from a literal SqlValueExpression; any other
        // expression, or a NULL literal, leaves value at its initial empty string.
        if (table == null) {
          SqlExpression e =  col.GetValueExpr();

          if (e != null && e is SqlValueExpression) {
            SqlValue v = e.Evaluate();

            if (v.GetValueType() != SqlValueType.NULL)
              value = v.GetValueAsString("");
          }
        }
        else {
          // With a table, value is what table.tq returns for the column name. A null result
          // becomes the empty string only if a 'null:'-prefixed entry exists; otherwise value
          // stays null.
          value = table.tq(col.GetColumnName());

          if (value == null) {
            string isNull = table.tq("null:" + col.GetColumnName());

            if (isNull != null) {value = "";};
          }
        }

        // This ends the whole method with null, not just this target.
        if (AC.OJ(value)) return null;

        string[] tmps = AC.tz(value, "|");

        HNz<string> keys = processed_targetkeys.H(targetkey);

        // The part count must equal the key-name count. With two key names and three parts, a DY
        // with code CoreException is thrown.
        if (keys.br() != tmps.Length) {
          throw new DY("CoreException","XXXX");
        }

        // Part i pairs with key name i. A part whose key column lacks SourceColumnName or
        // DataSourceDataType is dropped, and the other parts keep their positions.
        for(i = 0; i < tmps.Length; i++) {
          string key = keys.hC(i);
          ColumnInfo t = colinfos.w(key);

          string sourceName = t.GetExtraInfo("SourceColumnName");
          string dataSourceType = t.GetExtraInfo("DataSourceDataType");
          
          if (AC.OJ(sourceName) || AC.OJ(dataSourceType)) continue;

          string val = tmps[i];
          // multipicklist is not among the translated types here, while K does translate it.
          if (setvalue) {
            if (AC.tx("picklist", dataSourceType) || AC.tx("status", dataSourceType) || AC.tx("state", dataSourceType))
            {
              // Option-set values are translated from the split part val, using the value list of
              // the matching key column.
              val = MLN.w(sourceName, dataSourceType, val, t.GetExtraInfo("Values"), null);
            }
          }

          // 独立时间
          string useIndependentTime = info.GetExtraInfo("useIndependentTime");
          // When useIndependentTime is absent or AC.tt gives false, the pair uses isCurrentTime
          // false, so a dateTime gets no Z suffix. Otherwise it uses true, and a null part is
          // skipped.
          if (AC.OJ(useIndependentTime) || !AC.tt(useIndependentTime, false)) {
            sxml.kC(MzI.BuildAttribute(sourceName, dataSourceType, val, null, null, null, false));
          }
          else {
            if (val != null) {
              sxml.kC(MzI.BuildAttribute(sourceName, dataSourceType, val, null, null, null, true));
            }
          }          
        }
      }
      // The collected pairs become the single argument of KeyAttributesTemplate. If every target
      // was skipped, the wrapper is still emitted, with no pairs.
      return String.Format(MzI.KeyAttributesTemplate, new string[] { sxml.ToString() });
    }

    /// <summary>
    /// Delegates to K with onlyPrimarycolums false, so columns that have a MappingAttribute are
    /// kept.
    /// </summary>
    public static string c(MwY table, string sourceName, bH colinfos, MsK cols, bool setvalue) {
      string attrs = MzI.K(table, sourceName, colinfos, cols, setvalue, false);
      return attrs;
    }
    
    /// <summary>
    /// Builds bare attribute pairs for the columns in cols that have both SourceColumnName and
    /// DataSourceDataType. Plain columns are emitted in iteration order. Lookup, customer, owner
    /// and partylist columns are only recorded during the loop and emitted afterwards through
    /// BuildReference, references before partylists, so their pairs follow every plain pair. When
    /// onlyPrimarycolums is true, columns whose info has a MappingAttribute are skipped.
    /// </summary>
    public static string K(MwY table, string sourceName, bH colinfos, MsK cols, bool setvalue, bool onlyPrimarycolums) {
      MCx sxml = new MCx();

      // Reference and partylist columns are collected by source column name; the stored value is
      // never read.
      MsK referenceKeys = new MsK();
      MsK partylistKeys = new MsK();
      
      MsR columns = cols.c();
      while (columns.kA()) {
        SqlColumn col = (SqlColumn)columns.kG();
        // info is dereferenced without a check, so every column in cols needs an entry in
        // colinfos.
        ColumnInfo info = colinfos.w(col.GetColumnName());
        string sourceColName = info.GetExtraInfo("SourceColumnName");
        string dataSourceType = info.GetExtraInfo("DataSourceDataType");
        string mappingAttribute = info.GetExtraInfo("MappingAttribute");

        if (AC.OJ(sourceColName) || AC.OJ(dataSourceType) || (onlyPrimarycolums && !AC.OJ(mappingAttribute))) continue;

        string value = "";

        // Reads the value exactly as V does: from a literal expression when there is no table,
        // otherwise from the row with the 'null:' marker handling.
        if (table == null) {
          SqlExpression e =  col.GetValueExpr();

          if (e != null && e is SqlValueExpression) {
            SqlValue v = e.Evaluate();

            if (v.GetValueType() != SqlValueType.NULL)
              value = v.GetValueAsString("");
          }
        }
        else {
          value = table.tq(col.GetColumnName());
          if (value == null) {
            string isNull = table.tq("null:" + col.GetColumnName());

            if (isNull != null) {value = "";};
          }
        }

        // Reference-type columns are only queued, and the value just read is not used for them,
        // because BuildReference reads the companion id, name and logical-name columns itself.
        if (AC.tx(dataSourceType, "lookup") || AC.tx(dataSourceType, "customer") || AC.tx(dataSourceType, "owner")) {
          referenceKeys.a(sourceColName, "");
          continue;
        }
        else if (AC.tx(dataSourceType, "partylist")) {
          partylistKeys.a(sourceColName, "");
          continue;
        }

        string tmpValue = value;

        // 取消时间设置
        if (dataSourceType.ToLower().StartsWith("date") && tmpValue != null) {
          // For any type starting with 'date' (case-insensitive), a value starting with 0001-01-01
          // is replaced with the empty string before BuildAttribute sees it.
          if (tmpValue.StartsWith("0001-01-01")) tmpValue = "";
        }

        // Translation reads the original value rather than tmpValue, and multipicklist is included
        // here, unlike in V.
        if (setvalue && (AC.tx("picklist", dataSourceType) || AC.tx("status", dataSourceType) || AC.tx("state", dataSourceType) || AC.tx("multipicklist", dataSourceType)))
        {
          tmpValue = MLN.w(sourceColName, dataSourceType, value, info.GetExtraInfo("Values"), null);
        }

        // 独立时间
        string useIndependentTime = info.GetExtraInfo("useIndependentTime");
        // Same rule as in V: independent-time columns use isCurrentTime true and are omitted when
        // tmpValue is null.
        if (AC.OJ(useIndependentTime) || !AC.tt(useIndependentTime, false)) {
          sxml.kC(MzI.BuildAttribute(sourceColName, dataSourceType, tmpValue, null, null, null, false));
        }
        else {
          if (tmpValue != null) {
            sxml.kC(MzI.BuildAttribute(sourceColName, dataSourceType, tmpValue, null, null, null, true));
          }
        }
      }

      // Deferred references are resolved after all plain columns; type 'reference' selects the
      // singular _id, _name and _logicalname companions.
      MsR references = referenceKeys.B();
      while (references.kA()) {
        string referenceKey = (string)references.kG();
        string str = MzI.BuildReference(table, sourceName, colinfos, cols, referenceKey, "reference");
        if (!AC.OJ(str))
          sxml.kC(str);
      }
      // Partylist columns then use the plural _ids, _names and _logicalnames companions.
      MsR partylists = partylistKeys.B();
      while (partylists.kA()) {
        string partylistKey = (string)partylists.kG();
        string str2 = MzI.BuildReference(table, sourceName, colinfos, cols, partylistKey, "partylist");
        if (!AC.OJ(str2))
          sxml.kC(str2);
      }
      // Returns the pairs with no wrapper element, unlike V.
      return sxml.ToString();
    }

    // 读取表格值
    public static string H(MwY table) 
    {
      // Builds attribute pairs from parameter rows: one pair for each index below
      // table.tD('paramname'), with paramtype, paramvalue and paramlogicalname read by bC at the
      // same index. A row named RelatedEntities instead becomes a list of EntityReference entries
      // built from all 'relatedid' rows, together with relatedname and relatedLogicalname at the
      // same index k.
      MCx sxml = new MCx();
      int count = table.tD("paramname");
      for (int j = 0; j < count; j++) {
        string logicname = table.bC("paramname", j);
        string type = table.bC("paramtype", j);
        string striValue = table.bC("paramvalue", j);
        string paramLogicalname = table.bC("paramlogicalname", j);

        // The related rows do not depend on j, so two parameter rows named RelatedEntities would
        // each carry the same full list.
        if (AC.tx(logicname, "RelatedEntities")) {
          MCx tmp = new MCx();

          int relatedEntitiesCount = table.tD("relatedid");
          for (int k = 0; k < relatedEntitiesCount; k++) {
            string relateId = table.bC("relatedid", k);
            string relateName = table.bC("relatedname", k);
            string relatedLogicalname = table.bC("relatedLogicalname", k);

            string tmpstrName = MzI.NilName;
            if (!AC.OJ(relateName)) {
              tmpstrName = String.Format(MzI.NameTemplate, new string[] {
                AC.OA(relateName)
              });
            }

            string entityRefer = String.Format(MzI.EntityReferenceTemplate,  
              new string[] {
                relatedLogicalname,
                relateId,
                tmpstrName
              }
            );

            tmp.kC(entityRefer);
          }
          
          // type is written after b: as the xsi type of the value.
          sxml.kC(String.Format(MzI.RelatedEntitiesTemplate,  
            new string[] {
              logicname,
              type,
              tmp.ToString()
            }
          ));
        }
        else {
          // Ordinary parameters pass paramlogicalname as the external key value, which lookup,
          // owner, customer and partylist types use. They always pass isCurrentTime true, so a
          // dateTime gets the Z suffix.
          if (!AC.OJ(striValue) && !ReferenceEquals(MvN.cgl, striValue)) {
            striValue = AC.OA(striValue);
          }
          string[] retValue = MzI.ToTypedValue(logicname, type, striValue, paramLogicalname, null, null, true);

          // There is no nil branch here, unlike BuildAttribute, so an absent value still yields a
          // typed c:value element.
          string val = String.Format(MzI.TypedValueTemplate,  
            new string[] {
              retValue[1],
              retValue[2],
              retValue[3]
            }
          );

          sxml.kC(String.Format(MzI.AttributeTemplate,  
            new string[] {
              retValue[0],
              val
            }
          ));
        }
      }

      return sxml.ToString();
    }

    /// <summary>
    /// Builds one organization request from the entity name and operation code. multvalueStr is
    /// placed as the record id and identityGUID as the Status option value. For SetState, operation
    /// is placed as the State value. targetStatus is used only as the subject of CloseIncident and
    /// CloseQuote. Example: ('opportunity', id, '1', s, x) gives a WinOpportunityRequest whose
    /// Status is s.
    /// </summary>
    public static string g(string tbleLogicalName, string multvalueStr, string operation, string identityGUID, string targetStatus) 
    {
      string content;
      // For an opportunity, '1' selects Win and '2' Lose on the close template; any other code
      // falls back to SetState.
      if (AC.tx(tbleLogicalName, "opportunity")) 
      {
        if (AC.tx("1", operation)) {
          content = String.Format(MzI.CloseOpportunityTemplate, 
            new string[] {
              multvalueStr,
              identityGUID,
              "Win"
            }
          );
        }
        else if (AC.tx("2", operation)) {
          content = String.Format(MzI.CloseOpportunityTemplate, 
            new string[] {
              multvalueStr,
              identityGUID,
              "Lose"
            }
          );
        }
        else { 
          content = String.Format(MzI.SetStateTemplate,
            new string[] {
              tbleLogicalName,
              multvalueStr,
              operation,
              identityGUID
            }
          ); 
        }
      }
      else if (AC.tx(tbleLogicalName, "incident")) {
        // For an incident, only '1' builds CloseIncident; every other code uses SetState.
        if (AC.tx(operation, "1")) {  
          content = @"<c:OrganizationRequest i:type=""d:CloseIncidentRequest"" xmlns:d=""http://schemas.microsoft.com/crm/2011/Contracts"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>IncidentResolution</b:key>
                    <b:value i:type=""a:Entity"">
                      <a:Attributes>
                        <a:KeyValuePairOfstringanyType>
                          <b:key>subject</b:key>
                          <b:value i:type=""e:string"" xmlns:e=""http://www.w3.org/2001/XMLSchema"">{2}</b:value>
                        </a:KeyValuePairOfstringanyType>
                        <a:KeyValuePairOfstringanyType>
                          <b:key>incidentid</b:key>
                          <b:value i:type=""a:EntityReference"">
                            <a:Id>{0}</a:Id>
                            <a:LogicalName>incident</a:LogicalName>
                            <a:Name i:nil=""true"" />
                          </b:value>
                        </a:KeyValuePairOfstringanyType>
                      </a:Attributes>
                      <a:EntityState i:nil=""true"" />
                      <a:FormattedValues />
                      <a:Id>00000000-0000-0000-0000-000000000000</a:Id>
                      <a:LogicalName>incidentresolution</a:LogicalName>
                      <a:RelatedEntities />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Status</b:key>
                    <b:value i:type=""a:OptionSetValue"">
                      <a:Value>{1}</a:Value>
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>CloseIncident</a:RequestName>
              </c:OrganizationRequest>
";
          // The literal must contain no braces besides {0} to {2}, because String.Format would
          // reject an undoubled literal brace.
          content = String.Format(content, 
            new string[] {
              multvalueStr,
              identityGUID,
              targetStatus
            }
          );
        }
        else {
          content = String.Format(MzI.SetStateTemplate,
            new string[] {
              tbleLogicalName,
              multvalueStr,
              operation,
              identityGUID
            }
          ); 
        }
      }
      else if (AC.tx(tbleLogicalName, "quote")) 
      {
        // For a quote, both '3' and '2' build CloseQuote with the Status taken from identityGUID;
        // other codes use SetState.
        if (AC.tx(operation, "3") || AC.tx(operation, "2")) {  
          content = @"              <c:OrganizationRequest i:type=""d:CloseQuoteRequest"" xmlns:d=""http://schemas.microsoft.com/crm/2011/Contracts"">
                <a:Parameters>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>QuoteClose</b:key>
                    <b:value i:type=""a:Entity"">
                      <a:Attributes>
                        <a:KeyValuePairOfstringanyType>
                          <b:key>quoteid</b:key>
                          <b:value i:type=""a:EntityReference"">
                            <a:Id>{0}</a:Id>
                            <a:LogicalName>quote</a:LogicalName>
                            <a:Name i:nil=""true"" />
                          </b:value>
                        </a:KeyValuePairOfstringanyType>
                        <a:KeyValuePairOfstringanyType>
                          <b:key>subject</b:key>
                          <b:value i:type=""e:string"" xmlns:e=""http://www.w3.org/2001/XMLSchema"">{2}</b:value>
                        </a:KeyValuePairOfstringanyType>
                      </a:Attributes>
                      <a:EntityState i:nil=""true"" />
                      <a:FormattedValues />
                      <a:Id>00000000-0000-0000-0000-000000000000</a:Id>
                      <a:LogicalName>quoteclose</a:LogicalName>
                      <a:RelatedEntities />
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                  <a:KeyValuePairOfstringanyType>
                    <b:key>Status</b:key>
                    <b:value i:type=""a:OptionSetValue"">
                      <a:Value>{1}</a:Value>
                    </b:value>
                  </a:KeyValuePairOfstringanyType>
                </a:Parameters>
                <a:RequestId i:nil=""true"" />
                <a:RequestName>CloseQuote</a:RequestName>
              </c:OrganizationRequest>";
          content = String.Format(content, 
            new string[] {
              multvalueStr,
              identityGUID,
              targetStatus
            }
          );
        }
        else
        {
          content = String.Format(MzI.SetStateTemplate,
            new string[] {
              tbleLogicalName,
              multvalueStr,
              operation,
              identityGUID
            }
          );
        }
      }
      else {
        // Every other entity uses SetState, with operation as State and identityGUID as Status.
        content = String.Format(MzI.SetStateTemplate,
          new string[] {
            tbleLogicalName,
            multvalueStr,
            operation,
            identityGUID
          }
        ); 
      }

      return content;
    }

    /// <summary>
    /// Builds one EntityReference or partylist pair for basekey from its companion columns. For
    /// type 'partylist' the names are basekey plus _ids, _names and _logicalnames; otherwise they
    /// are _id, _name and _logicalname, so basekey 'parentid' reads parentid_id, parentid_name and
    /// parentid_logicalname. The id column is required, while the name and logical-name columns are
    /// optional.
    /// </summary>
    private static string BuildReference(MwY table, string sourceName, bH colinfos, MsK cols, string basekey, string type) {
      string refValue = "";
      string refLoginValue = "";
      string refExternalValue = "";

      string idKey = "";
      string nameKey = "";
      string loginKey = "";

      if (AC.tx("partylist", type)) {
        idKey = String.Format("{0}_ids", basekey);
        nameKey = String.Format("{0}_names", basekey);
        loginKey = String.Format("{0}_logicalnames", basekey);
      }
      else {
        idKey = String.Format("{0}_id", basekey);
        nameKey = String.Format("{0}_name", basekey);
        loginKey = String.Format("{0}_logicalname", basekey);
      }

      // A missing id column aborts with the exception built by IMv.H, whatever the other columns
      // hold.
      if (!cols.ContainsKey(idKey)) {
        throw IMv.H("CoreException", "The EntityReference column '{0}' must specified as '{0}_id' column. ", new object[] { basekey });
      }
      // Without a logical-name column, the entry that colinfos.sI gives for that name serves as a
      // fixed logical name. If AC.tz with ',' yields more than one entry, the method throws and
      // asks for the column instead.
      if (!cols.ContainsKey(loginKey)) {
        string tmpsname = colinfos.sI(loginKey, IHN.Vi);
        if (!AC.OJ(tmpsname) && AC.tz(tmpsname, ",").Length > 1) {
          if (AC.tx("partylist", type)) {
            throw IMv.H("CoreException", "The EntityReference column '{0}' must specified as '{0}_ids' and '{0}_logicalnames' columns. ", new object[] { basekey });
          }
          else {
            throw IMv.H("CoreException", "The EntityReference column '{0}' must specified as '{0}_id' and '{0}_logicalname' columns. ", new object[] { basekey });
          }
        }
        else {
          refExternalValue = tmpsname;
        }
      }

      // The id value is the literal's original value when there is no table, otherwise what
      // table.tq returns for idKey.
      SqlColumn refIdCol = (SqlColumn)cols.i(idKey);

      if (table == null) {
        SqlValue v = refIdCol.GetValueExpr().Evaluate();
        if (v != null && v.GetValueType() != SqlValueType.NULL) 
          refValue = v.GetOriginalValue().ToString();          
      }
      else {
        refValue = table.tq(idKey);
      }

      // The logical-name column is read only when no fixed name came from colinfos; a value read
      // from the column is lower-cased, but the fixed one is not.
      if (AC.OJ(refExternalValue)) {
        SqlColumn refLoginCol = (SqlColumn)cols.i(loginKey);

        if (table == null) {
          if (refLoginCol != null) {
            SqlValue v = refLoginCol.GetValueExpr().Evaluate();
            if (v.GetValueType() != SqlValueType.NULL) 
              refExternalValue = v.GetOriginalValue().ToString();          
          }
        }
        else {
          refExternalValue = table.tq(loginKey);
        }

        if (!AC.OJ(refExternalValue)) {
          refExternalValue = refExternalValue.ToLower();
        }
      }

      // refLoginValue holds the name column's value and reaches BuildAttribute as nameValue; for
      // partylists, that list supplies the strings for 'external' entries.
      if (AC.OJ(refLoginValue)) {
        SqlColumn refNameCol = (SqlColumn)cols.i(nameKey);

        if (table == null) {
          if (refNameCol != null) {
            SqlValue v = refNameCol.GetValueExpr().Evaluate();
            if (v.GetValueType() != SqlValueType.NULL) 
              refLoginValue = v.GetOriginalValue().ToString();          
          }
        }
        else {
          refLoginValue = table.tq(nameKey);
        }

      }

      
      // The type and ExternalKeyName come from the id column's info, not from basekey, and
      // references always use isCurrentTime true.
      ColumnInfo info = colinfos.w(idKey);

      string dataSourceType = info.GetExtraInfo("DataSourceDataType");
      string externalKeyName = info.GetExtraInfo("ExternalKeyName");

      return MzI.BuildAttribute(basekey, dataSourceType, refValue, refExternalValue, refLoginValue, externalKeyName, true);
    }

    /// <summary>
    /// Turns one value into a complete attribute pair. The value and the external key value go
    /// through AC.OA unless AC.OJ holds or they are the MvN.cgl instance; nameValue is passed on
    /// unchanged. ToTypedValue runs before the nil check, so its checks, such as the owner and
    /// customer id pairing, can throw even for a pair that would end up nil.
    /// </summary>
    private static string BuildAttribute(string sourceName, string dataSourceType, string value, string externalkeyvalue, string nameValue, string externalKeyName, bool isCurrentTime)
    {
      // 默认值
      string local_val = value;
      string local_eval = externalkeyvalue;

      if (!AC.OJ(value) && !ReferenceEquals(MvN.cgl, value)) {
        local_val = AC.OA(value);
      }

      if (!AC.OJ(externalkeyvalue) && !ReferenceEquals(MvN.cgl, externalkeyvalue)) {
        local_eval = AC.OA(externalkeyvalue);
      }
      

      string[] retValue = MzI.ToTypedValue(sourceName, dataSourceType, local_val, local_eval, nameValue, externalKeyName, isCurrentTime);

      // With no value the typed result is discarded and NilValue is emitted, so a lookup that has
      // only a logical name becomes entirely nil.
      if (AC.OJ(local_val) || ReferenceEquals(MvN.cgl, local_val)) {
        return String.Format(MzI.AttributeTemplate, new string[] {
          retValue[0], 
          MzI.NilValue
          }
        );
      }
      else {
        string val = String.Format(MzI.TypedValueTemplate, 
          new string[] {
            retValue[1],
            retValue[2],
            retValue[3]
          })
        ;

        return String.Format(MzI.AttributeTemplate, 
          new string[] {
            retValue[0],
            val
          }
        );
      }
    }

    //KeyValuePairOfstringanyType
    private static string[] ToTypedValue(string sourceName, string dataSourceType, string value, string externalkeyvalue, string nameValue, string externalKeyName, bool isCurrentTime) {
      // Maps a DataSourceDataType to [key, xsi type, namespace, inner XML]. Matching is
      // case-insensitive because the type is lower-cased first. An unknown type passes through
      // lower-cased, with an empty namespace and the value unchanged.
      string valueType = dataSourceType.ToLower();

      string valueNamespace = "";
      string output = value;
      string key = sourceName;

      // bigint becomes the XSD long; the value itself is not checked.
      if (valueType.Equals("bigint")) {
        valueType = "long";
        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("boolean")) {
        // Only the text is lower-cased, so 'True' becomes 'true'; any other text passes
        // unvalidated.
        if (output != null) {
          output = output.ToLower();
        }

        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("calendarrules")) {
        valueNamespace = "";
      }
      else if (valueType.Equals("datetime")) {
        valueNamespace = XmlSchemaNamespace;
        valueType = "dateTime";
        // The value is parsed with DC.R and rewritten in IsoDateFormat; the second argument of L
        // follows isCurrentTime, and only that case appends Z. Any exception during parsing or
        // formatting becomes a DY that quotes the original text.
        if (!AC.OJ(output) && !ReferenceEquals(MvN.cgl, output)) {
          try {
            DC d = DC.R(output, false, true);

            if (isCurrentTime) {
              output = d.L(MzI.IsoDateFormat, true) + "Z";
            }
            else {
              output = d.L(MzI.IsoDateFormat, false);
            }
          } catch (System.Exception) {
              throw new DY("CoreException", String.Format("{0} could not be parsed to a datetime.", output));
          }
        }
      }
      else if (valueType.Equals("decimal")) {
        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("double")) {
        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("entityname")) {
        valueType = "string";
        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("integer")) {
        valueType = "int";
        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("lookup") || valueType.Equals("owner") || valueType.Equals("customer")) {
        valueNamespace = XrmContractsNamespace;
       // owner and customer need the id and the logical name together: exactly one present throws,
       // while both absent is allowed and yields nil elements. lookup accepts either one alone.
       if (valueType.Equals("owner") || valueType.Equals("customer")) {
          if ((AC.OJ(value) || ReferenceEquals(MvN.cgl, value)) && !(AC.OJ(externalkeyvalue) || ReferenceEquals(MvN.cgl, externalkeyvalue))) {
            throw new DY("CoreException", String.Format("The {0}_LogicalName and {0}_Id are both required to set {0}.", sourceName));
          }
          else if (!AC.OJ(value) && !ReferenceEquals(MvN.cgl, value) && (AC.OJ(externalkeyvalue) || ReferenceEquals(MvN.cgl, externalkeyvalue))) {
            throw new DY("CoreException", String.Format("The {0}_LogicalName and {0}_Id are both required to set {0}.", sourceName));
          }
        }

        if (AC.OJ(value) || ReferenceEquals(MvN.cgl, value)) {
          output = "<b:Id nil=\"true\"/>";
        }            
        else {
          output = "<b:Id>" + value + "</b:Id>";
        }

        valueType = "EntityReference";
        if (AC.OJ(externalkeyvalue) || ReferenceEquals(MvN.cgl, externalkeyvalue)) {
          output += "<b:LogicalName nil=\"true\"/>";
        }
        else {
          // nameValue is never written, so a reference carries only Id and LogicalName.
          output = output + "<b:LogicalName>" + externalkeyvalue + "</b:LogicalName>";
        }
      }
      else if (valueType.Equals("managedproperty")) {
        valueNamespace = "";
      }
      else if (valueType.Equals("memo")) {
        valueNamespace = XmlSchemaNamespace;
        valueType = "string";
      }
      else if (valueType.Equals("money")) {
        // AC.P serves only as a check: the original text, not its result, goes inside d:Value, and
        // a DY from it is rethrown with a numeric-parse message.
        valueNamespace = XrmContractsNamespace;
        valueType = "Money";
        if (!AC.OJ(output) && !ReferenceEquals(MvN.cgl, output)) {
          try {
            AC.P(output, 0.0);
          }
          catch (DY) {
            throw new DY("CoreException", String.Format("{0} could not be parsed to a numeric.", output));
          }
        }
        output = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + output + "</d:Value>";
      }
      else if (valueType.Equals("partylist")) {
        valueNamespace = "";
        // A null id string or null logical-name string throws the length-mismatch message before
        // any lengths are compared.
        if (value == null || externalkeyvalue == null) {
          throw new DY("CoreException", String.Format("The array lengths of '{0}' and '{1}' are not equal.", sourceName + "_ids", sourceName + "_logicalnames"));
        }

        // Ids and logical names from AC.hM with ';' must have equal counts; the name list is not
        // compared, although it is indexed for 'external' entries.
        string[] values = AC.hM(value, true, ";");
        string[] extrakeyvalues = AC.hM(nameValue, true, ";");
        string[] loginnames = AC.hM(externalkeyvalue, true, ";");

        if (values.Length != loginnames.Length) {
          throw new DY("CoreException", String.Format("The array lengths of '{0}' and '{1}' are not equal.", sourceName + "_ids", sourceName + "_logicalnames"));
        }

        HNz<int> exdict = new HNz<int>();

        // With zero ids, the type stays 'partylist', the namespace stays empty and output stays
        // the raw value.
        if (values.Length > 0) {
          valueNamespace = XrmContractsNamespace;
          valueType = "EntityCollection";
          output = "<d:Entities>";

          for(int i = 0; i < values.Length; i++) {
            string tmpvalue = values[i];

            // An id matching 'external' through AC.tx is not emitted here; its index goes to
            // exdict and is emitted after all regular parties, so output order can differ from
            // input order.
            if (AC.tx(tmpvalue, "external")) {
              exdict.Add(i);
              continue;
            }

            output += "<d:Entity><d:Attributes><b:KeyValuePairOfstringanyType><c:key>partyid</c:key><c:value i:type=\"d:EntityReference\">";
            output = output + "<b:Id>" + values[i] + "</b:Id>";

            // Each regular party needs logical name i; if it is missing, the whole value throws.
            if (!AC.OJ(loginnames[i]) && !ReferenceEquals(MvN.cgl, loginnames[i])) {
              output = output + "<b:LogicalName>" + loginnames[i] + "</b:LogicalName>";
            }
            else {
              throw new DY("CoreException", String.Format("The {0}_LogicalName and {0}_Id are both required to set {0}.", sourceName));
            }

            output += "</c:value></b:KeyValuePairOfstringanyType></d:Attributes><d:LogicalName>activityparty</d:LogicalName></d:Entity>";
          } 

          for(int i = 0; i < exdict.br(); i++) {
            // Each external party takes name entry i as a string attribute keyed by
            // externalKeyName. Example: ids [a, external, b] give parties a and b, then one built
            // from name entry 1.
            string tmpvalue = extrakeyvalues[exdict.hC(i)];
            // 字符串类型的Key值
            output = output + "<d:Entity><d:Attributes><b:KeyValuePairOfstringanyType><c:key>" + externalKeyName + "</c:key><c:value i:type=\"d:string\" xmlns:d=\"http://www.w3.org/2001/XMLSchema\">" + tmpvalue;
            output += "</c:value></b:KeyValuePairOfstringanyType></d:Attributes><d:LogicalName>activityparty</d:LogicalName></d:Entity>";
          }

          output += "</d:Entities>";
        }
      }
      else if (valueType.Equals("picklist")) {
        valueNamespace = XrmContractsNamespace;
        valueType = "OptionSetValue";

        output = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + output + "</d:Value>";
      }
      else if (valueType.Equals("multipicklist")) {
        string oc = "";

        // MCp.w with ',' is tried first, and ';' is used when that yields at most one item. Each
        // trimmed item must pass AC.OJ and the MvN.cgl check, and it is wrapped as an
        // OptionSetValue in a 9.0-namespace collection built from value, not output.
        string[] additionalvalues = MCp.w(value, ",");
        if (additionalvalues.Length <= 1) {
            additionalvalues = MCp.w(value, ";");
        }

        for(int i = 0; i < additionalvalues.Length; i++) {
          string tmpitem = additionalvalues[i].Trim();

          if (AC.OJ(tmpitem) || ReferenceEquals(MvN.cgl, tmpitem)) {
            throw new DY("CoreExecption", AC.kE("The value of '{0} is invalid.'", sourceName));
          }

          oc = oc + "<d:OptionSetValue><b:Value>" + tmpitem + "</b:Value></d:OptionSetValue>";
        }

        valueNamespace = "http://schemas.microsoft.com/xrm/9.0/Contracts";
        valueType = "OptionSetValueCollection";
        output = oc;
      }
      else if (valueType.Equals("relationship")) {
        valueType = "Relationship";
        // The value becomes the SchemaName, with a nil PrimaryEntityRole.
        output = "<b:PrimaryEntityRole i:nil=\"true\" /><b:SchemaName>" + output + "</b:SchemaName>";
        valueNamespace = XrmContractsNamespace;
      }
      else if (valueType.Equals("state")) {
        // state, status and picklist all share this OptionSetValue form, and the value is not
        // checked to be numeric.
        valueNamespace = XrmContractsNamespace;
        valueType = "OptionSetValue";
        output = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + output + "</d:Value>";
      }
      else if (valueType.Equals("status")) {
        valueNamespace = XrmContractsNamespace;
        valueType = "OptionSetValue";
        output = "<d:Value xmlns:d=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + output + "</d:Value>";
      }
      else if (valueType.Equals("string")) {
        valueNamespace = XmlSchemaNamespace;
      }
      else if (valueType.Equals("guid") || valueType.Equals("uniqueidentifier")) {
        // guid and uniqueidentifier both map to the guid type of the serialization namespace.
        valueNamespace = "http://schemas.microsoft.com/2003/10/Serialization/";
        valueType = "guid";
      }
      else if (valueType.Equals("virtual")) {
        valueNamespace = "";
      }

      // Callers read entry 0 as the pair key and entries 1 to 3 as the TypedValueTemplate
      // arguments.
      return new string[] {key, valueType, valueNamespace, output};
    }

  }
}
