/*
 * A WPF user control that hosts a Visifire chart, configured after the XAML loads for animated 3D
 * display with scrolling and zooming. Callers then choose one of three y-axis modes: plain
 * numbers, percentages, or minutes with custom labels. Each mode sets the same group of axis
 * properties, so modes can be switched in any order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Visifire.Charts;

namespace jaltaRen.WinForms.Monitors.Charts
{
    /// <summary>
    /// Interaction logic for Monitor_CallCountWPF.xaml
    /// </summary>
    public partial class Monitor_CallCountWPF : UserControl
    {
        public Monitor_CallCountWPF()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because chart and xAxis are built from the XAML.
            CreateChart();
        }

        private void CreateChart()
        {
            chart.AxesX[0].Interval = 1;
            chart.AnimatedUpdate = true;
            chart.AnimationEnabled = true;
            chart.View3D = true;
            xAxis.Enabled = true;
            
            //Allow scrolling and Zooming
            chart.ScrollingEnabled = true;
            chart.ZoomingEnabled = true;
        }

        public void setIntegerAxis()
        {
            yAxisTicks.Enabled = true;
            yAxisLabels.Enabled = true;
            // Null bounds and a NaN interval undo the fixed scale that setTimeAxis applies.
            yAxis.AxisMinimum = null;
            yAxis.AxisMaximum = null;
            yAxis.Interval = double.NaN;
            yAxis.Prefix = "";
            yAxis.Suffix = "";
            this.yLabels.Labels.Clear();
        }

        public void setPercentageAxis()
        {
            yAxisTicks.Enabled = true;
            yAxisLabels.Enabled = true;
            yAxis.AxisMinimum = null;
            yAxis.AxisMaximum = null;
            yAxis.Interval = double.NaN;
            yAxis.Prefix = "";
            yAxis.Suffix = "%";
            this.yLabels.Labels.Clear();
        }

        public void setTimeAxis(double max)
        {
            // The built-in ticks and labels are hidden so that only the custom labels in yLabels
            // show.
            yAxisTicks.Enabled = false;
            yAxisLabels.Enabled = false;
            yAxis.Prefix = "";
            yAxis.Suffix = "";
            yAxis.AxisMinimum = 0;
            double interval;
            if (max < 2)
            {
                interval = 0.5;
                yAxis.AxisMaximum = 2;
            }
            else if (max < 4)
            {
                interval = 1;
                yAxis.AxisMaximum = 4;
            }
            else if (max < 6)
            {
                interval = 1.5;
                yAxis.AxisMaximum = 6;
            }
            else
            {
                // At six or more, the axis spans four whole-number intervals. The interval grows
                // when max divides evenly, so the top stays above max. For max 8: 2 becomes 3,
                // giving a top of 12. For max 9: ceiling of 2.25 is 3, also giving 12.
                interval = (int)(System.Math.Ceiling(max / 4));
                if (interval == max / 4)
                {
                    interval++;
                }
                yAxis.AxisMaximum = interval * 4;
            }
            yAxis.Interval = interval;

            this.yLabels.Labels.Clear();
            // Five labels are placed at 0 to 4 intervals, each reading its value as minutes; for
            // example, 1.5 shows as 00:01:30.
            for (int i = 0; i <= 4; i++)
            {
                double x = interval * i;
                CustomAxisLabel newLabel = new CustomAxisLabel();
                newLabel.From = x;
                newLabel.To = x;
                newLabel.Text = TimeSpan.FromMinutes(x).ToString();
                this.yLabels.Labels.Add(newLabel);
            }
        }

    }
}
