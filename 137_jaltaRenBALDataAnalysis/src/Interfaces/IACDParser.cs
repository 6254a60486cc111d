/*
 * Joins the generic IParser contract with IACDFunctionCode, so one object parses a raw ACD line
 * and exposes its fields. It supplies the date parts, function code and queue figures such as
 * agents available and calls waiting. Most string fields come with an Is...Valid flag beside them.
 */
using System;
using System.Collections.Generic;


namespace jaltaRen.BAL.DataAnalysis.Interfaces
{

	 public interface IACDParser : IParser, IACDFunctionCode
	 {
		  int SeqNumber { get; }
		  int Year { get; }
		  int Month { get; }
		  int Day { get; }

		  char FunctionCode { get; }

		  string Extn { get; }
		  bool IsExtnValid { get; }

		  string AccountCode { get; }
		  bool IsAccountCodeValid { get; }

		  string Agent { get; }
		  bool IsAgentValid { get; }

		  string Queue { get; }
		  bool IsQueueValid { get; }

		  string AgentGrp { get; }
		  bool IsAgentGrpValid { get; }

		  string Cluster { get; }
		  bool IsClusterValid { get; }

		  int Version { get; }
		  int Line { get; }

		  IdleAgentModifier IdleModifier {get;}

		  int AgentsAvail {get;}
		  int CallsWaiting {get;}
		  int LongestWaiting {get;}
		  int RemoteCallsWaiting {get;}
		  int RemoteLongestWaiting { get; }
		

		  /// <summary>
		  /// Error state uses ACDParserReturnCodes, separate from the parse flags inherited from
		  /// IParser.
		  /// </summary>
		  ACDParserReturnCodes LastError { get; }
		  string CausedByIP { get; }
		  string CausedByName { get; }
		  string Reason { get; }
		  string CallID { get; }
		  string CallInfo { get; }
		  string UserNotes { get; }


		  /// <summary>
		  /// GlobalCallID is the only member here with a setter.
		  /// </summary>
		  string GlobalCallID { get; set; }

	 }
}
