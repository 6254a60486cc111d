/*
 * Serves as the base for chart monitor controllers. ShowProperties builds a modal dialog that
 * starts with a module for general monitor settings, followed by the chart modules each subclass
 * returns from GetChartControls. Every module is bound to MonitorState cast as a
 * ChartMonitorState, which is null when the state is of another type.
 */
using System.Collections.Generic;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.Monitors.Charts;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorControllers
{
    public abstract class ChartMonitorController : MonitorController
    {
        protected ChartMonitorController(Navigator aNavigator)
            : base(aNavigator)
        {}

        public void ShowProperties()
        {
            var propertyDialog = new PropertyBase();

            var chartState = MonitorState as ChartMonitorState;
            propertyDialog.AddModule(Strings.PropertyGroup_General, new Properties_MonitorGeneral {MonitorState = chartState});

            // Modules appear in the order the subclass lists them, all under the chart properties
            // group.
            foreach (var module in GetChartControls())
            {
                module.MonitorState = chartState;
                propertyDialog.AddModule(Strings.PropertyGroup_ChartProperties, module);
            }
            propertyDialog.ShowDialog();
            propertyDialog.Dispose();

        }

        protected abstract IList<IMonitorPersistedControl> GetChartControls();
    }
}
