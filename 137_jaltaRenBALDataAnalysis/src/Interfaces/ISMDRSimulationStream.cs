/*
 * Declares a stream that builds an SMDR record one field at a time through Set methods.
 * GetRecordString returns the record text, SendSMDRRecord sends it, and ResetSMDRRecord starts it
 * over.
 */
using jaltaRen.BAL.DataAnalysis.Stream;
using System;

namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
    public interface ISMDRSimulationStream : IStream
    {
		string MediaServerID {set;get;}
		string GetRecordString();
		bool SendSMDRRecord();
		void SetRecordDate(DateTime dtRecordDate);
		void SetRecordTime(DateTime dtRecordTime);
		void SetDurationTime(int iHours, int iMinutes, int iSeconds);
		void SetCallingParty(string sCallingParty);
		void SetAttendant(char chAttendant);
		void SetTimeToAnswer(int iTTA);
		void SetDigitsDialed(string sDigitsDialed);
		void SetCallCompletion(char chCallCompletion);
		void SetSpeedCallOrForward(char chSpeedCallOrForward);
		void SetCalledParty(string sCalledParty);
		void SetTransConf(char chTransConf);
		void SetThirdParty(string sThirdParty);
		void SetAccountCode(string sAccountCode);
		void SetSystemID(int iSystemID);
		void SetANI(string sANI);
        void SetDNIS(string sDNIS);
		/// <summary>
		/// Redeclares IStream's event, hiding the base member; one public event in an implementing
		/// class satisfies both declarations.
		/// </summary>
		event RecordReceived OnRecordReceived;
		void ResetSMDRRecord();
   }
}
