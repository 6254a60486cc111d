using System.Runtime.InteropServices;

namespace BrariTo.CTI
{
    // The commands whose structures CTICmds.cs sizes but does not declare. Their data layouts are
    // not in this source: each is declared without fields (the header alone is sent), and nothing
    // here reads their sizes.
    public static partial class CTICmds
    {
        /// Processor alive.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_ALIVE { }

        /// What we're all waiting for?
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_READY { }

        /// Request the server's channel names.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_REQUEST_CHAN_NAMES { }

        /// Clear the server's resource assignments.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CLEAR_RESOURCE_ASSIGNMENTS { }

        /// Request for Motorola Resources.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_REQUEST_MOTOROLA_RESOURCES { }

        /// RTP RAM Ready.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_RTP_RAM_READY { }

        /// Clear RTP Channel List.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_RTP_CLEAR_CHANNELS { }

        /// Clear the RTP ports.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct CTICMD_CLEAR_PORTS { }

        /// End all CTI-only calls.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct INTCMD_END_ALL_CTIONLY_CALLS { }

        /// End all CallVision calls.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct INTCMD_END_ALL_CALLVISION_CALLS { }

        /// End all Motorola calls.
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct INTCMD_END_ALL_MOTOROLA_CALLS { }
    }
}
