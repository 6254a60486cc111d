/*
 * Holds the description of one operation and renders it in several forms. The description covers
 * the operation's inputs, outputs, data attributes and namespace declarations, all read from
 * markup. Load runs a MarkupParser with this instance as handler, and ReadSection turns each info,
 * input, attr, ns and output element into fields and RequestOptions entries; the other handler
 * callbacks do nothing. WriteResponse picks a rendering by the response's J value: usage text,
 * WSDL, gadget XML, a spreadsheet workbook with a web query, info XML, a mobile form, or otherwise
 * a series of meta rows. BuildPostInfo and BuildInfoNode check request values through
 * ValidateInputs, apply defaults and allowed-value lists, and fill title, description and link on
 * the output item. Prefixes and NamespaceUris are parallel lists whose entries at the same index
 * belong together.
 */
using System;
namespace SqlFunctions {
internal sealed class OperationDescriptor : IMarkupHandler {

   /// <summary>
   /// WriteResponse emits a meta row only for entries whose name EngineHelpers.EqualsIgnoreCase
   /// accepts against this value, which starts as "*".
   /// </summary>
   internal string NameFilter = "*";

   /// <summary>
   /// Entries from input, output and attr sections, each a RequestOptions filled by ReadSection.
   /// Prefix holds the name, Database the description, IncludeHeaders the required flag, Server the
   /// default and Domain the type. Parameters holds the allowed values, Origin the style, Folder
   /// the source, Schema the group, Culture the other text and Where the alias.
   /// </summary>
   internal ObjectList Inputs = null;
   internal ObjectList Outputs = null;
   internal ObjectList Attributes = null;
   /// <summary>
   /// Parallel lists from ns sections: the prefix at index i belongs to the namespace URI at index
   /// i, and ReadSection appends to both together. They are created only in the constructor and are
   /// not reset by Load.
   /// </summary>
   internal ObjectList Prefixes = null;
   internal ObjectList NamespaceUris = null;

   /// <summary>
   /// Set from an info section's title* attribute. GetOperationName prefers it over the stored name
   /// only for operations named exactly "RSBOperation".
   /// </summary>
   public string Title = "";

   internal string Link = "";
   internal string OperationName = "";
   internal string Keywords = "";
   /// <summary>
   /// Set by BuildInfoNode to the first declared namespace prefix; it stays empty until then, and
   /// that is what GetPrefix returns.
   /// </summary>
   internal string Prefix = "";

   /// <summary>
   /// Read from a desc* attribute of the info section. BuildPostInfo and BuildInfoNode write it as
   /// rss:description even when empty, while WriteResponse substitutes a generated sentence for an
   /// empty value.
   /// </summary>
   internal string Description = "";
   internal string Style = "";

   /// <summary>
   /// These start as null rather than empty, so BuildInfoNode adds rss:treatas only when an info
   /// section actually supplied a treatas value.
   /// </summary>
   internal string TreatAs  = null;
   internal string Url = null;

   /// <summary>
   /// Changed only through SetMethods, which ignores null or empty values.
   /// </summary>
   internal string Methods = "";
   internal string Properties = "";

   /// <summary>
   /// Selects which meta rows WriteResponse writes. It is compared with the static Summary, Input,
   /// Output and Namespace values at the end of the class.
   /// </summary>
   internal int Format = 0;

   internal bool Strict = false;

   /// <summary>
   /// When true, WriteResponse replaces any description with the DefaultDescriptionLines text
   /// joined by spaces.
   /// </summary>
   public bool HasMetaInfo = false;

   /// <summary>
   /// Placeholder parser until Load replaces it with one that reports back to this instance.
   /// ReadSection reads the current element from whichever parser this field holds.
   /// </summary>
   private MarkupParser parser = new MarkupParser(null, new Object());

   /// <summary>
   /// Creates all five lists so later calls never meet a null list. The given name becomes
   /// OperationName, which GetOperationName may override with Title.
   /// </summary>
   public OperationDescriptor(string name) {

      this.Inputs = new ObjectList();
      this.Outputs = new ObjectList();
      this.Attributes = new ObjectList();

      this.Prefixes = new ObjectList();
      this.NamespaceUris = new ObjectList();

      this.OperationName = name;
   }

   /// <summary>
   /// Title wins only when it is non-empty and the stored name is exactly "RSBOperation". The name
   /// "RSBOperation" with title "Orders" gives "Orders", while "getOrders" with the same title
   /// stays "getOrders". Every rendering method uses this for the visible name.
   /// </summary>
   private string GetOperationName() {
      if ( (!EngineHelpers.IsNullOrEmpty(this.Title)) && (this.OperationName.Equals("RSBOperation")) ) {
         return this.Title;
      } else {
         return this.OperationName;
      }
   }

   /// <summary>
   /// Builds one two-cell row with name in the first cell and value in the second, both typed
   /// String. BuildSpreadsheet passes each result to JY on the sheet, giving one row per parameter
   /// starting at sheet row 2.
   /// </summary>
   private TextBuilder BuildExcelRow(string name, string value) {
      TextBuilder row = new TextBuilder();

      row.JY("\n   <Row ss:AutoFitHeight='0'>");
      row.JY("\n    <Cell><Data ss:Type='String'>" + name + "</Data></Cell>");
      row.JY("\n    <Cell><Data ss:Type='String'>" + value + "</Data></Cell>");
      row.JY("\n   </Row>");
      return row;
   }

   /// <summary>
   /// Plain-text usage page for the "infocon" response: a header with name, description and
   /// methods, then the entry sections. Every label goes through PadLabel so the values line up in
   /// one column.
   /// </summary>
   private string BuildUsageText() {
      string text = "";
      bool hasOptional = false;
      bool hasRequired = false;

      string required = "";
      string optional = "";

      text = text + "\n\n Usage Info \n";
      text = text + "-------------\n\n";
      text = text + " " + this.PadLabel("Name") + this.GetOperationName() + "\n";
      text = text + " " + this.PadLabel("Description") + this.Description + "\n";
      text = text + " " + this.PadLabel("Methods") + this.Methods + "\n";

      // Inputs and outputs are listed only when no attr sections were read. With any data
      // attribute present, the else branch lists those alone and the inputs are left out.
      if (this.Attributes.ItemCount() == 0) {

         for (int i = 0; i < this.Inputs.ItemCount(); i++) {

            RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);

            // IncludeHeaders holds the required flag read from a req* attribute, so it splits
            // inputs into two groups. Each group is gathered first and printed only when it has at
            // least one entry, with required always before optional.
            if ( input.IncludeHeaders ) {
               required = required + this.FormatAttribute(input);
               hasRequired = true;
            } else {
               optional = optional + this.FormatAttribute(input);
               hasOptional = true;
            }
         }

         if ( hasRequired ) {
            text = text + "\n Required Input Attributes ";
            text = text + "\n---------------------------\n\n";
            text = text + required;
         }

         if ( hasOptional ) {
            text = text + "\n Optional Input Attributes ";
            text = text + "\n---------------------------\n\n";
            text = text + optional;
         }

         for (int i = 0; i < this.Outputs.ItemCount(); i++) {
            // The heading is written inside the loop on the first pass, so an operation with no
            // outputs gets no Output heading at all.
            if (i == 0) {
               text = text + "\n Output Attributes ";
               text = text + "\n-------------------\n\n";
            }
            RequestOptions output = (RequestOptions)this.Outputs.ItemAt(i);

            text = text + this.FormatAttribute(output);
         }
      } else {
         for (int i = 0; i < this.Attributes.ItemCount(); i++) {
            if (i == 0) {
               text = text + "\n Data Attributes ";
               text = text + "\n-------------------\n\n";
            }
            RequestOptions attribute = ((RequestOptions)this.Attributes.ItemAt(i));
            text = text + this.FormatAttribute(attribute);
         }
      }

      return text;
   }

   /// <summary>
   /// Produces spreadsheet XML for the "iqy" response: a table of input parameter names and values,
   /// plus a web query that posts those cells to this service in the given format. The query result
   /// lands in a named range below the table. names and values are parallel lists, and index i
   /// gives the name and value shown in sheet row i + 2.
   /// </summary>
   private string BuildSpreadsheet(DataItem item, string format) {

      ObjectList names = new ObjectList();
      ObjectList values = new ObjectList();

      // The result range spans one column per declared output, or 10 columns when none are
      // declared.
      int columnCount = this.Outputs.ItemCount();

      if (columnCount == 0) {
         columnCount = 10;
      }

      // The query target is the current base URL followed by the format, so "@html" gives the base
      // URL plus "?@html".
      string url = EngineHelpers.GetCurrentBaseUrl() + "?" + format;

      string webPostString = "";

      bool first = true;

      // First pass: every item attribute whose name does not begin with "@" contributes one row
      // per value. An attribute "city" with values "A" and "B" adds two rows and two post
      // placeholders, city1 and city2, numbered by each value's 1-based position within that
      // attribute.
      ObjectList attributeNames = item.GetAttributeValues("*");
      for (int i = 0; i < attributeNames.ItemCount(); i++) {
         string name = (string)attributeNames.ItemAt(i);
         if (!name.StartsWith("@")) {
            ObjectList itemValues = item.CollectValues(name, true);
            for (int j = 0; j < itemValues.ItemCount(); j++) {
               names.Add(name);
               values.Add((string)itemValues.ItemAt(j));

               // Separators are written as the &amp; entity and quotes as &quot; because the
               // string is placed as text inside the WebPostString element.
               if (!first) {
                  webPostString = webPostString + "&amp;";
               }
               webPostString = webPostString + string.Concat(new object[] { name, "=[&quot;", name, j + 1, "&quot;,&quot;", name, "&quot;]" });

               first = false;
            }
         }
      }

      // Second pass: adds inputs whose parsed name has neither IsRequired nor IsEnabled set, that
      // are required or have a default, and that the first pass did not already add. The cell
      // value is the default, or empty when there is none.
      for (int i = 0; i < this.Inputs.ItemCount(); i++) {

         RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);

         ItemOptions parsed = EngineHelpers.ParseUri(input.Prefix);
         if ((parsed != null) && (!parsed.IsRequired) && (!parsed.IsEnabled)
               && (input.IncludeHeaders || input.Server != null) && (!names.Contains(input.Prefix))) {
            names.Add(input.Prefix);
            values.Add(input.Server == null ? "" : input.Server);

            if (!first) {
               webPostString = webPostString + "&amp;";
            }
            webPostString = webPostString + input.Prefix + "=[&quot;" + input.Prefix + "&quot;,&quot;" + input.Prefix + "&quot;]";

            first = false;
         }
      }

