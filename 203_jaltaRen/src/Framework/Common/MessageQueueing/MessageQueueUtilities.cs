/*
 * Wraps MSMQ for the rest of the program: it finds the MSMQ service and waits for it to run, opens
 * or creates private queues with a formatter and full-control permissions, builds messages, and
 * counts the messages in a queue. Counting goes through native MQMgmtGetInfo. A queue path is
 * split by the regex into computer, queue type and queue name. These are turned into a
 * direct-format object name. GetCount(string, string) fills unmanaged buffers, reads the variant
 * back and frees the buffers. Native error codes other than success and queue-not-active become
 * MessageQueueException through a non-public constructor found by reflection in the static
 * constructor.
 */
using System;
using System.Linq;
using System.Messaging;
using System.ServiceProcess;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Security;
using System.Reflection;
using System.Runtime.InteropServices;

namespace jaltaRen.Framework.Common.MessageQueueing
{
    public static class MessageQueueUtilities
    {
        /// <summary>
        /// CreateQueue puts this before any name that lacks "private$", so "orders" becomes a local
        /// private queue path ending in "Private$\orders".
        /// </summary>
        private const string mPrivateQueuePrefix = ".\\Private$\\";

        /// <summary>
        /// VT_NULL marks the property slot as empty before the native call. VT_UI4 is the only
        /// variant type GetCount accepts as a message count.
        /// </summary>
        private const byte VT_NULL = 1;
        private const byte VT_UI4 = 19;

        /// <summary>
        /// Written into aPropID as the single property requested from MQMgmtGetInfo.
        /// </summary>
        private const int PROPID_MGMT_QUEUE_MESSAGE_COUNT = 7;
        /// <summary>
        /// GetCount reports this error as a count of 0 rather than throwing.
        /// </summary>
        private const int MQ_ERROR_QUEUE_NOT_ACTIVE = -1072824316;

        /// <summary>
        /// Found once in the static constructor and invoked by
        /// CreateMessageQueueExceptionFromErrorCode.
        /// </summary>
        private static ConstructorInfo mMessageQueueExceptionErrorCodeConstructor;

        /// <summary>
        /// All three groups are greedy, so the last two backslashes do the split. For example,
        /// ".\private$\orders" gives computerName ".", queueType "private$" and queue "orders". A
        /// path with fewer than two backslashes does not match, and GetCount(string) throws.
        /// </summary>
        private const string mQueueRegex = @"^(?<computerName>.*)\\(?<queueType>.*)\\(?<queue>.*)$";
        private static readonly Regex mRegex;

       

        /// <summary>
        /// Returns 0 on success, otherwise an error code that GetCount(string, string) inspects.
        /// </summary>
        [DllImport("mqrt.dll", EntryPoint = "MQMgmtGetInfo")]
        private static extern int MQMgmtGetInfo(
            [MarshalAs(UnmanagedType.BStr)] String computerName,
            [MarshalAs(UnmanagedType.BStr)] String objectName,
            ref MQMGMTPROPS mgmtProps);

        /// <summary>
        /// The native property block: a property count plus pointers to three parallel unmanaged
        /// arrays (ids, values, per-property statuses), all allocated and freed by GetCount.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MQMGMTPROPS
        {
            public UInt32 cProp;
            public IntPtr aPropID;
            public IntPtr aPropVar;
            public IntPtr status;
        }
        
        /// <summary>
        /// Sequential layout of 16 bytes with vt at offset 0 and ulVal at offset 8. The spacer
        /// fields exist only to pad to those offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MQPROPVariant
        {
            public byte vt;
            public byte spacer;
            public short spacer2;
            public int spacer3;
            public uint ulVal;
            public int spacer4;
        }


