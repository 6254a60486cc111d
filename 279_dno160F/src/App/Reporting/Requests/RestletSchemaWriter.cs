/*
 * Generates a Restlet schema script (.rsd) that lists the columns of a Restlet search result as
 * attr elements. CreateSchema reads the table name, description, location, Restlet parameters and
 * output flags, then calls v with a new RestletClient, the request and this object. WriteColumn
 * turns one column into attr lines in the shared attributes buffer, counts them in columnCount and
 * keeps paths unique through aliases. CreateSchema checks columnCount only after the call to v, so
 * WriteColumn must run during it; the buffer is then wrapped in the script and written to a
 * SuiteTalk folder, a file stream or the FileData output.
 */
using System;
using EvdeFen.Sql;

namespace App.Reporting.Requests
{
  internal class RestletSchemaWriter : CustomerQueryBase, ICustomerQueryRunner, IExtraInfo
  {
    /// <summary>
    /// Number of attr lines written so far; a select split into text and value attrs adds two. Zero
    /// after discovery makes CreateSchema fail.
    /// </summary>
    private int columnCount = 0;

    /// <summary>
    /// When true, attr names are built from each column's label property, otherwise from its name;
    /// CreateSchema may replace it from the uselabels input.
    /// </summary>
    private bool useLabels = true;

    /// <summary>
    /// When true, non-summary selects become _text/_value pairs with dotted .0.text/.0.value paths;
    /// when false, selects get [0] added to their paths instead.
    /// </summary>
    private bool flattenSelects = true;

    /// <summary>
    /// Selects decimal rather than double for currency, float and percent columns; CreateSchema
    /// reassigns it from b.fp before discovery.
    /// </summary>
    private bool decimalFormat = true;

    /// <summary>
    /// Collects the attr lines of all columns; CreateSchema places it inside the api:info element.
    /// </summary>
    private TextBuilder attributes = new TextBuilder();

    private ColumnList<string> labels = new ColumnList<string>();

    /// <summary>
    /// Lowercased paths already passed through UniqueAlias, shared by every column this instance
    /// writes.
    /// </summary>
    private NameMap<string, string> aliases = new NameMap<string, string>();


    /////////////////////////////////////////
    //
    // Constructor
    //
    /////////////////////////////////////////


    public RestletSchemaWriter()
    {
      // nothing
    }


    /////////////////////////////////////////
    //
    // Methods
    //
    /////////////////////////////////////////