      // The result range starts below the parameter block, after one header row, the name rows and
      // two blank rows. With 3 names the rows are 1 header, 2 to 4 names, and 7 result, spanning
      // columns 1 through columnCount.
      int resultRow = names.ItemCount() + 4;
      TextBuilder sheet = new TextBuilder();
      sheet.JY("\n<?xml version='1.0'?>");
      sheet.JY("\n<?mso-application progid='Excel.Sheet'?>");
      sheet.JY("\n<Workbook xmlns='urn:schemas-microsoft-com:office:spreadsheet'");
      sheet.JY("\n xmlns:o='urn:schemas-microsoft-com:office:office'");
      sheet.JY("\n xmlns:x='urn:schemas-microsoft-com:office:excel'");
      sheet.JY("\n xmlns:ss='urn:schemas-microsoft-com:office:spreadsheet'");
      sheet.JY("");
      sheet.JY("\n <DocumentProperties xmlns='urn:schemas-microsoft-com:office:office'>");
      sheet.JY("\n  <Author>MelmeTro Excel Generator</Author>");
      sheet.JY("\n  <LastAuthor>MelmeTro Excel Generator</LastAuthor>");
      sheet.JY("\n  <Created>" + EngineHelpers.GetTimestamp() + "</Created>");
      sheet.JY("\n  <Company>MelmeTro</Company>");
      sheet.JY("\n  <Version>12.00</Version>");
      sheet.JY("\n </DocumentProperties>");
      sheet.JY("\n <Styles>");
      sheet.JY("\n  <Style ss:ID='s82'>");
      sheet.JY("\n   <Borders>");
      sheet.JY("\n    <Border ss:Position='Bottom' ss:LineStyle='Continuous' ss:Weight='1' />");
      sheet.JY("\n   </Borders>");
      sheet.JY("\n   <Font ss:FontName='Calibri' x:Family='Swiss' ss:Size='11' ss:Color='#000000' ss:Bold='1'/>");
      sheet.JY("\n  </Style>");
      sheet.JY("\n  <Style ss:ID='s83'>");
      sheet.JY("\n   <Borders>");
      sheet.JY("\n    <Border ss:Position='Bottom' ss:LineStyle='Continuous' ss:Weight='1' />");
      sheet.JY("\n   </Borders>");
      sheet.JY("\n   <Font ss:FontName='Calibri' x:Family='Swiss' ss:Size='11' ss:Color='#000000' ss:Italic='1'/>");
      sheet.JY("\n  </Style>");
      sheet.JY("\n </Styles>");
      sheet.JY("\n");
      // The worksheet is named by GetOperationName, and the named range and every parameter
      // formula refer to the sheet by that same name, so the three uses must stay in step.
      sheet.JY("\n <Worksheet ss:Name='" + this.GetOperationName() + "'>");
      sheet.JY("\n  <Names>");
      sheet.JY("\n   <NamedRange ss:Name='MelmeTro_Result_Range' ss:RefersTo='=" + this.GetOperationName() + "!R" + resultRow + "C1:R" + resultRow + "C" + columnCount + "'/>");
      sheet.JY("\n  </Names>");
      sheet.JY("\n  <Table ss:ExpandedColumnCount='40' ss:ExpandedRowCount='80' x:FullColumns='1' x:FullRows='1' ss:DefaultRowHeight='15'>");

      // The header row is written just before the first name row, so no names means no header. It
      // carries a label, a note and 25 more styled empty cells, which keeps row 1 for the header
      // and the names from row 2 on.
      for (int i = 0; i < names.ItemCount(); i++) {
         if (i == 0) {
            sheet.JY("\n   <Row ss:AutoFitHeight='0'>");
            sheet.JY("\n    <Cell ss:StyleID='s82'><Data ss:Type='String'>Input Parameters</Data></Cell>");
            sheet.JY("\n    <Cell ss:StyleID='s83'><Data ss:Type='String'>(Please enable data connections to retrieve data from the service.)</Data></Cell>");
            for (int k = 0; k < 25; k++) {
               sheet.JY("\n    <Cell ss:StyleID='s83'/>");
            }
            sheet.JY("\n   </Row>");
         }
         sheet.JY(this.BuildExcelRow((string)names.ItemAt(i), (string)values.ItemAt(i)));
      }

      sheet.JY("\n  </Table>");
      sheet.JY("\n  <QueryTable xmlns='urn:schemas-microsoft-com:office:excel'>");
      sheet.JY("\n   <RefreshOnFileOpen/>");
      sheet.JY("\n   <Name>MelmeTro_Result_Range</Name>");
      sheet.JY("\n   <AutoFormatFont/>");
      sheet.JY("\n   <AutoFormatPattern/>");
      sheet.JY("\n   <QuerySource>");
      sheet.JY("\n    <QueryType>Web</QueryType>");
      sheet.JY("\n    <EnableRedirections/>");
      sheet.JY("\n    <RefreshedInXl9/>");
      sheet.JY("\n    <URLString x:HRef='" + url + "'/>");
      sheet.JY("\n    <WebPostString>" + webPostString + "</WebPostString>");
      sheet.JY("\n    <HTMLTables>");
      sheet.JY("\n     <Number>1</Number>");
      sheet.JY("\n    </HTMLTables>");
      sheet.JY("\n    <VersionLastEdit>3</VersionLastEdit>");
      sheet.JY("\n    <VersionLastRefresh>3</VersionLastRefresh>");

      // One query parameter per row, named by the row's name plus its 1-based position across all
      // rows. Each is bound by formula to column 2 of row j + 2, the value cell BuildExcelRow
      // wrote, so the first name is read from R2C2.
      for (int j = 0; j < names.ItemCount(); j++) {
         string parameterName = (string)names.ItemAt(j);

         sheet.JY("\n    <Parameter>");
         sheet.JY("\n     <Name>" + parameterName + (j + 1) + "</Name>");
         sheet.JY("\n     <SQLType>Character</SQLType>");
         sheet.JY("\n     <ParameterType>Formula</ParameterType>");
         sheet.JY("\n     <Formula>" + this.GetOperationName() + "!R" + (j + 2) + "C2</Formula>");
         sheet.JY("\n     <NonDefaultName/>");
         sheet.JY("\n     <RefreshOnChange/>");
         sheet.JY("\n    </Parameter>");
      }

      sheet.JY("\n   </QuerySource>");
      sheet.JY("\n  </QueryTable>");
      sheet.JY("\n </Worksheet>");
      sheet.JY("\n</Workbook>");

