/*
 * Defines device-selection helpers, one for each kind of monitor, built on SelectionHelperBase or
 * QueueSelectionHelper. Each supplies the grid columns, the header texts, the monitor type and the
 * device and group types to list. Where a monitor needs only some entities, FilterDeviceCollection
 * or FilterGroupCollection narrows the entity collection before it is shown. The queue helpers
 * first keep only ACD queues and then pass that subset to the inherited filter, so the base
 * filtering still applies after theirs. AgentByQueueSelectionHelper also builds its monitor title
 * from the checked entities, which may be a queue group or queues.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using ShellResources = jaltaRen.WinForm_Applications.ClientShell.Properties.Resources;

using jaltaRen.WinForms.CustomControls;

using DevExpress.XtraGrid;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Common;
using System.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    internal class IVQueueSelectionHelper : QueueSelectionHelper
    {
        protected override IEntityCollection FilterDeviceCollection( IEntityCollection aCollection )
        {
            // The ACD clause is applied first, so the inherited queue filter only ever receives
            // ACD queues.
            return base.FilterDeviceCollection( aCollection.Where(jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.QueueType, QueueType.ACD, CriteriaOperator.Equals, CombinationOperator.And) );
        }
    }

    internal class PortSelectionHelper : SelectionHelperBase
    {
        /// <summary>
        /// This static column is shared by every instance and shown first in the hunt group grid.
        /// It is bound to the HuntGroup Dialable field, headed with the Reporting resource text and
        /// given a width of 75.
        /// </summary>
        private static readonly SelectionColumnInfo mDialableColumn = new SelectionColumnInfo { Name = jaltaRen.Configuration.BusinessObjects.MediaEntities.HuntGroup.Properties.Dialable.FieldName, DisplayName = ShellResources.Reporting, Width = 75 };


        public override IEnumerable<SelectionColumnInfo> DeviceColumns
        {
            get { return mNodeReportingNameColumns; }
        }

        public override IEnumerable<SelectionColumnInfo> GroupColumns
        {
            // Each read builds a new list, with the dialable column ahead of the inherited name
            // column.
            get { return new List<SelectionColumnInfo> { mDialableColumn, mNameColumn }; }
        }

        public override string DeviceGridHeaderText
        {
            get { return ShellResources.Ports; }
        }

        public override string GroupGridHeaderText
        {
            get { return ShellResources.HuntGroups; }
        }

        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Port; }
        }

        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.VoiceExtension; }
        }

        public override DeviceTypes GroupType
        {
            get { return DeviceTypes.HuntGroup; }
        }

        protected override IEntityCollection FilterDeviceCollection( IEntityCollection aCollection )
        {
            // Unlike the queue helpers, this filter does not call the base filter. The collection
            // is reduced only by the real-time port clause from ExtensionCollection.
            return aCollection.Where(ExtensionCollection.RealTimePortOnlyClause());
        }
    }

    /// <summary>
    /// Lists employees grouped under schedules for adherence monitoring. It overrides neither
    /// filter, so the inherited filtering applies unchanged.
    /// </summary>
    internal class AdherenceSelectionHelper : SelectionHelperBase
    {
        public override IEnumerable<SelectionColumnInfo> DeviceColumns
        {
            get { return mReportingLastFirstNameColumns; }
        }

        public override IEnumerable<SelectionColumnInfo> GroupColumns
        {
            // The only group column is named by GroupSortByColumn, so the schedule grid shows the
            // same field it sorts on.
            get { return new List<SelectionColumnInfo> { new SelectionColumnInfo { Name = GroupSortByColumn, Width = 75 } }; }
        }

        public override string DeviceGridHeaderText
        {
            get { return ShellResources.Employees; }
        }

        public override string GroupGridHeaderText
        {
            get { return ShellResources.Schedules; }
        }

        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Adherence; }
        }

        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.Employee; }
        }

        public override DeviceTypes GroupType
        {
            get { return DeviceTypes.Schedule6120; }
        }
    }

    internal class AgentByQueueSelectionHelper : QueueSelectionHelper
    {
        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Agent; }
        }

        /// <summary>
        /// Looks up the first checked key as a queue group and all checked keys as queues. A found
        /// queue group takes precedence: its reporting name goes into the title. Otherwise the
        /// first queue's reporting name is used. If neither is found, the title is formatted with
        /// an empty name.
        /// </summary>
        public override string MonitorTitle( string aCurrentTitle, ICollection<Guid> aCheckedEntities )
        {
			var config = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData();

            var queueGroup = config.tblConfig_QueueGroup.FindByPkey(aCheckedEntities.FirstOrDefault());
            var queue = config.GetQueuesFor(aCheckedEntities).FirstOrDefault();

            string reporting = string.Empty;
            if (queueGroup != null)
            {
                reporting = queueGroup.Reporting;
            }
            else if (queue != null)
            {
                reporting = queue.Reporting;
			}

			// For example, a checked virtual queue group produces the formatted title followed by
			// a space and the virtual tag. A checked queue produces only the formatted title.
			return string.Format( ShellResources.AgentStateByQueueByTimeTitle, reporting) +
				( queueGroup == null ? string.Empty : ( " " + ShellResources.VirtualTag ) );
        }

        public override string GroupGridHeaderText
        {
            get { return ShellResources.VirtualQueueGroups; }
        }

        protected override IEntityCollection FilterDeviceCollection( IEntityCollection aCollection )
        {
            return base.FilterDeviceCollection( aCollection.Where(jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase.Properties.QueueType, QueueType.ACD, CriteriaOperator.Equals, CombinationOperator.And) );
        }

        protected override IEntityCollection FilterGroupCollection( IEntityCollection aCollection )
        {
            // The cast expects a QueueGroupCollection, and any other collection type throws
            // InvalidCastException. Only groups whose IsVirtual is true remain, which matches the
            // virtual queue group header.
            return ( ( QueueGroupCollection )aCollection ).Where( QueueGroup.Properties.IsVirtual, true );
        }
    }

    internal class AgentSelectionHelper : SelectionHelperBase
    {
        public override IEnumerable<SelectionColumnInfo> DeviceColumns
        {
            get { return mNodeReportingLastFirstNameColumns; }
        }

        public override IEnumerable<SelectionColumnInfo> GroupColumns
        {
            get { return mNodeReportingNameColumns; }
        }

        /// <summary>
        /// Agents sort by last name, in line with the reporting, last-name and first-name device
        /// columns.
        /// </summary>
        public override string DeviceSortByColumn
        {
            get { return cLastName; }
        }

        public override string DeviceGridHeaderText
        {
            get { return ShellResources.Agents; }
        }

        public override string GroupGridHeaderText
        {
            get { return ShellResources.AgentGroups; }
        }

        public override EMonitorType MonitorType
        {
            get { return EMonitorType.Agent; }
        }

        public override DeviceTypes DeviceType
        {
            get { return DeviceTypes.Agent; }
        }

        public override DeviceTypes GroupType
        {
            get { return DeviceTypes.AgentGroup; }
        }
    }
}
