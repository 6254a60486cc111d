/*
 * Groups presence states by channel, plus an aggregate state. Voice holds a list, so several voice
 * states can be kept, while each of the other channels holds one.
 */
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class Presentity : Resource
    {

        public PresenceStateModel Aggregate { get; set; }
        public List<PresenceStateModel> Voice { get; set; }
        public PresenceStateModel Email { get; set; }
        public PresenceStateModel Sms { get; set; }
        public PresenceStateModel OpenMedia { get; set; }
        public PresenceStateModel Chat { get; set; }
    }
}