        static MessageQueueUtilities()
        {
            // Compiled and case-insensitive, built once for every count request.
            mRegex = new Regex(mQueueRegex, RegexOptions.Compiled | RegexOptions.IgnoreCase);
            // Get the internal constructor for the message queue exception with the hResult member
            // Although this gives us access to the error code, it doesn't give us the message associated with the
            // error.
            mMessageQueueExceptionErrorCodeConstructor = typeof(MessageQueueException).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null,
                new Type[] { typeof(int) }, null);

        }


        /// <summary>
        /// True whenever a service named MSMQ exists, whatever its current status.
        /// </summary>
        public static bool IsMsmqInstalled()
        {
            var msmq = GetMsmqController();
            return msmq != null;
        }

        /// <summary>
        /// Blocks until MSMQ reports Running, with no upper limit, waiting in 30-second slices and
        /// logging each timeout. It returns at once, after an error log, when the service is not
        /// installed.
        /// </summary>
        public static void WaitForServiceRunning()
        {
            var msmq = GetMsmqController();
            if (msmq == null)
            {
                Logger.Log(Level.Error, "Unable to locate MSMQ service.  Make sure MSMQ is installed!");
                return;
            }

            // Set once any wait happens, so the "running" message is logged only after MSMQ was
            // found stopped.
            bool serviceNotRunning = false;
            while (msmq.Status != ServiceControllerStatus.Running)
            {
                try
                {
                    serviceNotRunning = true;
                    Logger.Log(Level.Warning, "MSMQ service hasn't started yet.  Waiting for 30 seconds for the MSMQ service to start...");
                    msmq.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    Logger.Log(Level.Warning, "MSMQ service did not start in 30 seconds! Trying again..");
                }
            }

            if (serviceNotRunning)
            {
                Logger.Log(Level.Info, "MSMQ service is running!");
            }
        }

        /// <summary>
        /// An existing queue is opened as it is; knownTypes, formatter and transitionalQueue only
        /// matter when the queue is missing and CreateQueue builds it.
        /// </summary>
        public static MessageQueue SetupQueue(string queueName, 
            System.Type[] knownTypes = null, 
            IMessageFormatter formatter = null, bool transitionalQueue = false)
        {
            if (String.IsNullOrEmpty(queueName)) throw new ArgumentException("queueName must be supplied", "queueName");
            MessageQueue queue;
            if (!MessageQueue.Exists(queueName))
            {
                Logger.Log(Level.Verbose, "{0}: Message queue does not exist. Creating ", queueName);
                queue = CreateQueue(queueName, knownTypes, formatter, transitionalQueue);
            }
            else
            {
                queue = new MessageQueue(queueName);
            }

            return queue;
        }

        /// <summary>
        /// Grants FullControl to the everyone and anonymous accounts. It also turns on ArrivedTime
        /// in the read filter so received messages carry their arrival time.
        /// </summary>
        public static void SetQueuePermissions(MessageQueue queue)
        {
            Logger.Log(Level.Info, "Setting Permission for {0} - AccessRights is FullControl.", queue.QueueName);
            queue.MessageReadPropertyFilter.ArrivedTime = true;
            queue.SetPermissions(NTAccountManager.GetEveryoneAccountName(), MessageQueueAccessRights.FullControl);
            queue.SetPermissions(NTAccountManager.GetAnonymousAccountName(), MessageQueueAccessRights.FullControl,
                AccessControlEntryType.Allow);
        }


        public static Message CreateXmlMessage(object request, bool recoverable = false)
        {
            return CreateMessage(request, new XmlMessageFormatter(), recoverable);
        }

        public static Message CreateBinaryMessage(object request, bool recoverable = false)
        {
            return CreateMessage(request, new BinaryMessageFormatter(), recoverable);
        }

        /// <summary>
        /// request must not be null, because its ToString supplies the label. A null formatter
        /// falls back to binary here, whereas CreateQueue falls back to XML.
        /// </summary>
        public static Message CreateMessage(object request, IMessageFormatter formatter, bool recoverable = false)
        {
            return new Message(request)       {
                Label = request.ToString(),
                Recoverable = recoverable,
                Formatter = formatter ?? new BinaryMessageFormatter()
            };
        }