    public void CreateSchema(IRequestContext argMethodInput)
    {
      // call base
      this.y(argMethodInput);

      // check whether the provider supports the method
      if (!b.kq(MessageTarget.W))
      {
        throw ErrorBuilder.g("CreateSchemaStatement", "The provider does not allow the \"{0}\" operation.", new object[]
          {
            "CreateRestletSchema"
          });
      }

      // Must happen before the call to v, because WriteColumn reads decimalFormat through
      // MapDataType.
      this.decimalFormat = b.fp(ConnectionKeys.Z, this.decimalFormat);

      // read input attributes
      string name = argMethodInput.SO(new string[]
        {
          "tablename"
        });
      if (TextUtil.yn(name))
      {
        throw ErrorFactory.P("500", "Please specify a table name to save the reslet schema with.", new object[0]);
      }
      // The name is escaped after TextUtil.AA, and the escaped form is used for the title, the
      // default description and the file name, e.g. a[1] becomes a\[1\].
      name = EscapeBrackets(TextUtil.AA(name));

      string description = EscapeBrackets(argMethodInput.SO(new string[]
        {
          "description"
        }));
      if (TextUtil.yn(description))
      {
        description = string.Concat(new string[]
          {
            "The Restlet table ",
            name,
            "."
          });
      }

      string location = b.GetConnectionProperty("Location");
      FileHandle fileHandle = (FileHandle)argMethodInput.Sr(new string[]
        {
          "stream:FileStream"
        });
      // With neither a Location property nor a file stream, nothing is written to disk and the
      // script is returned as FileData; a Location without a stream first calls b.E with diskio.
      if (!TextUtil.yn(location) && fileHandle == null)
      {
        b.E("diskio", "CreateRestletSchema");
      }
      CustomerQueryBase.L(argMethodInput, base.A, 0);

      // Add directory separator
      if (!TextUtil.yn(location))
      {
        // Makes sure the location ends with the PathUtil.u suffix so the SuiteTalk folder name can
        // be appended directly later.
        if (!location.EndsWith(PathUtil.u()))
        {
          location += PathUtil.u();
        }
      }

      // Add Restlet URL params
      string deploymentnum = argMethodInput.SO(new string[]
        {
          "deploymentnum"
        });
      string scriptId = argMethodInput.SO(new string[]
        {
          "scriptid"
        });
      string searchId = argMethodInput.SO(new string[]
        {
          "searchid"
        });

      // read in output attributes
      this.useLabels = TextUtil.yx(argMethodInput.SO(new string[]
        {
          "uselabels"
        }), this.useLabels);
      // Both flags are read before the call to v because WriteColumn consults them for every
      // column.
      this.flattenSelects = TextUtil.yx(argMethodInput.SO(new string[]
        {
          "flattenSelects"
        }), this.flattenSelects);

      // parse the input record
      CustomerQueryBase.E(b, base.A);

      // write the schema file
      try
      {
        // discover the columns
        this.v(new RestletClient(), argMethodInput, base.A, this);
      }
      catch (ConnectorException ex)
      {
        // A connector error mentioning INVALID_PAGE_RANGE is reported as an empty result, since
        // columns can only be learned from at least one row; any other connector error is
        // rethrown.
        if (TextUtil.sH(ex).Contains("INVALID_PAGE_RANGE"))
        {
          throw ErrorFactory.P("500", "There were 0 results returned from the Restlet. A schema can only be created if there is at least 1 result.", new object[0]);
        }
        throw ex;
      }
      // Discovery can finish without writing any column, e.g. when the response is not a paged
      // search result; no file is produced then.
      if (this.columnCount == 0)
      {
        throw ErrorFactory.P("500", "Unable to read the Restlet response. Only restlets that return a paged search result are supported at this time.", new object[0]);
      }

      string fileName = name + ".rsd";

      if (!TextUtil.yn(location))
      {
        // The file goes in a SuiteTalk subfolder of the location; a name such as ../x would give
        // SuiteTalk/../x.rsd, which resolves outside that folder and is rejected.
        string schemaFolder = location + "SuiteTalk" + PathUtil.u();
        location = schemaFolder + fileName;
        if (!IsInsideFolder(schemaFolder, location))
        {
          throw ErrorFactory.P("500", "The table name \"{0}\" cannot be used as a schema file name.", new object[]
            {
              name
            });
        }
      }

      TextBuilder script = new TextBuilder();
      // The script is one string: the root api:script, an api:info element with title, version,
      // description and the collected attrs, three api:set values, then a nested GET script
      // calling netsuiteadoExecuteRestlet with api:push.
      script.Ue("<api:script xmlns:api=\"http://apiscript.com/ns?v1\">\r\n\r\n");
      // Title and description are escaped with SecurityElement.Escape, which turns <, >, &, quotes
      // and apostrophes into XML entities before they go into the attribute values.
      script.Ue("  <api:info title=\"").Ue(System.Security.SecurityElement.Escape(name)).Ue("\" other:version=\"").Ue("20").Ue("\" description=\"").Ue(System.Security.SecurityElement.Escape(description)).Ue("\">\r\n\r\n");

      script.Ue(this.attributes);
      script.Ue("  </api:info>\r\n\r\n");

      // Restlet URL params
      script.Ue("  <api:set attr=\"searchid\" value=\"").Ue(
        TextUtil.AC(TextUtil.AC(searchId)
      )).Ue("\"/>\r\n");

      script.Ue("  <api:set attr=\"scriptid\" value=\"").Ue(
        TextUtil.AC(TextUtil.AC(scriptId)
      )).Ue("\"/>\r\n");

      script.Ue("  <api:set attr=\"deploymentnum\" value=\"").Ue(
        TextUtil.AC(TextUtil.AC(deploymentnum)
      )).Ue("\"/>\r\n\r\n");


      // The GET script is nested inside the outer one, which is why api:script is closed twice at
      // the end.
      script.Ue("<api:script method='GET'>\r\n");
      script.Ue("  <api:call op='netsuiteadoExecuteRestlet'>\r\n");
      script.Ue("    <api:push/>\r\n");
      script.Ue("  </api:call>\r\n");
      script.Ue("\r\n</api:script>\r\n\r\n\r\n");
      script.Ue("</api:script>");
      try
      {
        // Set only when there is neither a location nor a file handle, so the script text comes
        // back through the FileData output instead.
        bool returnFileData = false;
        if (!TextUtil.yn(location))
        {
          FileWriter.O(cue, script.ToString(), location, 2, false);
        }
        else
        {
          if (fileHandle == null)
          {
            returnFileData = true;
          }
          else
          {
            fileHandle.SQ(TextUtil.so(script.ToString()));
          }
        }

        // return fields
        this.cue.ba("result", "success");
        this.cue.ba("schemafile", location);
        this.cue.ba("FileData", returnFileData ? TextUtil.Ad(script.ToString()) : "");
        // Reports columnCount, so a select split into two attrs counts as two columns.
        this.cue.ba("columns", this.columnCount + "");
        this.cue.bh("Schema: " + name + ".rsd", "The schema " + location + " was created.");
      }
      catch (ConnectorException ex2)
      {
        // Connector and IO errors while writing both produce the same message under
        // CreateSavedSearchSchema.
        throw ErrorFactory.P("CreateSavedSearchSchema", "An error occurred when writing to the file: {0}", new object[]
        {
          TextUtil.sH(ex2)
        });
      }
      catch (System.IO.IOException ex3)
      {
        throw ErrorFactory.P("CreateSavedSearchSchema", "An error occurred when writing to the file: {0}", new object[]
        {
          ex3.Message
        });
      }
    }


