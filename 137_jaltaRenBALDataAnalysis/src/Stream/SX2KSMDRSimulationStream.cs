/*
 * Four SMDR simulation streams that build one fixed-width text record, each setter passing its
 * value with a start column and width, or a single column, to the inherited InsertStringIntoRecord
 * or InsertCharIntoRecord helpers. Each class is one column layout: Regular moves ANI and adds
 * call ID fields, ending with CRLF at 131; Ext inherits Regular and shifts most fields right,
 * ending at 139; SuperExt inherits Ext, shifts the tail again and adds attendant LDN and suite ID,
 * ending at 169. GoldenRules derives straight from BaseSMDRSimulationStream, keeps its columns in
 * named fields and ends at 194.
 */
using System;

using jaltaRen.BAL.DataAnalysis.Interfaces;


namespace jaltaRen.BAL.DataAnalysis.Stream
{
        /// <summary>
        /// Summary description for SX2KSMDRSimulationStream_Ext.
        /// </summary>
        public class SX2KSMDRSimulationStream_Ext : SX2KSMDRSimulationStream_Regular, ISX2KSMDRSimulationStream
        {
                /// <summary>
                /// Adds no state; the whole layout comes from the overrides below.
                /// </summary>
                public SX2KSMDRSimulationStream_Ext(string mediaServer, ISMDRParser parser) : base(mediaServer, parser)
                {
                }

                public override void SetDurationTime(int iHours, int iMinutes, int iSeconds)
                {
                        // Duration fills columns 14 to 23, leaving 24 free before the calling
                        // party at 25.
                        priv_SetDurationTime(iHours, iMinutes, iSeconds, 4, 14, 10);
                }

                public override void SetCallingParty(string sCallingParty)
                {
                        // Columns 25 to 31; column 32 is written only by the extended-TTA
                        // attendant setter.
                        priv_SetCallingParty(sCallingParty, 25, 7);
                }

                public override void SetAttendant(char chAttendant)
                {
                        // The plain attendant and time-to-answer pair uses 33 and 34 to 36; the
                        // extended pair further down uses 32 and 33 to 36, so the two pairs share
                        // columns 33 to 36.
                        priv_SetAttendant(chAttendant, 33);
                }

                public override void SetTimeToAnswer(int iTTA)
                {
                        priv_SetTimeToAnswer(iTTA, 34, 3);
                }

                public override void SetDigitsDialed(string sDigitsDialed)
                {
                        // 26 columns, 38 to 63, followed directly by call completion at 64 and
                        // speed call or forward at 65.
                        priv_SetDigitsDialed(sDigitsDialed, 38, 26);
                }

                public override void SetCallCompletion(char chCallCompletion)
                {
                        priv_SetCallCompletion(chCallCompletion, 64);
                }

                public override void SetSpeedCallOrForward(char chSpeedCallOrForward)
                {
                        priv_SetSpeedCallOrForward(chSpeedCallOrForward, 65);
                }

                public override void SetCalledParty(string sCalledParty)
                {
                        // Columns 66 to 72, with transfer/conference at 73 and third party at 75
                        // to 81.
                        priv_SetCalledParty(sCalledParty, 66, 7);
                }

                public override void SetTransConf(char chTransConf)
                {
                        priv_SetTransConf(chTransConf, 73);
                }

                public override void SetThirdParty(string sThirdParty)
                {
                        priv_SetThirdParty(sThirdParty, 75, 7);
                }

                public override void SetAccountCode(string sAccountCode)
                {
                        // Columns 83 to 94, followed by the route optimisation flag at 95 and
                        // system ID at 96 to 98.
                        priv_SetAccountCode(sAccountCode, 83, 12);
                }

                public override void SetSystemID(int iSystemID)
                {
                        priv_SetSystemID(iSystemID, 96, 3);
                }

                public override void SetANI(string sANI)
                {
                        // ANI occupies 102 to 111, between the ANI dash at 101 and the ANI/DNIS
                        // dash at 112; DNIS follows at 113 to 119.
                        priv_SetANI(sANI, 102, 10);
                }

