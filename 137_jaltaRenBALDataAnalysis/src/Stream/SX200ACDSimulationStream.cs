/*
 * Builds simulated SX200 ACD text lines from supplied values: refresh, queue and agent records,
 * each starting with "--" and a letter and padded to fixed widths. SendRefreshRecord also passes
 * its line to the configured parser and then calls FireOnRecordReceiveEvent.
 */
using System;
using System.IO;
using jaltaRen.BAL.DataAnalysis.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Stream
{
    public class SX200ACDSimulationStream : BaseACDSimulationStream, IStream
     {
         public SX200ACDSimulationStream(string mediaServer, IACDParser parser)
         {
             m_MediaServer = mediaServer;

             m_Parser = parser;
         }

         public bool SendRefreshRecord(DateTime time, int iVersion)
         {
             string data = CreateRefreshRecord(time, iVersion);
             m_Parser.Parse(data);
             FireOnRecordReceiveEvent();
             return true;
         }

         /// <summary>
         /// Time as HHmmss, then the date as yyyyMMdd, then the version as two digits, so version 3
         /// ends the line with "03".
         /// </summary>
         public string CreateRefreshRecord(DateTime time, int iVersion)
         {
             return string.Format("--R{0:HHmmss}{1:yyyyMMdd}{2:00}", time, time, iVersion);
         }

         /// <summary>
         /// Takes up to five path characters after a leading 'P'. "P12345" and "P123456" give
         /// 12345, and "P12" gives 12. The number is padded to five digits and the counts to three,
         /// three and six.
         /// </summary>
         public override string CreateQueueInfo(DateTime time, string sPath, int iCW, int iAA, int iLW)
         {
             string result = string.Empty;
             int iBegin = 0;
             int iLength = 0 ;

             if (sPath[0] == 'P')
             {
                 iBegin = 1;
             }
             if (sPath.Length >= 6)
             {
                 iLength = 5;
             }
             else
             {
                 // For paths under 6 characters, all characters after any leading 'P' are taken. An
                 // empty path throws on sPath[0].
                 iLength = sPath.Length - iBegin;
             }

             result = sPath.Substring(iBegin, iLength);

             return string.Format("--Q{0:HHmmss}{1:00000}{2:000}{3:000}{4:000000}", 
                 time,int.Parse(result),iCW,iAA,iLW);
         }

         public override string  CreateACDSetMKB(DateTime time,string extn, string agentID, int code)
         {
             // Extension and agent ID are left-aligned in seven-character fields, and the code
             // takes two digits.
             return string.Format("--E{0:HHmmss}{1,-7}{2,-7}{3}",
                 time, extn,agentID,code.ToString("00"));
         }
    
     }
}
