/*
 * Builds and maintains the layout of an employee state card: a table from sbyte state keys to
 * lists of card fields, each tied to a rectangle, font and color. CreateCardFields fills the table
 * with a common set under StateID.Dummy, a time and extension pair under StateID.Dummy2, and, for
 * each listed agent state, a time field on the left and one detail field on the right. SetCccData
 * builds the lookups these fields hold, so it must run before the fields are created. When a table
 * already exists it rewires every lookup-backed field to the new lookups instead, and turns a
 * plain reporting text field into an agent lookup field.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using jaltaRen.ApplicationBlocksExtensions.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.Realtime;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Employee IStateCardLayoutProvider.
    /// </summary>
    [Serializable]
    public class EmployeeStateCardLayoutProvider : AStateCardLayoutProvider<EmployeeStateCardLayoutProvider>
    {
    	/// <summary>
    	/// Resolves agent identifiers for the reporting field; in this class it is assigned only in
    	/// SetCccData.
    	/// </summary>
    	private AgentLookup mAgentIDLookup;
        /// <summary>
        /// Path lookup created with true; path fields receive it as their name lookup.
        /// </summary>
        private PathLookup mPathNameLookup;
        /// <summary>
        /// Path lookup created with false; path fields receive it as their reporting lookup, and a
        /// LookupField named cPath uses it too.
        /// </summary>
        private PathLookup mPathReportingLookup;

    	/// <summary>
    	/// Initializes a new instance of the <see cref="EmployeeStateCardLayoutProvider"/> class.
    	/// </summary>
    	public EmployeeStateCardLayoutProvider() : base()
    	{
    	}

    	/// <summary>
    	/// Initializes a new instance of the <see cref="EmployeeStateCardLayoutProvider"/> class from a serialization stream
    	/// this is used for de-serialization
    	/// </summary>
    	/// <param name="info">The info.</param>
    	/// <param name="context">The context.</param>
    	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    	[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    	protected EmployeeStateCardLayoutProvider(SerializationInfo info, StreamingContext context) : base(info, context)
    	{
    	}

        /// <summary>
        /// Gets the repaint rectangle.
        /// </summary>
        /// <returns></returns>
        public override Rectangle GetRepaintRectangle()
        {
            // Fixed area from x 1 to 33 and y 32 to 46 (32 wide, 14 high); it is not derived from
            // the field rectangles built below.
            return new Rectangle(1, 32, 32, 14);
        }

        /// <summary>
        /// Sets the CccData.
        /// </summary>
        /// <param name="aCccData">A CccData.</param>
        public override void SetCccData(ApplicationData aCccData)
        {
            // Every lookup is rebuilt from the new data on each call, so the fields wired below
            // end up pointing at lookups made from this data.
            mMakeBusyLookup = new MakeBusyCodeLookup(aCccData);
            mDNDLookup = new DndCodeLookup(aCccData);
            mPathReportingLookup = new PathLookup(aCccData, false);
            mPathNameLookup = new PathLookup(aCccData, true);
            mAgentIDLookup = new AgentLookup(aCccData);

            // No table yet: build it now, after the lookups exist, so new fields are constructed
            // with them; the rewiring loop is then unnecessary and skipped.
            if (mStateDependantFields == null)
            {
                CreateCardFields();
                return;
            }

            //Do a replacement on the lookups for all occurances of extension
            foreach (sbyte state in mStateDependantFields.Keys)
            {
                // The list is edited in place, so replacements show directly in the shared table
                // under this state key.
                ArrayList fields = mStateDependantFields[state];
                
                // Position counter, since foreach gives no index; it advances for every field
                // whatever its type, so it always matches the field's index in the list.
                int i = 0;
                
                // Records a plain reporting text field found in this list; if more than one
                // exists, only the last one's index and replacement are kept.
                bool isReporting = false;
                int reportingInt = 0;
                AgentLookupField reportingField = null;

                foreach (CardField field in fields)
                {
                    // The type tests run in this order and only the first match applies to a
                    // field.
                    if (field is LookupField)
                    {
                        LookupField lField = (LookupField)field;
                        
                        // Any LookupField not named cPath or cDNDCode falls through to the
                        // make-busy lookup in the final branch.
                        if (lField.FieldName == cPath)
                        {
                            lField.Lookup = mPathReportingLookup;
                        }
                        else if (lField.FieldName == cDNDCode)
                        {
                            lField.Lookup = mDNDLookup;
                        }
                        else
                        {
                            lField.Lookup = mMakeBusyLookup;
                        }
                    }
                    else if (field is PathLookupField)
                    {
                        PathLookupField lField = (PathLookupField)field;
                        
                        // Path fields need both path lookups: the one built with false for
                        // reporting and the one built with true for names.
                        lField.ReportingLookup = mPathReportingLookup;
                        lField.NameLookup = mPathNameLookup;
                    }
                    else if (field is AgentLookupField)
                    {
                        AgentLookupField lField = (AgentLookupField)field;
                        
                        // Agent fields get the freshly built agent lookup through their AgentID
                        // property.
                        lField.AgentID = mAgentIDLookup;
                    }
                    else if (field is StringField)
                    {
                        StringField sField = field as StringField;
                        
                        //Switch the reporting field
                        if (sField.FieldName == cReporting)
                        {
                            isReporting = true;
                            reportingInt = i;
                            // The replacement keeps the text field's name, position, font and
                            // color but resolves through the agent lookup. It is only built here,
                            // because swapping it in during the foreach would change the ArrayList
                            // being enumerated and make the enumerator throw.
                            reportingField =
                                new AgentLookupField(cReporting, sField.Position, sField.Font, sField.ForeColor,
                                                     mAgentIDLookup);
                        }
                    }
                    i++;
                }

                //handle the reporting field
                if (isReporting)
                {
                    // Removing and then inserting at the same index keeps the field's place.
                    // Example: [time, reporting text, name] with reporting at index 1 becomes
                    // [time, agent reporting field, name].
                    fields.RemoveAt(reportingInt);
                    fields.Insert(reportingInt, reportingField);
                }
            }
        }

        /// <summary>
        /// Gets the type of the monitor.
        /// </summary>
        /// <value>The type of the monitor.</value>
        public override EMonitorType MonitorType
        {
            // Marks this layout as the one for the Employee monitor type.
            get { return EMonitorType.Employee; }
        }

        /// <summary>
        /// Creates the card fields.
        /// </summary>
        protected override void CreateCardFields()
        {
            // Replaces any earlier table, so each call starts from an empty layout and drops
            // previous fields.
            mStateDependantFields = new Dictionary<sbyte, ArrayList>();
            
            // Common fields under StateID.Dummy. The reporting field takes whatever mAgentIDLookup
            // holds at this moment, so SetCccData should have built it first.
            ArrayList commonFields = new ArrayList
                                         {
                                             new StateImageField(
                                                 cEventState, 
                                                 ImageRectangle()),
                                             new IMStateImageField(
                                                 cIMState, 
                                                 IMRectangle()),
                                             new AgentLookupField(
                                                 cReporting, 
                                                 ReportingRectangle(),
                                                 mFont, 
                                                 mTextColor, 
                                                 mAgentIDLookup),
                                             new StringField(
                                                 cFullName, 
                                                 FullNameRectangle(),
                                                 mFont, 
                                                 mTextColor)
                                         };

            // The sbyte cast matches the table's key type.
            mStateDependantFields.Add((SByte)StateID.Dummy, commonFields);

            ArrayList stateFields = new ArrayList();

            //Add the time in state to the next state occupacy and extension
            TimeInStateDateTimeField field = new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont,
                                                                      mTextColor, ShowLeadingZeros, ShowDays);
            // Only this time field has its alignment set here, placing its text at the near edge.
            field.StringAlignment = StringAlignment.Near;
            stateFields.Add(field);

            // Extension number shown in the right slot next to the time under StateID.Dummy2.
            stateFields.Add(new StringField(cExtension, RightRectangle(), mFont, mTextColor));

            mStateDependantFields.Add((SByte)StateID.Dummy2, stateFields);

            // Unknown state: both slots show constant text instead of live values.
            stateFields = new ArrayList
                              {
                                  new ConstantStringField(
                                      cUnknownTime,
                                      TimeRectangle(),
                                      mFont, 
                                      mTextColor),
                                  new ConstantStringField(
                                      cUnknownReportingNumber, 
                                      RightRectangle(),
                                      mFont, 
                                      mTextColor)
                              };

            //Add the following fields to the following state extension state
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_STATE_UNKNOWN);

            // Occupied: both slots show the event start from the same property, the left one in
            // the TimeFormat setting and the right one in the cTimeFormat constant.
            stateFields = new ArrayList
                              {
                                  new DateTimeField(
                                      cEventStartedAt, 
                                      TimeRectangle(),
                                      mFont, 
                                      mTextColor, 
                                      TimeFormat,
                                      false, 
                                      false),
                                  new DateTimeField(
                                      cEventStartedAt, 
                                      RightRectangle(), 
                                      mFont, 
                                      mTextColor, 
                                      cTimeFormat,
                                      false, 
                                      false)
                              };

            //Add the following fields to the following state occupacy state
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_STATE_OCCUPIED);

            // Idle and wrap-up (next list) get identical layouts, built as separate field
            // instances so each state's list owns its own objects and can be rewired on its own.
            stateFields = new ArrayList
                              {
                                  new TimeInStateDateTimeField(
                                      cTimeInState, 
                                      TimeRectangle(), 
                                      mFont,
                                      mTextColor, 
                                      ShowLeadingZeros, 
                                      ShowDays),
                                  new PathLookupField(
                                      cPath, 
                                      RightRectangle(),
                                      mFont, 
                                      mTextColor, 
                                      mPathReportingLookup, 
                                      mPathNameLookup, 
                                      false)
                              };

            //Add the following common fields to the following state Idle
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_STATE_IDLE);

            stateFields = new ArrayList
                              {
                                  new TimeInStateDateTimeField(
                                      cTimeInState, 
                                      TimeRectangle(), 
                                      mFont,
                                      mTextColor, 
                                      ShowLeadingZeros, 
                                      ShowDays),
                                  new PathLookupField(
                                      cPath, 
                                      RightRectangle(),
                                      mFont, 
                                      mTextColor, 
                                      mPathReportingLookup, 
                                      mPathNameLookup, 
                                      false)
                              };

            //Add the following common fields to the following state Wrap
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_STATE_WRAPPING_CALL);

            // Busy: the right slot shows the make-busy code through mMakeBusyLookup.
            stateFields = new ArrayList
                              {
                                  new TimeInStateDateTimeField(
                                      cTimeInState,
                                      TimeRectangle(), 
                                      mFont,
                                      mTextColor, 
                                      ShowLeadingZeros, 
                                      ShowDays),
                                  new LookupField(
                                      cMakeBusyCode, 
                                      RightRectangle(),
                                      mFont, 
                                      mTextColor, 
                                      mMakeBusyLookup)
                              };

            //Add the following common fields to the following state Busy
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_STATE_BUSY);

            // Do-not-disturb: the right slot resolves its code through mDNDLookup, the lookup
            // SetCccData matches to the cDNDCode name.
            stateFields = new ArrayList
                              {
                                  new TimeInStateDateTimeField(
                                      cTimeInState,
                                      TimeRectangle(), 
                                      mFont,
                                      mTextColor, 
                                      ShowLeadingZeros, 
                                      ShowDays),
                                  new LookupField(
                                      cDNDCode, 
                                      RightRectangle(),
                                      mFont, 
                                      mTextColor, 
                                      mDNDLookup)
                              };

            //Add the following common fields to the following state DND
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_STATE_DND);

            // No-activity busy repeats the busy layout, again as new instances, with the make-busy
            // code on the right.
            stateFields = new ArrayList
                              {
                                  new TimeInStateDateTimeField(
                                      cTimeInState,
                                      TimeRectangle(), 
                                      mFont,
                                      mTextColor, 
                                      ShowLeadingZeros, 
                                      ShowDays),
                                  new LookupField(
                                      cMakeBusyCode, 
                                      RightRectangle(),
                                      mFont, 
                                      mTextColor, 
                                      mMakeBusyLookup)
                              };

            //Add the following common fields to the following state NO ACTIVITY
            AddFieldsToState(stateFields, eAGENT_STATES.ACD_NO_ACTIVITY_BUSY);
        }
    }
}