                public override void SetDNIS(string sDNIS)
                {
                        priv_SetDNIS(sDNIS, 113, 7);
                }

                public override void SetAttendant_ExtendedTTA(char chAttendant)
                {
                        priv_SetAttendant(chAttendant, 32);
                }

                public override void SetTimeToAnswer_ExtendedTTA(int iTTA)
                {
                        // Time to answer widens from 3 to 4 columns here and starts one column
                        // earlier, so it still ends at 36.
                        priv_SetTimeToAnswer(iTTA, 33, 4);
                }

                public override void SetRouteOptFlag(char chRouteOptFlag)
                {
                        priv_SetRouteOptFlag(chRouteOptFlag, 95);
                }

                public override void SetPriorityLevel(char chPriorityLevel)
                {
                        priv_SetPriorityLevel(chPriorityLevel, 100);
                }

                public override void SetANIDash(char chANIDash)
                {
                        priv_SetANIDash(chANIDash, 101);
                }

                public override void SetANIDNISDash(char chANIDNISDash)
                {
                        priv_SetANIDNISDash(chANIDNISDash, 112);
                }

                public override void SetCallID(string sCallID)
                {
                        // Call ID 121 to 128, sequence at 129, associated call ID 131 to 138, so
                        // the CRLF at 139 follows the last field directly.
                        priv_SetCallID(sCallID, 121, 8);
                }

                public override void SetCallIDSeq(char chCallIDSeq)
                {
                        priv_SetCallIDSeq(chCallIDSeq, 129);
                }

                public override void SetAssociatedCallID(string sCallID)
                {
                        priv_SetAssociatedCallID(sCallID, 131, 8);
                }

                protected override void AppendCRLF()
                {
                        string crlf = "\r\n";
                        // Ends the Ext record at columns 139 and 140.
                        InsertStringIntoRecord(crlf, 139, crlf.Length);
                }
        }

        /// <summary>
        /// A stream object to simulate incoming smdr data.
        /// </summary>
        public class SX2KSMDRSimulationStream_GoldenRules : BaseSMDRSimulationStream, ISX2KSMDRSimulationStream
        {
                #region fields...
                /// <summary>
                /// Start columns for this layout; private and only read in this class, so they act
                /// as constants.
                /// </summary>
                private int RecordTimePos = 7;
                private int DurationTimePos = 17;
                private int CallingPartyPos = 28;

                private int AttendantPos = 36;
                private int TimeToAnswerPos = 37;
                /// <summary>
                /// The extended attendant and time to answer start one column before the plain pair
                /// (35 and 36 versus 36 and 37) and widen time to answer from 3 to 4, so both pairs
                /// end at column 39.
                /// </summary>
                private int ExtendedAtendantPos = 35;
                private int ExtendedTimeToAnswerPos = 36;
                private int DigitsDialedPos = 41;
                private int CallCompletionPos = 67;
                private int SpeedCallOrForwardPos = 68;
                private int CalledPartyPos = 69;
                private int AttendantLdnCalledPos = 77;
                private int TransConfPos = 84;
                private int ThirdPartyPos = 86;
                private int AccountCodePos = 94;
                private int RouteOptFlagPos = 106;

                private int SystemIDPos = 107;

                private int PriorityPos = 111;

                private int ANIPos = 113;
                private int DNISPos = 134;
                private int CallIDPos = 153;
                private int CallIDSeqPos = 162;
                private int AssociatedCallIDPos = 164;
                private int BChannelTransferIdPos = 173;
                private int CallingHotDeskingPos = 180;
                private int CalledHotDeskingPos = 188;
                private int CrLfPos = 194;
                #endregion

                #region field lengths...
                /// <summary>
                /// Widths that pair with the positions above: ANI runs from 113 for 10 columns to
                /// 122, and associated call ID from 164 for 8 to 171, leaving 172 free before the
                /// B-channel field at 173.
                /// </summary>
                private int RecordTimeLength = 8;
                private int DurationTimeLength = 10;
                private int CallingPartyLength = 7;
                private int TimeToAnswerLength = 3;
                private int ExtendedTimeToAnswerLength = 4;

