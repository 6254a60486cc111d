/*
 * Chat token constants and their id table. Each token is a placeholder string wrapped in double
 * angle brackets, and CallVariableMapping pairs each of the fifteen tokens with a fixed Guid.
 * VariableConstants merges this table with the other media tables into one lookup, so a token here
 * must not match a token from another table.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Workflow.Common.Variable
{
    public static class ChatVariableConstants
    {
        public const string Category = "Chat";
        public const string Username = "<<Username>>";
        public const string Room = "<<Room>>";
        public const string Topic = "<<Topic>>";
        public const string DestinationQueue = "<<DestinationQueue>>";
        public const string InviteCode = "<<InviteCode>>";
        /// <summary>
        /// The constant name differs from its token text; lookups go by the token
        /// "&lt;&lt;IpAddress&gt;&gt;", not by the name ChatterIpAddress.
        /// </summary>
        public const string ChatterIpAddress = "<<IpAddress>>";
        public const string Url = "<<Url>>";
        public const string RequestChatTranscript = "<<RequestChatTranscript>>";
        public const string TranscriptFromEmailAddress = "<<TranscriptFromEmailAddress>>";
        public const string Transcript = "<<Transcript>>";
        public const string IsAbandoned = "<<IsAbandoned>>";
        public const string HttpReferrer = "<<HTTPReferrer>>";
        public const string ChatPropertyBag = "<<ChatPropertyBag>>";
        public const string ShowDayOfWeek = "<<ShowDayOfWeek>>";
        public const string Language = "<<Language>>";

        /// <summary>
        /// Keys compare ordinally while ignoring case, so "&lt;&lt;username&gt;&gt;" and
        /// "&lt;&lt;Username&gt;&gt;" find the same Guid. Category is not a key. A second key that
        /// differs only in case makes the initializer's Add throw when the type first initializes.
        /// </summary>
        public static Dictionary<string, Guid> CallVariableMapping = new Dictionary<string, Guid>(StringComparer.OrdinalIgnoreCase) 
        {
            {Username               , new Guid("2A0A8536-17A6-4136-95C5-25336437ABE0")},
            {Room                   , new Guid("B3A9A428-F346-482A-BCDB-4ED91C849FFE")},
            {Topic                  , new Guid("4D187C05-9AD1-4BAD-933D-F8149399A947")},
            {DestinationQueue       , new Guid("CE61248F-932A-47D3-BED3-1A1AD129D5F7")},
            {InviteCode             , new Guid("0353EB0D-B94C-4C1E-99F5-7FA9690AAE33")},
            {ChatterIpAddress       , new Guid("24A759EB-08AC-468D-9F69-C4CB7744280B")},
            {Url                    , new Guid("158709B9-CCF0-4123-8DA2-3C2AA7A53445")},
            {RequestChatTranscript  , new Guid("38F48B64-EAC6-4502-9E1F-0ED87BA80678")},
            {Transcript             , new Guid("4519766a-f344-4fa6-88cd-da0cacd37c2c")},
            { TranscriptFromEmailAddress, new Guid("6c4bb984-fda9-44af-a37b-0148842db81d") },
            { IsAbandoned             , new Guid("01f7add7-cf06-41eb-ba23-829717ab7b78")},
            {HttpReferrer           , new Guid("22FD25F3-D3ED-4F89-A07A-8CEA44FF65F5")},
            {ChatPropertyBag        , new Guid("19EE41D2-8719-417C-AB74-95BD956CCC09")},
            {ShowDayOfWeek          , new Guid("D2C9744F-01CC-4BAC-B6E8-AFB39E540AB6")},
            {Language , new Guid("0F6901AF-BC42-4866-A50A-88F84CA18706")}
        };
    }
}
