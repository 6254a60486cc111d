/*
 * Runs a CRM retrieve-multiple search and turns the streamed SOAP response into output rows, one
 * per entity. Exec reads the paging state (results returned, cookie, page number, top, page size,
 * picklist flag) and starts either an entity-set search or a fetch query. The parser then calls
 * GetElementStart and GetElementEnd, which route to one pair of handlers for the useCRMV4 layout
 * and the other pair for the newer layout. The handlers share per-attribute fields that each
 * attribute end resets, plus paging fields used to build rows@next for a follow-up call. A
 * non-empty errorMessage is thrown once the request returns.
 */
using System;
using System.Text;
using CertificateValidation;

namespace MelmeTro.Mscrmv2Ops {
  public class Search : Core, RSBOperation {
    /// <summary>
    /// Lowercase paths compared with lowercased parser xpaths. Every constant up to the
    /// formattedvalues paths extends this root, so changing it moves all of them.
    /// </summary>
    private static String searchPath = @"/envelope/body/retrievemultipleresponse/retrievemultipleresult";
    private static String searchPath_totalRecordCount_xpath = searchPath + @"/totalrecordcount";
    private static String searchPath_morerecords_xpath = searchPath + @"/morerecords";
    private static String searchPath_pagingcookie_xpath = searchPath + @"/pagingcookie";

    private static String searchPath_entities_xpath = searchPath + @"/entities";
    private static String searchPath_entity_xpath = searchPath_entities_xpath + @"/entity";
    /// <summary>
    /// Each entity attribute is a key element followed by a value element. The constants below name
    /// the places inside that value where the different attribute types keep their data.
    /// </summary>
    private static String part_entity_attributes_keyvaluepairofstringanytype_xpath = searchPath_entity_xpath + @"/attributes/keyvaluepairofstringanytype";
    private static String part_entity_attributes_keyvaluepairofstringanytype_key_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/key";
    private static String part_entity_attributes_keyvaluepairofstringanytype_value_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valuevalue_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/value";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueid_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/id";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valuelogicalname_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/logicalname";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valuename_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/name";
    /// <summary>
    /// Paths inside an entity collection value: a nested entity whose own attributes hold party
    /// ids, logical names and names.
    /// </summary>
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/entities/entity/attributes/keyvaluepairofstringanytype";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_key_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/entities/entity/attributes/keyvaluepairofstringanytype/key";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_valueid_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/entities/entity/attributes/keyvaluepairofstringanytype/value/id";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_valuelogicalname_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/entities/entity/attributes/keyvaluepairofstringanytype/value/logicalname";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_valuename_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/entities/entity/attributes/keyvaluepairofstringanytype/value/name";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueentitylogicalname_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/entitylogicalname";
    private static String part_entity_attributes_keyvaluepairofstringanytype_valueattributelogicalname_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/attributelogicalname";
    /// <summary>
    /// Same string as the valuevalue constant above. Which of the two applies is decided by the
    /// attribute type branch in __GotElementEnd, not by the path.
    /// </summary>
    private static String part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath = part_entity_attributes_keyvaluepairofstringanytype_xpath + @"/value/value";
    private static String part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_valuevalue_xpath = part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath + @"/value";
    private static String part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_id_xpath = part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath + @"/id";
    private static String part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_logicalname_xpath = part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath + @"/logicalname";
    private static String part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_name_xpath = part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath + @"/name";
    /// <summary>
    /// Formatted text for picklist values, paired by key with the raw attribute values of the same
    /// entity.
    /// </summary>
    private static String part_entity_formattedvalues_xpath = searchPath_entity_xpath + @"/formattedvalues";
    private static String part_entity_formattedvalues_keyvaluepairofstringstring_key_xpath = part_entity_formattedvalues_xpath + @"/keyvaluepairofstringstring/key";
    private static String part_entity_formattedvalues_keyvaluepairofstringstring_value_xpath = part_entity_formattedvalues_xpath + @"/keyvaluepairofstringstring/value";

