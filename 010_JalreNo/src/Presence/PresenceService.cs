/*
 * Wraps the generated presence service, passing its construction parameters unchanged to the base.
 */
namespace JalreNo.Presence {
    public class PresenceService : JalreNo.Presence.Generated.PresenceService
    {

        public PresenceService(CloudLinkParams param) : base(param)
        {
        }
    }
}
