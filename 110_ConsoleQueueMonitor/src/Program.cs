/*
 * Connects to a call-control server with a typed-in server name, login and password, then sets
 * monitors on the ACD queues named on the command line and prints each queue event to the console.
 * Main subscribes to the device manager's ConfigurationLoaded event before connecting, then blocks
 * on an AutoResetEvent that the handler sets. Only after that signal are devices looked up,
 * monitored and wired to the four queue event handlers. When a key is pressed, Main releases the
 * monitors and disconnects.
 */
#region Using Directives

using System;
using System.Threading;

using jaltaRen.CallControl.Toolkit;

#endregion

namespace ConsoleQueueMonitor
{
    /// <summary>
    /// Entry class for the application.
    /// </summary>
    class Program
    {
        #region Class Data

        /// <summary>
        /// The same manager instance is used for every step in Main: connecting, looking up
        /// devices, checking monitored devices, releasing and disconnecting.
        /// </summary>
        private static DeviceManager deviceManager = DeviceManager.Instance;

        /// <summary>
        /// Starts unsignaled, so Main's wait blocks until deviceManager_ConfigurationLoaded calls
        /// Set. An AutoResetEvent stays signaled until a waiter takes it, so a Set that comes
        /// before WaitOne is not lost.
        /// </summary>
        private static AutoResetEvent configurationSignal = new AutoResetEvent(false);

        #endregion

        #region Startup

