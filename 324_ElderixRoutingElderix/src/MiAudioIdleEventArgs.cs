/*
 * Carries no payload; subscribers learn only that this event type fired.
 */
using System;

namespace Elderix.Routing.Elderix
{
    public class MiAudioIdleEventArgs : EventArgs
    {
        public MiAudioIdleEventArgs()
        {

        }
    }
}