                private int DigitsDialedLength = 26;
                private int CalledPartyLength = 7;
                private int AttendantLdnCalledLength = 6;

                private int ThirdPartyLength = 7;
                private int AccountCodeLength = 12;

                private int SystemIDLength = 3;

                private int ANILength = 10;

                private int DNISLength = 10;

                private int CallIDLength = 8;
                private int AssociatedCallIDLength = 8;

                private int BChannelTransferIdLength = 6;
                private int CallingHotDeskingLength = 6;
                private int CalledHotDeskingLength = 6;
                #endregion


                public SX2KSMDRSimulationStream_GoldenRules(string mediaServer, ISMDRParser parser) : base(mediaServer, parser)
                {
                }

                public override void SetRecordTime(DateTime dtRecordTime)
                {
                        // Of the four layouts here, only this one overrides record time, using the
                        // long format over columns 7 to 14.
                        priv_SetRecordTimeLongFormat(dtRecordTime, RecordTimePos, RecordTimeLength);
                }

                public override void SetDurationTime(int iHours, int iMinutes, int iSeconds)
                {
                        // Duration takes columns 17 to 26, leaving 27 empty before the calling
                        // party at 28 to 34.
                        priv_SetDurationTime(iHours, iMinutes, iSeconds, 4, DurationTimePos, DurationTimeLength);
                }

                public override void SetCallingParty(string sCallingParty)
                {
                        priv_SetCallingParty(sCallingParty, CallingPartyPos, CallingPartyLength);
                }

                public override void SetAttendant(char chAttendant)
                {
                        priv_SetAttendant(chAttendant, AttendantPos);
                }

                public override void SetTimeToAnswer(int iTTA)
                {
                        priv_SetTimeToAnswer(iTTA, TimeToAnswerPos, TimeToAnswerLength);
                }

                public void SetAttendant_ExtendedTTA(char chAttendant)
                {
                        priv_SetAttendant(chAttendant, ExtendedAtendantPos);
                }

                public void SetTimeToAnswer_ExtendedTTA(int iTTA)
                {
                        priv_SetTimeToAnswer(iTTA, ExtendedTimeToAnswerPos, ExtendedTimeToAnswerLength);
                }

                public override void SetDigitsDialed(string sDigitsDialed)
                {
                        // Digits dialed fill 41 to 66, so call completion at 67 and speed call at
                        // 68 follow without a gap.
                        priv_SetDigitsDialed(sDigitsDialed, DigitsDialedPos, DigitsDialedLength);
                }

                public override void SetCallCompletion(char chCallCompletion)
                {
                        priv_SetCallCompletion(chCallCompletion, CallCompletionPos);
                }

                public override void SetSpeedCallOrForward(char chSpeedCallOrForward)
                {
                        priv_SetSpeedCallOrForward(chSpeedCallOrForward, SpeedCallOrForwardPos);
                }

                public override void SetCalledParty(string sCalledParty)
                {
                        priv_SetCalledParty(sCalledParty, CalledPartyPos, CalledPartyLength);
                }

                public virtual void SetAttendantLDN(string sAttendantLDN)
                {
                        // Attendant LDN is 6 columns here, 77 to 82, one fewer than SuperExt's 7;
                        // transfer/conference follows at 84.
                        priv_SetAttendantLDN(sAttendantLDN, AttendantLdnCalledPos, AttendantLdnCalledLength);
                }

                public override void SetTransConf(char chTransConf)
                {
                        priv_SetTransConf(chTransConf, TransConfPos);
                }

                public override void SetThirdParty(string sThirdParty)
                {
                        priv_SetThirdParty(sThirdParty, ThirdPartyPos, ThirdPartyLength);
                }

                public override void SetAccountCode(string sAccountCode)
                {
                        priv_SetAccountCode(sAccountCode, AccountCodePos, AccountCodeLength);
                }

