/*
 * Draws a column of employee names beside a timebar view, optionally grouped under supervisor rows
 * that can be collapsed, and keeps it in step with the shared SchedulingData singleton.
 * RepopulateEmployees is the hub. Configuration, schedule and table events, and changes to filter,
 * sort, grouping or sync settings, rebuild the row mappings from a DataView over tblEmployee,
 * keeping only employees related to a loaded schedule. OnPaint reads these ID-to-row mappings to
 * place names, and OnClick reads their reverse forms to turn a click position into a row.
 * RowOffset shifts every drawn row up for scrolling, and the selection is stored in the Employees
 * object rather than in this control. Each rebuild publishes the visible employees to
 * SchedulingData.VisibleEmployeeList and raises EmployeeRowMappingReset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.CCS.Data;
using tblEmployeeRow = jaltaRen.CCS.Data.ConfigurationData.tblEmployeeRow;

namespace jaltaRen.CCS.Client.TimebarView
{

    public class EmployeeList : UserControl
    {
        #region Constants

        /// <summary>
        /// OnPaint takes this with TryEnter, so a paint that arrives while another is running draws
        /// nothing instead of waiting.
        /// </summary>
        private object m_paintLock = new object();
        private float m_cellHeight = 20f;
        /// <summary>
        /// Pixels above the first row. The bottom CellHeight of it is the clickable header and the
        /// rest is a blank bar. With the defaults 60 and 20, the bar is 40 pixels high and the
        /// header spans y 40 to 60.
        /// </summary>
        private int m_headerSpace = 60;
        /// <summary>
        /// Color.Empty means unset. OnMouseDown sets this and OnMouseUp clears it, and when
        /// painting the header it takes precedence over the hover color below.
        /// </summary>
        private Color m_mouseDownColor = Color.Empty;
        /// <summary>
        /// Set to Wheat by OnMouseMove while the pointer is over the header band, and cleared when
        /// it leaves.
        /// </summary>
        private Color m_highlingColor = Color.Empty;
        private Color m_darkDividerColor;
        private Color m_lightDividerColor;
        private Color m_emptyHeaderSpaceColor;
        /// <summary>
        /// Passed to the DataView as a row filter expression; the empty default filters nothing.
        /// </summary>
        private string m_employeeFilter = string.Empty;
        /// <summary>
        /// Toggled between "FullName" and "FullName DESC" by header clicks. RepopulateEmployees
        /// prefixes it with SupervisorID when grouping.
        /// </summary>
        private string m_employeeSort = string.Empty;
        /// <summary>
        /// Number of rows scrolled off the top. Drawing subtracts it from every mapped row index.
        /// </summary>
        private int m_rowOffset;
        /// <summary>
        /// Maps a row index back to a supervisor ID. OnClick uses it to tell supervisor rows apart
        /// from employee rows.
        /// </summary>
        private Dictionary<int, Guid> m_reverseSupervisorRowMappings;
        /// <summary>
        /// Expand state per supervisor. RepopulateEmployees never recreates this dictionary, so the
        /// state survives rebuilds; a supervisor seen for the first time starts expanded.
        /// </summary>
        private Dictionary<Guid, bool> m_supervisorGroupExpanded;
        private bool m_groupBySupervisor;
        /// <summary>
        /// Rectangles of the collapse/expand icons drawn by the latest paint. OnClick hit-tests
        /// against them.
        /// </summary>
        private List<RectangleF> m_collapseExpandImages;
        /// <summary>
        /// When true, RepopulateEmployees orders rows by m_synchronizedEmployeeList instead of
        /// grouping by supervisor.
        /// </summary>
        private bool m_viewsSynched;
        private List<Guid> m_synchronizedEmployeeList;
        /// <summary>
        /// Guards the swap of the mapping dictionaries in RepopulateEmployees and their enumeration
        /// in OnPaint.
        /// </summary>
        private object mMappingsLock = new object();

        #endregion

        #region Constructors

        /// <summary>
        /// Event handlers are attached before the dictionaries exist. The relation-table handlers
        /// are tracked by relationListenersActive, so the paired add and remove blocks elsewhere
        /// attach them at most once.
        /// </summary>
        public EmployeeList()
        {
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowChanged += tblEmployee_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowDeleted += tblEmployee_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged += tblScheduleEmployeeRelation_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted += tblScheduleEmployeeRelation_RowChanged;
            relationListenersActive = true;

            SchedulingData.Instance.ConfigurationLoading += SchedulingData_ConfigurationLoading;
            SchedulingData.Instance.ConfigurationLoaded += SchedulingData_ConfigurationLoaded;
            SchedulingData.Instance.ConfigurationChanging += SchedulingData_ConfigurationChanging;
            SchedulingData.Instance.ConfigurationChanged += SchedulingData_ConfigurationChanged;
            SchedulingData.Instance.SchedulesLoaded += SchedulingData_SchedulesLoaded;
            SchedulingData.Instance.TimeEventMassChangesCompleted +=
                SchedulingData_TimeEventMassChangesCompleted;

            SchedulingData.Instance.SelectingEmployeesForSchedules += SchedulingData_SelectingEmployeesForSchedules;
            SchedulingData.Instance.SelectedEmployeesForSchedules += SchedulingData_SelectedEmployeesForSchedules;

            // Empty mappings let OnPaint and OnClick run before the first rebuild.
            // RepopulateEmployees later replaces these instances rather than clearing them.
            EmployeeRowMappings = new Dictionary<Guid, int>();
            SupervisorRowMappings = new Dictionary<Guid, int>();
            m_collapseExpandImages = new List<RectangleF>();
            m_supervisorGroupExpanded = new Dictionary<Guid, bool>();
            ReverseEmployeeRowMappings = new Dictionary<int, Guid>();
            m_reverseSupervisorRowMappings = new Dictionary<int, Guid>();

            InitializeComponent();
            // OnPaint fills its own background and OnPaintBackground is empty, so each frame is
            // drawn once into the double buffer.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ContainerControl | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Hooked up in OnLoad. It repaints so the yellow selection highlight follows the selection
        /// kept in Employees.
        /// </summary>
        void Employees_SelectedRowChanged(List<Guid> selectedRow)
        {
            Invalidate();
        }

        /// <summary>
        /// Detaches the table handlers while configuration loads, so per-row events do not each
        /// trigger a rebuild. ConfigurationLoaded reattaches them and rebuilds once.
        /// </summary>
        void SchedulingData_ConfigurationLoading(object sender, EventArgs e)
        {
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowChanged -= tblEmployee_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowDeleted -= tblEmployee_RowChanged;
            if (relationListenersActive)
            {
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged -= tblScheduleEmployeeRelation_RowChanged;
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted -= tblScheduleEmployeeRelation_RowChanged;
                relationListenersActive = false;
            }
        }

        void SchedulingData_ConfigurationLoaded(object sender, EventArgs e)
        {
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowChanged += tblEmployee_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowDeleted += tblEmployee_RowChanged;
            if (!relationListenersActive)
            {
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged += tblScheduleEmployeeRelation_RowChanged;
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted += tblScheduleEmployeeRelation_RowChanged;
                relationListenersActive = true;
            }

            RepopulateEmployees();
        }

        /// <summary>
        /// Follows the same pattern as loading: handlers are off during the change, and
        /// ConfigurationChanged restores them and rebuilds.
        /// </summary>
        void SchedulingData_ConfigurationChanging(object sender, EventArgs e)
        {
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowChanged -= tblEmployee_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowDeleted -= tblEmployee_RowChanged;
            if (relationListenersActive)
            {
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged -= tblScheduleEmployeeRelation_RowChanged;
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted -= tblScheduleEmployeeRelation_RowChanged;
                relationListenersActive = false;
            }
        }

        void SchedulingData_ConfigurationChanged(object sender, EventArgs e)
        {
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowChanged += tblEmployee_RowChanged;
            SchedulingData.Instance.ConfigurationData.tblEmployee.RowDeleted += tblEmployee_RowChanged;
            if (!relationListenersActive)
            {
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged += tblScheduleEmployeeRelation_RowChanged;
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted += tblScheduleEmployeeRelation_RowChanged;
                relationListenersActive = true;
            }

            RepopulateEmployees();
        }

        /// <summary>
        /// Newly loaded schedules change which employees pass isEmployeeInLoadedSchedules, so the
        /// rows are rebuilt.
        /// </summary>
        void SchedulingData_SchedulesLoaded(System.Guid[] loadedSchedules)
        {
            RepopulateEmployees();
        }

        private void SchedulingData_TimeEventMassChangesCompleted()
        {
            RepopulateEmployees();
        }

        /// <summary>
        /// Serves both RowChanged and RowDeleted of tblEmployee; every such event rebuilds the
        /// whole list.
        /// </summary>
        void tblEmployee_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            RepopulateEmployees();
        }

        /// <summary>
        /// Only the relation-table handlers are detached while employees are assigned to schedules.
        /// SelectedEmployeesForSchedules reattaches them and rebuilds once at the end.
        /// </summary>
        void SchedulingData_SelectingEmployeesForSchedules(object sender, EventArgs e)
        {
            if (relationListenersActive)
            {
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged -= tblScheduleEmployeeRelation_RowChanged;
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted -= tblScheduleEmployeeRelation_RowChanged;
                relationListenersActive = false;
            }
        }

        void SchedulingData_SelectedEmployeesForSchedules(object sender, EventArgs e)
        {
            if (!relationListenersActive)
            {
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowChanged += tblScheduleEmployeeRelation_RowChanged;
                SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.RowDeleted += tblScheduleEmployeeRelation_RowChanged;
                relationListenersActive = true;
            }
            RepopulateEmployees();
        }

        /// <summary>
        /// Commit actions, raised when changes are accepted, are ignored. Adds, changes and deletes
        /// trigger a rebuild.
        /// </summary>
        void tblScheduleEmployeeRelation_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action != DataRowAction.Commit)
                RepopulateEmployees();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Draws in layers: background, blank header bar, grid lines, selection highlights, header
        /// label, supervisor rows with icons, then employee names. A row with index r sits at y =
        /// HeaderSpace + (r - RowOffset) * CellHeight, and rows with r below RowOffset are skipped.
        /// If another paint holds m_paintLock, nothing is drawn but base.OnPaint still runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            bool lockEnteredSuccessfully = Monitor.TryEnter(m_paintLock);
            if (lockEnteredSuccessfully)
            {
                try
                {
                    // Erase the background with the background color
                    using (var bgBrush = new SolidBrush(BackColor))
                    {
                        // Only the invalidated clip area is erased, and OnPaintBackground does
                        // nothing.
                        e.Graphics.FillRectangle(bgBrush, e.ClipRectangle);
                    }

                    // Draw the empty header space bar at the top
                    if (HeaderSpace - CellHeight >= 0)
                    {
                        // Reached only when HeaderSpace is at least CellHeight. With 60 and 20
                        // this is a 40-pixel bar across the full width.
                        var emptyHeaderSpace = new Rectangle(0, 0, Width, (int)(HeaderSpace - CellHeight));
                        using (var emptyHeaderSpaceBrush = new SolidBrush(EmptyHeaderSpaceColor))
                        {
                            e.Graphics.FillRectangle(emptyHeaderSpaceBrush, emptyHeaderSpace);
                        }
                    }

                    // Bottom of the last mapped row on screen, capped at the control height.
                    // Example: 10 employee rows, 2 supervisor rows, RowOffset 3, CellHeight 20 and
                    // HeaderSpace 60 give (10 + 2 - 3) * 20 + 60 = 240, so lines stop at y 240 on
                    // a 300-pixel control.
                    int lastDrawablePixel = System.Math.Min(Height, (int)(EmployeeRowMappings.Count * CellHeight + SupervisorRowMappings.Count * CellHeight - RowOffset * CellHeight) + HeaderSpace);

                    // Draw the vertical line dividers
                    using (var divider = new Pen(DarkDividerColor, 1f))
                    {
                        // Right edge line, running from the top of the header to the last row.
                        e.Graphics.DrawLine(divider, Width - 1, HeaderSpace - CellHeight, Width - 1, lastDrawablePixel - 1);
                        // Dark lines sit one pixel above each row top: 59, 79, 99 and so on with
                        // the defaults.
                        for (float y = HeaderSpace - 1; y < lastDrawablePixel; y += CellHeight)
                        {
                            e.Graphics.DrawLine(divider, 0, y, Width, y);
                        }
                    }

                    // Draw the horizontal line dividers
                    using (var divider = new Pen(LightDividerColor, 1f))
                    {
                        // Left edge line, plus light lines at each row top starting from the
                        // header: 40, 60, 80 and so on.
                        e.Graphics.DrawLine(divider, 0, HeaderSpace - CellHeight, 0, lastDrawablePixel - 1);
                        for (float y = HeaderSpace - CellHeight; y < lastDrawablePixel; y += CellHeight)
                        {
                            e.Graphics.DrawLine(divider, 0, y, Width, y);
                        }
                    }

                    // Draw the highlighted rows
                    foreach (Guid employeeId in SelectedRows)
                    {
                        // Stops at once when no employees are mapped.
                        if (EmployeeRowMappings.Count == 0)
                            break;
                        if (EmployeeRowMappings.ContainsKey(employeeId))
                        {
                            int selectedRow = EmployeeRowMappings[employeeId];
                            // Rows scrolled above the top are skipped. Rows below the bottom are
                            // drawn and left to clipping.
                            if (selectedRow - RowOffset > -1)
                            {
                                var selectedRectangle = new RectangleF(0, (selectedRow - RowOffset) * CellHeight + HeaderSpace, Width, CellHeight);
                                // Yellow at alpha 75 of 255, so the grid lines drawn earlier stay
                                // visible.
                                using (var selectedAreaBrush = new SolidBrush(Color.FromArgb(75, Color.Yellow)))
                                {
                                    e.Graphics.FillRectangle(selectedAreaBrush, selectedRectangle);
                                }
                            }
                        }
                    }

                    // Draw the header
                    var bound = new RectangleF(1f, HeaderSpace - CellHeight + 1f, Width - 2f, CellHeight - 2f);
                    // The pressed color wins over the hover color, and either is drawn at alpha
                    // 150 behind the header text.
                    Color customColor = Color.Empty;
                    if (m_mouseDownColor != Color.Empty)
                        customColor = m_mouseDownColor;
                    else if (m_highlingColor != Color.Empty)
                        customColor = m_highlingColor;
                    if (customColor != Color.Empty)
                    {
                        using (var mouseDown = new SolidBrush(Color.FromArgb(150, customColor)))
                        {
                            e.Graphics.FillRectangle(mouseDown, bound);
                        }
                    }
                    // This one format is reused for the header, supervisor and employee text: left
                    // aligned and vertically centred in the row.
                    var headerAlignment = new StringFormat(StringFormat.GenericDefault);
                    headerAlignment.Alignment = StringAlignment.Near;
                    headerAlignment.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(Strings.EmployeeList_FullName, Font, Brushes.Black, bound, headerAlignment);
                    // Left padding for row text. When grouping, the icon width is added so names
                    // start after the icon.
                    int textLeftBlankTextSpace = 4;

                    // Rebuilt on every paint, so OnClick only hits icons that are currently drawn.
                    m_collapseExpandImages.Clear();
                    if (GroupBySupervisor)
                    {
                        // Draw the supervisor rows
                        Bitmap collapseExpandBitmap = Properties.Resources.Expanded;
                        // Icon height is capped at CellHeight - 4 and the width scaled to match.
                        // For example, a 16 by 16 bitmap in 20-pixel rows draws at 16 by 16 with 2
                        // pixels above, and the text starts at 4 + 16 = 20.
                        float collapseExpandRenderedHeight = collapseExpandBitmap.Height > CellHeight - 4 ? CellHeight - 4 : collapseExpandBitmap.Height;
                        float collapseExpanedRenderedWidth = collapseExpandBitmap.Width * (collapseExpandRenderedHeight / collapseExpandBitmap.Height);
                        float collapseExpandVerticalSpace = (CellHeight - collapseExpandRenderedHeight) / 2f;
                        textLeftBlankTextSpace += (int)System.Math.Ceiling(collapseExpanedRenderedWidth);
                        lock (mMappingsLock)
                        {
                            foreach (Guid supevisorID in SupervisorRowMappings.Keys)
                            {

                                // RepopulateEmployees adds an expand entry for every supervisor it
                                // maps, so this lookup finds one. Magenta pixels of the bitmap are
                                // made transparent.
                                collapseExpandBitmap = m_supervisorGroupExpanded[supevisorID] ? Properties.Resources.Expanded : Properties.Resources.Collapsed;
                                collapseExpandBitmap.MakeTransparent(Color.Magenta);
                                // Guid.Empty collects employees with a null SupervisorID and is
                                // labelled with the unsupervised string.
                                string supervisorName = supevisorID == Guid.Empty ? Strings.EmployeeList_Unsupervised : SchedulingData.Instance.ConfigurationData.tblSupervisor.FindBySupervisorID(supevisorID).SupervisorName;
                                int collapseExpandRow = SupervisorRowMappings[supevisorID] - RowOffset;
                                if (collapseExpandRow > -1)
                                {
                                    var img = new RectangleF(4, HeaderSpace + collapseExpandRow * CellHeight + collapseExpandVerticalSpace, collapseExpanedRenderedWidth, collapseExpandRenderedHeight);
                                    e.Graphics.DrawImage(collapseExpandBitmap, img);
                                    // Only icons actually drawn are recorded for hit-testing.
                                    m_collapseExpandImages.Add(img);
                                    bound = new RectangleF(textLeftBlankTextSpace, HeaderSpace + collapseExpandRow * CellHeight, Width, CellHeight);
                                    e.Graphics.DrawString(supervisorName, Font, Brushes.Black, bound, headerAlignment);
                                }
                            }
                        }
                    }

                    lock (mMappingsLock)
                    {
                        // Draw the rows
                        foreach (Guid employeeNumber in EmployeeRowMappings.Keys)
                        {
                            // The name is looked up by ID on each paint and optionally reordered
                            // by getFullName.
                            string fullName = getFullName(SchedulingData.Instance.ConfigurationData.tblEmployee.FindByEmployeeID(employeeNumber).FullName);
                            int currentEmployeeRow = EmployeeRowMappings[employeeNumber] - RowOffset;
                            if (currentEmployeeRow > -1)
                            {
                                bound = new RectangleF(textLeftBlankTextSpace, HeaderSpace + currentEmployeeRow * CellHeight, Width, CellHeight);
                                e.Graphics.DrawString(fullName, Font, Brushes.Black, bound, headerAlignment);
                            }
                        }
                    }
                }
                finally
                {
                    // Released in finally, so an exception while drawing does not block all later
                    // paints.
                    Monitor.Exit(m_paintLock);
                }
            }
            // Runs whether or not drawing was skipped, so Paint event subscribers are still
            // raised.
            base.OnPaint(e);
        }

        /// <summary>
        /// Left empty on purpose, because OnPaint erases the background itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Employees is a public field that the constructor does not set, so the subscription waits
        /// until load. It is skipped in design mode.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                Employees.SelectedRowChanged += Employees_SelectedRowChanged;;
        }

        /// <summary>
        /// Repaints only when the pointer crosses into or out of the header band, not on every
        /// move.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var headerBounds = new RectangleF(0, HeaderSpace - CellHeight, Width, CellHeight);
            bool highlight = headerBounds.Contains(e.Location);
            if (m_highlingColor == Color.Empty && highlight)
            {
                m_highlingColor = Color.Wheat;
                Invalidate();
            }
            else if (m_highlingColor != Color.Empty && !highlight)
            {
                m_highlingColor = Color.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// A press inside the header shows the pressed color until the next mouse up.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var headerBounds = new RectangleF(0, HeaderSpace - CellHeight, Width, CellHeight);
            if (headerBounds.Contains(e.Location))
            {
                m_mouseDownColor = Color.LightGray;
                Invalidate();
            }
        }

        /// <summary>
        /// Any mouse up clears the pressed color, wherever the press started.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_mouseDownColor = Color.Empty;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_highlingColor = Color.Empty;
            Invalidate();
        }

        /// <summary>
        /// Turns the pointer position into a row index and acts on it. A click on a supervisor icon
        /// toggles that group and rebuilds. A click on an employee row changes the selection, any
        /// other click clears it, and a header click also flips the name sort.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The pointer is read from Cursor because this event's arguments carry no location.
            Point p = PointToClient(Cursor.Position);
            // Example: HeaderSpace 60, CellHeight 20, RowOffset 5 and a click at y 105 give
            // floor(45 / 20) + 5 = 7. Clicks in the header produce a value below RowOffset.
            int selectedRow = (int)System.Math.Floor((p.Y - HeaderSpace) / CellHeight) + RowOffset;

            // Bottom of all mapped rows, capped at the control height and counted without
            // RowOffset.
            int usableHeight = System.Math.Min(Height, (int)(EmployeeRowMappings.Count * CellHeight) + (int)(SupervisorRowMappings.Count * CellHeight) + HeaderSpace);

            bool oneOfTheSupervisorGroupsWasClicked = false;
            foreach (RectangleF collapseExpandImage in m_collapseExpandImages)
            {
                if (collapseExpandImage.Contains(p))
                {
                    oneOfTheSupervisorGroupsWasClicked = true;
                    // The icon lies inside its supervisor's row, so the clicked row index is that
                    // supervisor's row.
                    Guid supervisorID = m_reverseSupervisorRowMappings[selectedRow];
                    m_supervisorGroupExpanded[supervisorID] = !m_supervisorGroupExpanded[supervisorID];
                    break;
                }
            }
            // Selection changes only for a click below the header and above usableHeight that is
            // on neither an icon nor a supervisor row.
            if (!oneOfTheSupervisorGroupsWasClicked && !m_reverseSupervisorRowMappings.ContainsKey(selectedRow) && p.Y > HeaderSpace && p.Y < usableHeight)
            {
                // Selection stays at one row. With zero or several selected, the clicked employee
                // becomes the only one. With one selected, clicking it again clears the selection
                // and clicking another replaces it.
                if (SelectedRows.Count != 1)
                    SelectedRows = new List<Guid> { ReverseEmployeeRowMappings[selectedRow] };
                else
                    SelectedRows = SelectedRows.Contains(ReverseEmployeeRowMappings[selectedRow]) ? new List<Guid>() : new List<Guid> { ReverseEmployeeRowMappings[selectedRow] };
            }
            else
            {
                // Clicks on the header, a supervisor row, an icon or below the rows clear the
                // selection.
                SelectedRows = new List<Guid>();
            }
            var headerBounds = new RectangleF(0, HeaderSpace - CellHeight, Width, CellHeight);
            if (headerBounds.Contains(p))
            {
                // Any value other than "FullName", including the empty default, becomes ascending.
                // The EmployeeSort setter then rebuilds.
                if (EmployeeSort == "FullName")
                    EmployeeSort = "FullName DESC";
                else
                    EmployeeSort = "FullName";
            }
            // Toggling a group changes which employees get rows, so the mappings are rebuilt.
            if (oneOfTheSupervisorGroupsWasClicked)
            {
                RepopulateEmployees();
                Invalidate();
            }
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Holds the selection and raises SelectedRowChanged. It is dereferenced outside design
        /// mode, so it has to be assigned before load and before SelectedRows is used.
        /// </summary>
        public EmployeeListDataType Employees;

        public event EmployeeRowMappingResetHandler EmployeeRowMappingReset;
        /// <summary>
        /// Raised at the end of every rebuild with the new employee-to-row dictionary.
        /// </summary>
        protected virtual void OnEmployeeRowMappingReset(Dictionary<Guid, int> newMappings)
        {
            if (EmployeeRowMappingReset != null)
                EmployeeRowMappingReset(newMappings);
        }

        /// <summary>
        /// Row pitch for drawing and the divisor in OnClick. Changing it only repaints, because row
        /// indexes do not depend on it.
        /// </summary>
        [DefaultValue(20d)]
        public float CellHeight
        {
            get { return m_cellHeight; }
            set
            {
                if (m_cellHeight != value)
                {
                    m_cellHeight = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// When true, getFullName turns names stored as "Last, First" into first-name-first order
        /// for display.
        /// </summary>
        public bool ShowName_FirstLastFormat { get; set; }

        public Color DarkDividerColor
        {
            get { return m_darkDividerColor; }
            set
            {
                if (m_darkDividerColor != value)
                {
                    m_darkDividerColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Each rebuild assigns a new dictionary, so an instance received from
        /// EmployeeRowMappingReset is not changed by later rebuilds.
        /// </summary>
        public Dictionary<Guid, int> EmployeeRowMappings { get; private set; }
        /// <summary>
        /// Inverse of EmployeeRowMappings. When grouping, indexes taken by supervisor rows are
        /// missing from it.
        /// </summary>
        public Dictionary<int, Guid> ReverseEmployeeRowMappings { get; private set; }

        public Color EmptyHeaderSpaceColor
        {
            get { return m_emptyHeaderSpaceColor; }
            set
            {
                if (m_emptyHeaderSpaceColor != value)
                {
                    m_emptyHeaderSpaceColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Uses the DataView row filter syntax. A new value rebuilds the rows.
        /// </summary>
        public string EmployeeFilter
        {
            get { return m_employeeFilter; }
            set
            {
                if (m_employeeFilter != value)
                {
                    m_employeeFilter = value;
                    RepopulateEmployees();
                }
            }
        }

        /// <summary>
        /// Switching grouping rebuilds, adding or removing supervisor rows and shifting the
        /// employee indexes.
        /// </summary>
        [DefaultValue(false)]
        public bool GroupBySupervisor
        {
            get { return m_groupBySupervisor; }
            set
            {
                if (m_groupBySupervisor != value)
                {
                    m_groupBySupervisor = value;
                    RepopulateEmployees();
                }
            }
        }

        /// <summary>
        /// Only repaints, because the mappings hold row indexes rather than pixel positions.
        /// </summary>
        [DefaultValue(60)]
        public int HeaderSpace
        {
            get { return m_headerSpace; }
            set
            {
                if (m_headerSpace != value)
                {
                    m_headerSpace = value;
                    Invalidate();
                }
            }
        }

        public Color LightDividerColor
        {
            get { return m_lightDividerColor; }
            set
            {
                if (m_lightDividerColor != value)
                {
                    m_lightDividerColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// In design mode the getter returns a new empty list, so painting works without Employees.
        /// The setter always writes through to Employees.
        /// </summary>
        public List<Guid> SelectedRows
        {
            get
            {
                return DesignMode ? new List<Guid>() : Employees.SelectedRows;
            }
            set
            {
                Employees.SelectedRows = value;
            }
        }

        /// <summary>
        /// Compares through the getter and rebuilds on any change.
        /// </summary>
        public string EmployeeSort
        {
            get { return m_employeeSort; }
            set
            {
                if (EmployeeSort != value)
                {
                    m_employeeSort = value;
                    RepopulateEmployees();
                }
            }
        }

        /// <summary>
        /// Scrolling only repaints; the mapped indexes stay the same.
        /// </summary>
        public int RowOffset
        {
            get { return m_rowOffset; }
            set
            {
                if (m_rowOffset != value)
                {
                    m_rowOffset = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Filled only when grouping without synchronized views.
        /// </summary>
        public Dictionary<Guid, int> SupervisorRowMappings { get; private set; }

        /// <summary>
        /// Every assignment rebuilds, even with an unchanged value. When it is true,
        /// SynchronizedEmployeeList must already be set or RepopulateEmployees throws.
        /// </summary>
        public bool ViewsSynched
        {
            get { return m_viewsSynched; }
            set { m_viewsSynched = value; RepopulateEmployees(); }
        }

        /// <summary>
        /// Write-only and does not rebuild, so it is set before ViewsSynched triggers the rebuild.
        /// </summary>
        public List<Guid> SynchronizedEmployeeList
        {
            set { m_synchronizedEmployeeList = value; }
        }

        #endregion Public Methods and Properties

        #region Protected Methods and Properties

        /// <summary>
        /// Does nothing until configuration data exists. Otherwise it walks the filtered and sorted
        /// employees and gives each shown row the next index. Example grouped with supervisor A
        /// over a1 and a2, and supervisor B collapsed over b1: A gets 0, a1 gets 1, a2 gets 2, B
        /// gets 3, and b1 gets no row.
        /// </summary>
        public void RepopulateEmployees()
        {
            if (SchedulingData.Instance.ConfigurationData == null)
                return;
            // Only the swap to new empty dictionaries happens inside the lock. The filling below
            // runs outside it.
            lock (mMappingsLock)
            {
                EmployeeRowMappings = new Dictionary<Guid, int>();
                ReverseEmployeeRowMappings = new Dictionary<int, Guid>();
                SupervisorRowMappings = new Dictionary<Guid, int>();
                m_reverseSupervisorRowMappings = new Dictionary<int, Guid>();
            }

            string empsort = EmployeeSort;

            // SupervisorID leads the sort so each supervisor's employees are contiguous. For
            // example, "FullName DESC" becomes "SupervisorID, FullName DESC".
            if (GroupBySupervisor)
                if (string.IsNullOrEmpty(empsort))
                    empsort = "SupervisorID";
                else
                    empsort = "SupervisorID, " + empsort;
            // CurrentRows shows rows in their current version, with EmployeeFilter applied.
            var dataView = new DataView(SchedulingData.Instance.ConfigurationData.tblEmployee, EmployeeFilter, empsort, DataViewRowState.CurrentRows);
            if (!ViewsSynched)
            {
                int index = 0;

                foreach (DataRowView row in dataView)
                {
                    try
                    {
                        // Deleted and detached rows are skipped because their fields cannot be
                        // read as current values.
                        if (row.Row.RowState != DataRowState.Deleted && row.Row.RowState != DataRowState.Detached)
                        {
                            var employee = row.Row as tblEmployeeRow;

                            // Employees not related to any loaded schedule get no row.
                            if (!isEmployeeInLoadedSchedules(employee.EmployeeID))
                                continue;
                            // A null supervisor is grouped under Guid.Empty.
                            Guid supervisorRow = employee.IsSupervisorIDNull() ? Guid.Empty : employee.SupervisorID;
                            // A supervisor row takes the next index just before its first
                            // employee. This keeps groups together only because SupervisorID is
                            // the first sort key.
                            if (GroupBySupervisor && !SupervisorRowMappings.ContainsKey(supervisorRow))
                            {
                                SupervisorRowMappings[supervisorRow] = index;
                                m_reverseSupervisorRowMappings[index] = supervisorRow;
                                index++;
                                if (!m_supervisorGroupExpanded.ContainsKey(supervisorRow))
                                    m_supervisorGroupExpanded[supervisorRow] = true;
                            }
                            // This reads as !GroupBySupervisor || (expanded && not yet mapped).
                            // Ungrouped, every row is added; grouped, only employees of expanded
                            // supervisors are added.
                            if (!GroupBySupervisor || m_supervisorGroupExpanded[supervisorRow] && !EmployeeRowMappings.ContainsKey(employee.EmployeeID))
                            {
                                EmployeeRowMappings[employee.EmployeeID] = index;
                                ReverseEmployeeRowMappings[index] = employee.EmployeeID;
                                index++;
                            }
                        }
                    }
                    catch (RowNotInTableException exception)
                    {
                        // Logged and rethrown, so the rebuild stops with the mappings partly
                        // filled and the code after the loop does not run.
                        LoggerWrapper.LogException(exception, "Catched System.Data.RowNotInTableException in EmployeeList Row 808. Message\n" + exception.Message);
                        throw;
                    }
                    catch (ArgumentException exception)
                    {
                        LoggerWrapper.LogException(exception, "Catched System.ArgumentException in EmployeeList Row 808. Message\n" + exception.Message);
                        throw;
                    }
                }
            }
            else
            {
                // Synchronized mode requires SynchronizedEmployeeList to have been set.
                if (m_synchronizedEmployeeList == null)
                    throw new Exception("There is no Synchronized Employee List.");
                int index = 0;
                // Listed IDs come first, in list order, skipping duplicates and employees outside
                // loaded schedules. They are not checked against EmployeeFilter. No supervisor
                // rows are made in this mode.
                foreach (Guid employeeID in m_synchronizedEmployeeList)
                {
                    if (!EmployeeRowMappings.ContainsKey(employeeID) && isEmployeeInLoadedSchedules(employeeID))
                    {
                        EmployeeRowMappings[employeeID] = index;
                        ReverseEmployeeRowMappings[index] = employeeID;
                        index++;
                    }
                }
                // The remaining filtered employees are appended in sort order after the
                // synchronized ones.
                foreach (DataRowView row in dataView)
                {
                    try
                    {
                        if (row.Row.RowState != DataRowState.Deleted && row.Row.RowState != DataRowState.Detached)
                        {
                            var employee = row.Row as tblEmployeeRow;
                            if (!EmployeeRowMappings.ContainsKey(employee.EmployeeID) && isEmployeeInLoadedSchedules(employee.EmployeeID))
                            {
                                EmployeeRowMappings[employee.EmployeeID] = index;
                                ReverseEmployeeRowMappings[index] = employee.EmployeeID;
                                index++;
                            }
                        }
                    }
                    catch (RowNotInTableException exception)
                    {
                        // Logged and rethrown as in the unsynchronized branch.
                        LoggerWrapper.LogException(exception, "Catched System.Data.RowNotInTableException in EmployeeList Row 866. Message\n" + exception.Message);
                        throw;
                    }
                    catch (ArgumentException exception)
                    {
                        LoggerWrapper.LogException(exception, "Catched System.ArgumentException in EmployeeList Row 866. Message\n" + exception.Message);
                        throw;
                    }
                }
            }
            // Repaints, then publishes the mapped employee IDs and the new mapping to other views.
            Invalidate();
            SchedulingData.Instance.VisibleEmployeeList = new List<Guid>(ReverseEmployeeRowMappings.Values);
            OnEmployeeRowMappingReset(EmployeeRowMappings);
        }

        /// <summary>
        /// Scans the loaded schedules for a relation row keyed by schedule and employee. It returns
        /// false when no schedules are loaded, which leaves the list empty.
        /// </summary>
        bool isEmployeeInLoadedSchedules(System.Guid employeeID)
        {
            bool employeeInScheduleFound = false;
            foreach (var schedule in SchedulingData.Instance.TimeEventData.tblLoadedSchedule)
                if (SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.FindByScheduleIDEmployeeID(schedule.ScheduleID, employeeID) != null)
                {
                    employeeInScheduleFound = true;
                    break;
                }
            return employeeInScheduleFound;
        }

        /// <summary>
        /// Splits at the first comma and swaps the parts without trimming, so "Last, First" becomes
        /// " First Last" with a leading space. Names without a comma, and all names when the flag
        /// is off, are returned unchanged.
        /// </summary>
        string getFullName(string inputString)
        {
            if (!ShowName_FirstLastFormat)
                return inputString;
            int indexOfComma = inputString.IndexOf(",");
            if (indexOfComma < 0)
                return inputString;
            string outputString = inputString.Substring(indexOfComma + 1) + " " + inputString.Substring(0, indexOfComma);
            return outputString;
        }

        #endregion Protected Methods and Properties
        #region Dispose

        /// <summary> 
        ///  <para>Clean up any resources being used.</para>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container. Event subscriptions are left in place.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Forms Designer generated code
        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EmployeeList";
            this.Size = new System.Drawing.Size(213, 204);
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Members
        
        /// <summary>
        /// Designer container; InitializeComponent adds nothing to it, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// True while the tblScheduleEmployeeRelation handlers are attached. It is checked before
        /// every add and remove of them.
        /// </summary>
        private bool relationListenersActive;
        #endregion Private Members
    }
}
