using System.Reactive.Linq;
using MassTransit;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.Routing.Common;
using Elderix.Routing.Common.MediaProviders;
using Elderix.Routing.Common.Routing;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Data;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.FreeSwitch.MediaProvider
{
    public partial class FreeSwitchMediaProvider : VoiceMediaProvider, IFreeSwitchActions, IVoiceActions,
        IInteractiveActions, IRoutingActions, Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context, Consumes<WorkItemNativePhoneMessage>.Context, Consumes<Dtmf>.All
    {
        #region Instance Fields

        #endregion Instance Fields

        #region Public Methods

        #region Routing Actions

        #endregion Routing Actions

        #region Interactive Actions
        #endregion Interactive Actions

        #region Voice Actions

        #endregion Voice Actions

        #region FreeSwitch Actions

        #endregion FreeSwitch Actions

        #endregion Public Methods

        #region Private Methods

        #endregion Private Methods
    }
}