                public void SetRouteOptFlag(char chRouteOptFlag)
                {
                        // Not an override: this class does not inherit from Regular, so route
                        // optimisation, call ID and the hot-desk setters are new public members of
                        // this class.
                        priv_SetRouteOptFlag(chRouteOptFlag, RouteOptFlagPos);
                }

                public override void SetSystemID(int iSystemID)
                {
                        priv_SetSystemID(iSystemID, SystemIDPos, SystemIDLength);
                }

                public virtual void SetPriorityLevel(char chPriorityLevel)
                {
                        priv_SetPriorityLevel(chPriorityLevel, PriorityPos);
                }

                public override void SetANI(string sANI)
                {
                        // ANI 113 to 122 and DNIS 134 to 143 both have width 10, leaving 123 to
                        // 133 unwritten by these setters.
                        priv_SetANI(sANI, ANIPos, ANILength);
                }

                public override void SetDNIS(string sDNIS)
                {
                        priv_SetDNIS(sDNIS, DNISPos, DNISLength);
                }

                public void SetCallID(string sCallID)
                {
                        priv_SetCallID(sCallID, CallIDPos, CallIDLength);
                }

                public void SetCallIDSeq(char chCallIDSeq)
                {
                        priv_SetCallIDSeq(chCallIDSeq, CallIDSeqPos);
                }

                public void SetAssociatedCallID(string sCallID)
                {
                        priv_SetAssociatedCallID(sCallID, AssociatedCallIDPos, AssociatedCallIDLength);
                }

                public void SetBChannelTransferIdentifier(string sBChannelTransferIdentifier)
                {
                        // The B-channel and hot-desk fields exist only in this layout, at 173 to
                        // 178, 180 to 185 and 188 to 193, so the last data column is 193 and CRLF
                        // starts at 194.
                        priv_SetBChannelTransferIdentifier(sBChannelTransferIdentifier, BChannelTransferIdPos, BChannelTransferIdLength);
                }

                public void SetCallingHotDeskUser(string sCallingHotDeskUser)
                {
                        priv_SetCallingHotDeskUser(sCallingHotDeskUser, CallingHotDeskingPos, CallingHotDeskingLength);
                }

                public void SetCalledHotDeskUser(string sCalledHotDeskUser)
                {
                        priv_SetCalledHotDeskUser(sCalledHotDeskUser, CalledHotDeskingPos, CalledHotDeskingLength);
                }

                /// <summary>
                /// Accepts the call and writes nothing, so the record is left as it was.
                /// </summary>
                public void SetANIDash(char chANIDash)
                {
                        // Not present in golden rules
                }

                public void SetANIDNISDash(char chANIDNISDash)
                {
                        // Not present in golden rules
                }

                protected override void AppendCRLF()
                {
                        string crlf = "\r\n";
                        // Terminates the record at columns 194 and 195.
                        InsertStringIntoRecord(crlf, CrLfPos, crlf.Length);
                }

                /// <summary>
                /// Several of these helpers repeat ones in Regular or SuperExt because this class
                /// derives from BaseSMDRSimulationStream rather than either; each passes its
                /// arguments straight to the base insert method.
                /// </summary>
                protected void priv_SetAttendantLDN(string sAttendantLDN, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sAttendantLDN, iStart, iLength);
                }

                protected void priv_SetPriorityLevel(char chPriorityLevel, int iStart)
                {
                        InsertCharIntoRecord(chPriorityLevel, iStart);
                }