    /// <summary>
    /// Root for the useCRMV4 layout. It has the same text as searchPath, and the businessentity
    /// path below is matched by prefix rather than equality.
    /// </summary>
    private static string retrievemultipleresult = "/envelope/body/retrievemultipleresponse/retrievemultipleresult";
    private static string retrievemultipleresult_businessentities = retrievemultipleresult + @"/businessentities/businessentity";
    /// <summary>
    /// Not an xpath. It is the name of the boolean input read in Exec that switches picklist text
    /// output on.
    /// </summary>
    private static string businessentity_attributes_cachekey = "UsePickListValue";

    /// <summary>
    /// Context stored by Exec, because the parser callbacks write outputs and push rows through it.
    /// </summary>
    private RSBContext t;
    /// <summary>
    /// Determines if contentXML has been parsed.
    /// </summary>
    private Boolean contentXMLEnd = false;
    /// <summary>
    /// Determines if it is a first push item call.
    /// </summary>
    private Boolean firstPush = true;
    /// <summary>
    /// Determines more records are currently being read.
    /// </summary>
    private String moreRecords = "false";
    /// <summary>
    /// Determines paging cookie of  the next set of results.
    /// </summary>
    private String nextcookiestring = "";
    /// <summary>
    /// Get Element(search) - StartElement(qualified name) - based on XML file.
    /// </summary>
    private String getElementStart = "";
    /// <summary>
    /// Get Element(search) - StartElement(cache key) and  StartElement(entityreference/entitycollection key) - based on XML file.
    /// </summary>
    private String getElementStartTemp = "";
    /// <summary>
    /// Get attribute type on current attribute item.
    /// </summary>
    private String itemAttributeType = "";
    /// <summary>
    /// Get attribute type on current attribute item that is in a aliasedvalue item.
    /// </summary>
    private String itemAliasedAttributeType = "";
    /// <summary>
    /// The number of records already returned.
    /// </summary>
    private Int32 returnedcount = 0;
    /// <summary>
    /// The maximum number of records to return.
    /// </summary>
    private Int32 top = 0;
    /// <summary>
    /// The page number of results currently being read.
    /// </summary>
    private Int32 currentPageNumber = 1;
    /// <summary>
    /// The entity set name.
    /// </summary>
    private String entitySetName = "";
    /// <summary>
    /// The entity id to add.
    /// </summary>
    private String entityCollection = "";
    /// <summary>
    /// The entity name to add.
    /// </summary>
    private String entityCollectionName = "";
    /// <summary>
    /// The entity name to add.
    /// </summary>
    private String entityCollectionLogicalName = "";
    /// <summary>
    /// The logical name of the referenced entity of a lookup column.
    /// </summary>
    private String lookupEntityLogicalName = "";
    /// <summary>
    /// The name of the referenced entity of a lookup column.
    /// </summary>
    private String lookupEntityName = "";
    /// <summary>
    /// The entity logical name of the current aliased value.
    /// </summary>
    private String entityLogicalName = "";
    /// <summary>
    /// The attribute logical name of the current aliased value.
    /// </summary>
    private String attributeLogicalName = "";
    /// <summary>
    /// Determines what attribute columns on an item are activity party collections.
    /// </summary>
    private Boolean haveEntityReferenceColumn = false;
    /// <summary>
    /// Determines what attribute columns' Type on an item are equals to "lookup" or "customer" or "owner".
    /// </summary>
    private Boolean haveLookupColumn = false;
    /// <summary>
    /// The metedata of each columns.
    /// </summary>
    private AttributeTable cacheHashTable = null;
    /// <summary>
    /// Operation input properties.
    /// </summary>
    private AttributeTable operationInputHashtable = new AttributeTable();
    /// <summary>
    /// Determines if need to output the picklist text.
    /// </summary>
    private Boolean haveUsePickListValueProp = false;

