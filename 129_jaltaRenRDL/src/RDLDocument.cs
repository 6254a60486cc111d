/*
 * Keeps an editable model of a report definition and turns it back into RDL XML. The model holds
 * the data source, the datasets with their queries, the report parameters, the page header items
 * and an ordered list of table and matrix sections. The Load overloads choose an output language,
 * parse the definition into an RDLReader kept in m_reader, and Copy moves the reader's lists into
 * this object's properties; LoadFromFile reads a file and takes the same path. Callers then edit
 * through the setters for query parameters, header items, device types, filters and sorting.
 * CreateReport assembles a serializable Report from the current state, which ToString returns as
 * text and WriteTo validates and saves. GetQueryParameterValue, GetCommandText, GetPageHeaderValue
 * and GetStyles read m_reader rather than the copied properties, so they need a prior Load.
 */
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System;
using System.Collections.Generic;
using jaltaRen.Lookup;
using System.Globalization;
using System.Drawing;
using System.Drawing.Imaging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using ReportingParameter = jaltaRen.Configuration.BusinessObjects.Reporting.ReportParameter;

namespace jaltaRen.RDL
{
    /// <summary>
    /// Implements ICloneable through Clone, which returns a new document that shares this one's
    /// lists and ReportProperties object instead of copying them.
    /// </summary>
    public class RDLDocument : ICloneable
    {

        #region MEMBER VARIABLES
        /// <summary>
        /// Data source name that turns table borders on: CreateReportItems sets Table.ReadBorders
        /// to true only when DSSource.Name equals this text exactly, with case counting.
        /// </summary>
        private const string C_FORECAST_DATASOURCE = "Forecasting";
        /// <summary>
        /// Fields that SetSelectedFields turns into columns of the default Main and Total tables,
        /// one column per entry, in list order.
        /// </summary>
        private EntityList m_selectedFields = new EntityList();
        /// <summary>
        /// The column, row and summarized field lists are handed as they are to every
        /// MatrixRdlGenerator in CreateReportItems, so all matrix sections of one document share
        /// them.
        /// </summary>
        private List<string> m_columnFields = new List<string>();
        private List<string> m_rowFields = new List<string>();
        private List<string> m_summarizedFields = new List<string>();
        private List<ReportParameter> m_reportParams = new List<ReportParameter>();
        private List<BaseHeaderItem> m_pageHeaderItems = new List<BaseHeaderItem>();
        private List<DataSets> m_datasets = new List<DataSets>();
        /// <summary>
        /// Fixed en-CA culture for formatting and parsing the StartDate and EndDate query parameter
        /// values, whatever CurrentCulture is; the CultureInfo property exposes this same object.
        /// </summary>
        private CultureInfo m_culture = new CultureInfo("en-CA");
        /// <summary>
        /// Ordered table and matrix sections. Index 0 is the section the single-section accessors
        /// read, and in the layout CreateDefaultTable builds, index 1 holds the Total table.
        /// </summary>
        private List<IData> m_datasection = new List<IData>();
        private Languages m_outputLanguage = jaltaRen.Lookup.Languages.English_UnitedStates;
        private float m_widthInches;
        private StyleType m_pageHeaderStyleType;
        private ReportProperties m_rptProperty;
        /// <summary>
        /// Reader from the latest Load, null until then. CreateReport checks it before copying code
        /// blocks, but the query, command text, header value and style getters use it without a
        /// check.
        /// </summary>
        private RDLReader m_reader;
        private string m_fileName;
        List<SubreportType> m_subReports = new List<SubreportType>();
        #endregion
        #region PROPERTIES
        private CultureInfo m_CurrentCulture;

        /// <summary>
        /// Captures the thread's current culture on the first read and keeps it, even if the thread
        /// culture changes later; assigning null makes the next read capture it again. CreateReport
        /// writes this culture's name as the report language, and Clone copies it.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get
            {
                if (m_CurrentCulture == null)
                    m_CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;

                return m_CurrentCulture;
            }
            set
            {
                m_CurrentCulture = value;
            }
        }//end property CurrentCulture

        public List<SubreportType> SubReports
        {
            get { return m_subReports; }
            set { m_subReports = value; }
        }

        public Report Report
        {
            get
            {
                return m_report;
            }

            set
            {
                m_report = value;
            }
        }

        public StyleType PageHeaderStyle
        {
            get
            {
                return m_pageHeaderStyleType;
            }
            set
            {
                m_pageHeaderStyleType = value;
            }
        }

        public List<DataSets> DataSetField
        {
            get
            {
                return m_datasets;
            }
            set
            {
                m_datasets = value;
            }
        }

        /// <summary>
        /// May be null, and CreateDataSources then emits no data source. A document with a Table
        /// section needs it set, because CreateReportItems reads DSSource.Name for each table;
        /// SetDataSource writes through it as well.
        /// </summary>
        public DataSource DSSource
        {
            get
            {
                return m_dsSource;
            }
            set
            {
                m_dsSource = value;
            }
        }

        public List<ReportParameter> ReportParams
        {
            get
            {
                return m_reportParams;
            }
            set
            {
                m_reportParams = value;
            }
        }

        public List<string> SummarizedFields
        {
            get
            {
                return m_summarizedFields;
            }
            set
            {
                m_summarizedFields = value;
            }
        }

        public float WidthInches
        {
            get
            {
                return m_widthInches;
            }
            set
            {
                m_widthInches = value;
            }
        }

        public EntityList SelectedFields
        {
            get
            {
                return m_selectedFields;
            }
            set
            {
                m_selectedFields = value;
            }
        }

        public List<BaseHeaderItem> PageHeaderItems
        {
            get
            {
                return m_pageHeaderItems;
            }
            set
            {
                m_pageHeaderItems = value;
            }
        }

        public string LocalFilePath
        {
            get { return m_localfilePath; }
            set { m_localfilePath = value; }
        }

        public ReportProperties ReportProperty
        {
            get
            {
                return m_rptProperty;
            }
            set
            {
                m_rptProperty = value;
            }
        }

        public List<string> RowFields
        {
            get
            {
                return m_rowFields;
            }
            set
            {
                m_rowFields = value;
            }
        }

        public List<string> ColumnFields
        {
            get
            {
                return m_columnFields;
            }
            set
            {
                m_columnFields = value;
            }
        }

        public List<IData> DataSections
        {
            get
            {
                return m_datasection;
            }
            set
            {
                m_datasection = value;
            }
        }

        public Languages Outputlanguage
        {
            get
            {
                return m_outputLanguage;
            }
            set
            {
                m_outputLanguage = value;
            }
        }

        public string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        /// <summary>
        /// Returns m_culture (en-CA), not CurrentCulture, so EndDate and StartDate use the same
        /// fixed culture through either name.
        /// </summary>
        public IFormatProvider CultureInfo
        {
            get{ return m_culture; }
        }

        public DateTime EndDate
        {
            get
            {
                DateTime d = DateTime.MinValue;
                try
                {
                    d = DateTime.Parse(GetQueryParameterValue(ReportParameterTypes.EndDate), this.CultureInfo);
                }
                catch (Exception ex)
                {
                    // do nothing with this exception as the 'd' variable
                    // is already set to default value.
                }
                return d;
            }

            set
            {
                // DateTime.MinValue is stored as an empty string, which the getter turns back into
                // MinValue, so this sentinel round-trips.
                if (value == DateTime.MinValue)
                {
                    SetQueryParameterValue(ReportParameterTypes.EndDate, string.Empty);
                }
                else
                {
                    // DateTime.ToString with a provider uses the general date and time pattern of
                    // en-CA, the culture the getter parses with.
                    SetQueryParameterValue(ReportParameterTypes.EndDate, value.ToString(this.CultureInfo));
                }
            }
        }



        public DateTime StartDate
        {
            get
            {
                DateTime d = DateTime.MinValue;
                try
                {
                    d = DateTime.Parse(GetQueryParameterValue(ReportParameterTypes.StartDate), m_culture);
                }
                catch (Exception ex)
                {
                   // do nothing with this exception as the 'd' variable
                    // is already set to default value.
                }
                return d;
            }

            set
            {
                if (value == DateTime.MinValue)
                {
                    SetQueryParameterValue(ReportParameterTypes.StartDate, string.Empty);
                }
                else
                {
                    SetQueryParameterValue(ReportParameterTypes.StartDate, value.ToString(m_culture));
                }
            }
        }

        public string StartTime
        {
            get
            {
                return GetQueryParameterValue(ReportParameterTypes.FKLowTimeInterval);
            }
            set
            {
                SetQueryParameterValue(ReportParameterTypes.FKLowTimeInterval, value);
            }
        }

        public string EndTime
        {
            get
            {
                return GetQueryParameterValue(ReportParameterTypes.FKHighTimeInterval);
            }
            set
            {
                SetQueryParameterValue(ReportParameterTypes.FKHighTimeInterval, value);
            }
        }

        public string Interval
        {
            get
            {
                return GetQueryParameterValue(ReportParameterTypes.FKReportPeriodInterval);
            }
            set
            {
                SetQueryParameterValue(ReportParameterTypes.FKReportPeriodInterval, value);
            }
        }

        public string IncludeDays
        {
            get
            {
                return GetQueryParameterValue(ReportParameterTypes.IncludeDays);
            }

            set
            {
                SetQueryParameterValue(ReportParameterTypes.IncludeDays, value);
            }
        }

        /// <summary>
        /// Null or empty reads as false. Other text goes to Convert.ToBoolean, which accepts True
        /// or False in any case and throws FormatException on anything else. The setter writes
        /// bool.ToString(), which is True or False and reads back correctly.
        /// </summary>
        public bool Overmidnight
        {
            get
            {
                string overMidnight = GetQueryParameterValue(ReportParameterTypes.Overmidnight);
                if (string.IsNullOrEmpty(overMidnight) == true)
                    return false;
                else
                    return Convert.ToBoolean(overMidnight);
            }

            set
            {
                SetQueryParameterValue(ReportParameterTypes.Overmidnight, value.ToString());
            }
        }
        #endregion
        #region CONSTRUCTORS AND TOSTRING
        /// <summary>
        /// Constructor.
        /// </summary>
        public RDLDocument()
        {
            // Starts with a fresh ReportProperties, so ReportProperty is not null right after
            // construction.
            m_rptProperty = new ReportProperties();
        }

        /// <summary>
        /// Keeps the passed ReportProperties instance itself, and a null argument is stored as is.
        /// Clone uses this constructor, so the clone and the original share one properties object.
        /// </summary>
        public RDLDocument(ReportProperties rptProp)
        {
            m_rptProperty = rptProp;
        }

        private Report m_report;
        private DataSource m_dsSource;
        private string m_localfilePath;