    public string GetNamePrefix()
    {
      // Always an empty string.
      string result = "";

      return result;
    }


    /////////////////////////////////////////
    //
    // Methods -- interface
    //
    /////////////////////////////////////////


    public void WriteColumn(IResultRow argJBase)
    {
      // Picks a writer from the summary and type properties: grouped selects matched by
      // TextUtil.yp with subsidiarynohierarchy write one string attr, other grouped selects two,
      // other grouped types one, non-GROUP summaries one typed attr, flattened non-summary selects
      // two, and everything else one; columnCount grows by that many.
      string type = argJBase.UM("type");
      // Type info for the fixed code 16, which the select and summary writers also pass to
      // AttributeFormatter.P for their string attrs.
      int[] stringTypeInfo = TypeMapper.n(b, 16, null, null, null, false);


      // check the summary type
      if (!TextUtil.yn(argJBase.UM("summary")))
      {
        // Summary columns get a parenthesised path without [0], e.g. join customer and name email
        // give ([customer.email]), which UniqueAlias then checks against aliases.
        string dataField = UniqueAlias("(" + BuildColumnPath(argJBase, true, false, this.aliases) + ")", this.aliases);
        string summary = argJBase.UM("summary");
        if (summary.Equals("GROUP"))
        {
          if (type.Equals("select") && TextUtil.yp(argJBase.UM("name"), "subsidiarynohierarchy"))
          {
            WriteGroupAttributes(this.attributes, summary, dataField, this.labels, this.useLabels, argJBase, stringTypeInfo, "string");
            this.columnCount++;
          }
          else if (type.Equals("select"))
          {
            WriteSelectAttributes(this.attributes, summary, dataField, this.labels, this.useLabels, argJBase, stringTypeInfo, type, this.flattenSelects);
            this.columnCount += 2;
          }
          else
          {
            WriteSelectAttributes(this.attributes, summary, dataField, this.labels, this.useLabels, argJBase, stringTypeInfo, type, this.flattenSelects);
            this.columnCount++;
          }
        }
        else
        {
          // COUNT maps to int, SUM and AVERAGE to double, and any other summary stays string,
          // whatever the column's own type.
          string dataType = "string";
          if (summary.Equals("COUNT"))
          {
            dataType = "int";
          }
          else if (summary.Equals("SUM") || summary.Equals("AVERAGE"))
          {
            dataType = "double";
          }

          int[] typeInfo = TypeMapper.n(b, TypeMapper.L(dataType), null, null, null, false);
          WriteGroupAttributes(this.attributes, summary, dataField, this.labels, this.useLabels, argJBase, typeInfo, dataType);
          this.columnCount++;
        }
      }
      else if (!TextUtil.yn(type) && type.Equals("select") && this.flattenSelects)
      {
        // Built as select-only so no [0] is added; WriteSummaryAttributes appends .0.text and
        // .0.value itself.
        string path = BuildColumnPath(argJBase, this.flattenSelects, false, this.aliases);
        WriteSummaryAttributes(this.attributes, this.labels, this.useLabels, argJBase, stringTypeInfo, path);
        this.columnCount += 2;
      }
      else
      {
        // Reached by non-select columns and by selects when flattenSelects is false;
        // WriteColumnAttributes then adds [0] to a select's path.
        string dataType = MapDataType(argJBase.UM("type"), this.decimalFormat);
        int[] typeInfo = TypeMapper.n(b, TypeMapper.L(dataType), null, null, null, false);
        WriteColumnAttributes(this.attributes, this.labels, this.useLabels, argJBase, typeInfo, dataType, this.flattenSelects, this.aliases);
        this.columnCount++;
      }

      // A blank line follows each column's attr lines in the script.
      this.attributes.Ue("\r\n");
    }


