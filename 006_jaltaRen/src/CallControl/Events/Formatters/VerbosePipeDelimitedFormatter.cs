/*
 * Turns one raw pipe-delimited call-control record into a more readable pipe-delimited line.
 * Deserialize splits the record on '|' and reads the major type from a header character. For event
 * records it replaces the header field with the time of day and hands the field array to a
 * sub-formatter chosen by the numeric event class in field 2. Each sub-formatter rewrites fields
 * in place from field 6 onward, turning numeric codes into enum names or labeled text, and
 * RebuildPipeMessage then joins the whole array again. Other record types come back unchanged, and
 * parse errors reach the caller as exceptions.
 */
using System;
using System.Text;

namespace jaltaRen.CallControl.Events.Formatters
{
    public static class VerbosePipeDelimitedFormatter
    {
        /// <summary>
        /// Looks only at the character at header offset 2, the same position Deserialize reads the
        /// major message type from; a string shorter than three characters throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static bool IsCallControlEvent(string input)
        {
            return input[(int)HeaderFormat.majorMessageTypeOffset] == 'y';
        }

        /// <summary>
        /// Returns the rebuilt record for event records and the input itself for any other major
        /// type. It returns null if the event class in field 2 has no sub-formatter.
        /// </summary>
        public static string Deserialize(string input)
        {
            try
            {
                string record = null;

                //The data is in the format m|payload1|payload2....

                string[] data = input.Split('|');

                // The major type is the single character at offset 2 of the raw string, cast to
                // the enum through its character code; input shorter than three characters throws
                // here.
                MiTAIMajorMessageTypes majorMessageType = (MiTAIMajorMessageTypes)Char.Parse(input.Substring((int)HeaderFormat.majorMessageTypeOffset, (int)HeaderFormat.majorMessageTypeSize));

                switch (majorMessageType)
                {
                    case MiTAIMajorMessageTypes.Event:
                    {

                        // Reads HHMMSS from characters 3 to 8 of the raw header, e.g. "093015"
                        // gives 09:30:15.
                        DateTime timestamp = ExtractDateFromRecord(input);

                        string mitaiDN = data[(int)PipeDelimitedOffset.MitaiDN];
                        // UInt32.Parse throws if field 5 isn't an unsigned 32-bit number, which
                        // stops the whole record.
                        uint mitaiHMON = UInt32.Parse(data[(int)PipeDelimitedOffset.MitaiHmon]);
                        // Field 0 held the raw header and is replaced by the time of day and a
                        // dash, so with the example above the output starts "09:30:15 - |".
                        data[(int)PipeDelimitedOffset.Header] = string.Format("{0} - ", timestamp.TimeOfDay);

                        record = DeserializeCallControlEvent(data);
                        break;
                    }
                        // Info records, like any unrecognized type, are returned exactly as
                        // received, without the trailing '|' that rebuilt records get.
                        case MiTAIMajorMessageTypes.Info:
                        {
                            record = input;
                            break;
                        }
                    default:
                        {
                            record = input;
                            break;
                        }
                }
                return record;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Parses field 2 as an integer event class and dispatches with the payload starting at
        /// field 6. A non-numeric class throws, and a class with no case leaves record null.
        /// </summary>
        private static string DeserializeCallControlEvent(string[] input)
        {
            string record = null;

            switch ((SXMitaiEventClass)int.Parse(input[(int)PipeDelimitedOffset.MitaiEventClass]))
            {
                case SXMitaiEventClass.ACD2PathEventClass:
                    {
                        record = ACD2PathEventFormatter.Deserialize(input, (int)PipeDelimitedOffset.Payload);
                        break;
                    }
                case SXMitaiEventClass.CallEventClass:
                    {
                        record = CallEventFormatter.Deserialize(input, (int)PipeDelimitedOffset.Payload);
                        break;
                    }
                case SXMitaiEventClass.FeatureEventClass:
                    {
                        record = FeatureEventFormatter.Deserialize(input, (int)PipeDelimitedOffset.Payload);
                        break;
                    }
            }

            return record;
        }

        /// <summary>
        /// Formats path events: field 6 (event type), field 7 (cause) and field 8 (state) become
        /// enum names, and fields 9 and 10 are passed over unchanged. The cause then selects which
        /// devices are expanded, starting at field 11.
        /// </summary>
        private static class ACD2PathEventFormatter
        {
            public static string Deserialize(string[] input, int startPosition)
            {
                int current_position = startPosition;

                int eventType = int.Parse(input[current_position]);
                input[current_position++] = ((SXMitaiEventType)eventType).ToString();

                int eventCause = int.Parse(input[current_position]);

                input[current_position++] = ((PathEventCause)eventCause).ToString();

                // The target index is fixed before the right side runs, so the state read from
                // field 8 goes back into field 8 and the position moves to 9.
                input[current_position] = ((EventState)int.Parse(input[current_position++])).ToString();

                // Fields 9 and 10 stay as received; device data begins at field 11.
                current_position++;
                current_position++;

                // Causes without a case here still get the names written above and are rebuilt
                // with their device fields as received.
                switch ((PathEventCause)eventCause)
                {
                    case PathEventCause.Request:
                        {
                            DeserializePathRequestEvent(input, current_position);
                            break;
                        }
                    case PathEventCause.RequestDisconnected:
                        {
                            DeserializePathRequestDisconnectedEvent(input, current_position);
                            break;
                        }
                    case PathEventCause.RequestRerouted:
                        {
                            DeserializePathRequestReroutedEvent(input, current_position);
                            break;
                        }
                    case PathEventCause.RequeueRequest:
                        {
                            DeserializePathRequeueRequestEvent(input, current_position);
                            break;
                        }
                    // Requeue-disconnected records are expanded with the same single caller device
                    // as request-disconnected ones.
                    case PathEventCause.RequeueRequestDisconnected:
                        {
                            DeserializePathRequestDisconnectedEvent(input, current_position);
                            break;
                        }
                    // Requeue-rerouted records use the same four-device layout as request-rerouted
                    // ones.
                    case PathEventCause.RequeueRequestRerouted:
                        {
                            DeserializePathRequestReroutedEvent(input, current_position);
                            break;
                        }
                    case PathEventCause.InterflowDisconnected:
                        {
                            DeserializePathInterflowDisconnected(input, current_position);
                            break;
                        }
                    case PathEventCause.InterflowRerouted:
                        {
                            DeserializePathInterflowRerouted(input, current_position);
                            break;
                        }
                    case PathEventCause.CallRedirected:
                        {
                            DeserializePathCallRedirected(input, current_position);
                            break;
                        }
                    case PathEventCause.CallQueued:
                        {
                            DeserializePathCallQueued(input, current_position);
                            break;
                        }
                    case PathEventCause.CallQueuedOverflowed:
                        {
                            DeserializePathCallQueuedOverflowed(input, current_position);
                            break;
                        }
                    case PathEventCause.CallQueuedFailed:
                        {
                            DeserializePathCallQueuedFailed(input, current_position);
                            break;
                        }
                    case PathEventCause.CallDelivered:
                        {
                            DeserializePathCallDelivered(input, current_position);
                            break;
                        }
                    case PathEventCause.CallAbandoned:
                        {
                            DeserializePathCallAbandoned(input, current_position);
                            break;
                        }
                    case PathEventCause.RadStarted:
                        {
                            DeserializePathRADStarted(input, current_position);
                            break;
                        }
                }

                // The array was changed in place, so the rebuilt string carries every rewrite made
                // above and by the device formatter.
                return VerbosePipeDelimitedFormatter.RebuildPipeMessage(input);
            }

            /// <summary>
            /// startingPosition is a copy, but passing it by ref to each device call moves it past
            /// that device, so the second device is read from where the first one ends.
            /// </summary>
            private static void DeserializePathRequestEvent(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "CALLER");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "FORWARDING");
            }

            private static void DeserializePathRequestDisconnectedEvent(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "CALLER");
            }

