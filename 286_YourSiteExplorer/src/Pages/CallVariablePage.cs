/*
 * Lets a user edit one call variable: its name, description, type, screen-pop options, masking,
 * and date, time or currency formats. The page limits which variable types can be chosen, using
 * the constructor argument, the license and whether the category combo is enabled. LoadState sets
 * up the combo lists and the bindings, then fixes which controls are enabled from the screen-pop
 * checkbox and the site security settings. The date, time and currency combos are filled in code
 * and written back to the CallVariable by their own handlers. Two loading flags stop those
 * handlers from writing while the lists are being refilled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Common.Properties;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel;
using static YourSiteExplorer.ObjectModel.App;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using YourSiteExplorer.Workflow.Definitions;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
	/// <summary>
	/// Call variable entry
	/// </summary>
	public class CallVariablePage : DataPageBase
	{
		/// <summary>
		/// Set to true by SyncCurrencyType while it replaces the currency list and selection, so
		/// that cmbCurrencyFormat_SelectedValueChanged does not write the selection the code itself
		/// made back to the entity.
		/// </summary>
		private bool mLoadingCurrencyFormat;
		/// <summary>
		/// Set to true around refills of the date and time combos in LoadState and
		/// cmbCategoryType_SelectedIndexChanged, so that their SelectedValueChanged handlers skip
		/// the write-back.
		/// </summary>
		private bool mLoadingDateTimeFormat;
		
		/// <summary>
		/// Expose the <see cref="CallVariable"/> entity bound to this control.
		/// </summary>
		public CallVariable DataSource
		{
			get
			{
				return base.DataSource as CallVariable;
			}
		}

		/// <summary>
		/// Until call control is really supported, we need to restrict the variables allowed by IVR
		/// </summary>
		private List<VariableType> m_filteredTypes = new List<VariableType>(Enum.GetValues(typeof(VariableType)).OfType<VariableType>());
		/// <summary>
		/// Each converter builds a lookup of enum value to localized text for the UI culture; its
		/// KeyValuePair list becomes a combo DataSource.
		/// </summary>
		private readonly LocalizableEnumConverter<VariableType> mLECVariableType = new LocalizableEnumConverter<VariableType>(Resource.ResourceManager);
		#region Date/Time, Currency format converters
		private readonly LocalizableEnumConverter<TimeFormatType> mLECTimeFormatType = new LocalizableEnumConverter<TimeFormatType>(Resource.ResourceManager);
		private readonly LocalizableEnumConverter<DateFormatType> mLECDateFormatType = new LocalizableEnumConverter<DateFormatType>(Resource.ResourceManager);
		private readonly LocalizableEnumConverter<VariableMaskType> mLECVariableMaskType = new LocalizableEnumConverter<VariableMaskType>(Resource.ResourceManager);


		/// <summary>
		/// Dollar variables list CurrencyFormatType values directly. Euro and pound variables use
		/// their own enums and are mapped back onto CurrencyFormatType when saved.
		/// </summary>
		private readonly LocalizableEnumConverter<CurrencyFormatType> mLECDollarFormatType = new LocalizableEnumConverter<CurrencyFormatType>(Resource.ResourceManager);
		private readonly LocalizableEnumConverter<EuroFormatType> mLECEuroFormatType = new LocalizableEnumConverter<EuroFormatType>(Resource.ResourceManager);
		private readonly LocalizableEnumConverter<PoundFormatType> mLECPoundFormatType = new LocalizableEnumConverter<PoundFormatType>(Resource.ResourceManager);
		#endregion
		/// <summary>
		/// Supplies the default texts for the page.
		/// </summary>
		public CallVariablePage()
		{
			// The controls only exist once InitializeComponent has run, so the handlers must be
			// attached after it.
			InitializeComponent();
			// Hook up event handlers for cmbCurrencyFormat and bind the new values to the business object
			cmbCurrencyFormat.SelectedValueChanged += cmbCurrencyFormat_SelectedValueChanged;
			cmbDateFormat.SelectedValueChanged += cmbDateFormat_SelectedValueChanged;
			cmbTimeFormat.SelectedValueChanged += cmbTimeFormat_SelectedValueChanged;
		}

		/// <summary>
		/// Supplies the default texts for the page and populates category types with only those that are supported by the calling page
		/// </summary>
		/// <param name="type">The VariableType to restrict.</param>
		public CallVariablePage(VariableType type) : this()
		{
			// Replaces the default list of every VariableType with one allowed type; LoadState may
			// still remove that type again.
			m_filteredTypes = new List<VariableType> { type };
		}

		/// <summary>
		/// Supplies the default texts for the page and populates category types with only those that are supported by the calling page
		/// </summary>
		/// <param name="types">The List of VariableTypes to restrict.</param>
		public CallVariablePage(List<VariableType> types) : this()
		{
			// Copies the caller's list, so the removals LoadState makes do not change the list
			// that was passed in.
			m_filteredTypes = new List<VariableType>(types);
		}

		#region Methods
		/// <summary>
		/// Resets fields to initial state.
		/// </summary>
		public override void ResetState()
		{
			// Clears only the name and description text here; any other reset is left to the base
			// class.
			base.ResetState();

			txtName.Text = string.Empty;
			txtDescription.Text = string.Empty;
		}

		/// <summary>
		/// Tries to set focus on the first control.
		/// </summary>
		public override void FocusFirstControl()
		{
			txtName.Focus();
		}

		/// <summary>
		/// Loads the state of the page
		/// </summary>
		public override void LoadState()
		{
			// Binding is suspended while the combo sources and bound controls are set up below.
			BindingSuspended = true;

			// Display text for the drop down list
			cmbCategoryType.DisplayMember = "Value";
			// Every combo source is a list of KeyValuePair<enum, string>, so the localized text is
			// shown and SelectedValue returns the enum key.
			cmbTimeFormat.DisplayMember = "Value";
			cmbDateFormat.DisplayMember = "Value";
			cmbCurrencyFormat.DisplayMember = "Value";
			cmbMaskType.DisplayMember = "Value";

			// Value from Enum
			cmbCategoryType.ValueMember = "Key";
			// ValueMember "Key" is what lets the handlers test SelectedValue with "is" against
			// each enum type and cast it.
			cmbTimeFormat.ValueMember = "Key";
			cmbDateFormat.ValueMember = "Key";
			cmbCurrencyFormat.ValueMember = "Key";
			cmbMaskType.ValueMember = "Key";

			// Special case for the "Standalone Call Data" option - only available in the Resource Explorer
			if (m_filteredTypes.Contains(VariableType.StandaloneCallData) && cmbCategoryType.Enabled)
			{
				// m_filteredTypes is an instance field, so a removal here stays in effect if
				// LoadState runs again on the same page.
				m_filteredTypes.Remove(VariableType.StandaloneCallData);
			}

			// Check the license for Elderix Call Control before allowing the User to configure this type of variable.
			if (!LicenseInfo.IsLicensedForElderixCC)
			{
				// Silent variables can be configured only with a Elderix Call Control licence.
				m_filteredTypes.Remove(VariableType.Silent);
			}

			// A license that carries the Standalone flag removes the Standalone type from the
			// choices.
			var licenseType = ActivityDefinitionHelper.GetLicenseType(LicenseInfo);
			if (licenseType.HasFlag(IvrLicenseType.Standalone))
			{
				m_filteredTypes.Remove(VariableType.Standalone);
			}

			// Filter the bound category types by the type passed in to the constructor
			cmbCategoryType.DataSource = mLECVariableType.GetLocalizedLookup(System.Globalization.CultureInfo.CurrentUICulture).Where(kvp => m_filteredTypes.Contains(kvp.Key)).ToList();

			// Mask types are not filtered; every value of the enum is offered.
			cmbMaskType.DataSource = mLECVariableMaskType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();

			// Each BindingInfo links a control to a CallVariable property by name, and some pass
			// the label that goes with the control.
			AddBoundControl(new BindingInfo(txtName, CallVariable.Properties.DisplayName.Name, false, true, lblName));
			AddBoundControl(new BindingInfo(txtDescription, CallVariable.Properties.Description.Name, false, true, lblDescription));
			AddBoundControl(new BindingInfo(cmbCategoryType, CallVariable.Properties.VariableType.Name, true, true, lblCategoryType));
			AddBoundControl(new BindingInfo(chkSendToScreenPop, CallVariable.Properties.SendToScreenPop.Name, true, true));
			AddBoundControl(new BindingInfo(chkShowOnAgentToaster, CallVariable.Properties.ShowOnAgentToaster.Name, true, false));
			AddBoundControl(new BindingInfo(txtDisplayName, CallVariable.Properties.ScreenPopDisplayName.Name, true, true, lblDisplayName));
			AddBoundControl(new BindingInfo(cmbMaskType, CallVariable.Properties.MaskType.Name));
			AddBoundControl(new BindingInfo(numShowCharacters, CallVariable.Properties.NumberOfCharacterToShow.Name));

			// Shows or hides the mask row depending on whether the bound variable can be masked.
			ShowHideMaskControl();

			if (DataSource != null)
			{
				// Only has an effect for the three currency types; for any other type it just sets
				// and then clears the loading flag.
				SyncCurrencyType(DataSource.VariableType, DataSource.FormatCurrencyType);

				// load date/time items.
				mLoadingDateTimeFormat = true;
				// The date and time lists are filled only for Date variables, and the stored value
				// is selected so that it gets saved even if the user does not change it.
				if (DataSource.VariableType == VariableType.Date)
				{
					// Note: Ensure that the current configured setting is selected from the list.  If we don't, then when we Save
					//       without changing the setting, the value is not saved in the database.  The NuBean side in this
					//       case is not handling a NULL value.
					cmbDateFormat.DataSource = mLECDateFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
					cmbDateFormat.SelectedValue = DataSource.DateFormatType;

					cmbTimeFormat.DataSource = mLECTimeFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
					cmbTimeFormat.SelectedValue = DataSource.TimeFormatType;
				}
				mLoadingDateTimeFormat = false;
			}
			// Called directly so that numShowCharacters is shown or hidden to match the mask type
			// already selected.
			cmbMaskType_SelectedIndexChanged(this, EventArgs.Empty);
			base.LoadState();

			// Runs after base.LoadState so the checkbox holds its bound value; it repeats the
			// enabling part of chkSendToScreenPop_CheckedChanged but does not touch the
			// display-name text.
			txtDisplayName.Enabled = chkSendToScreenPop.Checked;
			lblDisplayName.Enabled = chkSendToScreenPop.Checked;
			chkShowOnAgentToaster.Enabled = chkSendToScreenPop.Checked;
			if (!chkSendToScreenPop.Checked)
				chkShowOnAgentToaster.Checked = false;
			// With site-based security, the page stays editable for a variable that is not shared,
			// and for a shared one only if the user is an enterprise admin. For example, shared
			// and not admin gives false.
			if (DataSource != null && LookUpManager.Enterprise.UseSiteBasedSecurity)
			{
				Enabled = DataSource.IsShared() && IsUserEnterpriseAdmin() || (!DataSource.IsShared());
				if (DataSource.CategoryType != CategoryType.InternalReserved)
				{
					// For variables that are not InternalReserved, only enterprise admins may
					// change the screen-pop setting, and non-admins also lose the toaster
					// checkbox.
					chkSendToScreenPop.Enabled = IsUserEnterpriseAdmin();

                    if (!IsUserEnterpriseAdmin())
                        chkShowOnAgentToaster.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Reads the current identity each time it is called, so the answer follows whoever is
		/// signed in at that moment.
		/// </summary>
		private static bool IsUserEnterpriseAdmin()
		{
			var cacheIdentity = Authentication.Instance.CurrentIdentity;
			return SecurityRoleHelper.IsCurrentUserEnterpriseAdmin(cacheIdentity);
		}

		/// <summary>
		/// Fills the currency combo with the list for the given type and selects the entry that
		/// matches the stored format. For euro and pound variables the stored Dollar value selects
		/// the first option, and any other stored value selects the second.
		/// </summary>
		private void SyncCurrencyType(VariableType variableType, CurrencyFormatType currencyType)
		{
			mLoadingCurrencyFormat = true;
			if (variableType == VariableType.Currency_Dollars)
			{
				cmbCurrencyFormat.DataSource = mLECDollarFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
				// Single throws unless exactly one list entry has the stored format as its key.
				cmbCurrencyFormat.SelectedItem = (cmbCurrencyFormat.DataSource as List<KeyValuePair<CurrencyFormatType, string>>).Single(item => item.Key == DataSource.
					FormatCurrencyType);
			}
			else if (variableType == VariableType.Currency_Euros)
			{
				cmbCurrencyFormat.DataSource = mLECEuroFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
				// Worked example: a Currency_Euros variable stored with CurrencyFormatType.Dollar
				// shows EuroFormatType.Euro, and any other stored value shows
				// EuroFormatType.European.
				if (currencyType == CurrencyFormatType.Dollar)
					cmbCurrencyFormat.SelectedItem = (cmbCurrencyFormat.DataSource as List<KeyValuePair<EuroFormatType, string>>).Single(item => item.Key == EuroFormatType.Euro);
				else
					cmbCurrencyFormat.SelectedItem = (cmbCurrencyFormat.DataSource as List<KeyValuePair<EuroFormatType, string>>).Single(item => item.Key == EuroFormatType.European);
			}
			else if (variableType == VariableType.Currency_Pounds)
			{
				cmbCurrencyFormat.DataSource = mLECPoundFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
				// The same mapping applies to pounds: a stored Dollar selects
				// PoundFormatType.Pound, and anything else selects PoundFormatType.Euro.
				if (currencyType == CurrencyFormatType.Dollar)
					cmbCurrencyFormat.SelectedItem = (cmbCurrencyFormat.DataSource as List<KeyValuePair<PoundFormatType, string>>).Single(item => item.Key == PoundFormatType.Pound);
				else
					cmbCurrencyFormat.SelectedItem = (cmbCurrencyFormat.DataSource as List<KeyValuePair<PoundFormatType, string>>).Single(item => item.
						Key == PoundFormatType.Euro);
			}

			mLoadingCurrencyFormat = false;
		}

		/// <summary>
		/// Update the business object with the currency type selected in the drop down menu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbCurrencyFormat_SelectedValueChanged(object sender, EventArgs e)
		{
			// Ensure we have a business object bound
			if (DataSource == null || mLoadingCurrencyFormat || cmbCurrencyFormat.SelectedValue == null)
				return;
			// first check if we have a $
			if (cmbCurrencyFormat.SelectedValue.GetType() == typeof(CurrencyFormatType))
			{
				// For dollar variables the selected key already is a CurrencyFormatType, so it is
				// stored as it is.
				DataSource.FormatCurrencyType = (CurrencyFormatType)cmbCurrencyFormat.SelectedValue;
			}
			else if (cmbCurrencyFormat.SelectedValue is EuroFormatType)
			{
				// Save the appropriate euro format into the DataSource
				if ((EuroFormatType)cmbCurrencyFormat.SelectedValue == EuroFormatType.Euro)
				{
					// This is the reverse of SyncCurrencyType. The first euro or pound option is
					// stored as Dollar and the second as Euro. For example, choosing
					// PoundFormatType.Euro stores CurrencyFormatType.Euro.
					DataSource.FormatCurrencyType = CurrencyFormatType.Dollar;
				}
				else
				{
					// assume we have a second valid euro option
					DataSource.FormatCurrencyType = CurrencyFormatType.Euro;
				}
			}
			// now check for "Pound"
			else if (cmbCurrencyFormat.SelectedValue is PoundFormatType)
			{
				if ((PoundFormatType)cmbCurrencyFormat.SelectedValue == PoundFormatType.Pound)
				{
					DataSource.FormatCurrencyType = CurrencyFormatType.Dollar;
				}
				else
				{
					// assume we have a second valid pound option
					DataSource.FormatCurrencyType = CurrencyFormatType.Euro;
				}
			}
		}

		/// <summary>Updates the header and other header level controls.</summary>
		protected override void updateHeader()
		{
			// Shows the variable's display name in the header when an entity is bound, and
			// otherwise the base default.
			if (DataSource != null)
				base.updateHeader(true, DataSource.DisplayName, Resources.Variable_Text);
			else
				base.updateHeader();
		}

		protected override string GetDataSourceName(IEntity iEntity)
		{
			// Reads the name through a cast to CallVariable.
			return (iEntity as CallVariable).DisplayName;
		}
		#endregion

		#region Event Handlers

		private void chkSendToScreenPop_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking also clears the toaster checkbox, so the toaster option can only stay
			// checked while screen pop is on.
			txtDisplayName.Enabled = chkSendToScreenPop.Checked;
			lblDisplayName.Enabled = chkSendToScreenPop.Checked;
			chkShowOnAgentToaster.Enabled = chkSendToScreenPop.Checked;
			if (!chkSendToScreenPop.Checked)
				chkShowOnAgentToaster.Checked = false;

			// The display name is copied from txtName only when the box becomes enabled while
			// empty. Every other case clears it, including checking the box when text is already
			// there.
			if (txtDisplayName.Text == string.Empty && txtDisplayName.Enabled)
			{
				txtDisplayName.Text = txtName.Text;
			}
			else
			{
				txtDisplayName.Text = string.Empty;
			}
		}

		protected override void ControlChanged(object sender, EventArgs e)
		{
			// The base handling runs first, and then a change in the category combo gets its own
			// handling.
			base.ControlChanged(sender, e);

			if (sender is ComboBox && (sender as ComboBox) == cmbCategoryType)
			{
				// The chosen type is written to the entity only while the variable is new; the
				// mask row is recalculated either way.
				if (DataSource.IsNew)
					DataSource.VariableType = (VariableType)cmbCategoryType.SelectedValue;
				ShowHideMaskControl();
			}
		}

		private void ShowHideMaskControl()
		{
			// Whether the mask row appears depends on the entity's current type, so it is called
			// again whenever the type changes.
			if(DataSource.IsMaskable())
			{
				tlpMaskType.Show();
				// The count field is shown only for mask types that need a number of characters.
				numShowCharacters.Visible = MaskCharacterCountRequired(DataSource.MaskType);
			}
			else
			{
				tlpMaskType.Hide();
			}
		}

		private void cmbMaskType_SelectedIndexChanged(object sender, EventArgs e)
		{
			//show the whole "Number of characters to show" control or just hide the numericEditUpDown control.
			if (cmbMaskType.SelectedValue is VariableMaskType)
			{
				numShowCharacters.Visible = MaskCharacterCountRequired((VariableMaskType) cmbMaskType.SelectedValue);
			}
		}

		/// Determine if number of characters to show should be required, depending on the mask type.
		private static bool MaskCharacterCountRequired(VariableMaskType maskType)
		{
			// Only the two "first N characters" mask types use a character count.
			return maskType == VariableMaskType.ShowFirstNCharacters ||  maskType == VariableMaskType.MaskFirstNCharacters;
		}

		/// <summary>
		/// Some dynamic UI changes when the user changes the Variable Type drop down list selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbCategoryType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ensure the user sees only the appropriate currency format choices
			if (cmbCategoryType.SelectedValue != null)
			{
				// Syncs the currency list from the type stored on the entity; the currency branch
				// below syncs again from the combo's own selection.
				SyncCurrencyType(DataSource.VariableType, DataSource.FormatCurrencyType);

				// load date/time items.
				mLoadingDateTimeFormat = true;
				// Types are compared by their enum names as strings.
				if (cmbCategoryType.SelectedValue.ToString() == VariableType.Date.ToString())
				{
					cmbDateFormat.DataSource = mLECDateFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
					cmbTimeFormat.DataSource = mLECTimeFormatType.GetLocalizedLookup(CultureInfo.CurrentUICulture).ToList();
					cmbDateFormat.SelectedValue = DataSource.DateFormatType;
					cmbTimeFormat.SelectedValue = DataSource.TimeFormatType;
				}
				mLoadingDateTimeFormat = false;
				
				// show/hide date/time bits
				if (cmbCategoryType.SelectedValue.ToString() == VariableType.Date.ToString())
				{
					// Only one of the two format panels is shown at a time, chosen by the selected
					// type; any other type hides both.
					tlpDateTimeFormat.Show();
					tlpCurrencyFormat.Hide();
				}
				else if (cmbCategoryType.SelectedValue.ToString() == VariableType.Currency_Dollars.ToString() ||
					cmbCategoryType.SelectedValue.ToString() == VariableType.Currency_Euros.ToString() ||
					cmbCategoryType.SelectedValue.ToString() == VariableType.Currency_Pounds.ToString())
				{
					// Uses the type just selected, which may differ from DataSource.VariableType
					// when the entity is not new.
					SyncCurrencyType((VariableType) cmbCategoryType.SelectedValue, DataSource.FormatCurrencyType);
					tlpDateTimeFormat.Hide();
					tlpCurrencyFormat.Show();
				}
				else
				{
					tlpDateTimeFormat.Hide();
					tlpCurrencyFormat.Hide();
				}
			}
		}

		private void cmbTimeFormat_SelectedValueChanged(object sender, EventArgs e)
		{
			// Writes the time format back only when the user made the change and not while the
			// list was being refilled.
			if (DataSource != null && !mLoadingDateTimeFormat)
			{
				if (cmbTimeFormat.SelectedValue is TimeFormatType)
				{
					DataSource.TimeFormatType = (TimeFormatType)cmbTimeFormat.SelectedValue;
				}
			}
		}

		private void cmbDateFormat_SelectedValueChanged(object sender, EventArgs e)
		{
			// Same guard as the time handler; a null value or one that is not a date format is
			// ignored.
			if (DataSource != null && !mLoadingDateTimeFormat)
			{
				if (cmbDateFormat.SelectedValue is DateFormatType)
				{
					DataSource.DateFormatType = (DateFormatType)cmbDateFormat.SelectedValue;
				}
			}
		}
		#endregion

		#region Designer Generated Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container before the base class disposes itself.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// The container the designer creates; Dispose releases it.
		/// </summary>
		private IContainer components;
		private Label lblName;
		private GroupBox grpGeneral;
		private Label lblDescription;
		private TextBox txtName;
		private ComboBox cmbCategoryType;
		private Label lblCategoryType;
		private TextBox txtDescription;
		private CheckBox chkSendToScreenPop;
		
		private ComboBox cmbDateFormat;
		private TableLayoutPanel tlpDateTimeFormat;
		private ComboBox cmbCurrencyFormat;
		private Label lblTimeFormat;
		private Label lblDateFormat;
		private Label lblCurrencyFormat;
		private ComboBox cmbTimeFormat;
		private TableLayoutPanel tlpScreenPop;
		private TableLayoutPanel tableLayoutPanel2;
		private TableLayoutPanel tlpCurrencyFormat;
		private TableLayoutPanel tlpMaskTypeCombo;
		private TableLayoutPanel tlpMaskType;
		private NumericUpDown numShowCharacters;
		private ComboBox cmbMaskType;
		private Label label3;
		private TableLayoutPanel tableLayoutPanel3;
		private TextBox txtDisplayName;
		private Label lblDisplayName;
		/// <summary>
		/// These controls are created and laid out in InitializeComponent.
		/// </summary>
		private CheckBox chkShowOnAgentToaster;
		// Use this code segment to initialize the component and set the page's default state.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallVariablePage));
            this.lblName = new System.Windows.Forms.Label();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.tlpCurrencyFormat = new System.Windows.Forms.TableLayoutPanel();
            this.lblCurrencyFormat = new System.Windows.Forms.Label();
            this.cmbCurrencyFormat = new System.Windows.Forms.ComboBox();
            this.tlpDateTimeFormat = new System.Windows.Forms.TableLayoutPanel();
            this.cmbTimeFormat = new System.Windows.Forms.ComboBox();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.lblTimeFormat = new System.Windows.Forms.Label();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.tlpScreenPop = new System.Windows.Forms.TableLayoutPanel();
            this.chkSendToScreenPop = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtDisplayName = new System.Windows.Forms.TextBox();
            this.lblDisplayName = new System.Windows.Forms.Label();
            this.chkShowOnAgentToaster = new System.Windows.Forms.CheckBox();
            this.tlpMaskType = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMaskTypeCombo = new System.Windows.Forms.TableLayoutPanel();
            this.numShowCharacters = new System.Windows.Forms.NumericUpDown();
            this.cmbMaskType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.cmbCategoryType = new System.Windows.Forms.ComboBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblCategoryType = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.grpGeneral.SuspendLayout();
            this.tlpCurrencyFormat.SuspendLayout();
            this.tlpDateTimeFormat.SuspendLayout();
            this.tlpScreenPop.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tlpMaskType.SuspendLayout();
            this.tlpMaskTypeCombo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numShowCharacters)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.Name = "kryptonHeader";
            // 
            // 
            // 
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            // 
            // 
            // 
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.grpGeneral);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.tlpCurrencyFormat);
            this.grpGeneral.Controls.Add(this.tlpDateTimeFormat);
            this.grpGeneral.Controls.Add(this.tlpScreenPop);
            this.grpGeneral.Controls.Add(this.tlpMaskType);
            this.grpGeneral.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpGeneral, "grpGeneral");
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.TabStop = false;
            // 
            // tlpCurrencyFormat
            // 
            resources.ApplyResources(this.tlpCurrencyFormat, "tlpCurrencyFormat");
            this.tlpCurrencyFormat.Controls.Add(this.lblCurrencyFormat, 0, 0);
            this.tlpCurrencyFormat.Controls.Add(this.cmbCurrencyFormat, 1, 0);
            this.tlpCurrencyFormat.Name = "tlpCurrencyFormat";
            // 
            // lblCurrencyFormat
            // 
            resources.ApplyResources(this.lblCurrencyFormat, "lblCurrencyFormat");
            this.lblCurrencyFormat.Name = "lblCurrencyFormat";
            // 
            // cmbCurrencyFormat
            // 
            resources.ApplyResources(this.cmbCurrencyFormat, "cmbCurrencyFormat");
            this.cmbCurrencyFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrencyFormat.FormattingEnabled = true;
            this.cmbCurrencyFormat.Name = "cmbCurrencyFormat";
            // 
            // tlpDateTimeFormat
            // 
            resources.ApplyResources(this.tlpDateTimeFormat, "tlpDateTimeFormat");
            this.tlpDateTimeFormat.Controls.Add(this.cmbTimeFormat, 1, 1);
            this.tlpDateTimeFormat.Controls.Add(this.cmbDateFormat, 1, 0);
            this.tlpDateTimeFormat.Controls.Add(this.lblTimeFormat, 0, 1);
            this.tlpDateTimeFormat.Controls.Add(this.lblDateFormat, 0, 0);
            this.tlpDateTimeFormat.Name = "tlpDateTimeFormat";
            // 
            // cmbTimeFormat
            // 
            resources.ApplyResources(this.cmbTimeFormat, "cmbTimeFormat");
            this.cmbTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeFormat.FormattingEnabled = true;
            this.cmbTimeFormat.Name = "cmbTimeFormat";
            // 
            // cmbDateFormat
            // 
            resources.ApplyResources(this.cmbDateFormat, "cmbDateFormat");
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateFormat.FormattingEnabled = true;
            this.cmbDateFormat.Name = "cmbDateFormat";
            // 
            // lblTimeFormat
            // 
            resources.ApplyResources(this.lblTimeFormat, "lblTimeFormat");
            this.lblTimeFormat.Name = "lblTimeFormat";
            // 
            // lblDateFormat
            // 
            resources.ApplyResources(this.lblDateFormat, "lblDateFormat");
            this.lblDateFormat.Name = "lblDateFormat";
            // 
            // tlpScreenPop
            // 
            resources.ApplyResources(this.tlpScreenPop, "tlpScreenPop");
            this.tlpScreenPop.Controls.Add(this.chkSendToScreenPop, 1, 0);
            this.tlpScreenPop.Controls.Add(this.tableLayoutPanel3, 1, 2);
            this.tlpScreenPop.Controls.Add(this.chkShowOnAgentToaster, 1, 1);
            this.tlpScreenPop.Name = "tlpScreenPop";
            // 
            // chkSendToScreenPop
            // 
            resources.ApplyResources(this.chkSendToScreenPop, "chkSendToScreenPop");
            this.chkSendToScreenPop.Name = "chkSendToScreenPop";
            this.chkSendToScreenPop.UseVisualStyleBackColor = true;
            this.chkSendToScreenPop.CheckedChanged += new System.EventHandler(this.chkSendToScreenPop_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txtDisplayName, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDisplayName, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // txtDisplayName
            // 
            resources.ApplyResources(this.txtDisplayName, "txtDisplayName");
            this.txtDisplayName.Name = "txtDisplayName";
            // 
            // lblDisplayName
            // 
            resources.ApplyResources(this.lblDisplayName, "lblDisplayName");
            this.lblDisplayName.Name = "lblDisplayName";
            // 
            // chkShowOnAgentToaster
            // 
            resources.ApplyResources(this.chkShowOnAgentToaster, "chkShowOnAgentToaster");
            this.chkShowOnAgentToaster.Name = "chkShowOnAgentToaster";
            this.chkShowOnAgentToaster.UseVisualStyleBackColor = true;
            this.chkShowOnAgentToaster.Enabled = false;
            // 
            // tlpMaskType
            // 
            resources.ApplyResources(this.tlpMaskType, "tlpMaskType");
            this.tlpMaskType.Controls.Add(this.tlpMaskTypeCombo, 1, 0);
            this.tlpMaskType.Controls.Add(this.label3, 0, 0);
            this.tlpMaskType.Name = "tlpMaskType";
            // 
            // tlpMaskTypeCombo
            // 
            resources.ApplyResources(this.tlpMaskTypeCombo, "tlpMaskTypeCombo");
            this.tlpMaskTypeCombo.Controls.Add(this.numShowCharacters, 1, 0);
            this.tlpMaskTypeCombo.Controls.Add(this.cmbMaskType, 0, 0);
            this.tlpMaskTypeCombo.Name = "tlpMaskTypeCombo";
            // 
            // numShowCharacters
            // 
            resources.ApplyResources(this.numShowCharacters, "numShowCharacters");
            this.numShowCharacters.Name = "numShowCharacters";
            // 
            // cmbMaskType
            // 
            resources.ApplyResources(this.cmbMaskType, "cmbMaskType");
            this.cmbMaskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMaskType.FormattingEnabled = true;
            this.cmbMaskType.Name = "cmbMaskType";
            this.cmbMaskType.SelectedIndexChanged += new System.EventHandler(this.cmbMaskType_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDescription, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbCategoryType, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.txtDescription, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblCategoryType, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // cmbCategoryType
            // 
            resources.ApplyResources(this.cmbCategoryType, "cmbCategoryType");
            this.cmbCategoryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategoryType.FormattingEnabled = true;
            this.cmbCategoryType.Name = "cmbCategoryType";
            this.cmbCategoryType.SelectedIndexChanged += new System.EventHandler(this.cmbCategoryType_SelectedIndexChanged);
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Name = "txtDescription";
            // 
            // lblCategoryType
            // 
            resources.ApplyResources(this.lblCategoryType, "lblCategoryType");
            this.lblCategoryType.Name = "lblCategoryType";
            // 
            // CallVariablePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CallVariablePage";
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.tlpCurrencyFormat.ResumeLayout(false);
            this.tlpCurrencyFormat.PerformLayout();
            this.tlpDateTimeFormat.ResumeLayout(false);
            this.tlpDateTimeFormat.PerformLayout();
            this.tlpScreenPop.ResumeLayout(false);
            this.tlpScreenPop.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tlpMaskType.ResumeLayout(false);
            this.tlpMaskType.PerformLayout();
            this.tlpMaskTypeCombo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numShowCharacters)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