      return sheet.ToString();
   }

   private string BuildPhoneForm() {
      TextBuilder page = new TextBuilder();

      string title = this.Title;

      if (title == null) {
         title = this.GetOperationName();
      }

      page.JY(MobilePageWriter.BuildHtmlHead(title));

      page.JY("<div data-role=\"page\">\n  <div data-role=\"header\">\n");
      page.JY("    <h1>").JY(title).JY("</h1>\n");
      page.JY("  </div>\n");
      page.JY("  <p>").JY(this.Description).JY("</p>\n");

      TextBuilder required = new TextBuilder();
      TextBuilder optional = new TextBuilder();

      // Only inputs whose parsed name has neither IsRequired nor IsEnabled become fields. Each
      // gets the id "id" plus its index in Inputs, so skipped inputs leave gaps in the numbering.
      // The required flag sends a field to the required group and all others to a collapsed
      // optional group.
      for (int i = 0; i < this.Inputs.ItemCount(); i++) {
         RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);
         ItemOptions parsed = EngineHelpers.ParseUri(input.Prefix);
         if ((parsed != null) && (!parsed.IsRequired) && (!parsed.IsEnabled)) {
            string field = MobilePageWriter.BuildFormField(input.Prefix, "id" + i, input.Origin, input.Server, input.Database, input.Parameters);
            if (input.IncludeHeaders) {
               required.JY(field);
            } else {
               optional.JY(field);
            }
         }
      }

      page.JY("  <form action=\"").JY(EngineHelpers.GetCurrentBaseUrl() + "?@phone").JY("\" method=\"post\">\n");
      // Each group is written only when JH reports more than zero for its builder, so an operation
      // with only optional inputs shows no Required heading.
      if (required.JH() > 0) {
         page.JY("    <h3>Required Parameters</h3>\n");
         page.JY(required);
      }
      if (optional.JH() > 0) {
         page.JY("    <div data-role=\"collapsible\" data-collapsed=\"true\">\n      <h3>Optional Parameters</h3>\n");
         page.JY(optional);
         page.JY("</div>\n");
      }
      page.JY("    <div data-role=\"fieldcontain\">\n      <button type=\"submit\" data-theme=\"a\">Submit</button>\n    </div>\n  </form>\n");
      page.JY(MobilePageWriter.BuildHtmlTail());

      return page.ToString();
   }

   /// <summary>
   /// Parses markup with this instance as handler so that ReadSection fills the lists. Inputs,
   /// Outputs and Attributes are replaced first, but Prefixes and NamespaceUris are not, so
   /// namespace entries from an earlier Load remain. Any exception from parsing is caught and
   /// dropped, keeping whatever sections were read before it, and callers get no signal.
   /// </summary>
   public void Load(string markup) {
      this.Inputs = new ObjectList();
      this.Outputs = new ObjectList();
      this.Attributes = new ObjectList();

      try {
         this.parser = new MarkupParser(this, this);
         this.parser.SetBuildDom(true);
         this.parser.GetConfigProperty(markup);
      } catch (System.Exception) {

      }
   }

   /// <summary>
   /// Chooses the rendering by the response's J value. Each of the six named values puts one
   /// encoded document into aiw and returns at once. Any other value, including null, falls through
   /// to writing meta rows.
   /// </summary>
   public void WriteResponse(RequestContext context) {
      if ((context.response.J != null) && (context.response.J.Equals("infocon"))) {
         string usage = this.BuildUsageText();
         context.response.aiw = ConversionHelper.EncodeDefault(usage);
         return;
      }

      if ((context.response.J != null) && (context.response.J.Equals("wsdl"))) {
         string wsdl = new WsdlGenerator().BuildWsdl(this, context.GetTopItem());
         context.response.aiw = ConversionHelper.EncodeDefault(wsdl);
         return;
      }

      if ((context.response.J != null) && (context.response.J.Equals("googlegadgetinfo"))) {
         string gadget = this.BuildGadgetXml();

         // Content-Type is set only when GetItem("") returns an item; the gadget body is written
         // either way.
         if (context.GetItem("") != null) {
            context.GetItem("").SetAttribute("Content-Type", "application/xml");
         }
         context.response.aiw = ConversionHelper.EncodeDefault(gadget);
         return;
     }

     if ((context.response.J != null) && (context.response.J.Equals("iqy"))) {
       string format = "@html";
       // The format becomes "@html-x" when EngineHelpers.ContainsText finds "ex_non_rss" in the
       // response, otherwise "@html". The download is named after the operation with an .xml
       // extension.
       if (EngineHelpers.ContainsText("ex_non_rss", context.response)) {
         format = "@html-x";
       }
       string workbook = this.BuildSpreadsheet(context.GetTopItem(), format);

       if (context.GetItem("") != null) {
          context.GetItem("").SetAttribute("Content-Type", "application/vnd.ms-excel");
          context.GetItem("").SetAttribute("Content-Disposition", "attachment; filename=" + this.GetOperationName() + ".xml");
       }
       context.response.aiw = ConversionHelper.EncodeDefault(workbook);
       return;
     }

      if ((context.response.J != null) && (context.response.J.Equals("infoxml"))) {
         string infoXml = this.BuildInfoXml();
         context.response.aiw = ConversionHelper.EncodeDefault(infoXml);
         return;
      }

      if ((context.response.J != null) && (context.response.J.Equals("phoneinfo"))) {
         string page = this.BuildPhoneForm();
         context.response.aiw = ConversionHelper.EncodeDefault(page);
         return;
      }

      // A null or empty Title gives the operation name. A null or empty Description gives a
      // generated sentence, for example "Usage information for the operation getOrders.".
      string title = "";
      string description = "";

      if ((this.Title != null) && (!(this.Title.Equals("")))) {
         title = this.Title;
      } else {
         title = this.GetOperationName();
      }

      if ((this.Description != null) && (!(this.Description.Equals("")))) {
         description = this.Description;
      } else {
         description = "Usage information for the operation " + this.GetOperationName() + ".";
      }

      // HasMetaInfo overrides both the declared and the generated description with the three
      // DefaultDescriptionLines. Each line is followed by a space, so the text ends with a
      // trailing space.
      if (this.HasMetaInfo) {
         description = "";
         for (int i = 0; i < DefaultDescriptionLines.Length; i++) {
            description = description + DefaultDescriptionLines[i] + " ";
         }
      }

      // These operation-level fields go on the top output item for every format. The meta item
      // gets them too only in Summary format, as a first row of type "summary".
      DataItem output = context.GetTopOutput();
      output.SetAttribute("rss:title", title);
      output.SetAttribute("rss:description", description);

      output.SetAttribute("info:methods", this.Methods);
      output.SetAttribute("info:keywords", this.Keywords);
      output.SetAttribute("info:url", this.Url);
      output.SetAttribute("info:treatas", this.TreatAs);
      output.SetAttribute("info:properties", this.Properties);

      DataItem meta = context.GetTopMeta();
      // The info prefix is registered on the meta item before any info: attribute is set on it.
      meta.AddHashAttribute("info", "http://www.melmetro.com/ns?RsbOps/v2/info");

      if ( this.Format == OperationDescriptor.Summary ) {
         meta.SetAttribute("info:type", "summary");
         meta.SetAttribute("info:name", title);
         meta.SetAttribute("info:title", title);
         meta.SetAttribute("info:description", description);

         meta.SetAttribute("info:methods", this.Methods);
         meta.SetAttribute("info:keywords", this.Keywords);
         meta.SetAttribute("info:url", this.Url);
         meta.SetAttribute("info:treatas", this.TreatAs);
         meta.SetAttribute("info:properties", this.Properties);
         context.FlushToWriter(meta);
      }

      // Data attribute rows come first and are written for every Format value whenever attr
      // sections exist. Their names go into dataNames so the input loop below skips inputs with
      // the same name.
      ObjectList dataNames = new ObjectList();
      if (this.Attributes.ItemCount() != 0) {
         for (int i = 0; i < this.Attributes.ItemCount(); i++) {
            // Every row reuses the one meta item. SelectAttributes("info:*") runs, the row's
            // fields are set, and then FlushToWriter writes it before the next entry starts.
            meta.SelectAttributes("info:*");

            RequestOptions attribute = (RequestOptions)this.Attributes.ItemAt(i);

            // An entry is skipped unless EqualsIgnoreCase accepts its name against NameFilter; the
            // same test is applied to inputs and outputs below.
            if (!EngineHelpers.EqualsIgnoreCase(attribute.Prefix, this.NameFilter)) {
               continue;
            }

            meta.SetAttribute("info:type", "data");
            meta.SetAttribute("info:name", attribute.Prefix);
            dataNames.Add(attribute.Prefix);

            meta.SetAttribute("info:datatype", attribute.Domain);
            meta.SetAttribute("info:description", attribute.Database);
            meta.SetAttribute("info:required",  attribute.IncludeHeaders ? "true" : "false");
            // These flags are written by concatenating with "", which gives "True" or "False",
            // while info:required is written as lowercase "true" or "false".
            meta.SetAttribute("info:iskey", "" + attribute.EnableCaching);
            meta.SetAttribute("info:isreadonly", "" + attribute.EnableLogging);
            meta.SetAttribute("info:properties", attribute.Index);
            meta.SetAttribute("info:columnsize", attribute.Token);
            meta.SetAttribute("info:other", attribute.Culture);
            meta.SetAttribute("info:alias", attribute.Where);

            // Alias holds the value ReadSection took from decimaldigits, numericscale or scale,
            // and Uri holds the reference* value.
            meta.SetAttribute("info:scale", attribute.Alias);

            meta.SetAttribute("info:references", attribute.Uri);


            if ((attribute.Parameters != null) && (attribute.Parameters.ItemCount() > 0)) {
               meta.AssignAttributeValues("info:value", attribute.Parameters);
            }

            // info:default is set on every row, to null when no default was declared.
            if (attribute.Server != null) {
               meta.SetAttribute("info:default", attribute.Server);
            } else {
               meta.SetAttribute("info:default", null);
            }

            // Attributes written with the other prefix in the source markup were kept in Options
            // by ReadSection. Each is copied back out here under an other: name.
            ArrayListEnumerator entries = attribute.Options.JX();

            while (entries.HasMore() == true) {
               string key = (string)entries.NextItem();
               string value = (string)attribute.Options.JY(key);
               meta.SetAttribute("other:" + key, value);
            }

            context.FlushToWriter(meta);
         }
      }

      // Input rows appear for Summary and Input formats. Because Data shares Input's value 1, a
      // Format of Data also lands here.
      if ((this.Format == OperationDescriptor.Summary) || (this.Format == OperationDescriptor.Input)) {
         for (int i = 0; i < this.Inputs.ItemCount(); i++) {
            meta.SelectAttributes("info:*");

            RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);
            if (!EngineHelpers.EqualsIgnoreCase(input.Prefix, this.NameFilter) || dataNames.Contains(input.Prefix)) {
               continue;
            }

            meta.SetAttribute("info:type", "input");
            meta.SetAttribute("info:name", input.Prefix);
            meta.SetAttribute("info:datatype", input.Domain);
            meta.SetAttribute("info:description", input.Database);
            meta.SetAttribute("info:required", input.IncludeHeaders ? "true" : "false");
            // A missing group becomes an empty string, whereas the other fields are passed on as
            // they are, possibly null.
            meta.SetAttribute("info:group", input.Schema == null ? "" : input.Schema);
            meta.SetAttribute("info:source", input.Folder);
            meta.SetAttribute("info:style", input.Origin);
            meta.SetAttribute("info:other", input.Culture);
            meta.SetAttribute("info:alias", input.Where);

            if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
               meta.AssignAttributeValues("info:value", input.Parameters);
            }

            if (input.Server != null) {
               meta.SetAttribute("info:default", input.Server);
            } else {
               meta.SetAttribute("info:default", null);
            }

            ArrayListEnumerator entries = input.Options.JX();

            while (entries.HasMore() == true) {
               string key = (string)entries.NextItem();
               string value = (string)input.Options.JY(key);
               meta.SetAttribute("other:" + key, value);
            }

            context.FlushToWriter(meta);
         }
      }

      // Namespace and output rows are written only when no attr sections were read.
      if (this.Attributes.ItemCount() == 0) {
         if ((this.Format == OperationDescriptor.Summary) || (this.Format == OperationDescriptor.Namespace)) {
            // Prefix i is paired with namespace URI i, and each pair becomes one row of type
            // "namespace".
            for (int i = 0; i < this.Prefixes.ItemCount(); i++) {
               meta.SelectAttributes("info:*");

               string prefix = (string)this.Prefixes.ItemAt(i);
               string namespaceUri = (string)this.NamespaceUris.ItemAt(i);

               meta.SetAttribute("info:prefix", prefix);
               meta.SetAttribute("info:namespace", namespaceUri);
               meta.SetAttribute("info:type", "namespace");
               context.FlushToWriter(meta);
            }
         }

         if ((this.Format == OperationDescriptor.Summary) || (this.Format == OperationDescriptor.Output)) {
            for (int i = 0; i < this.Outputs.ItemCount(); i++) {
               int colon = 0;
               meta.SelectAttributes("info:*");

               RequestOptions outputItem = (RequestOptions)this.Outputs.ItemAt(i);

               if (!EngineHelpers.EqualsIgnoreCase(outputItem.Prefix, this.NameFilter)) {
                  continue;
               }

               // Qualifies the output name. When it contains a colon, prefix and name are both
               // recomputed with StringUtil.H and StringUtil.JY using the colon's index; otherwise
               // the first declared prefix, if any, is used. With no colon and no prefixes,
               // info:name is the bare name and no info:ns is set.
               string prefix = "";
               string name = outputItem.Prefix;

               if ((colon = name.IndexOf(':')) != -1) {
                  prefix = StringUtil.H(name, 0, colon);
                  name = StringUtil.JY(name, colon + 1);
               } else if (this.Prefixes.ItemCount() > 0) {
                  prefix = (string)this.Prefixes.ItemAt(0);
               }

               meta.SetAttribute("info:type", "output");
               meta.SetAttribute("info:name", (prefix.Length == 0 ? "" : prefix + ":") + name);
               meta.SetAttribute("info:datatype", outputItem.Domain);
               meta.SetAttribute("info:description", outputItem.Database);
               meta.SetAttribute("info:columnsize", outputItem.Token);
               meta.SetAttribute("info:other", outputItem.Culture);
               meta.SetAttribute("info:alias", outputItem.Where);

               // Looks up the prefix in Prefixes and writes the matching namespace URI. If the
               // loop ends without a match, j equals the count and a fixed anonymous namespace is
               // written instead. An output named "x:total" with no ns entry for x therefore gets
               // the anonymous namespace.
               if (!(EngineHelpers.IsNullOrEmpty(prefix))) {
                  int j = 0;
                  for (j = 0; j < this.Prefixes.ItemCount(); j++) {
                     if ((prefix.Equals((string)this.Prefixes.ItemAt(j)))) {
                        meta.SetAttribute("info:ns", (string)this.NamespaceUris.ItemAt(j));
                        break;
                     }
                  }
                  if (j == this.Prefixes.ItemCount()) {
                     meta.SetAttribute("info:ns", "http://www.melmetro.com/ns?RsbOps/v2/anonymous/");
                  }
               }

               ArrayListEnumerator entries = outputItem.Options.JX();

               while (entries.HasMore() == true) {
                  string key = (string)entries.NextItem();
                  string value = (string)outputItem.Options.JY(key);
                  meta.SetAttribute("other:" + key, value);
               }

               context.FlushToWriter(meta);
            }
         }
      }
   }

   private string BuildGadgetXml() {

      string height = "600";
      string width = "800";
      string author = "MelmeTro Gadget Generator";
      string authorEmail = "info@vendor.example";
      string scrolling = "true";
      string iconUrl = "http://vendor.example/favicon.ico";
      string titleUrl = "http://www.vendor.example";
      string xml = "";
      string contentUrl = EngineHelpers.GetCurrentBaseUrl();
      contentUrl = contentUrl + "?@igoogle";

      xml = xml + "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>";
      xml = xml + "\n\t<Module>";
      xml = xml + "\n\t\t<ModulePrefs title=\"" + this.Title + "\"";
         xml = xml + "\n\t\t\t title_url=\"" + titleUrl + "\"";
         xml = xml + "\n\t\t\t height=\"" + height + "\"";
         xml = xml + "\n\t\t\t width=\"" + width + "\"";
         xml = xml + "\n\t\t\t author=\"" + author + "\"";
         xml = xml + "\n\t\t\t author_email=\"" + authorEmail + "\"";
         xml = xml + "\n\t\t\t scrolling=\"" + scrolling + "\">";
      xml = xml + "\n\t\t\t<Icon>" + iconUrl + "</Icon>";
      xml = xml + "\n\t\t</ModulePrefs>";

      for (int i = 0; i < this.Inputs.ItemCount(); i++) {
         RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);
         string dataType = "string";
         string requiredText = "false";
         string enumValues = "";
         // An input with a non-empty allowed-values list becomes an enum preference with one
         // EnumValue child per value; otherwise it is a string preference and the element closes
         // itself. A null default is written as an empty default_value, because concatenating null
         // adds nothing.
         if (input.IncludeHeaders) {
            requiredText = "true";
         }
         if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
            for (int j = 0; j < input.Parameters.ItemCount(); j++) {
               enumValues = enumValues + "\n\t\t\t<EnumValue value=\"" + input.Parameters.ItemAt(j) + "\"/>";
            }
            dataType = "enum";
         }
         xml = xml + "\n\t\t<UserPref name=\"" + input.Prefix + "\" display_name=\"" + input.Database + "\"";
         xml = xml + " datatype=\"" + dataType + "\"";
         xml = xml + " default_value=\"" + input.Server + "\"";
         // The closing quote of the required attribute is written by whichever branch below ends
         // the element.
         xml = xml + " required=\"" + requiredText;
         if (enumValues.Length > 0) {
            xml = xml + "\">" + enumValues + "\n\t\t</UserPref>";
         } else {
            xml = xml + "\"/>";
         }
      }

      xml = xml + "\n\t\t<Content preferred_width=\"" + width + "\" preferred_height=\"" + height + "\" type=\"url\" href=\"" + contentUrl + "\"/>";

      xml = xml + "\n\t</Module>";

      return xml;

   }

   /// <summary>
   /// The markup handler callbacks other than ReadSection have empty bodies, so the parser's
   /// binary, raw, text, comment, list and attribute notifications leave the descriptor unchanged.
   /// </summary>
   public void WriteBinary(byte[] data) {
   }

   public void WriteRaw(string text) {
   }

   /// <summary>
   /// Parser callback for each element: section is the element name, and the element's attributes
   /// are read from parser.rootNode. The recognized sections are info, input, attr, ns and output,
   /// and any other name is ignored. Attribute names are lowercased and tested in order, and the
   /// first test that passes wins, so "description" and "desc" both set the description.
   /// </summary>
   public void ReadSection(string namespaceUri, string section, string qualifiedName, bool isEmpty) {

      ElementNode element = this.parser.rootNode;

      if ( section.Equals("info") ) {

         for (int i = 0; i < element.Attributes.ItemCount(); i++) {

            QualifiedAttribute attribute = (QualifiedAttribute)element.Attributes.ItemAt(i);

            // Within info, only link needs an exact name; strict, treatas and keywords are matched
            // with StringUtil.Jc, and the rest by their starting text. Strict becomes true only
            // for the value "true" in any case, such as "TRUE"; any other value makes it false.
            string key = attribute.GetLocalName().ToLower();
            string value = attribute.GetValue();

            if (key.StartsWith("desc")) {
               this.Description = value;
               continue;
            }

            if (key.StartsWith("url")) {
               this.Url = value;
               continue;
            }

            if (key.StartsWith("title")) {
               this.Title = value;
               continue;
            }

            if (key.StartsWith("style")) {
               this.Style = value;
               continue;
            }

            if (key.Equals("link")) {
               this.Link = value;
               continue;
            }

            if (StringUtil.Jc(key, "strict")) {
               string flagText = value;
               this.Strict = flagText.ToLower().Equals("true");
               continue;
            }

            if (StringUtil.Jc(key, "treatas")) {
               this.TreatAs = value;
               continue;
            }

            if (StringUtil.Jc(key, "keywords")) {
               this.Keywords = value;
               continue;
            }

            if (key.StartsWith("prop")) {
               this.Properties = value;
               continue;
            }

         }

      }

      if ( section.Equals("input") ) {

         RequestOptions input = new RequestOptions();

         for (int i = 0; i < element.Attributes.ItemCount(); i++) {

            QualifiedAttribute attribute = (QualifiedAttribute)element.Attributes.ItemAt(i);

            string key = attribute.GetLocalName().ToLower();
            string value = attribute.GetValue();

            string prefix = attribute.GetPrefix().ToLower();

            // Attributes carrying the other prefix are stored in Options under their local name
            // before any name test. So other:desc is kept as an option rather than taken as the
            // description, and WriteResponse later copies Options out as other: attributes.
            if (prefix.Equals("other")) {
               input.Options.Ji(key, value);
               continue;
            }

            if (key.StartsWith("desc")) {
               input.Database = value;
               continue;
            }

            // Any name starting with "nam" sets the entry name here, unlike output sections, which
            // need exactly "name".
            if (key.StartsWith("nam")) {
               input.Prefix = value;
               continue;
            }

            if (key.StartsWith("req")) {
               string flagText = value;
               input.IncludeHeaders = flagText.ToLower().Equals("true");
               continue;
            }

            if (key.StartsWith("def")) {
               input.Server = value;
               continue;
            }

            if (key.StartsWith("xs:type")) {
               input.Domain = value;
               continue;
            }

            // Comma-separated allowed values are split, and each token is trimmed in place, so "a,
            // b ,c" becomes a, b and c. A key like "values" also matches this start.
            if (key.StartsWith("value")) {
               string valueList = value;
               input.Parameters = EngineHelpers.SplitTokens(valueList, ",");
               for (int j = 0; j < input.Parameters.ItemCount(); j++) {
                  string token = (string)input.Parameters.ItemAt(j);
                  input.Parameters.SetItem(token.Trim(), j);
               }
               continue;
            }

            if (key.StartsWith("style")) {
               input.Origin = value;
               continue;
            }

            // The source is kept only when EngineHelpers.ParseUri returns a result with neither
            // IsRequired nor IsEnabled, and then its Value replaces the raw text. Otherwise Folder
            // becomes null. ValidateInputs later uses Folder as the profile lookup key.
            if (key.Equals("source") || key.Equals("src")) {
               input.Folder = value;
               ItemOptions parsed = EngineHelpers.ParseUri(input.Folder);
               if ((parsed != null) && (!parsed.IsRequired) && (!parsed.IsEnabled)) {
                  input.Folder = parsed.Value;
               } else {
                  input.Folder = null;
               }
               continue;
            }

            if (key.Equals("group")) {
               input.Schema = value;
               continue;
            }

            // Tests run in order, so a name such as "keyword" sets the key flag here. Keys that
            // match none of the tests are dropped.
            if (key.StartsWith("key")) {
               string flagText = value;
               input.EnableCaching = flagText.ToLower().Equals("true");
               continue;
            }

            if (key.StartsWith("prop")) {
               input.Index = value;
               continue;
            }

            if (key.StartsWith("other")) {
               input.Culture = value;
               continue;
            }

            if (key.StartsWith("alias")) {
               input.Where = value;
               continue;
            }

         }

         // One RequestOptions is appended per input element, even when no name attribute was
         // found.
         this.Inputs.Append(input);

      }

      // attr elements fill the same option fields but add readonly, columnsize, scale and
      // reference. They take the type only from an attribute in the xs prefix.
      if ( section.Equals("attr") ) {

         RequestOptions dataAttribute = new RequestOptions();

         for (int i = 0; i < element.Attributes.ItemCount(); i++) {

            QualifiedAttribute attribute = (QualifiedAttribute)element.Attributes.ItemAt(i);

            string key = attribute.GetLocalName().ToLower();
            string prefix = attribute.GetPrefix().ToLower();
            string value = attribute.GetValue();

            if (prefix.Equals("other")) {
               dataAttribute.Options.Ji(key, value);
               continue;
            }

            if (key.StartsWith("desc")) {
               dataAttribute.Database = value;
               continue;
            }

            if (key.StartsWith("nam")) {
               dataAttribute.Prefix = value;
               continue;
            }

            if (key.StartsWith("style")) {
               dataAttribute.Origin = value;
               continue;
            }

            if (key.StartsWith("req")) {
               string flagText = value;
               dataAttribute.IncludeHeaders = flagText.ToLower().Equals("true");
               continue;
            }

            if ( (key.StartsWith("type")) && (prefix.Equals("xs")) ) {
               dataAttribute.Domain = value;
               continue;
            }

            if (key.StartsWith("value")) {
               string valueList = value;
               dataAttribute.Parameters = EngineHelpers.SplitTokens(valueList, ",");
               for (int j = 0; j < dataAttribute.Parameters.ItemCount(); j++) {
                  string token = (string)dataAttribute.Parameters.ItemAt(j);
                  dataAttribute.Parameters.SetItem(token.Trim(), j);
               }
               continue;
            }

            if (key.StartsWith("key")) {
               string flagText = value;
               dataAttribute.EnableCaching = flagText.ToLower().Equals("true");
               continue;
            }

            // readonly is stored in EnableLogging. WriteResponse writes it as info:isreadonly and
            // WriteMetadata as info:attr@readonly.
            if (key.StartsWith("readonly")) {
               string flagText = value;
               dataAttribute.EnableLogging = flagText.ToLower().Equals("true");
               continue;
            }

            if (key.StartsWith("prop")) {
               dataAttribute.Index = value;
               continue;
            }

            if (StringUtil.Jc(key, "columnsize")) {
               dataAttribute.Token = value;
               continue;
            }

            // All three names land in Alias, so whichever appears last in the element wins.
            if (StringUtil.Jc(key, "decimaldigits") || StringUtil.Jc(key, "numericscale") || StringUtil.Jc(key, "scale")) {
               dataAttribute.Alias = value;
               continue;
            }

            if (key.StartsWith("other")) {
               dataAttribute.Culture = value;
               continue;
            }

            if (key.StartsWith("alias")) {
               dataAttribute.Where = value;
               continue;
            }

            if (key.StartsWith("reference")) {
               dataAttribute.Uri = value;
               continue;
            }

         }

         this.Attributes.Append(dataAttribute);

      }

      // Takes a pref* attribute as the prefix and a name* attribute as the URI. Declare runs even
      // when the prefix is missing, but the pair is appended only when a prefix was found, which
      // keeps Prefixes and NamespaceUris the same length. A declaration with a prefix but no name
      // adds a null URI.
      if ( section.Equals("ns") ) {

         NamespaceDeclaration declaration = new NamespaceDeclaration();

         for (int i = 0; i < element.Attributes.ItemCount(); i++) {

            QualifiedAttribute attribute = (QualifiedAttribute)element.Attributes.ItemAt(i);

            string key = attribute.GetLocalName().ToLower();
            string value = attribute.GetValue();

            if (key.StartsWith("pref")) {
               declaration.Prefix = value;
               continue;
            }

            if (key.StartsWith("name")) {
               declaration.NamespaceUri = value;
               continue;
            }

         }

         declaration.Declare(declaration.Prefix, declaration.NamespaceUri);

         if ( declaration.Prefix != null ) {
            this.Prefixes.Append(declaration.Prefix);
            this.NamespaceUris.Append(declaration.NamespaceUri);
         }
      }

      // Output elements read a type only in the xs prefix, plus group, columnsize, other and
      // alias. Defaults, allowed values and required flags are not read for outputs.
      if ( section.Equals("output") ) {

         RequestOptions output = new RequestOptions();

         for (int i = 0; i < element.Attributes.ItemCount(); i++) {

            QualifiedAttribute attribute = (QualifiedAttribute)element.Attributes.ItemAt(i);

            string key = attribute.GetLocalName().ToLower();
            string prefix = attribute.GetPrefix().ToLower();
            string value = attribute.GetValue();

            if (prefix.Equals("other")) {
               output.Options.Ji(key, value);
               continue;
            }

            if (key.StartsWith("desc")) {
               output.Database = value;
               continue;
            }

            if (key.Equals("name")) {
               output.Prefix = value;
               continue;
            }

            if ((key.StartsWith("type")) && (prefix.Equals("xs"))) {
               output.Domain = value;
               continue;
            }

            if (key.Equals("group")) {
               output.Schema = value;
               continue;
            }

            if (StringUtil.Jc(key, "columnsize")) {
               output.Token = value;
               continue;
            }

            if (key.StartsWith("other")) {
               output.Culture = value;
               continue;
            }

            if (key.StartsWith("alias")) {
               output.Where = value;
               continue;
            }

         }

         this.Outputs.Append(output);

      }

   }

   public void WriteComment(string text) {
   }

   public void WriteNumbered(int number, string text) {
   }

   public void WriteList(string name, string[] values) {
   }

   public void WriteText(string text) {
   }

   public void WriteCData(string text) {
   }

   public void WriteAttribute(string text) {
   }

   public void WriteNamedAttribute(string name, string value) {
   }

   public void WriteElement(string namespaceUri, string name, string qualifiedName, bool isEmpty) {
   }

   public void WritePair(string name, string value) {
   }

   /// <summary>
   /// Formats one entry for the usage text: the padded name and description, then optional Allowed
   /// Values and Default lines indented under the label column. A name "state" with values "on" and
   /// "off" and default "on" gives three lines, the last two starting with a padded empty label.
   /// </summary>
   private string FormatAttribute(RequestOptions option) {
      string text = "";
      text = text + " " + this.PadLabel(option.Prefix) + option.Database + "\n";

      if ((option.Parameters != null) && (option.Parameters.ItemCount() > 0)) {
         text = text + " " + this.PadLabel("") + " Allowed Values : ";

         for (int i = 0; i < option.Parameters.ItemCount(); i++) {
            if (i != 0) {
               text = text + ", ";
            }

            text = text + ((string)option.Parameters.ItemAt(i));
         }

         text = text + "\n";
      }

      if (option.Server != null) {
         text = text + " " + this.PadLabel("") + " Default : " + option.Server + "\n";
      }

      return text;
   }

   /// <summary>
   /// Left-aligns the label in a 20-character field and adds " : ", so "Name" becomes Name plus 16
   /// spaces. Longer labels are not cut and push their value further right.
   /// </summary>
   private string PadLabel(string label) {
      return string.Format("{0,-20}", (Object) label) + " : ";
   }

   /// <summary>
   /// Returns the prefix BuildInfoNode recorded, which stays empty until that method has run with
   /// at least one ns section.
   /// </summary>
   public string GetPrefix() {
      return this.Prefix;
   }
   public string GetDescription() {
      return this.Description;
   }

   /// <summary>
   /// These return the descriptor's own lists, so changes made through them affect later
   /// renderings.
   /// </summary>
   public ObjectList GetInputs() {
      return this.Inputs;
   }
   public ObjectList GetOutputs() {
      return this.Outputs;
   }

   /// <summary>
   /// Builds the value set for a data-table call. It reads posted entity data into the _postdata
   /// item and checks each data attribute's value, then hands the inputs to ValidateInputs and
   /// fills title, description and link on the top output item. It throws ScriptException with code
   /// rsb:info_check on an invalid name, a repeated value or a value outside the allowed list.
   /// </summary>
   public DataItem BuildPostInfo(DataItem item, RequestContext context) {
      DataItem output = context.GetTopOutput();

      DataItem postData = context.EnsureItem("_postdata");
      postData.SetContent(true);

      DataItem pathInfo = new DataItem("pathinfo_item");

      // pathInfo is passed to ParseFunctionArguments with the output's odata:path value and later
      // supplies key values. When that call returns true, AppendIndentedLine is called with
      // "FormatAsEntry" and the response.
      if (EngineHelpers.ParseFunctionArguments(output.GetFirstValue("odata:path", false), pathInfo)) {
         EngineHelpers.AppendIndentedLine("FormatAsEntry", context.response);
      }

      // Post body sources are tried in the order odata, atom, json, and isJson is true only when
      // the json one is used. A body that is found is mapped into postData.
      bool isJson = false;
      string postBody = output.GetFirstValue("odata:postdata", false);

      if (postBody == null) {
         postBody = output.GetFirstValue("atom:postdata", false);
      }

      if (postBody == null) {
         postBody = output.GetFirstValue("json:postdata", false);
         isJson = (postBody != null);
      }

      if (postBody != null) {
         EngineHelpers.MapOdataProperties(context, postData, postBody, isJson);
         EngineHelpers.AppendIndentedLine("FormatAsEntry", context.response);
      }

      DataItem result = new DataItem("info_item");

      ObjectList keys = new ObjectList();

      for (int i = 0; i < this.Attributes.ItemCount(); i++) {

         RequestOptions attribute = (RequestOptions)this.Attributes.ItemAt(i);

         // Spaces are removed from the name before parsing, and a name ParseUri rejects stops the
         // whole call with an exception.
         ItemOptions parsed = EngineHelpers.ParseUri(attribute.Prefix.Replace(" ", ""));

         if (parsed == null) {
            throw new ScriptException("rsb:info_check", "Info could not be processed. An invalid attribute name '" + attribute.Prefix + "' was used.");
         }

         // Key attributes are collected whether or not a value turns up, for the single-key
         // fallback after the loop.
         if (attribute.EnableCaching) {
            keys.Add(parsed.Value);
         }

         // A single-valued attribute is looked up in order: posted data by Value, then by Name,
         // then path arguments for key attributes only, then the item by Value, then by Name. The
         // repeated-value check on the item runs before the item lookups and throws even if posted
         // data already supplied the value.
         if ( (!parsed.IsRequired) && !(parsed.IsEnabled) ) {
            string value = postData.GetFirstValue(parsed.Value, false);
            if (value == null) {
               value = postData.GetFirstValue(parsed.Name, false);
            }
            if ((value == null) && (attribute.EnableCaching)) {
               value = pathInfo.GetAttribute(parsed.Value);
            }
            int count = item.CountValues(parsed.Value, true);
            if (count > 1) {
               throw new ScriptException("rsb:info_check", "The data table " + this.GetOperationName() + " expects a single value for the attribute '" + attribute.Prefix + "'. More than one value was provided.");
            }
            if (value == null) {
               value = item.GetAttribute(parsed.Value);
            }
            if (value == null) {
               value = item.GetAttribute(parsed.Name);
            }

            // A null value skips the allowed-value test and is assigned as null. The eligible list
            // grows up to the match: values [a, b, c] with "b" stop at index 1, while "d" runs to
            // the end, leaves index equal to the count and throws with "a, b, c".
            if (value != null) {
               if ((attribute.Parameters != null) && (attribute.Parameters.ItemCount() > 0)) {
                  int index = 0;

                  string eligible = "";
                  for (index = 0; index < attribute.Parameters.ItemCount(); index++) {
                     if (index != 0) {
                        eligible = eligible + ", ";
                     }
                     eligible = eligible + (string)attribute.Parameters.ItemAt(index);
                     if (value.Equals((string)attribute.Parameters.ItemAt(index))) {
                        break;
                     }
                  }
                  if (index == attribute.Parameters.ItemCount()) {
                     throw new ScriptException("rsb:info_check", "The data table " + this.GetOperationName() + " expects one of the following as a value for the attribute '" + attribute.Prefix + "'. The eligible values are: " + eligible);
                  }
               }
            }
            result.AssignAttribute(parsed.Value, value);
         } else if (parsed.IsRequired) {
            ObjectList list = item.CollectValues(parsed.Name, true);
            if (list != null) {
               for (int k = 0; k < list.ItemCount(); k++) {
                  string entry = (string)list.GetItem(k);

                  if ((attribute.Parameters != null) && (attribute.Parameters.ItemCount() > 0)) {
                     int index = 0;

                     String eligible = "";
                     for (index = 0; index < attribute.Parameters.ItemCount(); index++) {
                        if (index != 0) {
                           eligible += ", ";
                        }
                        eligible = eligible + (string)attribute.Parameters.ItemAt(index);
                        if (entry.Equals((string)attribute.Parameters.ItemAt(index))) {
                           break;
                        }
                     }
                     if (index == attribute.Parameters.ItemCount()) {
                        throw new ScriptException("rsb:info_check", "The operation " + this.GetOperationName() + " expects one of the following as a value for the attribute '" + attribute.Prefix + "'. The eligible values are: " + eligible);
                     }
                  }
               }
            }
            result.AssignAttributeValues(parsed.Name, list);
         } else {
            throw new ScriptException("rsb:info_check", "Info could not be processed. An invalid attribute name '" + attribute.Prefix + "' was used.");
         }
      }

      // When exactly one key attribute is still unset, the _defaultVALUE from the path arguments
      // is used for it. With two or more keys, nothing is filled.
      if ((keys.ItemCount() == 1) && (result.GetAttribute((String)keys.ItemAt(0)) == null)) {
         result.AssignAttribute((String)keys.ItemAt(0), pathInfo.GetFirstValue("_defaultVALUE", false));
      }

      // Inputs are validated with a null profile, so ValidateInputs skips the profile store
      // lookup, and only the _global connector and defaults can fill missing values.
      this.ValidateInputs(result, item, null);

      output.AssignAttribute("_opname", this.GetOperationName());

      if (this.Title.Length > 0) {
         output.SetAttribute("rss:title", this.Title);
      } else {
         output.SetAttribute("rss:title", this.GetOperationName());
      }

      output.SetAttribute("rss:description", this.Description);

      // rss:link is set only if none exists yet. It uses the Link from the info section, or
      // otherwise the base URL plus "?@html" when that is non-empty.
      if (output.CountAttributeValues("rss:link") == 0) {
         if (this.Link.Length > 0) {
            output.SetAttribute("rss:link", this.Link);
         } else {
            string link = EngineHelpers.GetCurrentBaseUrl() + "?@html";
            if (link.Length > 0) {
               output.SetAttribute("rss:link", link);
            }
         }
      }

      return result;
   }

   /// <summary>
   /// Copies each declared input from source into target, checking counts and allowed values and
   /// filling missing single values from profile lookups or the default. How a name is read depends
   /// on the ParseUri flags: neither flag means one value, IsRequired means a list, and IsEnabled
   /// means every attribute name that MatchAttributeNames returns. It throws for an unparsable
   /// name, more than one value, a disallowed value or a missing required input.
   /// </summary>
   private void ValidateInputs(DataItem target, DataItem source, string profile) {
      for (int i = 0; i < this.Inputs.ItemCount(); i++) {
         RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);

         ItemOptions parsed = EngineHelpers.ParseUri(input.Prefix.Replace(" ", ""));
         if (parsed == null) {
            throw ResourceMessages.CreateException("rsb:info_check", "The inputs could not be processed. An invalid attribute name '{0}' was used.", new object[] { input.Prefix });
         }

         if ((!parsed.IsRequired) && !(parsed.IsEnabled)) {
            int count = source.CountValues(parsed.Name, true);
            bool found = false;
            // A count of 0 leaves the input unfound for the fallbacks below; a count of 1 is
            // checked and copied; more than one throws.
            if (count <= 0) {
               found = false;
            } else if (count == 1) {
               found = true;
               string value = source.GetAttribute(parsed.Name);
               if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
                  int index = 0;
                  string eligible = "";
                  for (index = 0; index < input.Parameters.ItemCount(); index++) {
                     if (index != 0) {
                        eligible = eligible + ", ";
                     }
                     eligible = eligible + (string)input.Parameters.ItemAt(index);
                     if (value.Equals((string)input.Parameters.ItemAt(index))) {
                        break;
                     }
                  }
                  if (index == input.Parameters.ItemCount()) {
                     throw ResourceMessages.CreateException("rsb:info_check", "The operation {0} expects one of the following as a value for the attribute {1}'. The eligible values are: {2}.", new object[] { this.GetOperationName(), input.Prefix, eligible });
                  }
               }
               target.AssignAttribute(parsed.Name, source.GetAttribute(parsed.Name));
            } else if (count > 1) {
               throw ResourceMessages.CreateException("rsb:info_check", "The operation {0} expects a single value for the attribute {1}. More than one value was provided.", new object[] { this.GetOperationName(), input.Prefix });
            }

            // Fallbacks run only while nothing was found. The order is the profile store when a
            // profile was given, then a ProfileConnector when the source key ends with "_global",
            // then the declared default. For a source "token_global" with no posted value, the
            // connector is asked first; the default is used only if it returns null, and a
            // required input with neither throws.
            if ((!found) && (!EngineHelpers.IsNullOrEmpty(input.Folder))) {
               string profileValue = null;

               if ((profileValue == null) && (profile != null)) {
                  GlobalProfileStore store = new GlobalProfileStore(profile);
                  profileValue = store.GetValue(input.Folder);
               }

               if ((profileValue == null) && (input.Folder.EndsWith("_global"))) {
                  ProfileConnector connector = new ProfileConnector();
                  profileValue = connector.GetValue(input.Folder);
               }

               if (profileValue != null) {
                  target.AssignAttribute(parsed.Name, profileValue);
                  found = true;
               }
            }

            if ((!found) && (input.Server != null)) {
               target.AssignAttribute(parsed.Name, input.Server);
               found = true;
            }

            if ((input.IncludeHeaders) && (!found)) {
               throw ResourceMessages.CreateException("rsb:info_check", "The attribute {0} is required by {1}.", new object[] { input.Prefix, this.GetOperationName() });
            }

         } else if (parsed.IsRequired) {
            // For list inputs, required means at least one value. An absent optional list is still
            // assigned, as null.
            ObjectList list = source.CollectValues(parsed.Name, true);
            if ((input.IncludeHeaders) && ((list == null) || (list.ItemCount() == 0))) {
               throw ResourceMessages.CreateException("rsb:info_check", "The attribute {0} is required by {1}.", new object[] { input.Prefix, this.GetOperationName() });
            }

            if (list != null) {
               for (int k = 0; k < list.ItemCount(); k++) {
                  string entry = (string)list.GetItem(k);

                  if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
                     int index = 0;
                     string eligible = "";
                     for (index = 0; index < input.Parameters.ItemCount(); index++) {
                        if (index != 0) {
                           eligible = eligible + ", ";
                        }
                        eligible = eligible + (string)input.Parameters.ItemAt(index);
                        if (entry.Equals((string)input.Parameters.ItemAt(index))) {
                           break;
                        }
                     }
                     if (index == input.Parameters.ItemCount()) {
                        throw ResourceMessages.CreateException("rsb:info_check", "The operation {0} expects one of the following as a value for the attribute {1}. The eligible values are: {2}.", new object[] { this.GetOperationName(), input.Prefix, eligible });
                     }
                  }
               }
            }
            target.AssignAttributeValues(parsed.Name, list);
         } else {
            // For IsEnabled names, the declared name is matched against source attribute names.
            // Every match is copied as a list and checked value by value, and here the eligible
            // list in the error separates values with newlines instead of commas.
            ObjectList matches = source.MatchAttributeNames(input.Prefix, true);
            if ((input.IncludeHeaders) && (matches.ItemCount() == 0)) {
               throw ResourceMessages.CreateException("rsb:info_check", "At least one attribute matching {0} is required to call the operation {1}.", new object[] { input.Prefix, this.GetOperationName() });
            }

            for (int m = 0; m < matches.ItemCount(); m++) {
               string matchName = (string)matches.ItemAt(m);

               ObjectList list = source.CollectValues(matchName, true);
               if (list != null) {
                  for (int k = 0; k < list.ItemCount(); k++) {
                     string entry = (string)list.GetItem(k);

                     if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
                        int index = 0;

                        string eligible = "";
                        for (index = 0; index < input.Parameters.ItemCount(); index++) {
                           eligible = eligible + (string)input.Parameters.ItemAt(index) + "\n";
                           if (entry.Equals((string)input.Parameters.ItemAt(index))) {
                              break;
                           }
                        }
                        if (index == input.Parameters.ItemCount()) {
                           throw ResourceMessages.CreateException("rsb:info_check", "The operation {0} expects one of the following as a value for the attribute {1}. The eligible values are: {2}.", new object[] { this.GetOperationName(), input.Prefix, eligible });
                        }
                     }
                  }
               }
               target.AssignAttributeValues(matchName, list);
            }
         }
      }
   }

   /// <summary>
   /// Validates request inputs with the profile from the response's H value. It sets operation
   /// name, title, description, link and treatas on the top output item and declares namespace
   /// prefixes on the meta item. It returns the validated values and, unlike BuildPostInfo, reads
   /// no posted data and checks no data attributes.
   /// </summary>
   public DataItem BuildInfoNode(DataItem item, RequestContext context) {

      DataItem meta = context.GetTopMeta();
      DataItem output = context.GetTopOutput();

      String profile = context.response.H;

      DataItem result = new DataItem("info_item");

      this.ValidateInputs(result, item, profile);

      output.AssignAttribute("_opname", this.GetOperationName());

      if (this.Title.Length > 0) {
         output.SetAttribute("rss:title", this.Title);
      } else {
         output.SetAttribute("rss:title", this.GetOperationName());
      }
      output.SetAttribute("rss:description", this.Description);

      if (output.CountAttributeValues("rss:link") == 0) {
         if (this.Link.Length > 0) {
            output.SetAttribute("rss:link", this.Link);
         } else {
            string link = EngineHelpers.GetCurrentBaseUrl() + "?@html";
            if (link.Length > 0) {
               output.SetAttribute("rss:link", link);
            }
         }
      }

      // treatas is added only when the output has none and an info section supplied one.
      if ( (output.CountAttributeValues("rss:treatas") == 0) && (this.TreatAs != null) ) {
         output.SetAttribute("rss:treatas", this.TreatAs);
      }

      // Prefixes are declared from last to first, so index 0 is handled last. That first-declared
      // prefix is added as a value on the meta item and kept in Prefix for GetPrefix.
      for (int i = this.Prefixes.ItemCount() - 1; i >= 0; i--) {
         String prefix = (string)this.Prefixes.ItemAt(i);
         String ns = (string)this.NamespaceUris.ItemAt(i);

         meta.AddHashAttribute(prefix, ns);

         if ( i == 0 ) {
            meta.AddValue(prefix);
            this.Prefix = prefix;
         }
      }

      return result;
   }

   /// <summary>
   /// Flattens the description onto one item as parallel multi-valued attributes, so entry i of
   /// each info:input@ list describes the same input. Operation fields are always written, followed
   /// by inputs, outputs and namespaces, or by the data attributes alone when attr sections exist.
   /// </summary>
   public void WriteMetadata(DataItem item) {

      item.AssignAttribute("info:operation", this.OperationName);
      item.AssignAttribute("info:operation@title", this.Title);
      item.AssignAttribute("info:operation@description", this.Description);
      item.AssignAttribute("info:operation@methods", this.Methods);

      if (this.Attributes.ItemCount() == 0) {
         ObjectList prefixes = new ObjectList();
         ObjectList namespaces = new ObjectList();

         for (int i = 0; i < this.Prefixes.ItemCount(); i++) {
            string prefix = (string)this.Prefixes.ItemAt(i);
            string ns = (string)this.NamespaceUris.ItemAt(i);

            prefixes.Add(prefix);
            namespaces.Add(ns);
         }

         item.AssignAttributeValues("info:prefix", prefixes);
         item.AssignAttributeValues("info:prefix@ns", namespaces);

         ObjectList names = new ObjectList();
         ObjectList descriptions = new ObjectList();
         ObjectList defaults = new ObjectList();
         ObjectList sources = new ObjectList();
         ObjectList styles = new ObjectList();
         ObjectList groups = new ObjectList();
         ObjectList types = new ObjectList();
         ObjectList others = new ObjectList();
         ObjectList aliases = new ObjectList();
         ObjectList keys = new ObjectList();
         ObjectList valueLists = new ObjectList();
         ObjectList requireds = new ObjectList();
         ObjectList nullDefaults = new ObjectList();

         for (int i = 0; i < this.Inputs.ItemCount(); i++) {
            RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);

            names.Add(input.Prefix);
            descriptions.Add(input.Database);

            // A missing default is written as an empty string with nulldefault "true", so readers
            // can tell it from a declared empty default, which gives nulldefault "false".
            if (input.Server == null) {
               defaults.Add("");
               nullDefaults.Add("true");
            } else {
               defaults.Add(input.Server);
               nullDefaults.Add("false");
            }

            sources.Add(input.Folder);
            styles.Add(input.Origin);
            groups.Add(input.Schema);
            types.Add(input.Domain);
            others.Add(input.Culture);
            aliases.Add(input.Where);
            keys.Add(input.EnableCaching ? "true" : "false");

            string valueList = "";

            if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
               for (int j = 0; j < input.Parameters.ItemCount(); j++) {
                  if (j != 0) {
                     valueList = valueList + ",";
                  }
                  valueList = valueList + (string)input.Parameters.ItemAt(j);
               }
            }

            valueLists.Add(valueList);
            // IncludeHeaders + "" yields "True" or "False", capitalized, unlike the lowercase key
            // values.
            requireds.Add(input.IncludeHeaders + "");
         }

         item.AssignAttributeValues("info:input@name", names);
         item.AssignAttributeValues("info:input@description", descriptions);
         item.AssignAttributeValues("info:input@default", defaults);
         item.AssignAttributeValues("info:input@nulldefault", nullDefaults);
         item.AssignAttributeValues("info:input@source", sources);
         item.AssignAttributeValues("info:input@style", styles);
         item.AssignAttributeValues("info:input@group", groups);
         item.AssignAttributeValues("info:input@ds:type", types);
         item.AssignAttributeValues("info:input@other", others);
         item.AssignAttributeValues("info:input@alias", aliases);
         item.AssignAttributeValues("info:input@key", keys);
         item.AssignAttributeValues("info:input@required", requireds);

         ObjectList outputNames = new ObjectList();
         ObjectList outputDescriptions = new ObjectList();
         ObjectList outputTypes = new ObjectList();
         ObjectList outputOthers = new ObjectList();
         ObjectList outputAliases = new ObjectList();

         for (int i = 0; i < this.Outputs.ItemCount(); i++) {
            RequestOptions output = (RequestOptions)this.Outputs.ItemAt(i);
            outputNames.Add(output.Prefix);
            outputDescriptions.Add(output.Database);
            outputTypes.Add(output.Domain);
            outputOthers.Add(output.Culture);
            outputAliases.Add(output.Where);
         }

         item.AssignAttributeValues("info:output", outputNames);
         item.AssignAttributeValues("info:output@description", outputDescriptions);
         item.AssignAttributeValues("info:output@datatype", outputTypes);
         item.AssignAttributeValues("info:output@other", outputOthers);
         item.AssignAttributeValues("info:output@alias", outputAliases);

      } else {

         ObjectList names = new ObjectList();
         ObjectList descriptions = new ObjectList();
         ObjectList styles = new ObjectList();
         ObjectList types = new ObjectList();
         ObjectList others = new ObjectList();
         ObjectList aliases = new ObjectList();
         ObjectList keys = new ObjectList();
         ObjectList readOnly = new ObjectList();
         ObjectList valueLists = new ObjectList();

         for (int i = 0; i < this.Attributes.ItemCount(); i++) {
            RequestOptions attribute = (RequestOptions)this.Attributes.ItemAt(i);

            names.Add(attribute.Prefix);
            descriptions.Add(attribute.Database);
            styles.Add(attribute.Origin);
            types.Add(attribute.Domain);
            others.Add(attribute.Culture);
            aliases.Add(attribute.Where);
            keys.Add(attribute.EnableCaching ? "true" : "false");
            readOnly.Add(attribute.EnableLogging ? "true" : "false");

            string valueList = "";

            if ((attribute.Parameters != null) && (attribute.Parameters.ItemCount() > 0)) {
               for (int j = 0; j < attribute.Parameters.ItemCount(); j++) {
                  if (j != 0) {
                     valueList = valueList + ",";
                  }
                  valueList = valueList + (string)attribute.Parameters.ItemAt(j);
               }
            }

            valueLists.Add(valueList);
         }

         item.AssignAttributeValues("info:attr@name", names);
         item.AssignAttributeValues("info:attr@description", descriptions);
         item.AssignAttributeValues("info:attr@style", styles);
         item.AssignAttributeValues("info:attr@xs:type", types);
         item.AssignAttributeValues("info:attr@other", others);
         item.AssignAttributeValues("info:attr@alias", aliases);
         item.AssignAttributeValues("info:attr@key", keys);
         item.AssignAttributeValues("info:attr@readonly", readOnly);

      }
   }

   /// <summary>
   /// Serializes the description as an info element for the "infoxml" response, with title, methods
   /// and description on the root. It adds one ns, input and output child per entry, or attr
   /// children when data attributes exist. Optional attributes are written only when non-empty, and
   /// only input descriptions and defaults and attr names, descriptions and allowed values pass
   /// through EscapeXml.
   /// </summary>
   public string BuildInfoXml() {
      string xml = "";

      xml = "<info xmlns:rsb=\"http://www.melmetro.com/ns?RsbOps/v2/\" ";
      xml = xml + "xmlns:xs=\"http://www.w3.org/2001/XMLSchema-instance\" ";
      xml = xml + "title=\"" + this.Title + "\"";
      xml = xml + " methods=\"" + this.Methods + "\"";
      xml = xml + " description=\"" + this.GetDescription() + "\">\n";


      if (this.Attributes.ItemCount() == 0) {

         for (int i = 0; i < this.Prefixes.ItemCount(); i++) {
            string key = (string)this.Prefixes.ItemAt(i);
            string value = (string)this.NamespaceUris.ItemAt(i);

            xml = xml + "<ns prefix=\"" + key + "\" name=\"" + value + "\"/>\n";
         }

         for (int i = 0; i < this.Inputs.ItemCount(); i++) {

            RequestOptions input = (RequestOptions)this.Inputs.ItemAt(i);

            xml = xml + "<input name=\"" + input.Prefix + "\" ";
            xml = xml + "description=\"" + EngineHelpers.EscapeXml(input.Database) + "\" ";

            if (!(EngineHelpers.IsNullOrEmpty(input.Server))) {
               xml = xml + "default=\"" + EngineHelpers.EscapeXml(input.Server) + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(input.Folder))) {
               xml = xml + "source=\"" + input.Folder + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(input.Origin))) {
               xml = xml + "style=\"" + input.Origin + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(input.Schema))) {
               xml = xml + "group=\"" + input.Schema + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(input.Domain))) {
               xml = xml + "xs:type=\"" + input.Domain + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(input.Culture))) {
               xml = xml + "other=\"" + input.Culture + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(input.Where))) {
               xml = xml + "alias=\"" + input.Where + "\" ";
            }
            if (input.EnableCaching) {
               xml = xml + "key=\"true\" ";
            }
            // Allowed values are joined with commas, the same form ReadSection splits, so the
            // result reads values="a,b,c".
            if ((input.Parameters != null) && (input.Parameters.ItemCount() > 0)) {
               xml = xml + "values=\"";

               for (int j = 0; j < input.Parameters.ItemCount(); j++) {
                  if (j != 0) {
                     xml = xml + ",";
                  }
                  xml = xml + input.Parameters.ItemAt(j);
               }
               xml = xml + "\" ";
            }
            // The required flag is written by bool concatenation as "True" or "False", and
            // ReadSection's lowercase comparison reads either back.
            xml = xml + "required=\"" + input.IncludeHeaders + "\" ";
            xml = xml + "/>\n";
         }

         for (int i = 0; i < this.Outputs.ItemCount(); i++) {

            RequestOptions output = (RequestOptions)this.Outputs.ItemAt(i);

            xml = xml + "<output name=\"" + output.Prefix + "\" ";
            if (!(EngineHelpers.IsNullOrEmpty(output.Domain))) {
               xml = xml + "xs:type=\"" + output.Domain + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(output.Culture))) {
               xml = xml + "other=\"" + output.Culture + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(output.Where))) {
               xml = xml + "alias=\"" + output.Where + "\" ";
           }
            xml = xml + "description=\"" + output.Database + "\"/>\n";
         }

      } else {

         for (int i = 0; i < this.Attributes.ItemCount(); i++) {
            RequestOptions attribute = (RequestOptions)this.Attributes.ItemAt(i);

            xml = xml + "<attr name=\"" + EngineHelpers.EscapeXml(attribute.Prefix) + "\" ";
            xml = xml + "description=\"" + EngineHelpers.EscapeXml(attribute.Database) + "\" ";
            if (!(EngineHelpers.IsNullOrEmpty(attribute.Origin))) {
               xml = xml + "style=\"" + attribute.Origin + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(attribute.Domain))) {
               xml = xml + "xs:type=\"" + attribute.Domain + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(attribute.Token))) {
               xml = xml + "columnsize=\"" + attribute.Token + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(attribute.Culture))) {
               xml = xml + "other=\"" + attribute.Culture + "\" ";
            }
            if (!(EngineHelpers.IsNullOrEmpty(attribute.Where))) {
               xml = xml + "alias=\"" + attribute.Where + "\" ";
            }
            if (attribute.EnableCaching) {
               xml = xml + "key=\"true\" ";
            }
            if ((attribute.Parameters != null) && (attribute.Parameters.ItemCount() > 0)) {
               xml = xml + "values=\"";

               for (int j = 0; j < attribute.Parameters.ItemCount(); j++) {
                  if (j != 0) {
                     xml = xml + ",";
                  }
                  xml = xml + EngineHelpers.EscapeXml((string)attribute.Parameters.ItemAt(j));
               }
               xml = xml + "\" ";
            }
            xml = xml + "/>\n";
         }

      }

      xml = xml + "</info>";

      return xml;
   }

   /// <summary>
   /// A null or empty argument leaves the previous Methods value in place.
   /// </summary>
   public void SetMethods(string methods) {
      if ( (methods != null) && (!methods.Equals("")) ) {
         this.Methods = methods;
      }
   }

   /// <summary>
   /// Format values checked by WriteResponse. Data and Input share the value 1, and all of these
   /// are static fields that are not read-only.
   /// </summary>
   public static int Summary = 0;
   public static int Input = 1;

   public static int Data = 1;
   public static int Namespace = 3;
   public static int Output = 2;

         /// <summary>
         /// Three sentences that WriteResponse joins with spaces into the description when
         /// HasMetaInfo is true.
         /// </summary>
         private static string[] DefaultDescriptionLines = {
            "This service does not define any meta-information (see the keyword rsb:info in RSBScript guide).",
            "Please encourage the administrator of this service to describe the API of this service.",
            "Simple meta-information not only clarifies the usage but also facilitates calling the service using software tools."
         };

}

}