    /// <summary>
    /// Describes the accepted inputs. The 'cache:*' entry covers per-column type inputs that
    /// __GotElementStart looks up as "cache:" plus the column name.
    /// </summary>
    public String Info() {
      StringBuilder sb = new StringBuilder();
      sb.Append(@"<rsb:info                      desc='Returns information about all entities and their columns in MSCRM.'>");
      sb.Append(NS);
      sb.Append(InCommon);
      sb.Append(@"<input name='entityset'        desc='The entity set to search.' required='true' />");
      sb.Append(@"<input name='select'           desc='Specifies a sub set of properties to return.' default='*' />");
      sb.Append(@"<input name='orderby'          desc='Determines what values are used to order a collection of records.' />");
      sb.Append(@"<input name='pagesize'         desc='Determines what the return number of entity per page.' default='50'/>");
      sb.Append(@"<input name='pagecount'        desc='The page number of results currently being read.' />");
      sb.Append(@"<input name='resultsreturned'  desc='Number of results already returned.' />");
      sb.Append(@"<input name='cookiestring'     desc='A cookie string pertaining to the next set of results.' />");
      sb.Append(@"<input name='query'            desc='Query XML that specifies the object to query, the fields to return, and any conditions.' />");
      sb.Append(@"<input name='top'              desc='Determines the maximum number of records to return.' />");
      sb.Append(@"<input name='cache:*'          desc='The metedata of each columns.' />");
      sb.Append(CommonInfoFragments.Attribute_Return_Url);
      sb.Append(CommonInfoFragments.Attribute_Format);
      sb.Append(CommonInfoFragments.Attribute_Verbose);
      sb.Append(CommonInfoFragments.Attribute_Trace_Enable);
      sb.Append(@"");
      sb.Append(@"<output name='*'             desc='Output varies depending on the type of entity.' />");
      sb.Append(@"</rsb:info>");
      return sb.ToString();
    }