        /// <summary>
        /// Application entry point 
        /// </summary>
        static void Main(string[] args)
        {
            // Only an exact "/?" as the first argument shows help. Anywhere else, "/?" splits into
            // "" and "?" and is treated as device "" on node "?".
            if (args.Length > 0 && args[0].Equals("/?"))
            {
                ShowHelp();
                return;
            }

            // prompt for user input
            Console.Write("ZENVAFEN Server: ");
            string zenvafenServer = Console.ReadLine();
            Console.Write("Login name: ");
            string zenvafenUser = Console.ReadLine();
            Console.Write("Password:   ");
            string zenvafenPass = Console.ReadLine();

            // An empty password is replaced by the login name, so pressing Enter at the password
            // prompt sends the user name twice.
            zenvafenPass = zenvafenPass.Length > 0 ? zenvafenPass : zenvafenUser;

            // Subscribing before Connect means a configuration load that finishes right after
            // connecting still reaches the handler and sets the signal.
            deviceManager.ConfigurationLoaded += new EventHandler<EventArgs>(
                deviceManager_ConfigurationLoaded);

            Console.WriteLine("Connecting... ");

            // The port is fixed at 5024. Only the server name and credentials come from the
            // console.
            if (deviceManager.Connect(zenvafenServer, 5024, zenvafenUser, zenvafenPass))
            {
                Console.WriteLine("Connected.");
                Console.WriteLine("Loading configuration... ");

                // wait no longer than 1 minute for configuration to load
                if (!configurationSignal.WaitOne(TimeSpan.FromSeconds(60)))
                {
                    // The connection is already open at this point, so it is closed before
                    // returning rather than left up.
                    Console.WriteLine("Timed out waiting for configuration to load.");
                    deviceManager.Disconnect();
                    return;
                }

                Console.WriteLine("Configuration loaded.");
                Console.Write("Setting queue monitors... ");

                // loop through all command-line arguments
                foreach (string arg in args)
                {
                    // each argument is in the form of: 
                    // <DeviceNumber>/<PBXNodeNumber or PBXIPAddress or Node Name>
                    string[] deviceInfo = arg.Split('/');

                    if (deviceInfo.Length < 2)
                    {
                        Console.WriteLine();
                        Console.WriteLine(String.Format(
                            "Invalid parameter: {0}",
                            arg));
                        Console.WriteLine("Use /? to display usage information.");

                        continue;
                    }

                    // A Queue (or ACD) represents an ACD Queue on a PBX
                    Queue device = deviceManager.GetDevice(
                        deviceInfo[0], deviceInfo[1], DeviceType.Queue) as Queue;

                    // The "as Queue" cast gives null both when the lookup finds nothing and when
                    // the device found is not a Queue. Either way the argument is reported and
                    // skipped.
                    if (device == null)
                    {
                        Console.WriteLine(String.Format(
                            "Invalid queue {0} on PBX at {1}.",
                            deviceInfo[0],
                            deviceInfo[1]
                            ));
                        continue;
                    }

                    // Handlers are attached only after SetMonitor succeeds, so a queue whose
                    // monitor failed is never wired to these handlers.
                    if (device.SetMonitor())
                    {
                        Console.WriteLine("   Monitor set on: " + deviceInfo[0]);

                        device.QueueNow += new EventHandler<QueueNowEventArgs>(device_QueueNow);
                        device.QueueTotals += new EventHandler<QueueTotalsEventArgs>(device_QueueTotals);
                        device.VisualQueueSnapshot += new EventHandler<VisualQueueSnapshotEventArgs>(device_VisualQueueSnapshot);
                        device.VisualQueueDelta += new EventHandler<VisualQueueDeltaEventArgs>(device_VisualQueueDelta);
                    }
                    else
                    {
                        Console.WriteLine("   Monitor could not be set on: " + deviceInfo[0]);
                    }
                }

                if (deviceManager.MonitoredDevices.Count > 0)
                {
                    // The loop after these lines spins until a key is pressed. It does not read
                    // the key, and events keep printing meanwhile.
                    Console.WriteLine("Listening for calls on monitored devices.");
                    Console.WriteLine("Press any key to end application.");
                    Console.WriteLine();
                    while (!Console.KeyAvailable) ;
                }
                else
                {
                    Console.WriteLine("No device monitors were set.");
                }

                // Monitors are released before Disconnect so devices are freed while the
                // connection is still open. When nothing was monitored, the release step is
                // skipped.
                if (deviceManager.MonitoredDevices.Count > 0)
                {
                    Console.WriteLine("Removing all monitors...");
                    deviceManager.ReleaseAllDevices();
                }

                Console.WriteLine("Disconnecting...");
                deviceManager.Disconnect();
                Console.WriteLine("Disconnected.");
            }
            else
            {
                Console.WriteLine("Unable to connect to the server.");
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Wakes Main's WaitOne so it can go on to set queue monitors.
        /// </summary>
        static void deviceManager_ConfigurationLoaded(object sender, EventArgs e)
        {
            configurationSignal.Set();
        }

        /// <summary>
        /// Prints a timestamped header with the queue's DeviceID, then one line of the queue's
        /// current figures such as calls waiting, available agents and longest waiting.
        /// </summary>
        static void device_QueueNow(object sender, QueueNowEventArgs e)
        {
            Queue device = sender as Queue;

            Console.WriteLine(String.Format(
                "{0} QUEUE [{1}] NOW",
                DateTime.Now,
                device.DeviceID));

            Console.WriteLine(String.Format(
                "ACD:{0}, Assoc:{1}, AA:{2}, CW:{3}, Idle:{4}, LogOut:{5}, LW:{6}, NonACD:{7}, Outbound:{8}, PresNotOnQ:{9}, State:{10}, Unavail:{11}",
                e.ACD, e.Associated, e.AvailableAgents, e.CallsWaiting,
                e.Idle, e.LoggedOut, e.LongestWaiting, e.NonACD,
                e.Outbound, e.PresentNotOnThisQueue, e.State, e.Unavailable
                ));
            Console.WriteLine("----------------------------------------------------------------------");
        }

        /// <summary>
        /// Same layout as device_QueueNow, but shows cumulative counts and percentages such as
        /// abandoned, answered, interflowed and service percentage.
        /// </summary>
        static void device_QueueTotals(object sender, QueueTotalsEventArgs e)
        {
            Queue device = sender as Queue;

            Console.WriteLine(String.Format(
                "{0} QUEUE [{1}] TOTALS",
                DateTime.Now,
                device.DeviceID));

            Console.WriteLine(String.Format(
                "Abn:{0}, Abn%:{1}, Ans:{2}, Ans%:{3}, AvgTalk:{4}, AvgTTAbn:{5}, AvgTTAns:{6}, IntFlw:{7}, ReQ:{8}, Svc%:{9}, Talk:{10}, Unavail:{11}",
                e.Abandoned, e.AbandonedPercentage, e.Answered, e.AnsweredPercentage, e.AverageTalkTime,
                e.AverageTimeToAbandon, e.AverageTimeToAnswer, e.Interflowed, e.Requeued, e.ServicePercentage,
                e.TalkTime, e.Unavailable
                ));

            Console.WriteLine("----------------------------------------------------------------------");
        }

        /// <summary>
        /// Prints one indented line per call in the delta, including its queue position, which the
        /// snapshot output does not show.
        /// </summary>
        static void device_VisualQueueDelta(object sender, VisualQueueDeltaEventArgs e)
        {
            Queue device = sender as Queue;

            Console.WriteLine(String.Format(
                "{0} VISUAL QUEUE [{1}] DELTA",
                DateTime.Now,
                device.DeviceID));

            foreach (VisualQueueDeltaCall call in e.Calls)
            {
                Console.WriteLine(String.Format(
                "     ID:{0}, Pos:{1}, Pri:{2}, State:{3}, OffQueue:{4}, OffSystem:{5}, Transfers:{6}, Pkey:{7}",
                call.CallID, call.Position,
                call.Priority, call.State, call.TimeOfferedToQueue, call.TimeOfferedToSystem,
                call.TransferCount, call.Pkey
                ));
            }

            Console.WriteLine("----------------------------------------------------------------------");
        }

        /// <summary>
        /// Prints one indented line per call in the snapshot. The Pkey column takes e.Pkey from the
        /// event, so it repeats the same value on every row.
        /// </summary>
        static void device_VisualQueueSnapshot(object sender, VisualQueueSnapshotEventArgs e)
        {
            Queue device = sender as Queue;

            Console.WriteLine(String.Format(
                "{0} VISUAL QUEUE [{1}] SNAPSHOT",
                DateTime.Now,
                device.DeviceID));

            foreach (VisualQueueSnapshotCall call in e.Calls)
            {
                Console.WriteLine(String.Format(
                "     ID:{0}, Pri:{1}, State:{2}, OffQueue:{3}, OffSystem:{4}, Transfers:{5}, Pkey:{6}",
                call.CallID, call.Priority, call.State, call.TimeOfferedToQueue, call.TimeOfferedToSystem,
                call.TransferCount, e.Pkey
                ));
            }

            Console.WriteLine("----------------------------------------------------------------------");
        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// Displays information describing how to operate the sample application
        /// </summary>
        static void ShowHelp()
        {
            // Prints usage text only. Main returns right after calling this, without prompting or
            // connecting.
            Console.WriteLine("----------------------------------------------------------------------");
            Console.WriteLine();
            Console.WriteLine("The ConsoleQueueMonitor application takes multiple parameters, in the");
            Console.WriteLine("following form: PBXIPAddress/DeviceNumber");
            Console.WriteLine("where NodeID is the node (voice media server) associated with the device,");
            Console.WriteLine("number, and may be one of: PBX IP Address, Node ID, or Node Name.");
            Console.WriteLine();
            Console.WriteLine("For example:");
            Console.WriteLine("   ConsoleQueueMonitor P200/10.1.1.1 P180/8 P150/Atlanta");
            Console.WriteLine();
            Console.WriteLine("This invocation monitors calls on two devices:");
            Console.WriteLine("   1. Queue P200 on PBX 10.1.1.1");
            Console.WriteLine("   2. Queue P180 on Node 8");
            Console.WriteLine("   3. Queue P150 on voice media server named 'Atlanta'");
            Console.WriteLine();
        }

        #endregion
    }
}