    /// <summary>
    /// Writes grouped-column attrs: the alias argument carries the summary name and is prefixed to
    /// the data field for both desc and path. A select yields _text and _value attrs whose paths
    /// end in /text and /value, with [0] before them when flatten is off; any other type yields one
    /// attr. E.g. GROUP with ([customer.name]) gives path [GROUP([customer.name])], so the text
    /// path is [GROUP([customer.name])]/text when flattening.
    /// </summary>
    public static void WriteSelectAttributes(TextBuilder argSchema, string argAlias, string argDataField, ColumnList<string> argLabels, bool argUseLabels, IResultRow argProps, int[] argMySqlTypeInfo, string argNetSuiteType, bool argFlatten)
    {
      // Needed because a joined data field contains a dot, e.g. GROUP([customer.name]) becomes
      // [GROUP([customer.name])].
      string path = BracketPath(argAlias + argDataField);


      if (argNetSuiteType.Equals("select"))
      {
        argSchema.Ue(
          TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
            new string[]
            {
                  TextUtil.IS(
                    TextUtil.g(argLabels, (argUseLabels ? argProps.UM("label") : argProps.UM("name")) + "_text", true), false, true
                  ),
                  argAlias + argDataField,
                  "string",
                  AttributeFormatter.P(16, argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                  path + (!argFlatten ? "[0]" : "") + "/text",
                  ""
            }));

        argSchema.Ue("\r\n");

        argSchema.Ue(
          TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
            new string[]
            {
                  TextUtil.IS(
                    TextUtil.g(argLabels, (argUseLabels ? argProps.UM("label") : argProps.UM("name")) + "_value", true), false, true
                  ),
                  argAlias + argDataField,
                  "string",
                  AttributeFormatter.P(16, argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                  path + (!argFlatten ? "[0]" : "") + "/value",
                  ""
            }));
      }
      else
      {
        // Grouped non-select columns are still declared as string with code 16, whatever their
        // source type.
        argSchema.Ue(
          TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
            new string[]
            {
                  TextUtil.IS(
                    TextUtil.g(argLabels, (argUseLabels ? argProps.UM("label") : argProps.UM("name")), true), false, true
                  ),
                  argAlias + argDataField,
                  "string",
                  AttributeFormatter.P(16, argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                  path,
                  ""
            }));
      }
      return;
    }