        /// <summary>
        /// Normalises the name to a local private queue and makes sure the queue exists with the
        /// requested transactional flag. It then sets the formatter, logging any formatter failure
        /// instead of throwing.
        /// </summary>
        public static MessageQueue CreateQueue(string queueName, 
            System.Type[] knownTypes = null, 
            IMessageFormatter formatter = null, 
            bool transitionalQueue = false)
        {
            formatter = formatter ?? new XmlMessageFormatter();
            if (String.IsNullOrEmpty(queueName)) throw new ArgumentException("queueName must be supplied", "queueName");
            // Case-insensitive and matched anywhere in the name, so a name already holding
            // "private$" is used unchanged.
            if (!queueName.ToLower().Contains("private$"))
            {
                queueName = (mPrivateQueuePrefix + queueName);
            }
            MessageQueue queue;
            if (!MessageQueue.Exists(queueName))
            {
                Logger.Log(Level.Info, "{0}: Message queue does not exist. Creating ", queueName);
                queue = MessageQueue.Create(queueName, transitionalQueue);
                SetQueuePermissions(queue);
            }
            else
            {
                queue = new MessageQueue(queueName);

                // A flag mismatch means delete and recreate, which discards any messages already
                // in the queue.
                if (queue.Transactional != transitionalQueue)
                {
                    Logger.Log(Level.Info, "Delete queue {0} since the transactional flags are different", queueName);
                    MessageQueue.Delete(queueName);
                    queue = MessageQueue.Create(queueName, transitionalQueue);
                    SetQueuePermissions(queue);
                }

            }

            try
            {
                // Any XML formatter is replaced by a new one built from knownTypes, defaulting to
                // just String, so target types set on the passed XML formatter are not kept. Other
                // formatters are used as given.
                queue.Formatter = formatter is XmlMessageFormatter ? (IMessageFormatter)new XmlMessageFormatter(knownTypes ?? new Type[] { typeof(String) }) : formatter;
            }
            catch (MessageQueueException mex)
            {
                Logger.Log(Level.Error, "Error setting the MSMQ formatter for queue named [{0}].  ErrorCode:{1}  MessageQueueErrorCode:{2}.  {3}", 
                    queueName, 
                    mex.ErrorCode, 
                    mex.MessageQueueErrorCode, 
                    mex);

            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Warning, "Error setting the MSMQ formatter on queue [{0}]:  {1}", queueName, ex);
            }

