/*
 * Open-media token constants and a table pairing each of the six bracketed tokens with a fixed
 * Guid. Lookups are ordinal and ignore case, and Category is left out of the table.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Variable
{
    public static class OpenMediaVariableConstants
    {
        public const string Category = "OpenMedia";
        public const string TargetUri = "<<TargetUri>>";
        public const string TargetUriEmbedded = "<<TargetUriEmbedded>>";
        public const string PreviewUrl = "<<PreviewUrl>>";
        public const string HistoryUrl = "<<HistoryUrl>>";
        public const string OpenMediaPropertyBag = "<<OpenMediaPropertyBag>>";
        /// <summary>
        /// The token carries the "OpenMedia" prefix, so it does not clash with the chat
        /// "&lt;&lt;DestinationQueue&gt;&gt;" key once all tables are merged into one dictionary.
        /// </summary>
        public const string OpenMediaDestinationQueue = "<<OpenMediaDestinationQueue>>";

        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase) 
        {
            {TargetUri          , new Guid("CF9A1B1C-DD79-410B-9692-ACF8CDF59900")},
            {TargetUriEmbedded  , new Guid("18D4F0C8-EF9E-42D2-838D-0F29E27D7899")},
            {PreviewUrl         , new Guid("8E140248-AEEA-4860-ABF9-B45D744EBA8B")},
            {HistoryUrl         , new Guid("DCAD2555-831F-4EAC-B728-38F176BC3B83")},
            {OpenMediaPropertyBag         , new Guid("299BE49F-85BE-4F23-A0F3-F34C9AB55694")},
            {OpenMediaDestinationQueue         , new Guid("5CDBB683-6E47-4CD4-8955-B732B08016E9")}
        };
    }
}
