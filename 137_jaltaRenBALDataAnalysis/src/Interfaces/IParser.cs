/*
 * Base parser contract. A raw string goes in through Parse or the Record setter, with the IsParsed
 * and IsParsedSuccessfully flags alongside. Time fields are given as hours, minutes and seconds
 * and as seconds counts. Parsers implement IComparable and ICloneable, so they can be ordered and
 * copied, and they carry the source file line number and date.
 */
using System;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;


namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public interface IParser : IComparable, ICloneable 
	{
		 ParserTypes ParserType{get;}
		 string Record { get; set; }
		 bool IsParsed { get; }
		 bool IsParsedSuccessfully { get; }
		 int Hours { get; }
		 int Minutes { get; }
		 int Seconds { get; }
        int RecordGeneratedTime_HHMMSS_InSecs { get; }
		 int RecordGeneratedTime_HHMM_InSecs { get; }
		 int RecordStartTime { get; }

		 int DataFileLineNumber { get; set; }
		 DateTime DataFileDate { get; set; }
		 bool Parse(string record);
		void ResetParser();


		 void SetNodeID(int ID);

	}
}
