/*
 * Defines the event-argument payload classes that the reporting designer's parts pass to each
 * other when files, fonts, columns, expressions, previews, validation messages, logging and
 * exports change hands. Each class derives from EventArgs and mostly holds plain get/set
 * properties. A raiser fills them through a constructor or setters and a handler reads them, and a
 * settable flag such as Cancel can also be written by a handler for the raiser to check after the
 * event returns. No state is shared between classes, and lists, streams and objects handed in are
 * stored as the same references, so both sides see later changes to them. A few classes seed
 * defaults worth knowing, such as -1 column positions, a server-save flag that starts true and
 * empty lists created up front.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.RDL;

using System.Drawing;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.DirectoryServices;
using jaltaRen.Reporting.Enum;

namespace jaltaRen.Reporting.EventArg
{
    #region File Event Arguments

        #region File Action Event Arguments
        //-- File Event Arguments
        public class SaveFontEventArgs : EventArgs
        {
            private System.Drawing.Font m_font;
            private Control m_control;

            /// <summary>
            /// The font is fixed at construction and exposed read-only, while the control starts
            /// null and can only be filled through its setter.
            /// </summary>
            public SaveFontEventArgs(Font font)
            {
                m_font = font;
            }

            public Font font
            {
                get { return m_font; }
            }

            public Control control
            {
                get { return m_control; }
                set { m_control = value; }
            }
        }

        
        /// <summary>
        /// Carries only a control, which stays null until set; the parameterless constructor is the
        /// only way to create it.
        /// </summary>
        public class OpenFontEventArgs : EventArgs
        {
            public Control m_control;

            public OpenFontEventArgs()
            {
                
            }
            
            public Control Control
            {
                get { return m_control; }
                set { m_control = value; }
            }
        }

        /// <summary>
        /// Filename may come from the constructor or be set later, and with the parameterless
        /// constructor it stays null. Cancel starts false and is settable, so a handler can write
        /// it for the raiser to read back once the event returns.
        /// </summary>
        public class OpenFileEventArgs : EventArgs
        {
            private string m_filename;
            private Boolean m_cancel;
            
            public OpenFileEventArgs(string filename)
            {
                m_filename = filename;
            }

            public OpenFileEventArgs()
            {
             
            }

            public string Filename
            {
                get { return m_filename; }
                set { m_filename = value; }
            }

            public Boolean Cancel
            {
                get { return m_cancel; }
                set { m_cancel = value; }
            }
        }
        
        public class SaveFileEventArgs : EventArgs
        {
            /// <summary>
            /// FileName and Title start as empty strings rather than null, so the parameterless
            /// form never yields a null name. Passing null to the string constructor still stores
            /// null.
            /// </summary>
            private string m_fileName = string.Empty;
            /// <summary>
            /// Server saving is on unless a caller switches it off, so code that never touches
            /// ServerSave reads true.
            /// </summary>
            private bool m_serversave = true;
            private string m_title = string.Empty;
            /// <summary>
            /// A save counts as New until SaveType is changed, so a reader that never sets it sees
            /// New.
            /// </summary>
            private jaltaRen.Reporting.Enum.enums.eSaveType m_saveType = jaltaRen.Reporting.Enum.enums.eSaveType.New;
            
            /// <summary>
            /// No list is created here, so GridProperties is null until assigned. The setter stores
            /// the caller's list reference, not a copy.
            /// </summary>
            private List<IData> m_gridProperty;
            /// <summary>
            /// Both flags start false.
            /// </summary>
            private Boolean m_cancel;
            private Boolean m_global;

            

            public Boolean Global
            {
                get { return m_global; }
                set { m_global = value; }
            }

            public Boolean Cancel
            {
                get { return m_cancel; }
                set { m_cancel = value; }
            }

            public SaveFileEventArgs() { }
            public SaveFileEventArgs(string filename)
            {
                m_fileName = filename;
            }

            public string FileName
            {
                get { return m_fileName; }
                set { m_fileName = value; }
            }
            
            public string Title
            {
                get { return m_title; }
                set { m_title = value; }
            }
            
            public bool ServerSave
            {
                get { return m_serversave; }
                set { m_serversave = value; }
            }

            public List<IData> GridProperties
            {
                get { return m_gridProperty; }
                set { m_gridProperty = value; }
            }

            public enums.eSaveType SaveType
            {
                get { return m_saveType; }
                set { m_saveType = value; }
            }

            



        }

        #endregion

        #region //-- Event Save Report Settings Arguments

        public class SaveReportSettingsEventArgs : EventArgs
        {
            private List<ReportProperties> m_rptProperty;

            /// <summary>
            /// Creates an empty list so handlers can add to RptProperty at once without a null
            /// check. Assigning RptProperty replaces it with the caller's list, which may be null.
            /// </summary>
            public SaveReportSettingsEventArgs()
            {
                m_rptProperty = new List<ReportProperties>();
            }

            public List<ReportProperties> RptProperty
            {
                get { return m_rptProperty; }
                set { m_rptProperty = value; }
            }
        }
        #endregion
    #endregion


    
    #region Preview Event Argument

    /// <summary>
    /// The stream and the file name both start null. The stream is held by reference, so its
    /// position and contents are whatever the setter's caller left, and this class neither rewinds
    /// nor disposes it.
    /// </summary>
    public class PreviewEventArgs : EventArgs
    {
        private System.IO.MemoryStream m_rdl;
        private string m_filename;

        public PreviewEventArgs()
        {

        }

        public System.IO.MemoryStream RDL
        {
            get { return m_rdl; }
            set { m_rdl = value; }
        }

        public string FileName
        {
            get { return m_filename; }
            set { m_filename = value; }
        }


    }

    /// <summary>
    /// Carries no data; only the raising of the event itself has meaning.
    /// </summary>
    public class PreviewRDLEventArgs : EventArgs
    {

    }

    #endregion

    #region Alternate Row Event Argument

    /// <summary>
    /// The row number is stored as given with no range check, so zero or negative values pass
    /// through unchanged.
    /// </summary>
    public class AlternateRowEventArgs : EventArgs
    {
        private int m_rowNumber;

        public AlternateRowEventArgs(int RowNumber)
        {
            m_rowNumber = RowNumber;
        }

        public int RowNumber
        {
            get { return m_rowNumber; }
            set { m_rowNumber = value; }
        }
    }

    #endregion

    #region Change Event Argument


    /// <summary>
    /// Message holds only what the constructor receives and may be replaced by a handler.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        private string m_msg;

        public StatusEventArgs(string msg)
        {
            m_msg = msg;
        }

        public string Message
        {
            get { return m_msg; }
            set { m_msg = value; }
        }
    }

    /// <summary>
    /// The parameterless form leaves ErrString null, so readers that display it should expect null
    /// as well as text.
    /// </summary>
    public class ErrorDisplayEventArgs : EventArgs
    {
        private string m_errString;

        public ErrorDisplayEventArgs()
        {
        }

        public ErrorDisplayEventArgs(string err)
        {
            m_errString = err;
        }

        public string ErrString
        {
            get { return m_errString; }
            set { m_errString = value; }
        }
    }
    #endregion

    #region Load Event Arguments


    public class LoadFileEventArgs : EventArgs
    {
        /// <summary>
        /// The data set and grid property start null, while AllFields starts as an empty list that
        /// can be filled without a null check.
        /// </summary>
        private DataSet m_ds;
        private List<string> m_allfields = new List<string>();
        private GridProperty m_gridProperty;
        private ReportProperties m_rptProperties;
        /// <summary>
        /// FileAction starts at the enum's zero value until set.
        /// </summary>
        private jaltaRen.Reporting.Enum.enums.eFileAction m_fileaction;

        /// <summary>
        /// Always creates a fresh ReportProperties, so ReportProperties is not null unless someone
        /// later sets it to null.
        /// </summary>
        public LoadFileEventArgs()
        {
            m_rptProperties = new ReportProperties();
        }

        /// <summary>
        /// Keeps the caller's object as given, so a null argument leaves ReportProperties null, and
        /// changes a handler makes show up in the caller's instance.
        /// </summary>
        public LoadFileEventArgs(ReportProperties rptProp)
        {
            m_rptProperties = rptProp;
        }
        public System.Data.DataSet ds
        {
            get { return m_ds; }
            set { m_ds = value; }
        }

        public List<string> AllFields
        {
            get { return m_allfields; }
            set { m_allfields = value; }
        }

        public GridProperty GridProperty
        {
            get { return m_gridProperty; }
            set { m_gridProperty = value; }
        }

        public ReportProperties ReportProperties
        {
            get { return m_rptProperties; }
            set { m_rptProperties = value; }
        }

        public enums.eFileAction FileAction
        {
            get { return m_fileaction; }
            set { m_fileaction = value; }
        }
    }

    #endregion

    #region FileName Event Argument

    /// <summary>
    /// FileNames is null with the parameterless form. The list constructor stores the caller's list
    /// reference, so later edits to that list are seen here.
    /// </summary>
    public class FileEventArgs : EventArgs
    {
        private List<string> m_fileName;

        public FileEventArgs() { }

        public FileEventArgs(List<string> filename)
        {
            m_fileName = filename;
        }

        public List<string> FileNames
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
    }

    #endregion

    #region Add Device Event Argument

    /// <summary>
    /// Carries no data beyond the event itself.
    /// </summary>
    public class AddDeviceEventArgs : EventArgs
    {
        public AddDeviceEventArgs()
        {
        }
    }
    #endregion

    #region Column Event Argument


    public class ColumnEventArgs : EventArgs
    {
        private EntityList mEntityList;
        /// <summary>
        /// The column position starts at -1, so code reading GridColumnPosition sees -1 unless a
        /// sender sets a real index.
        /// </summary>
        private int mGridColumnPosition = -1;
        private bool mUpdateExistingGridColumns;

        private bool mIsExpression;
        /// <summary>
        /// A new column is assumed by default while UpdateExistingGridColumns and IsExpression
        /// start false, so to describe anything else a sender has to set IsNewColumn to false.
        /// </summary>
        private bool mIsNewColumn = true;

        public ColumnEventArgs()
        {
        }

        
        /// <summary>
        /// The entity list is stored by reference; the parameterless form leaves it null.
        /// </summary>
        public ColumnEventArgs(EntityList entity)
        {
            mEntityList = entity;
        }

        public EntityList EntityList
        {
            get { return mEntityList; }
            set { mEntityList = value; }
        }

        public int GridColumnPosition
        {
            get { return mGridColumnPosition; }
            set { mGridColumnPosition = value; }
        }

        public bool UpdateExistingGridColumns
        {
            get { return mUpdateExistingGridColumns; }
            set { mUpdateExistingGridColumns = value; }
        }

        public bool IsExpression
        {
            get { return mIsExpression; }
            set { mIsExpression = value; }
        }

        public bool IsNewColumn
        {
            get { return mIsNewColumn; }
            set { mIsNewColumn = value; }
        }
    }
    #endregion

    #region Tab Index Event Argument

    /// <summary>
    /// ActiveTab starts at the enum's zero value when built with the parameterless form.
    /// </summary>
    public class TabIndexArgs : EventArgs
    {
        private jaltaRen.Reporting.Enum.enums.eActiveButtons _activeTab;

        public jaltaRen.Reporting.Enum.enums.eActiveButtons ActiveTab
        {
            get { return _activeTab; }
            set { _activeTab = value; }
        }

        public TabIndexArgs() { }
        public TabIndexArgs(jaltaRen.Reporting.Enum.enums.eActiveButtons activeTab)
        {
            _activeTab = activeTab;
        }
    }
    #endregion

    #region Add Expression Event Arguments

    public class AddExpressionEventArgs : EventArgs
    {
        /// <summary>
        /// Hides EventArgs.Empty with new. Instead of one shared instance, each read builds a fresh
        /// object with an empty expression and position -1, so a handler that changes it cannot
        /// affect other callers.
        /// </summary>
        public static new AddExpressionEventArgs Empty
        {
            get { return new AddExpressionEventArgs(); }
        }
        
        private string expression = string.Empty;
        /// <summary>
        /// The start column position defaults to -1.
        /// </summary>
        private int m_startGridColumnPosition = -1;

        public AddExpressionEventArgs() { }
        /// <summary>
        /// Values go through the property setters rather than the fields, and both setters store
        /// them as given. For example, ("A+B", 3) yields Expression "A+B" and
        /// StartGridColumnPosition 3, while a null expr leaves Expression null despite the
        /// empty-string default.
        /// </summary>
        public AddExpressionEventArgs(string expr, int col)
        {
            this.Expression = expr;
            this.StartGridColumnPosition = col;
        }

        public string Expression
        {
            get{return expression;}
            set {expression = value;}
        }

        public int StartGridColumnPosition
        {
            get { return m_startGridColumnPosition; }
            set { m_startGridColumnPosition = value; }
        }
    }
    #endregion

    #region PageHeader Event Arguments

    /// <summary>
    /// Pairs a name with a value; both are null with the parameterless form.
    /// </summary>
    public class PageHeaderEventArgs : EventArgs
    {
        private string m_name;
        private string m_value;

        public PageHeaderEventArgs() { }

        public PageHeaderEventArgs(string name, string value)
        {
            m_name = name;
            m_value = value;
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }
    #endregion

    #region Property Event Arguments

    /// <summary>
    /// Carries its own Sender property, separate from the sender argument a handler receives; it
    /// stays null with the parameterless form.
    /// </summary>
    public class PropertyEventArgs : EventArgs
    {
        private object m_sender;

        public PropertyEventArgs()
        {
        }

        public PropertyEventArgs(object sender)
        {
            m_sender = sender;
        }

        public object Sender
        {
            get { return m_sender; }
            set { m_sender = value; }
        }
    }

    #endregion

    #region Tracker Event Arguments

    /// <summary>
    /// Each constructor fills only one of the two members and leaves the other null, so a handler
    /// has to check which of Control and ControlName is set.
    /// </summary>
    public class TrackerEventArgs : EventArgs
    {

        private Control m_control;
        private string m_controlName;

        public TrackerEventArgs()
        {
        }

        public TrackerEventArgs(Control control)
        {
            m_control = control;
        }

        public TrackerEventArgs(string controlName)
        {
            m_controlName = controlName;
        }

        public Control Control
        {
            get { return m_control; }
            set { m_control = value; }
        }

        public string ControlName
        {
            get { return m_controlName; }
            set { m_controlName = value; }
        }
    }
    #endregion

    #region Visible Buttons Event Arguments

    /// <summary>
    /// Holds the selected item as a plain object, so readers have to test its runtime type before
    /// using it.
    /// </summary>
    public class GUIButtonsEventArgs : EventArgs
    {
        private Object m_controlSelected;

        public GUIButtonsEventArgs()
        {

        }

        public GUIButtonsEventArgs(Object controlSelected)
        {
            m_controlSelected = controlSelected;
        }

        public Object ControlSelected
        {
            get { return m_controlSelected; }
            set { m_controlSelected = value; }
        }

    }
    #endregion

    #region Table Properties Event Arguments

    /// <summary>
    /// With the parameterless form both colors are default(Color), which equals Color.Empty, and
    /// RowCount is 0.
    /// </summary>
    public class TablePropertyEventArgs : EventArgs
    {
        private Color m_altRowColor;
        private Color m_rowColor;
        private int m_rowCount;

        public TablePropertyEventArgs()
        {
        }

        public TablePropertyEventArgs(Color altRowColor, Color rowColor, int rowCount)
        {
            m_altRowColor = altRowColor;
            m_rowColor = rowColor;
            m_rowCount = rowCount;

        }

        public Color AltRowColor
        {
            get { return m_altRowColor; }
            set { m_altRowColor = value; }
        }

        public Color RowColor
        {
            get { return m_rowColor; }
            set { m_rowColor = value; }
        }

        public int RowCount
        {
            get { return m_rowCount; }
            set { m_rowCount = value; }
        }

    }
    #endregion
    #region Delete Event Arguments

    /// <summary>
    /// PKeys starts as an empty list, so an event with nothing added names no report keys. The
    /// setter can replace it, including with null.
    /// </summary>
    public class DeleteReportEventArgs : EventArgs
    {
        private List<Guid> m_pKeys = new List<Guid>();

        public DeleteReportEventArgs()
        {

        }

        public List<Guid> PKeys
        {
            get { return m_pKeys; }
            set { m_pKeys = value; }
        }

    }
    #endregion

    #region GridProperty Event Argument

    /// <summary>
    /// SelectedObject is an untyped reference and is null with the parameterless form.
    /// </summary>
    public class GridPropertyEventArgs : EventArgs
    {
        private Object m_selectedObject;

        public GridPropertyEventArgs()
        {
        }

        public GridPropertyEventArgs(Object selectedObject)
        {
            m_selectedObject = selectedObject;
        }

        public Object SelectedObject
        {
            get { return m_selectedObject; }
            set { m_selectedObject = value; }
        }


    }

    #endregion

    #region FontStyle Event Arguments

    public class FontEventArgs : EventArgs
    {
        private Boolean m_bold;
        private Boolean m_italic;
        private Font m_font;
        public System.Drawing.Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
        private System.Drawing.FontFamily m_fontfamily;
        public System.Drawing.FontFamily FontFamily
        {
            get { return m_fontfamily; }
            set { m_fontfamily = value; }
        }
        private float m_size;
        private string m_name;
        /// <summary>
        /// Alignment starts false and AlignmentType starts at HorizontalAlignment.Left, the enum's
        /// zero value; neither constructor sets them.
        /// </summary>
        private HorizontalAlignment m_type;
        private bool m_alignment;

        public FontEventArgs()
        {
        }
        /// <summary>
        /// Keeps the font and copies its bold, italic, name, size and family through the setters; a
        /// null font throws a NullReferenceException on the first property read. For example, a
        /// bold 10-point Arial font gives Bold true, Italic false, Size 10 and Name "Arial".
        /// </summary>
        public FontEventArgs(Font font)
        {
            m_font = font;
            Bold = font.Bold;
            Italic = font.Italic;
            Name = font.Name;
            Size = font.Size;
            FontFamily = font.FontFamily;
        }

        /// <summary>
        /// Leaves Font null, so readers must work from the separate values. The name is taken from
        /// the family, and a null family throws when its Name is read, after the other fields have
        /// already been set.
        /// </summary>
        public FontEventArgs(Boolean bold, Boolean italic, System.Drawing.FontFamily fontFamily, float size)
        {
            m_bold = bold;
            m_italic = italic;
            m_size = size;
            m_fontfamily = fontFamily;
            m_name = fontFamily.Name;
        }


        public bool Alignment
        {
            get { return m_alignment; }
            set { m_alignment = value; }
        }

        public HorizontalAlignment AlignmentType
        {
            get { return m_type; }
            set { m_type = value; }
        }


        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }




        public float Size
        {
            get
            {
                return m_size;
            }
            set
            {
                m_size = value;
            }
        }

        public bool Bold
        {
            get
            {
                return m_bold;
            }
            set
            {
                m_bold = value;
            }
        }

        public bool Italic
        {
            get
            {
                return m_italic;
            }
            set
            {
                m_italic = value;
            }
        }
    }
    #endregion

    #region Post Validation Event Argument


    public class PostValidationMessageEventArgs : EventArgs
    {

        private List<ValidationMessage> m_messages;

        public List<ValidationMessage> Messages
        {
            get { return m_messages; }
            set { m_messages = value; }
        }

        /// <summary>
        /// Messages stays null here, unlike with the other two forms.
        /// </summary>
        public PostValidationMessageEventArgs()
        {
        }

        /// <summary>
        /// Wraps a single message in a new one-item list, so Messages holds a list even for one
        /// message; a null message becomes a list with one null entry.
        /// </summary>
        public PostValidationMessageEventArgs(ValidationMessage message)
        {
            m_messages = new List<ValidationMessage>();
            m_messages.Add(message);
        }

        /// <summary>
        /// Keeps the caller's list reference rather than copying it, and a null argument leaves
        /// Messages null.
        /// </summary>
        public PostValidationMessageEventArgs(List<ValidationMessage> messages)
        {
            m_messages = messages;

        }

    }
    #endregion

    #region Data Source Add Event Arguments
    /// <summary>
    /// Carries no data; it only signals the request.
    /// </summary>
    public class ReconfigureDataSourceEventArgs : EventArgs
    {
        public ReconfigureDataSourceEventArgs() : base()
        { }
    }

    /// <summary>
    /// Holds the ReportProperties given at construction by reference. There is no parameterless
    /// form, so a settings value, possibly null, must be supplied.
    /// </summary>
    public class ReconfigureDataSourceCompleteEventArgs : EventArgs
    {
        private ReportProperties m_settings;

        public ReconfigureDataSourceCompleteEventArgs(ReportProperties settings)
            : base()
        {
            m_settings = settings;
        }

        public ReportProperties ReportProperties
        {
            get { return m_settings; }
            set { m_settings = value; }
        }
    }

    #endregion


    /// <summary>
    /// Requires the type, action and details up front because there is no parameterless
    /// constructor; all three stay settable afterwards.
    /// </summary>
    public class LoggingEventArgs : EventArgs
    {

        private eType m_eType;
        private String m_strAction;
        private String m_strDetail;

        public LoggingEventArgs(eType iType, String strAction, String strDetails)
        {
            m_eType = iType;
            m_strAction = strAction;
            m_strDetail = strDetails;
        }

        public eType EventType
        {
            get { return m_eType; }
            set { m_eType = value; }
        }

        public String Action
        {
            get { return m_strAction; }
            set { m_strAction = value; }
        }

        public String Details
        {
            get { return m_strDetail; }
            set { m_strDetail = value; }
        }

        /// <summary>
        /// Nested, so outside code names it LoggingEventArgs.eType; None is the zero value that
        /// default(eType) gives.
        /// </summary>
        public enum eType
        {
            None,
            Exception,
            Error,
            Warning,
            Information,
            Verbose
        }

    }

    #region Export Event Arguments

    /// <summary>
    /// The parameterless form leaves RenderType at the enum's zero value, while the other stores
    /// the chosen render type.
    /// </summary>
    public class ExportEventArgs : EventArgs
    {
        public ExportEventArgs() { }
        public ExportEventArgs(jaltaRen.RDL.Render.RenderType renderType)
        {
            m_renderType = renderType;
        }

        private jaltaRen.RDL.Render.RenderType m_renderType;

        public jaltaRen.RDL.Render.RenderType RenderType
        {
            get { return m_renderType; }
            set { m_renderType = value; }
        }
    }



    #endregion
}
