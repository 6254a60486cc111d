namespace Elderix.Routing.Common.WorkflowExtensions
{
    /// <summary>
    /// Create methods build new extensions, while Get methods return the wait extension for one
    /// specific wait activity.
    /// </summary>
    public interface IAcdRouterExtensionFactory
    {
        /// <summary>
        /// The returned router extension also exposes the shared RoutingEvents collection.
        /// </summary>
        IConversationRouterExtension CreateAcdRouterExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IOfferToAgentGroupExtension"/> class.
        /// </summary>
        /// <returns></returns>
        IOfferToAgentGroupExtension CreateOfferToAgentGroupExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IOfferToAgentExtension"/> class.
        /// </summary>
        /// <returns></returns>
        IOfferToAgentExtension CreateOfferToAgentExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IHttpPostExtension"/> class.
        /// </summary>
        /// <returns></returns>
        IHttpPostExtension CreateHttpPostExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForHangup.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForHangupExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForHold.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForHoldExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForInvite.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForInviteExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForMerge.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForMergeExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForPick.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForPickRequestExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForPreAnnounce.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForPreAnnounceExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForRemoveHold.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForRemoveHoldExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForAnswer.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForAnswerExtension();

        /// <summary>
        ///  Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForTransferParkedCall.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForTransferParkedCallExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForRecallParkedCall.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForRecallParkedCallExtension();

        /// <summary>
        /// Initializes a new instance of the <see cref="IWaitExtension"/> class for WaitForDtmf.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForDtmfExtension();

        /// <summary>
        /// Wait for queue exit extension.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForQueueExitExtension();

        /// <summary>
        /// Wait for perform conference action.
        /// </summary>
        /// <returns></returns>
        IWaitExtension GetWaitForPerformConferenceActionExtension();
    }
}
