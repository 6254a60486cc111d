/*
 * Read-only recorder configuration as a tree: one group of logical recorders, each with an Id and
 * physical recorders given by IP address, user name and password, plus the supported CTI features.
 */
using System.Collections.Generic;

namespace BrariTo.Config
{
    public interface IRecorderConfig
    {
        IRecorderGroup Recorders { get; }

        CTI.CTICmds.CTI_SUPPORTED_FEATURES SupportedFeatures { get; }
    }

    public interface IRecorderGroup
    {
        List<ILogicalRecorder> LogicalRecorders { get; }
    }

    public interface ILogicalRecorder
    {
        List<IPhysicalRecorder> PhysicalRecorders { get; }
        int Id { get; }
    }

    public interface IPhysicalRecorder
    {
        string IpAddress { get; }
        string UserName { get; }
        string Password { get; }
    }
}
