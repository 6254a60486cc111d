/*
 * Fixed names of system call variables, each wrapped in << and >>, plus two lookup tables built
 * once when the type initializes. CallVariableMapping gives every name a fixed Guid.
 * CallVariableToCallInfoStreamTypeMapping covers only five names and maps each to the text of a
 * CallInfoStreamType member. Reading a const never runs the static constructor; only the first use
 * of a dictionary does.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace jaltaRen.Ivr.Common
{
    public class SystemVariableConstants
    {
        /// <summary>
        /// Every variable name below starts with SysPrefix and ends with SysSuffix; new entries
        /// should keep that form.
        /// </summary>
        public const string SysPrefix = "<<";
        public const string SysSuffix = ">>";

        public const string CategorySystem = "System";

        public const string NameANI = "<<ANI>>";
        public const string NameDNIS = "<<DNIS>>";
        public const string NameRedirect = "<<Redirect>>";
        public const string NameHuntGroup = "<<HuntGroup>>";
        public const string NameCallerName = "<<CallerName>>";
        /// <summary>
        /// The stored text reads LastRecordingFilename although the constant is named
        /// NameLastRecordedFilename; lookups use the text.
        /// </summary>
        public const string NameLastRecordedFilename = "<<LastRecordingFilename>>";
        public const string NameLastCollectedDigits = "<<LastCollectedDigits>>";
        public const string NameLastQueryResult = "<<LastQueryResult>>";
        public const string NameLanguage = "<<Language>>";
        public const string NameLastMenuCollectedDigits = "<<LastMenuCollectedDigits>>";
        /// <summary>
        /// These constants lack the Name prefix but are variable names of the same form and are
        /// mapped below like the rest.
        /// </summary>
        public const string UpiqPrompt = "<<UpiqPrompt>>";
        public const string UpiqPosition = "<<UpiqPosition>>";
        public const string CallID = "<<CallID>>";
        public const string ManagementCollectedDigits = "<<ManagementCollectedDigits>>";
        public const string NameCallbackPreferredDateTime = "<<CallbackPreferredDateTime>>";
        public const string CallReceivedTime = "<<CallReceivedTime>>";
        public const string GlobalCallId = "<<GlobalCallId>>";
        public const string LastWavePlayedDuration = "<<LastWavePlayedDuration>>";

        public const string Now = "<<Now>>";
        public const string Today = "<<Today>>";
        public const string LastException = "<<LastException>>";


        public const string LastWaveFilePlayed = "<<LastWaveFilePlayed>>";
        public const string LastDeviceState = "<<LastDeviceState>>";
        public const string PortDN = "<<PortDN>>";

        /// <summary>
        /// Keys are compared with the default case-sensitive string comparer, so a name must match
        /// the constant's text exactly, including the markers.
        /// </summary>
        public static Dictionary<string, Guid> CallVariableMapping;
        public static Dictionary<string, string> CallVariableToCallInfoStreamTypeMapping;

        /// <summary>
        /// Runs once, before either dictionary is first used. Dictionary.Add throws on a repeated
        /// key, so a name listed twice makes type initialization fail, and every later access then
        /// throws TypeInitializationException; a malformed Guid literal has the same effect.
        /// </summary>
        static SystemVariableConstants()
        {
            CallVariableMapping = new Dictionary<string, Guid>();
            CallVariableToCallInfoStreamTypeMapping = new Dictionary<string, string>();
            // The literals mix upper and lower case, which Guid parsing accepts.
            CallVariableMapping.Add(NameANI, new Guid("509C0962-412F-448F-83BE-A19833916BE0"));
            CallVariableMapping.Add(NameDNIS, new Guid("30A21F63-D7CC-4A0A-BCB9-CAD7704CE0F6"));
            CallVariableMapping.Add(NameRedirect, new Guid("2FA13966-0610-4966-9E0D-6FEAD2CB84DA"));
            CallVariableMapping.Add(NameHuntGroup, new Guid("472588DC-F33C-4E7D-A45B-E11434598605"));
            CallVariableMapping.Add(NameCallerName, new Guid("05294304-4F65-4177-8841-D5A88FFF0C07"));
            CallVariableMapping.Add(NameLastRecordedFilename, new Guid("DD57A04B-3DBF-4A26-BDAC-9B58A4C40DBF"));
            CallVariableMapping.Add(NameLastCollectedDigits, new Guid("7EBC1CA3-35AF-407B-AA30-B75A5FE267A5"));
            CallVariableMapping.Add(NameLastQueryResult, new Guid("36A98C47-DBF5-4F1D-A439-B52CA28B6E88"));
            CallVariableMapping.Add(NameLanguage, new Guid("0F6901AF-BC42-4866-A50A-88F84CA18706"));
            CallVariableMapping.Add(NameLastMenuCollectedDigits, new Guid("7745F60C-ED87-4014-9CBD-16CA393AE695"));
            CallVariableMapping.Add(UpiqPrompt, new Guid("4cbd2939-5b2e-4c8f-a34b-4372f6e0a809"));
            CallVariableMapping.Add(UpiqPosition, new Guid("F49B9BED-58D7-4B1E-8DA4-5953B4AC4D92"));
            CallVariableMapping.Add(CallID, new Guid("EB90C417-3B35-4891-A905-DCEFF2D7D5B0"));
            CallVariableMapping.Add(ManagementCollectedDigits, new Guid("3EB9F304-2C80-4562-BE44-373F42BFA6A5"));
            CallVariableMapping.Add(NameCallbackPreferredDateTime, new Guid("F069C08A-39E3-4D7C-A068-E77EA4078D1E"));
            CallVariableMapping.Add(CallReceivedTime, new Guid("5DC378C0-BF8C-431F-818C-CAA3B3DBEB38"));
            CallVariableMapping.Add(GlobalCallId, new Guid("35F8193E-1833-4B65-87F1-6E5E4951A937"));
            CallVariableMapping.Add(LastWavePlayedDuration, new Guid("43FAB6AF-7C5C-4AB1-8A91-5E44C4285557"));

            CallVariableMapping.Add(Now, new Guid("79072940-E60F-4879-9546-D24E3FEC21B8"));
            CallVariableMapping.Add(Today, new Guid("46884750-961D-4ED4-97E1-CBCA87AF117A"));
            CallVariableMapping.Add(LastException, new Guid("70d218ec-89f0-40f0-82cd-d62de2604bd8"));

            CallVariableMapping.Add(LastWaveFilePlayed, new Guid("ecadddb3-8918-4cd5-ab16-9f1772ce213d"));
            CallVariableMapping.Add(LastDeviceState, new Guid("8817634f-9c1e-440f-aaaf-09cf1d1aa707"));
            CallVariableMapping.Add(PortDN, new Guid("dc4b675d-b0eb-4ddb-8644-4db4a25dc75c"));

            // Only these five names have a stream type, and a lookup for any other name finds no
            // entry. Values are the enum member names as text, for example "PFANI".
            CallVariableToCallInfoStreamTypeMapping.Add(NameANI, jaltaRen.Lookup.CallInfoStreamType.PFANI.ToString());
            CallVariableToCallInfoStreamTypeMapping.Add(NameDNIS, jaltaRen.Lookup.CallInfoStreamType.PFDNIS.ToString());
            CallVariableToCallInfoStreamTypeMapping.Add(NameCallerName, jaltaRen.Lookup.CallInfoStreamType.PFCALLERNAME.ToString());
            // Last collected digits map to the PFCOLLECTEDINFO stream type, not to a type of their
            // own name.
            CallVariableToCallInfoStreamTypeMapping.Add(NameLastCollectedDigits, jaltaRen.Lookup.CallInfoStreamType.PFCOLLECTEDINFO.ToString());
            CallVariableToCallInfoStreamTypeMapping.Add(NameLastQueryResult, jaltaRen.Lookup.CallInfoStreamType.LastQueryResult.ToString());

        }
    }
}