            private static void DeserializePathRequestReroutedEvent(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "CALLER");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "FORWARDING");
                // The four devices are read in this fixed order, and each one starts where the
                // previous device's token count says it ends.
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "UNAVAIL ANS POINT");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "PATH EXIT");
            }

            private static void DeserializePathRequeueRequestEvent(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "CALLER");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "AGENT");
            }

            private static void DeserializePathRequeueRequestDisconnectedEvent(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "CALLER");
            }

            private static void DeserializePathRequeueRequestRerouted(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "CALLER");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "FORWARDING");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "UNAVAIL ANS POINT");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "PATH EXIT");
            }

            /// <summary>
            /// No device fields are rewritten for this cause, so fields from 11 on stay as
            /// received.
            /// </summary>
            private static void DeserializePathInterflowDisconnected(string[] input, int startingPosition)
            {
            }

            private static void DeserializePathInterflowRerouted(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "INTERFLOW");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "PATH EXIT");
            }

            private static void DeserializePathCallRedirected(string[] input, int startingPosition)
            {
                
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "PATH EXIT");
            }

            private static void DeserializePathCallQueued(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "GROUP");
            }

            private static void DeserializePathCallQueuedOverflowed(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "GROUP");
            }

            private static void DeserializePathCallQueuedFailed(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "GROUP");
            }

            private static void DeserializePathCallDelivered(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "GROUP");
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "AGENT");
            }

            private static void DeserializePathCallAbandoned(string[] input, int startingPosition)
            {
            }

            private static void DeserializePathRADStarted(string[] input, int startingPosition)
            {
                MitaiDeviceFormatter.Deserialize(input, ref startingPosition, "RAD");
                int.Parse(input[startingPosition++]);   //reasonCode
            }
        }

        /// <summary>
        /// Formats call events: the event type in field 6 and the state in field 8 become enum
        /// names. The disconnect cause in field 7 and everything after field 8 keep their text.
        /// </summary>
        private static class CallEventFormatter
        {
            public static string Deserialize(string[] input, int startPosition)
            {
                int current_position = startPosition;

                int eventType = int.Parse(input[current_position]);

                input[current_position++] = String.Format("{0}", (SXMitaiEventType)eventType);

                // The cause must still be an integer or int.Parse throws, even though its text is
                // kept.
                int disconnectCause = int.Parse(input[current_position]);

                current_position++;

                input[current_position] = String.Format("{0}", (EventState)int.Parse(input[current_position++]));

                current_position++;
                current_position++;

                return VerbosePipeDelimitedFormatter.RebuildPipeMessage(input);
            }
        }

        /// <summary>
        /// Formats feature events: field 6 becomes the event-type name, and that type selects how
        /// the following fields are labeled. Other types keep fields 7 and on unchanged.
        /// </summary>
        private static class FeatureEventFormatter
        {
            public static string Deserialize(string[] input, int startPosition)
            {
                int current_position = startPosition;
                int eventType = int.Parse(input[current_position]);

                input[current_position++] = String.Format("{0}", (SXMitaiEventType)eventType);

                switch ((SXMitaiEventType)eventType)
                {
                    case SXMitaiEventType.ACDAgentFeatureEvent:
                        {
                            DeserializeACDAgentFeatureEvent(input, ref current_position);
                            break;
                        }
                    case SXMitaiEventType.ActivateFeatureEvent:
                        {
                            DeserializeActivateFeatureEvent(input, ref current_position);
                            break;
                        }
                    case SXMitaiEventType.ForwardFeatureEvent:
                        {
                            DeserializeForwardFeatureEvent(input, ref current_position);
                            break;
                        }
                    case SXMitaiEventType.BridgeFeatureEvent:
                        {
                            DeserializeBridgeFeatureEvent(input, ref current_position);
                            break;
                        }
                }

                return VerbosePipeDelimitedFormatter.RebuildPipeMessage(input);
            }

            /// <summary>
            /// Fields 7 and 8 become the agent feature and feature state names. Field 9 is copied
            /// onto itself, so its text is unchanged but the caller's position still moves past it.
            /// </summary>
            private static void DeserializeACDAgentFeatureEvent(string[] input, ref int startPosition)
            {

                input[startPosition] = String.Format("{0}", (AgentFeatureType)int.Parse(input[startPosition++]));
                input[startPosition] = String.Format("{0}", (FeatureState)int.Parse(input[startPosition++]));
                input[startPosition] = String.Format("{0}", input[startPosition++]);
            }

            /// <summary>
            /// Field 7 becomes the feature name and field 8 the state name. Only the make-busy
            /// feature carries a third field, which gets a label, e.g. "4" becomes "MkbCode:[4]".
            /// </summary>
            private static void DeserializeActivateFeatureEvent(string[] input, ref int startPosition)
            {
                ActivateFeatureType featureCode = (ActivateFeatureType)int.Parse(input[startPosition]);
                input[startPosition++] = String.Format("{0}", featureCode);


                input[startPosition] = String.Format("{0}", (FeatureState)int.Parse(input[startPosition++]));
                if (featureCode == ActivateFeatureType.MakeBusyStateFeature)
                {
                    input[startPosition] = string.Format("MkbCode:[{0}]", input[startPosition++]);
                }
            }

            /// <summary>
            /// Only field 7 is labeled, e.g. "2000" becomes "ForwardDest:[2000]".
            /// </summary>
            private static void DeserializeForwardFeatureEvent(string[] input, ref int startPosition)
            {
                input[startPosition] = string.Format("ForwardDest:[{0}]", input[startPosition++]);
            }

            /// <summary>
            /// Fields 7 to 10 become labeled status, state, actionee and bridged-party values; the
            /// first two must parse as integers.
            /// </summary>
            private static void DeserializeBridgeFeatureEvent(string[] input, ref int startPosition)
            {
                // Each line here moves the index once, inside the read, so the value goes back
                // into the slot it was read from.
                input[startPosition] = String.Format("BridgeStatus:[{0}]", (BridgeStatus)int.Parse(input[startPosition++]));
                input[startPosition] = String.Format("FeatureState:[{0}]", (FeatureState)int.Parse(input[startPosition++]));
                input[startPosition] = String.Format("Actionee:[{0}]", input[startPosition++]);
                input[startPosition] = String.Format("BridgedParty:[{0}]", input[startPosition++]);
            }
        }

        /// <summary>
        /// Expands one device block in place. The first field is the block's token count, the next
        /// six are rewritten as a bracketed device description, and the domain decides which extra
        /// fields are parsed.
        /// </summary>
        private static class MitaiDeviceFormatter
        {
            public static void Deserialize(string[] input, ref int currentPosition, string deviceName)
            {
                // A local copy walks the fields, and the caller's position is moved once at the
                // end by the token count, not by how many fields were visited here.
                int current_position = currentPosition;

                // The count field itself is left as a plain number in the output.
                int tokensProcessed = int.Parse(input[current_position++]); //numbers of parameters for the device specified in the event

                int device_domain = int.Parse(input[current_position]);
                // Opens the bracket that the call reference field closes, so once joined with
                // pipes the six fields read as one group: a tab, "CALLER DEVICE [ Internal", then
                // DN, name and dialed fields, up to "CallRefID:[5] ]" and a tab.
                input[current_position++] = string.Format("\t{0} DEVICE [ {1}", deviceName, (SXMiTAIDeviceDomain)device_domain);

                input[current_position] = string.Format("DN:[{0}]", input[current_position++]);
                input[current_position] = string.Format("Name:[{0}]", input[current_position++]);
                input[current_position] = string.Format("Dialed:[{0}]", input[current_position++]);
                // The fifth field of the block is kept as received.
                input[current_position] = input[current_position++];
                // The call reference must parse as an int and is written back in plain form, e.g.
                // "007" becomes "CallRefID:[7] ]" followed by a tab.
                input[current_position] = string.Format("CallRefID:[{0}] ]\t", int.Parse(input[current_position++]));

                // ANI and External blocks have three more fields that are parsed but not
                // rewritten, so a malformed number there throws. Internal has none, and any other
                // domain throws ApplicationException.
                switch ((SXMiTAIDeviceDomain)device_domain)
                {
                    case SXMiTAIDeviceDomain.ANI:
                        {
                            ANIDevice tempDevice = new ANIDevice();
                            tempDevice.TrunkNumber = input[current_position++];
                            tempDevice.TrunkName = input[current_position++];
                            tempDevice.IsDNComplete = ((int.Parse(input[current_position++])) == 1 ? true : false);
                            break;
                        }
                    case SXMiTAIDeviceDomain.External:
                        {
                            ExternalDevice tempDevice = new ExternalDevice();
                            tempDevice.TrunkNumber = input[current_position++];
                            tempDevice.TrunkName = input[current_position++];
                            tempDevice.CallingLineCategory = (CallingLineCategory)int.Parse(input[current_position++]);
                            break;
                        }
                    case SXMiTAIDeviceDomain.Internal:
                        {
                            InternalDevice tempDevice = new InternalDevice();
                            break;
                        }
                    default:
                        {
                            throw new System.ApplicationException("Cannot create device - Unrecognized device domain");
                        }
                }
                // Example: a block starting at field 11 whose count field holds 10 moves the
                // caller to field 21, where the next device block must begin.
                currentPosition += tokensProcessed;
            }

        }

        /// <summary>
        /// Reads six consecutive fields into a ConferenceMember and moves the caller's position by
        /// six. Unlike the device formatter, it leaves the array unchanged.
        /// </summary>
        private static class MitaiConferenceMemberFormatter
        {
            public static ConferenceMember Deserialize(string[] input, ref int currentPosition)
            {
                ConferenceMember returnVal = new ConferenceMember();
                returnVal.DeviceType = (ConferenceMember.CONFERENCE_DEVICE_TYPE)int.Parse(input[currentPosition++]);
                returnVal.DN = input[currentPosition++];
                returnVal.DeviceName = input[currentPosition++];
                returnVal.CallReferenceID = new CallReferenceID(int.Parse(input[currentPosition++]));
                returnVal.RemoteDeviceExtension = input[currentPosition++];
                returnVal.RemoteDeviceName = input[currentPosition++];

                return returnVal;
            }
        }

        /// <summary>
        /// These are character offsets into the raw record, not field indexes. The major type is at
        /// 2, and the time is six digits at 3 to 8 as hours, minutes and seconds.
        /// </summary>
        private enum HeaderFormat : int
        {
            majorMessageTypeOffset = 2,
            majorMessageTypeSize = 1,
            timestampHourOffset = 3,
            timestampHourSize = 2,
            timestampMinOffset = 5,
            timestampMinSize = 2,
            timestampSecOffset = 7,
            timestampSecSize = 2
        }

        /// <summary>
        /// Field indexes after splitting on '|', from the header at 0 to the first payload field at
        /// 6.
        /// </summary>
        private enum PipeDelimitedOffset : int
        {
            Header,
            MitaiSeqNumber,
            MitaiEventClass,
            PFEventType,
            MitaiDN,
            MitaiHmon,
            Payload
        }

        #region HELPERS

        /// <summary>
        /// Only the time of day is used, so the date is fixed at 1 January of year 1. An hour above
        /// 23, a minute or second above 59, or non-digit text throws.
        /// </summary>
        private static DateTime ExtractDateFromRecord(string input)
        {
            int timeHour = Int32.Parse(input.Substring((int)HeaderFormat.timestampHourOffset, (int)HeaderFormat.timestampHourSize));
            int timeMin = Int32.Parse(input.Substring((int)HeaderFormat.timestampMinOffset, (int)HeaderFormat.timestampMinSize));
            int timeSec = Int32.Parse(input.Substring((int)HeaderFormat.timestampSecOffset, (int)HeaderFormat.timestampSecSize));
            return new DateTime(1, 1, 1, timeHour, timeMin, timeSec);
        }

        /// <summary>
        /// Appends a '|' after every element, including the last, so ["a","b"] becomes "a|b|" and
        /// an empty array gives an empty string.
        /// </summary>
        public static string RebuildPipeMessage(string[] input)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i != input.Length; i++)
            {
                builder.AppendFormat("{0}|", input[i]);
            }
            return builder.ToString();
        }
        #endregion

    }
}