    /// <summary>
    /// Writes one attr whose name is built from the summary, an underscore and the label or name
    /// (e.g. SUM_Amount) through TextUtil.g and TextUtil.IS; desc and localpath are both the
    /// summary plus data field, e.g. SUM(amount), and the type is the given data type.
    /// </summary>
    public static void WriteGroupAttributes(TextBuilder argSchema, string argAlias, string argDataField, ColumnList<string> argLabels, bool argUseLabels, IResultRow argProps, int[] argMySqlTypeInfo, string argNetSuiteType)
    {
      argSchema.Ue(
        TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
          new string[]
          {
                TextUtil.IS(
                  TextUtil.g(
                    argLabels,
                    argAlias + "_" +	(argUseLabels ? argProps.UM("label") : argProps.UM("name")),
                    true), false, true
                ),
                argAlias + argDataField,
                argNetSuiteType,
                AttributeFormatter.P(
                  TypeMapper.L(argNetSuiteType), argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                argAlias + argDataField,
                ""
          }));

      return;
    }


    /// <summary>
    /// Writes the _text and _value attrs for a flattened select; desc is the raw column name and
    /// the paths use dotted form, e.g. data field status gives status.0.text and status.0.value.
    /// </summary>
    public static void WriteSummaryAttributes(TextBuilder argSchema, ColumnList<string> argLabels, bool argUseLabels, IResultRow argProps, int[] argMySqlTypeInfo, string argDataField)
    {
      argSchema.Ue(
        TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
          new string[]
          {
                TextUtil.IS(
                  TextUtil.g(
                    argLabels,
                    (argUseLabels ? argProps.UM("label") : argProps.UM("name")) + "_text",
                    true), false, true
                ),
                argProps.UM("name"),
                "string",
                AttributeFormatter.P(16, argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                argDataField + ".0.text",
                ""
          }));

      argSchema.Ue("\r\n");

      argSchema.Ue(
        TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
          new string[]
          {
                TextUtil.IS(
                  TextUtil.g(
                    argLabels,
                    (argUseLabels ? argProps.UM("label") : argProps.UM("name")) + "_value",
                    true), false, true
                ),
                argProps.UM("name"),
                "string",
                AttributeFormatter.P(16, argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                argDataField + ".0.value",
                ""
          }));

      return;
    }


    /// <summary>
    /// Writes one attr typed by argNetSuiteType, which WriteColumn takes from MapDataType; its path
    /// is built with argAbsoluteXpath true, so it goes through UniqueAlias, and percent columns get
    /// an ispercent flag.
    /// </summary>
    public static void WriteColumnAttributes(TextBuilder argSchema, ColumnList<string> argLabels, bool argUseLabels, IResultRow argProps, int[] argMySqlTypeInfo, string argNetSuiteType, bool argFlatten, NameMap<string, string> argSoFar)
    {
      argSchema.Ue(
        TextUtil.Ad("    <attr name=\"{0}\" desc=\"{1}\" xs:type=\"{2}\" {3} other:localpath=\"{4}\" {5}/>",
          new string[]
          {
                TextUtil.IS(
                  TextUtil.g(argLabels, argUseLabels ? argProps.UM("label") : argProps.UM("name"), true), false, true
                ),
                argProps.UM("name"),
                argNetSuiteType,
                AttributeFormatter.P(
                  TypeMapper.L(argNetSuiteType), argMySqlTypeInfo[0], argMySqlTypeInfo[1], argMySqlTypeInfo[2]),
                BuildColumnPath(argProps, argFlatten, true, argSoFar),
                GetPercentAttribute(argProps)
          }));


      return;
    }


    /// <summary>
    /// Matching is exact and case-sensitive, and any type not listed, such as select, falls back to
    /// string; e.g. currency gives decimal when argDecimalFormat is true, otherwise double.
    /// </summary>
    public static string MapDataType(string argNetSuiteType, bool argDecimalFormat)
    {
      string result = "string";
      if (argNetSuiteType.Equals("date"))
      {
        result = "date";
      }
      else if (argNetSuiteType.Equals("datetime") || argNetSuiteType.Equals("datetimetz"))
      {
        result = "datetime";
      }
      else if (argNetSuiteType.Equals("timeofday"))
      {
        result = "time";
      }
      else if (argNetSuiteType.Equals("currency") || argNetSuiteType.Equals("float") || argNetSuiteType.Equals("percent"))
      {
        result = (argDecimalFormat ? "decimal" : "double");
      }
      else if (argNetSuiteType.Equals("integer"))
      {
        result = "int";
      }
      else if (argNetSuiteType.Equals("checkbox"))
      {
        result = "boolean";
      }


      return result;
    }


