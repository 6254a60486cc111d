/*
 * Runs the SMDR and ACD inspector searches, the media-server lookup and grid exports behind a
 * WinForms screen, and keeps the DSDataAnalysis dataset the screen binds to. A search is started
 * as an asynchronous delegate call on the reporting data service, whose callback stores the
 * returned ticket, publishes a first in-progress status and starts a one-shot poll timer. Each
 * timer tick asks the server for that ticket's status until it reports completion, then unpacks
 * the zipped XML result, replaces the dataset's contents inside a DataUpdate start/end pair and
 * raises SearchComplete. Every event goes through an On method that marshals it onto
 * SynchronizingObject's thread when one is set. Exports run on a thread-pool thread, or are sent
 * back to the UI thread for grid export links, and report once through ExportComplete until
 * ResetExportedFlag is called.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using static jaltaRen.Helpers.DevExpressGridView.ExportTypes;
using jaltaRen.Helpers.DevExpressGridView;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using jaltaRen.Configuration.EnterpriseServices.Types;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.BAL;
using jaltaRen.Framework.Common.Logging;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraExport;
using Syncfusion.XlsIO;

namespace jaltaRen.WinForms.Controls
{
	using Resources = jaltaRen.WinForms.Controls.Properties.Resources;
	/// <summary>
	/// Holds the state of one search at a time: the SMDR and ACD paths share a single ticket, poll
	/// timer, failure counter and result dataset. Starting a second search while one is still
	/// polling overwrites the ticket that the running timer checks.
	/// </summary>
	public class InspectorsState
	{
		/// <summary>
		/// m_DSSearchResult starts out null, so the check always creates a fresh dataset here.
		/// InitDataset must come after it because it clears that dataset and refills its lookup
		/// tables. StartTime is set to the construction time until a search replaces it.
		/// </summary>
		public InspectorsState()
		{
			m_starttime	= DateTime.Now;
			if(DSSearchResult == null)
			{
                DSSearchResult		= new DSDataAnalysis();
			}
			InitDataset();
		}

		#region Events
		/// <summary>
		/// Shared by SearchComplete and GetMediaServersComplete; receivers tell success from
		/// failure by the HasErrors and Errors values on the arguments.
		/// </summary>
		public delegate void TaskCompleteHandler(object sender, TaskCompleteEventArgs e);
		/// <summary>
		/// Raised on the calling thread before the start request is queued, so the UI can switch
		/// into its searching state before any callback arrives.
		/// </summary>
		public event EventHandler SearchStarted;
		/// <summary>
		/// Raised when the server reports completion and the results are loaded, when polling gives
		/// up after repeated failures, when a result fails to load, and by CancelSearch. In the
		/// last three cases HasErrors is set, except when CancelSearch is called with error false.
		/// </summary>
		public event TaskCompleteHandler SearchComplete;

		public event EventHandler GetMediaServersStarted;
		/// <summary>
		/// Raised by both media callbacks after MediaServers has been replaced, or left as it was
		/// if the call failed.
		/// </summary>
		public event TaskCompleteHandler GetMediaServersComplete;

		/// <summary>
		/// Raised by StartExport with null arguments instead of EventArgs.Empty, so handlers must
		/// not dereference e.
		/// </summary>
		public event EventHandler ExportStarted;
		public delegate void ExportCompleteHandler(object sender, ExportCompleteEventArgs e);
		/// <summary>
		/// Raised at most once between calls to ResetExportedFlag, because export checks and then
		/// sets HasExported.
		/// </summary>
		public event ExportCompleteHandler ExportComplete;

		public delegate void SMDRStatusUpdateHandler(object sender, SMDRStatusUpdateEventArgs e);
		/// <summary>
		/// Carries a CheckSMDRInspectorSearchStatusResponse: one built locally when the search
		/// starts, the server's own response on each check that is not complete, or a locally built
		/// one from UpdateSMDRInspectorState.
		/// </summary>
		public event SMDRStatusUpdateHandler SMDRStatusUpdate;

		public delegate void ACDStatusUpdateHandler(object sender, ACDStatusUpdateEventArgs e);
		/// <summary>
		/// The ACD counterpart of SMDRStatusUpdate, fed from the same three places on the ACD side.
		/// </summary>
		public event ACDStatusUpdateHandler ACDStatusUpdate;

		public delegate void DataUpdateHandler(object sender, DataUpdateEventArgs e);
		/// <summary>
		/// Always raised in pairs, first with StartUpdate true and then with EndUpdate true, around
		/// any bulk change to DSSearchResult, so bound views can suspend and then resume.
		/// </summary>
		public event DataUpdateHandler DataUpdate;
		#endregion

		//Current Synchronizing objects
		public System.ComponentModel.ISynchronizeInvoke SynchronizingObject
		{
			// Each On method checks this object's InvokeRequired. Left null, events fire on the
			// thread that raised them, which for delegate callbacks and System.Timers ticks is a
			// thread-pool thread.
			get {return  m_SynchronizingObject;}
			set {m_SynchronizingObject = value;}
		}

		/// <summary>
		/// Created lazily on first use through ServiceFactory.Reporting. cleanUp sets the field
		/// back to null, so the next access after a cancel builds a new service instance.
		/// </summary>
		public DataService InspectorDataService
		{
			get
			{
				if(m_DataService == null)
				{
					// The factory's result is cast to DataService; a factory returning any other
					// type fails here with InvalidCastException.
					m_DataService	= (DataService)ServiceFactory.Reporting.CreateDataService();
				}
				return m_DataService;
			}
		}
		/// <summary>
		/// Replaced as a whole array by the media callbacks; each element is a fresh SummarizeMedia
		/// copying only Name and Pkey from the response. cleanUp resets it to null.
		/// </summary>
		public SummarizeMedia[] MediaServers
		{
			get
			{
				return m_mediaServers;
			}
			set
			{
				m_mediaServers = value;
			}
		}

		/// <summary>
		/// The one-shot timer shared by the SMDR and ACD polls. It is created by whichever start
		/// callback runs first while the field is null.
		/// </summary>
		public System.Timers.Timer Polltimer
		{
			get
			{
				return m_polltimer;
			}
			set
			{
				m_polltimer = value;
			}
		}
		/// <summary>
		/// Poll interval in milliseconds, read from app settings on each access. A missing key
		/// makes double.Parse receive null and throw; that and any unparsable text fall back to
		/// 5000, which is five seconds. Example: a setting of "2500" gives a check every two and a
		/// half seconds.
		/// </summary>
		private static double SearchStatusCheckInterval
		{
			get
			{
				double retVal = c_DEFAULTPOLLTIMERINTERVAL;
				try
				{
					retVal = double.Parse(ConfigurationManager.AppSettings[c_SEARCHSTATUSCHECKINTERVAL]);
				}catch{}
				return retVal;
			}
		}

		/// <summary>
		/// Number of consecutive failed status checks allowed before polling stops with an error.
		/// It is re-read from configuration each time a failed check compares against it, so an
		/// edit takes effect on the next failure without a restart.
		/// </summary>
		public int SearchStatusCheckFailureCountTolerence
		{
			get
			{
				int retVal = c_DEFAULTSTATUSCHECKFAILURECOUNTTOLERENCE;
				try
				{
					// With the default of 5 and the default 5000 ms interval, a server that stops
					// answering is given up on at the fifth failed check, roughly 25 seconds after
					// the last good one.
					retVal = int.Parse(ConfigurationManager.AppSettings[c_SEARCHSTATUSCHECKFAILURECOUNTTOLERENCE]);
				}catch(Exception){}
				return retVal;
			}
		}
		/// <summary>
		/// Set from the start response and sent with every status check. cleanUp resets it to
		/// Guid.Empty.
		/// </summary>
		public Guid TicketID
		{
			get	{return  m_ticketID;}
		}
		/// <summary>
		/// Stamped when a search is started and reset to DateTime.MinValue by cleanUp.
		/// </summary>
		public DateTime StartTime
		{
			get	{return  m_starttime;}
			set {m_starttime = value;}
		}
		/// <summary>
		/// The dataset the UI binds to. The completion path clears it and merges new results into
		/// the same instance, so existing bindings stay attached to it.
		/// </summary>
		public DSDataAnalysis DSSearchResult
		{
			get {return  m_DSSearchResult;}
			set {m_DSSearchResult = value;}
		}

		/// <summary>
		/// Set true by the start methods and false on completion, on a failed load and in
		/// CancelSearch. It is not set false when polling gives up after repeated failed checks.
		/// </summary>
		public bool Searching
		{
			get	{return  m_Searching;}
			set	{m_Searching = value;}
		}

		/// <summary>
		/// Exposes the current ACD parsed key, which InitDataset resets to -1.
		/// </summary>
		public int M_CurrentACDParsedPKey
		{
			get{return m_CurrentACDParsedPKey;}
		}

		#region Variables
		/// <summary>
		/// Gate for ExportComplete: export raises the event only while this is false and then sets
		/// it. ResetExportedFlag clears it for the next export.
		/// </summary>
		private bool			HasExported						= false;

		/// <summary>
		/// Fallback poll interval in milliseconds, used when the configured value is missing or
		/// unparsable.
		/// </summary>
		private const double	c_DEFAULTPOLLTIMERINTERVAL		= 5000.0;
		/// <summary>
		/// Fallback count of consecutive failed status checks, used when configuration gives no
		/// valid integer.
		/// </summary>
		private const int		c_DEFAULTSTATUSCHECKFAILURECOUNTTOLERENCE	= 5;
		/// <summary>
		/// App-settings keys read by the two configuration properties above.
		/// </summary>
		private const string	c_SEARCHSTATUSCHECKINTERVAL					= "SearchStatusCheckInterval";
		private const string	c_SEARCHSTATUSCHECKFAILURECOUNTTOLERENCE		= "SearchStatusCheckFailureCountTolerence";

		/// <summary>
		/// The delegates are kept in fields because each callback must call EndInvoke on the same
		/// delegate instance that BeginInvoke was called on.
		/// </summary>
		private ServiceCall<StartSMDRInspectorSearchRequest, StartSMDRInspectorSearchResponse>		startSMDRDel		= null;
		private ServiceCall<GetAvailableSummarizeMediasRequest, GetAvailableSummarizeMediasResponse>	getMediasDel		= null;
		private ServiceCall<StartACDInspectorSearchRequest, StartACDInspectorSearchResponse>		startACDSearch	= null;

		/// <summary>
		/// Counts consecutive failed status checks. It is reset at each search start and on every
		/// good response, and increased by one in the generic failure handlers.
		/// </summary>
		private int							statusCheckFailureCount		= 0;

		private System.ComponentModel.ISynchronizeInvoke	m_SynchronizingObject	= null;
		private jaltaRen.Configuration.EnterpriseServices.Client.Reporting.DataService m_DataService				= null;
		private jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types.SummarizeMedia[]	m_mediaServers			= null;
		/// <summary>
		/// Set by StartExport and read later by export on another thread.
		/// </summary>
		private DevExpress.XtraGrid.Views.Grid.GridView				Gridview				= null;
		/// <summary>
		/// The target path for the export and the value reported back in
		/// ExportCompleteEventArgs.FileName. cleanUp resets it to null.
		/// </summary>
		private string							FileName;
		private System.Timers.Timer				m_polltimer						= null;
		private Guid							m_ticketID;
		private DateTime						m_starttime;
		private DSDataAnalysis				m_DSSearchResult				= null;
		private bool							m_Searching						= false;
		/// <summary>
		/// A second dataset created by InitDataset with constraints switched off.
		/// </summary>
		private DSDataAnalysis				m_TempDataset					= null;
		/// <summary>
		/// -1 is the value InitDataset resets it to.
		/// </summary>
		private int								m_CurrentACDParsedPKey			= -1;
		#endregion
		#region EventHandlers
		#region InspectorDataService_GetMediasForInspectorsCompleted
		/// <summary>
		/// Callback for StartGetMediaServers, run on a thread-pool thread. It ends the call, throws
		/// on a reported error, copies the returned medias into a new array and raises
		/// GetMediaServersComplete.
		/// </summary>
		private void InspectorDataService_GetMediasForInspectorsCompleted(System.IAsyncResult result)
		{
			if(result.IsCompleted)
			{
				TaskCompleteEventArgs		tce				= new TaskCompleteEventArgs();
				try
				{
					// EndInvoke returns the service response, or rethrows an exception thrown by
					// the service call.
					GetAvailableSummarizeMediasResponse response = getMediasDel.EndInvoke(result);
					response.CheckErrorsAndThrow();
					// An empty Medias array gives an empty MediaServers array, not null.
					SummarizeMedia[]	medias	= new SummarizeMedia[response.Medias.Length];
					for(int inx = 0; inx < response.Medias.Length; inx++)
					{
						medias[inx]	= new SummarizeMedia();
						medias[inx].Name	= response.Medias[inx].Name;
						medias[inx].Pkey	= response.Medias[inx].Pkey;
					}
					this.MediaServers	= medias;
				}catch(Exception)
				{
				}
				// Raised after the try block, so GetMediaServersComplete fires whether or not the
				// copy succeeded.
				this.OnGetMediaServersComplete(this, tce);
			}
		}
		#endregion
		#region InspectorDataService_GetAvailableSummarizeMediasCompleted
		/// <summary>
		/// Same copy as the callback above, but a failure is logged and reported through HasErrors
		/// and Errors on the completion arguments, with the full exception text.
		/// </summary>
		private void InspectorDataService_GetAvailableSummarizeMediasCompleted(System.IAsyncResult result)
		{
			if(result.IsCompleted)
			{
				TaskCompleteEventArgs		tce				= new TaskCompleteEventArgs();
				try
				{
					GetAvailableSummarizeMediasResponse response = getMediasDel.EndInvoke(result);
					response.CheckErrorsAndThrow();
					SummarizeMedia[]	medias	= new SummarizeMedia[response.Medias.Length];
					for(int inx = 0; inx < response.Medias.Length; inx++)
					{
						medias[inx]	= new SummarizeMedia();
						medias[inx].Name	= response.Medias[inx].Name;
						medias[inx].Pkey	= response.Medias[inx].Pkey;
					}
					this.MediaServers	= medias;
				}catch(Exception exc)
				{
					Logger.Log(Level.Exception, "InspectorsState:DataService_GetAvailableSummarizeMediasCompleted. {0}", exc);
					tce.HasErrors	= true;
					tce.Errors		= "GetAvailableSummarizeMedias Failed. " + exc.ToString();
				}
				this.OnGetMediaServersComplete(this, tce);
			}
		}
		#endregion
		#region InspectorDataService_StartACDInspectorSearchCompleted
		/// <summary>
		/// Callback for StartACDRInspectorSearch on a thread-pool thread. On success it keeps the
		/// ticket, shows an in-progress status at once and starts polling. Any failure ends the
		/// search through CancelSearch.
		/// </summary>
		private void InspectorDataService_StartACDInspectorSearchCompleted(System.IAsyncResult result)
		{
			if(result.IsCompleted)
			{
				try
				{
					StartACDInspectorSearchResponse response	= startACDSearch.EndInvoke(result);
					response.CheckErrorsAndThrow();

					// Every later status check sends this ticket, so it must be stored before the
					// timer is started.
					m_ticketID	= response.Ticket;
					ACDStatusUpdateEventArgs	ce				= new ACDStatusUpdateEventArgs();
					// This status is built locally rather than fetched, so the UI shows the search
					// as in progress with the server's CreatedTime before the first check runs.
					CheckACDInspectorSearchStatusResponse	cresp	= new CheckACDInspectorSearchStatusResponse();
					cresp.ItemStatus	= WorkItemStatus.InProgress;
					cresp.Ticket		= m_ticketID;
					cresp.CreatedTime	= response.CreatedTime;
					ce.CheckStatusResponse	= cresp;
					this.OnACDStatusUpdate(this, ce);

					// The timer is created once and reused by later searches. Its Elapsed handler
					// is attached only here, at creation, so an existing timer keeps the handler
					// it was first created with.
					if(this.Polltimer == null)
					{
						this.Polltimer			= new System.Timers.Timer(InspectorsState.SearchStatusCheckInterval);
						// With AutoReset false each tick fires once. The elapsed handler decides
						// whether to restart the timer, so checks never overlap.
						this.Polltimer.AutoReset = false;
						this.Polltimer.Elapsed	+= new ElapsedEventHandler(this.ACD_Polltimer_Elapsed);
					}
					// The first status check runs one interval after this start, not immediately.
					this.Polltimer.Start();
				}catch(Exception exc)
				{
					Logger.Log(Level.Exception, "InspectorSate:InspectorDataService_StartACDInspectorSearchCompleted. {0}", exc);
					// CancelSearch clears the session state, empties the dataset and raises
					// SearchComplete with HasErrors true and this message.
					CancelSearch("Canceled because of error on status check: " + exc.Message, true);
				}
			}
		}
		#endregion
		#region InspectorDataService_StartSMDRInspectorSearchCompleted
		/// <summary>
		/// Callback for StartSMDRInspectorSearch, following the same steps as the ACD callback but
		/// raising SMDRStatusUpdate and attaching the SMDR poll handler.
		/// </summary>
		private void InspectorDataService_StartSMDRInspectorSearchCompleted(IAsyncResult result)
		{
			if(result.IsCompleted)
			{
				try
				{
					StartSMDRInspectorSearchResponse response	= startSMDRDel.EndInvoke(result);
					response.CheckErrorsAndThrow();

					m_ticketID	= response.Ticket;
					SMDRStatusUpdateEventArgs e				= new SMDRStatusUpdateEventArgs();
					CheckSMDRInspectorSearchStatusResponse cresp	= new CheckSMDRInspectorSearchStatusResponse();
					cresp.ItemStatus	= WorkItemStatus.InProgress;
					cresp.Ticket		= m_ticketID;
					cresp.CreatedTime	= response.CreatedTime;
					e.CheckStatusResponse	= cresp;
					this.OnSMDRStatusUpdate(this, e);

					if(this.Polltimer == null)
					{
						this.Polltimer			= new System.Timers.Timer(InspectorsState.SearchStatusCheckInterval);
						this.Polltimer.AutoReset = false;
						this.Polltimer.Elapsed	+= new System.Timers.ElapsedEventHandler(this.SMDR_Polltimer_Elapsed);
					}
					this.Polltimer.Start();
				}catch(Exception exc)
				{
					Logger.Log(Level.Exception, "InspectorSate:InspectorDataService_StartSMDRInspectorSearchCompleted. {0}", exc);
					CancelSearch("Canceled because of error on status check: " + exc.Message, true);
				}
			}
		}
		#endregion
		#region SMDR_Polltimer_Elapsed
		/// <summary>
		/// One SMDR status check per tick. The timer is stopped while the check runs, and the
		/// finally block restarts it unless abortPoll has been set. A null Polltimer, as after
		/// cleanUp, makes a pending tick do nothing.
		/// </summary>
		private void SMDR_Polltimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.Polltimer != null)
			{
				this.Polltimer.Stop();
				// abortPoll becomes true once the server reports completion, or when the failure
				// limit is reached. Either way it keeps the finally block from restarting the
				// timer.
				bool	abortPoll	= false;
				try
				{
					CheckSMDRInspectorSearchStatusRequest	cReq	= new CheckSMDRInspectorSearchStatusRequest();
					cReq.Ticket	= m_ticketID;
					// A synchronous service call made on the timer's pool thread; a null response
					// or one with HasErrors is turned into an exception so it is counted as a
					// failed check.
					CheckSMDRInspectorSearchStatusResponse	cResp	= this.InspectorDataService.CheckSMDRInspectorSearchStatus(cReq);
					if(cResp == null)
					{
						throw new Exception("A response was not received from the server");
					}
					if(cResp.HasErrors)
					{
						throw new Exception(cResp.Error.Message);
					}
					// Any good response resets the failure count, so only consecutive failures
					// lead to giving up.
					this.statusCheckFailureCount	= 0;

					if(cResp.ItemStatus == WorkItemStatus.Complete)
					{
						// Set before the results are loaded, so that if loading throws, the catch
						// knows this was a completed search and ends it instead of retrying.
						abortPoll	= true;
						TaskCompleteEventArgs			tce		= new TaskCompleteEventArgs();
						DataUpdateEventArgs				due		= new DataUpdateEventArgs();

						// The views are told to suspend before the dataset is cleared and
						// refilled, and are released by the matching EndUpdate below.
						due.StartUpdate	= true;
						due.EndUpdate	= false;
						this.OnDataUpdate(this, due);

						// Writes the returned bytes to disk, unpacks them and reads the XML, named
						// after the ticket, into a new dataset.
						DSDataAnalysis				rds		= this.processResult(cResp.Results, cResp.Ticket.ToString());
						// Clear empties every table in the dataset, lookup tables included, so the
						// merge starts from nothing.
						DSSearchResult.Clear();
						DSSearchResult.Merge(rds);
						// Refills the lookup tables after the merge. Each populate method clears
						// its table first, so any lookup rows that arrived with the result are
						// replaced by the locally built ones.
						FillLookupTables();
						// The temporary dataset is emptied once its rows have been merged into
						// DSSearchResult.
						rds.Clear();
						rds		= null;

						due.StartUpdate	= false;
						due.EndUpdate	= true;
						this.OnDataUpdate(this, due);

						// Searching is cleared before SearchComplete so that handlers see the
						// finished state.
						this.Searching	= false;
						this.OnSearchComplete(this, tce);
					}
					else
					{
						// Still in progress: the server's own response is passed on so the UI can
						// show its current status.
						SMDRStatusUpdateEventArgs		sre		= new SMDRStatusUpdateEventArgs();
						sre.CheckStatusResponse					= cResp;
						this.OnSMDRStatusUpdate(this, sre);
					}
					// The finally block still runs after this return and restarts the timer on the
					// in-progress branch.
					return;
				}catch(Exception polltimerExc)
				{
					Logger.Log(Level.Exception, "InspectorState:Polltimer_Elapsed {0}", polltimerExc);
					// Counts this failure. Example with a tolerance of 5: failures one to four
					// leave abortPoll false and the timer restarts; the fifth meets the limit and
					// stops polling.
					this.statusCheckFailureCount	+= 1;
					// A search that completed but whose results could not be loaded ends here as
					// failed, and the views suspended by StartUpdate are released.
					if(abortPoll)
					{
						DataUpdateEventArgs	due	= new DataUpdateEventArgs();
						due.StartUpdate	= false;
						due.EndUpdate	= true;
						this.OnDataUpdate(this, due);
						this.Searching	= false;
					}
					// A completed search whose load failed ends at once, whatever the count.
					// Otherwise the search ends only when consecutive failures reach the
					// configured tolerance, and SearchComplete then carries the last exception's
					// message.
					if(abortPoll || this.statusCheckFailureCount >= this.SearchStatusCheckFailureCountTolerence)
					{
						abortPoll	= true;
						TaskCompleteEventArgs	tce		= new TaskCompleteEventArgs();
						tce.HasErrors		= true;
						tce.Errors			= polltimerExc.Message;
						this.OnSearchComplete(this, tce);
					}
					return;
				}finally
				{
					// Restarts the one-shot timer for the next check unless the search ended; the
					// null check covers cleanUp having dropped the timer while this check ran.
					if(!abortPoll && this.Polltimer != null)
					{
						this.Polltimer.Start();
					}
				}
			}
		}
		#endregion
		#region ACD_Polltimer_Elapsed
		/// <summary>
		/// The ACD counterpart of the SMDR poll handler. It differs in one respect: a
		/// ConstraintException is handled on its own path.
		/// </summary>
		private void ACD_Polltimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if(this.Polltimer != null)
			{
				this.Polltimer.Stop();
				bool	abortPoll	= false;
				try
				{
					CheckACDInspectorSearchStatusRequest	cReq	= new CheckACDInspectorSearchStatusRequest();
					cReq.Ticket	= m_ticketID;
					CheckACDInspectorSearchStatusResponse	cResp	= this.InspectorDataService.CheckACDInspectorSearchStatus(cReq);
					if(cResp == null)
					{
						throw new Exception("A response was not received from the server");
					}
					if(cResp.HasErrors)
					{
						throw new Exception(cResp.Error.Message);
					}
					// Any good response resets the failure count, so only consecutive failures
					// lead to giving up.
					this.statusCheckFailureCount	= 0;

					if(cResp.ItemStatus == WorkItemStatus.Complete)
					{
						abortPoll	= true;
						TaskCompleteEventArgs			tce		= new TaskCompleteEventArgs();
						
						DataUpdateEventArgs				due		= new DataUpdateEventArgs();

						due.StartUpdate                 = true;
						due.EndUpdate                   = false;
						this.OnDataUpdate(this, due);

						DSDataAnalysis	                rds		= processResult(cResp.Results, cResp.Ticket.ToString());
						DSSearchResult.Clear();
						DSSearchResult.Merge(rds);
						FillLookupTables();
                        rds.Clear();
						rds		                        = null;

						due.StartUpdate	                = false;
						due.EndUpdate	                = true;
						this.OnDataUpdate(this, due);

						Searching	= false;
						this.OnSearchComplete(this, tce);
					}
					else
					{
						ACDStatusUpdateEventArgs		ace		= new ACDStatusUpdateEventArgs();
						ace.CheckStatusResponse					= cResp;
						this.OnACDStatusUpdate(this, ace);
					}
					return;
				}catch(System.Data.ConstraintException constExc)
				{
					// A ConstraintException raised while reading or merging the result ends
					// polling at once without touching the failure count, and reports only the
					// exception's type name as the error.
					Logger.Log(this, Level.Exception, "InspectorsState: ACD_Polltimer_Elapsed. There was an error applying constraints when reading the xml search file results and adding to DSDataAnalysis.  The error was: {0}", constExc);
					abortPoll	= true;
					TaskCompleteEventArgs			tce		= new TaskCompleteEventArgs();
					tce.HasErrors			= true;
					// Errors gets the exception type name, for example
					// "System.Data.ConstraintException", not its message.
					tce.Errors				= constExc.GetType().ToString();
					this.OnSearchComplete(this, tce);
					return;
				}catch(Exception polltimerExc)
				{
					// Any other failure follows the same rules as in the SMDR handler: an
					// immediate end for a completed search, otherwise a retry until the tolerance
					// is reached.
					Logger.Log(this, Level.Exception, "InspectorState:Polltimer_Elapsed - {0}", polltimerExc);
					this.statusCheckFailureCount	+= 1;
					// A search that completed but whose results could not be loaded ends here as
					// failed, and the views suspended by StartUpdate are released.
					if(abortPoll)
					{
						DataUpdateEventArgs	due	= new DataUpdateEventArgs();
						due.StartUpdate	= false;
						due.EndUpdate	= true;
						this.OnDataUpdate(this, due);
						this.Searching	= false;
					}
					if(abortPoll || this.statusCheckFailureCount >= this.SearchStatusCheckFailureCountTolerence)
					{
						abortPoll	= true;
						TaskCompleteEventArgs			tce		= new TaskCompleteEventArgs();
						tce.HasErrors			= true;
						tce.Errors				= polltimerExc.Message;
						this.OnSearchComplete(this, tce);
					}
					return;
				}finally
				{
					// As in the SMDR handler, the timer restarts only while the search is still
					// being polled.
					if(!abortPoll && this.Polltimer != null)
					{
						this.Polltimer.Start();
					}
				}
			}
		}
		#endregion
		#endregion
		#region InitDataset
		/// <summary>
		/// Empties the result dataset, creates a fresh temporary dataset, resets the ACD parsed key
		/// to -1 and rebuilds the lookup tables. The constructor calls it, so m_DSSearchResult must
		/// already exist.
		/// </summary>
		public void InitDataset()
		{
			// Clear the data currently on the DataSet
			m_DSSearchResult.Clear();

			m_TempDataset	= new DSDataAnalysis();
			// With EnforceConstraints false, the temporary dataset accepts rows that would break
			// its keys or relations.
			m_TempDataset.EnforceConstraints	= false;
			m_CurrentACDParsedPKey	= -1;
			this.FillLookupTables();
		}
		#endregion//InitDataSet

		#region FillLookupTables
		/// <summary>
		/// Rebuilds every lookup table in DSSearchResult from values held in this class. It runs at
		/// start-up and again after each merge, because clearing the dataset also empties these
		/// tables.
		/// </summary>
		public void FillLookupTables()
		{
			PopulateACDFunctionCodeLookupTable();
			PopulateACDParsedReturnCodeLookupTable();
			PopulateACDIdleModifierLookup();
			PopulateSMDRParsedReturnCodeLookupTable();
			PopulateSMDRAnalyzedCallTypeLookupTable();
			PopulateQueueSyncDeviceTypeLookupTable();
		}//end FillLookupTables
		#endregion

		#region ResetExportedFlag
		/// <summary>
		/// Clears the gate so the next export can raise ExportComplete again.
		/// </summary>
		public void ResetExportedFlag()
		{
			this.HasExported = false;
		}
		#endregion//ResetExportedFlag

		#region UpdateSMDRInspectorState
		/// <summary>
		/// Raises an SMDR in-progress status built locally and stamped with the current time,
		/// without asking the server. Its Ticket is left at its default value.
		/// </summary>
		public void UpdateSMDRInspectorState()
		{
			SMDRStatusUpdateEventArgs		sre		= new SMDRStatusUpdateEventArgs();
			CheckSMDRInspectorSearchStatusResponse	cresp	= new CheckSMDRInspectorSearchStatusResponse();
			cresp.ItemStatus	= WorkItemStatus.InProgress;
			cresp.CreatedTime	= DateTime.Now;
			sre.CheckStatusResponse					= cresp;
			this.OnSMDRStatusUpdate(this, sre);
		}
		#endregion
		#region UpdateACDInspectorState
		/// <summary>
		/// The ACD form of UpdateSMDRInspectorState, also built locally with the current time.
		/// </summary>
		public void UpdateACDInspectorState()
		{
			ACDStatusUpdateEventArgs		ace		= new ACDStatusUpdateEventArgs();
			CheckACDInspectorSearchStatusResponse	cresp	= new CheckACDInspectorSearchStatusResponse();
			cresp.ItemStatus	= WorkItemStatus.InProgress;
			cresp.CreatedTime	= DateTime.Now;
			ace.CheckStatusResponse	= cresp;
			this.OnACDStatusUpdate(this, ace);
		}
		#endregion

		#region CancelSearch
		/// <summary>
		/// Ends the current search on the caller's side: it marks it stopped, resets the session
		/// state and dataset through cleanUp, then raises SearchComplete with the given reason and
		/// error flag.
		/// </summary>
		public void CancelSearch(String reason, bool error)
		{
			TaskCompleteEventArgs		tce				= new TaskCompleteEventArgs();
			tce.HasErrors				= error;
			tce.Errors					= reason;
			this.Searching				= false;
			// cleanUp runs before SearchComplete, so handlers already see an empty dataset, a null
			// ticket and a null timer.
			cleanUp();
			this.OnSearchComplete(this, tce);
		}
		#endregion

		#region StartGetMediaServers
		/// <summary>
		/// Asks the reporting data service for the media servers the inspectors can search; the
		/// answer comes back on InspectorDataService_GetMediasForInspectorsCompleted.
		/// </summary>
		public void StartGetMediaServers()
		{
			// GetMediaServersStarted is raised before the request is queued.
			this.OnGetMediaServersStarted(this, EventArgs.Empty);
			// The method group is stored in a field so that the callback can call EndInvoke on the
			// same delegate.
			getMediasDel	= this.InspectorDataService.GetMediasForInspectors;
			getMediasDel.BeginInvoke(new GetAvailableSummarizeMediasRequest(), new AsyncCallback(this.InspectorDataService_GetMediasForInspectorsCompleted), null);
		}
		#endregion

		#region StartACDRInspectorSearch
		/// <summary>
		/// Starts an ACD inspector search on the server; its ticket and the status polling follow
		/// in InspectorDataService_StartACDInspectorSearchCompleted.
		/// </summary>
		public void StartACDRInspectorSearch(Guid[] mediaServerIDs, DateTime[] daysToSearch, int maxRecords,
			bool filteragent, string agentfilter, bool filterqueue, string queuefilter, bool filteragentgroup, string agentgroupfilter, bool filterdate, string datefilter)
		{
			// Copies every filter argument onto the request unchanged; the server applies them.
			StartACDInspectorSearchRequest	request	= new StartACDInspectorSearchRequest();
			request.MediaServerIDs		= mediaServerIDs;
			request.DaysToSearch		= daysToSearch;
			request.MaxRecords			= maxRecords;
			request.FilterAgent			= filteragent;
			request.AgentFilter			= agentfilter;
			request.FilterQueue			= filterqueue;
			request.QueueFilter			= queuefilter;
			request.FilterAgentGroup	= filteragentgroup;
			request.AgentGroupFilter	= agentgroupfilter;
			request.FilterDate			= filterdate;
			request.DateFilter			= datefilter;

			// Resets the per-search state before the call is queued, so a failure count from an
			// earlier search cannot shorten this one.
			this.Searching	= true;
			this.StartTime	= DateTime.Now;
			this.statusCheckFailureCount	= 0;
			this.OnSearchStarted(this, EventArgs.Empty);
			startACDSearch	= this.InspectorDataService.StartACDInspectorSearch;
			// BeginInvoke runs the service call on a thread-pool thread and calls the callback
			// there when it finishes.
			startACDSearch.BeginInvoke(request, new AsyncCallback(this.InspectorDataService_StartACDInspectorSearchCompleted), null);
		}
		#endregion

		#region StartSMDRInspectorSearch
		/// <summary>
		/// Starts an SMDR inspector search on the server; its ticket and the status polling follow
		/// in InspectorDataService_StartSMDRInspectorSearchCompleted.
		/// </summary>
		public void StartSMDRInspectorSearch(Guid[] mediaServerIDs, DateTime[] daysToSearch, int maxRecord, string filter, bool callTypeFiltered, string outPlusedDigits)
		{
			// The SMDR form of StartACDRInspectorSearch, with a single filter string, a call-type
			// flag and an out-pulsed digits value.
			StartSMDRInspectorSearchRequest	request	= new StartSMDRInspectorSearchRequest();
			request.MediaServerIDs		= mediaServerIDs;
			request.DaysToSearch		= daysToSearch;
			request.MaxRecords			= maxRecord;
			request.Filter				= filter;
			request.CallTypeFiltered	= callTypeFiltered;
			// The outPlusedDigits argument is sent as OutPulsedDigits.
			request.OutPulsedDigits		= outPlusedDigits;

			this.Searching	= true;
			this.StartTime	= DateTime.Now;
			this.statusCheckFailureCount	= 0;
			this.OnSearchStarted(this, EventArgs.Empty);
			startSMDRDel	= this.InspectorDataService.StartSMDRInspectorSearch;
			startSMDRDel.BeginInvoke(request, new AsyncCallback(this.InspectorDataService_StartSMDRInspectorSearchCompleted), null);
		}
		#endregion

		#region StartExport
		/// <summary>
		/// Records the grid view and target file in fields, raises ExportStarted, then queues
		/// export on the thread pool with the export type as its state. Two overlapping exports
		/// share these fields, so the later call's values win.
		/// </summary>
		public void StartExport(jaltaRen.Helpers.DevExpressGridView.ExportTypes.ExportType exportType, DevExpress.XtraGrid.Views.Grid.GridView gridview, 
			String fileName)
		{
            Logger.Log(Level.Debug3, "InspectorState:StartExport");
			Gridview	= gridview;
			FileName	= fileName;
			this.OnExportStarted(this, null);
			// The export type is boxed into the state object; export checks that its type matches
			// exactly before using it.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.export), exportType);
		}
		#endregion

		#region On Handlers
		#region OnGetMediaServersStarted
		/// <summary>
		/// The pattern shared by every On method: on a thread other than SynchronizingObject's, the
		/// method re-invokes itself on that thread and then takes the else branch there. Without a
		/// synchronizing object, subscribers run on the raising thread.
		/// </summary>
		protected virtual void OnGetMediaServersStarted(object sender, EventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				// Invoke is synchronous, so the raising worker thread waits until the UI thread
				// has run the handlers.
				m_SynchronizingObject.Invoke(new EventHandler(OnGetMediaServersStarted), new object[] {sender, e});
			}
			else if (GetMediaServersStarted != null)
			{
				GetMediaServersStarted(sender, e);
			}
		}
		#endregion
		#region OnGetMediaServersComplete
		/// <summary>
		/// Marshals GetMediaServersComplete onto the synchronizing object's thread in the same way.
		/// </summary>
		protected virtual void OnGetMediaServersComplete(object sender, TaskCompleteEventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new InspectorsState.TaskCompleteHandler(OnGetMediaServersComplete), new object[] {sender, e});
			}
			else if (GetMediaServersComplete != null)
			{
				GetMediaServersComplete(sender, e);
			}
		}
		#endregion
		#region OnSMDRStatusUpdate
		/// <summary>
		/// Marshals SMDRStatusUpdate; it is called from pool threads by the start callback and the
		/// poll handler.
		/// </summary>
		protected virtual void OnSMDRStatusUpdate(object sender, SMDRStatusUpdateEventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new InspectorsState.SMDRStatusUpdateHandler(OnSMDRStatusUpdate), new object[] {sender, e});
			}
			else if (SMDRStatusUpdate != null)
			{
				SMDRStatusUpdate(sender, e);
			}
		}
		#endregion
		#region OnDataUpdate
		/// <summary>
		/// DataUpdate subscribers usually touch bound controls, so the marshalling matters most
		/// here: the dataset changes between the StartUpdate and EndUpdate calls.
		/// </summary>
		protected virtual void OnDataUpdate(object sender, DataUpdateEventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new InspectorsState.DataUpdateHandler(OnDataUpdate), new object[] {sender, e});
			}
			else if (DataUpdate != null)
			{
				DataUpdate(sender, e);
			}
		}
		#endregion
		#region OnACDStatusUpdate
		/// <summary>
		/// Marshals ACDStatusUpdate in the same way as the SMDR version.
		/// </summary>
		protected virtual void OnACDStatusUpdate(object sender, ACDStatusUpdateEventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new InspectorsState.ACDStatusUpdateHandler(OnACDStatusUpdate), new object[] {sender, e});
			}
			else if (ACDStatusUpdate != null)
			{
				ACDStatusUpdate(sender, e);
			}
		}
		#endregion
		#region OnSearchStarted
		/// <summary>
		/// Usually raised from the UI thread itself, where InvokeRequired is false and the handlers
		/// run directly.
		/// </summary>
		protected virtual void OnSearchStarted(object sender, EventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new EventHandler(OnSearchStarted), new object[] {sender, e});
			}
			else if (SearchStarted != null)
			{
				SearchStarted(sender, e);
			}
		}
		#endregion
		#region OnSearchComplete
		/// <summary>
		/// Raised from pool threads by the poll handlers and start callbacks, and possibly from the
		/// UI thread through CancelSearch; both cases are handled by the InvokeRequired check.
		/// </summary>
		protected virtual void OnSearchComplete(object sender, TaskCompleteEventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new InspectorsState.TaskCompleteHandler(OnSearchComplete), new object[] {sender, e});
			}
			else if (SearchComplete != null)
			{
				SearchComplete(sender, e);
			}
		}
		#endregion
		#region OnExportStarted
		/// <summary>
		/// Passes on whatever arguments it receives, including the null sent by StartExport.
		/// </summary>
		protected virtual void OnExportStarted(object sender, EventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new EventHandler(OnExportStarted), new object[] {sender, e});
			}
			else if (ExportStarted != null)
			{
				ExportStarted(sender, e);
			}
		}
		#endregion
		#region OnExportComplete
		/// <summary>
		/// Called from export, which may be on a pool thread (Excel) or already on the UI thread
		/// (other types).
		/// </summary>
		protected virtual void OnExportComplete(Object sender, ExportCompleteEventArgs e)
		{
			if (m_SynchronizingObject != null  &&  m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new ExportCompleteHandler(OnExportComplete), new object[] {sender, e});
			}
			else if (ExportComplete != null)
			{
				ExportComplete(sender, e);
			}
		}
		#endregion
		#endregion

		#region processResult
		/// <summary>
		/// Turns the zipped search result into a dataset. For a ticket T the bytes go to
		/// Searches\T.zip under local application data, are unpacked into Searches\T, and
		/// Searches\T\T.xml is read. The whole Searches folder is then deleted.
		/// </summary>
		private DSDataAnalysis processResult(byte[] result, string fileName)
		{
			// The folder is created if missing, because File.WriteAllBytes does not create
			// directories.
			string	searchFolder	= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Searches");
			if(!Directory.Exists(searchFolder))
			{
				Directory.CreateDirectory(searchFolder);
			}
			string	zipFile			= Path.Combine(searchFolder, fileName + ".zip");
			// WriteAllBytes overwrites an existing file with the same ticket name.
			File.WriteAllBytes(zipFile, result);
			string	extractFolder	= Path.Combine(searchFolder, fileName);
			CompressionManager.UnCompress(zipFile, extractFolder);

			DSDataAnalysis	rds		= new DSDataAnalysis();
			// ReadXml errors, such as a missing XML file or a ConstraintException, propagate to
			// the poll handler that called this method.
			rds.ReadXml(Path.Combine(extractFolder, fileName + ".xml"));
			try
			{
				// Deletes the entire Searches folder, not only this ticket's files. A failed
				// delete is ignored so that it cannot block returning the loaded data.
				Directory.Delete(searchFolder, true);
			}catch{}
			return rds;
		}
		#endregion

		#region cleanUp
		/// <summary>
		/// Resets the session state: service, media list, timer reference, start time, ticket,
		/// searching flag and export file name. It then empties the result dataset inside a
		/// DataUpdate pair. Errors are logged and not rethrown.
		/// </summary>
		private void cleanUp()
		{
			try
			{
				// Dropping the service reference makes InspectorDataService create a new one on
				// its next use.
				m_DataService		= null;
				m_mediaServers		= null;
				// Only the reference is dropped. A tick already running sees the null and does not
				// restart, and a later tick does nothing because its handler checks for null
				// first.
				m_polltimer			= null;
				m_starttime			= DateTime.MinValue;
				m_ticketID			= Guid.Empty;
				m_Searching			= false;
				FileName			= null;
				// Because Clear empties the lookup tables too, they stay empty until
				// FillLookupTables runs again, for example after the next search completes.
				if(DSSearchResult != null)
				{
					DataUpdateEventArgs	due	= new DataUpdateEventArgs();
					due.StartUpdate	= true;
					due.EndUpdate	= false;
					this.OnDataUpdate(this, due);

					DSSearchResult.Clear();

					due.StartUpdate	= false;
					due.EndUpdate	= true;
					this.OnDataUpdate(this, due);
				}
			}catch(Exception exc)
			{
				// Exceptions are logged with message and stack trace and are swallowed, so
				// CancelSearch still goes on to raise SearchComplete.
				Logger.Log(Level.Exception, "Error during cleanup. {0} {1}", exc.Message, exc.StackTrace);
			}
		}
		#endregion

		#region PopulateACDFunctionCodeLookupTable
		/// <summary>
		/// Fills ACDFunctionCodeLookup with fixed numeric keys, each paired with a localized
		/// description from the resources. The keys are added in this order rather than sorted.
		/// </summary>
		private void PopulateACDFunctionCodeLookupTable()
		{
			// Clearing first means a repeated call replaces the rows instead of adding a second
			// set with the same keys.
			m_DSSearchResult.ACDFunctionCodeLookup.Clear();
			
			// Each row is made with the table's NewRow, cast to the typed row so PKey and
			// Description can be set, and added through the typed Add method.
			DSDataAnalysis.ACDFunctionCodeLookupRow row1          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row1.PKey                                             = 65;
			row1.Description                                      = Resources.AgentLogin;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row1);
			
			DSDataAnalysis.ACDFunctionCodeLookupRow row2          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row2.PKey                                             = 66;
			row2.Description                                      = Resources.AgentLogout;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row2);
			
			DSDataAnalysis.ACDFunctionCodeLookupRow row3          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row3.PKey                                             = 67;
			row3.Description                                      = Resources.AgentSetDoNotDisturb;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row3);
			
			DSDataAnalysis.ACDFunctionCodeLookupRow row4          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row4.PKey                                             = 68;
			row4.Description                                      = Resources.AgentRemoveDoNotDisturb;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row4);
			
			DSDataAnalysis.ACDFunctionCodeLookupRow row5          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row5.PKey                                             = 69;
			row5.Description                                      = Resources.AgentSetMakebusy;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row5);

			DSDataAnalysis.ACDFunctionCodeLookupRow row6          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row6.PKey                                             = 70;
			row6.Description                                      = Resources.AgentRemoveMakebusy;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row6);

			DSDataAnalysis.ACDFunctionCodeLookupRow row7          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row7.PKey                                             = 71;
			row7.Description                                      = Resources.AgentAnswerACD;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row7);

			DSDataAnalysis.ACDFunctionCodeLookupRow row8          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row8.PKey                                             = 72;
			row8.Description                                      = Resources.AgentAnswerPersonal;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row8);

			DSDataAnalysis.ACDFunctionCodeLookupRow row9          = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row9.PKey                                             = 73;
			row9.Description                                      = Resources.AgentMakeOutbound;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row9);

			DSDataAnalysis.ACDFunctionCodeLookupRow row10         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row10.PKey                                            = 74;
			row10.Description                                     = Resources.AgentIdle;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row10);

			DSDataAnalysis.ACDFunctionCodeLookupRow row11         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row11.PKey                                            = 75;
			row11.Description                                     = Resources.AgentGroupStats;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row11);

			DSDataAnalysis.ACDFunctionCodeLookupRow row12         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row12.PKey                                            = 76;
			row12.Description                                     = Resources.AgentWorktimerStart;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row12);

			DSDataAnalysis.ACDFunctionCodeLookupRow row13         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row13.PKey                                            = 77;
			row13.Description                                     = Resources.AgentRemoveWorktimer;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row13);

			DSDataAnalysis.ACDFunctionCodeLookupRow row14         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row14.PKey                                            = 78;
			row14.Description                                     = Resources.AgentHoldActivate;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row14);

			DSDataAnalysis.ACDFunctionCodeLookupRow row15         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row15.PKey                                            = 79;
			row15.Description                                     = Resources.AgentHoldRetrieve;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row15);

			DSDataAnalysis.ACDFunctionCodeLookupRow row16         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row16.PKey                                            = 80;
			row16.Description                                     = Resources.AgentHoldAbandon;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row16);

			DSDataAnalysis.ACDFunctionCodeLookupRow row17         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row17.PKey                                            = 81;
			row17.Description                                     = Resources.QueueStats;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row17);

			DSDataAnalysis.ACDFunctionCodeLookupRow row18         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row18.PKey                                            = 82;
			row18.Description                                     = Resources.Date;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row18);

			DSDataAnalysis.ACDFunctionCodeLookupRow row19         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row19.PKey                                            = 83;
			row19.Description                                     = Resources.AgentAnswerRemoteACD;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row19);

			DSDataAnalysis.ACDFunctionCodeLookupRow row20         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row20.PKey                                            = 84;
			row20.Description                                     = Resources.AgentRingingACD;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row20);

			DSDataAnalysis.ACDFunctionCodeLookupRow row21         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row21.PKey                                            = 85;
			row21.Description                                     = Resources.AgentStopRingingACD;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row21);

			DSDataAnalysis.ACDFunctionCodeLookupRow row22         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row22.PKey                                            = 97;
			row22.Description                                     = Resources._6115AgentRingingACD;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row22);

			DSDataAnalysis.ACDFunctionCodeLookupRow row23         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row23.PKey                                            = 98;
			row23.Description                                     = Resources._6115QueueSetDNDRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row23);

			DSDataAnalysis.ACDFunctionCodeLookupRow row24         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row24.PKey                                            = 99;
			row24.Description                                     = Resources._6115QueueSetDND;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row24);

			DSDataAnalysis.ACDFunctionCodeLookupRow row25         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row25.PKey                                            = 100;
			row25.Description                                     = Resources._6115RemoveDNDRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row25);

			DSDataAnalysis.ACDFunctionCodeLookupRow row26         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row26.PKey                                            = 101;
			row26.Description                                     = Resources._6115QueueRemoveDND;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row26);

			DSDataAnalysis.ACDFunctionCodeLookupRow row27         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row27.PKey                                            = 102;
			row27.Description                                     = Resources._6115AgentLoginRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row27);

			DSDataAnalysis.ACDFunctionCodeLookupRow row28         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row28.PKey                                            = 103;
			row28.Description                                     = Resources._6115AgentLogin;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row28);

			DSDataAnalysis.ACDFunctionCodeLookupRow row29         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row29.PKey                                            = 104;
			row29.Description                                     = Resources._6115AgentLogoutRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row29);

			DSDataAnalysis.ACDFunctionCodeLookupRow row30         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row30.PKey                                            = 105;
			row30.Description                                     = Resources._6115AgentLogout;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row30);

			DSDataAnalysis.ACDFunctionCodeLookupRow row31         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row31.PKey                                            = 106;
			row31.Description                                     = Resources._6115SetMKBWithReasonCodeRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row31);

			DSDataAnalysis.ACDFunctionCodeLookupRow row32         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row32.PKey                                            = 107;
			row32.Description                                     = Resources._6115SetMKBWithReasonCode;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row32);

			DSDataAnalysis.ACDFunctionCodeLookupRow row33         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row33.PKey                                            = 108;
			row33.Description                                     = Resources._6115RemoveMKBRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row33);

			DSDataAnalysis.ACDFunctionCodeLookupRow row34         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row34.PKey                                            = 109;
			row34.Description                                     = Resources._6115RemoveMKB;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row34);

			DSDataAnalysis.ACDFunctionCodeLookupRow row35         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row35.PKey                                            = 110;
			row35.Description                                     = Resources._6115SetDNDRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row35);

			DSDataAnalysis.ACDFunctionCodeLookupRow row36         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row36.PKey                                            = 111;
			row36.Description                                     = Resources._6115SetDND;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row36);

			DSDataAnalysis.ACDFunctionCodeLookupRow row37         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row37.PKey                                            = 112;
			row37.Description                                     = Resources._6115RemoveDNDRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row37);

			DSDataAnalysis.ACDFunctionCodeLookupRow row38         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row38.PKey                                            = 113;
			row38.Description                                     = Resources._6115RemoveDND;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row38);

			DSDataAnalysis.ACDFunctionCodeLookupRow row39         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row39.PKey                                            = 114;
			row39.Description                                     = Resources._6115SyncQueue;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row39);

			DSDataAnalysis.ACDFunctionCodeLookupRow row40         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row40.PKey                                            = 115;
			row40.Description                                     = Resources._6115SyncAgentGroup;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row40);

			DSDataAnalysis.ACDFunctionCodeLookupRow row41         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row41.PKey                                            = 116;
			row41.Description                                     = Resources._6115SyncAgent;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row41);

			DSDataAnalysis.ACDFunctionCodeLookupRow row42         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row42.PKey                                            = 117;
			row42.Description                                     = Resources._6115SyncFinished;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row42);

			DSDataAnalysis.ACDFunctionCodeLookupRow row43         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row43.PKey                                            = 118;
			row43.Description                                     = Resources._6115SyncStarted;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row43);

			DSDataAnalysis.ACDFunctionCodeLookupRow row44         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			// The keys are not a continuous range: besides the runs starting at 65 and 97 there
			// are separate keys such as 1007, 3015, 300, 64, 35 and 42, so a new code can be added
			// without renumbering existing ones.
			row44.PKey                                            = 1007;
			row44.Description                                     = Resources.AgentJoinGroup;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row44);

			DSDataAnalysis.ACDFunctionCodeLookupRow row45         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row45.PKey                                            = 1008;
			row45.Description                                     = Resources.AgentLeaveGroup;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row45);

			DSDataAnalysis.ACDFunctionCodeLookupRow row46         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row46.PKey                                            = 36;
			row46.Description                                     = Resources.AgentJoinGroupRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row46);

			DSDataAnalysis.ACDFunctionCodeLookupRow row47         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row47.PKey                                            = 37;
			row47.Description                                     = Resources.AgentLeaveGroupRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row47);

			DSDataAnalysis.ACDFunctionCodeLookupRow row48         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row48.PKey                                            = 1009;
			row48.Description                                     = Resources.AgentJoinAllGroups;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row48);

			DSDataAnalysis.ACDFunctionCodeLookupRow row49         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row49.PKey                                            = 1011;
			row49.Description                                     = Resources.AgentLeaveAllGroups;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row49);

			DSDataAnalysis.ACDFunctionCodeLookupRow row50         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row50.PKey                                            = 3017;
			row50.Description                                     = Resources.ExtensionOutOfService;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row50);

			DSDataAnalysis.ACDFunctionCodeLookupRow row51         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row51.PKey                                            = 3015;
			row51.Description                                     = Resources.ExtensionInService;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row51);

			DSDataAnalysis.ACDFunctionCodeLookupRow row52         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row52.PKey                                            = 300;
			row52.Description                                     = Resources.SetReseizeTimer;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row52);

			DSDataAnalysis.ACDFunctionCodeLookupRow row53         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row53.PKey                                            = 301;
			row53.Description                                     = Resources.RemoveReseizeTimer;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row53);

			DSDataAnalysis.ACDFunctionCodeLookupRow row54         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row54.PKey                                            = 64;
			row54.Description                                     = Resources.ExternalHotDeskLoginRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row54);

			DSDataAnalysis.ACDFunctionCodeLookupRow row55         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
            row55.PKey                                            = 35;
            row55.Description                                     = Resources.ExternalHotDeskLogoutRequest;
            m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row55);

			DSDataAnalysis.ACDFunctionCodeLookupRow row56         = ((DSDataAnalysis.ACDFunctionCodeLookupRow)m_DSSearchResult.ACDFunctionCodeLookup.NewRow());
			row56.PKey                                            = 42;
			row56.Description                                     = Resources.RemoveReseizeTimerRequest;
			m_DSSearchResult.ACDFunctionCodeLookup.AddACDFunctionCodeLookupRow(row56);

			((System.Data.DataTable)m_DSSearchResult.ACDFunctionCodeLookup).AcceptChanges();
		}
		#endregion

		#region PopulateACDParsedReturnCodeLookupTable
		/// <summary>
		/// Fills ACDParsedReturnCodeLookup with keys 0 to 6, mapping 0 to the Unknown text and the
		/// rest to their resource descriptions, and then accepts the changes.
		/// </summary>
		private void PopulateACDParsedReturnCodeLookupTable()
		{
			//First clear the table
			m_DSSearchResult.ACDParsedReturnCodeLookup.Clear();

            DSDataAnalysis.ACDParsedReturnCodeLookupRow row         = ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row.PKey                                                = 0;
			row.Description                                         = Resources.Unknown;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row);
			
			DSDataAnalysis.ACDParsedReturnCodeLookupRow row1		= ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row1.PKey												= 1;
			row1.Description											= Resources.NoError;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row1);

            DSDataAnalysis.ACDParsedReturnCodeLookupRow row2		= ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row2.PKey												= 2;
			row2.Description										= Resources.BadLength;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row2);
			
            DSDataAnalysis.ACDParsedReturnCodeLookupRow row3		= ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row3.PKey												= 3;
			row3.Description										= Resources.NotACDFormat;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row3);
			
            DSDataAnalysis.ACDParsedReturnCodeLookupRow row4		= ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row4.PKey												= 4;
			row4.Description										= Resources.SequenceError;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row4);

			
            DSDataAnalysis.ACDParsedReturnCodeLookupRow row5		= ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row5.PKey												= 5;
			row5.Description										= Resources.BadFunctionCode;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row5);
			
            DSDataAnalysis.ACDParsedReturnCodeLookupRow row6		= ((DSDataAnalysis.ACDParsedReturnCodeLookupRow)m_DSSearchResult.ACDParsedReturnCodeLookup.NewRow());
			row6.PKey												= 6;
			row6.Description										= Resources.BadDataField;
			m_DSSearchResult.ACDParsedReturnCodeLookup.AddACDParsedReturnCodeLookupRow(row6);

			//To Push out
			((System.Data.DataTable)m_DSSearchResult.ACDParsedReturnCodeLookup).AcceptChanges();
		}
		#endregion

		#region PopulateACDIdleModifierLookupTable
		/// <summary>
		/// Fills ACDIdleModifierLookup with keys 0 to 4, with 0 as Unknown and the others as idle
		/// and do-not-disturb or make-busy states.
		/// </summary>
		private void PopulateACDIdleModifierLookup()
		{
			m_DSSearchResult.ACDIdleModifierLookup.Clear();
			
            DSDataAnalysis.ACDIdleModifierLookupRow row			= ((DSDataAnalysis.ACDIdleModifierLookupRow)m_DSSearchResult.ACDIdleModifierLookup.NewRow());
			row.PKey                                                = 0;
			row.Description                                         = Resources.Unknown;
			m_DSSearchResult.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(row);

			DSDataAnalysis.ACDIdleModifierLookupRow row1        = ((DSDataAnalysis.ACDIdleModifierLookupRow)m_DSSearchResult.ACDIdleModifierLookup.NewRow());
			row1.PKey                                               = 1;
			row1.Description                                        = Resources.Idle;
			m_DSSearchResult.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(row1);

            DSDataAnalysis.ACDIdleModifierLookupRow row2        = ((DSDataAnalysis.ACDIdleModifierLookupRow)m_DSSearchResult.ACDIdleModifierLookup.NewRow());
			row2.PKey                                               = 2;
			row2.Description                                        = Resources.DoNotDisturbSet;
			m_DSSearchResult.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(row2);

            DSDataAnalysis.ACDIdleModifierLookupRow row3        = ((DSDataAnalysis.ACDIdleModifierLookupRow)m_DSSearchResult.ACDIdleModifierLookup.NewRow());
			row3.PKey                                               = 3;
			row3.Description                                        = Resources.MakebusySet;
			m_DSSearchResult.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(row3);

            DSDataAnalysis.ACDIdleModifierLookupRow row4        = ((DSDataAnalysis.ACDIdleModifierLookupRow)m_DSSearchResult.ACDIdleModifierLookup.NewRow());
			row4.PKey                                               = 4;
			row4.Description                                        = Resources.DoNotDisturbAndMakebusySet;
			m_DSSearchResult.ACDIdleModifierLookup.AddACDIdleModifierLookupRow(row4);
		}
		#endregion

		#region PopulateSMDRParsedReturnCodeLookupTable
		/// <summary>
		/// Fills SMDRParsedReturnCodeLookup with keys 0 to 6, with 0 as Unknown. Some descriptions
		/// share resource names with the ACD table but sit under different keys, for example
		/// BadDataField under 3 here and under 6 there.
		/// </summary>
		private void PopulateSMDRParsedReturnCodeLookupTable()
		{
			//First clear the table
			m_DSSearchResult.SMDRParsedReturnCodeLookup.Clear();
			

            // The row variable names do not follow the key order; the key comes only from the PKey
            // assignment.
            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row4      = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row4.PKey                                              = 0;
			row4.Description                                       = Resources.Unknown;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row4);


            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row     = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row.PKey                                               = 1;
			row.Description                                        = Resources.NoError;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row);
			

            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row1      = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row1.PKey                                              = 2;
			row1.Description                                       = Resources.BadLength;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row1);
			

            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row2      = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row2.PKey                                              = 3;
			row2.Description                                       = Resources.BadDataField;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row2);
			
            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row5      = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row5.PKey                                              = 4;
			row5.Description                                       = Resources.BlankCallDuration;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row5);
			
            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row6      = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row6.PKey                                              = 5;
			row6.Description                                       = Resources.NotSMDRFormat;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row6);
			
            DSDataAnalysis.SMDRParsedReturnCodeLookupRow row3      = ((DSDataAnalysis.SMDRParsedReturnCodeLookupRow)m_DSSearchResult.SMDRParsedReturnCodeLookup.NewRow());
			row3.PKey                                              = 6;
			row3.Description                                       = Resources.BlankCallingParty;
			m_DSSearchResult.SMDRParsedReturnCodeLookup.AddSMDRParsedReturnCodeLookupRow(row3);

			//Finish the update
			((System.Data.DataTable)m_DSSearchResult.SMDRParsedReturnCodeLookup).AcceptChanges();
		}
		#endregion

		#region PopulateSMDRAnalyzedCallTypeLookupTable
		/// <summary>
		/// Fills SMDRAnalyzedCallTypeLookup with keys 0 to 7, with 0 as Unknown and the rest as
		/// analyzed call types, then accepts the changes.
		/// </summary>
		private void PopulateSMDRAnalyzedCallTypeLookupTable()
		{
			//First clear the table
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.Clear();

            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row     = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row.PKey                                               = 0;
			row.Description                                        = Resources.Unknown;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row);
			
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row1    = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row1.PKey											= 1;
			row1.Description										= Resources.AnsweredACD;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row1);
			
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row2   = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row2.PKey											= 2;
			row2.Description										= Resources.Abandoned;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row2);
			
			
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row3    = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row3.PKey											= 3;
			row3.Description										= Resources.Interflowed;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row3);
			
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row4    = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row4.PKey											= 4;
			row4.Description										= Resources.Requeued;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row4);
			
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row5    = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row5.PKey											= 5;
			row5.Description										= Resources.Unavailable;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row5);
			
            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row6    = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
			row6.PKey											= 6;
			row6.Description										= Resources.Outbound;
			m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row6);

            DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow row7    = ((DSDataAnalysis.SMDRAnalyzedCallTypeLookupRow)m_DSSearchResult.SMDRAnalyzedCallTypeLookup.NewRow());
            row7.PKey                                           = 7;
            row7.Description                                    = Resources.AnsweredNonACD;
            m_DSSearchResult.SMDRAnalyzedCallTypeLookup.AddSMDRAnalyzedCallTypeLookupRow(row7);

			//To Push out
			((System.Data.DataTable)m_DSSearchResult.SMDRAnalyzedCallTypeLookup).AcceptChanges();
		}
		#endregion

        #region PopulateQueueSyncDeviceTypeLookupTable
        /// <summary>
        /// Builds QueueSyncDeviceTypeLookup from the private enum below rather than from fixed
        /// rows, so each enum member becomes one row and the descriptions are the member names
        /// themselves, not localized text.
        /// </summary>
        private void PopulateQueueSyncDeviceTypeLookupTable()
        {
            //First clear the table
            m_DSSearchResult.QueueSyncDeviceTypeLookup.Clear();

            Type myEnumType	= typeof(QueueSyncDeviceTypes);
            String[] typeNames	= Enum.GetNames(myEnumType);
            foreach(String typeName in typeNames)
            {
                DSDataAnalysis.QueueSyncDeviceTypeLookupRow	row     = m_DSSearchResult.QueueSyncDeviceTypeLookup.NewQueueSyncDeviceTypeLookupRow();

                // Enum.Parse turns each name back into its value. For example "AgentGroup" gives
                // PKey 3 with Desc "AgentGroup", and the five members give five rows.
                row.PKey		    = (int)Enum.Parse(myEnumType, typeName);
                row.Desc		    = typeName;
                m_DSSearchResult.QueueSyncDeviceTypeLookup.AddQueueSyncDeviceTypeLookupRow(row);
            }
        }
        /// <summary>
        /// Defines the keys and texts of QueueSyncDeviceTypeLookup; adding or renaming a member
        /// here changes that table directly.
        /// </summary>
        private enum QueueSyncDeviceTypes
        {
            NoDevice		= 0,

            Unknown        = 1,

            //Device types
            Queue			= 2,
            AgentGroup			= 3,
            Agent			= 4,
        }
        #endregion

        #region private methods
        #region export
        /// <summary>
        /// The thread-pool entry point for StartExport. Excel exports run on this pool thread
        /// through the Syncfusion workbook API. Other types use a DevExpress export link and are
        /// re-run on the UI thread when a synchronizing object is set. In both cases ExportComplete
        /// is raised once, reporting any error.
        /// </summary>
        public void export(object stateInfo)
		{
			// Only a boxed ExportType is accepted; null or any other state type returns silently
			// without raising ExportComplete.
			if(stateInfo == null || stateInfo.GetType() != typeof(jaltaRen.Helpers.DevExpressGridView.ExportTypes.ExportType))
			{
				return;
			}

			jaltaRen.Helpers.DevExpressGridView.ExportTypes.ExportType exportType = (jaltaRen.Helpers.DevExpressGridView.ExportTypes.ExportType)stateInfo;
			// Non-Excel exports are re-invoked on the synchronizing object's thread, which blocks
			// this pool thread until they finish. There InvokeRequired is false, so the call falls
			// through to the else branch.
			if(exportType != ExportType.MSExcel && m_SynchronizingObject != null && m_SynchronizingObject.InvokeRequired)
			{
				m_SynchronizingObject.Invoke(new System.Threading.WaitCallback(this.export), new object[] { stateInfo });
			}else
			{
				// Collects the error state; FileName is filled in after the try block.
				ExportCompleteEventArgs	tce		= new ExportCompleteEventArgs();
				try
				{
					if(exportType == ExportType.MSExcel)
					{
                        // The using block disposes the ExcelEngine even when a step inside throws.
                        using(ExcelEngine excelEngine = new ExcelEngine())
                        {

                        // The standard font size of 8 is set before the workbook is created, so
                        // the new workbook's cells use it.
                        IApplication application = excelEngine.Excel;

                        //For keeping all columns on one page during export
                        application.StandardFontSize = 8;

                        //To Create a new excel workbook. 
                        IWorkbook workbook = application.Workbooks.Create(1);

                        // A named style with wrapping switched off is applied to the whole used
                        // range later, keeping each row one line high.
                        IStyle wrapTextStyle2 = workbook.Styles.Add("WrapTextOff");
                        wrapTextStyle2.BeginUpdate();
                        wrapTextStyle2.WrapText = false;
                        wrapTextStyle2.EndUpdate();

                        // The workbook was created with one worksheet, which receives all the
                        // data.
                        IWorksheet worksheet = workbook.Worksheets[0];

                        //Exports Data from the data table to the excel sheet. You can also export and entity.
                        worksheet.ImportDataTable(GetDataTableFromGridView(Gridview), true, 1, 1, true);

                        // The style is applied once the data is in place, because UsedRange covers
                        // only cells that already hold data.
                        worksheet.UsedRange.CellStyleName = "WrapTextOff";

                        //To autofit the columns, so that values are clearly visible.
                        worksheet.UsedRange.AutofitColumns();
                       
                        (worksheet.Rows[0].CellStyle).ColorIndex = ExcelKnownColors.Grey_25_percent;
                        
                        //Saves the generated file.
                        workbook.SaveAs(FileName);
                        // The workbook is saved to FileName before it is closed; a save failure
                        // skips Close and is caught below.
                        workbook.Close();
                        }
					}else	// We are doing HTML or XML or Text
					{
						// The provider is chosen from the export type and disposed when the link
						// has finished.
						using(DevExpress.XtraExport.IExportProvider provider = this.GetExportProviderFromType(exportType))
						{
							BaseExportLink	link = Gridview.CreateExportLink(provider);
							// The progress handler pumps UI messages while ExportTo runs on the UI
							// thread.
							link.Progress		+= new DevExpress.XtraGrid.Export.ProgressEventHandler(this.link_Progress);
							link.ExportTo(true);
							// The handler is detached after the export so the link holds no
							// reference to this object.
							link.Progress		-= new DevExpress.XtraGrid.Export.ProgressEventHandler(this.link_Progress);
						}
					}
				}catch(Exception exc)
				{
					// Only the exception message is kept; the error reaches the UI through
					// ExportComplete, not as a thrown exception.
					tce.Errors		= exc.Message;
					tce.HasErrors	= true;
				}
				// FileName is reported even when the export failed.
				tce.FileName	= FileName;
				// ExportComplete fires only once until ResetExportedFlag clears the flag; later
				// exports finish without notice.
				if(!this.HasExported)
				{
					//Throw export complete method
                    this.OnExportComplete(this, tce);
					this.HasExported   = true;
				}
			}

		}
		#endregion

		#region link_Progress
		/// <summary>
		/// Runs for each progress report during a grid export link. DoEvents processes pending
		/// window messages so the form keeps painting while the export holds the UI thread.
		/// </summary>
		private void link_Progress(object sender, DevExpress.XtraGrid.Export.ProgressEventArgs e)
		{
			System.Windows.Forms.Application.DoEvents();
		}
		#endregion

		#region GetDataTableFromGridView
		/// <summary>
		/// Builds a detached table of everything the user sees: one string column per visible
		/// column, in visible order, and one row per data row holding each cell's display text.
		/// </summary>
		private DataTable GetDataTableFromGridView(DevExpress.XtraGrid.Views.Grid.GridView gridView)
		{
			DataTable table = new DataTable();
			foreach (GridColumn col in (gridView.VisibleColumns))
			{
				// Every column is typed as String and named after the column's FieldName; two
				// visible columns with the same FieldName make Columns.Add throw a
				// DuplicateNameException. The grid caption is kept as the column caption.
				DataColumn column = table.Columns.Add(col.FieldName, typeof(String));
				column.Caption = col.Caption;
			}

			// Row handles 0 to DataRowCount - 1 are read, so only data rows are copied.
			for (int i = 0; i < gridView.DataRowCount; ++i)
			{
				DataRow row = table.NewRow();
				foreach(GridColumn col in (gridView.VisibleColumns))
				{
					// Display text is used rather than the raw value, so the sheet shows the
					// values as formatted in the grid.
					row[col.FieldName] = gridView.GetRowCellDisplayText(i, col);
				}
				table.Rows.Add(row);
			}
			return table;
		}
		#endregion		
		#region GetExportProviderFromType
		/// <summary>
		/// Maps HTML, Text and XML to their DevExpress providers, each writing to FileName.
		/// </summary>
		IExportProvider GetExportProviderFromType(jaltaRen.Helpers.DevExpressGridView.ExportTypes.ExportType exportType) 
		{
			IExportProvider provider = null;
			
			switch(exportType)
			{
				case ExportType.HTML:
					provider = new DevExpress.XtraExport.ExportHtmlProvider(FileName);
					break;
				case ExportType.Text:
					provider = new DevExpress.XtraExport.ExportTxtProvider(FileName);
					break;
				case ExportType.XML:
					provider = new ExportXmlProvider(FileName);
					break;
			}
			// Any other type, including MSExcel, which export handles separately, returns null.
			return provider;
		}
		#endregion
		#endregion
	}
}