        /// <summary>
        /// Builds a fresh Report from the current state on each call. It adds one wrapper per
        /// collection in a fixed order: data sources, parameters, body, datasets, page header and
        /// embedded images. Then come the fixed page size, the language and any code blocks from
        /// the reader.
        /// </summary>
        public Report CreateReport()
        {
            Report report = new Report();

            report.DataSourcesCollection.Add(this.CreateDataSources());
            report.ReportParametersCollection.Add(this.CreateReportParameters());

            // Index 0 is the parameters wrapper just added. An empty wrapper is removed so the
            // serialized Report carries no empty ReportParameters element; the datasets and
            // embedded images below are handled the same way.
            if (report.ReportParametersCollection[0].Count == 0)
                report.ReportParametersCollection.RemoveAt(0);

            report.BodyCollection.Add(this.CreateBody());
            report.DataSetsCollection.Add(this.CreateDataSets());

            if (report.DataSetsCollection[0].DataSetCollection.Count == 0)
                report.DataSetsCollection.RemoveAt(0);

            report.PageHeaderCollection.Add(this.createPageHeader());
            report.EmbeddedImagesCollection.Add(this.CreateImages());

            if (report.EmbeddedImagesCollection[0].EmbeddedImageCollection.Count == 0)
                report.EmbeddedImagesCollection.RemoveAt(0);

            // Page geometry is fixed at 11in wide by 8.5in high, with the report width set to
            // 11.0in, whatever WidthInches holds.
            report.WidthCollection.Add("11.0in");
            report.PageHeightCollection.Add("8.5in");
            report.PageWidthCollection.Add("11in");
            // Culture name such as en-US; an invariant CurrentCulture gives an empty string here.
            report.LanguageCollection.Add(this.CurrentCulture.ToString());

            // Code blocks come only from a loaded reader, so a document built without Load, or a
            // clone, gets none.
            if (m_reader != null)
            {
                foreach (string code in m_reader.Code)
                {
                    report.CodeCollection.Add(code);
                }
            }

            return report;
        }

        private Report CreateParams()
        {
            Report report = new Report();

            report.ReportParametersCollection.Add(this.CreateReportParameters());
            return report;
        }

        /// <summary>
        /// Each image header item becomes an embedded image under the item's name.
        /// createPageHeaderImage points its Image element at that same name, so both walk the same
        /// PageHeaderItems list.
        /// </summary>
        private EmbeddedImagesType CreateImages()
        {
            EmbeddedImagesType images = new EmbeddedImagesType();

            foreach (BaseHeaderItem item in this.PageHeaderItems)
            {
                // Exact type comparison, so a subclass of ImageHeaderItem is not picked up;
                // createPageHeaderReportItems uses the same test.
                if (item.GetType() == typeof(ImageHeaderItem))
                    images.Add(this.CreateImage((ImageHeaderItem)item));
            }

            return images;
        }

        /// <summary>
        /// The image bytes are the base64 text in EmdeddedImageData, which SetPageHeaderItems fills
        /// from a PNG. The MIME type comes from GetImageType, which always answers image/png.
        /// </summary>
        private EmbeddedImageType CreateImage(ImageHeaderItem picBox)
        {
            EmbeddedImageType image = new EmbeddedImageType();

            image.Name = picBox.Name;
            image.ImageDataCollection.Add(picBox.EmdeddedImageData);
            image.MIMETypeCollection.Add(this.GetImageType());

            return image;
        }

        private string GetImageType()
        {
            return "image/png";
        }

        /// <summary>
        /// Sets Hidden on every parameter whose Name equals the enum member name; duplicates are
        /// all updated and no match changes nothing. SetDeviceTypes uses it to un-hide the
        /// parameters for the chosen device types.
        /// </summary>
        public void SetReportParameters(ReportParameterTypes paramType, bool hidden)
        {
            foreach (ReportParameter rp in this.ReportParams)
            {
                if (rp.Name == paramType.ToString())
                {
                    rp.Hidden = hidden;
                }
            }
        }

        /// <summary>
        /// One ReportParameterType per entry of ReportParams, in list order.
        /// </summary>
        private ReportParametersType CreateReportParameters()
        {
            ReportParametersType reportParams = new ReportParametersType();

            foreach (ReportParameter rp in this.ReportParams)
            {
                reportParams.Add(this.CreateReportParameter(rp));
            }

            return reportParams;
        }

        /// <summary>
        /// Copies the name, prompt, data type, hidden flag and multi-value flag. AllowBlank is
        /// written as true for every parameter, whatever the source definition held.
        /// </summary>
        private ReportParameterType CreateReportParameter(ReportParameter rp)
        {
            ReportParameterType reportParam = new ReportParameterType();

            reportParam.Name = rp.Name;
            reportParam.PromptCollection.Add(rp.Prompt);
            reportParam.DataTypeCollection.Add(rp.Datatype);

            ValidValuesType vv = CreateReportValidValues(rp);

            // CreateReportValidValues returns an empty object when there are no valid values; it
            // is dropped so no empty ValidValues element is written.
            if (vv.DataSetReferenceCollection.Count > 0 || vv.ParameterValuesCollection.Count > 0)
                reportParam.ValidValuesCollection.Add(vv);

            reportParam.HiddenCollection.Add(rp.Hidden);
            reportParam.AllowBlankCollection.Add(true);
            reportParam.MultiValueCollection.Add(rp.MultiValue);


            // Order matters here. A literal DefaultValue is added first, then a non-null
            // DefaultValidValues clears it and puts a dataset-based default in its place, so the
            // dataset default wins when both are set.
            if (rp.DefaultValue != string.Empty)
            {
                reportParam.DefaultValueCollection.Clear();
                reportParam.DefaultValueCollection.Add(this.CreateReportParameterDefaultValues(rp.DefaultValue));
            }

            if (rp.DefaultValidValues != null)
            {

                reportParam.DefaultValueCollection.Clear();
                reportParam.DefaultValueCollection.Add(this.CreateReportParameterDefaultValues(rp.DefaultValidValues));
            }
            return reportParam;
        }

        /// <summary>
        /// Wraps one literal as DefaultValue, then Values, then Value.
        /// </summary>
        private DefaultValueType CreateReportParameterDefaultValues(string value)
        {
            DefaultValueType defaultValue = new DefaultValueType();
            ValuesType values = new ValuesType();

            values.ValueCollection.Add(value);

            defaultValue.ValuesCollection.Add(values);

            return defaultValue;
        }

        /// <summary>
        /// Default read from a dataset: the dataset name with its value and label fields.
        /// </summary>
        private DefaultValueType CreateReportParameterDefaultValues(Validvalue vv)
        {
            DefaultValueType defaultValue = new DefaultValueType();
            DataSetReferenceType dataSetReference = new DataSetReferenceType();
            dataSetReference.DataSetNameCollection.Add(vv.DataSetName);
            dataSetReference.ValueFieldCollection.Add(vv.ValueField);
            dataSetReference.LabelFieldCollection.Add(vv.LabelField);
            defaultValue.DataSetReferenceCollection.Add(dataSetReference);

            return defaultValue;
        }

        /// <summary>
        /// The first valid value decides the form. If its DataSetName is non-null, the parameter
        /// gets a dataset reference built from that first entry alone; otherwise every entry
        /// becomes a static label and value pair. With no valid values the result is empty and the
        /// caller drops it.
        /// </summary>
        private ValidValuesType CreateReportValidValues(ReportParameter rp)
        {
            ValidValuesType vv = new ValidValuesType();

            if (rp.Validvalues.Count > 0)
            {
                if (rp.Validvalues[0].DataSetName != null)
                {
                    vv.DataSetReferenceCollection.Add(this.CreateDataSetReference(rp));
                }
                else
                {
                    vv.ParameterValuesCollection.Add(this.CreateParametersValue(rp));
                }
            }
            return vv;
        }

        private DataSetReferenceType CreateDataSetReference(ReportParameter rp)
        {
            DataSetReferenceType dataSetReference = new DataSetReferenceType();
            dataSetReference.DataSetNameCollection.Add(rp.Validvalues[0].DataSetName);
            dataSetReference.LabelFieldCollection.Add(rp.Validvalues[0].LabelField);
            dataSetReference.ValueFieldCollection.Add(rp.Validvalues[0].ValueField);

            return dataSetReference;
        }

        /// <summary>
        /// One ParameterValue per valid value, in order, with LabelField as the label and
        /// ValueField as the value.
        /// </summary>
        private ParameterValuesType CreateParametersValue(ReportParameter rp)
        {
            ParameterValuesType parameterValues = new ParameterValuesType();
            foreach (Validvalue vv in rp.Validvalues)
            {
                parameterValues.ParameterValueCollection.Add(this.CreateParameterValue(vv));
            }
            return parameterValues;
        }

        private ParameterValueType CreateParameterValue(Validvalue v)
        {
            ParameterValueType parameterValue = new ParameterValueType();
            parameterValue.LabelCollection.Add(v.LabelField);
            parameterValue.ValueCollection.Add(v.ValueField);

            return parameterValue;
        }

        /// <summary>
        /// Zero or one data source: none when DSSource is null.
        /// </summary>
        private DataSourcesType CreateDataSources()
        {
            DataSourcesType dataSources = new DataSourcesType();

            if (this.DSSource != null)
                dataSources.Add(this.CreateDataSource());

            return dataSources;
        }

        private DataSourceType CreateDataSource()
        {
            DataSourceType dataSource = new DataSourceType();
            dataSource.Name = this.DSSource.Name;
            dataSource.ConnectionPropertiesCollection.Add(this.CreateConnectionProperties());

            return dataSource;
        }

        /// <summary>
        /// The data provider is fixed to SQL; only the connection string comes from DSSource.
        /// </summary>
        private ConnectionPropertiesType CreateConnectionProperties()
        {
            ConnectionPropertiesType connectionProp = new ConnectionPropertiesType();
            connectionProp.ConnectStringCollection.Add(this.DSSource.ConnectionString);
            connectionProp.DataProviderCollection.Add("SQL");

            return connectionProp;
        }

        /// <summary>
        /// Body height is fixed at 1in and its style is an empty StyleType; the sections go in
        /// through CreateReportItems.
        /// </summary>
        private BodyType CreateBody()
        {
            BodyType body = new BodyType();
            body.ReportItemsCollection.Add(this.CreateReportItems());
            body.HeightCollection.Add("1in");

            body.StyleCollection.Add(this.CreateBodyStyles());

            return body;
        }

        private StyleType CreateBodyStyles()
        {
            StyleType bodyStyle = new StyleType();

            return bodyStyle;
        }

        enum STYLETYPES
        {
            WIDTH,
            STYLE
        }

        /// <summary>
        /// WIDTH fills left and right with 0.5pt and STYLE fills them with Solid; any other value
        /// leaves the object empty.
        /// </summary>
        private BorderColorStyleWidthType CreateBodyBorderStyles(STYLETYPES eType)
        {
            BorderColorStyleWidthType bodyStyle = new BorderColorStyleWidthType();

            switch (eType)
            {
                case STYLETYPES.WIDTH:
                    bodyStyle.LeftCollection.Add("0.5pt");
                    bodyStyle.RightCollection.Add("0.5pt");
                    break;
                case STYLETYPES.STYLE:
                    bodyStyle.LeftCollection.Add("Solid");
                    bodyStyle.RightCollection.Add("Solid");
                    break;
            }

            return bodyStyle;
        }

