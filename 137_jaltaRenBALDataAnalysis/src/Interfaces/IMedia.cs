/*
 * Describes one media node. It holds string-keyed tables of its agents, extensions, trunks, DNIS
 * entries and queues. Read-write switches control SMDR tracing, ringing calculation, crediting
 * unanswered outbound calls and life-cycle reporting. Cluster identity, node type and the licence
 * flags are read-only.
 */
using System.Collections.Generic;

using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;



namespace jaltaRen.BAL.DataAnalysis.Interfaces
{
	public  interface IMedia
	{
		Dictionary<string, Agent> Agents { get; }
		Dictionary<string, Extn> Extns { get; }
		Dictionary<string, Trunk> Trunks { get; }
		Dictionary<string, DNISDigits> DNISs { get; }


		bool IsSMDRTraceEnabled { set; get; }
		bool CalcRinging {set; get;}
		bool CreditNonAnsweredOutboundCalls { set; get; }
		string ClusterID { get; }
		string ClusterIDDigits { get; }

		NodeTypes NodeType { get; }

		Dictionary<string, Queue> Queues { get; }
		bool LifeCycleReportingEnabled { get; set; }
		
		//indicate licensed for call accounting
		bool IsLicensedForCallAccounting { get; }
				
		//indicate licensed for voice
		bool IsLicensedForVoice { get; }

     }
}
