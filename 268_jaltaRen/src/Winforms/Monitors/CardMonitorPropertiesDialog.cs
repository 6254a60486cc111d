/*
 * Provides a modal dialog that edits a monitor form's grid look and title live: each control
 * change is written straight into a working StyleSheet and applied to the grid, or into the form's
 * Text. The grid elements list holds restorer objects, and their display names decide which part
 * the colour, font and alignment controls edit. On Load each listed restorer takes a snapshot of
 * its part. When the dialog closes with any result other than OK, Closing calls RestoreValues on
 * every listed restorer to undo the live edits. The Show properties must be set before the form
 * loads, because Load reads them to decide which restorers are listed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Xceed.Grid;
using DevExpress.XtraEditors;

namespace jaltaRen.WinForms.Monitors
{
	public class CardMonitorPropertiesDialog : System.Windows.Forms.Form
	{
		#region Private classes
		/// <summary>
		/// Base for objects that take a snapshot of one editable part with StoreValues and undo
		/// live changes with RestoreValues; the instances are themselves the items of
		/// lstGridElements.
		/// </summary>
		abstract private class DefaultValuesRestorer
		{
			// The display name of the restorer, the same text to be displayed for
			// the list like grid elements.
			private string m_displayName;

			public abstract void StoreValues();
			public abstract void RestoreValues();

			public DefaultValuesRestorer(string displayName)
			{				
				m_displayName = displayName;
			}

			/// <summary>
			/// The list box displays this text, and the event handlers compare it with
			/// strStandardGrid, strColumnHeaders and strTitle to decide what the selection edits,
			/// so the display name must match one of those exactly.
			/// </summary>
			public override string ToString()
			{
				return m_displayName;
			}
		}

		/// <summary>
		/// Stores and restores only the Text of the given form, which txtTitle_TextChanged changes
		/// as the user types.
		/// </summary>
		private class FormValuesRestorer: DefaultValuesRestorer
		{			
			System.Windows.Forms.Form	m_form;
			string						m_strTitle;

			public FormValuesRestorer(string displayName
										, System.Windows.Forms.Form form)
								: base(displayName)
			{
				m_form	= form;
			}
			public override void StoreValues()
			{
				m_strTitle	= m_form.Text;
			}
			public override void RestoreValues()
			{
				m_form.Text = m_strTitle;
			}

		}

		private class GridValuesRestorer: DefaultValuesRestorer
		{			
			CardMonitorPropertiesDialog	m_dialog;
			MemoryStream				m_styleSheet;
			GridScrollBars				m_scrollbars;

			public GridValuesRestorer(string displayName
										, CardMonitorPropertiesDialog dialog)
									: base(displayName)
			{
				m_dialog = dialog;
			} 
			public override void StoreValues()
			{				
				// The style sheet is serialized into memory, so the snapshot is independent of
				// later edits to the working sheet.
				m_styleSheet = new MemoryStream();
				m_dialog.m_gridStyleSheet.Save(m_styleSheet);
				m_scrollbars = m_dialog.m_monitorGrid.ScrollBars;
			}
			public override void RestoreValues()
			{
				// Rewinds the stream before loading; without this, Load would start reading at the
				// end position left by Save. The stream is kept, so RestoreValues can run more
				// than once.
				m_styleSheet.Position = 0;
				// Replaces the dialog's working sheet with a new one loaded from the snapshot.
				// This discards all edits made since StoreValues, including any view style picked
				// from lstViewStyles.
				m_dialog.m_gridStyleSheet = StyleSheet.Load(m_styleSheet);
				m_dialog.m_monitorGrid.ApplyStyleSheet(m_dialog.m_gridStyleSheet);
				m_dialog.m_monitorGrid.ScrollBars = m_scrollbars;
			}
		}

		/// <summary>
		/// Stores and restores nothing; column header colours, font and alignment live in the
		/// working sheet's ColumnManagerRow, which GridValuesRestorer reloads.
		/// </summary>
		private class ColHeadersValuesRestorer: DefaultValuesRestorer
		{			
			public ColHeadersValuesRestorer(string displayName)
									: base(displayName)
			{
			} 
			public override void StoreValues()
			{				
			}
			public override void RestoreValues()
			{
			}
		}
		#endregion // Private classes

		#region Fields
		System.Windows.Forms.Form m_monitorForm;
		Xceed.Grid.GridControl m_monitorGrid;

		/// <summary>
		/// Working style sheet that every edit handler changes and re-applies to m_monitorGrid. The
		/// constructor, GridValuesRestorer and lstViewStyles replace it with new instances, and
		/// GridStyle returns whichever one is current.
		/// </summary>
		Xceed.Grid.StyleSheet m_gridStyleSheet;

		private System.Windows.Forms.FontDialog fdChooser;

		private System.Windows.Forms.Button	btnOK;
		private System.Windows.Forms.Button	btnCancel;

		private System.Windows.Forms.TabControl		tabControl1;
		private System.Windows.Forms.TabPage		tabPage1;
		private System.Windows.Forms.TabPage		tabPage2;
		private System.Windows.Forms.Button			btnFontShow;
		private System.Windows.Forms.Label			lblFontPreview;
		private System.Windows.Forms.Label			label4;
		private System.Windows.Forms.TextBox		txtTitle;
		private System.Windows.Forms.Label			label3;
		private DevExpress.XtraEditors.ColorEdit	ceBackground;
		private System.Windows.Forms.Label			label2;
		private DevExpress.XtraEditors.ColorEdit	ceFontColor;
		private System.Windows.Forms.Label			label1;
		private System.Windows.Forms.GroupBox		groupBox2;
		private System.Windows.Forms.RadioButton	rbRight;
		private System.Windows.Forms.RadioButton	rbCenter;
		private System.Windows.Forms.RadioButton	rbLeft;
		private System.Windows.Forms.GroupBox		groupBox1;
		private System.Windows.Forms.ListBox		lstGridElements;
		private System.Windows.Forms.ListBox		lstViewStyles;

		/// <summary>
		/// Read only in Load, which lists a restorer for each flag that is true; setting these
		/// after the form has loaded does not change the list.
		/// </summary>
		private bool	m_bShowStandardGrid		= true;
		private bool	m_bShowColumnHeaders	= true;
		private bool	m_bShowTitle			= true;
		private System.Windows.Forms.CheckBox cbHorizontalScroll;
		private System.Windows.Forms.CheckBox cbVertialScroll;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion // Fields
		


		public CardMonitorPropertiesDialog(System.Windows.Forms.Form monitorForm
										,GridControl monitorGrid
										,StyleSheet gridStyleSheet)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_monitorForm	= monitorForm;
			m_monitorGrid	= monitorGrid;

			m_gridStyleSheet = gridStyleSheet;

			// Storing and then restoring at once round-trips the passed sheet through a stream. As
			// a result, m_gridStyleSheet becomes a separate copy applied to the grid, and later
			// edits do not touch the caller's object.
			GridValuesRestorer gridRestorer = new GridValuesRestorer(strStandardGrid, this);			
			gridRestorer.StoreValues();
			gridRestorer.RestoreValues();
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion // Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardMonitorPropertiesDialog));
			this.fdChooser = new System.Windows.Forms.FontDialog();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cbVertialScroll = new System.Windows.Forms.CheckBox();
			this.cbHorizontalScroll = new System.Windows.Forms.CheckBox();
			this.btnFontShow = new System.Windows.Forms.Button();
			this.lblFontPreview = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ceBackground = new DevExpress.XtraEditors.ColorEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.ceFontColor = new DevExpress.XtraEditors.ColorEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbRight = new System.Windows.Forms.RadioButton();
			this.rbCenter = new System.Windows.Forms.RadioButton();
			this.rbLeft = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lstGridElements = new System.Windows.Forms.ListBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lstViewStyles = new System.Windows.Forms.ListBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// fdChooser
			// 
			this.fdChooser.Apply += new System.EventHandler(this.fdChooser_Apply);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cbVertialScroll);
			this.tabPage1.Controls.Add(this.cbHorizontalScroll);
			this.tabPage1.Controls.Add(this.btnFontShow);
			this.tabPage1.Controls.Add(this.lblFontPreview);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.txtTitle);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.ceBackground);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.ceFontColor);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			// 
			// cbVertialScroll
			// 
			resources.ApplyResources(this.cbVertialScroll, "cbVertialScroll");
			this.cbVertialScroll.Name = "cbVertialScroll";
			this.cbVertialScroll.CheckedChanged += new System.EventHandler(this.Scroll_CheckedChanged);
			// 
			// cbHorizontalScroll
			// 
			resources.ApplyResources(this.cbHorizontalScroll, "cbHorizontalScroll");
			this.cbHorizontalScroll.Name = "cbHorizontalScroll";
			this.cbHorizontalScroll.CheckedChanged += new System.EventHandler(this.Scroll_CheckedChanged);
			// 
			// btnFontShow
			// 
			resources.ApplyResources(this.btnFontShow, "btnFontShow");
			this.btnFontShow.Name = "btnFontShow";
			this.btnFontShow.Click += new System.EventHandler(this.btnFontShow_Click);
			// 
			// lblFontPreview
			// 
			this.lblFontPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblFontPreview, "lblFontPreview");
			this.lblFontPreview.Name = "lblFontPreview";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// txtTitle
			// 
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ceBackground
			// 
			resources.ApplyResources(this.ceBackground, "ceBackground");
			this.ceBackground.Name = "ceBackground";
			this.ceBackground.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ceBackground.EditValueChanged += new System.EventHandler(this.ceBackground_EditValueChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ceFontColor
			// 
			resources.ApplyResources(this.ceFontColor, "ceFontColor");
			this.ceFontColor.Name = "ceFontColor";
			this.ceFontColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.ceFontColor.EditValueChanged += new System.EventHandler(this.ceFontColor_EditValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rbRight);
			this.groupBox2.Controls.Add(this.rbCenter);
			this.groupBox2.Controls.Add(this.rbLeft);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// rbRight
			// 
			resources.ApplyResources(this.rbRight, "rbRight");
			this.rbRight.Name = "rbRight";
			this.rbRight.CheckedChanged += new System.EventHandler(this.Alignment_CheckChanged);
			// 
			// rbCenter
			// 
			resources.ApplyResources(this.rbCenter, "rbCenter");
			this.rbCenter.Name = "rbCenter";
			this.rbCenter.CheckedChanged += new System.EventHandler(this.Alignment_CheckChanged);
			// 
			// rbLeft
			// 
			this.rbLeft.Checked = true;
			resources.ApplyResources(this.rbLeft, "rbLeft");
			this.rbLeft.Name = "rbLeft";
			this.rbLeft.TabStop = true;
			this.rbLeft.CheckedChanged += new System.EventHandler(this.Alignment_CheckChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lstGridElements);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// lstGridElements
			// 
			resources.ApplyResources(this.lstGridElements, "lstGridElements");
			this.lstGridElements.Name = "lstGridElements";
			this.lstGridElements.SelectedIndexChanged += new System.EventHandler(this.lstGridElements_SelectedIndexChanged);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.lstViewStyles);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			// 
			// lstViewStyles
			// 
			resources.ApplyResources(this.lstViewStyles, "lstViewStyles");
			this.lstViewStyles.Items.AddRange(new object[] {
            resources.GetString("lstViewStyles.Items"),
            resources.GetString("lstViewStyles.Items1"),
            resources.GetString("lstViewStyles.Items2"),
            resources.GetString("lstViewStyles.Items3"),
            resources.GetString("lstViewStyles.Items4"),
            resources.GetString("lstViewStyles.Items5"),
            resources.GetString("lstViewStyles.Items6"),
            resources.GetString("lstViewStyles.Items7"),
            resources.GetString("lstViewStyles.Items8"),
            resources.GetString("lstViewStyles.Items9"),
            resources.GetString("lstViewStyles.Items10"),
            resources.GetString("lstViewStyles.Items11"),
            resources.GetString("lstViewStyles.Items12")});
			this.lstViewStyles.Name = "lstViewStyles";
			this.lstViewStyles.SelectedIndexChanged += new System.EventHandler(this.lstViewStyles_SelectedIndexChanged);
			// 
			// CardMonitorPropertiesDialog
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CardMonitorPropertiesDialog";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CardMonitorPropertiesDialog_Closing);
			this.Load += new System.EventHandler(this.CardMonitorPropertiesDialog_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		public bool ShowStandardGrid
		{
			get 
			{
				return m_bShowStandardGrid;
			}
			set
			{
				m_bShowStandardGrid = value;
			}
		}

		public bool ShowColumnHeaders
		{
			get 
			{
				return m_bShowColumnHeaders;
			}
			set
			{
				m_bShowColumnHeaders = value;
			}
		}

		public bool ShowTitle
		{
			get 
			{
				return m_bShowTitle;
			}
			set
			{
				m_bShowTitle = value;
			}
		}
		
		public Xceed.Grid.StyleSheet GridStyle
		{
			get 
			{
				return m_gridStyleSheet;
			}

		}
		/// <summary>
		/// Display name shared by the restorer shown in the list and by every handler that checks
		/// which element is selected.
		/// </summary>
		private string strStandardGrid
		{
			get 
			{
				return "Standard grid";
			}
		}
		private string strColumnHeaders
		{
			get 
			{
				return "Column headers";
			}
		}
		private string strTitle
		{
			get 
			{
				return "Title";
			}
		}
		#endregion // Properties

		#region Private members
		/// <summary>
		/// Shows the colour, font and alignment editors when show is true and the title box
		/// otherwise, so the two sets are never visible together.
		/// </summary>
		private void showhideFontStyle(bool show)
		{
			label1.Visible			= show;
			label2.Visible			= show;
			label3.Visible			= show;
			ceBackground.Visible	= show;
			ceFontColor.Visible		= show;
			lblFontPreview.Visible	= show;
			btnFontShow.Visible		= show;
			groupBox2.Visible		= show;

			label4.Visible	= !show;
			txtTitle.Visible	= !show;


		}

		/// <summary>
		/// Checking a radio button raises its CheckedChanged event, so this also runs
		/// Alignment_CheckChanged, which writes the alignment back to the selected element and
		/// re-applies the sheet. The default case clears all three buttons for any alignment other
		/// than Left, Center or Right.
		/// </summary>
		private void setAlignmentProperty(Xceed.Grid.HorizontalAlignment align)
		{
			switch (align)
			{ 
				case Xceed.Grid.HorizontalAlignment.Left:
					rbLeft.Checked = true;
					break;

				case Xceed.Grid.HorizontalAlignment.Center:
					rbCenter.Checked = true;
					break;

				case Xceed.Grid.HorizontalAlignment.Right:
					rbRight.Checked = true;
					break;

				default:
					rbLeft.Checked = false;
					rbCenter.Checked = false;
					rbRight.Checked = false;
					break;
			}
		}

		/// <summary>
		/// Forced variants map to the same check states as the plain ones. Each change of a check
		/// box raises Scroll_CheckedChanged, which writes a plain value back to the grid, so
		/// ForcedBoth, for example, can end up as Both once the boxes change.
		/// </summary>
		private void setScrollBarVisibility(Xceed.Grid.GridScrollBars scrollbars)
		{
			switch (scrollbars)
			{						
				case Xceed.Grid.GridScrollBars.Horizontal:
				case Xceed.Grid.GridScrollBars.ForcedHorizontal:
	
					cbHorizontalScroll.Checked = true;
					cbVertialScroll.Checked	   = false;

					break;

				case Xceed.Grid.GridScrollBars.Vertical:
				case Xceed.Grid.GridScrollBars.ForcedVertical:
				
					cbHorizontalScroll.Checked = false;
					cbVertialScroll.Checked	   = true;

					break;

				case Xceed.Grid.GridScrollBars.Both:
				case Xceed.Grid.GridScrollBars.ForcedBoth:

					cbHorizontalScroll.Checked = true;
					cbVertialScroll.Checked	   = true;

					break;

				case Xceed.Grid.GridScrollBars.None:

					cbHorizontalScroll.Checked = false;
					cbVertialScroll.Checked	   = false;
					break;
			}
		}
		#endregion // Private members
		#region Event Handling
		private void lstGridElements_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Shows the first data row style if the sheet has one; otherwise it shows a new
			// default style that is only displayed and not added to the sheet.
			if (lstGridElements.SelectedItem.ToString().Equals(strStandardGrid))
			{
				showhideFontStyle(true);
				
				VisualGridElementStyle style = new VisualGridElementStyle();
				
				if (m_gridStyleSheet.DataRows.Count > 0)
				{
					style = m_gridStyleSheet.DataRows[0];
				}
				ceBackground.Color	= style.BackColor;
				ceFontColor.Color	= style.ForeColor;
				if (style.Font != null)
				{
					lblFontPreview.Text = style.Font.Name;
				}
				else
				{
					lblFontPreview.Text = "(none)";
				}
				fdChooser.Font		= style.Font;
				setAlignmentProperty(style.HorizontalAlignment);
			}
			else if (lstGridElements.SelectedItem.ToString().Equals(strColumnHeaders))
			{
				showhideFontStyle(true);
				
				ceBackground.Color	= m_gridStyleSheet.ColumnManagerRow.BackColor;
				ceFontColor.Color	= m_gridStyleSheet.ColumnManagerRow.ForeColor;
				
				if (m_gridStyleSheet.ColumnManagerRow.Font != null)
				{
					lblFontPreview.Text = m_gridStyleSheet.ColumnManagerRow.Font.Name;
				}
				else if (m_gridStyleSheet.Grid.Font != null)
				{
					lblFontPreview.Text = m_gridStyleSheet.Grid.Font.Name;
				}
				else
				{
					lblFontPreview.Text = "(none)";
				}
				
				if (m_gridStyleSheet.ColumnManagerRow.Font != null)
				{
					lblFontPreview.Text = m_gridStyleSheet.ColumnManagerRow.Font.Name;
				}
				else
				{
					lblFontPreview.Text = "(none)";
				}
				fdChooser.Font		= m_gridStyleSheet.ColumnManagerRow.Font;
				setAlignmentProperty(m_gridStyleSheet.ColumnManagerRow.HorizontalAlignment);

			}
			else if (lstGridElements.SelectedItem.ToString().Equals(strTitle))
			{
				showhideFontStyle(false);
				txtTitle.Text	= m_monitorForm.Text;
			}
			
		}

		private void btnFontShow_Click(object sender, System.EventArgs e)
		{
			// ShowApply enables the font dialog's Apply button, which raises fdChooser_Apply so
			// fonts can be tried before OK; after OK the same handler applies the final choice.
			fdChooser.ShowApply = true;
			if (fdChooser.ShowDialog() == DialogResult.OK)
			{
				fdChooser_Apply(fdChooser, EventArgs.Empty);
			}

		
		}


		private void txtTitle_TextChanged(object sender, System.EventArgs e)
		{
			// The title changes live; FormValuesRestorer puts the old text back if the dialog is
			// not accepted.
			m_monitorForm.Text = txtTitle.Text;
		}

		private void CardMonitorPropertiesDialog_Load(object sender, System.EventArgs e)
		{
			// The tags carry the alignment that Alignment_CheckChanged casts back. The designer
			// code checks rbLeft before it attaches the handler, so the handler does not run
			// before these tags are set.
			rbLeft.Tag	= Xceed.Grid.HorizontalAlignment.Left;
			rbCenter.Tag = Xceed.Grid.HorizontalAlignment.Center;
			rbRight.Tag = Xceed.Grid.HorizontalAlignment.Right;

			// This runs before the grid restorer's StoreValues below, so the snapshot holds the
			// scroll bar value as the check box handlers may have rewritten it.
			setScrollBarVisibility(m_monitorGrid.ScrollBars);

			if (ShowStandardGrid)
			{
				GridValuesRestorer gridRestorer = new GridValuesRestorer(strStandardGrid, this);			
				gridRestorer.StoreValues();
				lstGridElements.Items.Add(gridRestorer);
			}
			
			if (ShowColumnHeaders)
			{
				ColHeadersValuesRestorer colRestorer = new ColHeadersValuesRestorer(strColumnHeaders);
				colRestorer.StoreValues();
				lstGridElements.Items.Add(colRestorer);
			}
			
			if (ShowTitle)
			{
				FormValuesRestorer formRestorer = new FormValuesRestorer(strTitle, m_monitorForm);			
				formRestorer.StoreValues();
				lstGridElements.Items.Add(formRestorer);
			}
		}

		private void ceBackground_EditValueChanged(object sender, System.EventArgs e)
		{
			// Returns early when nothing is selected, so a colour change before any list item is
			// chosen edits nothing.
			if (lstGridElements.SelectedItem == null)
			{
				return;
			}
			
			if (lstGridElements.SelectedItem.ToString().Equals(strStandardGrid))
			{
				VisualGridElementStyle grdStyle = null;

				// Only the first data row style is changed; any further data row styles are
				// left as they are.
				if (m_gridStyleSheet.DataRows.Count <= 0)
				{
					grdStyle = new VisualGridElementStyle();
				}
				else
				{
					grdStyle = m_gridStyleSheet.DataRows[0];
				}

				grdStyle.BackColor = ceBackground.Color;

				// Apply the changes.
				if (m_gridStyleSheet.DataRows.Count <= 0)
				{
					// The new style is added only after its colour is set, so an empty sheet gains
					// a single data row style that holds the chosen back colour.
					m_gridStyleSheet.DataRows.Add(grdStyle);
				}
				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
			}
			else if (lstGridElements.SelectedItem.ToString().Equals(strColumnHeaders))
			{
				m_gridStyleSheet.ColumnManagerRow.BackColor = ceBackground.Color;
				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
			}
		}

		private void ceFontColor_EditValueChanged(object sender, System.EventArgs e)
		{
			if (lstGridElements.SelectedItem.ToString().Equals(strStandardGrid))
			{
				// Unlike the background handler, this one applies the font colour to every data
				// row style. A default style is added first when there is none, so the loop runs
				// at least once.
				if (m_gridStyleSheet.DataRows.Count <= 0)
				{
					m_gridStyleSheet.DataRows.Add(new VisualGridElementStyle());
				}

				for (int row=0; row < m_gridStyleSheet.DataRows.Count; row++)
				{
					m_gridStyleSheet.DataRows[row].ForeColor = ceFontColor.Color;
				}
				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
			}
			else if (lstGridElements.SelectedItem.ToString().Equals(strColumnHeaders))
			{
				m_gridStyleSheet.ColumnManagerRow.ForeColor = ceFontColor.Color;
				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
			}
		}

		/// <summary>
		/// Called by the font dialog's Apply button and by btnFontShow_Click after OK; the preview
		/// text and the applied font both come from fdChooser's current Font.
		/// </summary>
		private void fdChooser_Apply(object sender, System.EventArgs e)
		{
			lblFontPreview.Text = fdChooser.Font.Name;
			if (lstGridElements.SelectedItem.ToString().Equals(strStandardGrid))
			{
				if (m_gridStyleSheet.DataRows.Count <= 0)
				{
					m_gridStyleSheet.DataRows.Add(new VisualGridElementStyle());
				}

				for (int row=0; row < m_gridStyleSheet.DataRows.Count; row++)
				{
					m_gridStyleSheet.DataRows[row].Font = fdChooser.Font;
				}
				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
			}
			else if (lstGridElements.SelectedItem.ToString().Equals(strColumnHeaders))
			{
				m_gridStyleSheet.ColumnManagerRow.Font = fdChooser.Font;
				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
			}

		}

		private void Alignment_CheckChanged(object sender, System.EventArgs e)
		{
			RadioButton rbtnSender = sender as RadioButton;

			// Unchecking a radio button also raises CheckedChanged; only the newly checked button
			// acts, so each choice updates the sheet once.
			if (rbtnSender.Checked)
			{
				Xceed.Grid.HorizontalAlignment align =	(Xceed.Grid.HorizontalAlignment) (rbtnSender.Tag);
				if (lstGridElements.SelectedItem.ToString().Equals(strStandardGrid))
				{
					if (m_gridStyleSheet.DataRows.Count <= 0)
					{
						m_gridStyleSheet.DataRows.Add(new VisualGridElementStyle());
					}

					for (int row=0; row < m_gridStyleSheet.DataRows.Count; row++)
					{
						m_gridStyleSheet.DataRows[row].HorizontalAlignment = align;
					}

					m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
				}
				else if (lstGridElements.SelectedItem.ToString().Equals(strColumnHeaders))
				{
					m_gridStyleSheet.ColumnManagerRow.HorizontalAlignment = align;
					m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);
				}
			}

		}

		private void CardMonitorPropertiesDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancel, the close box or any result other than OK undoes the live edits. Restorers
			// run in list order, and restoring the grid also replaces the sheet that GridStyle
			// returns.
			if (DialogResult != DialogResult.OK)
			{
				foreach (DefaultValuesRestorer restorer in lstGridElements.Items)
				{
					restorer.RestoreValues();
				}
			}

		}
		#endregion // Event Handling
		private void lstViewStyles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			StyleSheet styleSheet = null;

			// The indexes must follow the order of the items loaded into lstViewStyles from
			// resources. With no selection (index -1) or any other index, styleSheet stays null
			// and nothing changes.
			switch (lstViewStyles.SelectedIndex)
			{
                case 0:
					styleSheet = StyleSheet.Default;
					break;
                case 1:
					styleSheet = StyleSheet.Army;
					break;
                case 2:
					styleSheet = StyleSheet.Classic;
					break;
                case 3:
					styleSheet = StyleSheet.Document;
					break;
                case 4:
					styleSheet = StyleSheet.Gradient;
					break;
                case 5:
					styleSheet = StyleSheet.InverseGreen;
					break;
                case 6:
					styleSheet = StyleSheet.Sunshine;
					break;
                case 7:
					styleSheet = StyleSheet.Tan;
					break;
                case 8:
					styleSheet = StyleSheet.Terminal;
					break;
                case 9:
					styleSheet = StyleSheet.TheBlues;
					break;
                case 10:
					styleSheet = StyleSheet.TheLargeBlues;
					break;
                case 11:
					styleSheet = StyleSheet.WinForm;
					break;
                case 12:
					styleSheet = StyleSheet.Xceed;
					break;
			}

			if (styleSheet != null)
			{
				// Saving and loading makes a separate copy, so later edits change that copy rather
				// than the sheet object returned by the StyleSheet property.
				MemoryStream ms = new MemoryStream();
				styleSheet.Save(ms);
				
				ms.Position = 0;

				m_gridStyleSheet = Xceed.Grid.StyleSheet.Load(ms);

				m_monitorGrid.ApplyStyleSheet(m_gridStyleSheet);

			}
		}

		private void Scroll_CheckedChanged(object sender, System.EventArgs e)
		{
            // Any change to either box recomputes the whole setting from both states; for example,
            // vertical checked with horizontal unchecked gives Vertical. Forced values are never
            // written here.
            if (cbVertialScroll.Checked == true &&
               cbHorizontalScroll.Checked == true)
            {
                m_monitorGrid.ScrollBars = GridScrollBars.Both;
            }
            else if (cbVertialScroll.Checked == true &&
                     cbHorizontalScroll.Checked == false)
            {
                m_monitorGrid.ScrollBars = GridScrollBars.Vertical;
            }
            else if (cbVertialScroll.Checked == false &&
                cbHorizontalScroll.Checked == true)
            {
                m_monitorGrid.ScrollBars = GridScrollBars.Horizontal;
            }
            else
            {
                m_monitorGrid.ScrollBars = GridScrollBars.None;
            }
		}
	}
}