                protected void priv_SetBChannelTransferIdentifier(string sBChannelTransferIdentifier, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sBChannelTransferIdentifier, iStart, iLength);
                }

                protected void priv_SetCallingHotDeskUser(string sCallingHotDeskUser, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sCallingHotDeskUser, iStart, iLength);
                }

                protected void priv_SetCalledHotDeskUser(string sCalledHotDeskUser, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sCalledHotDeskUser, iStart, iLength);
                }

                protected void priv_SetRouteOptFlag(char chRouteOptFlag, int iStart)
                {
                        InsertCharIntoRecord(chRouteOptFlag, iStart);
                }

                protected void priv_SetCallID(string sCallID, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sCallID, iStart, iLength);
                }

                protected void priv_SetCallIDSeq(char chCallIDSeq, int iStart)
                {
                        InsertCharIntoRecord(chCallIDSeq, iStart);
                }

                protected void priv_SetAssociatedCallID(string sCallID, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sCallID, iStart, iLength);
                }

        }
        /// <summary>
        /// Summary description for SX2KSMDRSimulationStream_Regular.
        /// </summary>
        public class SX2KSMDRSimulationStream_Regular : BaseSMDRSimulationStream, ISX2KSMDRSimulationStream
        {
                public SX2KSMDRSimulationStream_Regular(string mediaServer, ISMDRParser parser) : base(mediaServer, parser)
                {
                }

                public override void SetANI(string sANI)
                {
                        // Moves ANI to 91 to 100, between the ANI dash at 90 and the ANI/DNIS dash
                        // at 101.
                        priv_SetANI(sANI, 91, 10);
                }

                public virtual void SetAttendant_ExtendedTTA(char chAttendant)
                {
                        // Virtual so derived layouts can move these; here the extended attendant
                        // sits at 27 and time to answer at 28 to 31. Ext overrides both, and
                        // SuperExt keeps Ext's columns.
                        priv_SetAttendant(chAttendant, 27);
                }

                public virtual void SetTimeToAnswer_ExtendedTTA(int iTTA)
                {
                        priv_SetTimeToAnswer(iTTA, 28, 4);
                }

                public virtual void SetRouteOptFlag(char chRouteOptFlag)
                {
                        // Route optimisation at 84 and priority at 89; Ext and SuperExt each
                        // override both with their own columns.
                        priv_SetRouteOptFlag(chRouteOptFlag, 84);
                }

                public virtual void SetPriorityLevel(char chPriorityLevel)
                {
                        priv_SetPriorityLevel(chPriorityLevel, 89);
                }

                public virtual void SetANIDash(char chANIDash)
                {
                        priv_SetANIDash(chANIDash, 90);
                }

                public virtual void SetANIDNISDash(char chANIDNISDash)
                {
                        priv_SetANIDNISDash(chANIDNISDash, 101);
                }

                public virtual void SetCallID(string sCallID)
                {
                        // Call ID 113 to 120, sequence at 121, associated call ID 123 to 130, so
                        // the CRLF at 131 follows directly.
                        priv_SetCallID(sCallID, 113, 8);
                }

                public virtual void SetCallIDSeq(char chCallIDSeq)
                {
                        priv_SetCallIDSeq(chCallIDSeq, 121);
                }

                public virtual void SetAssociatedCallID(string sCallID)
                {
                        priv_SetAssociatedCallID(sCallID, 123, 8);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetRouteOptFlag(char chRouteOptFlag, int iStart)
                {
                        // Each helper takes its column from the virtual setter that calls it, so
                        // layouts differ only in the numbers they pass.
                        InsertCharIntoRecord(chRouteOptFlag, iStart);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetPriorityLevel(char chPriorityLevel, int iStart)
                {
                        InsertCharIntoRecord(chPriorityLevel, iStart);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetANIDash(char chANIDash, int iStart)
                {
                        InsertCharIntoRecord(chANIDash, iStart);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetANIDNISDash(char chANIDNISDash, int iStart)
                {
                        InsertCharIntoRecord(chANIDNISDash, iStart);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetCallID(string sCallID, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sCallID, iStart, iLength);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetCallIDSeq(char chCallIDSeq, int iStart)
                {
                        InsertCharIntoRecord(chCallIDSeq, iStart);
                }

                //im_very base... never to be overridden, rather there are other virtual methods to be called
                protected void priv_SetAssociatedCallID(string sCallID, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sCallID, iStart, iLength);
                }

                protected override void AppendCRLF()
                {
                        string crlf = "\r\n";
                        // Ends the Regular record at columns 131 and 132.
                        InsertStringIntoRecord(crlf, 131, crlf.Length);
                }
        }

        /// <summary>
        /// Summary description for SX2KSMDRSimulationStream_SuperExt.
        /// </summary>
        public class SX2KSMDRSimulationStream_SuperExt : SX2KSMDRSimulationStream_Ext, ISX2KSMDRSimulationStream
        {
                /// <summary>
                /// Keeps Ext's columns up to the called party at 66 to 72 and replaces everything
                /// from attendant LDN onward.
                /// </summary>
                public SX2KSMDRSimulationStream_SuperExt(string mediaServer, ISMDRParser parser) : base(mediaServer, parser)
                {
                }

                public override void SetTransConf(char chTransConf)
                {
                        // Transfer/conference moves to 81, right after attendant LDN at 74 to 80;
                        // third party follows at 83 to 89.
                        priv_SetTransConf(chTransConf, 81);
                }

                public override void SetThirdParty(string sThirdParty)
                {
                        priv_SetThirdParty(sThirdParty, 83, 7);
                }

                public override void SetAccountCode(string sAccountCode)
                {
                        // Account code 91 to 102, then route optimisation at 103, system ID 104 to
                        // 106 and priority at 108.
                        priv_SetAccountCode(sAccountCode, 91, 12);
                }

                public override void SetSystemID(int iSystemID)
                {
                        priv_SetSystemID(iSystemID, 104, 3);
                }

                public override void SetANI(string sANI)
                {
                        // ANI widens to 20 columns, 110 to 129; DNIS takes 131 to 140 and suite ID
                        // 142 to 148.
                        priv_SetANI(sANI, 110, 20);
                }

                public override void SetDNIS(string sDNIS)
                {
                        priv_SetDNIS(sDNIS, 131, 10);
                }

                public override void SetRouteOptFlag(char chRouteOptFlag)
                {
                        priv_SetRouteOptFlag(chRouteOptFlag, 103);
                }

                public override void SetPriorityLevel(char chPriorityLevel)
                {
                        priv_SetPriorityLevel(chPriorityLevel, 108);
                }

                /// <summary>
                /// Replaces Ext's setter with an empty body, so a call writes nothing.
                /// </summary>
                public override void SetANIDash(char chANIDash)
                {
                        //Super extended does not have this field
                }

                public override void SetANIDNISDash(char chANIDNISDash)
                {
                        //Super extended does not have this field
                }

                public override void SetCallID(string sCallID)
                {
                        // Call ID 150 to 157, sequence at 159, associated call ID 161 to 168, so
                        // the CRLF at 169 follows directly.
                        priv_SetCallID(sCallID, 150, 8);
                }

                public override void SetCallIDSeq(char chCallIDSeq)
                {
                        priv_SetCallIDSeq(chCallIDSeq, 159);
                }

                public override void SetAssociatedCallID(string sCallID)
                {
                        priv_SetAssociatedCallID(sCallID, 161, 8);
                }

                /// <summary>
                /// Declared virtual here rather than overriding, since neither Ext nor Regular has
                /// this setter.
                /// </summary>
                public virtual void SetAttendantLDN(string sAttendantLDN)
                {
                        priv_SetAttendantLDN(sAttendantLDN, 74, 7);
                }

                public virtual void SetSuiteID(string sSuiteID)
                {
                        priv_SetSuiteID(sSuiteID, 142, 7);
                }

                protected override void AppendCRLF()
                {
                        string crlf = "\r\n";
                        // Ends the SuperExt record at columns 169 and 170.
                        InsertStringIntoRecord(crlf, 169, crlf.Length);
                }

                /// <summary>
                /// Pass-throughs to InsertStringIntoRecord for the two fields that Ext lacks.
                /// </summary>
                protected void priv_SetAttendantLDN(string sAttendantLDN, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sAttendantLDN, iStart, iLength);
                }

                protected void priv_SetSuiteID(string sSuiteID, int iStart, int iLength)
                {
                        InsertStringIntoRecord(sSuiteID, iStart, iLength);
                }
        }

}
