/*
 * Empty event arguments; handlers receive no fields beyond the EventArgs base.
 */
using System;

namespace Elderix.Routing.Elderix
{
    public class MiAudioRingingEventArgs : EventArgs
    {
        public MiAudioRingingEventArgs()
        {

        }
    }
}
