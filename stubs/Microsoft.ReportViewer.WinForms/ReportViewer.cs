// Stand-in for the ReportViewer WinForms control (Microsoft.Reporting.WinForms). The report
// engine itself is not rebuilt: LocalReport keeps the RDL definition, reads its parameters,
// takes parameter values and data sources, and "renders" the data sources' rows as plain text
// (CSV); the viewer control shows the report's name, parameters and row counts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }
    public enum ParameterDataType { String, Boolean, DateTime, Integer, Float }
    public enum ZoomMode { Percent, PageWidth, FullPage }
    public enum DisplayMode { Normal, PrintLayout }
    public enum ParameterState { HasValidValue, MissingValidValue }

    public class ReportParameter
    {
        public ReportParameter() { }
        public ReportParameter(string name) { Name = name; }
        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }
        public ReportParameter(string name, string value, bool visible) : this(name, value) { Visible = visible; }
        public ReportParameter(string name, string[] values) : this(name) { Values.AddRange(values); }
        public ReportParameter(string name, string[] values, bool visible) : this(name, values) { Visible = visible; }
        public string Name { get; set; }
        public System.Collections.Specialized.StringCollection Values { get; } = new System.Collections.Specialized.StringCollection();
        public bool Visible { get; set; } = true;
    }
    internal static class StringCollectionExt { public static void AddRange(this System.Collections.Specialized.StringCollection c, IEnumerable<string> v) { foreach (var s in v) c.Add(s); } }

    public class ReportParameterInfo
    {
        public string Name { get; internal set; }
        public string Prompt { get; internal set; }
        public ParameterDataType DataType { get; internal set; }
        public bool Nullable { get; internal set; }
        public bool AllowBlank { get; internal set; }
        public bool MultiValue { get; internal set; }
        public bool Visible { get; internal set; } = true;
        public IList<string> Values { get; internal set; } = new List<string>();
        /// <summary>A parameter with a prompt is asked of the user.</summary>
        public bool PromptUser => !string.IsNullOrEmpty(Prompt);
        /// <summary>Valid once it holds a value, or may stay empty.</summary>
        public ParameterState State => Values.Count > 0 || Nullable || AllowBlank ? ParameterState.HasValidValue : ParameterState.MissingValidValue;
    }
    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
        public ReportParameterInfo this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }
    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name] => this.FirstOrDefault(d => d.Name == name);
    }

    public class RenderingExtension
    {
        internal RenderingExtension(string name, string localizedName) { Name = name; LocalizedName = localizedName; }
        public string Name { get; }
        public string LocalizedName { get; }
        public bool Visible { get; internal set; } = true;
    }

    public class Warning { public string Code { get; internal set; } public string Message { get; internal set; } public string ObjectName { get; internal set; } public string ObjectType { get; internal set; } public Severity Severity { get; internal set; } }
    public enum Severity { Warning, Error }

    public class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(string path, IList<string> names, ReportParameterInfoCollection p) { ReportPath = path; DataSourceNames = names; Parameters = p; }
        public string ReportPath { get; }
        public IList<string> DataSourceNames { get; }
        public ReportParameterInfoCollection Parameters { get; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }
    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class ReportExportEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ReportExportEventArgs(RenderingExtension extension) { Extension = extension; }
        public RenderingExtension Extension { get; }
        public string DeviceInfo { get; set; }
    }
    public delegate void ExportEventHandler(object sender, ReportExportEventArgs e);

    public class LocalReportProcessingException : Exception { public LocalReportProcessingException(string message) : base(message) { } }

    /// <summary>A report processed on this machine from an RDL definition.</summary>
    public class LocalReport
    {
        private XDocument m_definition;
        private readonly Dictionary<string, string[]> m_values = new Dictionary<string, string[]>();
        private readonly Dictionary<string, XDocument> m_subreports = new Dictionary<string, XDocument>();
        private static readonly RenderingExtension[] s_extensions = { new RenderingExtension("Excel", "Excel"), new RenderingExtension("PDF", "PDF"), new RenderingExtension("WORD", "Word") };
        public string ReportPath { get; set; }
        public string ReportEmbeddedResource { get; set; }
        public string DisplayName { get; set; }
        public bool EnableHyperlinks { get; set; }
        public bool EnableExternalImages { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public event SubreportProcessingEventHandler SubreportProcessing;
        internal event EventHandler Changed;

        public void LoadReportDefinition(Stream stream) { m_definition = XDocument.Load(stream); m_values.Clear(); }
        public void LoadReportDefinition(TextReader reader) { m_definition = XDocument.Load(reader); m_values.Clear(); }
        public void LoadSubreportDefinition(string reportName, Stream stream) { m_subreports[reportName] = XDocument.Load(stream); }
        public void LoadSubreportDefinition(string reportName, TextReader reader) { m_subreports[reportName] = XDocument.Load(reader); }
        public void AddFullTrustModuleInSandboxAppDomain(System.Security.Policy.StrongName assemblyName) { }
        public void SetBasePermissionsForSandboxAppDomain(System.Security.PermissionSet permissions) { }
        public void ExecuteReportInCurrentAppDomain(System.Security.Policy.Evidence evidence) { }
        public RenderingExtension[] ListRenderingExtensions() => s_extensions;

        private XDocument Definition()
        {
            if (m_definition == null && !string.IsNullOrEmpty(ReportPath) && File.Exists(ReportPath)) m_definition = XDocument.Load(ReportPath);
            return m_definition;
        }
        /// <summary>The ReportParameter elements of the definition, with the values set so far (or their defaults).</summary>
        public ReportParameterInfoCollection GetParameters()
        {
            var list = new List<ReportParameterInfo>();
            var doc = Definition();
            if (doc != null)
                foreach (var p in doc.Descendants().Where(e => e.Name.LocalName == "ReportParameter"))
                {
                    string name = (string)p.Attribute("Name");
                    string Child(string n) => p.Elements().FirstOrDefault(e => e.Name.LocalName == n)?.Value;
                    Enum.TryParse(Child("DataType") ?? "String", out ParameterDataType type);
                    var defaults = p.Descendants().Where(e => e.Name.LocalName == "Value" && e.Parent?.Name.LocalName == "Values" && e.Parent.Parent?.Name.LocalName == "DefaultValue").Select(e => e.Value).ToList();
                    list.Add(new ReportParameterInfo
                    {
                        Name = name, Prompt = Child("Prompt"), DataType = type,
                        Nullable = Child("Nullable") == "true", AllowBlank = Child("AllowBlank") == "true", MultiValue = Child("MultiValue") == "true",
                        Visible = Child("Hidden") != "true",
                        Values = m_values.TryGetValue(name, out var v) ? v.ToList() : defaults
                    });
                }
            return new ReportParameterInfoCollection(list);
        }
        public void SetParameters(ReportParameter parameter) => SetParameters(new[] { parameter });
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            var known = new HashSet<string>(GetParameters().Select(p => p.Name));
            foreach (var p in parameters)
            {
                if (Definition() != null && !known.Contains(p.Name)) throw new ArgumentException("The report has no parameter named " + p.Name);
                m_values[p.Name] = p.Values.Cast<string>().ToArray();
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }
        public void Refresh() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>Writes each data source as CSV (header and rows): the stand-in's only output, whatever the format asked.</summary>
        public byte[] Render(string format) => Render(format, null, out _, out _, out _, out _, out _);
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            var sb = new StringBuilder();
            foreach (var ds in DataSources)
            {
                sb.AppendLine(ds.Name);
                if (ds.Value is DataTable t)
                {
                    sb.AppendLine(string.Join(",", t.Columns.Cast<DataColumn>().Select(c => Csv(c.ColumnName))));
                    foreach (DataRow r in t.Rows) sb.AppendLine(string.Join(",", r.ItemArray.Select(v => Csv(Convert.ToString(v)))));
                }
            }
            mimeType = "text/csv"; encoding = "utf-8"; fileNameExtension = "csv"; streams = new string[0]; warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(sb.ToString());
        }
        private static string Csv(string s) => s.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        internal void RaiseSubreport(string path) => SubreportProcessing?.Invoke(this, new SubreportProcessingEventArgs(path, new List<string>(), GetParameters()));
    }

    /// <summary>The strings the viewer shows, which a program may replace.</summary>
    public interface IReportViewerMessages
    {
        string BackButtonToolTip { get; } string BackMenuItemText { get; } string ChangeCredentialsText { get; } string CurrentPageTextBoxToolTip { get; }
        string DocumentMapButtonToolTip { get; } string DocumentMapMenuItemText { get; } string ExportButtonToolTip { get; } string ExportMenuItemText { get; }
        string FalseValueText { get; } string FindButtonText { get; } string FindButtonToolTip { get; } string FindNextButtonText { get; } string FindNextButtonToolTip { get; }
        string FirstPageButtonToolTip { get; } string LastPageButtonToolTip { get; } string NextPageButtonToolTip { get; } string NoMoreMatches { get; }
        string NullCheckBoxText { get; } string NullCheckBoxToolTip { get; } string NullValueText { get; } string PageOf { get; } string PageSetupButtonToolTip { get; }
        string PageSetupMenuItemText { get; } string ParameterAreaButtonToolTip { get; } string PasswordPrompt { get; } string PreviousPageButtonToolTip { get; }
        string PrintButtonToolTip { get; } string PrintLayoutButtonToolTip { get; } string PrintLayoutMenuItemText { get; } string PrintMenuItemText { get; }
        string ProgressText { get; } string RefreshButtonToolTip { get; } string RefreshMenuItemText { get; } string SearchTextBoxToolTip { get; } string SelectAValue { get; }
        string SelectAll { get; } string StopButtonToolTip { get; } string StopMenuItemText { get; } string TextNotFound { get; } string TotalPagesToolTip { get; }
        string TrueValueText { get; } string UserNamePrompt { get; } string ViewReportButtonText { get; } string ViewReportButtonToolTip { get; } string ZoomControlToolTip { get; }
        string ZoomMenuItemText { get; } string ZoomToPageWidth { get; } string ZoomToWholePage { get; }
    }

    /// <summary>The viewer control: a tool bar (refresh, export) over a text view of the report's parameters and data.</summary>
    public class ReportViewer : UserControl
    {
        private readonly ToolStrip m_bar = new ToolStrip();
        private readonly TextBox m_view = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both };
        private LocalReport m_local = new LocalReport();
        public ReportViewer()
        {
            Controls.Add(m_view); Controls.Add(m_bar);
            m_bar.Items.Add("Refresh", null, (s, e) => RefreshReport());
            var export = new ToolStripDropDownButton("Export");
            export.DropDownOpening += (s, e) =>
            {
                export.DropDownItems.Clear();
                foreach (var x in LocalReport.ListRenderingExtensions().Where(x => x.Visible)) export.DropDownItems.Add(x.LocalizedName, null, (a, b) => ExportDialog(x));
            };
            m_bar.Items.Add(export);
            m_local.Changed += (s, e) => ShowReport();
        }
        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport => m_local;
        public bool ShowToolBar { get => m_bar.Visible; set => m_bar.Visible = value; }
        public bool ShowParameterPrompts { get; set; } = true;
        public bool ShowExportButton { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;
        public int CurrentPage { get; private set; }
        public ZoomMode ZoomMode { get; set; }
        public int ZoomPercent { get; set; } = 100;
        public IReportViewerMessages Messages { get; set; }
        public event ExportEventHandler ReportExport;
        public event EventHandler RenderingComplete;
        public void Reset() { m_local = new LocalReport(); m_local.Changed += (s, e) => ShowReport(); CurrentPage = 0; m_view.Text = ""; }
        public void RefreshReport() { ShowReport(); CurrentPage = 1; RenderingComplete?.Invoke(this, EventArgs.Empty); }
        private void ShowReport()
        {
            var sb = new StringBuilder();
            sb.AppendLine(m_local.DisplayName ?? "");
            foreach (var p in m_local.GetParameters()) sb.AppendLine(p.Name + ": " + string.Join(", ", p.Values));
            foreach (var d in m_local.DataSources) sb.AppendLine(d.Name + ": " + ((d.Value as DataTable)?.Rows.Count ?? 0) + " rows");
            m_view.Text = sb.ToString();
        }
        private void ExportDialog(RenderingExtension x)
        {
            var e = new ReportExportEventArgs(x);
            ReportExport?.Invoke(this, e);
            if (e.Cancel) return;
            using (var d = new SaveFileDialog { FileName = (m_local.DisplayName ?? "report") + ".csv" })
                if (d.ShowDialog(this) == DialogResult.OK) File.WriteAllBytes(d.FileName, m_local.Render(x.Name));
        }
    }
}
