/*
 * Hands out PowerShell instances, either as one dedicated instance or from a fixed pool. One
 * static connector is created by whichever of GetInstance or GetInstanceFromPool runs first, and
 * that first call fixes the mode for the process. In pooled mode, each GetInstanceFromPool call
 * pops an instance into PowerShellConnection and hooks its state-change event. When that
 * instance's invocation reaches a finished state, the handler moves it from the busy map back onto
 * the available stack.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper
{
    public class PowerShellConnector
    {
        /// <summary>
        /// The instance callers run commands on. In pooled mode each GetInstanceFromPool call
        /// replaces it, so a caller holding the connector sees the most recently popped instance.
        /// </summary>
        private PowerShell powerShellConnection = null;

        public PowerShell PowerShellConnection
        {
            get { return powerShellConnection; }
        }

        /// <summary>
        /// Number of instances created when the pool is built.
        /// </summary>
        private int maxThreads = 5;
        private Stack<PowerShell> availablePowerShellConnections = new Stack<PowerShell>();
        private Dictionary<Guid, PowerShell> busyPowerShellConnections = new Dictionary<Guid, PowerShell>();

        /// <summary>
        /// sync guards creation of the static connector; collectionLock guards the available stack
        /// and the busy map.
        /// </summary>
        private static readonly object sync = new object();
        private static readonly object collectionLock = new object();
        private static PowerShellConnector instance = null;

        public PowerShellConnector(bool connectionPooling)
        {
            if (!connectionPooling)
            {
                powerShellConnection = PowerShell.Create();
            }
            else
            {
                createPowerShellConnectionsPool();
            }
        }

        /// <summary>
        /// Returns the same object on every call; if the pooled variant was created first, that
        /// pooled connector is what comes back.
        /// </summary>
        public static PowerShellConnector GetInstance()
        {
            Logger.Log(Level.Verbose, string.Empty, new object[] { "Getting PowerShellConnector instance." });
            lock (sync)
            {
                if (instance == null)
                {
                    instance = new PowerShellConnector(false);
                }
                return instance;
            }
        }

        /// <summary>
        /// Each call takes another instance from the pool and makes it the current connection of
        /// the shared connector.
        /// </summary>
        public static PowerShellConnector GetInstanceFromPool()
        {
            lock (sync)
            {
                if (instance == null)
                {
                    instance = new PowerShellConnector(true);
                }
                instance.getPowerShellConnection();
                return instance;
            }
        }

        public void RestartPowerShellConnection()
        {
            // Stop halts any running pipeline. The old instance is then disposed.
            powerShellConnection.InvocationStateChanged -= new EventHandler<PSInvocationStateChangedEventArgs>(powerShellConnection_InvocationStateChanged);
            powerShellConnection.Stop();
            powerShellConnection.Dispose();
            powerShellConnection = null;
            // The new instance is created directly rather than taken from the pool, and no
            // state-change handler is attached to it, so the handler never pushes it onto the
            // pool.
            powerShellConnection = PowerShell.Create();
        }

        private void createPowerShellConnectionsPool()
        {
            lock (collectionLock)
            {
                for (int i = 0; i < maxThreads; i++)
                {
                    PowerShell powershell = PowerShell.Create();
                    availablePowerShellConnections.Push(powershell);
                }
            }
        }

        /// <summary>
        /// Pop throws InvalidOperationException when the stack is empty. That happens, for example,
        /// after five calls whose invocations have not finished, or when the connector was created
        /// unpooled and the stack was never filled.
        /// </summary>
        private void getPowerShellConnection()
        {
            lock (collectionLock)
            {
                powerShellConnection = availablePowerShellConnections.Pop();
                // The handler returns the instance to the pool when its invocation completes. It
                // is detached before it is attached, so each instance has it only once.
                powerShellConnection.InvocationStateChanged -= new EventHandler<PSInvocationStateChangedEventArgs>(powerShellConnection_InvocationStateChanged);
                powerShellConnection.InvocationStateChanged += new EventHandler<PSInvocationStateChangedEventArgs>(powerShellConnection_InvocationStateChanged);
            }
        }

        private void powerShellConnection_InvocationStateChanged(object sender, PSInvocationStateChangedEventArgs e)
        {
            lock (collectionLock)
            {
                try
                {
                    var powerShell = sender as PowerShell;
                    if (powerShell != null)
                    {
                        // Any finished state, including Failed and Stopped, returns the instance.
                        if (powerShell.InvocationStateInfo.State.ToString() == "NotStarted" || powerShell.InvocationStateInfo.State.ToString() == "Completed"
                            || powerShell.InvocationStateInfo.State.ToString() == "Failed" || powerShell.InvocationStateInfo.State.ToString() == "Stopped")
                        {
                            // Remove does nothing when the ID is absent, so an instance never
                            // recorded as busy is still pushed back.
                            busyPowerShellConnections.Remove(powerShell.InstanceId);
                            availablePowerShellConnections.Push(powerShell);
                        }
                        else
                        {
                            // A running or stopping state records the instance as busy. The
                            // ContainsValue check keeps a repeated event from adding the same key
                            // twice, which Dictionary.Add would reject with an exception.
                            if (!busyPowerShellConnections.ContainsValue(powerShell))
                                busyPowerShellConnections.Add(powerShell.InstanceId, powerShell);
                        }
                    }
                }
                catch (Exception)
                {
                    // Exceptions reach whatever raised the state change, after the lock is
                    // released.
                    throw;
                }

            }
        }
    }
}