        /// <summary>
        /// Walks DataSections in order, turning each Table into a table element and each Matrix
        /// into a matrix element through their generators. Sections of any other IData type are
        /// left out of the output.
        /// </summary>
        private ReportItemsType CreateReportItems()
        {
            ReportItemsType reportItems = new ReportItemsType();
            int i = 0;
            foreach (IData dataSection in this.DataSections)
            {
                if (dataSection is Table)
                {
                    Table table = dataSection as Table;
                    // DSSource must be set at this point; the flag is true only for the
                    // Forecasting data source name.
                    table.ReadBorders = this.DSSource.Name == C_FORECAST_DATASOURCE;
                    TableRdlGenerator tableRdl = new TableRdlGenerator();
                    tableRdl.Table = table;
                    reportItems.TableCollection.Add(tableRdl.CreateTable());
                    i++;
                }
                else if (dataSection is Matrix)
                {
                    Matrix matrix = dataSection as Matrix;
                    MatrixRdlGenerator matrixRdl = new MatrixRdlGenerator();
                    matrixRdl.Matrix = matrix;
                    // Every matrix gets the document's own column, row and summarized lists, not
                    // copies made for that matrix.
                    matrixRdl.ColumnFields = m_columnFields;
                    matrixRdl.RowFields = m_rowFields;
                    matrixRdl.SummarizedFields = m_summarizedFields;
                    reportItems.MatrixCollection.Add(matrixRdl.CreateMatrix());
                }
            }

            return reportItems;
        }

        private DataSetsType CreateDataSets()
        {
            DataSetsType dataSets = new DataSetsType();
            foreach (DataSets ds in this.DataSetField)
            {
                dataSets.DataSetCollection.Add(this.CreateDataSet(ds));
            }
            return dataSets;
        }

        private DataSetType CreateDataSet(DataSets ds)
        {
            DataSetType dataSet = new DataSetType();
            dataSet.Name = ds.Name;
            dataSet.QueryCollection.Add(this.CreateQuery(ds.Query));
            dataSet.FieldsCollection.Add(this.CreateFields(ds.Fields));
            return dataSet;
        }

        /// <summary>
        /// Copies the data source name, command text and command type. The query parameters element
        /// is added only when there is at least one parameter.
        /// </summary>
        private QueryType CreateQuery(Query qy)
        {
            QueryType query = new QueryType();
            query.DataSourceNameCollection.Add(qy.DatasourceName);
            query.CommandTextCollection.Add(qy.CommandText);
            query.CommandTypeCollection.Add(qy.CommandType);
            QueryParametersType qParams = this.createQueryParams(qy.QueryParameters);

            if (qParams.QueryParameterCollection.Count > 0)
                query.QueryParametersCollection.Add(qParams);

            return query;
        }

        private QueryParametersType createQueryParams(List<QueryParameters> qParams)
        {
            QueryParametersType qParamsType = new QueryParametersType();

            foreach (QueryParameters qParam in qParams)
            {
                qParamsType.QueryParameterCollection.Add(this.createQueryParam(qParam));
            }

            return qParamsType;
        }

        private QueryParameterType createQueryParam(QueryParameters q)
        {
            QueryParameterType qType = new QueryParameterType();

            qType.Name = q.Name;
            qType.ValueCollection.Add(q.Value);

            return qType;
        }

        private FieldsType CreateFields(List<Field> fds)
        {
            FieldsType fields = new FieldsType();
            foreach (Field fieldParam in fds)
            {
                fields.FieldCollection.Add(this.CreateField(fieldParam));
            }
            return fields;
        }

        /// <summary>
        /// Only Name and DataField are carried into the output field.
        /// </summary>
        private FieldType CreateField(Field fieldParam)
        {
            FieldType field = new FieldType();
            field.Name = fieldParam.Name;

            XmlDocument xmlDoc = new XmlDocument();

            field.DataFieldCollection.Add(fieldParam.DataField);

            return field;
        }

        /// <summary>
        /// The page header height is fixed at 1.573in and it prints on the first and last pages.
        /// Report items are added only when PageHeaderItems is not empty, and the style is whatever
        /// PageHeaderStyle holds, as set by Copy or a caller.
        /// </summary>
        private PageHeaderFooterType createPageHeader()
        {

            PageHeaderFooterType pageHeader = new PageHeaderFooterType();

            pageHeader.HeightCollection.Add("1.573in");

            if (PageHeaderItems.Count != 0)
                pageHeader.ReportItemsCollection.Add(this.createPageHeaderReportItems());

            pageHeader.PrintOnFirstPageCollection.Add(true);
            pageHeader.PrintOnLastPageCollection.Add(true);
            pageHeader.StyleCollection.Add(this.PageHeaderStyle);

            return pageHeader;
        }

        /// <summary>
        /// Text box items become Textbox elements and image items become Image elements, in list
        /// order. The exact type tests mean other BaseHeaderItem types are skipped.
        /// </summary>
        private ReportItemsType createPageHeaderReportItems()
        {
            ReportItemsType reportitems = new ReportItemsType();

            foreach (BaseHeaderItem item in this.PageHeaderItems)
            {
                if (item.GetType() == typeof(TextBoxHeaderItem))
                    reportitems.TextboxCollection.Add(this.createPageHeaderTextBox((TextBoxHeaderItem)item));
                else if (item.GetType() == typeof(ImageHeaderItem))
                    reportitems.ImageCollection.Add(this.createPageHeaderImage((ImageHeaderItem)item));
            }

            return reportitems;
        }

        /// <summary>
        /// The border style and border width helpers fill only the Default entry, with Solid and
        /// 0.5pt.
        /// </summary>
        private BorderColorStyleWidthType createPageHeaderBorderStyle()
        {
            BorderColorStyleWidthType pageHBorderStyle = new BorderColorStyleWidthType();
            pageHBorderStyle.DefaultCollection.Add("Solid");
            return pageHBorderStyle;
        }

        private BorderColorStyleWidthType createPageHeaderBorderWidth()
        {
            BorderColorStyleWidthType pageHBorderWidth = new BorderColorStyleWidthType();
            pageHBorderWidth.DefaultCollection.Add("0.5pt");
            return pageHBorderWidth;
        }

        /// <summary>
        /// Position and size strings are copied as stored on the item; SetPageHeaderItems fills
        /// them through Utility.ConvertToInches.
        /// </summary>
        private TextboxType createPageHeaderTextBox(TextBoxHeaderItem txtBox)
        {
            TextboxType txt = new TextboxType();
            txt.Name = txtBox.Name;
            txt.ValueCollection.Add(txtBox.Value);
            txt.LeftCollection.Add(txtBox.Left);
            txt.TopCollection.Add(txtBox.Top);
            txt.WidthCollection.Add(txtBox.Width);
            txt.HeightCollection.Add(txtBox.Height);
            txt.StyleCollection.Add(this.createPageHeaderTextBoxStyle(txtBox));

            return txt;
        }

        /// <summary>
        /// The background is forced to White whatever the item's own BackGroundColor is. Font
        /// family, size, alignment and font style are copied from the item.
        /// </summary>
        private StyleType createPageHeaderTextBoxStyle(TextBoxHeaderItem txtBox)
        {
            StyleType style = new StyleType();
            style.BackgroundColorCollection.Add("White");
            style.FontFamilyCollection.Add(txtBox.Style.FontFamily);
            style.FontSizeCollection.Add(txtBox.Style.FontSize);
            style.TextAlignCollection.Add(txtBox.Style.TextAlign);
            if (txtBox.Style.FontWeight != "0")
                style.FontWeightCollection.Add(txtBox.Style.FontWeight);
            style.FontStyleCollection.Add(txtBox.Style.FontStyle);

            return style;
        }


        /// <summary>
        /// Rewrites any name that starts with http, ignoring case and so covering https, to the
        /// configured RDLFileLocation plus the part after the last backslash. Other names pass
        /// through unchanged.
        /// </summary>
        private string ValidateFileName(string file)
        {
            if (file.ToLower().StartsWith("http") == true)
            {
                // For example, http:\\host\\Sales.rdl keeps Sales.rdl. That part is appended to
                // RDLFileLocation as is, so the setting has to end with its own separator.
                string fileName = file.Substring(file.LastIndexOf("\\") + 1);
                ESReportingSettings rdlsettings = new ESReportingSettings();
                file = rdlsettings.RDLFileLocation + fileName;
            }
            //end if file name is a http(s), strip the file name and replace it with the configured RDL file location

            return file;
        }

        /// <summary>
        /// Value is the item name and Source is Embedded, so the element refers to the embedded
        /// image CreateImage registers under that name. Sizing Fit scales the picture into the
        /// given box.
        /// </summary>
        private ImageType createPageHeaderImage(ImageHeaderItem picBox)
        {
            ImageType image = new ImageType();
            image.Name = picBox.Name;
            image.SizingCollection.Add(Sizing.Fit);
            image.LeftCollection.Add(picBox.Left);
            image.TopCollection.Add(picBox.Top);
            image.WidthCollection.Add(picBox.Width);
            image.SourceCollection.Add(Source.Embedded);
            image.HeightCollection.Add(picBox.Height);
            image.ValueCollection.Add(picBox.Name);

            return image;
        }

