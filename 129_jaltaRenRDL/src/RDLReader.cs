/*
 * Turns RDL report-definition XML into flat lists that the rest of the program reads: data source,
 * datasets with queries and fields, report parameters, tables, matrices, page-header items, code
 * blocks and subreport references. RDLReader either deserializes validated XML (from a string or a
 * file) into the generated Report model, or takes an already built Report. It then runs
 * LoadReport, whose steps each read part of that model and append to the reader's lists. The
 * matrix step builds the translation lookup that the page-header step later uses, so the order of
 * steps matters. GetStyles turns each style element into a Style object and also fills missing
 * style entries in the source model.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using jaltaRen.Lookup.Translation;
using jaltaRen.Lookup;


namespace jaltaRen.RDL
{
    /// <summary>
    /// Loads one report per instance; each public list is filled once by LoadReport, and anything
    /// put into the lists before loading stays in them, because nothing clears them first.
    /// </summary>
    internal class RDLReader
    {
        #region Private Instance variables

        /// <summary>
        /// One entry per TableType in the first body ReportItems element, in document order.
        /// </summary>
        private List<Table> m_tables = new List<Table>();

        /// <summary>
        /// One entry per DataSet of the first DataSets element, each with its fields and query
        /// already converted.
        /// </summary>
        private List<DataSets> m_datasets = new List<DataSets>();

        /// <summary>
        /// Filled by LoadReportParameters, one entry per ReportParameter of the first
        /// ReportParameters element.
        /// </summary>
        private List<ReportParameter> m_reportParams = new List<ReportParameter>();

        /// <summary>
        /// Holds images first and then textboxes for each ReportItems element of the first page
        /// header, so the order is not the visual order.
        /// </summary>
        private List<BaseHeaderItem> m_pageHeaderItems = new List<BaseHeaderItem>();

        /// <summary>
        /// None of the loading steps fills this list; it changes only through the AvailableFields
        /// property.
        /// </summary>
        private  List<string> m_availableFields = new List<string>();

        /// <summary>
        /// Like the available-fields list, it is set only through its property and is not touched
        /// by LoadReport.
        /// </summary>
        private EntityList m_selectedFields = new EntityList();

        /// <summary>
        /// Also read by LoadPageHeaders: when it holds any matrix, header textbox values come from
        /// the translation lookup instead of the RDL.
        /// </summary>
        private List<Matrix> m_matrix = new List<Matrix>();

        /// <summary>
        /// Always replaced with a new DataSource by LoadDataSource, even when the report declares
        /// no usable data source.
        /// </summary>
        private DataSource m_dsSource;

        /// <summary>
        /// The deserialized report model; GetStyles writes default entries back into it while
        /// loading.
        /// </summary>
        private Report m_report;

        /// <summary>
        /// Created by the parameterless constructor, which all other constructors chain to, so it
        /// exists before any XML is checked.
        /// </summary>
        private RDLValidator m_rdlValidator;

        /// <summary>
        /// Receives the report's Code entries in their original order, from LoadMisc.
        /// </summary>
        private List<string> m_code = new List<string>();

        /// <summary>
        /// Language used to build the column-name translation lookup; changing it after loading
        /// does not rebuild that lookup.
        /// </summary>
        private jaltaRen.Lookup.Languages m_outputLanguage = jaltaRen.Lookup.Languages.English_UnitedStates;

        /// <summary>
        /// Built at the start of LoadMatrix from Outputlanguage; it stays null until then, so every
        /// method that reads it must run after LoadMatrix.
        /// </summary>
        private RDLColumnNames m_translateColNames;

        /// <summary>
        /// Collects one SubreportType per subreport cell found in table detail rows, built by
        /// StoreSubReport.
        /// </summary>
        private List<SubreportType> m_subReport = new List<SubreportType>();

        #endregion
                
        /// <summary>
        /// The returned list is the live internal list, so callers that change it change what the
        /// reader holds.
        /// </summary>
        public List<SubreportType> SubReports
        {
            get{ return m_subReport;}
        }
        public Languages Outputlanguage
        {
            get { return m_outputLanguage; }
            set { m_outputLanguage = value; }
        }

        /// <summary>
        /// Leaves the report null and the lists empty; LoadTemplate must be called before the lists
        /// contain anything.
        /// </summary>
        public RDLReader()
        {
             m_rdlValidator = new RDLValidator();            
        }
        
        /// <summary>
        /// Uses US English for translated column names.
        /// </summary>
        public RDLReader(Report oReport) : this(oReport,Languages.English_UnitedStates)
        {
           
        }

        /// <summary>
        /// Same as the two-argument string constructor with US English as the output language.
        /// </summary>
        public RDLReader(string rdlContent) : this(rdlContent,Languages.English_UnitedStates)
        {
        }

        /// <summary>
        /// Takes an already built model, so no XML validation happens on this path before
        /// LoadReport runs.
        /// </summary>
        public RDLReader(Report oReport, Languages outputLanguage) : this()
        { 
            m_report = oReport;
            m_outputLanguage = outputLanguage;
            LoadReport();
        }
         
        /// <summary>
        /// Validates the RDL text first and throws an Exception carrying the validator's error text
        /// when it fails; only valid text is deserialized and loaded.
        /// </summary>
        public RDLReader(string rdlContent, Languages outputLanguage) : this()
        {
            StringReader reader = new StringReader(rdlContent);

            XmlTextReader xmlTextReader = new XmlTextReader(reader);
            // Setting the resolver to null stops the XML reader from fetching external resources
            // such as DTDs during validation.
            xmlTextReader.XmlResolver = null;

            // Set before LoadReport, because LoadMatrix builds the translation lookup from this
            // language.
            m_outputLanguage = outputLanguage;

            if (m_rdlValidator.ValidateXML(xmlTextReader))
            {
                // A second StringReader starts again at the beginning of the text, so
                // deserialization does not depend on how far validation read the first reader.
                StringReader stringReader = new StringReader(rdlContent);
                m_report = (Report)SerializationHelper.Deserialize(stringReader, typeof(Report));
                stringReader.Close();

                // Both validation readers are closed before LoadReport runs, so an exception
                // during loading leaves nothing open on this path.
                if (xmlTextReader != null)
                    xmlTextReader.Close();
                if (reader != null)
                    reader.Close();

                LoadReport();
            }
            else
            {
                // Readers are closed before the exception is thrown, so a failed validation does
                // not leave them open.
                if (xmlTextReader != null)
                    xmlTextReader.Close();
                if (reader != null)
                    reader.Close();
                string strValidationErrors = m_rdlValidator.XMLErrors;

                // The message is the validator's collected error text, not a fixed string, so
                // callers can show what was wrong in the XML.
                throw new Exception(strValidationErrors);

            }
        }

        /// <summary>
        /// Loads a report from a file path into an instance made with the parameterless
        /// constructor; calling it twice appends to the lists already filled.
        /// </summary>
        public void LoadTemplate(string filename)
        {
            // This reader is opened on the file here but is used only for deserialization;
            // validation reads the file separately by its name.
            XmlTextReader reader = new XmlTextReader(filename);
            // Turns off external resource resolution for the reader that deserializes the file.
            reader.XmlResolver = null;

            // Validation is given the file name, not the reader above, so the reader is still at
            // the start of the file when deserialization begins.
            if (m_rdlValidator.ValidateXML(filename))
            {
                // The reader below is closed even if deserialization or loading throws.
                try
                {
                    m_report = (Report)SerializationHelper.Deserialize(reader, typeof(Report));

                    LoadReport();
                }
                finally
                {
                    reader.Close();
                }
            }
            else
            {
                reader.Close();

                string strValidationErrors = m_rdlValidator.XMLErrors;
                               
                // Same behaviour as the string constructor: an invalid file raises an Exception
                // whose message is the validator's error text.
                throw new Exception(strValidationErrors);
            }
        }

        /// <summary>
        /// Runs the loading steps in a fixed order; LoadMatrix must precede LoadPageHeaders, which
        /// uses both the translation lookup and the count of loaded matrices.
        /// </summary>
        private void LoadReport()
        {
            LoadDataSource();

            LoadDataSets();

            LoadReportParameters();

            // Tables and matrices are both read from the first body's first ReportItems element.
            LoadTables();

            // Creates the translation lookup as its first action, before reading any matrix.
            LoadMatrix();

            // Depends on LoadMatrix having run: with no lookup built, header textboxes that need
            // translation could not be resolved.
            LoadPageHeaders();

            // Copies the code blocks last; this step does not depend on the others.
            LoadMisc();
        }

        #region Public Methods

        /// <summary>
        /// Null on an instance made with the parameterless constructor until LoadTemplate succeeds.
        /// </summary>
        public Report ReportDocument
        {
            get { return m_report; }
        }

        /// <summary>
        /// The setters on these list properties swap the backing list itself, so later loading
        /// steps add to whatever list was set.
        /// </summary>
        public List<Table> Tables
        {
            get { return m_tables; }
            set { m_tables = value; }
        }
        public List<Matrix> Matrix
        {
            get { return m_matrix; }
            set { m_matrix = value; }
        }

        public List<DataSets> DataSets
        {
            get { return m_datasets; }
            set { m_datasets = value; }
        }

        public List<BaseHeaderItem> PageHeader
        {
            get { return m_pageHeaderItems; }
            set { m_pageHeaderItems = value; }
        }
        
        public List<ReportParameter> ReportParams
        {
            get { return m_reportParams; }
            set { m_reportParams = value; }
        }

      
        public List<string> AvailableFields
        {
            get { return m_availableFields; }
            set { m_availableFields = value; }
        }

        public EntityList SelectedFields
        {
            get { return m_selectedFields; }
            set { m_selectedFields = value; }
        }

        public DataSource DSSource
        {
            get { return m_dsSource; }
            set { m_dsSource = value; }
        }

        public List<string> Code
        {
            get { return m_code; }
            set { m_code = value; }
        }

        #endregion Public Methods

        /// <summary>
        /// Copies each string of the report's CodeCollection into the Code list, keeping their
        /// order.
        /// </summary>
        private void LoadMisc()
        {
            
            foreach (string code in ReportDocument.CodeCollection)
            {
                m_code.Add(code);
            }
        }
        #region Data source

        /// <summary>
        /// True only when the first DataSources element holds at least one DataSource that has at
        /// least one ConnectionProperties element; LoadDataSource relies on all three levels
        /// existing.
        /// </summary>
        private bool DataSourceExists()
        {            
            if (ReportDocument.DataSourcesCollection.Count > 0)
            {
                if (ReportDocument.DataSourcesCollection[0].DataSourceCollection.Count > 0)
                {
                    if (ReportDocument.DataSourcesCollection[0].DataSourceCollection[0].ConnectionPropertiesCollection.Count > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses only the first data source of the first DataSources element; any further data
        /// sources are ignored.
        /// </summary>
        private void LoadDataSource()
        {
            // A fresh DataSource is created first, so DSSource is never null after loading even
            // when the check below fails.
            DSSource = new DataSource();

            if (DataSourceExists())
            {
                // Takes the first connect string of the first ConnectionProperties element; the
                // check above does not cover ConnectStringCollection itself.
                DSSource.ConnectionString=  ReportDocument.DataSourcesCollection[0].DataSourceCollection[0].ConnectionPropertiesCollection[0].ConnectStringCollection[0];
                DSSource.Name = ReportDocument.DataSourcesCollection[0].DataSourceCollection[0].Name;                
            }
        }

        #endregion Data source

        #region Report Parameters

        /// <summary>
        /// Builds one ReportParameter per entry of the first ReportParameters element, with
        /// defaults and valid-value lists taken from the RDL.
        /// </summary>
        private void LoadReportParameters()
        {
            if (ReportDocument.ReportParametersCollection.Count != 0)
            {
                foreach (ReportParameterType rpType in ReportDocument.ReportParametersCollection[0].ReportParameterCollection)
                {
                    ReportParameter oRP = new ReportParameter();
                    // DataType and Prompt are read as their first entries without a count check,
                    // so every parameter is expected to carry both.
                    oRP.Datatype = rpType.DataTypeCollection[0];
                    oRP.Prompt = rpType.PromptCollection[0];
                    oRP.Name = rpType.Name;

                    // Hidden and MultiValue are optional in the RDL and become false when absent.
                    oRP.Hidden = rpType.HiddenCollection.Count > 0 ? rpType.HiddenCollection[0] : false;
                    oRP.MultiValue = rpType.MultiValueCollection.Count > 0 ? rpType.MultiValueCollection[0] : false;

                    // A default can be a dataset reference or literal values; a dataset reference
                    // is checked first and wins when both are present.
                    if (rpType.DefaultValueCollection.Count > 0)
                    {
                        if (rpType.DefaultValueCollection[0].DataSetReferenceCollection.Count > 0)
                        {
                            Validvalue oValidvalue = new Validvalue();

                            // The dataset name, label field and value field are all read from the
                            // first DataSetReference, so each must be present there.
                            oValidvalue.DataSetName = rpType.DefaultValueCollection[0].DataSetReferenceCollection[0].DataSetNameCollection[0];
                            oValidvalue.LabelField = rpType.DefaultValueCollection[0].DataSetReferenceCollection[0].LabelFieldCollection[0];
                            oValidvalue.ValueField = rpType.DefaultValueCollection[0].DataSetReferenceCollection[0].ValueFieldCollection[0];

                            oRP.DefaultValidValues = oValidvalue;
                        }
                        else
                        {
                            // Only the first literal default value is kept, so a multi-value
                            // default keeps just its first entry.
                            oRP.DefaultValue = rpType.DefaultValueCollection[0].ValuesCollection[0].ValueCollection[0];
                        }
                    }

                    // A new list is built for every parameter, even when it ends up empty.
                    List<Validvalue> validValuesCol = new List<Validvalue>();

                    // Each ValidValues element adds either its explicit values or a single
                    // dataset-backed entry; explicit values take priority when both exist.
                    foreach (ValidValuesType vvType in rpType.ValidValuesCollection)
                    {
                        if (vvType.ParameterValuesCollection.Count > 0)
                        {
                            // Only the first ParameterValues element is read; each of its values
                            // becomes one Validvalue.
                            foreach (ParameterValueType pvType in vvType.ParameterValuesCollection[0])
                            {
                                Validvalue oValidvalue = new Validvalue();

                                // The label falls back to the value when none is given, so a value
                                // "1" without a label gets the label "1".
                                if (pvType.LabelCollection.Count > 0)
                                {
                                    oValidvalue.LabelField = pvType.LabelCollection[0];
                                }
                                else
                                {
                                    oValidvalue.LabelField = pvType.ValueCollection[0];
                                }

                                oValidvalue.ValueField = pvType.ValueCollection[0];

                                validValuesCol.Add(oValidvalue);
                            }
                        }
                        else if (vvType.DataSetReferenceCollection.Count > 0)
                        {
                            // A dataset-backed valid value carries field names rather than data:
                            // LabelField and ValueField name the columns to read from DataSetName.
                            Validvalue oValidvalue = new Validvalue();
                            oValidvalue.LabelField = vvType.DataSetReferenceCollection[0].LabelFieldCollection[0];
                            oValidvalue.ValueField = vvType.DataSetReferenceCollection[0].ValueFieldCollection[0];
                            oValidvalue.DataSetName = vvType.DataSetReferenceCollection[0].DataSetNameCollection[0];
                            validValuesCol.Add(oValidvalue);
                        }

                    }

                    oRP.Validvalues = validValuesCol;

                    this.ReportParams.Add(oRP);
                }
            }
        }

        #endregion Report Parameters

        #region Page Headers

        /// <summary>
        /// Reads images and textboxes from the first page header into PageHeader, applying
        /// translation to textbox values where the rules below call for it.
        /// </summary>
        private void LoadPageHeaders()
        {
            if (ReportDocument.PageHeaderCollection.Count != 0)
            {
                // For each ReportItems element, all its images are added before any of its
                // textboxes.
                foreach (ReportItemsType ritType in ReportDocument.PageHeaderCollection[0].ReportItemsCollection)
                {
                    // Height, Left, Top, Value and Width are read as first entries without count
                    // checks, so each header image must declare all of them.
                    foreach (ImageType imageType in ritType.ImageCollection)
                    {
                        ImageHeaderItem oImage = new ImageHeaderItem();
                        oImage.Height = imageType.HeightCollection[0];
                        oImage.Left = imageType.LeftCollection[0];
                        oImage.Top = imageType.TopCollection[0];
                        oImage.Value = imageType.ValueCollection[0];
                        oImage.Width = imageType.WidthCollection[0];

                        // An empty style is added to the source model when the image has none, so
                        // the GetStyles call below has an element to read.
                        if(imageType.StyleCollection.Count == 0)
                            imageType.StyleCollection.Add(new StyleType());

                        oImage.Style = GetStyles(imageType.StyleCollection[0]);

                        // The image's Value is used as the name to look up in the embedded images;
                        // the result is null when no embedded image has that name.
                        oImage.EmdeddedImageData = GetEmbeddedImageData(oImage.Value);
                        oImage.Name = imageType.Name;

                        this.PageHeader.Add(oImage);
                    }

                    foreach (TextboxType txtType in ritType.TextboxCollection)
                    {

                        // Height, Left and Top are required here; Width is set only when its
                        // collection exists.
                        TextBoxHeaderItem oText = new TextBoxHeaderItem();

                        oText.Height = txtType.HeightCollection[0];
                        oText.Left = txtType.LeftCollection[0];
                        oText.Top = txtType.TopCollection[0];

                        // With at least one matrix loaded, any textbox whose name does not end in
                        // "_value" (any letter case) gets its text from the translation lookup
                        // keyed by its name, ignoring its RDL value.
                        if (this.Matrix.Count > 0 && !txtType.Name.ToLower().EndsWith("_value"))
                        {
                          
                            oText.Value = m_translateColNames.getSingleStringValueForKey(txtType.Name);
                        }
                        else if (txtType.Name.ToLower().EndsWith("_value"))
                        {
                            // Names ending in "_value" keep their RDL value unchanged, with or
                            // without matrices.
                            oText.Value = txtType.ValueCollection[0];
                        }
                        else
                        {
                            
                            // With no matrix loaded, the RDL value is used unless the lookup has a
                            // key equal to the name with every "_Value" removed; for "Title" the
                            // key "Title" is tried and, if found, replaces the value.
                            oText.Value = txtType.ValueCollection[0] ;

                            if (!txtType.Name.ToLower().EndsWith("_value") && m_translateColNames.ContainsKey(txtType.Name.Replace("_Value", "")))
                            {
                                oText.Value = m_translateColNames.getSingleStringValueForKey(txtType.Name.Replace("_Value", ""));
                            }
                        }

                        if (txtType.WidthCollection != null)
                        {
                            oText.Width = txtType.WidthCollection[0];
                        }

                        // Unlike images, the textbox's first style is read directly, so a header
                        // textbox is expected to carry a Style element.
                        oText.Style = GetStyles(txtType.StyleCollection[0]);

                        oText.Name = txtType.Name;

                        this.PageHeader.Add(oText);
                    }
                }
            }
        }

       
        /// <summary>
        /// Searches the embedded images of the first EmbeddedImages element in order and returns
        /// the image data of the first one whose name equals Value exactly, or null when none
        /// matches.
        /// </summary>
        private string GetEmbeddedImageData(string Value)
        {
            foreach (EmbeddedImageType imageType in ReportDocument.EmbeddedImagesCollection[0].EmbeddedImageCollection)
            {
                if (Value == imageType.Name)
                {
                    return imageType.ImageDataCollection[0];
                }
            }

            return null;
        }

        #endregion Page Headers
  
        #region Datasets
        /// <summary>
        /// Converts each dataset of the first DataSets element, keeping document order; a report
        /// with no DataSets element leaves the list empty.
        /// </summary>
        private void LoadDataSets()
        {
            if (ReportDocument.DataSetsCollection.Count != 0)
            {
                foreach (DataSetType dsType in ReportDocument.DataSetsCollection[0].DataSetCollection)
                {
                    DataSets oDS = new DataSets();
                    oDS.Name = dsType.Name;
                    // Fields are converted before the query; each dataset is expected to have a
                    // Query element because GetQuery reads it without a check.
                    oDS.Fields = GetFields(dsType);
                    oDS.Query = GetQuery(dsType);

                    m_datasets.Add(oDS);
                }
            }
        }

        /// <summary>
        /// Reads the first Query of the dataset; command text and data source name are required,
        /// while command type and parameters are optional.
        /// </summary>
        private Query GetQuery(DataSetType dsType)
        {
            Query q = new Query();
            q.CommandText = dsType.QueryCollection[0].CommandTextCollection[0];
            q.DatasourceName = dsType.QueryCollection[0].DataSourceNameCollection[0];

            // With no CommandType given, the query is treated as plain text.
            if (dsType.QueryCollection[0].CommandTypeCollection.Count == 0)
            {
                q.CommandType = CommandType.Text;
            }
            else
            {
                q.CommandType = dsType.QueryCollection[0].CommandTypeCollection[0];
            }

            // Each parameter keeps its name and first value expression; a query without a
            // QueryParameters element gets no parameters.
            if (dsType.QueryCollection[0].QueryParametersCollection.Count != 0)
            {
                foreach (QueryParameterType queryParam in dsType.QueryCollection[0].QueryParametersCollection[0].QueryParameterCollection)
                {
                    QueryParameters qp = new QueryParameters();
                    qp.Name = queryParam.Name;
                    qp.Value = queryParam.ValueCollection[0];
                    q.QueryParameters.Add(qp);
                }
            }

            return q;
        }

        /// <summary>
        /// Returns an empty list when the dataset declares no Fields element, so callers never
        /// receive null.
        /// </summary>
        private List<Field> GetFields(DataSetType dsType)
        {
            List<Field> fields = new List<Field>();

            if (dsType.FieldsCollection.Count == 0)
                return fields;

            foreach (FieldType fieldType in dsType.FieldsCollection[0].FieldCollection)
            {
                Field oField = new Field();
                oField.DataField = fieldType.DataFieldCollection[0];
                oField.Name = fieldType.Name;
                // The field type comes from the inner text of the extra XML element held in Any;
                // without one the field is typed "System.String".
                if (fieldType.Any == null)
                {
                    oField.Type = "System.String";
                }
                else
                {
                    oField.Type = fieldType.Any.InnerText;
                }
                fields.Add(oField);
            }

            return fields;
        }

        #endregion Datasets 

        #region Tables
        /// <summary>
        /// Returns the table's first Top value, or "0" when the collection is null or empty.
        /// </summary>
        private string getTopLocation(TableType tableType)
        {
            string strTop = "0";
            if (tableType.TopCollection != null)
                if (tableType.TopCollection.Count > 0)
                    strTop = tableType.TopCollection[0];

            return strTop;
        }

        /// <summary>
        /// Finds the first detail cell whose background colour is an alternating-colour expression
        /// and splits it into row count, primary and alternate colours; otherwise uses the first
        /// cell's background as is.
        /// </summary>
        private Style DetermineAlternatingColor(TableRow detailRow)
        {
            
            Style returnStyle = new Style();
          
            //check if we have alternating shade
            bool bolHasAlternateColor = false;
            // The loop increments i after every test, including the one that finds a match, so the
            // matching cell is at i - 1.
            int i = 0;

            while ((!bolHasAlternateColor) && (i < detailRow.ReportItems.Count))
            {
                if (ColorExpression.IsAlternateColor(detailRow.ReportItems[i].Style.BackGroundColor))
                {
                    bolHasAlternateColor = true;
                }

                i++;
            }
            
            if (bolHasAlternateColor)
            {
                // Example: with three cells where only cell 1 alternates, the loop tests 0 then 1
                // and exits with i = 2, so cell 1's expression is used.
                returnStyle.AltRowCount = ColorExpression.GetAlternatingRowCount(detailRow.ReportItems[i - 1].Style.BackGroundColor);
                returnStyle.BackGroundColor = ColorExpression.GetPrimaryColor(detailRow.ReportItems[i - 1].Style.BackGroundColor);
                returnStyle.AltBackGroundColor = ColorExpression.GetAlternateColor(detailRow.ReportItems[i - 1].Style.BackGroundColor);
            }
            else
            {
                // Without an alternating expression only the first cell's colour is used, so
                // callers must ensure the row has at least one item.
                returnStyle.BackGroundColor = detailRow.ReportItems[0].Style.BackGroundColor;
            }

            return returnStyle;
        }
        
        
        /// <summary>
        /// Converts each table of the first body's first ReportItems element; when that collection
        /// is empty no tables are loaded.
        /// </summary>
        private void LoadTables()
        {
            if (ReportDocument.BodyCollection[0].ReportItemsCollection.Count != 0)
            {                
                foreach (TableType tableType in ReportDocument.BodyCollection[0].ReportItemsCollection[0].TableCollection)
                {

                    Table oTable = new Table();
                    oTable.Name = tableType.Name;
                    oTable.Top = getTopLocation(tableType);  
                    // A table without a DataSetName gets an empty string rather than null.
                    oTable.DataSetName = tableType.DataSetNameCollection.Count > 0 ? tableType.DataSetNameCollection[0] : string.Empty;
                    oTable.TableColumn = GetTableColumns(tableType);
                    oTable.TableHeader = GetTableHeaders(tableType);
                    oTable.TableDetail = GetTableDetails(tableType);

                    // The table style is derived only when a detail section exists and its first
                    // row has items, which DetermineAlternatingColor needs to read; otherwise
                    // Style stays as the Table default.
                    if (( oTable.TableDetail != null ) && ( oTable.TableDetail.TableRows[0].ReportItems.Count > 0))
                    {
                       //determine alternating color
                        oTable.Style=DetermineAlternatingColor(oTable.TableDetail.TableRows[0]);
                    }

                    // Filters are flattened from all Filters elements of the table, in document
                    // order.
                    oTable.Filters = GetFilters(tableType.FiltersCollection);

                    m_tables.Add(oTable);
                }
            }
        }

        /// <summary>
        /// Builds one TableColumn per column of the first TableColumns element; Width is required
        /// and FixedHeader is kept only when given.
        /// </summary>
        private List<TableColumn> GetTableColumns(TableType tableType)
        {
            List<TableColumn> tableColumnCol = new List<TableColumn>();

            foreach (TableColumnType tc in tableType.TableColumnsCollection[0])
            {
                TableColumn oTableCol = new TableColumn();

                oTableCol.Width = tc.WidthCollection[0];

                if (tc.FixedHeaderCollection.Count != 0)
                {
                    oTableCol.FixedHeader = tc.FixedHeaderCollection[0];
                }

                tableColumnCol.Add(oTableCol);
            }

            return tableColumnCol;
        }

        /// <summary>
        /// Returns null when the table has no header; otherwise only the first header row is read,
        /// and its height is taken from that row.
        /// </summary>
        private TableHeader GetTableHeaders(TableType tableType)
        {
            TableHeader oTH = null;

            if (tableType.HeaderCollection.Count != 0)
            {
                oTH = new TableHeader();
                oTH.Height = tableType.HeaderCollection[0].TableRowsCollection[0].TableRowCollection[0].HeightCollection[0];

                foreach (TableCellType tcType in tableType.HeaderCollection[0].TableRowsCollection[0].TableRowCollection[0].TableCellsCollection[0].TableCellCollection)
                {
                    ReportItem oTxtHeader = new ReportItem();

                    // ColSpan defaults to 1 when the cell gives none; a given value is cast to
                    // int.
                    if (tcType.ColSpanCollection.Count > 0)
                    {
                        oTxtHeader.ColSpan = (int)tcType.ColSpanCollection[0];
                    }
                    else
                    {
                        oTxtHeader.ColSpan = 1;
                    }

                    // Each header cell is expected to hold a textbox, since value, name and style
                    // are read from its first textbox without checks.
                    oTxtHeader.Value = tcType.ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
                    oTxtHeader.Name = tcType.ReportItemsCollection[0].TextboxCollection[0].Name;
                    oTxtHeader.Style = GetStyles(tcType.ReportItemsCollection[0].TextboxCollection[0]);

                    oTH.ReportItems.Add(oTxtHeader);
                }


            }

            return oTH;
        }

        /// <summary>
        /// Returns null when the table has no Details element, even though an empty TableDetail is
        /// created first.
        /// </summary>
        private TableDetail GetTableDetails(TableType tableType)
        {
            TableDetail oTD = new TableDetail();

            if (tableType.DetailsCollection.Count == 0)
                return null;
            
            foreach (TableRowType trType in tableType.DetailsCollection[0].TableRowsCollection[0].TableRowCollection)
            {
                TableRow oTR = new TableRow();
                // Rows without a Height element get this fixed default height.
                oTR.Height = "0.19in";

                if (trType.HeightCollection.Count > 0)
                {
                    oTR.Height = trType.HeightCollection[0];
                }

                // A row is added only when it has a TableCells element, so rows without cells are
                // left out of TableRows.
                if (trType.TableCellsCollection.Count > 0)
                {
                    foreach (TableCellType tcType in trType.TableCellsCollection[0].TableCellCollection)
                    {
                        ReportItem oTxtDetail = new ReportItem();

                        // A cell is read as a textbox first, then as a subreport; a cell with
                        // neither still adds an empty ReportItem, keeping cell positions aligned.
                        if (tcType.ReportItemsCollection[0].TextboxCollection.Count > 0)
                        {
                            oTxtDetail.Value = tcType.ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
                            oTxtDetail.Name = tcType.ReportItemsCollection[0].TextboxCollection[0].Name;
                            oTxtDetail.Style = GetStyles(tcType.ReportItemsCollection[0].TextboxCollection[0]);
                            // Translate is true when the textbox has any DataElementName entries:
                            // a count of 1 gives true, 0 gives false.
                            oTxtDetail.Translate = Convert.ToBoolean(tcType.ReportItemsCollection[0].TextboxCollection[0].DataElementNameCollection.Count);
                        }
                        else if (tcType.ReportItemsCollection[0].SubreportCollection.Count > 0)
                        {
                            // For a subreport cell the item's Value holds the subreport's report
                            // name instead of an expression.
                            oTxtDetail.FormatType = FormatType.SubReport;
                            oTxtDetail.Value = tcType.ReportItemsCollection[0].SubreportCollection[0].ReportNameCollection[0];
                            oTxtDetail.Name = tcType.ReportItemsCollection[0].SubreportCollection[0].Name;
                            oTxtDetail.Style = GetStyles(tcType.ReportItemsCollection[0].SubreportCollection[0]);

                            // Every parameter of the first Parameters element is copied onto the
                            // item, so a subreport cell is expected to declare a Parameters
                            // element.
                            for (int ctr = 0; ctr < tcType.ReportItemsCollection[0].SubreportCollection[0].ParametersCollection[0].ParameterCollection.Count; ctr++)
                            {
                                ParameterType paramType = tcType.ReportItemsCollection[0].SubreportCollection[0].ParametersCollection[0].ParameterCollection[ctr];

                                oTxtDetail.AddParamter(paramType);
                            }

                            // Recorded after its parameters are copied, because StoreSubReport
                            // builds its own SubreportType from the item's parameter list.
                            StoreSubReport(oTxtDetail);

                        }

                        // Each item is added in cell order, whatever kind of cell it came from.
                        oTR.ReportItems.Add(oTxtDetail);
                    }

                    oTD.TableRows.Add(oTR);
                }
            }

            return oTD;
        }

        /// <summary>
        /// Rebuilds a SubreportType from a subreport ReportItem: its name, one report name equal to
        /// the item's Value, and one Parameters element holding every parameter of the item, then
        /// appends it to SubReports.
        /// </summary>
        private void StoreSubReport(ReportItem item)
        {
            SubreportType oSubreport = new SubreportType();
            oSubreport.Name = item.Name;

            oSubreport.ReportNameCollection.Add(item.Value);

            // The parameters are those added to the item through AddParamter in GetTableDetails.
            List<ParameterType> paramsCollection = item.Parameters;

            // A new collection replaces whatever the new SubreportType started with, so it always
            // ends with exactly one Parameters element.
            oSubreport.ParametersCollection = new ParametersTypeCollection();

            ParametersType oParamsCol = new ParametersType();


            foreach (ParameterType pType in paramsCollection)
            {
                oParamsCol.Add(pType);
            }

            oSubreport.ParametersCollection.Add(oParamsCol);

            // The list field is set when the reader is created, so in practice the new subreport
            // is always appended.
            if (m_subReport != null)
                m_subReport.Add(oSubreport);

        }

        #endregion Tables
        
        #region Style creation methods

        /// <summary>
        /// Builds a border-colour element with all four sides set to black; Color.Black.Name is the
        /// string "Black", matching the literal used for the right and left sides.
        /// </summary>
        private BorderColorStyleWidthType CreateDefaultBorderColorStyleWidth()
        {
            return new BorderColorStyleWidthType()
            {
                BottomCollection = { System.Drawing.Color.Black.Name },
                TopCollection = { System.Drawing.Color.Black.Name },
                RightCollection = { "Black" },
                LeftCollection = { "Black" }
            };
        }

        /// <summary>
        /// Builds a border-style element with all four sides set to "Solid".
        /// </summary>
        private BorderColorStyleWidthType CreateDefaultBorderStyle()
        {
            return new BorderColorStyleWidthType()
            {
                BottomCollection = { "Solid" },
                TopCollection = { "Solid" },
                RightCollection = { "Solid" },
                LeftCollection = { "Solid" }
            };
        }
        /// <summary>
        /// Builds a border-width element with only bottom and top set to "0.5pt"; left and right
        /// are left empty.
        /// </summary>
        private BorderColorStyleWidthType CreateDefaultBorderWidth()
        {
            return new BorderColorStyleWidthType()
            {
                BottomCollection = { "0.5pt" },
                TopCollection = { "0.5pt" }
            };
        }

        #endregion Style creation methods

        #region Styles

        /// <summary>
        /// Uses the subreport's first style, or an empty StyleType when it has none, so the result
        /// is never null.
        /// </summary>
        private Style GetStyles(SubreportType reportType)
        {
            StyleType oStyle;

            if (reportType.StyleCollection.Count == 0)
            {
                oStyle = new StyleType();
            }
            else
            {
                oStyle = reportType.StyleCollection[0];
            }

            return GetStyles(oStyle);
        }
        /// <summary>
        /// Same rule for textboxes: the first style element is used, or an empty one when none
        /// exists.
        /// </summary>
        private Style GetStyles(TextboxType textType)
        {

            StyleType oStyle;

            if (textType.StyleCollection.Count == 0)
            {
                oStyle = new StyleType();
            }
            else
            {
                oStyle = textType.StyleCollection[0];
            }

            return GetStyles(oStyle);
        }

        
        /// <summary>
        /// Returns null for a null input; otherwise copies background, border, font, colour and
        /// format values into a new Style and adds empty entries to the source StyleType where
        /// collections were empty.
        /// </summary>
        public Style GetStyles(StyleType styleType)
        {
            // Callers that pass an element they have just built or found always get a non-null
            // Style back.
            if (styleType != null)
            {
                Style oStyle = new Style();

                //Background color
                if (styleType.BackgroundColorCollection.Count == 0)
                {
                    // A null background is added to the source model so the read below works;
                    // later calls on the same element then see that null entry.
                    styleType.BackgroundColorCollection.Add(null);
                }

                // The background stays the raw RDL value, which can be an expression; callers such
                // as DetermineAlternatingColor interpret it.
                oStyle.BackGroundColor = styleType.BackgroundColorCollection[0];


                //Border colors  

                oStyle.BorderColors = new Dictionary<BorderProperties, string>();
                // Each border dictionary always ends up with all five keys, Left, Right, Top,
                // Bottom and Default, with null for any side the RDL leaves out.
                if (styleType.BorderColorCollection.Count == 0)
                {
                    styleType.BorderColorCollection.Add(new BorderColorStyleWidthType());
                }

                // Each side takes only its first value, so a side given twice keeps the first.
                oStyle.BorderColors.Add(BorderProperties.Left, styleType.BorderColorCollection[0].LeftCollection.Count > 0 ? styleType.BorderColorCollection[0].LeftCollection[0] : null);
                oStyle.BorderColors.Add(BorderProperties.Right, styleType.BorderColorCollection[0].RightCollection.Count > 0 ? styleType.BorderColorCollection[0].RightCollection[0] : null);
                oStyle.BorderColors.Add(BorderProperties.Top, styleType.BorderColorCollection[0].TopCollection.Count > 0 ? styleType.BorderColorCollection[0].TopCollection[0] : null);
                oStyle.BorderColors.Add(BorderProperties.Bottom, styleType.BorderColorCollection[0].BottomCollection.Count > 0 ? styleType.BorderColorCollection[0].BottomCollection[0] : null);
                oStyle.BorderColors.Add(BorderProperties.Default, styleType.BorderColorCollection[0].DefaultCollection.Count > 0 ? styleType.BorderColorCollection[0].DefaultCollection[0] : null);

                //Border Styles
                oStyle.BorderStyles = new Dictionary<BorderProperties, string>();
                // Border styles follow the same rule: an empty element is added when missing and
                // absent sides map to null.
                if (styleType.BorderStyleCollection.Count == 0)
                {
                    styleType.BorderStyleCollection.Add(new BorderColorStyleWidthType());
                }

                oStyle.BorderStyles.Add(BorderProperties.Left, styleType.BorderStyleCollection[0].LeftCollection.Count > 0 ? styleType.BorderStyleCollection[0].LeftCollection[0] : null);
                oStyle.BorderStyles.Add(BorderProperties.Right, styleType.BorderStyleCollection[0].RightCollection.Count > 0 ? styleType.BorderStyleCollection[0].RightCollection[0] : null);
                oStyle.BorderStyles.Add(BorderProperties.Top, styleType.BorderStyleCollection[0].TopCollection.Count > 0 ? styleType.BorderStyleCollection[0].TopCollection[0] : null);
                oStyle.BorderStyles.Add(BorderProperties.Bottom, styleType.BorderStyleCollection[0].BottomCollection.Count > 0 ? styleType.BorderStyleCollection[0].BottomCollection[0] : null);
                oStyle.BorderStyles.Add(BorderProperties.Default, styleType.BorderStyleCollection[0].DefaultCollection.Count > 0 ? styleType.BorderStyleCollection[0].DefaultCollection[0] : null);

                //Border Widths
                oStyle.BorderWidths = new Dictionary<BorderProperties, string>();
                // Border widths follow the same rule, so a style with no BorderWidth still yields
                // five null widths.
                if (styleType.BorderWidthCollection.Count == 0)
                {
                    styleType.BorderWidthCollection.Add(new BorderColorStyleWidthType());
                }

                oStyle.BorderWidths.Add(BorderProperties.Left, styleType.BorderWidthCollection[0].LeftCollection.Count > 0 ? styleType.BorderWidthCollection[0].LeftCollection[0] : null);
                oStyle.BorderWidths.Add(BorderProperties.Right, styleType.BorderWidthCollection[0].RightCollection.Count > 0 ? styleType.BorderWidthCollection[0].RightCollection[0] : null);
                oStyle.BorderWidths.Add(BorderProperties.Top, styleType.BorderWidthCollection[0].TopCollection.Count > 0 ? styleType.BorderWidthCollection[0].TopCollection[0] : null);
                oStyle.BorderWidths.Add(BorderProperties.Bottom, styleType.BorderWidthCollection[0].BottomCollection.Count > 0 ? styleType.BorderWidthCollection[0].BottomCollection[0] : null);
                oStyle.BorderWidths.Add(BorderProperties.Default, styleType.BorderWidthCollection[0].DefaultCollection.Count > 0 ? styleType.BorderWidthCollection[0].DefaultCollection[0] : null);

                //Text alignments
                if (styleType.TextAlignCollection.Count > 0)
                {
                    // Text alignment and the font and format settings below are set only when
                    // present, so missing ones keep whatever default Style gives them.
                    oStyle.TextAlign = styleType.TextAlignCollection[0];
                }
                if (styleType.FontWeightCollection.Count > 0)
                {
                    oStyle.FontWeight = styleType.FontWeightCollection[0];
                }
                if (styleType.FontFamilyCollection.Count > 0)
                {
                    oStyle.FontFamily = styleType.FontFamilyCollection[0];
                }
                if (styleType.FontSizeCollection.Count > 0)
                {
                    oStyle.FontSize = styleType.FontSizeCollection[0];
                }
                if (styleType.ColorCollection.Count > 0)
                {
                    oStyle.Color = styleType.ColorCollection[0];
                }
                if (styleType.FontStyleCollection.Count > 0)
                {
                    oStyle.FontStyle = styleType.FontStyleCollection[0];
                }

                // The RDL Format value is stored as CellFormat.
                if (styleType.FormatCollection.Count > 0)
                {
                    oStyle.CellFormat = styleType.FormatCollection[0];
                }

                return oStyle;
            }

            return null;
        }
        #endregion Styles

        #region Matrix 

        /// <summary>
        /// Builds the translation lookup, then converts each matrix of the first body's first
        /// ReportItems element, including its cells, corner, filters, columns and groupings.
        /// </summary>
        private void LoadMatrix()
        {
            // Created before the emptiness check, so the lookup exists for LoadPageHeaders even
            // when the report has no matrices.
            m_translateColNames = new RDLColumnNames(Outputlanguage);

            // Same source element as LoadTables; an empty collection means no matrices are loaded.
            if (ReportDocument.BodyCollection[0].ReportItemsCollection.Count != 0)
            {
                foreach (MatrixType matrixType in ReportDocument.BodyCollection[0].ReportItemsCollection[0].MatrixCollection)
                {
                    Matrix oMatrix = new Matrix();
                    oMatrix.Name = matrixType.Name;
                    oMatrix.DataSetName = matrixType.DataSetNameCollection.Count > 0 ? matrixType.DataSetNameCollection[0] : string.Empty;
                    // All matrix rows end up in a single MatrixRows object added here.
                    oMatrix.MatrixRows.Add(GetMatrixRows(matrixType));
                    // Height and Top become empty strings when absent instead of null.
                    oMatrix.Height = matrixType.HeightCollection.Count > 0 ? matrixType.HeightCollection[0] : string.Empty;
                    oMatrix.Top = matrixType.TopCollection.Count > 0 ? matrixType.TopCollection[0] : string.Empty;
                    oMatrix.Corner = GetCorner(matrixType);
                    oMatrix.Filters = GetFilters(matrixType.FiltersCollection);
                    oMatrix.MatrixColumns = GetMatrixColumns(matrixType.MatrixColumnsCollection);
                    oMatrix.RowGroupings = GetRowGroupings(matrixType.RowGroupingsCollection);
                    oMatrix.ColumnGroupings = GetColumnGroupings(matrixType.ColumnGroupingsCollection);

                    // Matrix style is optional; without one Style keeps its default.
                    if(matrixType.StyleCollection.Count > 0)
                    {
                        oMatrix.Style = GetStyles(matrixType.StyleCollection[0]);
                    }
                  
                    this.Matrix.Add(oMatrix);
                }
            }
        }

        /// <summary>
        /// Flattens every column of every MatrixColumns element into one list; only each column's
        /// Width is kept.
        /// </summary>
        private List<MatrixColumn> GetMatrixColumns(MatrixColumnsTypeCollection matrixColTypeCol)
        {
            List<MatrixColumn> matrixCol = new List<MatrixColumn>();

            // Two MatrixColumns elements with 2 and 3 columns give a list of 5 widths, in document
            // order.
            foreach (MatrixColumnsType col in matrixColTypeCol)
            {
                foreach (MatrixColumnType colType in col)
                {
                    MatrixColumn oCol = new MatrixColumn();
                    oCol.Width = colType.WidthCollection[0];
                    matrixCol.Add(oCol);
                }
            }

            return matrixCol;
        }

        /// <summary>
        /// Builds one RowGrouping per RowGrouping element across all RowGroupings elements, with
        /// width, dynamic rows and an optional parent.
        /// </summary>
        private List<RowGrouping> GetRowGroupings(RowGroupingsTypeCollection rowTypeCol)
        {
            List<RowGrouping> rGrouping = new List<RowGrouping>();

            foreach (RowGroupingsType rows in rowTypeCol)
            {
                foreach (RowGroupingType rowGrp in rows.RowGroupingCollection)
                {
                    RowGrouping oRowGrp = new RowGrouping();
                    // Width is required, and so is a DynamicRows element with a Grouping, which is
                    // read to find the parent.
                    oRowGrp.Width = rowGrp.WidthCollection[0];
                    oRowGrp.DynamicRows = GetDynamicRows(rowGrp);
                    
                    // Parent is set only when the first grouping names one.
                    if (rowGrp.DynamicRowsCollection[0].GroupingCollection[0].ParentCollection.Count > 0)
                    {
                        oRowGrp.Parent = rowGrp.DynamicRowsCollection[0].GroupingCollection[0].ParentCollection[0];
                    }

                    rGrouping.Add(oRowGrp);
                }
            }

            return rGrouping;
        }
        /// <summary>
        /// Converts the first DynamicRows element of a row grouping into sorting, subtotal,
        /// grouping and one header ReportItem.
        /// </summary>
        private DynamicRows GetDynamicRows(RowGroupingType rowGroupingType)
        {
            DynamicRows oDynRows = new DynamicRows();

            Sorting sorting = new Sorting();

            // Only the first SortBy of the first Sorting element is kept; without sorting, an
            // empty Sorting is still attached.
            if (rowGroupingType.DynamicRowsCollection[0].SortingCollection.Count > 0)
            {
                sorting.DirectionType = rowGroupingType.DynamicRowsCollection[0].SortingCollection[0].SortByCollection[0].DirectionCollection[0];
                sorting.SortExpression = rowGroupingType.DynamicRowsCollection[0].SortingCollection[0].SortByCollection[0].SortExpressionCollection[0];
            }

            // Sort, Subtotal and Grouping are always set, each possibly empty, so callers need not
            // check them for null.
            oDynRows.Sort = sorting;

            oDynRows.Subtotal = GetSubTotal(rowGroupingType.DynamicRowsCollection[0].SubtotalCollection);

            oDynRows.Grouping = GetGroupExpression(rowGroupingType.DynamicRowsCollection[0].GroupingCollection);

            ReportItem oRptDynRows = new ReportItem();
            // The row header is taken from the first textbox of the first ReportItems element and
            // is required.
            oRptDynRows.Value = rowGroupingType.DynamicRowsCollection[0].ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
            oRptDynRows.Name = rowGroupingType.DynamicRowsCollection[0].ReportItemsCollection[0].TextboxCollection[0].Name;
            oRptDynRows.Style = GetStyles(rowGroupingType.DynamicRowsCollection[0].ReportItemsCollection[0].TextboxCollection[0]);
            // The alternate colour is derived from the original BackGroundColor expression
            // before it is replaced by its hex form.
            oRptDynRows.Style.AltBackGroundColor = Utility.ConvertToHexColor(Table.GetAltRowBackGroundColor(oRptDynRows.Style.BackGroundColor));
            oRptDynRows.Style.BackGroundColor = Utility.ConvertToHexColor(Table.GetRowBackGroundColor(oRptDynRows.Style.BackGroundColor));
            // Translate is true when the textbox has any DataElementName entries, as for table
            // detail cells.
            oRptDynRows.Translate = Convert.ToBoolean(rowGroupingType.DynamicRowsCollection[0].ReportItemsCollection[0].TextboxCollection[0].DataElementNameCollection.Count);

            oDynRows.ReportItems.Add(oRptDynRows);
            
            return oDynRows;
        }

        /// <summary>
        /// Returns an empty Grouping when none is given; otherwise the first grouping's name and
        /// first expression are used.
        /// </summary>
        private Grouping GetGroupExpression(GroupingTypeCollection grpTypeCol)
        {
            Grouping oGrp = new Grouping();

            if (grpTypeCol.Count > 0)
            {
                oGrp.Name = grpTypeCol[0].Name;
                oGrp.GroupExpression = GetGroupExpression(grpTypeCol[0].GroupExpressionsCollection);
            }

            return oGrp;
        }

        /// <summary>
        /// Returns an empty GroupExpression unless the first GroupExpressions element holds at
        /// least one expression, whose first entry is used.
        /// </summary>
        private GroupExpression GetGroupExpression(GroupExpressionsTypeCollection col)
        {
            GroupExpression oGrpExp = new GroupExpression();

            if (col.Count > 0 && col[0].GroupExpressionCollection.Count > 0)
            {
                oGrpExp.Expression = col[0].GroupExpressionCollection[0];
            }

            return oGrpExp;
        }

        /// <summary>
        /// Returns an empty Subtotal when there is no subtotal or the first entry is null;
        /// otherwise adds one item from its first textbox.
        /// </summary>
        private Subtotal GetSubTotal(SubtotalTypeCollection subtotCol)
        {
            Subtotal oSubtot = new Subtotal();

            if (subtotCol.Count > 0 && subtotCol[0] != null)
            {
                ReportItem item = new ReportItem();
                item.Value = subtotCol[0].ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
                item.Name = subtotCol[0].ReportItemsCollection[0].TextboxCollection[0].Name;
                item.Style = GetStyles(subtotCol[0].ReportItemsCollection[0].TextboxCollection[0]);

                oSubtot.ReportItems.Add(item);

                // The subtotal's own style is separate from its textbox's style and is set only
                // when declared.
                if (subtotCol[0].StyleCollection.Count > 0)
                {
                    oSubtot.Style = GetStyles(subtotCol[0].StyleCollection[0]);
                }
            }


            return oSubtot;
        }

        /// <summary>
        /// Flattens every ColumnGrouping across all ColumnGroupings elements, each with height,
        /// static columns and dynamic columns.
        /// </summary>
        private List<ColumnGrouping> GetColumnGroupings(ColumnGroupingsTypeCollection gcsTypeCol)
        {
            List<ColumnGrouping> columnGrp = new List<ColumnGrouping>();

            foreach (ColumnGroupingsType colGrp in gcsTypeCol)
            {
                foreach (ColumnGroupingType c in colGrp)
                {
                    ColumnGrouping grouping = new ColumnGrouping();
                    // Height is read as the first entry without a check, so each column grouping
                    // must declare it.
                    grouping.Height = c.HeightCollection[0];
                    grouping.StaticColumns = GetStaticColumns(c.StaticColumnsCollection);
                    grouping.DynamicColumns = GetDynamicColumns(c);
                    columnGrp.Add(grouping);
                }
            }

            return columnGrp;
        }

        /// <summary>
        /// Converts the first DynamicColumns element of a column grouping; a grouping without one
        /// gets an empty DynamicColumns.
        /// </summary>
        private DynamicColumns GetDynamicColumns(ColumnGroupingType colGroupType)
        {
            DynamicColumns oDynCols = new DynamicColumns();

            Sorting sorting = new Sorting();

            // Returning before any of the reads below keeps groupings with only static columns
            // from failing.
            if (colGroupType.DynamicColumnsCollection.Count == 0)
                return oDynCols;

            if (colGroupType.DynamicColumnsCollection[0].SortingCollection.Count > 0)
            {
                sorting.DirectionType = colGroupType.DynamicColumnsCollection[0].SortingCollection[0].SortByCollection[0].DirectionCollection[0];
                sorting.SortExpression = colGroupType.DynamicColumnsCollection[0].SortingCollection[0].SortByCollection[0].SortExpressionCollection[0];
            }

            oDynCols.Grouping = GetGroupExpression(colGroupType.DynamicColumnsCollection[0].GroupingCollection);

            // The header item is added only when the dynamic columns contain a ReportItems
            // element, so ReportItems can stay empty.
            if (colGroupType.DynamicColumnsCollection[0].ReportItemsCollection.Count > 0)
            {
                ReportItem oRptDynCols = new ReportItem();
                oRptDynCols.Value = colGroupType.DynamicColumnsCollection[0].ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
                oRptDynCols.Name = colGroupType.DynamicColumnsCollection[0].ReportItemsCollection[0].TextboxCollection[0].Name;
                oRptDynCols.Style = GetStyles(colGroupType.DynamicColumnsCollection[0].ReportItemsCollection[0].TextboxCollection[0]);
                oRptDynCols.Translate = Convert.ToBoolean(colGroupType.DynamicColumnsCollection[0].ReportItemsCollection[0].TextboxCollection[0].DataElementNameCollection.Count);

                oDynCols.ReportItems.Add(oRptDynCols);
            }

            return oDynCols;
        }

        /// <summary>
        /// Builds one StaticColumn per static column, whose text comes from the translation lookup
        /// keyed by the textbox name rather than from the RDL value.
        /// </summary>
        private List<StaticColumn> GetStaticColumns(StaticColumnsTypeCollection staticColsTypeCol)
        {
            List<StaticColumn> staticCols = new List<StaticColumn>();

            foreach (StaticColumnsType statCols in staticColsTypeCol)
            {
                foreach (StaticColumnType sct in statCols.StaticColumnCollection)
                {
                    StaticColumn oStaticCol = new StaticColumn();
                    ReportItem col = new ReportItem();

                    // Any exception raised by the lookup is replaced by one that names the
                    // textbox, so a missing translation reports which column lacks it.
                    try
                    {
                        // Depends on the lookup built at the start of LoadMatrix for the output
                        // language.
                        col.Value = m_translateColNames.getSingleStringValueForKey(sct.ReportItemsCollection[0].TextboxCollection[0].Name);
                    }
                    catch
                    {
                        throw new Exception("Missing translation name for " + sct.ReportItemsCollection[0].TextboxCollection[0].Name);
                    }

                    // The name is still kept from the RDL, so the column can be matched to its
                    // textbox after its value has been translated.
                    col.Name = sct.ReportItemsCollection[0].TextboxCollection[0].Name;
                    col.Style = GetStyles(sct.ReportItemsCollection[0].TextboxCollection[0]);
                    
                    oStaticCol.ReportItems.Add(col);
                    staticCols.Add(oStaticCol);
                }
            }

            return staticCols;
        }

        /// <summary>
        /// Flattens all filters of all Filters elements; each keeps its first value, operator and
        /// expression, which must all be present.
        /// </summary>
        private List<Filters> GetFilters(FiltersTypeCollection filtersTypeCol)
        {
            List<Filters> filter = new List<Filters>();

            foreach (FiltersType fctCol in filtersTypeCol)
            {
                foreach (FilterType fct in fctCol)
                {
                    Filters f = new Filters();
                    // Only the first value of the first FilterValues element is kept, so
                    // multi-value filters keep only their first value.
                    f.Value = fct.FilterValuesCollection[0].FilterValueCollection[0];
                    f.Operator = fct.OperatorCollection[0];
                    f.Expression = fct.FilterExpressionCollection[0];

                    filter.Add(f);
                }
            }

            return filter;
        }

        /// <summary>
        /// Wraps the first corner textbox in a Corner; every matrix is expected to declare a corner
        /// with a textbox.
        /// </summary>
        private Corner GetCorner(MatrixType matrixType)
        {
            Corner oCorner = new Corner();

            ReportItem corner = new ReportItem();
            // Value, name and style all come from that single textbox.
            corner.Value = matrixType.CornerCollection[0].ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
            corner.Name = matrixType.CornerCollection[0].ReportItemsCollection[0].TextboxCollection[0].Name;
            corner.Style = GetStyles(matrixType.CornerCollection[0].ReportItemsCollection[0].TextboxCollection[0]);

            oCorner.ReportItems.Add(corner);

            return oCorner;
        }
        /// <summary>
        /// Collects matrix cells into one MatrixRows, adding one MatrixCells per MatrixRows
        /// element.
        /// </summary>
        private MatrixRows GetMatrixRows(MatrixType matrixType)
        {
            MatrixRows oRows = new MatrixRows();

            foreach (MatrixRowsType rows in matrixType.MatrixRowsCollection)
            {
                // Height is overwritten for each MatrixRows element, so the last one decides it; a
                // last element with no rows gives an empty string.
                oRows.Height = rows.MatrixRowCollection.Count > 0 ? rows.MatrixRowCollection[0].HeightCollection[0] : string.Empty;

                // A new MatrixCells per element holds the cells of all its rows in row order: 2
                // rows of 3 cells give 6 items.
                MatrixCells matrixCols = new MatrixCells();

                foreach (MatrixRowType row in rows.MatrixRowCollection)
                {

                    // Each row is expected to have a MatrixCells element, and each cell a textbox.
                    foreach (MatrixCellType cell in row.MatrixCellsCollection[0].MatrixCellCollection)
                    {
                        ReportItem matrixCell = new ReportItem();
                        matrixCell.Value = cell.ReportItemsCollection[0].TextboxCollection[0].ValueCollection[0];
                        matrixCell.Name = cell.ReportItemsCollection[0].TextboxCollection[0].Name;
                        matrixCell.Style = GetStyles(cell.ReportItemsCollection[0].TextboxCollection[0]);
                        // Translate is true when the cell textbox has any DataElementName entries.
                        matrixCell.Translate = Convert.ToBoolean(cell.ReportItemsCollection[0].TextboxCollection[0].DataElementNameCollection.Count);

                        matrixCols.ReportItems.Add(matrixCell);
                    }
                }

                // Added even when the element had no rows, giving an empty MatrixCells.
                oRows.MatrixCells.Add(matrixCols);
            }

            return oRows;
        }

        #endregion Matrix 

        #region Not Used

        /// <summary>
        /// Maps ReportParameterTypes values to the value expressions of same-named query parameters
        /// of the dataset named "ReportData".
        /// </summary>
        private Dictionary<ReportParameterTypes, string> GetAllQueryParameterDevices()
        {
            Dictionary<ReportParameterTypes, string> qParams = new Dictionary<ReportParameterTypes, string>();

            // FindIndex returns -1 when no dataset has that exact name, and the method then
            // returns an empty dictionary.
            int ind = this.DataSets.FindIndex(delegate(DataSets ds)
            {
                return ds.Name == "ReportData";
            }
            );

            if (ind != -1)
            {
                // Enum values are iterated as ints; each is turned into its name and parsed back
                // to get the typed value used as the key.
                foreach (int n in Enum.GetValues(typeof(ReportParameterTypes)))
                {
                    string strName = Enum.GetName(typeof(ReportParameterTypes), n);
                    ReportParameterTypes rpType = (ReportParameterTypes)Enum.Parse(typeof(ReportParameterTypes), strName);

                    // Only enum members whose numeric value is at most 18 are looked up.
                    if (n <= 18)
                    {
                        // Find returns the first query parameter whose name equals the enum
                        // member's name, or null when none does.
                        QueryParameters q = this.DataSets[ind].Query.QueryParameters.Find(delegate(QueryParameters qp)
                        {
                            return qp.Name == rpType.ToString();
                        }
                        );

                        // Members without a matching query parameter are left out of the
                        // dictionary rather than mapped to null.
                        if (q != null)
                        {
                            qParams.Add(rpType, q.Value);
                        }

                    }
                }
            }

            return qParams;
        }

        /// <summary>
        /// Returns a new list holding the fields of the first dataset named dsName, or an empty
        /// list when no dataset has that name.
        /// </summary>
        private List<Field> GetSelectedFields(string dsName)
        {
            // Name matching is exact and case-sensitive.
            DataSets d = this.DataSets.Find(delegate(DataSets s)
                {
                    return s.Name == dsName;
                }
            );

            List<Field> oField = new List<Field>();

            // Building a new list means changes to the returned list do not change the dataset's
            // own Fields list.
            if (d != null)
            {
                foreach (Field f in d.Fields)
                {
                    oField.Add(f);
                }
            }

            return oField;
        }

        /// <summary>
        /// Same lookup as GetSelectedFields: the first dataset with the exact name, or an empty
        /// list when none is found.
        /// </summary>
        private List<Field> GetFields(string dsName)
        {
            // Searches the datasets already loaded, so it gives results only after LoadDataSets
            // has run.
            DataSets d = this.DataSets.Find(delegate(DataSets s)
            {
                return s.Name == dsName;
            }
            );

            // The caller always receives a list, never null.
            List<Field> oField = new List<Field>();

            if (d != null)
            {
                foreach (Field f in d.Fields)
                {
                    oField.Add(f);
                }
            }

            return oField;
        }

        #endregion Not Used
    }
}