    /// <summary>
    /// Forms join.name, or the name alone when there is no join; a joined path always contains a
    /// dot after its first character and so is always bracketed, e.g. customer and email give
    /// [customer.email]. With argAbsoluteXpath the text first passes through UniqueAlias; with
    /// argSelectOnly false a select gains [0] after the brackets.
    /// </summary>
    public static string BuildColumnPath(IResultRow argProps, bool argSelectOnly, bool argAbsoluteXpath, NameMap<string, string> argSoFar)
    {
      string path = "";
      if (!TextUtil.yn(argProps.UM("join")))
      {
        path = (argAbsoluteXpath ? BracketPath(UniqueAlias(argProps.UM("join") + "." + argProps.UM("name"), argSoFar)) : BracketPath(argProps.UM("join") + "." + argProps.UM("name")));
      }
      else
      {
        path = (argAbsoluteXpath ? BracketPath(UniqueAlias(argProps.UM("name"), argSoFar)) : BracketPath(argProps.UM("name")));
      }

      if (!argSelectOnly && argProps.UM("type").Equals("select"))
      {
        path += "[0]";
      }

      return path;
    }


    /// <summary>
    /// The trailing space keeps the flag apart from the closing /&gt; of the attr template; any
    /// type other than percent, or none, gives an empty string.
    /// </summary>
    public static string GetPercentAttribute(IResultRow argProps)
    {
      string result = "";
      string type = argProps.UM("type");
      if (!TextUtil.yn(type))
      {
        if (type.Equals("percent"))
        {
          result = "other:ispercent=\"true\" ";
        }
      }

      return result;
    }


    public static string BracketPath(string argText)
    {
      string result;
      // A dot or slash at position 0 does not count, so .x stays as it is while a.b becomes [a.b].
      if (argText.IndexOf('.') > 0 || argText.IndexOf('/') > 0)
      {
        result = "[" + argText + "]";
      }
      else
      {
        result = argText;
      }
      return result;
    }


    public static string UniqueAlias(string argField, NameMap<string, string> argSoFar)
    {
      // Keys are compared lowercased while the returned field keeps its casing; on a clash the
      // first counter n for which key_n is absent is appended as _n, e.g. amount with amount_1
      // already present gives amount_2, and the resulting key is then passed to argSoFar.L.
      string key = argField.ToLower();
      if (argSoFar.Contains(key))
      {
        int counter = 1;
        for (; ; )
        {
          if (!argSoFar.ContainsKey(key + "_" + counter))
          {
            break;
          }
          counter++;
        }
        argField += "_" + counter;
        key += "_" + counter;
      }
      argSoFar.L(key, key);
      return argField;
    }


    /////////////////////////////////////////
    //
    // Static method
    //
    /////////////////////////////////////////


    private static bool IsInsideFolder(string argFolder, string argPath)
    {
      // Both paths are made absolute so .. segments are resolved before comparing; the path must
      // start with the folder, ignoring case, and be strictly longer than it.
      string folder = System.IO.Path.GetFullPath(argFolder);
      string fullPath = System.IO.Path.GetFullPath(argPath);
      return fullPath.Length > folder.Length && fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase);
    }


    private static string EscapeBrackets(string argText)
    {
      string result;
      if (argText == null)
      {
        result = argText;
      }
      else
      {
        // Backslashes are doubled first so the ones added before the brackets are not doubled
        // again, e.g. a\b[1] becomes a\\b\[1\]; null passes through unchanged.
        argText = argText.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
        result = argText;
      }
      return result;
    }
  }
}
