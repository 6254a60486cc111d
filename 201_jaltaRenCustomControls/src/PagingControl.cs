/*
 * Provides a paging and letter-filter bar: a row of check buttons (All, a digit group, and A to Z)
 * picks a filter string, and a navigation row moves between pages. Each click builds a
 * PagingEventArgs, raises a public event, and reads the host's answer back from the args unless
 * Cancel was set. That answer covers record counts, total and whether more pages exist. It is
 * stored in the private fields, and updateButtonStatesAndLabels then redraws the button states and
 * labels from them. The control's height follows which rows are shown, and a Resize handler
 * re-fits the filter buttons to the available width and rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Common;
using System.Runtime.InteropServices;
using System.Linq;

namespace jaltaRen.CustomControls
{
    using jaltaRen.CustomControls.Properties;
	#region PagingControl

	/// <summary>
	/// Summary description for PagingControl.
	/// </summary>
	public class PagingControl : DesignModeUserControl
	{
		#region Event Handlers

		/// <summary>
		/// Subscribers receive args with the target page and filter; when Cancel stays false the
		/// control copies RecordCount, TotalRecordCount and HasMorePages (and sometimes the
		/// next-button calculation flag) back from them.
		/// </summary>
		public event EventHandler<PagingEventArgs> NavigateToFirstPage;
		public event EventHandler<PagingEventArgs> NavigateToNextPage;
		public event EventHandler<PagingEventArgs> NavigateToPrevPage;
		public event EventHandler<PagingEventArgs> FilterBy;

		#endregion

		/// <summary>
		/// One-based page number; the first and previous buttons are enabled only while it is above
		/// 1.
		/// </summary>
		private int m_currentPageIndex;
		private int m_recordCount;
		private int m_currentPageSize;
		private int m_selectedRecordsCount;

		private int m_totalRecordCount;
		private bool m_hasMorePages;
		/// <summary>
		/// Set only while autoResize runs, so the Height changes it makes do not re-enter it
		/// through the Resize handler.
		/// </summary>
		private bool m_isAutoResizing;
		/// <summary>
		/// While true, autoResize does nothing; EndEdit clears it.
		/// </summary>
		private bool m_isEditing;

		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel panelPageInfo;
		private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPalettePagingButtons;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonAll;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterB;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterC;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterD;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterE;
		private System.Windows.Forms.FlowLayoutPanel pageNavigationFlowLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonNavigateToFirstPage;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel labelPageNumber;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonPreviousPage;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterF;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterG;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterH;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterI;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterJ;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSelectionMessage;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel labelSelectionMessage;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterK;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterL;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterM;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterN;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterO;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterP;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterQ;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterR;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterS;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterT;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterU;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterV;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterW;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterX;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterZ;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterY;
		protected internal ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterNonAlpha;
		protected internal ComponentFactory.Krypton.Toolkit.KryptonCheckButton buttonFilterA;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckSet kryptonCheckSetFilterButtons;
		private ComponentFactory.Krypton.Toolkit.KryptonButton buttonNextPage;
		private Syncfusion.Windows.Forms.Tools.SuperToolTip superToolTip;
		private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelFilterBy;

		public PagingControl()
		{
			// Set before InitializeComponent so filter button widths are fitted by default.
			this.AutoResizeFilterButtonWidths = true;

			InitializeComponent();
			m_currentPageIndex = 1;
			m_recordCount = 0;
			m_selectedRecordsCount = 0;

			// One ToolTipInfo instance is shared by the 26 letter buttons; the All and digit
			// buttons get their own tooltips inside InitializeComponent.
			var superToolTip = new Syncfusion.Windows.Forms.Tools.ToolTipInfo { BackColor = System.Drawing.Color.FromArgb(217, 231, 249) };
			superToolTip.Body.Text = Resources.PagingControlFilterByLettersToolTip;

			this.superToolTip.SetToolTip(this.buttonFilterA, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterB, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterC, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterD, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterE, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterF, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterG, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterH, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterI, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterJ, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterK, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterL, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterM, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterN, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterO, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterP, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterQ, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterR, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterS, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterT, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterU, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterV, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterW, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterX, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterZ, superToolTip);
			this.superToolTip.SetToolTip(this.buttonFilterY, superToolTip);

			// Gives the labels and button states their starting values: page 1 with zero records
			// disables first, previous and, since the page size is 0, next.
			this.updateButtonStatesAndLabels();

			this.flowLayoutPanelFilterBy.Height = 25;
		}

		#region Public Properties

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoResizeFilterButtonWidths { get; set; }

		[Browsable(false)]
		public bool HasMorePages { get { return m_hasMorePages; } set { m_hasMorePages = value; } }

		private bool m_calculateIfNextPageButtonEnabled = true;
		[Browsable(false)]
		public bool CalculateIfNextPageButtonEnabled { get { return m_calculateIfNextPageButtonEnabled; } set { m_calculateIfNextPageButtonEnabled = value; } }

		[Browsable(true), DefaultValue(true)]
		public bool ShowSelectionMessage
		{
			get
			{
				return labelSelectionMessage.Visible;
			}
			set
			{
				labelSelectionMessage.Visible = value;
			}
		}

		private bool m_showFilterByBar = true;
		[Browsable(true), DefaultValue(true)]
		public bool ShowFilterByBar
		{
			get
			{
				return this.m_showFilterByBar;
			}
			set
			{

				// The height of it's parent (Panel) should update too otherwise the control leaves a blank white space
				this.m_showFilterByBar = value;
				// Showing both rows needs a 560 by 49 minimum; with only the filter row the
				// minimum height is that row's own height.
				if(this.m_showFilterByBar)
				{
					this.flowLayoutPanelFilterBy.Visible = true;
					this.kryptonBorderEdge.Visible = true;
					if(ShowPagingBar)
					{
						this.MinimumSize = new System.Drawing.Size(560, 49);
						this.kryptonBorderEdge.Visible = true;
					}
					else
					{
						this.MinimumSize = new System.Drawing.Size(560, this.flowLayoutPanelFilterBy.Height);
					}
					this.pageNavigationFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
				}
				else
				{
					// Hiding clears the minimum size entirely and shrinks the control by the
					// filter row's height on every assignment of false.
					this.flowLayoutPanelFilterBy.Visible = false;
					this.kryptonBorderEdge.Visible = false;
					this.MinimumSize = new System.Drawing.Size(0, 0);
					this.pageNavigationFlowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
					this.Height = this.Height - this.flowLayoutPanelFilterBy.Height;
				}
			}
		}

		private bool m_showPagingBar = true;
		[Browsable(true), DefaultValue(true)]
		public bool ShowPagingBar
		{
			get
			{
				return this.m_showPagingBar;
			}
			set
			{

				// The height of it's parent (Panel) should update too otherwise the control leaves a blank white space
				this.m_showPagingBar = value;
				// Mirrors ShowFilterByBar: the border edge between the rows is visible only when
				// both rows are shown.
				if(this.m_showPagingBar)
				{
					this.panelPageInfo.Visible = true;
					if(ShowFilterByBar)
					{
						this.MinimumSize = new System.Drawing.Size(560, 49);
						this.kryptonBorderEdge.Visible = true;
					}
					else
					{
						this.MinimumSize = new System.Drawing.Size(560, this.panelPageInfo.Height);
					}
				}
				else
				{
					this.panelPageInfo.Visible = false;
					this.kryptonBorderEdge.Visible = false;
					if(ShowFilterByBar)
					{
						this.MinimumSize = new System.Drawing.Size(560, this.flowLayoutPanelFilterBy.Height);
					}
					// The control is shortened by the paging panel's height each time false is
					// assigned.
					this.Height = this.Height - this.panelPageInfo.Height;
				}
			}
		}

		[Browsable(true), DefaultValue("Page 1")]
		public string PageNumberText 
		{
			get
			{
				// Any refresh from updateButtonStatesAndLabels replaces this text with the
				// formatted page number.
				return this.labelPageNumber.Values.Text;
			}
			set
			{
				this.labelPageNumber.Values.Text = value;
			}
		}

		[Browsable(false)]
		public int CurrentPageIndex
		{
			get
			{
				return m_currentPageIndex;
			}
			set
			{
				// Each of these setters refreshes the UI immediately, so setting several values
				// one by one redraws several times; Initialize sets them together with one
				// refresh.
				m_currentPageIndex = value;
				updateButtonStatesAndLabels();
			}
		}

		[Browsable(false)]
		public int RecordCount
		{
			get
			{
				return m_recordCount;
			}
			set
			{
				m_recordCount = value;
				updateButtonStatesAndLabels();
			}
		}

		[Browsable(false)]
		public int CurrentPageSize
		{
			get
			{
				return m_currentPageSize;
			}
			set
			{
				m_currentPageSize = value;
				updateButtonStatesAndLabels();
			}
		}

		[Browsable(false)]
		public int SelectedRecordsCount
		{
			get
			{
				return m_selectedRecordsCount;
			}
			set
			{
				m_selectedRecordsCount = value;
				updateButtonStatesAndLabels();
			}
		}

		[Browsable(false)]
		public string CurrentFilterString
		{
			get
			{
				// Returns the checked button's Tag: an empty string for All, the bracketed digit
				// list for the digit button, or a single letter. It relies on a button always
				// being checked, which InitializeComponent starts with buttonAll.
				return this.kryptonCheckSetFilterButtons.CheckedButton.Tag != null ? this.kryptonCheckSetFilterButtons.CheckedButton.Tag.ToString() : string.Empty;
			}
		}

		/// <summary>
		/// Gets or sets the total record count.
		/// </summary>
		/// <value>The total record count.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TotalRecordCount
		{
			get
			{
				return m_totalRecordCount;
			}
			set
			{
				m_totalRecordCount = value;
				updateButtonStatesAndLabels();
			}
		}

		#endregion

		#region Public Methods
		public void Initialize( int pageIndex, int recordCount, int pageSize, int totalRecordCount)
		{
			// Keeps the next button's state computed from page size and record count.
			this.initialize( pageIndex, recordCount, pageSize, totalRecordCount, true, false);
		}

		public void Initialize(int pageIndex, int recordCount, int totalRecordCount)
		{
			// Same as the four-number overload but leaves the current page size unchanged.
			this.initialize(pageIndex, recordCount, totalRecordCount, true, false);
		}

		public void Initialize(int pageIndex, int recordCount, int totalRecordCount, bool hasMorePages)
		{
			// Turns off the computed next-button state, so the caller's hasMorePages decides it
			// directly.
			this.initialize(pageIndex, recordCount, totalRecordCount, false, hasMorePages);
		}

		/// <summary>
		/// Brackets a batch of layout changes so Resize events do not refit the filter buttons in
		/// between.
		/// </summary>
		public void BeginEdit()
		{
			m_isEditing = true;
		}

		public void EndEdit(bool refresh)
		{
			m_isEditing = false;
			if (refresh)
			{
				// A single re-fit after editing, which runs only when refresh is true.
				autoResize();
			}
		}

		public string GetFilterDescription()
		{
			string filterDescription = string.Empty;

			// The digit button's Tag is matched exactly; any other non-empty Tag is a letter and
			// is described through the button's text. All has an empty Tag, so it yields an empty
			// description.
			if (this.kryptonCheckSetFilterButtons.CheckedButton.Tag != null
					&& this.kryptonCheckSetFilterButtons.CheckedButton.Tag.ToString() == "[0,1,2,3,4,5,6,7,8,9]")
			{
				filterDescription = Resources.PagingControlFilterByNumbersDescription;
			}
			else if (this.kryptonCheckSetFilterButtons.CheckedButton.Tag != null
					&& this.kryptonCheckSetFilterButtons.CheckedButton.Tag.ToString() != string.Empty)
			{
				filterDescription = string.Format(Resources.PagingControlFilterByLetterDescription, this.kryptonCheckSetFilterButtons.CheckedButton.Text);
			}

			return filterDescription;
		}

		public void PerformClick(string filterString)
		{

			// Finds the filter button whose Tag equals the given string; if none matches, nothing
			// happens.
			var button =
				this.kryptonCheckSetFilterButtons.CheckButtons.Cast<ComponentFactory.Krypton.Toolkit.KryptonCheckButton>()
					.FirstOrDefault(ft => ft.Tag.Equals(filterString));
			if (button != null)
			{
				// Clicking the already checked button would not change CheckedButton and so would
				// not raise FilterBy; the handler is called directly to rerun the filter.
				if (this.kryptonCheckSetFilterButtons.CheckedButton == button)
				{
					kryptonCheckSetFilterButtons_CheckedButtonChanged(button, EventArgs.Empty);
				}
				else
				{
					button.PerformClick();
				}
			}
		}
		#endregion

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Disabling the control greys the filter row by colour and disables the navigation
			// panel.
			this.panelPageInfo.Enabled = this.Enabled;
			this.flowLayoutPanelFilterBy.BackColor = this.Enabled ? System.Drawing.Color.FromArgb(191, 219, 255) : System.Drawing.SystemColors.GrayText;
		}

		#region PagingControlEvent
		// Typically these events would be public
		// however we want to control access to modify  objects 
		internal event EventHandler<PagingEventArgs> BeforeNavigate;
		/// <summary>
		/// Only first-page navigation is wrapped by BeforeNavigate and AfterNavigate; previous,
		/// next and filter handlers raise their event alone.
		/// </summary>
		internal event EventHandler<PagingEventArgs> AfterNavigate;

		#endregion

		#region Private Methods

		/// <summary>
		/// Writes every field before a single refresh, so the refresh sees a consistent set of
		/// values.
		/// </summary>
		private void initialize(int pageIndex, int recordCount, int pageSize, int totalRecordCount, bool calculateIfNextPageButtonEnabled, bool hasMorePages)
		{
			m_currentPageIndex = pageIndex;
			m_currentPageSize = pageSize;
			m_recordCount = recordCount;
			m_totalRecordCount = totalRecordCount;
			m_calculateIfNextPageButtonEnabled = calculateIfNextPageButtonEnabled;
			m_hasMorePages = hasMorePages;
			updateButtonStatesAndLabels();
		}

		private void initialize(int pageIndex, int recordCount, int totalRecordCount, bool calculateIfNextPageButtonEnabled, bool hasMorePages)
		{
			m_currentPageIndex = pageIndex;
			m_recordCount = recordCount;
			m_totalRecordCount = totalRecordCount;
			m_calculateIfNextPageButtonEnabled = calculateIfNextPageButtonEnabled;
			m_hasMorePages = hasMorePages;
			updateButtonStatesAndLabels();
		}

		/// <summary>
		/// Adjusts height by at most one button row per call, using buttonFilterZ as the sample for
		/// row size and margins. Example: Z is 21 high with 2 and 2 margins, so a row is 25. If the
		/// filter row is 25 high and Z sits at Y 25, it has wrapped out of view, and the control
		/// grows by 25. If 60 pixels lie below Z's top, more than a row is spare, and the control
		/// shrinks by 25.
		/// </summary>
		private void autoResize()
		{
			if (!m_isEditing)
			{
				m_isAutoResizing = true;

				try
				{

					if(this.flowLayoutPanelFilterBy.Visible)
					{
						if(this.flowLayoutPanelFilterBy.Height <= this.buttonFilterZ.Location.Y)
						{
							this.Height = this.Height + (this.buttonFilterZ.Height + this.buttonFilterZ.Margin.Top + this.buttonFilterZ.Margin.Bottom);
						}
						else if(this.flowLayoutPanelFilterBy.Height - this.buttonFilterZ.Location.Y > this.buttonFilterZ.Height + this.buttonFilterZ.Margin.Top + this.buttonFilterZ.Margin.Bottom)
						{
							this.Height = this.Height - (this.buttonFilterZ.Height + this.buttonFilterZ.Margin.Top + this.buttonFilterZ.Margin.Bottom);
						}

						if(this.AutoResizeFilterButtonWidths)
						{
							try
							{
								// Stops repainting of the filter row while all button widths
								// change, and the finally block always releases the lock.
								LockWindowUpdate(this.flowLayoutPanelFilterBy.Handle);
								// Splits the row width evenly over all check buttons (All, digits
								// and 26 letters), then subtracts Z's horizontal margins. Example:
								// 700 wide over 28 buttons gives 25, minus margins of 3 and 3, so
								// each button is 19 wide.
								var width = System.Convert.ToInt32(this.flowLayoutPanelFilterBy.Width / this.kryptonCheckSetFilterButtons.CheckButtons.Count);
								foreach(ComponentFactory.Krypton.Toolkit.KryptonCheckButton button in this.kryptonCheckSetFilterButtons.CheckButtons)
								{
									button.Width = width - this.buttonFilterZ.Margin.Left - this.buttonFilterZ.Margin.Right;
								}
							}
							finally
							{
								LockWindowUpdate(IntPtr.Zero);
							}
						}
					}
				}
				finally
				{
					m_isAutoResizing = false;
				}
			}
		}

		private void OnNavigateToFirstPage(object aSender, PagingEventArgs aArgs)
		{
			RaiseNavigateEvent(NavigateToFirstPage, aSender, aArgs);
		}

		/// <summary>
		/// Fires BeforeNavigate, then the specific event, then AfterNavigate, each with the same
		/// sender and args.
		/// </summary>
		private void RaiseNavigateEvent(EventHandler<PagingEventArgs> aNavigateEvent, object aSender, PagingEventArgs aArgs)
		{
			EventsHelper.Fire(BeforeNavigate, aSender, aArgs);
			EventsHelper.Fire(aNavigateEvent, aSender, aArgs);
			EventsHelper.Fire(AfterNavigate, aSender, aArgs);
		}

		private void OnNavigateToPrevPage(object aSender, PagingEventArgs aArgs)
		{
			EventsHelper.Fire(NavigateToPrevPage, aSender, aArgs);
		}

		private void OnNavigateToNextPage(object sender, PagingEventArgs e)
		{
			EventsHelper.Fire(NavigateToNextPage, sender, e);
		}

		private void OnFilterBy(object sender, PagingEventArgs e)
		{
			EventsHelper.Fire(FilterBy, sender, e);
		}
	
		#endregion

		#region Event Handlers

		private void buttonNavigateToFirstPage_Click(object sender, EventArgs e)
		{
			// The page index becomes 1 before the event is raised and stays 1 even if a handler
			// cancels.
			m_currentPageIndex = 1;
			PagingEventArgs args = new PagingEventArgs(this.CurrentFilterString, m_currentPageIndex, m_currentPageSize, m_totalRecordCount);
			OnNavigateToFirstPage(this, args);
			if (!args.Cancel)
			{
				m_recordCount = args.RecordCount;
				m_totalRecordCount = args.TotalRecordCount;
				m_hasMorePages = args.HasMorePages;
				// The calculation flag is copied whenever the handler's value differs, so it can
				// be switched either way here.
				if (args.CalculateIfNextPageButtonEnabled != m_calculateIfNextPageButtonEnabled)
				{
					m_calculateIfNextPageButtonEnabled = args.CalculateIfNextPageButtonEnabled;
				}
			}

			updateButtonStatesAndLabels();
		}

		private void buttonPreviousPage_Click(object sender, EventArgs e)
		{
			// The args ask for the previous page, but the index itself is decremented only after a
			// successful handler, and never below 1.
			PagingEventArgs args = new PagingEventArgs(this.CurrentFilterString, m_currentPageIndex - 1, m_currentPageSize);
			OnNavigateToPrevPage(this, args);

			if (!args.Cancel)
			{
				m_recordCount = args.RecordCount;
				m_totalRecordCount = args.TotalRecordCount;
				m_hasMorePages = args.HasMorePages;
				if (args.CalculateIfNextPageButtonEnabled != m_calculateIfNextPageButtonEnabled)
				{
					m_calculateIfNextPageButtonEnabled = args.CalculateIfNextPageButtonEnabled;
				}

				if (m_currentPageIndex > 1)
				{
					m_currentPageIndex--;
				}
			}

			updateButtonStatesAndLabels();
		}

		private void buttonNextPage_Click(object sender, EventArgs e)
		{
			PagingEventArgs args = new PagingEventArgs(this.CurrentFilterString, m_currentPageIndex + 1, m_currentPageSize);
			OnNavigateToNextPage(this, args);

			if (!args.Cancel)
			{
				// Unlike the previous-page path, the index moves before the counts are copied, and
				// only a true flag is taken from the args. A handler here can therefore turn
				// calculation on but not off.
				m_currentPageIndex++;
				m_recordCount = args.RecordCount;
				m_totalRecordCount = args.TotalRecordCount;
				m_hasMorePages = args.HasMorePages;
				if (args.CalculateIfNextPageButtonEnabled)
				{
					m_calculateIfNextPageButtonEnabled = args.CalculateIfNextPageButtonEnabled;
				}
			}

			updateButtonStatesAndLabels();
		}

		#endregion

		#region Private Methods
		private void updateButtonStatesAndLabels()
		{
			// The first and previous buttons share one rule: both are enabled only past page 1.
			this.buttonPreviousPage.Enabled = this.buttonNavigateToFirstPage.Enabled = m_currentPageIndex > 1;

			if (m_calculateIfNextPageButtonEnabled)
			{
				// Next is enabled when the last fetch filled the page. Example: page size 25 with
				// 25 records enables it; 24 records disables it.
				m_hasMorePages = (m_currentPageSize > 0) && !(m_recordCount < m_currentPageSize);
			}

			this.buttonNextPage.Enabled = m_hasMorePages;
			this.labelPageNumber.Values.Text = string.Format(Resources.PageNumber, m_currentPageIndex);
			// The selection message shows the selected count, the records on this page and the
			// total, in the order the resource format expects.
			this.labelSelectionMessage.Values.Text = string.Format(Resources.PagingControlSelectionMessage, m_selectedRecordsCount, m_recordCount, m_totalRecordCount);
		}

		private void kryptonCheckSetFilterButtons_CheckedButtonChanged(object sender, EventArgs e)
		{
			// A filter change always restarts at page 1 with the current page size.
			PagingEventArgs args = new PagingEventArgs(this.CurrentFilterString, 1, m_currentPageSize);
			OnFilterBy(this, args);

			if (!args.Cancel)
			{
				m_recordCount = args.RecordCount;
				this.buttonNextPage.Enabled = true;
				m_currentPageIndex = 1;
				m_totalRecordCount = args.TotalRecordCount;
				m_hasMorePages = args.HasMorePages;
				if (args.CalculateIfNextPageButtonEnabled)
				{
					m_calculateIfNextPageButtonEnabled = args.CalculateIfNextPageButtonEnabled;
				}
				// SelectedRecordsCount is taken from the args only on a filter change; navigation
				// leaves it as it was.
				m_selectedRecordsCount = args.SelectedRecordsCount;
			}

			updateButtonStatesAndLabels();
		}

		private void PagingControl_Resize(object sender, EventArgs e)
		{
			// Re-fits only when not already auto-resizing, not editing and visible.
			if ((!m_isAutoResizing) && (!m_isEditing) && (this.Visible == true))
			{
                autoResize();
			}
		}

		private void PagingControl_Load(object sender, EventArgs e)
		{
			// The Resize handler is attached only on Load, so size changes made during
			// construction and InitializeComponent do not trigger autoResize.
			this.Resize += new EventHandler(this.PagingControl_Resize);
		}

		/// <summary>
		/// Win32 call that stops one window from painting, or releases the lock when passed
		/// IntPtr.Zero.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool LockWindowUpdate(IntPtr hWndLock);

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				// superToolTip is created without the components container, so it is disposed
				// separately here.
				this.superToolTip.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the child controls from resources and gives each filter button a Tag as its
		/// filter string. It also registers the 28 check buttons in one check set with buttonAll
		/// checked, and wires the click and CheckedButtonChanged handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagingControl));
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo1 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo2 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo3 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo4 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			Syncfusion.Windows.Forms.Tools.ToolTipInfo toolTipInfo5 = new Syncfusion.Windows.Forms.Tools.ToolTipInfo();
			this.panelPageInfo = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.flowLayoutPanelSelectionMessage = new System.Windows.Forms.FlowLayoutPanel();
			this.labelSelectionMessage = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.pageNavigationFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonNextPage = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.labelPageNumber = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.buttonPreviousPage = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonNavigateToFirstPage = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.buttonAll = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.kryptonPalettePagingButtons = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
			this.buttonFilterNonAlpha = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterA = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterB = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterC = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterD = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterE = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterF = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterG = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterH = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterI = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterJ = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterK = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterL = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterM = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterN = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterO = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterP = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterQ = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterR = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterS = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterT = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterU = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterV = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterW = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterX = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterY = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.buttonFilterZ = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.kryptonCheckSetFilterButtons = new ComponentFactory.Krypton.Toolkit.KryptonCheckSet(this.components);
			this.superToolTip = new Syncfusion.Windows.Forms.Tools.SuperToolTip((System.Windows.Forms.Control)null);
			this.kryptonBorderEdge = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
			this.flowLayoutPanelFilterBy = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.panelPageInfo)).BeginInit();
			this.panelPageInfo.SuspendLayout();
			this.flowLayoutPanelSelectionMessage.SuspendLayout();
			this.pageNavigationFlowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSetFilterButtons)).BeginInit();
			this.flowLayoutPanelFilterBy.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelPageInfo
			// 
			this.panelPageInfo.Controls.Add(this.flowLayoutPanelSelectionMessage);
			this.panelPageInfo.Controls.Add(this.pageNavigationFlowLayoutPanel);
			resources.ApplyResources(this.panelPageInfo, "panelPageInfo");
			this.panelPageInfo.Name = "panelPageInfo";
			this.panelPageInfo.StateDisabled.Color1 = System.Drawing.Color.FromArgb(224, 224, 224);
			// 
			// flowLayoutPanelSelectionMessage
			// 
			this.flowLayoutPanelSelectionMessage.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanelSelectionMessage.Controls.Add(this.labelSelectionMessage);
			resources.ApplyResources(this.flowLayoutPanelSelectionMessage, "flowLayoutPanelSelectionMessage");
			this.flowLayoutPanelSelectionMessage.Name = "flowLayoutPanelSelectionMessage";
			// 
			// labelSelectionMessage
			// 
			resources.ApplyResources(this.labelSelectionMessage, "labelSelectionMessage");
			this.labelSelectionMessage.Name = "labelSelectionMessage";
			this.labelSelectionMessage.Values.Text = resources.GetString("labelSelectionMessage.Values.Text");
			// 
			// pageNavigationFlowLayoutPanel
			// 
			resources.ApplyResources(this.pageNavigationFlowLayoutPanel, "pageNavigationFlowLayoutPanel");
			this.pageNavigationFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.pageNavigationFlowLayoutPanel.Controls.Add(this.buttonNextPage);
			this.pageNavigationFlowLayoutPanel.Controls.Add(this.labelPageNumber);
			this.pageNavigationFlowLayoutPanel.Controls.Add(this.buttonPreviousPage);
			this.pageNavigationFlowLayoutPanel.Controls.Add(this.buttonNavigateToFirstPage);
			this.pageNavigationFlowLayoutPanel.Name = "pageNavigationFlowLayoutPanel";
			// 
			// buttonNextPage
			// 
			resources.ApplyResources(this.buttonNextPage, "buttonNextPage");
			this.buttonNextPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonNextPage.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonNextPage.Name = "buttonNextPage";
			this.buttonNextPage.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight;
			toolTipInfo1.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo1.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo1.Body.Text = resources.GetString("resource.Text");
			toolTipInfo1.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo1.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonNextPage, toolTipInfo1);
			this.buttonNextPage.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonNextPage.Values.Image")));
			this.buttonNextPage.Values.Text = resources.GetString("buttonNextPage.Values.Text");
			this.buttonNextPage.Click += new System.EventHandler(this.buttonNextPage_Click);
			// 
			// labelPageNumber
			// 
			resources.ApplyResources(this.labelPageNumber, "labelPageNumber");
			this.labelPageNumber.Name = "labelPageNumber";
			this.labelPageNumber.Values.Text = resources.GetString("labelPageNumber.Values.Text");
			// 
			// buttonPreviousPage
			// 
			resources.ApplyResources(this.buttonPreviousPage, "buttonPreviousPage");
			this.buttonPreviousPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPreviousPage.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonPreviousPage.Name = "buttonPreviousPage";
			this.buttonPreviousPage.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight;
			toolTipInfo2.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo2.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo2.Body.Text = resources.GetString("resource.Text1");
			toolTipInfo2.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo2.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonPreviousPage, toolTipInfo2);
			this.buttonPreviousPage.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonPreviousPage.Values.Image")));
			this.buttonPreviousPage.Values.Text = resources.GetString("buttonPreviousPage.Values.Text");
			this.buttonPreviousPage.Click += new System.EventHandler(this.buttonPreviousPage_Click);
			// 
			// buttonNavigateToFirstPage
			// 
			resources.ApplyResources(this.buttonNavigateToFirstPage, "buttonNavigateToFirstPage");
			this.buttonNavigateToFirstPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonNavigateToFirstPage.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonNavigateToFirstPage.Name = "buttonNavigateToFirstPage";
			this.buttonNavigateToFirstPage.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight;
			toolTipInfo3.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo3.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo3.Body.Text = resources.GetString("resource.Text2");
			toolTipInfo3.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo3.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonNavigateToFirstPage, toolTipInfo3);
			this.buttonNavigateToFirstPage.Values.Image = ((System.Drawing.Image)(resources.GetObject("buttonNavigateToFirstPage.Values.Image")));
			this.buttonNavigateToFirstPage.Values.Text = resources.GetString("buttonNavigateToFirstPage.Values.Text");
			this.buttonNavigateToFirstPage.Click += new System.EventHandler(this.buttonNavigateToFirstPage_Click);
			// 
			// buttonAll
			// 
			this.buttonAll.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonAll.Checked = true;
			this.buttonAll.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonAll, "buttonAll");
			this.buttonAll.Name = "buttonAll";
			this.buttonAll.Palette = this.kryptonPalettePagingButtons;
			this.buttonAll.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonAll.Tag = "";
			toolTipInfo4.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo4.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo4.Body.Text = resources.GetString("resource.Text3");
			toolTipInfo4.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo4.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonAll, toolTipInfo4);
			this.buttonAll.Values.Text = resources.GetString("buttonAll.Values.Text");
			// 
			// kryptonPalettePagingButtons
			// 
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonCustom1.OverrideDefault.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonCustom1.OverrideDefault.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonCustom1.OverrideFocus.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonCustom1.StateTracking.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonLowProfile.OverrideDefault.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonLowProfile.OverrideFocus.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonLowProfile.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonLowProfile.StateCommon.Content.ShortText.MultiLine = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonLowProfile.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.kryptonPalettePagingButtons.ButtonStyles.ButtonLowProfile.StateTracking.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			// 
			// buttonFilterNonAlpha
			// 
			this.buttonFilterNonAlpha.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterNonAlpha.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterNonAlpha, "buttonFilterNonAlpha");
			this.buttonFilterNonAlpha.Name = "buttonFilterNonAlpha";
			this.buttonFilterNonAlpha.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterNonAlpha.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterNonAlpha.Tag = "[0,1,2,3,4,5,6,7,8,9]";
			toolTipInfo5.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			toolTipInfo5.Body.Size = new System.Drawing.Size(20, 20);
			toolTipInfo5.Body.Text = resources.GetString("resource.Text4");
			toolTipInfo5.Footer.Size = new System.Drawing.Size(20, 20);
			toolTipInfo5.Header.Size = new System.Drawing.Size(20, 20);
			this.superToolTip.SetToolTip(this.buttonFilterNonAlpha, toolTipInfo5);
			this.buttonFilterNonAlpha.Values.Text = resources.GetString("buttonFilterNonAlpha.Values.Text");
			// 
			// buttonFilterA
			// 
			this.buttonFilterA.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterA.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterA, "buttonFilterA");
			this.buttonFilterA.Name = "buttonFilterA";
			this.buttonFilterA.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterA.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterA.Tag = "A";
			this.buttonFilterA.Values.Text = resources.GetString("buttonFilterA.Values.Text");
			// 
			// buttonFilterB
			// 
			this.buttonFilterB.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterB.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterB, "buttonFilterB");
			this.buttonFilterB.Name = "buttonFilterB";
			this.buttonFilterB.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterB.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterB.Tag = "B";
			this.buttonFilterB.Values.Text = resources.GetString("buttonFilterB.Values.Text");
			// 
			// buttonFilterC
			// 
			this.buttonFilterC.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterC.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterC, "buttonFilterC");
			this.buttonFilterC.Name = "buttonFilterC";
			this.buttonFilterC.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterC.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterC.Tag = "C";
			this.buttonFilterC.Values.Text = resources.GetString("buttonFilterC.Values.Text");
			// 
			// buttonFilterD
			// 
			this.buttonFilterD.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterD.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterD, "buttonFilterD");
			this.buttonFilterD.Name = "buttonFilterD";
			this.buttonFilterD.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterD.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterD.Tag = "D";
			this.buttonFilterD.Values.Text = resources.GetString("buttonFilterD.Values.Text");
			// 
			// buttonFilterE
			// 
			this.buttonFilterE.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterE.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterE, "buttonFilterE");
			this.buttonFilterE.Name = "buttonFilterE";
			this.buttonFilterE.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterE.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterE.Tag = "E";
			this.buttonFilterE.Values.Text = resources.GetString("buttonFilterE.Values.Text");
			// 
			// buttonFilterF
			// 
			this.buttonFilterF.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterF.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterF, "buttonFilterF");
			this.buttonFilterF.Name = "buttonFilterF";
			this.buttonFilterF.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterF.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterF.Tag = "F";
			this.buttonFilterF.Values.Text = resources.GetString("buttonFilterF.Values.Text");
			// 
			// buttonFilterG
			// 
			this.buttonFilterG.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterG.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterG, "buttonFilterG");
			this.buttonFilterG.Name = "buttonFilterG";
			this.buttonFilterG.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterG.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterG.Tag = "G";
			this.buttonFilterG.Values.Text = resources.GetString("buttonFilterG.Values.Text");
			// 
			// buttonFilterH
			// 
			this.buttonFilterH.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterH.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterH, "buttonFilterH");
			this.buttonFilterH.Name = "buttonFilterH";
			this.buttonFilterH.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterH.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterH.Tag = "H";
			this.buttonFilterH.Values.Text = resources.GetString("buttonFilterH.Values.Text");
			// 
			// buttonFilterI
			// 
			this.buttonFilterI.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterI.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterI, "buttonFilterI");
			this.buttonFilterI.Name = "buttonFilterI";
			this.buttonFilterI.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterI.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterI.Tag = "I";
			this.buttonFilterI.Values.Text = resources.GetString("buttonFilterI.Values.Text");
			// 
			// buttonFilterJ
			// 
			this.buttonFilterJ.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterJ.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterJ, "buttonFilterJ");
			this.buttonFilterJ.Name = "buttonFilterJ";
			this.buttonFilterJ.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterJ.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterJ.Tag = "J";
			this.buttonFilterJ.Values.Text = resources.GetString("buttonFilterJ.Values.Text");
			// 
			// buttonFilterK
			// 
			this.buttonFilterK.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterK.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterK, "buttonFilterK");
			this.buttonFilterK.Name = "buttonFilterK";
			this.buttonFilterK.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterK.Tag = "K";
			this.buttonFilterK.Values.Text = resources.GetString("buttonFilterK.Values.Text");
			// 
			// buttonFilterL
			// 
			this.buttonFilterL.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterL.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterL, "buttonFilterL");
			this.buttonFilterL.Name = "buttonFilterL";
			this.buttonFilterL.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterL.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterL.Tag = "L";
			this.buttonFilterL.Values.Text = resources.GetString("buttonFilterL.Values.Text");
			// 
			// buttonFilterM
			// 
			resources.ApplyResources(this.buttonFilterM, "buttonFilterM");
			this.buttonFilterM.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterM.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonFilterM.Name = "buttonFilterM";
			this.buttonFilterM.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterM.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterM.Tag = "M";
			this.buttonFilterM.Values.Text = resources.GetString("buttonFilterM.Values.Text");
			// 
			// buttonFilterN
			// 
			this.buttonFilterN.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterN.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterN, "buttonFilterN");
			this.buttonFilterN.Name = "buttonFilterN";
			this.buttonFilterN.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterN.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterN.Tag = "N";
			this.buttonFilterN.Values.Text = resources.GetString("buttonFilterN.Values.Text");
			// 
			// buttonFilterO
			// 
			this.buttonFilterO.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterO.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterO, "buttonFilterO");
			this.buttonFilterO.Name = "buttonFilterO";
			this.buttonFilterO.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterO.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterO.Tag = "O";
			this.buttonFilterO.Values.Text = resources.GetString("buttonFilterO.Values.Text");
			// 
			// buttonFilterP
			// 
			this.buttonFilterP.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterP.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterP, "buttonFilterP");
			this.buttonFilterP.Name = "buttonFilterP";
			this.buttonFilterP.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterP.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterP.Tag = "P";
			this.buttonFilterP.Values.Text = resources.GetString("buttonFilterP.Values.Text");
			// 
			// buttonFilterQ
			// 
			this.buttonFilterQ.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterQ.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterQ, "buttonFilterQ");
			this.buttonFilterQ.Name = "buttonFilterQ";
			this.buttonFilterQ.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterQ.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterQ.Tag = "Q";
			this.buttonFilterQ.Values.Text = resources.GetString("buttonFilterQ.Values.Text");
			// 
			// buttonFilterR
			// 
			this.buttonFilterR.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterR.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterR, "buttonFilterR");
			this.buttonFilterR.Name = "buttonFilterR";
			this.buttonFilterR.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterR.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterR.Tag = "R";
			this.buttonFilterR.Values.Text = resources.GetString("buttonFilterR.Values.Text");
			// 
			// buttonFilterS
			// 
			this.buttonFilterS.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterS.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterS, "buttonFilterS");
			this.buttonFilterS.Name = "buttonFilterS";
			this.buttonFilterS.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterS.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterS.Tag = "S";
			this.buttonFilterS.Values.Text = resources.GetString("buttonFilterS.Values.Text");
			// 
			// buttonFilterT
			// 
			this.buttonFilterT.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterT.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterT, "buttonFilterT");
			this.buttonFilterT.Name = "buttonFilterT";
			this.buttonFilterT.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterT.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterT.Tag = "T";
			this.buttonFilterT.Values.Text = resources.GetString("buttonFilterT.Values.Text");
			// 
			// buttonFilterU
			// 
			this.buttonFilterU.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterU.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterU, "buttonFilterU");
			this.buttonFilterU.Name = "buttonFilterU";
			this.buttonFilterU.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterU.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterU.Tag = "U";
			this.buttonFilterU.Values.Text = resources.GetString("buttonFilterU.Values.Text");
			// 
			// buttonFilterV
			// 
			this.buttonFilterV.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterV.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterV, "buttonFilterV");
			this.buttonFilterV.Name = "buttonFilterV";
			this.buttonFilterV.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterV.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterV.Tag = "V";
			this.buttonFilterV.Values.Text = resources.GetString("buttonFilterV.Values.Text");
			// 
			// buttonFilterW
			// 
			this.buttonFilterW.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterW.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterW, "buttonFilterW");
			this.buttonFilterW.Name = "buttonFilterW";
			this.buttonFilterW.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterW.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterW.Tag = "W";
			this.buttonFilterW.Values.Text = resources.GetString("buttonFilterW.Values.Text");
			// 
			// buttonFilterX
			// 
			this.buttonFilterX.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterX.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterX, "buttonFilterX");
			this.buttonFilterX.Name = "buttonFilterX";
			this.buttonFilterX.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterX.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterX.Tag = "X";
			this.buttonFilterX.Values.Text = resources.GetString("buttonFilterX.Values.Text");
			// 
			// buttonFilterY
			// 
			this.buttonFilterY.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterY.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterY, "buttonFilterY");
			this.buttonFilterY.Name = "buttonFilterY";
			this.buttonFilterY.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterY.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterY.Tag = "Y";
			this.buttonFilterY.Values.Text = resources.GetString("buttonFilterY.Values.Text");
			// 
			// buttonFilterZ
			// 
			this.buttonFilterZ.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.buttonFilterZ.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.buttonFilterZ, "buttonFilterZ");
			this.buttonFilterZ.Name = "buttonFilterZ";
			this.buttonFilterZ.Palette = this.kryptonPalettePagingButtons;
			this.buttonFilterZ.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Custom;
			this.buttonFilterZ.Tag = "Z";
			this.buttonFilterZ.Values.Text = resources.GetString("buttonFilterZ.Values.Text");
			// 
			// kryptonCheckSetFilterButtons
			// 
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonAll);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterNonAlpha);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterA);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterB);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterC);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterD);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterE);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterF);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterG);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterH);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterI);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterJ);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterK);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterL);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterM);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterN);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterO);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterP);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterQ);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterR);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterS);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterT);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterU);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterV);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterW);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterX);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterY);
			this.kryptonCheckSetFilterButtons.CheckButtons.Add(this.buttonFilterZ);
			this.kryptonCheckSetFilterButtons.CheckedButton = this.buttonAll;
			this.kryptonCheckSetFilterButtons.CheckedButtonChanged += new System.EventHandler(this.kryptonCheckSetFilterButtons_CheckedButtonChanged);
			// 
			// kryptonBorderEdge
			// 
			this.kryptonBorderEdge.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonLowProfile;
			resources.ApplyResources(this.kryptonBorderEdge, "kryptonBorderEdge");
			this.kryptonBorderEdge.Name = "kryptonBorderEdge";
			// 
			// flowLayoutPanelFilterBy
			// 
			this.flowLayoutPanelFilterBy.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonAll);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterNonAlpha);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterA);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterB);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterC);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterD);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterE);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterF);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterG);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterH);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterI);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterJ);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterK);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterL);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterM);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterN);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterO);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterP);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterQ);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterR);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterS);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterT);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterU);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterV);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterW);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterX);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterY);
			this.flowLayoutPanelFilterBy.Controls.Add(this.buttonFilterZ);
			resources.ApplyResources(this.flowLayoutPanelFilterBy, "flowLayoutPanelFilterBy");
			this.flowLayoutPanelFilterBy.Name = "flowLayoutPanelFilterBy";
			// 
			// PagingControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.kryptonBorderEdge);
			this.Controls.Add(this.flowLayoutPanelFilterBy);
			this.Controls.Add(this.panelPageInfo);
			this.Name = "PagingControl";
			this.Load += new System.EventHandler(this.PagingControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelPageInfo)).EndInit();
			this.panelPageInfo.ResumeLayout(false);
			this.panelPageInfo.PerformLayout();
			this.flowLayoutPanelSelectionMessage.ResumeLayout(false);
			this.flowLayoutPanelSelectionMessage.PerformLayout();
			this.pageNavigationFlowLayoutPanel.ResumeLayout(false);
			this.pageNavigationFlowLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonCheckSetFilterButtons)).EndInit();
			this.flowLayoutPanelFilterBy.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}

	#endregion
}
