using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Common;

namespace YourSiteExplorer.Controls
{
    /// <summary>
    /// Represents a user-interface control for selecting from a collection of <see cref="Entity"/> objects.
    /// </summary>
    /// <remarks>
    /// In the control, a hook is provided to launch a provided dialog.  This allows 
    /// developers to plug in any selection dialog they would require for selecting
    /// an entity.
    /// </remarks>
    public class EntityCollectionControlAlt : UserControl
    {
        #region Fields

        private int mDescriptionWidth = 10;
        private Color labelColor;
        private bool mShowClearButton = true;
        private bool mShowLaunchButton = true;
        private bool mShowDescription = true;
        /// <summary>
        /// These locks are static, so all instances of the control share them. Each one serialises
        /// only the flag write and relayout in its own setter.
        /// </summary>
        private static readonly object mClearButtonPadLock = new object();
        private static readonly object mLaunchButtonPadLock = new object();
        private static readonly object mDescriptionPadLock = new object();
        private Guid mValue = Guid.Empty;
        private string mDescription = string.Empty;
        #endregion

        #region Constructor

        public EntityCollectionControlAlt()
        {
            this.InitializeComponent();
            this.layoutControl();
            this.labelColor = this.lblDescription.ForeColor;
            // The default lookup returns an empty text, so a Value shows blank until a real
            // DisplayMemberFunc is supplied.
            DisplayMemberFunc = new Func<Guid, string>((Guid id) => { return string.Empty; }) ;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the <see cref="Value" /> is changed.
        /// </summary>
        public event EventHandler ValueChanged;
        /// <summary>
        /// Raised when the launch button has been clicked.
        /// </summary>
        public event EventHandler LaunchSelectionDialog;
        /// <summary>
        /// Raised before the clear button has been clicked.
        /// </summary>
        /// <remarks>
        /// This event allows developers to prevent the clear from happening.
        /// </remarks>
        public event EventHandler<CancelEventArgs> BeforeClearButtonClicked;
        /// <summary>
        /// Raised when the clear/reset button has been clicked on the control.
        /// </summary>
        public event EventHandler ClearButtonClicked;
        #endregion

        #region Properties


        /// <summary>
        /// The text displaying the current value.
        /// </summary>
        public Label TextName
        {
            get { return this.lblEntity; }
        }

        /// <summary>
        /// The Id of the selected <see cref="Entity"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid Value
        {
            get { return this.mValue; }
            set
            {
                // Assigning the current value again does nothing, so ValueChanged fires only on a
                // real change.
                if (this.mValue != value)
                {
                    this.mValue = value;
                    // Guid.Empty is shown as blank without calling the lookup. Any other id is
                    // resolved through DisplayMemberFunc, which is called once per change.
                    this.lblEntity.Text = this.mValue == Guid.Empty ? string.Empty : this.DisplayMemberFunc(mValue);
                    this.lblEntity.Invalidate();
                    // This event fires after the label text has been updated, so handlers see the
                    // new display text.
                    EventsHelper.Fire(this.ValueChanged, this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ability to show the launch button on a disabled control.
        /// </summary> 
        [Browsable(true)]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowLaunchButtonOnDisabled
        {
            get;
            set;
        }
        
        /// <summary>
        /// Get or set the visibility for the description label.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
         public bool ShowDescriptionLabel
        {
            get { return this.lblDescription.Visible; }
            set
            {
                lock (EntityCollectionControlAlt.mDescriptionPadLock)
                {
                    this.lblDescription.Visible = this.mShowDescription = value;

                    this.layoutControl();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the description label.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DescriptionLabelWidth
        {
            get
            {
                return this.mDescriptionWidth;
            }

            set
            {
                lock (EntityCollectionControlAlt.mDescriptionPadLock)
                {
                    this.mDescriptionWidth = value;

                    this.layoutControl();
                }
            }
        }

        /// <summary>
        /// Gets or sets the visibility for the clear button.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowClearButton
        {
            get
            {
                return this.btnClearEntity.Visible;
            }

            set
            {
                lock (EntityCollectionControlAlt.mClearButtonPadLock)
                {
                    this.btnClearEntity.Visible = this.mShowClearButton = value;

                    this.layoutControl();
                }
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the launch button.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowLaunchButton
        {
            get
            {
                return this.btnLaunchEntityCollectionSelection.Visible;
            }

            set
            {
                lock (EntityCollectionControlAlt.mLaunchButtonPadLock)
                {
                    this.btnLaunchEntityCollectionSelection.Visible = this.mShowLaunchButton = value;

                    this.layoutControl();
                }
            }
        }
        /// <summary>
        /// Get or set the visibility for the show Dialable Textbox.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ShowDialableTextbox
        {
            // This shows or hides the label that holds the selected name; there is no separate
            // text box behind it.
            get
            {
                return this.lblEntity.Visible;
            }
            set
            {
                this.lblEntity.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the control's description.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        public string DescriptionText
        {
            get
            {
                return this.mDescription;
            }

            set
            {
                this.mDescription = value;
                this.lblDescription.Text = this.mDescription;

                this.layoutControl();
            }
        }

        /// <summary>
        /// A delegate used to look up the display member of the <see cref="Entity" />
        /// identified by the <see cref="Value" />.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<Guid, string> DisplayMemberFunc ;
        #endregion

        #region Public Methods

        /// <summary>
        /// Call to trigger the clear action.
        /// </summary>
        public void PerformClearAction()
        {
            // This runs the same path as a click, including the BeforeClearButtonClicked veto and
            // the check for empty text.
            this.btnClear_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets the display state of the control.
        /// </summary>
        public void ResetState()
        {
            // This clears Value and the text directly, without going through the Value setter, so
            // ValueChanged is not raised.
            this.mValue = Guid.Empty;
            this.lblEntity.Text = string.Empty;
        }
        #endregion

        #region Overridden Methods


        /// <summary>Raises the <see cref="Control.BackColorChanged" /> event.</summary>
        /// <param name="e">An EventArgs that contains the event data. </param>
        /// <filterpriority>1</filterpriority>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
        }
        #endregion

        #region Event Handlers

        private void btnLaunchEntityCollectionSelection_Click(object sender, EventArgs e)
        {
            EventsHelper.Fire(this.LaunchSelectionDialog, sender, e);
        }

        /// <summary>
        /// The clear is skipped when the label text is already empty, so an entity whose display
        /// name is empty cannot be cleared from here.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (this.lblEntity.Text != string.Empty)
            {
                CancelEventArgs cArgs = new CancelEventArgs();
                EventsHelper.Fire<CancelEventArgs>(this.BeforeClearButtonClicked, sender, cArgs);
                if (!cArgs.Cancel)
                {
                    // The text is blanked only when handlers do not cancel, so a cancel leaves the
                    // label and Value as they were.
                    this.lblEntity.Text = string.Empty;
                    // The text is already empty here, so only a non-empty id changes Value and
                    // raises ValueChanged, and that happens before ClearButtonClicked.
                    this.Value = Guid.Empty;
                    EventsHelper.Fire(this.ClearButtonClicked, sender, e);
                }
            }
        }

        private void EntityCollectionControl_EnabledChanged(object sender, EventArgs e)
        {
            if (this.Enabled)
            {
                this.lblEntity.ForeColor = this.labelColor;
            }
            else
            {
                this.lblEntity.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// While no entity is selected, each key release raises ValueChanged so listeners can react
        /// to typed input.
        /// </summary>
        private void txtDialable_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.Value == Guid.Empty)
            {
                EventsHelper.Fire(this.ValueChanged, this, EventArgs.Empty);
            }
        }
        #endregion

        #region Layout
        /// <summary>
        /// Splits the control width over four table columns: description, name, launch button (35)
        /// and clear button (75). A hidden part gets width 0.
        /// </summary>
        private void layoutControl()
        {
            float totalWidth = this.Width;
            float labelWidth = 0;
            if (this.mShowDescription)
            {
                labelWidth = this.mDescriptionWidth;
            }

            float buttonWidth = 0;
            if (this.mShowLaunchButton)
            {
                buttonWidth = 35;
            }

            float clearWidth = 0;
            if (this.mShowClearButton)
            {
                clearWidth = 75;
            }

            // The name column takes whatever width is left, clamped at 0. For example, 300 − 35 −
            // 75 − 10 = 180.
            float controlWidth = Math.Max(totalWidth - buttonWidth - clearWidth - labelWidth, 0);
            this.tlpEntityCollectionControl.ColumnStyles[0].Width = labelWidth;
            this.tlpEntityCollectionControl.ColumnStyles[1].Width = controlWidth;
            this.tlpEntityCollectionControl.ColumnStyles[2].Width = buttonWidth;
            this.tlpEntityCollectionControl.ColumnStyles[3].Width = clearWidth;
        }
        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Cleans up all resources associated with this object.
        /// </summary>
        /// <param name="disposing">
        /// True to cleanup managed resources, otherwise False.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EntityCollectionControlAlt));
            this.tlpEntityCollectionControl = new TableLayoutPanel();
            this.lblDescription = new Label();
            this.btnLaunchEntityCollectionSelection = new Button();
            this.btnClearEntity = new Button();
            this.pnlEntity = new Panel();
            this.lblEntity = new Label();
            this.tlpEntityCollectionControl.SuspendLayout();
            this.pnlEntity.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpEntityCollectionControl
            // 
            this.tlpEntityCollectionControl.BackColor = Color.Transparent;
            resources.ApplyResources(this.tlpEntityCollectionControl, "tlpEntityCollectionControl");
            this.tlpEntityCollectionControl.Controls.Add(this.lblDescription, 0, 0);
            this.tlpEntityCollectionControl.Controls.Add(this.btnLaunchEntityCollectionSelection, 2, 0);
            this.tlpEntityCollectionControl.Controls.Add(this.btnClearEntity, 3, 0);
            this.tlpEntityCollectionControl.Controls.Add(this.pnlEntity, 1, 0);
            this.tlpEntityCollectionControl.Name = "tlpEntityCollectionControl";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // btnLaunchEntityCollectionSelection
            // 
            resources.ApplyResources(this.btnLaunchEntityCollectionSelection, "btnLaunchEntityCollectionSelection");
            this.btnLaunchEntityCollectionSelection.Name = "btnLaunchEntityCollectionSelection";
            this.btnLaunchEntityCollectionSelection.UseVisualStyleBackColor = true;
            this.btnLaunchEntityCollectionSelection.Click += new EventHandler(this.btnLaunchEntityCollectionSelection_Click);
            // 
            // btnClearEntity
            // 
            resources.ApplyResources(this.btnClearEntity, "btnClearEntity");
            this.btnClearEntity.Name = "btnClearEntity";
            this.btnClearEntity.UseVisualStyleBackColor = true;
            this.btnClearEntity.Click += new EventHandler(this.btnClear_Click);
            // 
            // pnlEntity
            // 
            this.pnlEntity.Controls.Add(this.lblEntity);
            resources.ApplyResources(this.pnlEntity, "pnlEntity");
            this.pnlEntity.Name = "pnlEntity";
            // 
            // lblEntity
            // 
            this.lblEntity.BackColor = Color.White;
            this.lblEntity.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblEntity, "lblEntity");
            this.lblEntity.Name = "lblEntity";
            // 
            // EntityCollectionControlAlt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.tlpEntityCollectionControl);
            this.MinimumSize = new Size(60, 10);
            this.Name = "EntityCollectionControlAlt";
            this.EnabledChanged += new EventHandler(this.EntityCollectionControl_EnabledChanged);
            this.tlpEntityCollectionControl.ResumeLayout(false);
            this.tlpEntityCollectionControl.PerformLayout();
            this.pnlEntity.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Declarations

        private IContainer components;
        private TableLayoutPanel tlpEntityCollectionControl;
        private Button btnLaunchEntityCollectionSelection;
        private Button btnClearEntity;
        private Label lblDescription;
        private Panel pnlEntity;
        private Label lblEntity;
        #endregion
    }
}
