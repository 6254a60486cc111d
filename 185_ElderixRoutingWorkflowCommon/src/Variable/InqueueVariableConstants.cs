/*
 * Inqueue token constants and a case-insensitive table giving each of the eight bracketed tokens a
 * fixed Guid. The table is merged into VariableConstants.CallVariableMapping.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Variable
{
    /// <summary>
    /// Unlike the other token holders, this class is not static, so it can be instantiated,
    /// although every member is static.
    /// </summary>
    public class InqueueVariableConstants
    {
        public const string Category = "Inqueue";
        public const string DurationInQueue = "<<DurationInQueue>>";
        public const string DurationInSystem = "<<DurationInSystem>>";
        public const string PositionInQueue = "<<PositionInQueue>>";
        /// <summary>
        /// The member is named Priority, but its token is "&lt;&lt;InqueuePriority&gt;&gt;", which
        /// keeps it apart from the email "&lt;&lt;Priority&gt;&gt;" key when the tables are merged.
        /// </summary>
        public const string Priority = "<<InqueuePriority>>";
        public const string ServiceLevelCountDown = "<<ServiceLevelCountDown>>";
        public const string TimeOfferedToQueue = "<<TimeOfferedToQueue>>";
        public const string TimeOfferedToSystem = "<<TimeOfferedToSystem>>";
        public const string TransferCount = "<<TransferCount>>";

        /// <summary>
        /// Category is not a key, so a lookup of "Inqueue" misses.
        /// </summary>
        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase) 
        {
            {DurationInQueue                 , new Guid("7840f80f-e59a-4990-93b3-f01ec8d4b465")},
            {DurationInSystem                , new Guid("fb6cff2d-0275-4e5e-937d-4f70be9cb55a")},
            {PositionInQueue                 , new Guid("754e643f-2ec5-4d9c-8633-ea52fc5cf069")},
            {Priority                        , new Guid("f068f941-a4af-4af8-9306-d49bf1a3ace9")},
            {ServiceLevelCountDown           , new Guid("43f6cfd4-bff3-438f-bd8f-ba7e95efd008")},
            {TimeOfferedToQueue              , new Guid("f9efe1de-41f1-4aff-956e-9cfda1f480e6")},
            {TimeOfferedToSystem             , new Guid("fe8bfbe2-04b4-48aa-9bfb-79e677e8b0e2")},
            {TransferCount                   , new Guid("f559b3d4-3354-4f89-b58b-a85d96598e18")}
        };
    }
}
