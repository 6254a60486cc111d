/*
 * Defines which fields an agent card shows in each card state, and which lookups those fields use.
 * Both constructors install an AgentDataRowMaskCalculator. SetCccData builds the make-busy, DND
 * and two path lookups from application data. It then either creates the per-state field lists
 * through CreateCardFields or, if the lists already exist, points each existing lookup field at
 * the new lookups. Field objects take their lookups when they are constructed, so SetCccData must
 * assign the lookups before CreateCardFields runs. Otherwise the new fields would hold stale or
 * null lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Realtime;

using jaltaRen.WinForms.CustomControls;

using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.CustomControls.Xceed.CustomXceedGrid;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class AgentStateCardLayoutProvider : AStateCardLayoutProvider<AgentStateCardLayoutProvider>
	{
		/// <summary>
		/// Built with flag true, while mPathReportingLookup is built with false. Every
		/// PathLookupField receives both. SetCccData replaces both on each call.
		/// </summary>
		private PathLookup mPathNameLookup;
		private PathLookup mPathReportingLookup;

        public AgentStateCardLayoutProvider()
			: base()
		{
			this.MaskCalculator = new AgentDataRowMaskCalculator( );
        }

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected AgentStateCardLayoutProvider(SerializationInfo info, StreamingContext context)
			: base(info, context)
	    {
			// The serialization path installs the same calculator as the default constructor, so a
			// provider created either way has one.
			this.MaskCalculator = new AgentDataRowMaskCalculator( );
		}

	    public override Rectangle GetRepaintRectangle()
		{
			// A fixed area, independent of the font and of the field rectangles used by
			// CreateCardFields.
			return new Rectangle( 1, 32, 64, 14 );
		}

		public override void SetCccData( ApplicationData aCccData )
		{
			this.mMakeBusyLookup = new MakeBusyCodeLookup( aCccData );
			this.mDNDLookup = new DndCodeLookup( aCccData );

			ApplicationData data = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();
			this.mPathReportingLookup = new PathLookup( data, false );
			this.mPathNameLookup = new PathLookup( data, true );

			// Existing fields keep references to the previous lookups. Without this rebinding loop
			// they would go on resolving codes against old data.
			if (mStateDependantFields == null)
			{
				this.CreateCardFields(); 
			}
			else
			{
				foreach(sbyte state in mStateDependantFields.Keys)
				{
					foreach(CardField cardField in mStateDependantFields[state])
					{
						if (cardField is LookupField)
						{
							LookupField lookupField = (LookupField) cardField;
							// LookupFields are sorted by FieldName. A path-named field takes the
							// reporting lookup only, a DND field takes the DND lookup, and every
							// other one falls to the make-busy lookup. That last branch covers the
							// make-busy and work states.
							if (lookupField.FieldName == cPath)
							{
								lookupField.Lookup = mPathReportingLookup;
							} 
							else if (lookupField.FieldName == cDNDCode)
							{
								lookupField.Lookup = mDNDLookup;
							}
							else
							{
								lookupField.Lookup = mMakeBusyLookup;
							}
						}
						else if (cardField is PathLookupField)
						{
							// PathLookupFields need both path lookups.
							PathLookupField pathField = (PathLookupField) cardField;
							pathField.ReportingLookup = mPathReportingLookup;
							pathField.NameLookup = mPathNameLookup;
						}
					}
				}
			}
        }

        public override jaltaRen.WinForms.CustomControls.EMonitorType MonitorType
        {
            get { return jaltaRen.WinForms.CustomControls.EMonitorType.Agent; }
        }

        public override String MaskProperty
        {
            get { return "OutOfService"; }
        }

        protected override void CreateCardFields()
		{
			// A new dictionary is made on each call, so the Add calls below cannot clash with keys
			// from an earlier build.
			mStateDependantFields = new Dictionary<sbyte, ArrayList>();

			//
			// [NULL STATE]
			//
            ArrayList NullStateFields = new ArrayList(new CardField[] {
				new StateImageField(cEventState, ImageRectangle()),
                new IMStateImageField(cIMState, IMRectangle()),
				new StringField(cReporting, ReportingRectangle(), mFont, mTextColor),
				new StringField(cFullName, FullNameRectangle(), mFont, mTextColor) } );
            // The null state is keyed directly by ECardState, not through AddFieldsToState. It
            // shows only the state and IM images plus the reporting and full-name strings.
            mStateDependantFields.Add((SByte)ECardState.NULL_STATE, NullStateFields);

			//
			// [UNKNOWN STATE]
			//
			// line 1
			ArrayList UnknownStateFields = new ArrayList();
			// Near alignment left-aligns the time-in-state text in the time rectangle.
			TimeInStateDateTimeField tisDateTimeField = new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont, mTextColor, ShowLeadingZeros, ShowDays);
			tisDateTimeField.StringAlignment = StringAlignment.Near;
			UnknownStateFields.Add(tisDateTimeField);
			UnknownStateFields.Add(new StringField(cExtension, RightRectangle(), mFont, mTextColor));
			// This first list goes straight under UNKNOWN_STATE. The second list below, of
			// constant placeholder strings, goes through AddFieldsToState for AGENT_UNKNOWN.
			mStateDependantFields.Add((SByte)ECardState.UNKNOWN_STATE, UnknownStateFields);

			// line two
			UnknownStateFields = new ArrayList( new CardField[] {
				new ConstantStringField( cUnknownTime, TimeRectangle(), mFont, mTextColor ),
				new ConstantStringField( cUnknownReportingNumber, RightRectangle(), mFont, mTextColor ) } );
			AddFieldsToState( UnknownStateFields, eAGENT_STATES.AGENT_UNKNOWN );

			//
			// [AVAILABLE STATE]
			//
			ArrayList AvailableStateFields = new ArrayList(new CardField[] {
				new DateTimeField(cEventStartedAt, TimeRectangle(), mFont, mTextColor, TimeFormat, false, false),
				new DateTimeField(cEventStartedAt, RightRectangle(), mFont, mTextColor, cTimeFormat, false, false) });
			// Both fields show the event start time. The left one uses the TimeFormat property and
			// the right one uses the cTimeFormat constant.
			AddFieldsToState( AvailableStateFields, eAGENT_STATES.AGENT_AVAILABLE );

			//
			// [BREAK STATE]
			//
			ArrayList BreakStateFields = new ArrayList(new CardField[] {
				new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont, mTextColor, ShowLeadingZeros, ShowDays),
				new PathLookupField(cPath, RightRectangle(), mFont, mTextColor, mPathReportingLookup, mPathNameLookup, false
				) });
			// Break and busy share one layout: time in state on the left, and the path resolved
			// through both path lookups on the right.
			AddFieldsToState( BreakStateFields, eAGENT_STATES.AGENT_BREAK );

			//
			// [BUSY STATE]
			//
			ArrayList BusyStateFields = new ArrayList(new CardField[] {
				new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont, mTextColor, ShowLeadingZeros, ShowDays),
				new PathLookupField(cPath, RightRectangle(), mFont, mTextColor, mPathReportingLookup, mPathNameLookup, false
				) });
			AddFieldsToState( BusyStateFields, eAGENT_STATES.AGENT_BUSY );

			//
			// [MAKE BUSY STATE]
			//
			ArrayList MakeBusyStateFields = new ArrayList( new CardField[] {
				new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont, mTextColor, ShowLeadingZeros, ShowDays),
				new LookupField(cMakeBusyCode, RightRectangle(), mFont, mTextColor, mMakeBusyLookup) } );
			AddFieldsToState( MakeBusyStateFields, eAGENT_STATES.AGENT_MAKEBUSY );

			//
			// [DO NOT DISTURB STATE]
			//
			ArrayList DNDStateFields = new ArrayList( new CardField[] {
				new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont, mTextColor, ShowLeadingZeros, ShowDays),
				new LookupField(cDNDCode, RightRectangle(), mFont, mTextColor, mDNDLookup) } );
			// The DND code is resolved with mDNDLookup. The make-busy and work states both resolve
			// cMakeBusyCode with mMakeBusyLookup.
			AddFieldsToState(DNDStateFields, eAGENT_STATES.AGENT_DONOTDISTURB);

			//
			// [WORK STATE]
			//
			ArrayList WorkStateFields = new ArrayList(new CardField[] {
				new TimeInStateDateTimeField(cTimeInState, TimeRectangle(), mFont, mTextColor, ShowLeadingZeros, ShowDays),
				new LookupField(cMakeBusyCode, RightRectangle(), mFont, mTextColor, mMakeBusyLookup) } );
			AddFieldsToState(WorkStateFields, eAGENT_STATES.AGENT_WORK);
		}
	}
}
