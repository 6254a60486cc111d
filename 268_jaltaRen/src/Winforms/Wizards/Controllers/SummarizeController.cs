/*
 * Wizard controller for summarization: it asks its SummarizeState for the media servers, starts a
 * summarize run with a request it builds, and cancels the run through the reporting data service.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.WinForms.Wizards.States;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using jaltaRen.Configuration.EnterpriseServices.Client.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client;

namespace jaltaRen.WinForms.Wizards.Controllers
{
    public class SummarizeController : ControllerBase
    {
        public SummarizeController( Navigator navigator )
            : base( navigator ) { }

        #region Protected Properties

        protected new SummarizeState State
        {
            get
            {
                return base.State as SummarizeState;
            }
        } 
        #endregion

        public void StartGetMediaServers()
        {
            Logger.Log(Level.VERBOSE, "SummarizeController:StartGetEnterpriseData");
            State.GetMedias();
        }


        /// <summary>
        /// The state is updated before the request is built and handed to it; every request built
        /// here carries the tag "manual" along with the chosen media IDs, date range and OAI flag.
        /// </summary>
        public void StartSummarize(Guid[] mediaServerIDS, DateTime startDate, DateTime endDate, bool summarizeOAIData)
        {
            Logger.Log(Level.VERBOSE, "SummarizeController:StartSummarize");
            State.UpdateSummarizeState( );

            StartSummarizeRequest req = new StartSummarizeRequest()
            {
                Medias = mediaServerIDS,
                StartDate = startDate,
                EndDate = endDate,
                SummarizeOAIData = summarizeOAIData,
                Tag = "manual"
            };

            State.StartSummarize( req );
        }


        /// <summary>
        /// Sends the cancel asynchronously and marks the state canceled once the server reply
        /// arrives without error.
        /// </summary>
        public void CancelSummarize()
        {
            Logger.Log(Level.VERBOSE, "SummarizeController:CancelSummarize");

            // A new data service is created for each cancel.
            DataService srv = ServiceFactory.Reporting.CreateDataService();

            // The ticket sent is the state's TicketID, so the cancel targets the run that the
            // state is tracking.
            CancelSummarizeRequest req = new CancelSummarizeRequest()
            {
                Ticket = State.TicketID
            };

            // The callback runs on a pool thread and ends the cancel call; any failure, including
            // one from the state's handlers once the form has closed, is logged there.
            ServiceCall<CancelSummarizeRequest, CancelSummarizeResponse> CancelSummarize = srv.CancelSummarize;
            CancelSummarize.BeginInvoke(req, ar =>
            {
                try
                {
                    CancelSummarize.EndInvoke(ar).CheckErrorsAndThrow();
                    State.CancelSummarize( "Canceled by user." );
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "SummarizeController:CancelSummarize - {0}", ex);
                }
            }, null);
        }
    }
}
