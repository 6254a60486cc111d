using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace YourSiteExplorer.Controls
{
	/// <summary>
	/// This control will render an entity location and allow the
	/// user to browse,launch an add or edit for the location record.
	/// </summary>
	public partial class EntityCollectionControl : UserControl
    {
		/// <summary>
		/// Each button has its own lock; the Show* setter and the matching block in
		/// EntityCollectionControl_EnabledChanged take the same object, so the stored flag and the
		/// button's Visible are written together.
		/// </summary>
		private readonly static object mClearButtonPadLock = new object();
		private readonly static object mLaunchButtonPadLock = new object();
		private readonly static object mAddButtonPadLock = new object();
		private readonly static object mEditButtonPadLock = new object();

        /// <summary>
        /// These flags hold the requested visibility, and the Show* getters return them.
        /// </summary>
        private bool mShowClearButton = true;
        private bool mShowLaunchButton = true;
        private bool mShowAddButton = false;
        private bool mShowEditButton = false;
		private bool mTooltipShown = false;
		
		/// <summary>
		/// Event raised when user presses the 'launch selection' button.
		/// </summary>
		public event EventHandler LaunchSelectionDialog;

		/// <summary>
		/// Event raised when user presses the 'Add new' button.
		/// </summary>
		public event EventHandler LaunchAddNewDialog;

		/// <summary>
		/// Event raised when user clicks on the 'Clear' button.
		/// </summary>
		public event EventHandler<System.ComponentModel.CancelEventArgs> BeforeClearButtonClicked;

		/// <summary>
		/// Event raised when user presses the 'clear selection' button.
		/// </summary>
		public event EventHandler ClearButtonClicked;

		/// <summary>
		/// Function that will return the display text for the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<System.Guid, string> DisplayMemberFunc;

		/// <summary>
		/// Event raised when user presses the 'edit selection' button.  The value here will
		/// need to be updated before this occurs.  But if possible the on receipt of the event
		/// a dialogbox editor should be shown for the background record.
		/// </summary>
		public event EventHandler LaunchEditDialog;

		/// <summary>
		/// Event that is raised when the value property of the control has
		/// been updated.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// Gets or sets whether or not the text should wrap to the next line
		/// if the text is too long to fit on a line in..
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		public EllipsisFormat AutoEllipsis
		{
			set { txtName.AutoEllipsis = value; }
			get { return txtName.AutoEllipsis; }
		}

		/// <summary>
		/// Gets or sets whether or not a custom tooltip is used.  If this is true and 
		/// there is no handler tied to the delegate CustomizeToolTip the original tooltip behavior
		/// will occur.  In that case when the text in the control is too long to display an ellipsis 
		/// will be rendor
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		public bool UseCustomToolTip
		{
			set { txtName.UseCustomToolTip = value; }
			get { return txtName.UseCustomToolTip; }
		}

		/// <summary>
		/// Gets or sets delegate that will execute to define a tooltip text.  
		/// If this delegate isn't tied to a function and UseCustomToolTip is true then
		/// only an ellipsis (...) tooltip wil be used
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Func<string> CustomizeToolTip
		{
			set { txtName.CustomizeToolTip = value; }
			get { return txtName.CustomizeToolTip; }
		}

		/// <summary>
		/// If this is set to true then logic must exist to clear out the background
		/// information in the property the control has been bound to
		/// </summary>
		public bool CustomHandlingOfClear
		{
			set; get;
		}


		/// <summary>
		/// Gets the bound TextBoxControl
		/// </summary>
		public TextBox TextName
		{
			get { return txtName; }
		}

		/// <summary>
		/// Gets the dialable TextBox control
		/// </summary>
		public TextBox TextDialable
		{
			get { return txtDialable; }
		}

		/// <summary>
		/// Gets or sets the location key
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Guid Value {
			set {
				// ValueChanged fires only on a real change; setting the same key again does
				// nothing.
				if (mValue != value) {
					mValue = value;

					// DisplayMemberFunc is only called for a non-empty key; an empty key always
					// gives empty text. The constructor installs a default that returns an empty
					// string, so assigning null here would throw on the next non-empty key.
					txtName.Text		= mValue == Guid.Empty ? string.Empty : DisplayMemberFunc(mValue);
					// txtDialable mirrors txtName so that switching ShowDialableTextbox shows the
					// same text.
					txtDialable.Text	= txtName.Text;

					// Fire our event since we've changed
					jaltaRen.Common.EventsHelper.Fire(ValueChanged, this, EventArgs.Empty);
				}
			}
			get { return mValue; }
		}

		System.Guid mValue = Guid.Empty;

		/// <summary>
		/// Gets or sets the use of ValueMulti instead of the regular Value property.  
		/// This is used if we allow multi properties on the control to be set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ValueMulti
		{
			get { return mValueMulti; }
			set
			{
				if (mValueMulti != value)
				{
					mValueMulti = value;

					// The comparison keeps whatever mValueMulti holds, including null, and only
					// treats an empty string as empty.
					txtName.Text = mValueMulti == string.Empty ? string.Empty : mValueMulti;
					txtDialable.Text = txtName.Text;

					// Fire our event since we've changed
					jaltaRen.Common.EventsHelper.Fire(ValueChanged, this, EventArgs.Empty);
				}
			}
		}

		string mValueMulti = string.Empty;

		/// <summary>
		/// Gets or sets the whether the clear button is always displayed in
		/// the disabled state.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowClearButtonOnDisabled { get; set; }

		/// <summary>
		/// Gets or sets the whether the launch selection button is always
		/// displayed in the disabled state.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowLaunchButtonOnDisabled { get; set; }

		/// <summary>
		/// Gets or sets the whether the add new button is always
		/// displayed in the disabled state.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowAddButtonOnDisabled { get; set; }

		/// <summary>
		/// Gets or sets the whether the edit button is always
		/// displayed in the disabled state.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowEditButtonOnDisabled { get; set; }

		/// <summary>
		/// Gets or sets the visibility of the clear button
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowClearButton
		{
			set
			{
				lock (mClearButtonPadLock)
				{
					// There have been circumstances where if ShowClearButton is set
					// to true before the UserControl has fully loaded but after the button has been
					// added to the Controls collection, it will sit in an unlocked area and because
					// we set Visible here, the clear button will actually appear.  This has caused 
					// exceptions in the control to throw.  Therefore, by wrapping the following logic
					// in a lock, we should be protected from such corruption.
					btnAdvClear.Visible = mShowClearButton = value;
				}
			}
			// This returns mShowClearButton, the last value set.
			get{ return mShowClearButton; }
		}

		/// <summary>
		/// Gets or sets the visibility of the Launch Selection button
		/// </summary>
		[Browsable(true)]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowLaunchButton
		{
			set 
			{
				lock (mLaunchButtonPadLock)
				{
					// See comment above in ShowClearButton
					btnAdvLaunchEntityCollectionSelection.Visible = mShowLaunchButton = value;
				}
			}
			get{ return mShowLaunchButton; }
		}

		/// <summary>
		/// Gets or sets the visibility of the Add New button
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowAddButton
		{
			set 
			{
				lock (mAddButtonPadLock)
				{
					// See comment above in ShowClearButton
					btnAdvAdd.Visible = mShowAddButton = value;
				}
			}
			get{ return mShowAddButton; }
		}

		/// <summary>
		/// Gets or sets the visibility of the Edit button
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowEditButton
		{
			set 
			{
				lock (mEditButtonPadLock)
				{
					// See comment above in ShowClearButton
					btnAdvEdit.Visible = mShowEditButton = value;
				}
			}
			get{ return mShowEditButton; }
		}

		/// <summary>
		/// Gets or sets the value of the control visible.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		public bool ShowDialableTextbox
		{
			set 
			{
				// Only one of the two text boxes is visible at a time.
				txtDialable.Visible = value;
				txtName.Visible = !value;
			}
			get{ return txtDialable.Visible; }
		}

		/// <summary>
		/// If true then a manually entered value in the dialable textbox will be
		/// treated as a change in the entity collection, if false then when a user
		/// enters a new value and then clears out the value it will revert to the
		/// original entity collection
		/// </summary>
		[Browsable(true)]
		[DefaultValue(false)]
		public bool UseDisplayTextAsValue { get; set; }

		/// <summary>
		/// Provide the backcolor we will use
		/// </summary>
		public override Color BackColor {
			get { return base.BackColor; }
			// The color goes to txtName only and base.BackColor is not changed, so the getter
			// keeps returning the control's own color.
			set { txtName.BackColor = value; }
		}
		/// <summary>
		/// Initializes control
		/// </summary>
		public EntityCollectionControl() {
			ShowClearButtonOnDisabled = true;
			ShowLaunchButtonOnDisabled = true;
			InitializeComponent();

			// This default lets Value and RefreshText run before a caller supplies a lookup, and
			// shows an empty name.
			DisplayMemberFunc = (Guid id) => { return string.Empty;	};

			this.MouseMove += EntityCollectionControl_MouseMove;
			txtName.MouseMove += EntityCollectionControl_MouseMove;
			this.MouseLeave += EntityCollectionControl_MouseLeave;
			// The Add and Edit buttons start hidden to match their false defaults, whatever the
			// designer resources set.
			btnAdvEdit.Visible = mShowEditButton;
			btnAdvAdd.Visible = mShowAddButton;
		}

		void EntityCollectionControl_MouseLeave(object sender, EventArgs e)
		{
				toolTip.Hide(this.txtName);
				mTooltipShown = false;
		}

		void EntityCollectionControl_MouseMove(object sender, MouseEventArgs e)
		{
			// When UseCustomToolTip is true, CustomizeToolTip is invoked if it is assigned.
			string toolTipText = UseCustomToolTip && CustomizeToolTip != null ? CustomizeToolTip() : mValueMulti;
			// With no key the tip is the custom or multi text. With a key it is the multi text
			// followed by the looked-up name, e.g. "" + "Main Site" gives "Main Site".
			string displayValue = mValue == Guid.Empty ? toolTipText : mValueMulti + DisplayMemberFunc(mValue);
			if (this.txtName == this.GetChildAtPoint(e.Location) && !string.IsNullOrEmpty(displayValue))
			{
				// mTooltipShown stops Show being called again on every mouse move while the
				// pointer stays over txtName.
				if (!mTooltipShown)
				{
					toolTip.Show(displayValue, this, e.Location);
					mTooltipShown = true;
				}
			}
			else
			{
				toolTip.Hide(this.txtName);
				mTooltipShown = false;
			}
		}

		/// <summary>
		/// Performs the same action as the click event on the clear button
		/// </summary>
		public void PerformClearAction()
		{
			btnAdvClear_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// When the control isn't bound to the backend data source this will provide a way
		/// to help reset the state of the control to an empty state
		/// </summary>
		public void ResetState()
		{
			this.Value = Guid.Empty;
		}

		/// <summary>
		/// We clean up the mouse events before being disposed since this object is a small part
		/// of a large complex control we had resource leaks due to this object.
		/// </summary>
		public void UnhookEvents()
		{
			// These remove exactly the handlers added in the constructor; call this before
			// disposing.
			this.MouseMove -= EntityCollectionControl_MouseMove;
			this.txtName.MouseMove -= EntityCollectionControl_MouseMove;
			this.MouseLeave -= EntityCollectionControl_MouseLeave;
		}

		/// <summary>
		/// Allows control to use text value for text display
		/// </summary>
		public void RefreshText() {
			this.txtName.Text = this.mValue == Guid.Empty ? string.Empty : this.DisplayMemberFunc(mValue);
			this.txtDialable.Text = this.txtName.Text;
		}

		/// <summary>
		/// OnBackColorChanged
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e) {
			// Because we're changing the background color of txtName we must disable this event
            // call since that event will be needed for the regular green look of this control.
		}

		/// <summary>
		/// SelectEntityCollection
		/// </summary>
		private void btnAdvLaunchEntityCollectionSelection_Click(object sender, EventArgs e)
		{
			// Call any customized event handlers the user attached
			jaltaRen.Common.EventsHelper.Fire(this.LaunchSelectionDialog, sender, e);
		}

		/// <summary>
		/// Launch a customized add collection form
		/// </summary>
		private void btnAdvAdd_Click(object sender, EventArgs e)
		{
			// Call any customized event handlers the user attached
			jaltaRen.Common.EventsHelper.Fire(this.LaunchAddNewDialog, sender, e);
		}

		/// <summary>
		/// Launch a customized edit collection form, you should update the value collection before
		/// doing this launch.  Wouldn't vbe a bad idea to tie a dlg with the value and set the 
		/// value so that user can actually see what they're editing!
		/// </summary>
		private void btnAdvEdit_Click(object sender, EventArgs e)
		{
			// Call any customized event handlers the user attached
			jaltaRen.Common.EventsHelper.Fire(this.LaunchEditDialog, sender, e);
		}

		/// <summary>
		/// ClearEntityCollection
		/// </summary>
		private void btnAdvClear_Click(object sender, EventArgs e)
		{
			// With CustomHandlingOfClear, ClearButtonClicked fires before the checks below and
			// even when there is no text. Without it, the event fires only after a clear that was
			// not cancelled.
			if (this.CustomHandlingOfClear)
			{
				// Call any customized event handlers the user attached
				jaltaRen.Common.EventsHelper.Fire(this.ClearButtonClicked, sender, e);
			}
			// Nothing is cleared when txtDialable is already empty, so a second click is a no-op
			// apart from the custom event above.
			if (txtDialable.Text != string.Empty)
			{
				// The text is emptied only after BeforeClearButtonClicked runs and no handler
				// cancels.
				CancelEventArgs lArgs = new CancelEventArgs();
				jaltaRen.Common.EventsHelper.Fire(this.BeforeClearButtonClicked, sender, lArgs);
				if (!lArgs.Cancel)
				{
					this.txtDialable.Text = string.Empty;
					// Both setters raise ValueChanged on their own when the value changes, so one
					// clear can raise it more than once.
					this.Value = Guid.Empty;
					this.ValueMulti = string.Empty;
					if (!this.CustomHandlingOfClear)
					{
						// Call any customized event handlers the user attached
						jaltaRen.Common.EventsHelper.Fire(this.ClearButtonClicked, this, e);
					}
					// Fire our event since we've changed
					if (this.UseDisplayTextAsValue)
					{
						// When UseDisplayTextAsValue is set, one more ValueChanged is raised even
						// if the value was already empty.
						jaltaRen.Common.EventsHelper.Fire(this.ValueChanged, this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// RepositionControls
		/// </summary>
		private void EntityCollectionControl_EnabledChanged(object sender, EventArgs e)
		{
			lock (mClearButtonPadLock)
			{
				btnAdvClear.Enabled = this.Enabled;
				if (this.Enabled)
				{
					btnAdvClear.BackgroundImage = YourSiteExplorer.Properties.Resources.Eraser16x16;
				}
				else {
					btnAdvClear.BackgroundImage = YourSiteExplorer.Properties.Resources.EraserDisabled;
				}
				// When ShowXOnDisabled is true, visibility is left alone and the button stays
				// shown with its disabled image.
				if (!this.ShowClearButtonOnDisabled)
				{
					// Disabling the control hides the button; enabling restores the last requested
					// visibility from the flag.
					btnAdvClear.Visible = this.mShowClearButton && this.Enabled;
				}
			}

			lock (mLaunchButtonPadLock)
			{
				this.btnAdvLaunchEntityCollectionSelection.Enabled = this.Enabled;
				if (this.btnAdvLaunchEntityCollectionSelection.Enabled)
				{
					this.btnAdvLaunchEntityCollectionSelection.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_browse14x14;
				}
				else {
					this.btnAdvLaunchEntityCollectionSelection.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_browseDisable;
				}
				if (!this.ShowLaunchButtonOnDisabled)
				{
					this.btnAdvLaunchEntityCollectionSelection.Visible = this.mShowLaunchButton && this.Enabled;
				}
			}

			lock (mAddButtonPadLock)
			{
				this.btnAdvAdd.Enabled = this.Enabled;
				if (this.btnAdvAdd.Enabled)
				{
					this.btnAdvAdd.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_add14x14;
				}
				else {
					this.btnAdvAdd.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_addDisabled;
				}
				if (!this.ShowAddButtonOnDisabled)
				{
					this.btnAdvAdd.Visible = this.mShowAddButton && this.Enabled;
				}
			}

			lock (mEditButtonPadLock)
			{
				this.btnAdvEdit.Enabled = this.Enabled;
				if (this.btnAdvEdit.Enabled)
				{
					this.btnAdvEdit.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_edit14x14;
				}
				else {
					this.btnAdvEdit.BackgroundImage = YourSiteExplorer.Properties.Resources.btn_editDisabled;
				}
				if (!this.ShowEditButtonOnDisabled)
				{
					this.btnAdvEdit.Visible = this.mShowEditButton && this.Enabled;
				}
			}
		}

		private void txtDialable_KeyUp(object sender, KeyEventArgs e)
		{
			// While no key is set, each key release in txtDialable reports a change so typed text
			// can be picked up.
			if (this.Value == System.Guid.Empty)
			{
				jaltaRen.Common.EventsHelper.Fire(this.ValueChanged, this, EventArgs.Empty);
			}
		}

		private void txtDialable_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typing over a selected record first drops the key through the normal clear path,
			// with its cancel and events.
			if (this.Value != System.Guid.Empty)
			{
				PerformClearAction();
				if (this.Value == System.Guid.Empty)
				{
					this.txtDialable.Text = string.Empty;
				}
			}			
		}
	}
}
