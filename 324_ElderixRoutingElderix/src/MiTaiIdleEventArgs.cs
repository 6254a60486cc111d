/*
 * Payload-free event arguments, distinguished from the others only by type.
 */
using System;

namespace Elderix.Routing.Elderix
{
    public class MiTaiIdleEventArgs : EventArgs
    {
        public MiTaiIdleEventArgs()
        {

        }
    }
}
