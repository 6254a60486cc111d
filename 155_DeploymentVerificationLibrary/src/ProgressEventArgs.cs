/*
 * Carries a zero-based position and a total count for progress events.
 */
using System;

namespace DeploymentVerificationLibrary
{
    public class ProgressEventArgs : System.EventArgs
    {
        public int PositionInProgress { get; set; }
        public int TotalPositions { get; set; }
    }
}