        #endregion
        #region Writers and Readers
        /// <summary>
        /// Maps http-style names through ValidateFileName, reads the whole file as text and hands
        /// it to Load(string), which takes the output language from the current culture. Any
        /// failure is logged with the file name, possibly rewritten, and rethrown.
        /// </summary>
        public void LoadFromFile(string fileName)
        {
            try
            {
                fileName = ValidateFileName(fileName);

                using (StreamReader sr = new StreamReader(fileName))
                {
                    this.Load(sr.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "RDLDocument: Error in LoadFromFile {0} {1}", fileName, ex);
                throw ex;
            }
        }//end of method LoadFromFile

        /// <summary>
        /// Takes the output language from the given culture, or from the thread's current culture
        /// when none is given, and maps its name to a Languages value. If anything in that chain
        /// throws, including the inner Load, loading is retried with English_UnitedStates. A
        /// failure in that retry propagates to the caller.
        /// </summary>
        public void Load(Report oRpt, CultureInfo cultureInfo = null)
        {
            try
            {
                string outputLanguage = String.Empty;

                if (cultureInfo != null)
                {
                    outputLanguage = cultureInfo.ToString();
                }
                else
                {
                    outputLanguage = System.Globalization.CultureInfo.CurrentCulture.ToString();
                }

                // An empty culture name, as the invariant culture gives, goes straight to
                // English_UnitedStates.
                if (!string.IsNullOrWhiteSpace(outputLanguage))
                {
                    // PA-366 Reuse the caller culture info for the report output language instead of the report definition
                    Load(oRpt, jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(outputLanguage));
                }
                else
                {
                    Load(oRpt, Languages.English_UnitedStates);
                }
            }
            catch
            {
                //we have not found a way to retrieve the language which was the report was originaly made in
                Load(oRpt, Languages.English_UnitedStates);
            }
        }//end method Load
        
        /// <summary>
        /// Loads the RDLDocument from the given report
        /// </summary>
        /// <param name="oRpt">The report definition</param>
        /// <param name="outLang">The language to return the RDLDocument in</param>
        public void Load(Report oRpt, Languages outLang)
        {
            try
            {
                // A new reader replaces any earlier one, then Copy moves its content into this
                // document. The reader stays in m_reader for the getters that read from it.
                m_reader = new RDLReader(oRpt, outLang);
                this.Copy();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }//end of method Load()

        /// <summary>
        /// Same language choice and English fallback as the Report overload, for RDL held as a
        /// string.
        /// </summary>
        public void Load(string rdlContent, CultureInfo cultureInfo = null)
        {
            try
            {
                string outputLanguage = String.Empty;

                if (cultureInfo != null)
                {
                    outputLanguage = cultureInfo.ToString();
                }
                else
                {
                    outputLanguage = System.Globalization.CultureInfo.CurrentCulture.ToString();
                }

                if (!string.IsNullOrWhiteSpace(outputLanguage))
                {
                    // PA-366 Reuse the caller culture info for the report output language instead of the report definition
                    Load(rdlContent, jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(outputLanguage));
                }
                else
                {
                    Load(rdlContent, Languages.English_UnitedStates);
                }
            }
            catch
            {
                //we have not found a way to retrieve the language which was the report was originaly made in
                Load(rdlContent, Languages.English_UnitedStates);
            }
        }//end method Load

        /// <summary>
        /// Loads the RDLDocument from the given content
        /// </summary>
        /// <param name="rdlContent">The RDLDocument XML content</param>
        /// <param name="outLang">The language to return the RDLDocument in</param>
        public void Load(string rdlContent, Languages outLang)
        {
            try
            {
                // Parses the XML text into a reader. On failure the whole RDL content is logged
                // together with the exception, and the same exception is rethrown.
                m_reader = new RDLReader(rdlContent, outLang);
                this.Copy();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "RDLDocument: Error in LoadFromFile {0} {1}", rdlContent, ex);
                throw;
            }
        }//end of method Load()

        /// <summary>
        /// Copies all reader data to the RDLDocument object
        /// </summary>
        private void Copy()
        {
            // Assigns the reader's datasets, data source, parameters, selected fields and header
            // items directly to the matching properties.
            this.DataSetField = m_reader.DataSets;
            this.DSSource = m_reader.DSSource;
            this.ReportParams = m_reader.ReportParams;
            this.SelectedFields = m_reader.SelectedFields;
            this.PageHeaderItems = m_reader.PageHeader;

            // PageHeaderStyle is replaced only when the loaded report has a page header with a
            // style; otherwise the earlier value stays.
            if ((m_reader.ReportDocument.PageHeaderCollection.Count > 0) && (m_reader.ReportDocument.PageHeaderCollection[0].StyleCollection.Count > 0))
                this.PageHeaderStyle = m_reader.ReportDocument.PageHeaderCollection[0].StyleCollection[0];

            // Sections are appended, not replaced, and all matrices go before all tables. In a
            // report with both, a matrix ends up at index 0, the section the single-section
            // accessors read. A second Load on the same instance keeps the earlier sections ahead
            // of the new ones.
            foreach (Matrix matrix in m_reader.Matrix)
            {
                this.DataSections.Add(matrix);
            }
            foreach (Table table in m_reader.Tables)
            {
                // In some cases we have more than one table in the section
                // For example in status by site dashboard
                this.DataSections.Add(table);
            }
            // SubReports takes the reader's list as well.
            this.m_subReports = m_reader.SubReports;
        }

        /// <summary>
        /// Rebuilds the Report with CreateReport each time and stores it in Report. It then
        /// serializes it with XmlSerializer into memory and decodes the bytes as UTF-8 text; unlike
        /// WriteTo, no schema check happens here.
        /// </summary>
        public override string ToString()
        {
            this.Report = this.CreateReport();
            XmlSerializer xs = new XmlSerializer(typeof(Report));

            MemoryStream memstr = new MemoryStream();
            xs.Serialize(memstr, this.Report);

            memstr.Position = 0;

            return System.Text.Encoding.UTF8.GetString(memstr.ToArray());
        }
        #endregion
        #region CLONEABLE

        /// <summary>
        /// Serializes twice: once into memory to validate against RDLValidator, then again straight
        /// into the target file. An invalid report is still written, under its name with badRDL
        /// appended. An exception then carries LocalFilePath and the validator's error text.
        /// </summary>
        public void WriteTo(string filename)
        {
            bool blnValid = true;
            this.Report = this.CreateReport();
            XmlSerializer xs = new XmlSerializer(typeof(Report));

            RDLValidator xsdValidator = new RDLValidator();
            MemoryStream memstr = new MemoryStream();
            xs.Serialize(memstr, this.Report);

            memstr.Position = 0;
            StringReader sr = new StringReader(System.Text.Encoding.UTF8.GetString(memstr.ToArray()));

            XmlReader xmlReader = new XmlTextReader(sr);

            if (xsdValidator.ValidateXML(xmlReader))
            {
                blnValid = true;
            }
            else
            {
                // For example, Sales.rdl becomes Sales.rdlbadRDL.
                filename += "badRDL";
                blnValid = false;
            }

            // XmlTextWriter with a null encoding writes UTF-8 and replaces any existing file of
            // that name.
            XmlTextWriter tw = new XmlTextWriter(filename, null);
            xs.Serialize(tw, this.Report);

            if (xmlReader != null)
                xmlReader.Close();

            if (sr != null)
                sr.Close();

            if (tw != null)
                tw.Close();

            // The throw comes after the reader and writer are closed, so the file is flushed to
            // disk before the caller sees the exception.
            if (!blnValid)
                throw new Exception("The RDL file is not valid or has been corrupted\nThe file is located at:" + this.LocalFilePath + "\n The following are the errors occured on the file: \n" + xsdValidator.XMLErrors);
        }


        /// <summary>
        /// Changes the connection string of the current data source object in place; DSSource must
        /// not be null.
        /// </summary>
        public void SetDataSource(string connectionString)
        {
            this.DSSource.ConnectionString = connectionString;
        }

        /// <summary>
        /// Replaces the command text of the dataset named exactly ReportData, and SetDataSetTotal
        /// does the same for ReportTotalData. A missing dataset is a silent no-op.
        /// </summary>
        public void SetDataSet(string cmdText)
        {
            DataSets ds = this.DataSetField.Find(delegate(DataSets ds1) { return ds1.Name == "ReportData"; });

            if (ds != null)
                ds.Query.CommandText = cmdText;
        }
        public void SetDataSetTotal(string cmdText)
        {
            DataSets ds = this.DataSetField.Find(delegate(DataSets ds1) { return ds1.Name == "ReportTotalData"; });

            if (ds != null)
                ds.Query.CommandText = cmdText;
        }

        /// <summary>
        /// Builds the default two-table layout from SelectedFields. The Main table is bound to
        /// ReportData, with one header cell and one detail cell per field. The Total table is bound
        /// to ReportTotalData, with one total cell per field. Styles start from an empty StyleType
        /// through a fresh RDLReader and are centered.
        /// </summary>
        private List<Table> SetSelectedFields()
        {
            List<Table> tableCollections = new List<Table>();

            Table tblData = new Table();
            tblData.DataSetName = "ReportData";
            tblData.Name = "Main";
            tblData.TableColumn = new List<TableColumn>();

            tblData.TableHeader.ReportItems = new List<ReportItem>();
            tblData.TableDetail.TableRows = new List<TableRow>();
            tblData.TableDetail.TableRows.Add(new TableRow());
            // Alternating rows: ColorExpression combines the row count of 3 with the plain and
            // alternate colors into the background expression given to the detail cells below.
            tblData.Style.AltBackGroundColor = "#f0f8ff";
            tblData.Style.AltRowCount = 3;
            tblData.Style.BackGroundColor = "#ffffff";

            Table tblTotal = new Table();

            tblTotal.TableDetail.TableRows = new List<TableRow>();
            tblTotal.TableDetail.TableRows.Add(new TableRow());
            tblTotal.TableDetail.TableRows[0].ReportItems = new List<ReportItem>();

            StyleType undefStyle = new StyleType();

            RDLReader reader = new RDLReader();

            for (int x = 0; x < this.SelectedFields.Count; x++)
            {
                TableColumn tblColumn = new TableColumn();
                // Integer division over 800: three fields give 266 each and seven give 114. With
                // no selected fields the loop does not run, so no division by zero happens.
                tblColumn.Width = Convert.ToString(800 / this.SelectedFields.Count);

                tblData.TableColumn.Add(tblColumn);

                ReportItem path = new ReportItem();
                path.Name = this.SelectedFields[x].Field;
                path.Value = SelectedFields[x].DisplayName;

                Style styles = reader.GetStyles(undefStyle);

                path.Style = styles;
                path.Style.TextAlign = "Center";

                tblData.TableHeader.ReportItems.Add(path);

                ReportItem cell1 = new ReportItem();
                cell1.Name = this.SelectedFields[x].Field;
                cell1.Value = this.SelectedFields[x].ReportItemValue;
                cell1.Style = reader.GetStyles(undefStyle);
                cell1.Style.TextAlign = "Center";
                cell1.Style.BackGroundColor = ColorExpression.ConvertToExpression(tblData.Style.AltRowCount, tblData.Style.BackGroundColor, tblData.Style.AltBackGroundColor);

                tblData.TableDetail.TableRows[0].ReportItems.Add(cell1);

                ReportItem celltot = new ReportItem();
                // Total cells use the field name with a _total suffix, so Calls becomes
                // Calls_total, and they go into the Total table's header.
                celltot.Name = this.SelectedFields[x].Field + "_total";
                celltot.Value = this.SelectedFields[x].TotalReportItemValue;
                celltot.Style = reader.GetStyles(undefStyle);
                celltot.Style.TextAlign = "Center";

                tblTotal.TableHeader.ReportItems.Add(celltot);
            }

            tblTotal.DataSetName = "ReportTotalData";
            tblTotal.Name = "Total";

            tblTotal.TableColumn = new List<TableColumn>();
            // The Total table gets the same column list object as Main. Both tables share the
            // widths, and a later change to one list shows in both.
            tblTotal.TableColumn = tblData.TableColumn;

            tableCollections.Add(tblData);
            tableCollections.Add(tblTotal);

            return tableCollections;

        }

        /// <summary>
        /// Alias of SetQueryParameterValue for device parameters.
        /// </summary>
        public void SetDeviceValue(ReportParameterTypes name, string value)
        {
            this.SetQueryParameterValue(name, value);
        }

        public void SetQueryParameterValue(ReportParameterTypes name, string value)
        {
            int reportDataIndex = -1;
            int parameterIndex = -1;

            reportDataIndex = this.DataSetField.FindIndex(delegate(DataSets ds1) { return ds1.Name == "ReportData"; });
            if (reportDataIndex != -1)
            {

                parameterIndex = this.DataSetField[reportDataIndex].Query.QueryParameters.FindIndex(delegate(QueryParameters qp1) { return qp1.Name == "@" + name.ToString(); });
                if (parameterIndex != -1)
                {
                    this.DataSetField[reportDataIndex].Query.QueryParameters[parameterIndex].Value = value;
                }
            }
        }

        /// <summary>
        /// Replaces the valid values of the DeviceTypes report parameter with one entry per device
        /// type, label and value both the number as text, and sets the default to the first one.
        /// For example {3, 7} gives 3 and 7 with default 3. Each number that is also a defined
        /// ReportParameterTypes value un-hides the report parameter of that name; nothing happens
        /// when DeviceTypes is absent.
        /// </summary>
        public void SetDeviceTypes(List<int> deviceTypes)
        {
            List<Validvalue> vv = new List<Validvalue>();
            ReportParameter rp = this.ReportParams.Find(delegate(ReportParameter rp1) { return rp1.Name == ReportParameterTypes.DeviceTypes.ToString(); });

            if (rp != null)
            {
                foreach (int dt in deviceTypes)
                {
                    Validvalue v = new Validvalue();
                    v.LabelField = Convert.ToString(dt);
                    v.ValueField = Convert.ToString(dt);
                    vv.Add(v);
                    if (Enum.IsDefined(typeof(ReportParameterTypes), dt))
                    {
                        SetReportParameters((ReportParameterTypes)dt, false);
                    }
                }
                rp.Validvalues = vv;
                // The input must not be empty when the parameter exists: vv[0] on an empty list
                // throws ArgumentOutOfRangeException, after Validvalues has already been replaced.
                rp.DefaultValue = vv[0].ValueField;
            }
        }

        /// <summary>
        /// Clears the old header items, then rebuilds them from the form controls in the given
        /// order. A control of exact type PictureBox becomes an image item carrying its picture as
        /// base64 PNG, and every other control becomes a text box item.
        /// </summary>
        public void SetPageHeaderItems(List<Control> pHeaders)
        {
            this.PageHeaderItems.Clear();

            foreach (Control ctrol in pHeaders)
            {
                if (ctrol.GetType() == typeof(PictureBox))
                {
                    float ptTwip = 0.79199999570846558f;

                    ImageHeaderItem iHead = new ImageHeaderItem();

                    iHead.Height = Utility.ConvertToInches(Convert.ToDouble(ctrol.Height));
                    iHead.Name = ctrol.Name;
                    iHead.Value = ctrol.Text;
                    // Left, Top and Width are scaled by ptTwip before the conversion to inches,
                    // while Height is converted unscaled; the text box branch does the same.
                    iHead.Left = Utility.ConvertToInches(Convert.ToDouble(ctrol.Left) * ptTwip);
                    iHead.Top = Utility.ConvertToInches(Convert.ToDouble(ctrol.Top) * ptTwip);
                    iHead.Width = Utility.ConvertToInches(Convert.ToDouble(ctrol.Width) * ptTwip);
                    iHead.Style = new Style();

                    iHead.Style.BackGroundColor = ctrol.BackColor.Name;
                    iHead.Style.Color = ctrol.ForeColor.Name;
                    iHead.Style.FontSize = ctrol.Font.Size.ToString();
                    iHead.Style.FontFamily = ctrol.Font.FontFamily.ToString();

                    // PNG here matches the image/png MIME type that CreateImage declares for every
                    // embedded image.
                    MemoryStream ms = new MemoryStream();
                    (ctrol as PictureBox).Image.Save(ms, ImageFormat.Png);
                    iHead.EmdeddedImageData = System.Convert.ToBase64String(ms.ToArray());


                    this.PageHeaderItems.Add(iHead);
                }
                else
                {
                    float ptTwip = 0.79199999570846558f;
                    TextBoxHeaderItem tBox = new TextBoxHeaderItem();

                    tBox.Height = Utility.ConvertToInches(Convert.ToDouble(ctrol.Height));
                    tBox.Name = ctrol.Name;
                    tBox.Value = ctrol.Text;
                    tBox.Left = Utility.ConvertToInches(Convert.ToDouble(ctrol.Left) * ptTwip);
                    tBox.Top = Utility.ConvertToInches(Convert.ToDouble(ctrol.Top) * ptTwip);
                    tBox.Width = Utility.ConvertToInches(Convert.ToDouble(ctrol.Width) * ptTwip);
                    tBox.Style = new Style();

                    tBox.Style.BackGroundColor = ctrol.BackColor.Name;
                    tBox.Style.Color = ctrol.ForeColor.Name;
                    // The text box font size gets a pt suffix, so a 10-point font gives 10pt,
                    // which GetFontSizeFromRDL reads back as 10.
                    tBox.Style.FontSize = ctrol.Font.Size.ToString() + "pt";
                    tBox.Style.FontFamily = ctrol.Font.FontFamily.Name;
                    // "0" stands for not bold. createPageHeaderTextBoxStyle omits FontWeight for
                    // "0", and GetFontStyleFromRDLFormat treats "700" as bold.
                    tBox.Style.FontWeight = ctrol.Font.Bold == true ? "700" : "0";
                    tBox.Style.FontStyle = ctrol.Font.Italic == true ? "Italic" : "Normal";
                    // An exact Label gets its alignment converted through
                    // Utility.ConvertContAlignmentToWin. Any other control reaching this branch is
                    // cast to TextBox and takes its alignment name, so it has to be a TextBox or
                    // the cast throws InvalidCastException.
                    if (ctrol.GetType() == typeof(Label))
                    {
                        tBox.Style.TextAlign = Utility.ConvertContAlignmentToWin(((Label)ctrol).TextAlign);
                    }
                    else
                    {
                        tBox.Style.TextAlign = ((TextBox)ctrol).TextAlign.ToString();
                    }
                    this.PageHeaderItems.Add(tBox);
                }

            }
        }

        /// <summary>
        /// Turns the device type number into its ReportParameterTypes name and writes the key's
        /// text to the matching query parameter of ReportData. Returns true only when that
        /// parameter was found and written.
        /// </summary>
        public bool UpdateDeviceValue(int deviceType, Guid pKey)
        {
            int reportDataIndex = -1;
            int parameterIndex = -1;

            reportDataIndex = this.DataSetField.FindIndex(delegate(DataSets ds1) { return ds1.Name == "ReportData"; });
            if (reportDataIndex != -1)
            {
                string deviceTypeName = Enum.GetName(typeof(ReportParameterTypes), deviceType);
                // A number that is not a defined member makes Enum.GetName return null, and
                // Enum.Parse then throws ArgumentNullException.
                ReportParameterTypes pType = (ReportParameterTypes)Enum.Parse(typeof(ReportParameterTypes), deviceTypeName);

                parameterIndex = this.DataSetField[reportDataIndex].Query.QueryParameters.FindIndex(delegate(QueryParameters qp1) { return qp1.Name == "@" + pType.ToString(); });
                if (parameterIndex != -1)
                {
                    // Guid.ToString gives the hyphenated 36-character form.
                    this.DataSetField[reportDataIndex].Query.QueryParameters[parameterIndex].Value = pKey.ToString();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the Value of the first header item whose Name equals the enum member name; no match
        /// is a no-op.
        /// </summary>
        public void SetPageHeaderValue(TombstoneTypes eHeader, string value)
        {
            BaseHeaderItem baseHeader = this.PageHeaderItems.Find(delegate(BaseHeaderItem b1) { return b1.Name == eHeader.ToString(); });

            if (baseHeader != null)
                baseHeader.Value = value;
        }


        /// <summary>
        /// Shallow clone: the new document shares the ReportProperties object and the same list
        /// instances for datasets, parameters, sections and header items, so edits through either
        /// document's lists show in both. The reader, sub-reports, matrix field lists and file name
        /// are not carried over, so the clone's CreateReport writes no code blocks.
        /// </summary>
        public object Clone()
        {
            RDLDocument rptDoc = new RDLDocument(this.ReportProperty);

            rptDoc.DataSetField = this.DataSetField;
            rptDoc.DSSource = this.DSSource;
            rptDoc.ReportParams = this.ReportParams;
            rptDoc.SelectedFields = this.SelectedFields;

            rptDoc.DataSections = this.DataSections;

            rptDoc.PageHeaderItems = this.PageHeaderItems;
            rptDoc.PageHeaderStyle = this.PageHeaderStyle;
            rptDoc.LocalFilePath = this.LocalFilePath;
            rptDoc.CurrentCulture = this.CurrentCulture;

            return rptDoc;
        }

        #endregion

        #region PRIVATE UTILITY METHODS

        /// <summary>
        /// Adds a header row height and a data row height, each written as a number followed by in,
        /// and returns the sum with the same suffix. Both parsing and printing use the invariant
        /// culture, so 0.25in and 0.5in give 0.75in. An empty input, or one without in, gives an
        /// empty string.
        /// </summary>
        private string CalculateTopTotalTable(string headerRowHeight, string dataRowHeight)
        {
            if (string.IsNullOrEmpty(headerRowHeight) || string.IsNullOrEmpty(dataRowHeight))
                return string.Empty;

            int idx1 = headerRowHeight.IndexOf("in");
            int idx2 = dataRowHeight.IndexOf("in");

            if (idx1 == -1 || idx2 == -1)
                return string.Empty;

            double hrh = Convert.ToDouble(headerRowHeight.Substring(0, idx1), System.Globalization.CultureInfo.InvariantCulture);
            double drh = Convert.ToDouble(dataRowHeight.Substring(0, idx2), System.Globalization.CultureInfo.InvariantCulture);

            double headerSum = drh + hrh;

            return Convert.ToString(headerSum, System.Globalization.CultureInfo.InvariantCulture) + "in";

        }//end method CalculateTopTotalTable()

        #endregion

        public void ConvertColorToPdfSafe()
        {
        }

        /// <summary>
        /// True only when a report parameter of that exact name exists and is not hidden.
        /// </summary>
        public bool SupportsWhereParameter(ReportParameterTypes paramType)
        {
            string paramString = paramType.ToString();
            ReportParameter rParm = this.ReportParams.Find
                (delegate(ReportParameter rptParam) { return rptParam.Name == paramString; });

            return (rParm == null) ? false : (rParm.Hidden) ? false : true;
        }

        /// <summary>
        /// Reads the DeviceTypes parameter's valid values back as numbers; an absent parameter
        /// gives an empty list.
        /// </summary>
        public List<int> DeviceTypes()
        {
            ReportParameter rp = this.ReportParams.Find(delegate(ReportParameter rp1) { return rp1.Name == ReportParameterTypes.DeviceTypes.ToString(); });
            List<int> dt = new List<int>();

            if (rp != null)
            {
                foreach (Validvalue v in rp.Validvalues)
                {
                    // Convert.ToInt16 throws FormatException on non-numeric text and
                    // OverflowException outside the Int16 range.
                    dt.Add(Convert.ToInt16(v.ValueField));
                }
            }
            return dt;
        }

        /// <summary>
        /// Adjusts and returns the report parameter object itself rather than a copy, so the change
        /// to DefaultValue stays in ReportParams. Returns null when no parameter has that name.
        /// </summary>
        public ReportParameter GetDefaultReportParameterValue(ReportParameterTypes paramType)
        {
            ReportParameter rp = this.ReportParams.Find(delegate(ReportParameter rp1) { return rp1.Name == paramType.ToString(); });
            if (rp != null)
            {

                rp.Name = paramType.ToString();
                Validvalue rpv = new Validvalue();

                // Date, time and IncludeDays parameters keep their stored default unchanged.
                if (paramType == ReportParameterTypes.IncludeDays || paramType == ReportParameterTypes.FKHighTimeInterval || paramType == ReportParameterTypes.FKLowTimeInterval
                    || paramType == ReportParameterTypes.StartDate || paramType == ReportParameterTypes.EndDate)
                {

                    rp.DefaultValue = rp.DefaultValue;
                }
                else if (paramType == ReportParameterTypes.FKReportPeriodInterval)
                {
                    // The period interval keeps a non-empty default and otherwise takes the first
                    // valid value; DeviceTypes below always takes the first valid value. Both
                    // cases need at least one valid value, or indexing [0] throws.
                    rp.DefaultValue = rp.DefaultValue.Length > 0 ? rp.DefaultValue : rp.Validvalues[0].ValueField;
                }
                else if (paramType == ReportParameterTypes.DeviceTypes)
                {
                    rp.DefaultValue = rp.Validvalues[0].ValueField;
                }
                else
                {
                    // Every other type is reset to the text of Guid.Empty, whatever default it
                    // had.
                    rp.DefaultValue = Convert.ToString(Guid.Empty);
                }

            }

            return rp;
        }

        /// <summary>
        /// Returns the parameter's Validvalues as the property hands it out, or null, not an empty
        /// list, when no parameter has that name.
        /// </summary>
        public List<Validvalue> GetReportParameterValues(ReportParameterTypes paramType)
        {
            ReportParameter rp = this.ReportParams.Find(delegate(ReportParameter rp1) { return rp1.Name == paramType.ToString(); });
            if (rp != null)
            {
                return rp.Validvalues;
            }
            else
                return null;
        }

        /// <summary>
        /// Reads from the loaded reader's datasets, not from DataSetField, so it needs a prior
        /// Load. It looks up ReportData and then the parameter named by an at sign plus the enum
        /// name, and returns an empty string when either is missing.
        /// </summary>
        public string GetQueryParameterValue(ReportParameterTypes paramType)
        {
            int reportDataIndex = -1;
            int parameterIndex = -1;
            string value = string.Empty;

            reportDataIndex = this.m_reader.DataSets.FindIndex(delegate(DataSets ds1) { return ds1.Name == "ReportData"; });
            if (reportDataIndex != -1)
            {

                parameterIndex = this.m_reader.DataSets[reportDataIndex].Query.QueryParameters.FindIndex(delegate(QueryParameters qp1) { return qp1.Name == "@" + paramType.ToString(); });
                if (parameterIndex != -1)
                {
                    string repValue = this.m_reader.DataSets[reportDataIndex].Query.QueryParameters[parameterIndex].Value;

                    // A value holding an RDL parameter expression (=Parameters!) is reported as
                    // the text of Guid.Empty instead of the expression.
                    if (repValue.IndexOf("=Parameters!") == -1)
                    {
                        int startIndex = repValue.IndexOf(paramType.ToString());
                        if (startIndex != -1)
                        {
                            // When the enum name occurs in the stored text, the result starts 4
                            // characters after the end of the name and stops before the last
                            // character. For text of length 20 with IncludeDays (11 characters) at
                            // index 0, start is 15 and length is 20 - 16 = 4, so characters 15 to
                            // 18. Text without the name is returned whole.
                            startIndex += paramType.ToString().Length + 4;
                            value = repValue.Substring(startIndex, repValue.Length - (startIndex + 1));
                        }
                        else
                            value = repValue;
                    }

                    else
                    {
                        Guid deviceType = Guid.Empty;
                        value = deviceType.ToString();
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Same lookup and extraction as GetQueryParameterValue, for a dataset of any name, but
        /// without the =Parameters! case: an expression value is either cut by the name rule or
        /// returned whole.
        /// </summary>
        public string GetMultiMatrixQueryParameterValue(ReportParameterTypes paramType, string dataSetName)
        {
            int reportDataIndex = -1;
            int parameterIndex = -1;
            string value = string.Empty;

            reportDataIndex = this.m_reader.DataSets.FindIndex(delegate(DataSets ds1) { return ds1.Name == dataSetName; });
            if (reportDataIndex != -1)
            {

                parameterIndex = this.m_reader.DataSets[reportDataIndex].Query.QueryParameters.FindIndex(delegate(QueryParameters qp1) { return qp1.Name == "@" + paramType.ToString(); });
                if (parameterIndex != -1)
                {
                    string repValue = this.m_reader.DataSets[reportDataIndex].Query.QueryParameters[parameterIndex].Value;

                    int startIndex = repValue.IndexOf(paramType.ToString());
                    if (startIndex != -1)
                    {
                        startIndex += paramType.ToString().Length + 4;
                        value = repValue.Substring(startIndex, repValue.Length - (startIndex + 1));
                    }
                    else
                        value = repValue;
                }
            }

            return value;
        }

        /// <summary>
        /// Packs the current query state into a Parameters list and returns its text form.
        /// DeviceTypes comes first, with operator in and the numbers joined by commas, so {3, 7}
        /// gives 3,7. IncludeDays and the three interval parameters follow with operator equals,
        /// even when empty. Then comes each enum member of 18 or below whose value is non-empty and
        /// not the Guid.Empty text.
        /// </summary>
        public string GetExecuteString()
        {
            Parameters parms = new Parameters();
            ReportingParameter parm = new ReportingParameter();

            parm = new ReportingParameter();
            parm.IsFilter = false;
            parm.Operator = "in";
            parm.Name = ReportParameterTypes.DeviceTypes.ToString();
            List<string> arrDeviceTypes = this.DeviceTypes().ConvertAll<string>(delegate(int i) { return i.ToString(); });
            parm.Value = string.Join(",", arrDeviceTypes.ToArray());

            parms.Add(parm);

            parm = new ReportingParameter();
            parm.IsFilter = false;
            parm.Operator = "equals";
            parm.Name = ReportParameterTypes.IncludeDays.ToString();
            parm.Value = this.GetQueryParameterValue(ReportParameterTypes.IncludeDays);
            parms.Add(parm);

            parm = new ReportingParameter();
            parm.IsFilter = false;
            parm.Operator = "equals";
            parm.Name = ReportParameterTypes.FKLowTimeInterval.ToString();
            parm.Value = this.GetQueryParameterValue(ReportParameterTypes.FKLowTimeInterval);
            parms.Add(parm);

            parm = new ReportingParameter();
            parm.IsFilter = false;
            parm.Operator = "equals";
            parm.Name = ReportParameterTypes.FKHighTimeInterval.ToString();
            parm.Value = this.GetQueryParameterValue(ReportParameterTypes.FKHighTimeInterval);
            parms.Add(parm);

            parm = new ReportingParameter();
            parm.IsFilter = false;
            parm.Operator = "equals";
            parm.Name = ReportParameterTypes.FKReportPeriodInterval.ToString();
            parm.Value = this.GetQueryParameterValue(ReportParameterTypes.FKReportPeriodInterval);
            parms.Add(parm);

            string devValue = string.Empty;
            // Members whose value is above 18 are skipped. The rest are read through
            // GetQueryParameterValue, which needs a loaded reader.
            foreach (int i in Enum.GetValues(typeof(ReportParameterTypes)))
            {
                string devName = Enum.GetName(typeof(ReportParameterTypes), i);
                if (i > 18)
                {
                    continue;
                }
                ReportParameterTypes devType = (ReportParameterTypes)Enum.Parse(typeof(ReportParameterTypes), devName);

                devValue = this.GetQueryParameterValue(devType);
                if (devValue.Length > 0)
                {
                    // Values equal to the Guid.Empty text are left out; GetQueryParameterValue
                    // also returns that text for parameter expressions.
                    if (devValue != Guid.Empty.ToString())
                    {
                        parm = new ReportingParameter();
                        parm.IsFilter = false;
                        parm.Operator = "equals";
                        parm.Name = devType.ToString();
                        parm.Value = devValue;

                        parms.Add(parm);
                    }
                }
            }
            return parms.ToString();
        }

        /// <summary>
        /// Value of the entry with that name, or an empty string when Find returns null.
        /// </summary>
        private string GetReportParameterValue(Parameters parms, string find)
        {
            ReportingParameter parm = parms.Find(find);
            if (parm == null)
            {
                return string.Empty;
            }
            return parm.Value;
        }

        /// <summary>
        /// Parses strExecSql with Parameters.LoadContent and writes the named values, plus the two
        /// dates, into the ReportData query parameters. Throws when the loaded reader has no
        /// ReportData dataset; the writes themselves go to DataSetField through
        /// SetQueryParameterValue.
        /// </summary>
        public void UpdateQueryParameters(string strExecSql, DateTime startDate, DateTime endDate)
        {
            DataSets ds = this.m_reader.DataSets.Find(delegate(DataSets ds1) { return ds1.Name == "ReportData"; });

            if (ds == null)
            {
                throw new Exception("GetPreviewData:dataset not found for MainReport");
            }

            Parameters parms = new Parameters();
            // LoadContent's return value replaces the empty list created just above.
            parms = parms.LoadContent(strExecSql);

            // The dates are written with the en-CA culture, as the StartDate and EndDate setters
            // write them, and the getters parse with the same culture. Both sides have to keep
            // agreeing on a format, or the getters fall back to DateTime.MinValue.
            SetQueryParameterValue(ReportParameterTypes.StartDate, startDate.ToString(m_culture));
            SetQueryParameterValue(ReportParameterTypes.EndDate, endDate.ToString(m_culture));
            // A name missing from strExecSql is written as an empty string, so this overwrites
            // each listed parameter rather than merging with earlier values. The loop below does
            // the same for each enum member of 18 or below.
            SetQueryParameterValue(ReportParameterTypes.IncludeDays, this.GetReportParameterValue(parms, ReportParameterTypes.IncludeDays.ToString()));
            SetQueryParameterValue(ReportParameterTypes.FKLowTimeInterval, this.GetReportParameterValue(parms, ReportParameterTypes.FKLowTimeInterval.ToString()));
            SetQueryParameterValue(ReportParameterTypes.FKHighTimeInterval, this.GetReportParameterValue(parms, ReportParameterTypes.FKHighTimeInterval.ToString()));
            SetQueryParameterValue(ReportParameterTypes.FKReportPeriodInterval, this.GetReportParameterValue(parms, ReportParameterTypes.FKReportPeriodInterval.ToString()));

            foreach (int i in Enum.GetValues(typeof(ReportParameterTypes)))
            {
                string devName = Enum.GetName(typeof(ReportParameterTypes), i);
                if (i > 18)
                {
                    continue;
                }
                ReportParameterTypes devType = (ReportParameterTypes)Enum.Parse(typeof(ReportParameterTypes), devName);

                this.SetQueryParameterValue(devType, this.GetReportParameterValue(parms, devType.ToString()));
            }
        }

        /// <summary>
        /// Searches the loaded reader's header items, not PageHeaderItems, for the first Name equal
        /// to the enum member name; returns an empty string when none matches.
        /// </summary>
        public string GetPageHeaderValue(TombstoneTypes type)
        {
            foreach (BaseHeaderItem baseHeader in this.m_reader.PageHeader)
            {
                if (baseHeader.Name == type.ToString())
                    return baseHeader.Value;
            }
            return string.Empty;
        }

        /// <summary>
        /// Delegates to the loaded reader, so it needs a prior Load.
        /// </summary>
        public Style GetStyles(StyleType styleType)
        {
            return this.m_reader.GetStyles(styleType);
        }

        /// <summary>
        /// Parses the number before the first in with the current culture and multiplies it by
        /// Utility.DPI, so 1.5in gives 1.5 times DPI. Convert.ToInt16 rounds that to the nearest
        /// whole number, halves to even. Text without in throws ArgumentOutOfRangeException from
        /// Substring.
        /// </summary>
        public static int ConvertToPixel(string inches)
        {
            return Convert.ToInt16(Convert.ToDouble(inches.Substring(0, inches.IndexOf("in"))) * Utility.DPI);
        }

        /// <summary>
        /// Bold for Bold in any case, or for an invariant integer of 700 or more, so 700 and 900
        /// are bold while 400, Normal or null are not. Italic when style lowercases to italic;
        /// style must not be null.
        /// </summary>
        public static FontStyle GetFontStyleFromRDLFormat(string weigth, string style)
        {
            FontStyle fs = FontStyle.Regular;

            int numericWeight;
            if (weigth != null && (weigth.Equals("Bold", StringComparison.OrdinalIgnoreCase)
                || (int.TryParse(weigth, NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out numericWeight) && numericWeight >= 700)))
                fs |= FontStyle.Bold;

            if (style.ToLower() == "italic")
                fs |= FontStyle.Italic;

            return fs;
        }

        /// <summary>
        /// Reads the number before pt with the current culture, so 10pt gives 10; text without pt,
        /// such as 10, falls back to 8.5.
        /// </summary>
        public static float GetFontSizeFromRDL(string size)
        {
            int idx = size.IndexOf("pt");

            if (idx != -1)
                return (float)Convert.ToDouble(size.Substring(0, idx));

            return 8.5F;
        }

        /// <summary>
        /// Command text of the loaded reader's ReportData dataset, or an empty string when it is
        /// absent; GetMultiMatrixCommandText does the same for MultiMatrixDS.
        /// </summary>
        public string GetCommandText()
        {
            DataSets ds = this.m_reader.DataSets.Find(delegate(DataSets ds1) { return ds1.Name == "ReportData"; });
            if (ds != null)
            {
                return ds.Query.CommandText;
            }
            return string.Empty;
        }

        public string GetMultiMatrixCommandText()
        {
            DataSets ds = this.m_reader.DataSets.Find(delegate(DataSets ds1) { return ds1.Name == "MultiMatrixDS"; });
            if (ds != null)
            {
                return ds.Query.CommandText;
            }
            return string.Empty;
        }

        /// <summary>
        /// Appends the Main and Total tables from SetSelectedFields after any existing sections. On
        /// an otherwise empty document this puts Main at index 0 and Total at index 1, the layout
        /// GetTotalDataCells and GetTotalDataCell rely on for tables.
        /// </summary>
        public void CreateDefaultTable()
        {
            foreach (IData dataSection in this.SetSelectedFields())
            {
                m_datasection.Add(dataSection);
            }
        }

        /// <summary>
        /// Filters of the first section; at least one section is needed, since DataSections[0] on
        /// an empty list throws. A first section that is neither Matrix nor Table gives a new empty
        /// list that is not stored anywhere.
        /// </summary>
        public List<Filters> GetFilter()
        {
            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).Filters;
            }
            else if (DataSections[0] is Table)
            {
                return (DataSections[0] as Table).Filters;
            }
            return new List<Filters>();
        }

        /// <summary>
        /// Only a matrix first section has sorting, and anything else gives an empty list; at least
        /// one section is needed.
        /// </summary>
        public List<Sorting> GetSort()
        {
            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).GetSorting();
            }
            return new List<Sorting>();
        }

        /// <summary>
        /// Only a table first section can report a sub-report: the loop looks at the second detail
        /// row and stops at the first item whose FormatType is SubReport. No sections, a matrix,
        /// fewer than two detail rows or any exception give false; a first section that is not a
        /// Table raises such an exception.
        /// </summary>
        public bool HasSubReport()
        {
            bool hasSubReport = false;

            try
            {
                if (DataSections.Count > 0)
                {
                    IData dataSection = DataSections[0];

                    if (dataSection is Matrix)
                    {
                        //matrices don't have sub details
                        return false;
                    }
                    else
                    {
                        TableDetail details = (dataSection as Table).TableDetail;

                        if (details.TableRows.Count > 1 && details.TableRows[1].ReportItems.Count > 0)
                        {
                            for (int i = 0; i < details.TableRows[1].ReportItems.Count && hasSubReport == false; i++)
                            {
                                if (details.TableRows[1].ReportItems[i].FormatType == FormatType.SubReport)
                                    hasSubReport = true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                hasSubReport = false;
            }

            return hasSubReport;
        }

        /// <summary>
        /// HasSubTotal, HasGroupBy and HasColumnGrouping ask only a matrix first section; no
        /// sections or a table give false.
        /// </summary>
        public bool HasSubTotal()
        {
            if (DataSections.Count == 0)
                return false;

            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).HasSubtotal();
            }
            return false;
        }

        /// <summary>
        /// The multi-matrix variants guard only against an empty list; an index outside
        /// DataSections throws ArgumentOutOfRangeException.
        /// </summary>
        public bool HasMultiMatrixSubTotal(int section)
        {
            if (DataSections.Count == 0)
                return false;

            if (DataSections[section] is Matrix)
            {
                return (DataSections[section] as Matrix).HasSubtotal();
            }
            return false;
        }

        public bool HasGroupBy()
        {
            if (DataSections.Count == 0)
                return false;

            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).HasGroupBy();
            }
            return false;
        }

        public bool HasMultiMatrixGroupBy(int section)
        {
            if (DataSections.Count == 0)
                return false;

            if (DataSections[section] is Matrix)
            {
                return (DataSections[section] as Matrix).HasGroupBy();
            }
            return false;
        }

        public bool HasColumnGrouping()
        {
            if (DataSections.Count == 0)
                return false;
            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).HasColumnGrouping();
            }
            return false;
        }

        public bool HasMultiMatrixColumnGrouping(int section)
        {
            if (DataSections.Count == 0)
                return false;
            if (DataSections[section] is Matrix)
            {
                return (DataSections[section] as Matrix).HasColumnGrouping();
            }
            return false;
        }

        /// <summary>
        /// Collects into one new list the fields of every dataset in DataSetField whose name,
        /// uppercased with the current culture, is REPORTDATA.
        /// </summary>
        public List<Field> GetFields()
        {
            List<Field> fields = new List<Field>();

            foreach (DataSets ds in this.m_datasets)
            {
                if (ds.Name.ToUpper() == "REPORTDATA")
                {
                    foreach (Field f in ds.Fields)
                    {
                        fields.Add(f);
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// Same as GetFields, for datasets named MultiMatrixDS in any case.
        /// </summary>
        public List<Field> GetMultiMatrixFields()
        {
            List<Field> fields = new List<Field>();

            foreach (DataSets ds in this.m_datasets)
            {
                if (ds.Name.ToUpper() == "MULTIMATRIXDS")
                {
                    foreach (Field f in ds.Fields)
                    {
                        fields.Add(f);
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// The column grouping name and the group-by lists come only from a matrix section;
        /// otherwise the result is an empty string or a new empty list.
        /// </summary>
        public string GetColumnGroupingName()
        {
            if (DataSections.Count == 0)
                return string.Empty;
            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).GetColumnGroupingName();
            }
            return string.Empty;
        }

        public string GetMultiMatrixColumnGroupingName(int section)
        {
            if (DataSections.Count == 0)
                return string.Empty;
            if (DataSections[section] is Matrix)
            {
                return (DataSections[section] as Matrix).GetColumnGroupingName();
            }
            return string.Empty;
        }

        public List<string> GetGroupByCollection()
        {
            if (DataSections.Count == 0)
                return new List<string>();
            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).GetGroupByCollection();
            }
            return new List<string>();
        }

        public List<string> GetMultiMatrixGroupByCollection(int section)
        {
            if (DataSections.Count == 0)
                return new List<string>();
            if (DataSections[section] is Matrix)
            {
                return (DataSections[section] as Matrix).GetGroupByCollection();
            }
            return new List<string>();
        }

        public List<string> GetGroupByParentCollection()
        {
            if (DataSections.Count == 0)
                return new List<string>();
            if (DataSections[0] is Matrix)
            {
                return (DataSections[0] as Matrix).GetGroupByParentCollection();
            }
            return new List<string>();
        }

        public List<string> GetMultiMatrixGroupByParentCollection(int section)
        {
            if (DataSections.Count == 0)
                return new List<string>();
            if (DataSections[section] is Matrix)
            {
                return (DataSections[section] as Matrix).GetGroupByParentCollection();
            }
            return new List<string>();
        }

        /// <summary>
        /// These getters pass straight to the first section, or to the given section for the
        /// MultiMatrix variants, with no emptiness check, so DataSections must hold that index.
        /// </summary>
        public List<ReportItem> GetHeaderCells()
        {
           return DataSections[0].GetHeaderCells();
        }

        public List<ReportItem> GetMultiMatrixHeaderCells(int section)
        {
            return DataSections[section].GetHeaderCells();
        }

        public List<ReportItem> GetDataCells()
        {
            return DataSections[0].GetDataCells();
        }

        public List<ReportItem> GetMultiMatrixDataCells(int section)
        {
            return DataSections[section].GetDataCells();
        }

        public ReportItem GetDataCell(int colIndex)
        {
            return DataSections[0].GetDataCell(colIndex);
        }

        public ReportItem GetMultiMatrixDataCell(int colIndex, int section)
        {
            return DataSections[section].GetDataCell(colIndex);
        }

        /// <summary>
        /// For a table layout the totals live in the second section, the Total table that
        /// CreateDefaultTable adds after Main; a matrix holds its own totals. Any other first
        /// section gives null.
        /// </summary>
        public List<ReportItem> GetTotalDataCells()
        {
            if (DataSections[0] is Matrix)
            {
                return DataSections[0].GetTotalDataCells();
            }
            else if (DataSections[0] is Table)
            {
                return DataSections[1].GetTotalDataCells();
            }
            return null;
        }

        public List<ReportItem> GetMultiMatrixTotalDataCells(int section)
        {
            if (DataSections[section] is Matrix)
            {
                return DataSections[section].GetTotalDataCells();
            }
            return null;
        }

        public string GetColumnWidth(int index)
        {
            return DataSections[0].GetColumnWidth(index);
        }

        public string GetMultiMatrixColumnWidth(int index, int section)
        {
            return DataSections[section].GetColumnWidth(index);
        }

        public ReportItem GetHeaderCell(int colIndex)
        {
            return DataSections[0].GetHeaderCell(colIndex);
        }

        public ReportItem GetMultiMatrixHeaderCell(int colIndex, int section)
        {
            return DataSections[section].GetHeaderCell(colIndex);
        }

        public Style GetStyle()
        {
            return DataSections[0].GetStyle();
        }

        public Style GetMultiMatrixStyle(int section)
        {
            return DataSections[section].GetStyle();
        }


        public string GetHeaderHeight()
        {
            return DataSections[0].GetHeaderHeight();
        }

        public string GetMultiMatrixHeaderHeight(int section)
        {
            return DataSections[section].GetHeaderHeight();
        }

        public string GetDataHeight()
        {
            return DataSections[0].GetDataHeight();
        }

        public string GetMultiMatrixDataHeight(int section)
        {
            return DataSections[section].GetDataHeight();
        }



        public bool GetFixedHeader(int colIndex)
        {
            return DataSections[0].GetFixedHeader(colIndex);
        }

        public bool GetMultiMatrixFixedHeader(int colIndex, int section)
        {
            return DataSections[section].GetFixedHeader(colIndex);
        }

        /// <summary>
        /// Same section choice as GetTotalDataCells, for one column.
        /// </summary>
        public ReportItem GetTotalDataCell(int colIndex)
        {
            if (DataSections[0] is Matrix)
            {
                return DataSections[0].GetTotalDataCell(colIndex);
            }
            else if (DataSections[0] is Table)
            {
                return DataSections[1].GetTotalDataCell(colIndex);
            }
            return null;
        }

        public ReportItem GetMultiMatrixTotalDataCell(int colIndex, int section)
        {
            if (DataSections[section] is Matrix)
            {
                return DataSections[section].GetTotalDataCell(colIndex);
            }
            return null;
        }

        /// <summary>
        /// Replaces the contents of the existing DataSections list in place, keeping the same list
        /// object, with the given sections in their order.
        /// </summary>
        public void SaveGridProperties(List<IData> gridsData)
        {
            if (DataSections != null)
                DataSections.Clear();

            foreach (IData dataSection in gridsData)
            {
                DataSections.Add(dataSection);
            }
        }

        /// <summary>
        /// True when any filter's data column name equals the enum member name exactly.
        /// </summary>
        public bool SupportsFilterParameters(FilterTypes filterType)
        {
            string paramString = filterType.ToString();
            return (GetFilter().Find(delegate(Filters filter) { return filter.GetDataColumnName() == paramString; }) != null);
        }

        public List<string> GetSortableFields()
        {
            return new List<string>();
        }

        /// <summary>
        /// Joins the sort of each row grouping of a matrix first section as name and direction
        /// pairs separated by commas, skipping groups whose sort name is null. Two sorted groups
        /// give n1 d1, n2 d2. A non-matrix section, or no sorted group, gives an empty string.
        /// </summary>
        public string GetSortBy()
        {
            StringBuilder strSortBy = new StringBuilder();
            if (DataSections[0] is Matrix)
            {
                foreach (RowGrouping groups in (DataSections[0] as Matrix).RowGroupings)
                {
                    string sortExp = groups.DynamicRows.Sort.GetSortExpressionName();
                    if (sortExp != null)
                    {
                        strSortBy.Append(sortExp);
                        strSortBy.Append(" ");
                        strSortBy.Append(groups.DynamicRows.Sort.GetSQLDirection());
                        strSortBy.Append(", ");
                    }
                }
            }

            // Drops the trailing comma and space left by the last appended pair.
            if (strSortBy.ToString() != string.Empty)
                strSortBy.Remove(strSortBy.Length - ", ".Length, ", ".Length);

            return strSortBy.ToString();
        }

        /// <summary>
        /// Same as GetSortBy, for the section at the given index.
        /// </summary>
        public string GetMultiMatrixSortBy(int section)
        {
            StringBuilder strSortBy = new StringBuilder();
            if (DataSections[section] is Matrix)
            {
                foreach (RowGrouping groups in (DataSections[section] as Matrix).RowGroupings)
                {
                    string sortExp = groups.DynamicRows.Sort.GetSortExpressionName();
                    if (sortExp != null)
                    {
                        strSortBy.Append(sortExp);
                        strSortBy.Append(" ");
                        strSortBy.Append(groups.DynamicRows.Sort.GetSQLDirection());
                        strSortBy.Append(", ");
                    }
                }
            }

            if (strSortBy.ToString() != string.Empty)
                strSortBy.Remove(strSortBy.Length - ", ".Length, ", ".Length);

            return strSortBy.ToString();
        }

        /// <summary>
        /// The pre-filter text leaves out the cost and duration names listed in
        /// GetFilterExpression, and the post-filter text holds only those.
        /// </summary>
        public string GetPreFilterExpression()
        {
            return this.GetFilterExpression(FilterExpressionType.preFilter);
        }

        public string GetPostFilterExpression()
        {
            return this.GetFilterExpression(FilterExpressionType.postFilter);
        }

        /// <summary>
        /// Concatenates the pre-filter text and then the post-filter text, with nothing placed
        /// between them.
        /// </summary>
        public string GetAllFilterExpression()
        {
            return this.GetFilterExpression(FilterExpressionType.preFilter) + this.GetFilterExpression(FilterExpressionType.postFilter);
        }

        /// <summary>
        /// Data column names of the filters that have one, in filter order; filters with an empty
        /// column name are not listed.
        /// </summary>
        public List<string> GetFilterNames()
        {
            List<string> ord = new List<string>();

            foreach (Filters filter in this.GetFilter())
            {
                string filterName = filter.GetDataColumnName();
                if (filterName == string.Empty)
                {
                    filterName = filter.Expression;
                }
                else
                {
                    ord.Add(filterName);
                }
            }

            return ord;
        }

        /// <summary>
        /// Builds a filter string from the first section's filters, joined with AND. A filter's
        /// name is its data column name, or its Expression when the column name is empty. Names
        /// matching an entry of the list below, ignoring case, are post-filters and the rest are
        /// pre-filters; this call keeps only the requested kind, and TopN filters never appear.
        /// </summary>
        private string GetFilterExpression(FilterExpressionType filterExpType)
        {
            StringBuilder strFilterBuilder = new StringBuilder();

            string[] list = { "cost", "duration", "holdduration", "queueduration" };

            bool fieldFound = false;

            foreach (Filters filter in this.GetFilter())
            {
                fieldFound = false;

                string filterName = filter.GetDataColumnName();
                if (filterName == string.Empty)
                {
                    filterName = filter.Expression;
                }
                  
                foreach (string cc in list)
                {
                    if (cc.ToLower() == filterName.ToLower())
                    {
                        fieldFound = true;
                        break;
                    }
                }

                if (filterExpType == FilterExpressionType.preFilter && fieldFound)
                {
                    continue;
                }
                else if (filterExpType == FilterExpressionType.postFilter && !fieldFound)
                {
                    continue;
                }

                // An In filter splits its value on commas. GUID-shaped parts are wrapped in
                // Convert('...','System.Guid'), and other parts are quoted with embedded quotes
                // doubled. Site with the value a,O'Brien gives Site, the operator text, then
                // ('a','O''Brien').
                if (filter.Operator == Operator.In)
                {
                    strFilterBuilder.Append(filterName);
                    strFilterBuilder.Append(" ");
                    strFilterBuilder.Append(filter.GetOperator());
                    strFilterBuilder.Append(" (");
                    char[] delimiters = { ',' };
                    string candidate = string.Empty;
                    string[] splits = filter.Value.Split(delimiters);
                    for (int i = 0; i < splits.Length; i++)
                    {
                        Guid guid = Guid.Empty;
                        if (IsGuid(splits[i], out guid))
                        {
                            strFilterBuilder.Append("Convert('" + splits[i] + "','System.Guid'),");
                        }
                        else
                        {
                            candidate = splits[i];
                            candidate = candidate.Replace("'", "''");
                            strFilterBuilder.Append("'" + candidate + "',");
                        }
                    }
                    // Split returns at least one part and every part is appended with a trailing
                    // comma, so this removes the comma after the last one.
                    if (strFilterBuilder.ToString().EndsWith(","))
                    {
                        strFilterBuilder = strFilterBuilder.Remove(strFilterBuilder.Length - 1, 1);
                    }
                    strFilterBuilder.Append(")");

                    strFilterBuilder.Append(" AND ");
                }
                else if (filter.Operator != Operator.TopN)
                {
                    // Other operators except TopN compare against one quoted value with embedded
                    // quotes doubled; a null Value appends nothing and yields two bare quotes.
                    strFilterBuilder.Append(filterName);
                    strFilterBuilder.Append(" ");
                    strFilterBuilder.Append(filter.GetOperator());
                    strFilterBuilder.Append(" '");
                    strFilterBuilder.Append(filter.Value == null ? null : filter.Value.Replace("'", "''"));
                    strFilterBuilder.Append("' AND ");
                }
            }

            // Removes the final AND joiner; with no matching filters the result is an empty
            // string.
            if (strFilterBuilder.ToString().EndsWith(" AND "))
            {
                strFilterBuilder.Remove(strFilterBuilder.Length - " AND ".Length, " AND ".Length);


            }
            return strFilterBuilder.ToString();
        }

        /// <summary>
        /// Returns false and Guid.Empty for null or non-matching text; only text that passes the
        /// isGuid pattern goes on to be parsed.
        /// </summary>
        internal static bool IsGuid(string candidate, out Guid output)
        {
            bool isValid = false;
            output = Guid.Empty;

            // A string is treated as a Guid only when it matches the full pattern, with or without
            // braces, before it is parsed. TryParse rejects a match that has only one brace.
            if (candidate != null)
                if (isGuid.IsMatch(candidate))
            {
                isValid = Guid.TryParse(candidate, out output);
            }
            return isValid;
        }

        /// <summary>
        /// Adds a filter to the first section's filter list. The operation is parsed as an Operator
        /// member name, case-sensitive, and numeric text is accepted too; anything unparsable
        /// becomes Equal. A TopN value gets a leading = when it has none, so 10 becomes =10, which
        /// GetTopN strips again.
        /// </summary>
        public void AddFilterExpression(string name, string operation, string value)
        {
            List<Filters> filters = GetFilter();
            Filters newFilter = new Filters();
            try
            {
                newFilter.Operator = (Operator)Enum.Parse(typeof(Operator), operation);
            }
            catch
            {
                newFilter.Operator = Operator.Equal;
            }
            if (newFilter.Operator == Operator.TopN && value.Length > 0 && value.Substring(0, 1) != "=")
            {
                value = "=" + value;
            }
            newFilter.Value = value;
            newFilter.Expression = name;
            filters.Add(newFilter);
        }

        /// <summary>
        /// Only a matrix first section is cleared, by giving it a new empty filter list; a table
        /// keeps its filters.
        /// </summary>
        public void ClearFilterExpression()
        {
            if (DataSections[0] is Matrix)
            {
                (DataSections[0] as Matrix).Filters = new List<Filters>();
            }
        }

        /// <summary>
        /// Sorting is added only to a matrix first section; other section types ignore the call.
        /// </summary>
        public void AddSortExpression(string name, Direction direction)
        {
            if (DataSections[0] is Matrix)
            {
                (DataSections[0] as Matrix).AddSortExpression(name, direction);
            }
        }

        /// <summary>
        /// Value of the first TopN filter without its first character, so =10 gives 10; returns 0
        /// when there is no TopN filter. Text that is not an integer after that character throws
        /// FormatException.
        /// </summary>
        public int GetTopN()
        {
            foreach (Filters filter in this.GetFilter())
            {
                if (filter.Operator == Operator.TopN)
                {
                    return Convert.ToInt32(filter.Value.Remove(0, 1));
                }
            }
            return 0;
        }

        /// <summary>
        /// Sub-total title of a matrix first section, or an empty string for other section types.
        /// </summary>
        public string GetSubTotalText()
        {
            string subTotalTitle = string.Empty;
            if (DataSections[0] is Matrix)
            {
                subTotalTitle = (DataSections[0] as Matrix).GetSubTotalText();
            }
            return subTotalTitle;
        }

        public string GetMultiMatrixSubTotalText(int section)
        {
            string subTotalTitle = string.Empty;
            if (DataSections[section] is Matrix)
            {
                subTotalTitle = (DataSections[section] as Matrix).GetSubTotalText();
            }
            return subTotalTitle;
        }

        /// <summary>
        /// Removes the named column from the first section; the MultiMatrix variant works on the
        /// given section.
        /// </summary>
        public void RemoveColumn(string name)
        {
            DataSections[0].RemoveColumn(name);
        }

        public void RemoveMultiMatrixColumn(string name, int section)
        {
            DataSections[section].RemoveColumn(name);
        }

        /// <summary>
        /// The pattern accepts only the 8-4-4-4-12 hex form, optionally in a matching pair of
        /// braces, and is anchored at both ends.
        /// </summary>
        private static Regex isGuid = new Regex(@"^(\{){0,1}[0-9a-fA-F]{8}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{4}\-[0-9a-fA-F]{12}(?(1)\})$", RegexOptions.Compiled);
    }
}
