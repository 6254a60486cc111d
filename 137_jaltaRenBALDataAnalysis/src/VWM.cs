/*
 * Defines VWM subclasses of the reporting request types, and a static helper that turns them into
 * data contract XML and back. The static constructor pairs each VWM class with the VWMMessages
 * member of the same name. It throws if any class has no matching member, so the type cannot be
 * used until the two lists agree. ParseRecord takes the root element name from the start of the
 * XML and looks it up in the name-to-type map to pick the deserializer. SerializeDataContract
 * writes through VWMBALResolver, which gives the base request types their VWM names. ToEnum and
 * GetTimeStampUTC dispatch on the exact runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Common.Reporting.Voice;
using Elderix.Routing.Common.Reporting.Conditions;
using Elderix.Routing.Common.Reporting.Data;
using Elderix.Routing.Common.Reporting.Voice.Callbacks;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>
    /// defines implementations for the VWM data contracts
    /// replaces default data contracts with known serializable classes using the DataContractResolver
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(VWMPort))]
    [KnownType(typeof(global::Elderix.Routing.Common.Reporting.Voice.DeviceReportingDataRequest))]
    public class VWMPort : DeviceReportingDataRequest
    {
        /// <summary>
        /// port typed Child references
        /// </summary>
        [IgnoreDataMember]
        public Guid Child { get; set; }

        /// <summary>
        /// port typed Parents references
        /// </summary>
        [IgnoreDataMember]
        public Guid Parent { get; set; }
    }

    /// <summary>
    /// Callback queue request with a typed queue reference. The reference is marked
    /// IgnoreDataMember, so it is left out of the XML.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(VWMQueue))]
    [KnownType(typeof(global::Elderix.Routing.Common.Reporting.Voice.Callbacks.CallbackQueueReportingDataRequest))]
    public class VWMQueue : CallbackQueueReportingDataRequest
    {
        /// <summary>
        /// callback queue typed reference
        /// </summary>
        [IgnoreDataMember]
        public Queue CallbackQueue { get; set; }
    }

    /// <summary>
    /// Callback agent event request that carries a typed Agent reference, also left out of
    /// serialization.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(VWMAgent))]
    [KnownType(typeof(global::Elderix.Routing.Common.Reporting.Voice.Callbacks.CallbackAgentEventReportingDataRequest))]
    public class VWMAgent : CallbackAgentEventReportingDataRequest
    {
        /// <summary>
        /// agent typed reference
        /// </summary>
        [IgnoreDataMember]
        public Agent Agent { get; set; }

        /// <summary>
        /// Typed queue reference for the agent event, excluded from the XML like Agent.
        /// </summary>
        [IgnoreDataMember]
        public Queue CallbackQueue { get; set; }
    }

    /// <summary>
    /// Adds no members; the subclass gives condition requests a VWM name, so they can be found in
    /// VWMMessageTypes and mapped to VWMMessages.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(VWMCondition))]
    [KnownType(typeof(global::Elderix.Routing.Common.Reporting.Conditions.ConditionReportingDataRequest))]
    public class VWMCondition : ConditionReportingDataRequest
    {
    }

    /// <summary>
    /// Device data event with a typed Extn reference, excluded from the XML.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://www.jaltaren.com/ivr")]
    [KnownType(typeof(VWMPhone))]
    [KnownType(typeof(global::Elderix.Routing.Common.Reporting.Data.DeviceDataEventArgs))]
    public class VWMPhone: DeviceDataEventArgs
    {
        /// <summary>
        /// port typed Extn property
        /// </summary>
        [IgnoreDataMember]
        public Extn Extn { get; set; }
    }

    /// <summary>
    /// VWM message helper, exposes common functionality needed for a minimal context BAL for the Elderix VWM data contracts
    /// </summary>
    public static class VWM
    {
        /// <summary>
        /// provide serializable data contracts for VWM messages and add the read
        /// ability for each contract given to the serializer.
        /// </summary>
        /// <typeparam name="T">The VWM message type to parse</typeparam>
        /// <param name="dataContract">An instance of a VWM message of type T</param>
        /// <returns>String containing a valid xml message</returns>
        public static string SerializeDataContract<T>(object dataContract)
        {
            // Stays null if serialization throws, so callers get null and an error log entry
            // instead of an exception.
            string message = null;
            try
            {
                // The serializer is built for T with no extra known types and no object graph size
                // limit. It does not preserve object references, and it uses the shared resolver.
                DataContractSerializer serializer = new DataContractSerializer(typeof(T), null, int.MaxValue, false, false, null, resolver);
                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, dataContract);
                    // The stream is rewound after writing; without this, ReadToEnd would start at
                    // the end and return an empty string.
                    ms.Position = 0;

                    using (StreamReader reader = new StreamReader(ms, Encoding.UTF8))
                    {
                        message = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "Error serializing VWM data contract " + e);
            }

            return message;
        }

        /// <summary>
        /// Changes only how names are written: the five base reporting types are written under
        /// their VWM names in the shared namespace. All other types, and all reading, are left to
        /// the default resolver.
        /// </summary>
        public class VWMBALResolver : DataContractResolver
        {
            public override bool TryResolveType(
                Type dataContractType,
                Type declaredType,
                DataContractResolver knownTypeResolver,
                out XmlDictionaryString typeName,
                out XmlDictionaryString typeNamespace)
            {
                // The lookup needs an exact type match, so the VWM subclasses themselves are not
                // in the map and go to the default resolver.
                if (typeToName.ContainsKey(dataContractType))
                {
                    XmlDictionary dictionary = new XmlDictionary();

                    typeName = dictionary.Add(typeToName[dataContractType]);
                    typeNamespace = dictionary.Add("http://www.jaltaren.com/ivr");

                    return true;
                }
                else
                {
                    // Null is passed as the inner resolver argument, so the default resolver does
                    // not call back into this one.
                    return knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace);
                }
            }

            public override Type ResolveName(
                string typeName,
                string typeNamespace,
                Type declaredType,
                DataContractResolver knownTypeResolver)
            {
                return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            }

            /// <summary>
            /// Keyed by the base request types, with the VWM class names as values.
            /// </summary>
            private static Dictionary<Type, string> typeToName = new Dictionary<Type, string>()
            {
                {typeof(DeviceReportingDataRequest),"VWMPort"},
                {typeof(CallbackQueueReportingDataRequest),"VWMQueue"},
                {typeof(CallbackAgentEventReportingDataRequest),"VWMAgent"},
                {typeof(ConditionReportingDataRequest),"VWMCondition"},
                {typeof(DeviceDataEventArgs),"VWMPhone"}
            };
        }

        /// <summary>
        /// Member names must equal the VWM class names, which the static constructor checks.
        /// UnknownMessageType (0) is what ToEnum returns for any type that is not mapped.
        /// </summary>
        public enum VWMMessages
        {
            UnknownMessageType = 0,
            VWMPort,
            VWMCondition,
            VWMQueue,
            VWMAgent,
            VWMPhone
        }

        private static VWMBALResolver resolver = new VWMBALResolver();

        /// <summary>
        /// Every type listed here must have a distinct short name, because ToDictionary below
        /// throws on a duplicate key.
        /// </summary>
        private static Type[] VWMMessageTypes = new Type[]
        {
            typeof(VWMPort),
            typeof(VWMCondition),
            typeof(VWMQueue),
            typeof(VWMAgent),
            typeof(VWMPhone)
        };

        private static readonly Dictionary<Type, VWMMessages> VWMMessageTypeToEnumMap = new Dictionary<Type, VWMMessages>();
        /// <summary>
        /// The key is the part of the full type name after its last dot, for example
        /// jaltaRen.BAL.DataAnalysis.VWMPort gives VWMPort.
        /// </summary>
        private static readonly Dictionary<string, Type> VWMMessageNameToTypeMap = VWMMessageTypes.ToDictionary(type => type.FullName.Split('.').Last());

        static VWM()
        {
            // Removes the enum names from the set of class names, so anything left over is a class
            // that has no VWMMessages member.
            var unmatchedMessages = new HashSet<string>(VWMMessageNameToTypeMap.Keys.ToList());
            unmatchedMessages.ExceptWith(Enum.GetNames(typeof(VWMMessages)));

            if (unmatchedMessages.Count != 0)
            {
                // An exception thrown here makes the first use of VWM fail with a
                // TypeInitializationException.
                throw new Exception("error initializing VWMMessageTypeToEnumMap");
            }

            // it's too tedious to maintain two dictionaries so everything is powered by one.
            // and we need this map for actual use.. so then it's nice to have the other available.
            var enumDatabase = EnumToNameValueMap<VWMMessages>();
            foreach (string key in VWMMessageNameToTypeMap.Keys)
            {
                // The lookup cannot miss, because the check above has already proven that every
                // key has an enum member of the same name.
                VWMMessageTypeToEnumMap.Add(VWMMessageNameToTypeMap[key], enumDatabase[key]);
            }
        }

        /// <summary>
        /// Builds a name-to-value map by pairing index i of GetNames with index i of GetValues,
        /// which list members in the same order.
        /// </summary>
        private static Dictionary<string, T> EnumToNameValueMap<T>()
        {
            String[] messageTypeNames = Enum.GetNames(typeof(T));
            Array messageTypeValues = Enum.GetValues(typeof(T));
            var map = new Dictionary<string, T>();

            for (int i = 0; i < messageTypeNames.Length; i++)
            {
                map.Add(messageTypeNames[i], (T)messageTypeValues.GetValue(i));
            }

            return map;
        }

        /// <summary>
        /// Types are matched exactly, so a base reporting type or any other subclass gives
        /// UnknownMessageType.
        /// </summary>
        public static VWMMessages ToEnum(Type vwmMessageType)
        {
            if (!VWMMessageTypeToEnumMap.ContainsKey(vwmMessageType))
            {
                return VWMMessages.UnknownMessageType;
            }
            return VWMMessageTypeToEnumMap[vwmMessageType];
        }

        private static string SubstringSafe(string text, int startIndex, int length)
        {
            // The start is clamped to at least 0, and the length is clamped to at most the whole
            // string.
            return text.Substring(System.Math.Max(startIndex, 0), System.Math.Min(text.Length, length));
        }

        private static string GetTypeName(string xml)
        {
            string typeName = string.Empty;

            // Null input is turned into an empty string so that the IndexOf calls below can run on
            // it.
            if (string.IsNullOrEmpty(xml))
            {
                xml = string.Empty;
            }

            // We can safely rely on the fact that any valid VWM report for a report card or a callback event report or a routed A/P user will
            // always contain a type attribute as the *first* attribute in the definition between the first { < > } 
            if(xml.IndexOf(' ')-1 < 0)
            {
                // Reached when the text has no space (IndexOf gives -1) or starts with one
                // (IndexOf gives 0). An empty name is returned, and it matches no VWM type.
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Critical,
                  new jaltaRen.Framework.Common.Logging.Token(typeof(VWM)),
                  string.Format("{0} returning empty string as search index is less than zero for xml: {1}", System.Reflection.MethodBase.GetCurrentMethod().Name, xml));
            }
            else
            {
                // Skips the opening '<' and takes everything up to the first space. For "<VWMPort
                // xmlns=...>" the space is at index 8, so 7 characters from index 1 give
                // "VWMPort".
                typeName = SubstringSafe(xml, 1, xml.IndexOf(' ') - 1);
            }
            
            return typeName;
        }

        public static DateTime GetTimeStampUTC(object vwmData)
        {
            // Dispatches on the exact runtime type. The four request types read DateTimeUTC
            // through ReportingRequestBase, and the phone event reads it through
            // DeviceDataEventArgs.
            switch (ToEnum(vwmData.GetType()))
            {
                case VWMMessages.VWMPort:
                case VWMMessages.VWMCondition:
                case VWMMessages.VWMQueue:
                case VWMMessages.VWMAgent:
                    return ((ReportingRequestBase)vwmData).DateTimeUTC;

                case VWMMessages.VWMPhone:
                    return ((DeviceDataEventArgs)vwmData).DateTimeUTC;
            }

            Logger.Log(Level.Error, "GetTimeStampUTC::Provided VWM record did not resolve to a known message type this indicates a software error and should be reported immediately to jaltaRen");
            // Unmapped types are logged and get DateTime.MinValue instead of an exception.
            return DateTime.MinValue;
        }

        public static object ParseRecord(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            object obRecord = null;

            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                // The serializer is chosen by the root element name, so XML whose root name is not
                // one of the five VWM class names is logged and gives null.
                string messageType = GetTypeName(xml);

                if(VWMMessageNameToTypeMap.TryGetValue(messageType, out Type type))
                {
                    // A new serializer is built for the matched VWM type. It is created without
                    // the resolver, so the XML must already use the VWM names.
                    DataContractSerializer xms = new DataContractSerializer(type);
                    ms.Position = 0;

                    try
                    {
                        // A deserialization failure is logged, and the record stays null.
                        obRecord = xms.ReadObject(ms);
                    }
                    catch (Exception xe)
                    {
                        Logger.Log(Level.Error, "RouterDataServer::ParseRecord XmlException {0}", xe.ToString());
                    }
                }
                else
                {
                    Logger.Log(Level.Critical, "RouterDataServer::ParseRecord unknown record type {0}", messageType);
                }
            }

            return obRecord;
        }

        public static bool GetIsVWMEvent(string record)
        {
            // The first and last characters must be '<' and '>', and the root name must be a known
            // VWM class name. StartsWith and EndsWith ignore case and use the current culture.
            bool isVWMEvent = record.StartsWith("<", true, null) &&
                record.EndsWith(">", true, null) &&
                VWMMessageNameToTypeMap.ContainsKey(GetTypeName(record));
            return isVWMEvent;
        }
    }
}
