/*
 * Turns one SMDR call record into a tab-separated row. The constructor pulls media server, call
 * time, duration, parties, flags, ANI/DNIS, call IDs, hot desk users, phone number, caller ID and
 * the previous record's key from the record and its parser. ToCSVString then writes them in a
 * fixed column order. Optional parts that are null or flagged invalid leave their field null or at
 * its default, which prints as an empty string, 0 or a NUL character.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
    public class DimCallRecordRow : CSVRow
    {
        public ulong CallRecordKey { get; set; }
        public string MediaServerName { get; set; }
        public int MediaServerID { get; set; }
        public int DataFileLineNumber { get; set; }
        public string CallTime { get; set; }
        public int Duration { get; set; }
        public string CallingParty { get; set; }
        public char AttendantFlag { get; set; }
        public int TimeToAnswer { get; set; }
        public string DigitsDialed { get; set; }
        public string RoutingDigits { get; set; }
        public char CallCompletionFlag { get; set; }
        public char SpeedCallOrFwdCallFlags { get; set; }
        public string CalledParty { get; set; }
        public string LdnCalled { get; set; }
        public char TransferConf { get; set; }
        public string ThirdParty { get; set; }
        public int FKThirdPartyType { get; set; }
        public string AccountCode { get; set; }
        public char RouteOpimizationFlag { get; set; }
        public string SystemIdentifier { get; set; }
        public char MLPPCallPriorityLevel { get; set; }
        public string ANI { get; set; }
        public string DNIS { get; set; }
        public string CallID { get; set; }
        public char CallIDSeq { get; set; }
        public string AssocCallID { get; set; }
        public string TBCTIdentifier { get; set; }
        public string CallingHotDeskUser { get; set; }
        public string CalledHotDeskUser { get; set; }
        public string CallerID { get; set; }
        public string PhoneNumber { get; set; }
        public string TimeProcessed { get; set; }
        public ulong PreviousCallRecordKey { get; set; }
        public string LinkedCallId { get; set; }

        /// <summary>
        /// pKey is written unchanged as CallRecordKey; record and record.Parser are dereferenced
        /// throughout, so both must be non-null.
        /// </summary>
        public DimCallRecordRow(jaltaRen.BAL.DataAnalysis.Interfaces.ISMDRRecord record, string location, ulong pKey)
        {
            this.CallRecordKey = pKey;

            if (!CSVRow.IsDeviceNullOrInvalid(record.Media))
            {
                this.MediaServerName = record.Media.Name;
                // Names longer than 50 characters are cut to 50.
                if (this.MediaServerName.Length > 50)
                {
                    this.MediaServerName = this.MediaServerName.Substring(0, 50);
                }
                // With media present but a non-numeric ID the column reads -1; with no valid media
                // at all it stays 0, so the two cases print differently.
                MediaServerID = -1;
                int result;
                if (int.TryParse(record.Media.ID, out result))
                {
                    this.MediaServerID = result;
                }
            }

            this.DataFileLineNumber = record.Parser.DataFileLineNumber; 

            var CallTime = record.Parser.RecordTime;
            // Date parts are unpadded, and TimeOfDay adds hh:mm:ss with a fraction only when
            // nonzero, so month 3, day 7 at 14:05:09 gives -3-7 14:05:09.
            this.CallTime = CallTime.Year.ToString() + "-" + CallTime.Month.ToString() + "-" + CallTime.Day.ToString() + " " + CallTime.TimeOfDay.ToString();
            this.Duration = record.Parser.CallDurationSecs;
            // Party IDs are copied only when the party object exists; otherwise the column stays
            // empty.
            if (record.CallingParty != null)
            {
                this.CallingParty = record.CallingParty.ID;
            }
            // When the attendant flag is not set, AttendantFlag keeps the char default '\0', which
            // ToCSVString writes as that character.
            if (record.Parser.IsAttendantFlagSet)
            {
                this.AttendantFlag = record.Parser.AttendantFlag;
            }
            TimeToAnswer = record.Parser.TimeToAnswerSecs;
            this.DigitsDialed = record.DigitsDialed;
            CallCompletionFlag = record.Parser.CallCompletionFlag;
            this.SpeedCallOrFwdCallFlags = record.Parser.SpeedForwardCallFlag;

            if (record.CalledParty != null)
            {
                this.CalledParty = record.CalledParty.ID;
            }
            this.LdnCalled = record.Parser.LdnCalled;
            this.TransferConf = record.Parser.TransConfFlag;
            // The third party's ID and type are taken together, with Convert.ToInt32 turning the
            // type into an integer; without a third party the type column is 0.
            if (record.ThirdParty != null)
            {
                this.ThirdParty = record.ThirdParty.ID;
                this.FKThirdPartyType = Convert.ToInt32(record.ThirdParty.Type);
            }
            this.AccountCode = record.Parser.AccCode;
            this.RouteOpimizationFlag = record.Parser.RouteOptFlag;
            this.SystemIdentifier = record.Parser.SysID;
            this.MLPPCallPriorityLevel = record.Parser.CallPriorityLevel;
            // ANI and DNIS digits are copied only when the parser marks them valid.
            if (record.Parser.IsANIValid)
            {
                this.ANI = record.Parser.ANIDigits;
            }
            if (record.Parser.IsDNISDigitsValid)
            {
                this.DNIS = record.Parser.DNISDigits;
            }
            this.CallID = record.Parser.CallID;
            this.CallIDSeq = record.Parser.CallIDSeq;
            this.AssocCallID = record.Parser.AssocCallID;
            this.TBCTIdentifier = record.Parser.BChannelTransferIdentifier;
            this.CallingHotDeskUser = record.Parser.CallingHotDeskUser;
            this.CalledHotDeskUser = record.Parser.CalledHotDeskUser;
            if (record.PhoneNumber != null)
            {
                this.PhoneNumber = record.PhoneNumber.ToString();
            }
            // Caller identification comes from the costed record, so uncosted calls have an empty
            // CallerID.
            if (record.CostedRecord != null)
            {
                this.CallerID = record.CostedRecord.GetCallerIdentification();
            }
            DateTime Now = DateTime.Now; 
            // This is built like CallTime but from the current clock, so it records when the row
            // was made, not when the call happened.
            this.TimeProcessed = Now.Year.ToString() + "-" + Now.Month.ToString() + "-" + Now.Day.ToString() + " " + Now.TimeOfDay.ToString();
            
            // Keeps only three digits after the seconds' decimal point, so the
            // timestring matches the SQL Server timestamp format.
            TimeProcessed = TimeProcessed.Remove(TimeProcessed.IndexOf(".") + 4);
            // Without a previous record the key stays 0.
            if (record.PreviousRecord != null)
            {
                PreviousCallRecordKey = record.PreviousRecord.GetRecordKey();   
            }
        }

        /// <summary>
        /// Columns follow the property order and the line ends with a tab. RoutingDigits is not set
        /// by the constructor, so its column is empty unless a caller assigns it.
        /// </summary>
        public override string ToCSVString()
        {
            return this.CallRecordKey.ToString() + "\t" +
                this.MediaServerName + "\t" +
                this.MediaServerID.ToString() + "\t" +
                this.DataFileLineNumber.ToString() + "\t" +
                this.CallTime + "\t" +
                this.Duration.ToString() + "\t" +
                this.CallingParty + "\t" +
                this.AttendantFlag.ToString() + "\t" +
                this.TimeToAnswer.ToString() + "\t" +
                this.DigitsDialed + "\t" +
                this.RoutingDigits + "\t" +
                this.CallCompletionFlag.ToString() + "\t" +
                this.SpeedCallOrFwdCallFlags.ToString() + "\t" +
                this.CalledParty + "\t" +
                this.LdnCalled + "\t" +
                this.TransferConf.ToString() + "\t" +
                this.ThirdParty + "\t" +
                this.FKThirdPartyType.ToString() + "\t" +
                this.AccountCode + "\t" +
                this.RouteOpimizationFlag.ToString() + "\t" +
                this.SystemIdentifier + "\t" +
                this.MLPPCallPriorityLevel.ToString() + "\t" +
                this.ANI + "\t" +
                this.DNIS + "\t" +
                this.CallID + "\t" +
                this.CallIDSeq.ToString() + "\t" +
                this.AssocCallID + "\t" +
                this.TBCTIdentifier + "\t" +
                this.CallingHotDeskUser + "\t" +
                this.CalledHotDeskUser + "\t" +
                this.CallerID + "\t" +
                this.PhoneNumber + "\t" +
                this.TimeProcessed + "\t" +
                this.PreviousCallRecordKey + "\t";
        }
    }
}
