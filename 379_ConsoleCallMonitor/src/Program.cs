using System;
using System.Collections.Generic;
using System.Threading;

using jaltaRen.CallControl.Toolkit;

namespace ConsoleCallMonitor
{
    class Program
    {
        private static DeviceManager deviceManager = DeviceManager.Instance;
        private static AutoResetEvent configurationSignal = new AutoResetEvent(false);

        static void Main(string[] args)
        {
            List<Device> monitoredDevices = new List<Device>();

            // Invoking with "/?" signals the user needs help
            if (args.Length > 0 && args[0].Equals("/?"))
            {
                ShowHelp();
                return;
            }

            // Prompt user for connection info
            Console.Write("ZENVAFEN Server: ");
            string serverName = Console.ReadLine();
            Console.Write("Login name: ");
            string loginName = Console.ReadLine();
            Console.Write("Password:   ");
            string password = Console.ReadLine();
            // An empty password falls back to the login name, so pressing Enter at the prompt logs
            // in with the login name as the password.
            password = (password.Length > 0 ? password : loginName);

            // Tell DeviceManager to notify us when configration is loaded. We need to know when we can access the
            // configuration through DeviceManager.GetDevice().

            deviceManager.ConfigurationLoaded += new EventHandler<EventArgs>(deviceManager_ConfigurationLoaded);

            // Connect to ZENVAFEN server

            Console.WriteLine("Connecting... ");
            // Port 5024 is fixed, and a false return ends the run with "not connected!".
            if (deviceManager.Connect(serverName, 5024, loginName, password))
            {
                Console.WriteLine("Connected.");
                Console.WriteLine("Loading configuration... ");

                // Configuration is loaded asynchronously. We won't be able to access the configuration until "deviceManager_ConfigurationLoaded()"
                // is notified. This could happen anytime after connection, but might be delayed if the ZENVAFEN server has been running for some time.

                if (!configurationSignal.WaitOne(TimeSpan.FromSeconds(60)))
                {
                    Console.WriteLine("Timed out waiting for configuration to load.");
                    deviceManager.Disconnect();
                    return;
                }

                Console.WriteLine("Configuration loaded.");

                // Now that we have the configuration loaded, we can monitor devices

                Console.WriteLine("Monitoring devices... ");
                // Every argument must be DeviceNumber/NodeID/Type. A malformed one is reported and
                // skipped, so the remaining devices are still monitored.
                foreach (string deviceString in args)
                {
                    string[] deviceParams = deviceString.Split('/');
                    if (deviceParams.Length < 3)
                    {
                        Console.WriteLine();
                        Console.WriteLine(string.Format("Invalid parameter: {0}", deviceString));
                        Console.WriteLine("Use /? to display usage information.");
                        continue;
                    }

                    string deviceNumber = deviceParams[0];
                    string deviceNodeID = deviceParams[1];
                    // The parse ignores case, so "agent" and "Agent" both work. An unknown type
                    // name is reported and skipped like any other malformed argument.
                    DeviceType deviceType;
                    try
                    {
                        deviceType = (DeviceType)Enum.Parse(typeof(DeviceType), deviceParams[2], true);
                    }
                    catch (ArgumentException)
                    {
                        Console.WriteLine();
                        Console.WriteLine(string.Format("Invalid parameter: {0}", deviceString));
                        Console.WriteLine("Use /? to display usage information.");
                        continue;
                    }

                    // The "as Voice" cast gives null for a device that is missing or not a Voice,
                    // and that case falls through to the GetDevice failure message.
                    Voice device = deviceManager.GetDevice(deviceNumber, deviceNodeID, deviceType) as Voice;

                    if (device != null)
                    {
                        // The handler is attached only after SetMonitor succeeds, so call info is
                        // printed only for devices whose monitor was set.
                        if (device.SetMonitor())
                        {
                            Console.WriteLine("   Listening for calls on: " + deviceNumber);
                            monitoredDevices.Add(device);

                            // Subscribe to events on the opened device. You must subscribe to the specific device.
                            // There is NO global event that you may subscribe to.

                            device.CallInfoReceived += new EventHandler<CallInfoReceivedEventArgs>(device_CallInfoReceived);
                        }
                        else
                        {
                            Console.WriteLine("   Monitor could NOT be set on: " + deviceNumber);
                        }
                    }
                    else
                    {
                        Console.WriteLine(string.Format("GetDevice(\"{0}\", \"{1}\") failed.", deviceNumber, deviceNodeID));
                    }
                }

                // The key wait runs only if at least one monitor was set. Otherwise the tool goes
                // straight to cleanup and disconnects.
                if (monitoredDevices.Count > 0)
                {
                    Console.WriteLine("Listening for calls on monitored devices.");
                    Console.WriteLine("Press any key to end application.");

                    // Keep the main thread alive while we wait for device events to generate callbacks in the
                    // background. Loops until the user presses any key.
                    //
                    // Note: The _only_ reason why we are using this dumb spin-lock is to facilitate use within the console.
                    // AutoResetEvents cannot be used because we don't want to steal the console read functions from the
                    // .NET framework. (they don't reveal the thread internals)
                    while (!Console.KeyAvailable) ;
                }
                else
                {
                    Console.WriteLine("No device monitors were set.");
                }

                // Cleanup after ourselves before exiting our application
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
                Console.WriteLine("not connected!");
            }
        }

        static void deviceManager_ConfigurationLoaded(object sender, EventArgs e)
        {
            // This handler only signals the main thread. It must be attached before Connect, or a
            // load that finishes during Connect would be missed and the wait above would time out.
            configurationSignal.Set();
        }

        /// <summary>
        /// Runs on a callback thread for any monitored device, while the main thread spins on
        /// Console.KeyAvailable.
        /// </summary>
        static void device_CallInfoReceived(object sender, CallInfoReceivedEventArgs e)
        {
            // We got another new call, gets its info
            Console.WriteLine("----------------------------------------------------------------------");
            Console.WriteLine("Call Info Received:");
            Console.WriteLine("  Caller Name      : " + e.Info.CallerName);
            Console.WriteLine("  Caller Number    : " + e.Info.CallerNumber);
            Console.WriteLine("  DNIS             : " + e.Info.DNIS);
            Console.WriteLine("  Collected Digits : " + e.Info.CollectedDigits);
        }

        static void ShowHelp()
        {
            string help;

            // The help text mirrors the Split('/') parsing in Main, which expects number, node and
            // type in that order. Node may be a PBX IP address, node ID or node name.
            help = Environment.NewLine;
            help += "The ConsoleCallMonitor application takes multiple parameters, in the" + Environment.NewLine;
            help += "following form: DeviceNumber/NodeID/Type" + Environment.NewLine;
            help += "where NodeID is the node (voice media server) associated with the device," + Environment.NewLine;
            help += "number, and may be one of: PBX IP Address, Node ID, or Node Name." + Environment.NewLine;
            help += Environment.NewLine;
            help += "For example:" + Environment.NewLine;
            help += "   ConsoleCallMonitor 2000/10.1.1.1/Agent 1800/8/Extension 1500/Atlanta/Agent" + Environment.NewLine;
            help += Environment.NewLine;
            help += "This invocation monitors calls on two devices:" + Environment.NewLine;
            help += "   1. Agent 2000 on PBX 10.1.1.1" + Environment.NewLine;
            help += "   2. Extension 1800 on Node 8" + Environment.NewLine;
            help += "   3. Agent 1500 on voice media server named 'Atlanta'" + Environment.NewLine;
            help += Environment.NewLine;

            Console.WriteLine("----------------------------------------------------------------------");
            Console.Write(help);
        }
    }
}
