/*
 * Employee card that follows the state monitor whose EmployeeId equals the card's DeviceID. When
 * that monitor arrives, the card stores it and rebuilds MediaStats with at most one observer per
 * media type taken from the shared MediaServers. When the monitor is removed, the card clears
 * both. TimeInState reads the monitor's state duration and is the only property listed for auto
 * update. DeviceReporting comes from ServerData when that data is an Employee.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Ignite.Extensibility;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.Utilities;
using static Ignite.Extensibility.UI.UniversalResources;
using Ignite.Extensibility.Enterprise;

using RealtimeExtension.Controllers;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;

namespace RealtimeExtension.ViewModels
{
    public class EmployeeCardViewModel : CardViewModel
    {
        #region Properties

        /// <summary>
        /// Null until a matching monitor is added, and set back to null when it is removed.
        /// </summary>
        private IEmployeeStateMonitor mEmployeeStateMonitor = null;
        public IEmployeeStateMonitor EmployeeStateMonitor
        {
            get { return mEmployeeStateMonitor; }
            private set { SetPropertyValue(value, ref mEmployeeStateMonitor, "EmployeeStateMonitor"); }
        }

        public TimeSpan TimeInState
        {
            get
            {
                // With no monitor the card shows zero time in state.
                if (this.EmployeeStateMonitor == null)
                    return TimeSpan.Zero;
                return this.EmployeeStateMonitor.StateDuration;
            }
        }

        public ObservableCollection<MediaStatObserver> MediaStats { get; private set; }
        /// <summary>
        /// Shared server list, read only when a matching monitor is added.
        /// </summary>
        public IObservableCollection<jaltaRen.Configuration.BusinessObjects.MediaServerBase> MediaServers { get; private set; }

        public string DeviceReporting
        {
            get 
            {
                // Any ServerData that is not an Employee yields an empty string.
                Employee emp = this.ServerData as Employee;
                if (emp == null)
                    return "";
                return emp.Reporting; 
            }
        }

        /// <summary>
        /// Shared by every instance; each entry must match a property name exactly.
        /// </summary>
        private static readonly List<string> mAutoUpdatePropertyNames = new List<string>()
            {
                "TimeInState"
            };
        #endregion

        #region Constructor
        public EmployeeCardViewModel(RealtimeViewModel hostVM, object serverData, IObservableCollection<MediaServerBase> mediaServers)
            : base(hostVM, SystemDeviceType.Employee, serverData)
        {
            // Starts empty so bindings have a collection before any monitor arrives.
            this.MediaStats = new ObservableCollection<MediaStatObserver>();
            this.MediaServers = mediaServers;
            this.OnPropertyChanged("MediaStats");
        }
        #endregion

        #region Implementation
        public override void OnEmployeeMonitorAdded(IEmployeeStateMonitor monitor)
        {
            // Monitors for other employees are ignored.
            if (monitor.EmployeeId != this.DeviceID)
                return;

            // Must be set before the servers are walked, because each new MediaStatObserver is
            // built on EmployeeStateMonitor.
            this.EmployeeStateMonitor = monitor;

            this.MediaStats = new ObservableCollection<MediaStatObserver>();

            this.MediaServers.ToSafeList().ForEach(AddMediaServerMonitor);
            // MediaStats has a plain setter, so bindings learn of the new collection only through
            // this notification.
            this.OnPropertyChanged("MediaStats");

            base.OnEmployeeMonitorAdded(monitor);
        }

        public override void OnEmployeeMonitorRemoved(IEmployeeStateMonitor monitor)
        {
            if (monitor.EmployeeId != this.DeviceID)
                return;

            this.EmployeeStateMonitor = null;
            // Removal empties the existing collection instead of replacing it.
            this.MediaStats.Clear();
            this.OnPropertyChanged("MediaStats");

            base.OnEmployeeMonitorRemoved(monitor);
        }

        public override List<string> GetAutoUpdatePropertyNames()
        {
            return mAutoUpdatePropertyNames;
        }

        public void AddMediaServerMonitor(MediaServerBase mediaServer)
        {
            // Servers whose type maps to None get no row. For example, two servers that both map
            // to Voice produce a single Voice observer.
            if (mediaServer.MediaServerType.ToSystemMediaType() != SystemMediaType.None)
            {
                // prevent adding two of a particular server
                if (this.MediaStats.All(x => x.MediaType != mediaServer.MediaServerType.ToSystemMediaType()))
                    this.MediaStats.Add(new MediaStatObserver(this.EmployeeStateMonitor, mediaServer.MediaServerType.ToSystemMediaType()));
            }
        }

        public void RemoveMediaServerMonitor(MediaServerBase mediaServer)
        {
            // AddMediaServerMonitor keeps at most one observer per media type, so this removes
            // that one observer, or does nothing if there is none.
            MediaStatObserver oldStat = this.MediaStats.FirstOrDefault(x => x.MediaType == mediaServer.MediaServerType.ToSystemMediaType());
            if (oldStat != null)
                this.MediaStats.Remove(oldStat);
        }
        #endregion
    }
}
