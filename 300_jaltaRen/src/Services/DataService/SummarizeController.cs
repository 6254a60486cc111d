using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Services.DataService.Properties;
using System;
using System.ServiceProcess;
using System.Threading;

namespace jaltaRen.Services.DataService
{
	/// <summary>
	/// Thin blocking wrappers over the reporting data service: each starts a job, then polls its
	/// status once per second until it reports Completed.
	/// </summary>
	public static class SummarizeController
	{
		public static Configuration.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[] GetMediaServers()
		{
			var svc = ServiceFactory.Reporting.CreateDataService();
			var request = new GetAvailableSummarizeMediasRequest();
			var response = svc.GetAvailableSummarizeMedias(request);
			// Throws on a service error, so callers never see a partial media list.
			response.CheckErrorsAndThrow();
			return response.Medias;
		}

		public static void Summarize(Guid[] mediaServerIDS, DateTime startDate, DateTime endDate)
		{
			var request = new StartSummarizeRequest();
			request.Medias = mediaServerIDS;
			request.StartDate = startDate;
			request.EndDate = endDate;

			var svc = ServiceFactory.Reporting.CreateDataService();
			var summresponse = svc.StartSummarize(request);
			summresponse.CheckErrorsAndThrow();
			var ticket = summresponse.Ticket;

			var sumreq = new CheckSummarizeStatusRequest();
			sumreq.Ticket = ticket;
			var sumresp = svc.CheckSummarizeStatus(sumreq);
			sumresp.CheckErrorsAndThrow();

			// Status errors are checked on every poll; a job that never reaches Completed
			// without reporting an error keeps this loop running.
			while (sumresp.ItemStatus != Configuration.EnterpriseServices.Types.WorkItemStatus.Complete)
			{
				sumresp = svc.CheckSummarizeStatus(sumreq);
				sumresp.CheckErrorsAndThrow();
				System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
			}
		}

		public static void ACDInspector(Guid[] mediaServerIDS, DateTime date)
		{
			//set all the cirtria
			var req = new StartACDInspectorSearchRequest();
			req.MediaServerIDs = mediaServerIDS;
			req.DaysToSearch = new DateTime[] { date };
			// One million is the cap on records gathered for the single searched day.
			req.MaxRecords = 1000000;
			// Empty filters apply no restriction on agents, groups, dates or queues.
			req.AgentFilter = string.Empty;
			req.AgentGroupFilter = string.Empty;
			req.DateFilter = string.Empty;
			req.QueueFilter = string.Empty;

			var svc = ServiceFactory.Reporting.CreateDataService();
			// The start response is not error checked here, unlike Summarize, so its ticket is
			// used as returned.
			var startResp = svc.StartACDInspectorSearch(req);
			var ticket = startResp.Ticket;

			var request = new CheckACDInspectorSearchStatusRequest();
			request.Ticket = ticket;

			var response = svc.CheckACDInspectorSearchStatus(request);
			response.CheckErrorsAndThrow();

			while (response.ItemStatus != Configuration.EnterpriseServices.Types.WorkItemStatus.Complete)
			{
				response = svc.CheckACDInspectorSearchStatus(request);
				response.CheckErrorsAndThrow();
				System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
			}
		}

		public static void SMDRInspector(Guid[] mediaServerIDS, DateTime date)
		{
			//set all the cirtria
			var req = new StartSMDRInspectorSearchRequest();
			req.MediaServerIDs = mediaServerIDS;
			req.DaysToSearch = new DateTime[] { date };
			req.MaxRecords = 1000000;
			// An empty filter searches every SMDR record for the day.
			req.Filter = string.Empty;

			var svc = ServiceFactory.Reporting.CreateDataService();
			var startResp = svc.StartSMDRInspectorSearch(req);
			var ticket = startResp.Ticket;

			var request = new CheckSMDRInspectorSearchStatusRequest();
			request.Ticket = ticket;

			var response = svc.CheckSMDRInspectorSearchStatus(request);
			response.CheckErrorsAndThrow();

			while (response.ItemStatus != Configuration.EnterpriseServices.Types.WorkItemStatus.Complete)
			{
				response = svc.CheckSMDRInspectorSearchStatus(request);
				response.CheckErrorsAndThrow();
				System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
			}
		}
	}
}