            return queue;
        }

        /// <summary>
        /// Counts by the queue's Path, so the path must match the regex form.
        /// </summary>
        public static int GetMessageCount(this MessageQueue queue)
        {
            return GetMessageCount(queue.Path);
        }

        /// <summary>
        /// Narrows to int. The -1 and -2 results of GetCount pass through as negative counts.
        /// </summary>
        public static int GetMessageCount(string queuePath)
        {
            return (int)GetCount(queuePath);
        }

        /// <summary>
        /// Also true for an inactive queue, which counts as 0. A negative result from a failed
        /// status or type check gives false.
        /// </summary>
        public static bool IsEmpty(this MessageQueue queue)
        {
            return queue.GetMessageCount() == 0;
        }


        /// <summary>
        /// First service whose name equals MSMQ ignoring case, or null when none exists.
        /// </summary>
        private static System.ServiceProcess.ServiceController GetMsmqController()
        {
            return ServiceController.GetServices().
                FirstOrDefault(controller => controller.ServiceName.Equals("MSMQ", StringComparison.InvariantCultureIgnoreCase));
        }

        // this method uses reflection to get around the constructor being private.
        private static MessageQueueException CreateMessageQueueExceptionFromErrorCode(Int32 errorCode)
        {
            // The code becomes the exception's error code; as the constructor comment says, no
            // message text comes with it.
            Object hResult = mMessageQueueExceptionErrorCodeConstructor.Invoke(new Object[] { errorCode });
            return (MessageQueueException)hResult;
        }



        /// <summary>
        /// Parses the path into its three parts and hands them to GetQueueCount.
        /// </summary>
        private static long GetCount(string queuePath)
        {
            var lMatches = mRegex.Matches(queuePath);
            if (lMatches.Count != 1)
            {
                throw new ApplicationException("Unable to parse " + queuePath);
            }

            var lComputerName = lMatches[0].Groups["computerName"].Value;
            var lQueueType = lMatches[0].Groups["queueType"].Value;
            var lQueue = lMatches[0].Groups["queue"].Value;

            return MessageQueueUtilities.GetQueueCount(lComputerName, lQueueType, lQueue);
        }

        /// <summary>
        /// An empty computer name or "." is passed to the native call as null to mean the local
        /// machine, while the object name still uses ".". For example, ("", "private$", "orders")
        /// gives null and "queue=Direct=OS:.\private$\orders".
        /// </summary>
        private static long GetQueueCount(string computerName, string queueType, string queue)
        {
            // fixup the server name
            if (String.IsNullOrEmpty(computerName) || computerName == ".")
            {
                computerName = null;
            }

            var lObjectName = string.Format("queue=Direct=OS:{0}\\{1}\\{2}", computerName ?? ".", queueType, queue);
            return GetCount(computerName, lObjectName);
        }

        /// <summary>
        /// Returns the message count on success and 0 when the queue is not active. It returns -1
        /// when the per-property status is non-zero, and -2 when the variant came back with a type
        /// other than VT_UI4. Any other native error is thrown.
        /// </summary>
        private static long GetCount(string computerName, string queuePath)
        {
            MQMGMTPROPS mgmtProps = new MQMGMTPROPS();
            mgmtProps.cProp = 1;
            // One property needs a 4-byte id, one variant slot and a 4-byte status.
            mgmtProps.aPropID = Marshal.AllocHGlobal(4);
            mgmtProps.aPropVar = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MQPROPVariant)));
            mgmtProps.status = Marshal.AllocHGlobal(4);

            Marshal.WriteInt32(mgmtProps.aPropID, PROPID_MGMT_QUEUE_MESSAGE_COUNT);

            // fDeleteOld is false because the buffer was just allocated and holds nothing to
            // release.
            Marshal.StructureToPtr(new MQPROPVariant() { vt = VT_NULL }, mgmtProps.aPropVar, false);

            Marshal.WriteInt32(mgmtProps.status, 0);

            try
            {
                int result = MQMgmtGetInfo(computerName, queuePath, ref mgmtProps);
                Logger.Log(Level.Trace, "MQMgmtGetInfo {0} {1} Result:{2:X}", computerName, queuePath, result);

                switch (result)
                {
                    case 0:
                        break;
                    case MQ_ERROR_QUEUE_NOT_ACTIVE:
                        return 0;
                    default:
                        throw CreateMessageQueueExceptionFromErrorCode(result);
                }

                // The call can succeed overall while this one property fails; that case is
                // reported as -1.
                if (Marshal.ReadInt32(mgmtProps.status) != 0)
                {
                    return -1;
                }

                MQPROPVariant returnValue = ((MQPROPVariant)Marshal.PtrToStructure(mgmtProps.aPropVar, typeof(MQPROPVariant)));

                return returnValue.vt != VT_UI4 ? -2L : returnValue.ulVal;
            }
            finally
            {
                // Runs on every path, including the throw for unknown error codes, so none of the
                // three buffers leaks.
                Marshal.FreeHGlobal(mgmtProps.aPropID);
                Marshal.FreeHGlobal(mgmtProps.aPropVar);
                Marshal.FreeHGlobal(mgmtProps.status);
            }
        }
    }


}