    /// <summary>
    /// Instance fields carry state between parser callbacks. returnedcount and firstPush are reset
    /// on every call, while the paging fields keep their previous values unless the matching input
    /// is present.
    /// </summary>
    public void Exec(RSBContext ctx) {
      this.t = ctx;
      this.SetupCommon(ctx);
      this.SetupAuthentication(ctx);
      returnedcount = 0;

      String getInput;
      // get returned count
      if (!StringHelper.StringIsNullOrEmpty(t.GetInput(Core.Attribute_ResultsReturned))) {
        // Continues the running count from an earlier page. For example, resultsreturned 50 makes
        // the first row pushed here count as 51, and that count is what rows@next reports.
        returnedcount = StringHelper.StringToInt32(t.GetInput(Core.Attribute_ResultsReturned));
      }
      // get cookie string
      if (!StringHelper.StringIsNullOrEmpty(t.GetInput(Core.Attribute_CookieString))) {
        nextcookiestring = t.GetInput(Core.Attribute_CookieString);
      }
      // get currentPageNumber
      if (!StringHelper.StringIsNullOrEmpty(t.GetInput(Core.Attribute_PageCount))) {
        currentPageNumber = StringHelper.StringToInt32(t.GetInput(Core.Attribute_PageCount));
      }
      // get Top
      getInput = t.GetInput(Core.Attribute_Top);
      // A missing top becomes -1, which the push logic reads as no limit. Top 0 with returnedcount
      // 0 pushes no rows, because 0 < 0 fails.
      if (!StringHelper.StringIsNullOrEmpty(getInput)) {
        top = StringHelper.StringToInt32(getInput);
      } else {
        top = -1;
      }
      // get PageSize
      getInput = ctx.GetInput(Core.Attribute_PageSize);
      // From here getInput holds the page size text, falling back to Core.Default_PageCount when
      // the input is empty, and it is passed on as a string.
      if (StringHelper.StringIsNullOrEmpty(getInput)) {
        getInput = Core.Default_PageCount + "";
      }
      // get the haveUsePickListValue value from RSB variable.
      haveUsePickListValueProp = StringHelper.StringToBoolean(ctx.GetInput(businessentity_attributes_cachekey), false);

      // A non-empty query input selects the fetch path, and entityset is then not read.
      String getFetchXmlInput = ctx.GetInput(Core.Attribute_FetchXML);

      // While firstPush is true, the first entity start pushes nothing. It becomes false only when
      // an entity element ends, so each later start pushes the entity just finished.
      firstPush = true;

      // judge fetch xml
      if (StringHelper.StringIsNullOrEmpty(getFetchXmlInput)) {
        this.entitySetName = GetEntitySetName(ctx);
        // The page number is passed as text; currentPageNumber stays at 1 unless pagecount was
        // given.
        this.ExecuteSearch(ctx, this.entitySetName, getInput, currentPageNumber + "", nextcookiestring);
      } else {
        this.ExecuteFetch(ctx, getInput, currentPageNumber + "", nextcookiestring);
      }

      // errorMessage may be set during parsing, for example when the envelope ends before any
      // entities element starts. It is only raised after the request call has returned.
      if (!StringHelper.StringIsNullOrEmpty(this.errorMessage)) {
        throw new ConnectorException(this.errorMessage);
      }
    }
    /// <summary>
    /// useCRMV4 selects the businessentity-layout end handler. Otherwise the keyvaluepair-layout
    /// handler runs.
    /// </summary>
    protected internal override void GetElementEnd(
      String xpath, String elementName, String elementValue) {
      if (useCRMV4) {
        this.__GetElementEnd(xpath, elementName, elementValue);
      } else {
        this.__GotElementEnd(xpath, elementName, elementValue);
      }
    }
    /// <summary>
    /// The start routing is paired with GetElementEnd: __GetElementStart goes with __GotElementEnd,
    /// and __GotElementStart goes with __GetElementEnd.
    /// </summary>
    protected internal override void GetElementStart(
      String xpath, String elementName) {
      if (!useCRMV4) {
        this.__GetElementStart(xpath, elementName);
      } else {
        this.__GotElementStart(xpath, elementName);
      }
    }
    /// <summary>
    /// End handler for the keyvaluepair layout. The key element's end sets getElementStart, the
    /// output name used for the value that follows. The type captured at the value's start picks
    /// which nested path carries the data. The trailing branches reset per-attribute state at the
    /// attribute end, record paging data, and fill in picklist text from the formatted values.
    /// </summary>
    private void __GotElementEnd(
      String xpath, String elementName, String elementValue) {
      // No type attribute (empty) or a scalar type means the text of the value element itself is
      // the output.
      if (itemAttributeType.Equals("") ||
          itemAttributeType.Equals("bigint") ||
          itemAttributeType.Equals("boolean") ||
          itemAttributeType.Equals("calendarrules") ||
          itemAttributeType.Equals("datetime") ||
          itemAttributeType.Equals("decimal") ||
          itemAttributeType.Equals("double") ||
          itemAttributeType.Equals("int") ||
          itemAttributeType.Equals("managedproperty") ||
          itemAttributeType.Equals("memo") ||
          itemAttributeType.Equals("partylist") ||
          itemAttributeType.Equals("string") ||
          itemAttributeType.Equals("guid") ||
          itemAttributeType.Equals("virtual")
        ) {
        if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_value_xpath)) {
          this.t.SetOutput(getElementStart, elementValue);
        }
      }
      else if (itemAttributeType.Equals("money")) {
        // Money values sit one level deeper, in value/value.
        if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valuevalue_xpath)) {
          this.t.SetOutput(getElementStart, elementValue);
        }
      }
      else if (itemAttributeType.Equals("optionsetvalue")){
        if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valuevalue_xpath)) {
          // With picklist text requested, the numeric option is not output. Instead the key is
          // recorded so the matching formattedvalues entry can write its text under that name.
          if (haveUsePickListValueProp) {
            operationInputHashtable.Add(getElementStart, getElementStart);
          } else {
            this.t.SetOutput(getElementStart, elementValue);
          }
        }
      }
      else if (itemAttributeType.Equals("entityreference")) {
        if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueid_xpath)) {
          // One reference becomes three outputs named by the key plus a suffix: id, logical name
          // and name.
          this.t.SetOutput(getElementStart + Core.Attribute_Suffix_EntityReference_ID,
            elementValue);
        }
        else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valuelogicalname_xpath)) {
          this.t.SetOutput(getElementStart + Core.Attribute_Suffix_EntityReference_LogicalName,
            elementValue);
        }
        else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valuename_xpath)) {
          this.t.SetOutput(getElementStart + Core.Attribute_Suffix_EntityReference_Name,
            elementValue);
        }
      }
      else if (itemAttributeType.Equals("entitycollection")) {
        // The nested key tells which attribute of the nested entity is being read. Only values
        // under Core.Attribute_PartyList_KeyName are collected.
        if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_key_xpath)) {
          getElementStartTemp = elementValue.ToLower();
        }

        if (getElementStartTemp.Equals(Core.Attribute_PartyList_KeyName) &&
          xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_valueid_xpath)) {
          // Each value is appended with a trailing separator, so two parties give "id1" +
          // separator + "id2" + separator. These lists are written and cleared at the attribute
          // end.
          entityCollection = entityCollection + elementValue + Core.Attribute_EntityCollection_Separator;
        }
        else if (getElementStartTemp.Equals(Core.Attribute_PartyList_KeyName) &&
          xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_valuelogicalname_xpath)) {
          this.entityCollectionLogicalName =
            this.entityCollectionLogicalName + elementValue + Core.Attribute_EntityCollection_Separator;
        }
        else if (getElementStartTemp.Equals(Core.Attribute_PartyList_KeyName) &&
          xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_valuename_xpath)) {
          this.entityCollectionName =
            this.entityCollectionName + elementValue + Core.Attribute_EntityCollection_Separator;
        }
      }
      else if (itemAttributeType.Equals("aliasedvalue")) {
        // Aliased values are written under two names. The first is
        // entityLogicalName_attributeLogicalName, using whatever those fields held when this
        // element ends. The second is the key with dots turned into dashes, so "a.name" becomes
        // "a-name".
        String alasePreHeadKey = entityLogicalName + "_" + attributeLogicalName;
        String AliasedAttributeKeyName = StringHelper.StringReplace(getElementStart, ".", "-");
        if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath) ||
          xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_valuevalue_xpath)
        ) {
          // An empty raw value writes no output, but the picklist mapping below is still recorded.
          if (!StringHelper.StringIsNullOrEmpty(elementValue)) {
            this.t.SetOutput(alasePreHeadKey, elementValue);// raw value
            this.t.SetOutput(AliasedAttributeKeyName, elementValue);// raw value
          }

          // remember the picklist output name to fill it from the formatted values.
          if (itemAliasedAttributeType.Equals("optionsetvalue") && haveUsePickListValueProp) {
            // Maps the dashed key to the prefixed name, so the formatted text lands on the output
            // that already holds the raw value.
            operationInputHashtable.Add(AliasedAttributeKeyName, alasePreHeadKey);
          }
        }
        // Get the logical name  representing the entity
        else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueentitylogicalname_xpath)) {
          this.entityLogicalName = elementValue;
        }
        else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueattributelogicalname_xpath)) {
          this.attributeLogicalName = elementValue;
        }
        else if (itemAliasedAttributeType.Equals("entityreference")) {
          if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_id_xpath)) {
            this.t.SetOutput(alasePreHeadKey + Core.Attribute_Suffix_EntityReference_ID,
            elementValue);
          }
          else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_logicalname_xpath)) {
            this.t.SetOutput(alasePreHeadKey + Core.Attribute_Suffix_EntityReference_LogicalName,
            elementValue);
          }
          else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_name_xpath)) {
            this.t.SetOutput(alasePreHeadKey + Core.Attribute_Suffix_EntityReference_Name,
            elementValue);
          }
        }
      }

      // Get the attribute column representing the attribute cache key
      if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_key_xpath)) {
        // The attribute key ends before its value starts, so this name is ready when the value
        // branches above run.
        getElementStart = elementValue;
      }
      // Get the entity collection attribute end
      else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_valueentities_entity_attributes_keyvaluepairofstringanytype_xpath)) {
        // Leaving a nested keyvaluepair clears its key, so later elements in the collection are
        // not taken as party values.
        getElementStartTemp = "";
      }
      // Get the attribute end
      else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_xpath)) {
        // A collection is written once, at the end of its attribute. After that, all per-attribute
        // fields are cleared so the next attribute starts empty.
        if (itemAttributeType.Equals("entitycollection")) {
          this.t.SetOutput(getElementStart + Core.Attribute_Suffix_EntityCollection_ID, entityCollection);
          this.t.SetOutput(getElementStart + Core.Attribute_Suffix_EntityCollection_LogicalName, entityCollectionLogicalName);
          this.t.SetOutput(getElementStart + Core.Attribute_Suffix_EntityCollection_Name, entityCollectionName);
        }
        getElementStart = "";
        itemAttributeType = "";
        entityCollection = "";
        entityCollectionLogicalName = "";
        entityCollectionName = "";
      }
      // Get an entity item end
      else if (xpath.ToLower().Equals(searchPath_entity_xpath)) {
        // This enables the push at the next entity or totalrecordcount start, and drops picklist
        // mappings so they cannot match another entity's formatted values.
        firstPush = false;
        operationInputHashtable.Clear();
      }
      else if (xpath.ToLower().Equals(searchPath_morerecords_xpath)) {
        // Stored lowercased because the push logic compares it with "true".
        moreRecords = elementValue.ToLower();
      }
      else if (xpath.ToLower().Equals(searchPath_pagingcookie_xpath)) {
        // The cookie is unescaped and returned with its original case.
        nextcookiestring = StringHelper.Unescape(elementValue);
      }
      else if (xpath.ToLower().Equals(XPATH_ENVELOPE) && !contentXMLEnd) {
        // contentXMLEnd is set only when an entities element starts. An envelope closing without
        // one records a generic error, unless a message already exists.
        if (StringHelper.StringIsNullOrEmpty(this.errorMessage)) {
          this.errorMessage = "Cannot get the result from response xml.";
        }
      }
      else if (haveUsePickListValueProp && xpath.ToLower().Equals(part_entity_formattedvalues_keyvaluepairofstringstring_key_xpath)) {
        // getElementStart is reused here to hold the formatted value key until its value element
        // ends.
        getElementStart = elementValue;
      }
      else if (haveUsePickListValueProp && xpath.ToLower().Equals(part_entity_formattedvalues_keyvaluepairofstringstring_value_xpath)) {
        // Dots become dashes to match the keys stored for aliased values. Only keys recorded
        // earlier for this entity get their formatted text written.
        String cachekey = StringHelper.StringReplace(getElementStart, ".", "-");
        if (operationInputHashtable.Count() > 0) {
          if (operationInputHashtable.ContainsKey(cachekey)) {
            String getOutputName = operationInputHashtable.Get(cachekey).ToString();
            if (!StringHelper.StringIsNullOrEmpty(getOutputName)) {
              this.t.SetOutput(getOutputName, elementValue);// picktitle
            }
          }
        }
      }
    }
    /// <summary>
    /// Start handler for the keyvaluepair layout. It marks that entities were reached, captures
    /// type attributes before their values end, and pushes rows. A row is pushed at the start of
    /// the next entity or of totalrecordcount, because only then are the previous entity's outputs
    /// complete.
    /// </summary>
    private void __GetElementStart(
      String xpath, String localname) {
      if (xpath.ToLower().Equals(searchPath_entities_xpath)) {
        this.contentXMLEnd = true;
      }
      else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_value_xpath)) {
        // The type attribute is lowercased and passed through RemovePrefix before __GotElementEnd
        // compares it with names such as "money". A value element without a type attribute keeps
        // the type cleared at the last attribute end.
        Int32 attrLength = contentXML.GetAttributeLength();
        if (attrLength > 0) {
          for (int i = 0; i < attrLength; ++i) {
            if (contentXML.GetAttributeName(i).ToLower().Equals("type")) {
              itemAttributeType = contentXML.GetAttributeValue(i).ToLower();
              itemAttributeType = RemovePrefix(itemAttributeType);
            }
          }
        }
      }
      else if (xpath.ToLower().Equals(part_entity_attributes_keyvaluepairofstringanytype_aliasedvalue_value_xpath)) {
        // Records the type of the value inside an aliasedvalue, which decides both picklist
        // mapping and reference handling for it.
        Int32 attrLength = contentXML.GetAttributeLength();
        if (attrLength > 0) {
          for (int i = 0; i < attrLength; ++i) {
            if (contentXML.GetAttributeName(i).ToLower().Equals("type")) {
              this.itemAliasedAttributeType = contentXML.GetAttributeValue(i).ToLower();
              this.itemAliasedAttributeType = RemovePrefix(itemAliasedAttributeType);
            }
          }
        }
      }
      else if (!this.firstPush) {
        if (xpath.ToLower().Equals(searchPath_entity_xpath) ||
          xpath.ToLower().Equals(searchPath_totalRecordCount_xpath)) {
          // push the previous entity.
          if (top == -1 || returnedcount < top) {
            returnedcount++;
            if (moreRecords.Equals("true") && (returnedcount < top || top == -1)) {
              t.SetOutput("rows@next",
                returnedcount + "\r\n" + (currentPageNumber + 1) + "\r\n" + nextcookiestring);
            }
            t.PushItem();
          }
        }
      }
    }
    /// <summary>
    /// End handler for the businessentity layout. The end of a column directly under businessentity
    /// writes that column as a collection, a lookup or a plain value, using flags set at its start
    /// by __GotElementStart, then clears them. Deeper partyid paths add party ids. The
    /// businessentity end itself pushes the row under the same top and rows@next rules.
    /// </summary>
    private void __GetElementEnd(
      String xpath, String elementName, String elementValue) {
      if (xpath.ToLower().StartsWith(retrievemultipleresult_businessentities)) {
        if (xpath.Length > retrievemultipleresult_businessentities.Length) {
          // activity party items
          String path = TextHelper.Substring(xpath, retrievemultipleresult_businessentities.Length + 1, xpath.Length);
          if (path.Contains("/")) { //{entitycollection path}
            String[] arr = TextHelper.Split(path, "/");
            if (arr.Length == 3
              && arr[1].ToLower().Equals("activityparty") && arr[2].ToLower().Equals("partyid")) {
              //value
              entityCollection = entityCollection + elementValue + Core.Attribute_EntityCollection_Separator;
            }
          } else { // cache value or other value
            // Collection takes priority over lookup. Both flags and the collected texts are
            // cleared after any column, so nothing carries into the next one.
            if (haveEntityReferenceColumn) {//entitycollection
              t.SetOutput(elementName + Core.Attribute_Suffix_EntityCollection_ID, entityCollection);
              t.SetOutput(elementName + Core.Attribute_Suffix_EntityCollection_LogicalName, entityCollectionLogicalName);
              t.SetOutput(elementName + Core.Attribute_Suffix_EntityCollection_Name, entityCollectionName);
            } else if (haveLookupColumn) {//entityreference
              t.SetOutput(elementName + Core.Attribute_Suffix_EntityReference_ID, elementValue);
              t.SetOutput(elementName + Core.Attribute_Suffix_EntityReference_Name, lookupEntityName);
              t.SetOutput(elementName + Core.Attribute_Suffix_EntityReference_LogicalName, lookupEntityLogicalName);
            } else {//normal value(string,datetime...)
              t.SetOutput(elementName, elementValue);
            }
            //end.
            haveEntityReferenceColumn = false;
            haveLookupColumn = false;
            entityCollection = "";
            entityCollectionLogicalName = "";
            entityCollectionName = "";
            lookupEntityName = "";
            lookupEntityLogicalName = "";
          }
        }
        else if (xpath.Length == retrievemultipleresult_businessentities.Length) {
          // push the business entity.
          if (top == -1 || returnedcount < top) {
            returnedcount++;
            if (moreRecords.Equals("true") && (returnedcount < top || top == -1)) {
              t.SetOutput("rows@next",
                returnedcount + "\r\n" + (currentPageNumber + 1) + "\r\n" + nextcookiestring);
            }
            t.PushItem();
          }
        }
      }
    }
    /// <summary>
    /// Start handler for the useCRMV4 layout. It reads paging attributes from the result element.
    /// For each column start it works out whether the column is a lookup or a party list, and
    /// gathers type and name attributes for __GetElementEnd to write.
    /// </summary>
    private void __GotElementStart(
      String xpath, String elementName) {
      if (xpath.ToLower().Equals(retrievemultipleresult)) {
        Int32 attrLength = contentXML.GetAttributeLength();
        for (int i = 0; i < attrLength; ++i) {
          if (contentXML.GetAttributeName(i).ToLower().Equals("morerecords")) {
            // A morerecords value of "1" becomes "true" and anything else "false". PagingCookie is
            // matched by exact case, while the other attribute names are lowercased.
            moreRecords = contentXML.GetAttributeValue(i).Equals("1") ? "true" : "false";
          }
          else if (contentXML.GetAttributeName(i).Equals("PagingCookie")) {
            nextcookiestring = contentXML.GetAttributeValue(i);
          }
        }
      }
      else if (xpath.ToLower().StartsWith(retrievemultipleresult_businessentities) &&
        xpath.Length > retrievemultipleresult_businessentities.Length) {
        String path = TextHelper.Substring(xpath, retrievemultipleresult_businessentities.Length + 1, xpath.Length);
        if (path.Contains("/")) { //{entitycollection path}
          String[] arr = TextHelper.Split(path, "/");
          if (arr.Length == 3
            && arr[1].ToLower().Equals("activityparty") && arr[2].ToLower().Equals("partyid")) {
            // A partyid start marks the column as a collection. Its type and name attributes are
            // appended with separators, in step with the ids the end handler appends.
            haveEntityReferenceColumn = true;
            Int32 attrLength = contentXML.GetAttributeLength();
            if (attrLength > 0) {
              for (int i = 0; i < attrLength; ++i) {
                if (contentXML.GetAttributeName(i).ToLower().Equals("type")) {
                  entityCollectionLogicalName = entityCollectionLogicalName + contentXML.GetAttributeValue(i) + Core.Attribute_EntityCollection_Separator;
                }
                else if (contentXML.GetAttributeName(i).ToLower().Equals("name")) {
                  entityCollectionName = entityCollectionName + contentXML.GetAttributeValue(i) + Core.Attribute_EntityCollection_Separator;
                }
              }
            }
          }
        } else { // cache value or other value
          String columnType = "";
          // The type lookup order is: cache:<column>, then cache:<column> plus the reference id
          // suffix, then plus the collection id suffix, and finally full metadata from
          // DescribeEntity. Once that metadata is loaded it is kept, and every later column reads
          // only from it.
          if (cacheHashTable == null) {
            columnType = t.GetInput("cache:" + elementName);
            if (StringHelper.StringIsNullOrEmpty(columnType)) {
              String referenceType = t.GetInput("cache:" + elementName + Core.Attribute_Suffix_EntityReference_ID);
              String collectionType = t.GetInput("cache:" + elementName + Core.Attribute_Suffix_EntityCollection_ID);
              if (!StringHelper.StringIsNullOrEmpty(referenceType)) {
                columnType = referenceType;
              } else if (!StringHelper.StringIsNullOrEmpty(collectionType)) {
                columnType = collectionType;
              } else {
                DescribeEntity describeEntity = new DescribeEntity();
                cacheHashTable = describeEntity.GetMetadataFromHashTable(t);
                columnType = (String)cacheHashTable.Get(elementName.ToLower());
              }
            } else {
              // Only this direct cache value is lowercased. The suffix forms are used as given, so
              // they must already be lowercase to match "lookup".
              columnType = columnType.ToLower();
            }
          } else {
            columnType = (String)cacheHashTable.Get(elementName.ToLower());
          }
          // lookup, customer and owner columns are written as references with id, name and logical
          // name outputs.
          if (!StringHelper.StringIsNullOrEmpty(columnType) &&
            (columnType.Equals("lookup") || columnType.Equals("customer") || columnType.Equals("owner"))) {
            haveLookupColumn = true;
          }
          Int32 attrLength = contentXML.GetAttributeLength();
          if (attrLength > 0) {
            for (int i = 0; i < attrLength; ++i) {
              // Type and name are read on every column start, but __GetElementEnd uses them only
              // when haveLookupColumn is set.
              if (contentXML.GetAttributeName(i).ToLower().Equals("type")) {
                lookupEntityLogicalName = contentXML.GetAttributeValue(i);
              }
              else if (contentXML.GetAttributeName(i).ToLower().Equals("name")) {
                lookupEntityName = contentXML.GetAttributeValue(i);
              }
            }
          }
        }
      }
    }
  }
}
