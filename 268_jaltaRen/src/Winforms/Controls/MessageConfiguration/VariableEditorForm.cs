/*
 * Runs a modal dialog in which the user picks a variable type, one of that type's variables,
 * usually a device, a display name and threshold alarms, and hands the result back as an encoded
 * MDEF.eVARIABLE_NAME plus a device Guid. The type combo box and mVarTypeList are kept as parallel
 * lists, so a combo index is always turned into an enum value through mVarTypeList. Changing the
 * type reloads the variable list and clears any chosen device. Picking a device or a variable
 * rebuilds the suggested name and the threshold rows in alarmGrid. Closing with OK is vetoed until
 * the choices pass validation.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;

using jaltaRen.BAL;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Alarms.Client;
using jaltaRen.Alarms.Common;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using DataSetUtil = jaltaRen.Framework.Common.Data.DataSetUtil;
using jaltaRen.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Controls;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Controls.MessageConfiguration;
using Group = Xceed.Grid.Group;
using MDEF = jaltaRen.BAL.MessageDefinition;
using GroupManagerRow = Xceed.Grid.GroupManagerRow;

namespace jaltaRen.WinForms.Controls.MessageConfiguration
{
    public class VariableEditorForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Outer group box that holds the device detail text boxes, the variable list and the name
        /// box through tableLayoutPanel1.
        /// </summary>
        private GroupBox mSelectVariableGroupBox;
        /// <summary>
        /// Guid of the chosen device row, or Guid.Empty when none is chosen. It is reset to empty
        /// whenever the user changes the type while the combo is enabled, and is set only by
        /// SetSelectedDevice after a row lookup succeeds.
        /// </summary>
        private Guid mSelectedDevice = Guid.Empty;
        /// <summary>
        /// When true, the three server-side variable types are listed, and the queue and
        /// queue-group lists drop their final CallsOffered entry.
        /// </summary>
        private bool mShowServerVariableTypes = false;
        /// <summary>
        /// Enum values in the same order as the entries of cbVariableType.Items. Index i of one
        /// list always describes entry i of the other, so every add and remove must touch both
        /// lists at the same position.
        /// </summary>
        private ArrayList mVarTypeList;
        /// <summary>
        /// Message being edited. OnFormClosing reads its VariableDefinitions only to reject a name
        /// that another variable already uses.
        /// </summary>
        private readonly MessageDefinition m_currentMessage;
        /// <summary>
        /// Row reader handed to the TimeInState bounded condition in the alarm template. It must be
        /// assigned before CreateAlarmTemplate runs, or the template would capture null.
        /// </summary>
        private readonly GetPropertyValueDelegate m_getPropertyValueDelegate;
        /// <summary>
        /// Factory passed to alarmGrid. Only the constructor that takes column definitions sets it;
        /// with the other constructor it stays null.
        /// </summary>
        private readonly CreateAlarmItemHandler m_createAlarmItemDelegate;
        /// <summary>
        /// Prototype alarm, cloned once for each threshold row that ResetAlarms builds. It is never
        /// handed to the grid itself.
        /// </summary>
        private readonly Alarm m_alarmTemplate;
        private GroupBox mDeviceSelectiongGroupBox;
        private Button btnOK;
        private Button btnCancel;
        private ListBox mVariablesListBox;
        private ComboBox cbVariableType;
        private TextBox txtVarName;
        private Label mVariableNameLabel;
        private GroupBox mThresholdsGroupBox;
        private TextBox mReportingNumberTextBox;
        private Label mReportingNumberLabel;
        /// <summary>
        /// Name the caller supplied through VariableDefinitionName. A name that equals it is exempt
        /// from the duplicate-name check, so an existing variable can be saved without being
        /// renamed.
        /// </summary>
        private string m_strOriginalName       = String.Empty;
        private TextBox mDeviceNameTextBox;
        private Label mDeviceNameLabel;
        private Button mSelectDeviceButton;
        private TextBox mMediaServerTextBox;
        private Label mMediaServerLabel;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Threshold editor. Its DataSource is expected to be a MarqueeAlarmItemCollection, which
        /// this form empties and refills in place.
        /// </summary>
        private jaltaRen.Alarms.Client.ThresholdsGrid alarmGrid;

        /// <summary>
        /// Builds the form without setting up the alarm grid: the grid keeps the null DataSource,
        /// handler and columns from InitializeComponent until a caller assigns AlarmItemCollection.
        /// </summary>
        public VariableEditorForm(MessageDefinition aCurrentMessage)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Needs the combo box created by InitializeComponent. Setting its SelectedIndex to 0
            // fires the type-change handler and fills the variable list before m_currentMessage is
            // assigned.
            this.PopulateVariableTypeList();
            this.m_currentMessage = aCurrentMessage;
            m_getPropertyValueDelegate = new GetPropertyValueDelegate(GetPropertyValue);
            // Runs after the delegate assignment above, so the template's bounded condition
            // receives a usable property reader.
            m_alarmTemplate = CreateAlarmTemplate();
        }

        /// <summary>
        /// Fully wires the thresholds grid: it gets a fresh empty collection, the caller's column
        /// layout, this form's alarm factory and a selection handler that keeps the Add and Delete
        /// buttons consistent.
        /// </summary>
        public VariableEditorForm(MessageDefinition aCurrentMessage, ColumnInfo[] aColumns)
        {
            InitializeComponent();
            this.PopulateVariableTypeList();
            this.m_currentMessage = aCurrentMessage;
            this.m_createAlarmItemDelegate = new CreateAlarmItemHandler(CreateAlarmItem);
            this.m_getPropertyValueDelegate = new GetPropertyValueDelegate(GetPropertyValue);
            this.m_alarmTemplate = CreateAlarmTemplate();
            // Gives ResetAlarms and ClearAlarms a non-null collection to mutate. Without it, the
            // cast in ResetAlarms would yield null and the Count access would fail.
            this.alarmGrid.DataSource = new MarqueeAlarmItemCollection();
            this.alarmGrid.ColumnDefinitions = aColumns;
            alarmGrid.CreateAlarmItemHandler = this.m_createAlarmItemDelegate;

            this.alarmGrid.SelectedRowsChanged += new EventHandler(this.AlarmGrid_SelectedRowsChanged);
        }

        /// <summary>
        /// Adding or removing types goes through the same paired helpers as the rest of the form,
        /// so the combo and mVarTypeList stay aligned.
        /// </summary>
        [System.ComponentModel.DefaultValue( false )]
        public bool ShowServerVariableTypes
        {
            get
            {
                return this.mShowServerVariableTypes;
            }

            set
            {
                this.mShowServerVariableTypes = value;

                if ( this.mShowServerVariableTypes )
                {
                    // Display text for the added types comes from the AlarmStrings resource,
                    // looked up by the enum member's name, so each of the three members needs a
                    // matching resource key.
                    ResourceManager rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Controls.MessageConfiguration.AlarmStrings", this.GetType().Assembly);
                    // AddVarTypeToList skips a type that is already present, so setting true twice
                    // does not create duplicate entries.
                    AddVarTypeToList(rm, MDEF.eVARIABLE_TYPE.eQPERIODDATA);
                    AddVarTypeToList(rm, MDEF.eVARIABLE_TYPE.eENTERPRISESERVERDATA);
                    AddVarTypeToList(rm, MDEF.eVARIABLE_TYPE.eENTERPRISENODEDATA);
                }
                else
                {
                    // RemoveVarTypeFromList ignores a type that is absent, so setting false on a
                    // fresh form changes nothing.
                    RemoveVarTypeFromList(MDEF.eVARIABLE_TYPE.eQPERIODDATA);
                    RemoveVarTypeFromList(MDEF.eVARIABLE_TYPE.eENTERPRISESERVERDATA);
                    RemoveVarTypeFromList(MDEF.eVARIABLE_TYPE.eENTERPRISENODEDATA);
                }
            }
        }

        /// <summary>
        /// The getter maps the combo's current index through mVarTypeList. It would throw if the
        /// combo had no selection (index -1).
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public MDEF.eVARIABLE_TYPE SelectedVariableType
        {
            get
            {
                return (MDEF.eVARIABLE_TYPE)this.mVarTypeList[ this.cbVariableType.SelectedIndex ];
            }

            set
            {
                // Disabling the combo marks the type as fixed by the caller. OnFormLoad then also
                // disables the name, device and threshold areas, OnFormClosing stops requiring a
                // device, and the type-change handler stops resetting device fields.
                this.cbVariableType.Enabled = false;
                ResourceManager rm = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Controls.MessageConfiguration.AlarmStrings", this.GetType().Assembly);
                // Adds the type first if the constructor's default list lacks it (for example a
                // server type), so that the IndexOf on the next line is not -1.
                AddVarTypeToList(rm, value);
                // Selecting the index fires cbVariableType_SelectedIndexChanged, which loads that
                // type's variables. Because the combo is already disabled, the device fields are
                // left alone.
                this.cbVariableType.SelectedIndex = this.mVarTypeList.IndexOf( value );
            }
        }

        /// <summary>
        /// Encodes the chosen type and list position into an eVARIABLE_NAME through
        /// GetVariableValueThroughOffset. It is only defined after the dialog closed with OK,
        /// because OnFormClosing guarantees a list selection only in that case.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public MDEF.eVARIABLE_NAME SelectedVariable
        {
            get
            {
                if ( this.DialogResult != DialogResult.OK )
                {
                    throw new System.InvalidOperationException( "Dialog was cancelled" );
                }

                MDEF.eVARIABLE_TYPE varType = (MDEF.eVARIABLE_TYPE)this.mVarTypeList[ this.cbVariableType.SelectedIndex ];

                return GetVariableValueThroughOffset( varType );
            }
        }

        /// <summary>
        /// Returns the enabled state of the type combo, which only the SelectedVariableType setter
        /// turns off. It does not read mSelectedDevice.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public bool IsDeviceSelected
        {
            get
            {
                return this.cbVariableType.Enabled;
            }
        }

        /// <summary>
        /// Guid.Empty when no device has been picked; otherwise the primary key of a row in the
        /// table for the current type.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public Guid SelectedDevice
        {
            get
            {
                return this.mSelectedDevice;
            }
        }

        /// <summary>
        /// The setter also records the value as the original name, so the duplicate check on close
        /// accepts that same text unchanged.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public string VariableDefinitionName
        {
            get
            {
                return this.txtVarName.Text;
            }

            set
            {
                this.txtVarName.Text = value;
                m_strOriginalName = value;
            }
        }

        /// <summary>
        /// The setter regroups the grid for the current type only when a different collection
        /// object is assigned. Reassigning the same instance leaves grouping untouched, and the
        /// group list PerformGrouping returns is discarded here.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public MarqueeAlarmItemCollection AlarmItemCollection
        {
            get
            {
                return ( this.alarmGrid.DataSource as MarqueeAlarmItemCollection );
            }
            set
            {
                if ( !object.ReferenceEquals( this.alarmGrid.DataSource, value ) )
                {
                    //Change the data source
                    this.alarmGrid.DataSource = value;
                    this.PerformGrouping();
                }
            }
        }

        /// <summary>
        /// The getter inherits SelectedVariable's rule: it throws unless the dialog closed with OK.
        /// </summary>
        [System.ComponentModel.Browsable( false )]
        public MDEF.VariableKey VariableDefinition
        {
            get
            {
                return new MDEF.VariableKey() { varName = SelectedVariable, deviceID = SelectedDevice };
            }

            set
            {
                // Reverses the (type + 1) * 1000 encoding with integer division. For a type value
                // t and list offset 5, the name is (t + 1) * 1000 + 5, which divides to t + 1, so
                // the line yields t.
                MDEF.eVARIABLE_TYPE varType = (MDEF.eVARIABLE_TYPE)((int)value.varName / 1000 - 1);

                // Setting the type index fires the type-change handler, which reloads the list
                // and, while the combo is enabled, clears any device. The variable index is
                // therefore set afterwards, and the device is restored last.
                this.cbVariableType.SelectedIndex = this.mVarTypeList.IndexOf( varType );
                // If the type is absent from mVarTypeList, the line above sets -1 and the list
                // stays as it was. In that case this index may not match the loaded entries.
                this.mVariablesListBox.SelectedIndex = GetVariableIndexThroughOffset( varType, value.varName );

                if ( value.deviceID != Guid.Empty )
                {
                    // An empty deviceID leaves the device fields as the type change left them,
                    // which means cleared when the combo is enabled.
                    this.SetSelectedDevice( value.deviceID );
                }
            }
        }

        /// <summary>
        /// Used as the row reader for alarm conditions. It returns the named column's value when
        /// objectData is a DataRow whose table has that column, and null for any other object, a
        /// detached row or an unknown column.
        /// </summary>
        public static object GetPropertyValue( object objectData, string property )
        {
            DataRow stateRow = objectData as DataRow;
            object returnValue = null;
            if( stateRow != null )
            {
                if( DataRowContainsColumn( stateRow, property ) )
                {
                    returnValue = stateRow[ property ];
                }
            }
            return returnValue;
        }

        private static bool DataRowContainsColumn( DataRow stateRow, string property )
        {
            // A row with no table has no columns to read, so that case counts as "column missing"
            // instead of failing on the indexer.
            return stateRow.Table != null && stateRow.Table.Columns.Contains( property );
        }

        /// <summary>
        /// Builds the default six types and their display strings in matching order, drops the
        /// extension type when the license lacks that feature, and then selects the first entry.
        /// </summary>
        private void PopulateVariableTypeList()
        {
            this.mVarTypeList = new ArrayList();
            this.mVarTypeList.AddRange( new MDEF.eVARIABLE_TYPE[] {MDEF.eVARIABLE_TYPE.eAGENTDATA,
                                                                                MDEF.eVARIABLE_TYPE.eAGENTSHIFTDATA,
                                                                                MDEF.eVARIABLE_TYPE.eEMPDATA,
                                                                                MDEF.eVARIABLE_TYPE.eEXTDATA,
                                                                                MDEF.eVARIABLE_TYPE.eQUEUEDATA,
                                                                                MDEF.eVARIABLE_TYPE.eQGRPDATA} );

            this.cbVariableType.Items.AddRange( new object[] {AlarmStrings.eAGENTDATA,
                                                              AlarmStrings.eAGENTSHIFTDATA,
                                                              AlarmStrings.eEMPDATA,
                                                              AlarmStrings.eEXTDATA,
                                                              AlarmStrings.eQUEUEDATA,
                                                              AlarmStrings.eQGRPDATA} );

            LicenseInformation licenseInfo = LicenseTracker.Get().GetLicenseInformation();
            if ( !licenseInfo.IsLicensedForElderixCC )
            {
                // Removes the same type from both lists so the two stay index-aligned. Removing
                // only one would shift every later combo index onto the wrong enum value.
                this.cbVariableType.Items.Remove( AlarmStrings.eEXTDATA );
                this.mVarTypeList.Remove( MDEF.eVARIABLE_TYPE.eEXTDATA );
            }

            // Fires the type-change handler, so the variable list for the first remaining type is
            // filled before the constructor continues.
            this.cbVariableType.SelectedIndex = 0;
        }

        /// <summary>
        /// Appends to the end of both lists only when the type is absent, keeping the parallel
        /// order intact.
        /// </summary>
        private void AddVarTypeToList( ResourceManager aResources, MDEF.eVARIABLE_TYPE aVariableType )
        {
            if ( this.mVarTypeList.IndexOf( aVariableType ) < 0 )
            {
                this.mVarTypeList.Add( aVariableType );
                this.cbVariableType.Items.Add( aResources.GetString( Enum.GetName( typeof( MDEF.eVARIABLE_TYPE ), aVariableType ) ) );
            }
        }

        /// <summary>
        /// Removes the type from both lists at the one index it has in mVarTypeList, which is
        /// correct only while the two lists are aligned.
        /// </summary>
        private void RemoveVarTypeFromList( MDEF.eVARIABLE_TYPE aVariableType )
        {
            int varIndex = this.mVarTypeList.IndexOf( aVariableType );
            if ( varIndex >= 0 )
            {
                this.mVarTypeList.RemoveAt( varIndex );
                this.cbVariableType.Items.RemoveAt( varIndex );
            }
        }

        /// <summary>
        /// The prototype holds one condition with exactly one item, a TimeInState bound from 0 to
        /// int.MaxValue, plus a marquee colour action with empty colours. CreateAlarmItem relies on
        /// that single item when it decides whether to add the EventState item.
        /// </summary>
        private Alarm CreateAlarmTemplate()
        {
            Alarm threshold = new Alarm();
            Condition condition = new Condition(null);
            condition.AddConditionItem(new BoundedConditionItem("TimeInState", (int)0, int.MaxValue, m_getPropertyValueDelegate));
            threshold.AddAction(new MarqueeColourAction(null, Guid.Empty, Color.Empty, Color.Empty));
            threshold.AddCondition(condition);

            return threshold;
        }

        /// <summary>
        /// The position of each entry is its offset in the encoded eVARIABLE_NAME, so reordering or
        /// inserting entries changes which enum value a selection produces and which stored
        /// variable a loaded key selects. A type with no case leaves the list empty.
        /// </summary>
        private void LoadVariablesForType( MDEF.eVARIABLE_TYPE aVariableType )
        {
            switch ( aVariableType )
            {
                case MDEF.eVARIABLE_TYPE.eAGENTDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] { Strings.Variable_Name,
                                                                            Strings.Variable_Reporting,
                                                                            Strings.Variable_MediaServer,
                                                                            Strings.Variable_Extension,
                                                                            Strings.Variable_AvailableState,
                                                                            Strings.Variable_EventState,
                                                                            Strings.Variable_EventStartTime,
                                                                            Strings.Variable_TimeInState,
                                                                            Strings.Variable_MKB} );
                    break;

                case MDEF.eVARIABLE_TYPE.eAGENTSHIFTDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] { Strings.Variable_Name,
                                                                            Strings.Variable_Reporting,
                                                                            Strings.Variable_MediaServer,
                                                                            Strings.Variable_Extension,
                                                                            Strings.Variable_LoginTime,
                                                                            Strings.Variable_LogoutTime,
                                                                            Strings.Variable_ACDCount,
                                                                            Strings.Variable_ACDTime,
                                                                            Strings.Variable_HoldACDCount,
                                                                            Strings.Variable_HoldACDTime,
                                                                            Strings.Variable_NonACDCount,
                                                                            Strings.Variable_NonACDTime,
                                                                            Strings.Variable_NonACDHoldCount,
                                                                            Strings.Variable_NonACDHoldTime,
                                                                            Strings.Variable_OutboundCount,
                                                                            Strings.Variable_OutbountTime,
                                                                            Strings.Variable_OutHoldCount,
                                                                            Strings.Variable_OutHoldTime,
                                                                            Strings.Variable_MKBCount,
                                                                            Strings.Variable_MKBTime,
                                                                            Strings.Variable_ShiftDuration,
                                                                            Strings.Variable_ShortACDCount,
                                                                            Strings.Variable_WorkTimerTime,
                                                                            Strings.Variable_DNDCount,
                                                                            Strings.Variable_DNDTime,
                                                                            Strings.Variable_AverageHandledCalls,
                                                                            Strings.Variable_AgentUnavailablePercent} );
                    break;

                case MDEF.eVARIABLE_TYPE.eEMPDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] { Strings.Variable_Name,
                                                                            Strings.Variable_Reporting,
                                                                            Strings.Variable_AvailableState,
                                                                            Strings.Variable_EventState,
                                                                            Strings.Variable_EventStartTime,
                                                                            Strings.Variable_TimeInState,
                                                                            Strings.Variable_MKB} );
                    break;

                case MDEF.eVARIABLE_TYPE.eEXTDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] { Strings.Variable_AgentName,
                                                                          Strings.Variable_AgentID,
                                                                          Strings.Variable_Extension,
                                                                          Strings.Variable_AvailableState,
                                                                          Strings.Variable_EventState,
                                                                          Strings.Variable_EventStartTime,
                                                                          Strings.Variable_TimeInState,
                                                                          Strings.Variable_MKB} );
                    break;

                case MDEF.eVARIABLE_TYPE.eQGRPDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] { Strings.Variable_QGRPName,
                                                                          Strings.Variable_QGRPReporting,
                                                                          Strings.Variable_AgentsAvailable,
                                                                          Strings.Variable_ACDCount,
                                                                          Strings.Variable_CallsWaiting,
                                                                          Strings.Variable_IdleCount,
                                                                          Strings.Variable_LongestWaiting,
                                                                          Strings.Variable_NonACDCount,
                                                                          Strings.Variable_OutboundCount,
                                                                          Strings.Variable_NACount,
                                                                          Strings.Variable_AbdnCalls,
                                                                          Strings.Variable_AnsCalls,
                                                                          Strings.Variable_AnsBy1,
                                                                          Strings.Variable_AnsBy2,
                                                                          Strings.Variable_AnsBy3,
                                                                          Strings.Variable_AnsBy4,
                                                                          Strings.Variable_AnsPerc,
                                                                          Strings.Variable_AvgTalkTime,
                                                                          Strings.Variable_AvgTTAbdn,
                                                                          Strings.Variable_AvgTTA,
                                                                          Strings.Variable_CurrentNA,
                                                                          Strings.Variable_InterflowCalls,
                                                                          Strings.Variable_RequeueCalls,
                                                                          Strings.Variable_ServiceLevel,
                                                                          Strings.Variable_TotalTalkTime,
                                                                          Strings.Variable_TotalNA,
                                                                          Strings.Variable_TotalAbdnPerc,
                                                                          Strings.Variable_LastHourOffered,
                                                                          Strings.Variable_LastHourTTA,
                                                                          Strings.Variable_LastHourAnsPerc,
                                                                          Strings.Variable_LastHourTSF,
                                                                          Strings.Variable_LastHourAnsCalls,
                                                                          Strings.Variable_LastHourAbdn,
                                                                          Strings.Variable_LastHourInt,
                                                                          Strings.Variable_LastHourNA,
                                                                          Strings.Variable_LastHourTT,
                                                                          Strings.Variable_LastHourAbdnPerc,
                                                                          Strings.Variable_Last15Offered,
                                                                          Strings.Variable_Last15TTA,
                                                                          Strings.Variable_Last15AnsPer,
                                                                          Strings.Variable_Last15TSF,
                                                                          Strings.Variable_Last15AnsCalls,
                                                                          Strings.Variable_Last15Abdn,
                                                                          Strings.Variable_Last15Int,
                                                                          Strings.Variable_Last15NA,
                                                                          Strings.Variable_Last15TT,
                                                                          Strings.Variable_Last15AbdnPer,
                                                                          Strings.Variable_CallsOffered} );
                    // CallsOffered is the last entry, so removing it shifts no other index and
                    // leaves every other offset unchanged.
                    if ( this.mShowServerVariableTypes )
                    {
                        this.mVariablesListBox.Items.Remove( Strings.Variable_CallsOffered );
                    }
                    break;

                case MDEF.eVARIABLE_TYPE.eQUEUEDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] {Strings.Variable_QName,
                                                                         Strings.Variable_QReporting,
                                                                         Strings.Variable_QState,
                                                                         Strings.Variable_MediaServer,
                                                                         Strings.Variable_AgentsAvailable,
                                                                         Strings.Variable_ACDCount,
                                                                         Strings.Variable_CallsWaiting,
                                                                         Strings.Variable_IdleCount,
                                                                         Strings.Variable_LongestWaiting,
                                                                         Strings.Variable_NonACDCount,
                                                                         Strings.Variable_OutboundCount,
                                                                         Strings.Variable_NACount,
                                                                         Strings.Variable_AbdnCalls,
                                                                         Strings.Variable_AnsCalls,
                                                                         Strings.Variable_AnsBy1,
                                                                         Strings.Variable_AnsBy2,
                                                                         Strings.Variable_AnsBy3,
                                                                         Strings.Variable_AnsBy4,
                                                                         Strings.Variable_AnsPerc,
                                                                         Strings.Variable_AvgTalkTime,
                                                                         Strings.Variable_AvgTTAbdn,
                                                                         Strings.Variable_AvgTTA,
                                                                         Strings.Variable_CurrentNA,
                                                                         Strings.Variable_InterflowCalls,
                                                                         Strings.Variable_DialOutOfQueueCalls,
                                                                         Strings.Variable_RequeueCalls,
                                                                         Strings.Variable_ServiceLevel,
                                                                         Strings.Variable_TotalTalkTime,
                                                                         Strings.Variable_TotalNA,
                                                                         Strings.Variable_TotalAbdnPerc,
                                                                         Strings.Variable_LastHourOffered,
                                                                         Strings.Variable_LastHourTTA,
                                                                         Strings.Variable_LastHourAnsPerc,
                                                                         Strings.Variable_LastHourTSF,
                                                                         Strings.Variable_LastHourAnsCalls,
                                                                         Strings.Variable_LastHourAbdn,
                                                                         Strings.Variable_LastHourInt,
                                                                         Strings.Variable_LastHourNA,
                                                                         Strings.Variable_LastHourTT,
                                                                         Strings.Variable_LastHourAbdnPerc,
                                                                         Strings.Variable_Last15Offered,
                                                                         Strings.Variable_Last15TTA,
                                                                         Strings.Variable_Last15AnsPer,
                                                                         Strings.Variable_Last15TSF,
                                                                         Strings.Variable_Last15AnsCalls,
                                                                         Strings.Variable_Last15Abdn,
                                                                         Strings.Variable_Last15Int,
                                                                         Strings.Variable_Last15NA,
                                                                         Strings.Variable_Last15TT,
                                                                         Strings.Variable_Last15AbdnPer,
                                                                         Strings.Variable_CallsOffered} );
                    // As in the queue-group case, only the final entry is dropped, so the offsets
                    // of the remaining entries do not move.
                    if ( this.mShowServerVariableTypes )
                    {
                        this.mVariablesListBox.Items.Remove( Strings.Variable_CallsOffered );
                    }
                    break;

                case MDEF.eVARIABLE_TYPE.eQPERIODDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] {Strings.Variable_QName,
                                                                         Strings.Variable_QReporting,
                                                                         Strings.Variable_AbdnCount,
                                                                         Strings.Variable_AvgTalkTime,
                                                                         Strings.Variable_AvgTTAbdn,
                                                                         Strings.Variable_AvgTTHandle,
                                                                         Strings.Variable_AvgTTInt,
                                                                         Strings.Variable_AnsBy1,
                                                                         Strings.Variable_AnsBy2,
                                                                         Strings.Variable_AnsBy3,
                                                                         Strings.Variable_AnsBy4,
                                                                         Strings.Variable_HandleCount,
                                                                         Strings.Variable_HandlePer,
                                                                         Strings.Variable_IntCount,
                                                                         Strings.Variable_OfferedCount,
                                                                         Strings.Variable_RequeueCount,
                                                                         Strings.Variable_ServiceLevel,
                                                                         Strings.Variable_ShortAbdn,
                                                                         Strings.Variable_TotalTalkTime} );
                    break;

                case MDEF.eVARIABLE_TYPE.eENTERPRISENODEDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] {Strings.Variable_NodeName,
                                                                         Strings.Variable_SMDRTimeout,
                                                                         Strings.Variable_ACDTimeout,
                                                                         Strings.Variable_InvalidConfiguration,
                                                                         Strings.Variable_SMDRNotExt,
                                                                         Strings.Variable_ExchangeDown,
                                                                         Strings.Variable_ACDErrors,
                                                                         Strings.Variable_SMDRErrors} );
                    break;

                case MDEF.eVARIABLE_TYPE.eENTERPRISESERVERDATA :
                    this.mVariablesListBox.Items.AddRange( new object[] {Strings.Variable_FileErrors,
                                                                         Strings.Variable_LowDisk,
                                                                         Strings.Variable_SQLDown,
                                                                         Strings.Variable_NodeOffline,
                                                                         Strings.Variable_TooManyAgents,
                                                                         Strings.Variable_TooManyNodes} );
                    break;
            }
        }

        /// <summary>
        /// Refills the variable list for the newly selected type. When the type is user-selectable
        /// it also discards the device, because a device of one type does not fit another.
        /// </summary>
        private void cbVariableType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Clearing first is required because LoadVariablesForType only appends.
            this.mVariablesListBox.Items.Clear();

            MDEF.eVARIABLE_TYPE varType = GetCurrentVariableType();
            LoadVariablesForType( varType );

            if ( this.cbVariableType.Enabled )
            {
                // Threshold rows exist only while a device is chosen, so they are cleared, and Add
                // disabled, only when one was chosen before.
                if ( mSelectedDevice != Guid.Empty )
                {
                    this.ClearAlarms();
                    this.alarmGrid.AddButton.Enabled = false;
                }

                this.mSelectedDevice = Guid.Empty;
                this.mDeviceNameTextBox.Text = String.Empty;
                this.mReportingNumberTextBox.Text = String.Empty;
                this.mMediaServerTextBox.Text = String.Empty;
            }
        }

        private MDEF.eVARIABLE_TYPE GetCurrentVariableType()
        {
            return (MDEF.eVARIABLE_TYPE)this.mVarTypeList[ this.cbVariableType.SelectedIndex ];
        }

        /// <summary>
        /// When the caller fixed the type, the name, device and threshold areas are all disabled,
        /// so the dialog only offers the variable choice.
        /// </summary>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            if ( !this.cbVariableType.Enabled )
            {
                this.mVariableNameLabel.Enabled = false;
                this.txtVarName.Enabled = false;
                this.mDeviceSelectiongGroupBox.Enabled = false;
                this.mThresholdsGroupBox.Enabled = false;
            }
        }

        /// <summary>
        /// Vetoes an OK close by setting Cancel, which keeps the dialog open. Checks run in order:
        /// a variable is selected, a device is chosen when the type is selectable, the name is not
        /// blank, and the name is not used by another variable. Only the first failure is reported.
        /// </summary>
        private void OnFormClosing(object aSender, System.ComponentModel.CancelEventArgs aArgs)
        {
            if ( this.DialogResult == DialogResult.OK )
            {
                if ( this.mVariablesListBox.SelectedIndex < 0 )
                {
                    aArgs.Cancel = true;
                    MessageBox.Show( Strings.NoVarSelectedMessage, Strings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                else if ( this.cbVariableType.Enabled && this.mSelectedDevice == Guid.Empty )
                {
                    aArgs.Cancel = true;
                    MessageBox.Show( Strings.NoDeviceSelectedMessage, Strings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                else if ( this.txtVarName.Text.Trim() == String.Empty )
                {
                    aArgs.Cancel = true;
                    MessageBox.Show( Strings.VarNameEmptyMessage, Strings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                else if (m_currentMessage.VariableDefinitions != null && m_currentMessage.VariableDefinitions.GetVariableID(this.txtVarName.Text) != Guid.Empty && this.txtVarName.Text != m_strOriginalName)
                {
                    aArgs.Cancel = true;
                    MessageBox.Show(Strings.VarNameDuplicateMessage, Strings.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void lstVariables_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateVariableName();
        }

        /// <summary>
        /// Rebuilds the suggested name from the current list entry and device, which overwrites
        /// whatever the user typed. It also rebuilds or clears the threshold rows, so it runs on
        /// both list selection and device selection.
        /// </summary>
        private void UpdateVariableName()
        {
            if ( this.mVariablesListBox.SelectedIndex >= 0 )
            {
                // Without a device, the name is just the list text and thresholds are unavailable.
                if ( this.mDeviceNameTextBox.Text == String.Empty )
                {
                    this.txtVarName.Text = this.mVariablesListBox.Items[ this.mVariablesListBox.SelectedIndex ].ToString();
                    this.ClearAlarms();
                    this.alarmGrid.AddButton.Enabled = false;
                }
                else
                {
                    // With a device named "Desk" and the entry "Calls Waiting" selected, the name
                    // becomes "Desk's Calls Waiting".
                    this.txtVarName.Text = String.Format( "{0}'s {1}", this.mDeviceNameTextBox.Text, this.mVariablesListBox.Items[ this.mVariablesListBox.SelectedIndex ] );

                    MDEF.eVARIABLE_TYPE lvarType = (MDEF.eVARIABLE_TYPE)this.mVarTypeList[ this.cbVariableType.SelectedIndex ];
                    // Descriptive variables such as names and reporting numbers get no thresholds.
                    // Every other variable gets a fresh default set of rows and an enabled Add
                    // button.
                    if ( IsAlarmedVariable( this.GetVariableValueThroughOffset( lvarType ) ) )
                    {
                        this.ResetAlarms();
                        this.alarmGrid.AddButton.Enabled = true;
                    }
                    else
                    {
                        this.ClearAlarms();
                        this.alarmGrid.AddButton.Enabled = false;
                    }
                }
            }
            else
            {
                this.ClearAlarms();
                this.alarmGrid.AddButton.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the threshold rows for the current variable. It empties the existing collection
        /// in place and then adds one item per group string from PerformGrouping, each cloned from
        /// m_alarmTemplate and carrying the variable's int or TimeSpan data type.
        /// </summary>
        private void ResetAlarms()
        {
            MarqueeAlarmItemCollection collection = (MarqueeAlarmItemCollection)this.alarmGrid.DataSource;

            //Remove all items from the current collection so we can repopulate it with new alarms.
            for (int x = collection.Count - 1; x >= 0; x--)
            {
                collection.Remove(collection[x]);
            }

            MDEF.eVARIABLE_TYPE varType = SelectedVariableType;
            // Also regroups the grid, so grouping and the rows added below always agree.
            ArrayList groups = PerformGrouping();

            foreach (string state in groups)
            {
                PerformanceVariable variable = new PerformanceVariable() { VariableType = GetVariableDataType(GetVariableValueThroughOffset(varType)) };
                ThresholdAlarmItem newAlarmItem = (ThresholdAlarmItem)CreateAlarmItem(null, m_alarmTemplate.Clone() as Alarm, variable);
                // The name becomes the row's group key for state-based types. For example, an
                // agent variable yields fifteen rows named State0 to State14, one per group.
                newAlarmItem.PerformanceVariableName = state;
                collection.Add(newAlarmItem);
            }
        }

        /// <summary>
        /// State-based types group the grid by PerformanceVariableName and return the fifteen state
        /// names. Every other type removes that grouping and returns a single entry: the column
        /// that VariableValueMappings reports for the selected variable.
        /// </summary>
        private ArrayList PerformGrouping()
        {
            ArrayList groups = new ArrayList();
            switch (SelectedVariableType)
            {
                case MDEF.eVARIABLE_TYPE.eAGENTDATA:
                case MDEF.eVARIABLE_TYPE.eEMPDATA:
                case MDEF.eVARIABLE_TYPE.eEXTDATA:
                    groups.AddRange(new string[] { AlarmStrings.State0, AlarmStrings.State1, AlarmStrings.State2, AlarmStrings.State3, AlarmStrings.State4, AlarmStrings.State5, AlarmStrings.State6, 
                                                   AlarmStrings.State7, AlarmStrings.State8, AlarmStrings.State9, AlarmStrings.State10, AlarmStrings.State11, AlarmStrings.State12, AlarmStrings.State13,
                                                   AlarmStrings.State14 });
                    alarmGrid.CreateGroup("PerformanceVariableName");
                    alarmGrid.UpdateGrouping();
                    break;
                default:
                    groups.Add(new MDEF.VariableValueMappings(null).GetColumnForVariable(GetVariableValueThroughOffset(SelectedVariableType)));
                    alarmGrid.RemoveGroup("PerformanceVariableName");
                    alarmGrid.UpdateGrouping();
                    break;
            }
            return groups;
        }

        /// <summary>
        /// Encodes the list selection as (type + 1) * 1000 + offset. For queue entries above 10 and
        /// queue-group entries above 8 the offset gains 2, skipping two enum slots the lists do not
        /// show. For example, queue index 11 becomes offset 13, while queue index 10 stays 10.
        /// </summary>
        private MDEF.eVARIABLE_NAME GetVariableValueThroughOffset( MDEF.eVARIABLE_TYPE lVariableType )
        {
            int varId = this.mVariablesListBox.SelectedIndex;

            // With no list selection varId is -1, which passes neither test and yields (type + 1)
            // * 1000 - 1.
            if ( ( lVariableType == MDEF.eVARIABLE_TYPE.eQUEUEDATA && varId > 10 ) ||
                 ( lVariableType == MDEF.eVARIABLE_TYPE.eQGRPDATA && varId > 8 ) )
            {
                varId += 2;
            }

            return (MDEF.eVARIABLE_NAME)( ( ( (int)lVariableType + 1 ) * 1000 ) + varId );
        }

        /// <summary>
        /// Inverse of GetVariableValueThroughOffset. It takes the name modulo 1000 and removes the
        /// 2-slot skip, so queue offset 13 returns list index 11 and queue-group offset 11 returns
        /// index 9.
        /// </summary>
        private int GetVariableIndexThroughOffset( MDEF.eVARIABLE_TYPE variableType, MDEF.eVARIABLE_NAME lVariableName )
        {
            int variableOffset = (int)lVariableName % 1000;
            if ( (variableType == MDEF.eVARIABLE_TYPE.eQUEUEDATA && variableOffset > 12)
                || (variableType == MDEF.eVARIABLE_TYPE.eQGRPDATA && variableOffset > 10))
            {
                variableOffset -= 2;
            }

            return variableOffset;
        }

        #region Other CUI

        /// <summary>
        /// Same back-to-front removal as ResetAlarms, but it tolerates a grid with no collection,
        /// which is the case after the first constructor.
        /// </summary>
        private void ClearAlarms()
        {
            MarqueeAlarmItemCollection alarmCollection = ( this.alarmGrid.DataSource as MarqueeAlarmItemCollection );
            if ( alarmCollection != null )
            {
                for ( int x = alarmCollection.Count - 1; x >= 0; x-- )
                {
                    alarmCollection.Remove( alarmCollection[x] );
                }
            }
        }

        /// <summary>
        /// Adjusts the bounds of every bounded condition item to the variable's data type, then
        /// wraps the alarm in the item class that fits the type. It is used by ResetAlarms and
        /// handed to the grid as its CreateAlarmItemHandler.
        /// </summary>
        private AlarmItem CreateAlarmItem(object aDeviceID, Alarm aAlarm, PerformanceVariable aPerformanceVariable)
        {
            foreach (Condition condition in aAlarm.Conditions)
            {
                foreach (IConditionItem item in condition.ConditionItems)
                {
                    if (item is BoundedConditionItem)
                    {
                        BoundedConditionItem boundedItem = (item as BoundedConditionItem);
                        // The lower bound's runtime type stands for the item's current data type.
                        // Bounds are replaced only when that type differs from the variable's.
                        bool containsMatchingDataType = aPerformanceVariable.VariableType == boundedItem.LowerValue.GetType();
                        // For example, a template bound of int 0 with a TimeSpan variable fails
                        // the first test and passes the second, so the bounds become TimeSpan.Zero
                        // to TimeSpan.MaxValue.
                        if (aPerformanceVariable.VariableType == typeof(int) & !containsMatchingDataType)
                        {
                            boundedItem.LowerValue = 0;
                            boundedItem.UpperValue = int.MaxValue;
                        }
                        else if (aPerformanceVariable.VariableType == typeof(TimeSpan) & !containsMatchingDataType)
                        {
                            boundedItem.LowerValue = TimeSpan.Zero;
                            boundedItem.UpperValue = TimeSpan.MaxValue;
                        }
                    }
                }
            }
            if (SelectedVariableType == MDEF.eVARIABLE_TYPE.eAGENTDATA || SelectedVariableType == MDEF.eVARIABLE_TYPE.eEMPDATA || SelectedVariableType == MDEF.eVARIABLE_TYPE.eEXTDATA)
            {
                //Only add the state condition item if it's not already there.
                if ( aAlarm.Conditions[0].ConditionItems.Length == 1 )
                {
                    aAlarm.Conditions[0].AddConditionItem( new ListConditionItem( "EventState", new ArrayList(), null ) );
                }
                return new StateMarqueeAlarmItem(aAlarm);
            }

            return new MarqueeAlarmItem(aAlarm);
        }

        /// <summary>
        /// Keeps Add and Delete consistent with the selection. While grouped, Add is blocked
        /// without a selection and inside the State0 and State1 groups. Delete is blocked wherever
        /// removing the row would leave its group, or an ungrouped grid, without any row.
        /// </summary>
        private void AlarmGrid_SelectedRowsChanged(object sender, EventArgs e)
        {
            bool addButtonEnabled = true;

            // Grouping is present only for state-based types, since PerformGrouping creates it
            // only for them.
            if (this.alarmGrid.GroupTemplates.Count >= 1)
            {
                if (this.alarmGrid.SelectedRows.Count <= 0)
                {
                    addButtonEnabled = false;
                }
                else
                {
                    Group parentGroup = (Group)this.alarmGrid.SelectedRows[0].ParentGroup;
                    string parentGroupKey = (string)parentGroup.Key;
                    if (parentGroupKey.Equals(AlarmStrings.State0) || parentGroupKey.Equals(AlarmStrings.State1))
                    {
                        addButtonEnabled = false;
                    }
                }
            }

            this.alarmGrid.AddButton.Enabled = addButtonEnabled;

            bool deleteButtonEnabled = true;

            if (this.alarmGrid.GroupTemplates.Count <= 0)
            {
                // The grid must keep at least one row: with 2 rows and one selected Delete is
                // enabled, with 1 row it is not.
                deleteButtonEnabled = this.alarmGrid.SelectedRows.Count > 0 && this.alarmGrid.DataRows.Count > 1;
            }
            else if (this.alarmGrid.GroupTemplates.Count >= 1)
            {
                if (this.alarmGrid.SelectedRows.Count <= 0)
                {
                    deleteButtonEnabled = false;
                }
                else if (this.alarmGrid.SelectedRows[0] is GroupManagerRow)
                {
                    deleteButtonEnabled = false;
                }
                else
                {
                    Group parentGroup = (Group)this.alarmGrid.SelectedRows[0].ParentGroup;
                    // Counts the data rows under the selected row's group, so the last threshold
                    // of a state cannot be removed.
                    int rowCount = parentGroup.GetSortedDataRows(false).Count;
                    deleteButtonEnabled = rowCount > 1;
                }
            }

            this.alarmGrid.DeleteButton.Enabled = deleteButtonEnabled;
        }

        /// <summary>
        /// Chooses the configuration table and selection helper that match the current type. Queue
        /// groups are picked as groups instead of devices. The server types have no case and end in
        /// an ArgumentException.
        /// </summary>
        private SelectionConfiguration GetCurrentDeviceTypeInfo()
        {
            ApplicationData appData = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
            MDEF.eVARIABLE_TYPE currentVariableType = GetCurrentVariableType();
            switch ( currentVariableType )
            {
                case MDEF.eVARIABLE_TYPE.eAGENTDATA:
                case MDEF.eVARIABLE_TYPE.eAGENTSHIFTDATA:
                    return new SelectionConfiguration( appData.tblConfig_Agent, new AgentSelectionHelper() );
                case MDEF.eVARIABLE_TYPE.eEMPDATA:
                    return new SelectionConfiguration( appData.tblConfig_Employee, new EmployeeSelectionHelper() );
                case MDEF.eVARIABLE_TYPE.eEXTDATA:
                    return new SelectionConfiguration( appData.tblConfig_Extension, new ExtensionSelectionHelper() );
                case MDEF.eVARIABLE_TYPE.eQGRPDATA:
                    return new SelectionConfiguration( appData.tblConfig_QueueGroup, new QueueSelectionHelper(), true );
                case MDEF.eVARIABLE_TYPE.eQUEUEDATA:
                case MDEF.eVARIABLE_TYPE.eQPERIODDATA:
                    return new SelectionConfiguration( appData.tblConfig_Queue, new QueueSelectionHelper() );
            }

            throw new ArgumentException("Unrecognized variable type " + currentVariableType.ToString());
        }

        /// <summary>
        /// Opens the picker for the current type and, on OK, applies the first checked entity. The
        /// picker disallows multi-select, so at most one entity is checked. The using block
        /// disposes the dialog either way.
        /// </summary>
        private void mSelectDeviceButton_Click( object aSender, System.EventArgs aArgs )
        {
            using ( PagedEntityDialog selectionDialog = GetCurrentDeviceTypeInfo().CreateSelectionDialog() )
            {
                if ( selectionDialog.ShowDialog( this ) == DialogResult.OK )
                {
                    SetSelectedDevice( selectionDialog.PagedList.CheckedEntities[ 0 ] );
                }
            }
        }

        /// <summary>
        /// Applies a device by key. The row is looked up in the table for the current type, and an
        /// unknown key leaves every field unchanged.
        /// </summary>
        private void SetSelectedDevice( Guid deviceId )
        {
            //When a device is selected, we want to cache the guid, and show the properties of that
            //device, and then clear out whatever thresholds we had defined before, since they're
            //no longer applicable.
            DataRow lDeviceRow = DataSetUtil.FindByPkey( GetCurrentDeviceTypeInfo().DeviceTable, deviceId );
            if ( lDeviceRow != null )
            {
                this.mSelectedDevice = deviceId;
                this.mDeviceNameTextBox.Text = GetName( lDeviceRow );
                // Assumes a "Reporting" column holding a string in every table returned by
                // GetCurrentDeviceTypeInfo.
                this.mReportingNumberTextBox.Text = (string)lDeviceRow[ "Reporting" ];

                ApplicationData.tblEnterpriseConfig_NodeDataTable appConfigTable = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblEnterpriseConfig_Node;
                // Only rows with an FKNode column show a media server, whose name comes from the
                // enterprise node table. For other rows the text box keeps its previous contents.
                if (lDeviceRow.Table.Columns.Contains("FKNode"))
                {
                    this.mMediaServerTextBox.Text = (string)appConfigTable.FindByPkey((Guid)lDeviceRow["FKNode"])["Name"];
                }

                // Rebuilds the variable name and threshold rows now that the device name is known.
                UpdateVariableName();
            }
        }

        /// <summary>
        /// Uses a "Name" column when the table has one. Otherwise it joins FirstName and LastName
        /// with a space, for example "Ann Lee".
        /// </summary>
        private static string GetName( DataRow deviceRow )        
        {
            return deviceRow.Table.Columns.Contains( "Name" ) ? deviceRow[ "Name" ].ToString() : String.Format( "{0} {1}", deviceRow[ "FirstName" ], deviceRow[ "LastName" ] );
        }

        /// <summary>
        /// Bundles a device table, a selection helper and a flag choosing group or device mode, and
        /// builds the matching picker dialog.
        /// </summary>
        private class SelectionConfiguration
        {
            /// <summary>
            /// Device mode is the default; only the queue-group case passes true.
            /// </summary>
            public SelectionConfiguration(DataTable aDeviceTable, SelectionHelperBase aSelectionHelper)
                : this( aDeviceTable, aSelectionHelper, false )
            {
            }

            public SelectionConfiguration(DataTable aDeviceTable, SelectionHelperBase aSelectionHelper, bool aSelectGroup)
            {
                this.DeviceTable = aDeviceTable;
                this.SelectGroup = aSelectGroup;
                this.SelectionHelper = aSelectionHelper;
            }

            /// <summary>
            /// The group flag decides the header, the columns and the data source together, so a
            /// dialog never mixes group columns with device rows. The page size comes from
            /// application settings, and single selection keeps the caller's index 0 read
            /// meaningful.
            /// </summary>
            public PagedEntityDialog CreateSelectionDialog()
            {
                PagedEntityDialog selectionDialog = new PagedEntityDialog( this.SelectionHeader );
                GroupingFilteredPagedList pagedList = selectionDialog.PagedList;
                pagedList.AllowMultiSelect = false;
                pagedList.PageSize = WinForm_Applications.ClientShell.Configuration.App.Settings.PageSize;
                SelectionHelperBase.AddMediaServerLookupToGrid( pagedList );
                SelectionHelperBase.InitializeColumns( pagedList.GroupingFilteredList, this.SelectGroup ? this.SelectionHelper.GroupColumns : this.SelectionHelper.DeviceColumns );
                pagedList.DataSource = this.SelectGroup ? this.SelectionHelper.CreateGroupCollection() : this.SelectionHelper.CreateDeviceCollection();

                return selectionDialog;
            }

            /// <summary>
            /// Read by SetSelectedDevice to find the chosen row by primary key.
            /// </summary>
            public DataTable DeviceTable
            {
                get;
                private set;
            }

            private string SelectionHeader
            {
                get
                {
                    return this.SelectGroup ? this.SelectionHelper.GroupGridHeaderText : this.SelectionHelper.DeviceGridHeaderText;
                }
            }

            private SelectionHelperBase SelectionHelper
            {
                get;
                set;
            }

            private bool SelectGroup
            {
                get;
                set;
            }
        }

        #endregion

        /// <summary>
        /// Returns false for identity and descriptive variables, which never get thresholds. Every
        /// other value, including those of server types, counts as alarmed.
        /// </summary>
        private static bool IsAlarmedVariable( MDEF.eVARIABLE_NAME aVariableName )
        {
            bool retVal = true;

            switch ( aVariableName )
            {
                case MDEF.eVARIABLE_NAME.agtDataName :
                case MDEF.eVARIABLE_NAME.agtDataReporting :
                case MDEF.eVARIABLE_NAME.agtDataMediaServer :
                case MDEF.eVARIABLE_NAME.agtDataExtension :
                case MDEF.eVARIABLE_NAME.agtDataAvailableState :
                case MDEF.eVARIABLE_NAME.agtDataEventStartTime :
                case MDEF.eVARIABLE_NAME.agtDataMKBCode :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataName :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataReporting :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataMediaServer :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataExtension :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataLoginTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataLogoutTime :
                case MDEF.eVARIABLE_NAME.empDataName :
                case MDEF.eVARIABLE_NAME.empDataReporting :
                case MDEF.eVARIABLE_NAME.empDataAvailableState :
                case MDEF.eVARIABLE_NAME.empDataEventStartTime :
                case MDEF.eVARIABLE_NAME.empDataMKBCode :
                case MDEF.eVARIABLE_NAME.empDataMediaType :
                case MDEF.eVARIABLE_NAME.extDataAgentName :
                case MDEF.eVARIABLE_NAME.extDataAgentID :
                case MDEF.eVARIABLE_NAME.extDataExtension :
                case MDEF.eVARIABLE_NAME.extDataAvailableState :
                case MDEF.eVARIABLE_NAME.extDataEventStartTime :
                case MDEF.eVARIABLE_NAME.extDataMKBCode :
                case MDEF.eVARIABLE_NAME.qDataName :
                case MDEF.eVARIABLE_NAME.qDataReporting :
                case MDEF.eVARIABLE_NAME.qDataState :
                case MDEF.eVARIABLE_NAME.qDataMediaServer :
                case MDEF.eVARIABLE_NAME.qgrpDataName :
                case MDEF.eVARIABLE_NAME.qgrpDataReporting :
                case MDEF.eVARIABLE_NAME.qPerDataName :
                case MDEF.eVARIABLE_NAME.qPerDataReporting :
                    retVal = false;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Data type that threshold bounds use for a variable: TimeSpan for the listed duration and
        /// time values, int for everything else. CreateAlarmItem reads this through
        /// PerformanceVariable.VariableType.
        /// </summary>
        private static Type GetVariableDataType( MDEF.eVARIABLE_NAME aVariableName )
        {
            Type retVal = typeof(int);

            switch ( aVariableName )
            {
                case MDEF.eVARIABLE_NAME.agtDataEventState :
                case MDEF.eVARIABLE_NAME.agtDataTimeinState :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataACDTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataHoldACDTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataNonACDTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataNonACDHoldTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataOutboundTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataOutboundHoldTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataMKBTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataShiftDuration :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataWorkTimerTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataDNDTime :
                case MDEF.eVARIABLE_NAME.agtSHIFTDataAverageHandledCalls :
                case MDEF.eVARIABLE_NAME.empDataEventState :
                case MDEF.eVARIABLE_NAME.empDataTimeinState :
                case MDEF.eVARIABLE_NAME.extDataEventState :
                case MDEF.eVARIABLE_NAME.extDataTimeinState :
                case MDEF.eVARIABLE_NAME.qDataLongestWaiting :
                case MDEF.eVARIABLE_NAME.qDataRemoteLongestWaiting :
                case MDEF.eVARIABLE_NAME.qDataAverageTalkTime :
                case MDEF.eVARIABLE_NAME.qDataAverageTimeToAbandon :
                case MDEF.eVARIABLE_NAME.qDataAverageTimeToAnswer :
                case MDEF.eVARIABLE_NAME.qDataTotalTalkTime :
                case MDEF.eVARIABLE_NAME.qDataLastHourTimeToAnswer :
                case MDEF.eVARIABLE_NAME.qDataLastHourTalkTime :
                case MDEF.eVARIABLE_NAME.qDataLast15MinsTimeToAnswer :
                case MDEF.eVARIABLE_NAME.qDataLast15MinsTalkTime :
                case MDEF.eVARIABLE_NAME.qgrpDataLongestWaiting :
                case MDEF.eVARIABLE_NAME.qgrpDataRemoteLongestWaiting :
                case MDEF.eVARIABLE_NAME.qgrpDataAverageTalkTime :
                case MDEF.eVARIABLE_NAME.qgrpDataAverageTimeToAbandon :
                case MDEF.eVARIABLE_NAME.qgrpDataAverageTimeToAnswer :
                case MDEF.eVARIABLE_NAME.qgrpDataTotalTalkTime :
                case MDEF.eVARIABLE_NAME.qgrpDataLastHourTimeToAnswer :
                case MDEF.eVARIABLE_NAME.qgrpDataLastHourTalkTime :
                case MDEF.eVARIABLE_NAME.qgrpDataLast15MinsTimeToAnswer :
                case MDEF.eVARIABLE_NAME.qgrpDataLast15MinsTalkTime :
                case MDEF.eVARIABLE_NAME.qPerDataAverageTalkTime :
                case MDEF.eVARIABLE_NAME.qPerDataAverageTimeToAbandon :
                case MDEF.eVARIABLE_NAME.qPerDataAverageTimeToHandle :
                case MDEF.eVARIABLE_NAME.qPerDataAverageTimeToInterflow :
                case MDEF.eVARIABLE_NAME.qPerDataTotalTalkTime :
                    retVal = typeof(TimeSpan);
                    break;
            }

            return retVal;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. Besides placing controls, it wires the handlers this form depends on:
        /// the list and combo SelectedIndexChanged events, the device button, Load and Closing. The
        /// OK and Cancel buttons close the dialog through their DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableEditorForm));
            this.mSelectVariableGroupBox = new System.Windows.Forms.GroupBox();
            this.txtVarName = new System.Windows.Forms.TextBox();
            this.mVariablesListBox = new System.Windows.Forms.ListBox();
            this.mMediaServerTextBox = new System.Windows.Forms.TextBox();
            this.mVariableNameLabel = new System.Windows.Forms.Label();
            this.mReportingNumberTextBox = new System.Windows.Forms.TextBox();
            this.mMediaServerLabel = new System.Windows.Forms.Label();
            this.mDeviceNameLabel = new System.Windows.Forms.Label();
            this.mDeviceNameTextBox = new System.Windows.Forms.TextBox();
            this.mReportingNumberLabel = new System.Windows.Forms.Label();
            this.cbVariableType = new System.Windows.Forms.ComboBox();
            this.mDeviceSelectiongGroupBox = new System.Windows.Forms.GroupBox();
            this.mSelectDeviceButton = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.mThresholdsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.alarmGrid = new jaltaRen.Alarms.Client.ThresholdsGrid();
            this.mSelectVariableGroupBox.SuspendLayout();
            this.mDeviceSelectiongGroupBox.SuspendLayout();
            this.mThresholdsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSelectVariableGroupBox
            // 
            resources.ApplyResources(this.mSelectVariableGroupBox, "mSelectVariableGroupBox");
            this.mSelectVariableGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.mSelectVariableGroupBox.Name = "mSelectVariableGroupBox";
            this.mSelectVariableGroupBox.TabStop = false;
            // 
            // txtVarName
            // 
            resources.ApplyResources(this.txtVarName, "txtVarName");
            this.txtVarName.Name = "txtVarName";
            // 
            // mVariablesListBox
            // 
            resources.ApplyResources(this.mVariablesListBox, "mVariablesListBox");
            this.mVariablesListBox.Name = "mVariablesListBox";
            this.tableLayoutPanel1.SetRowSpan(this.mVariablesListBox, 4);
            this.mVariablesListBox.SelectedIndexChanged += new System.EventHandler(this.lstVariables_SelectedIndexChanged);
            // 
            // mMediaServerTextBox
            // 
            resources.ApplyResources(this.mMediaServerTextBox, "mMediaServerTextBox");
            this.mMediaServerTextBox.Name = "mMediaServerTextBox";
            this.mMediaServerTextBox.ReadOnly = true;
            // 
            // mVariableNameLabel
            // 
            resources.ApplyResources(this.mVariableNameLabel, "mVariableNameLabel");
            this.mVariableNameLabel.Name = "mVariableNameLabel";
            // 
            // mReportingNumberTextBox
            // 
            resources.ApplyResources(this.mReportingNumberTextBox, "mReportingNumberTextBox");
            this.mReportingNumberTextBox.Name = "mReportingNumberTextBox";
            this.mReportingNumberTextBox.ReadOnly = true;
            // 
            // mMediaServerLabel
            // 
            resources.ApplyResources(this.mMediaServerLabel, "mMediaServerLabel");
            this.mMediaServerLabel.Name = "mMediaServerLabel";
            // 
            // mDeviceNameLabel
            // 
            resources.ApplyResources(this.mDeviceNameLabel, "mDeviceNameLabel");
            this.mDeviceNameLabel.Name = "mDeviceNameLabel";
            // 
            // mDeviceNameTextBox
            // 
            resources.ApplyResources(this.mDeviceNameTextBox, "mDeviceNameTextBox");
            this.mDeviceNameTextBox.Name = "mDeviceNameTextBox";
            this.mDeviceNameTextBox.ReadOnly = true;
            // 
            // mReportingNumberLabel
            // 
            resources.ApplyResources(this.mReportingNumberLabel, "mReportingNumberLabel");
            this.mReportingNumberLabel.Name = "mReportingNumberLabel";
            // 
            // cbVariableType
            // 
            this.cbVariableType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbVariableType, "cbVariableType");
            this.cbVariableType.Name = "cbVariableType";
            this.cbVariableType.SelectedIndexChanged += new System.EventHandler(this.cbVariableType_SelectedIndexChanged);
            // 
            // mDeviceSelectiongGroupBox
            // 
            resources.ApplyResources(this.mDeviceSelectiongGroupBox, "mDeviceSelectiongGroupBox");
            this.mDeviceSelectiongGroupBox.Controls.Add(this.mSelectDeviceButton);
            this.mDeviceSelectiongGroupBox.Controls.Add(this.cbVariableType);
            this.mDeviceSelectiongGroupBox.Name = "mDeviceSelectiongGroupBox";
            this.mDeviceSelectiongGroupBox.TabStop = false;
            // 
            // mSelectDeviceButton
            // 
            resources.ApplyResources(this.mSelectDeviceButton, "mSelectDeviceButton");
            this.mSelectDeviceButton.Name = "mSelectDeviceButton";
            this.mSelectDeviceButton.UseVisualStyleBackColor = true;
            this.mSelectDeviceButton.Click += new System.EventHandler(this.mSelectDeviceButton_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // mThresholdsGroupBox
            // 
            resources.ApplyResources(this.mThresholdsGroupBox, "mThresholdsGroupBox");
            this.mThresholdsGroupBox.Controls.Add(this.alarmGrid);
            this.mThresholdsGroupBox.Name = "mThresholdsGroupBox";
            this.mThresholdsGroupBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mDeviceNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mDeviceNameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mReportingNumberLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mReportingNumberTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mMediaServerLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mMediaServerTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mVariableNameLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtVarName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.mVariablesListBox, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // alarmGrid
            // 
            this.alarmGrid.ColumnDefinitions = null;
            this.alarmGrid.CreateAlarmItemHandler = null;
            this.alarmGrid.CurrentColumn = null;
            this.alarmGrid.CurrentRow = null;
            this.alarmGrid.DataSource = null;
            resources.ApplyResources(this.alarmGrid, "alarmGrid");
            this.alarmGrid.Name = "alarmGrid";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mThresholdsGroupBox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.mDeviceSelectiongGroupBox);
            this.Controls.Add(this.mSelectVariableGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariableEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.mSelectVariableGroupBox.ResumeLayout(false);
            this.mDeviceSelectiongGroupBox.ResumeLayout(false);
            this.mThresholdsGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
