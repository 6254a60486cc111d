/*
 * A WPF user control configures a Visifire chart and switches its y-axis between plain numbers,
 * percentages and minute-based time labels. The constructor builds the XAML tree, then sets
 * animation, 3D view, scrolling, zooming and a 15-minute x-axis. Each set*Axis method first resets
 * ticks, labels, bounds, prefix and suffix, so the modes can be applied in any order.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using Visifire.Charts;
using Visifire.Commons;


namespace jaltaRen.WinForms.Monitors.Charts
{
	public partial class Monitor_ContactsByPeriodWPF : UserControl
	{
		public Monitor_ContactsByPeriodWPF()
		{
			// Required to initialize variables
			InitializeComponent();

			// CreateChart must follow InitializeComponent because chart and xAxis come from the
			// XAML.
			CreateChart();
		}

		private void CreateChart()
		{

			chart.AnimatedUpdate = true;
			chart.AnimationEnabled = true;
			chart.View3D = true;

			// Configure xAxis
			xAxis.Enabled = true;

			chart.ScrollingEnabled = true;

			xAxis.IntervalType = IntervalTypes.Minutes;
			xAxis.Interval = 15;
			xAxis.ValueFormatString = "h:mm tt";
			chart.ZoomingEnabled = true;


		}

		public void setIntegerAxis()
		{
			yAxisTicks.Enabled = true;
			yAxisLabels.Enabled = true;
			// Null bounds and a NaN interval clear the fixed values that setTimeAxis(double) may
			// have set.
			yAxis.AxisMinimum = null;
			yAxis.AxisMaximum = null;
			yAxis.Interval = double.NaN;
			yAxis.Prefix = "";
			yAxis.Suffix = "";
			yLabels.Labels.Clear();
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
			yLabels.Labels.Clear();
		}

		public void setTimeAxis()
		{

			yAxisTicks.Enabled = false;
			yAxisLabels.Enabled = false;
			yAxis.AxisMinimum = null;
			yAxis.AxisMaximum = null;
			yAxis.Interval = double.NaN;
			yAxis.Prefix = "";
			yAxis.Suffix = "";
			yLabels.Labels.Clear();

			// The number of label steps comes from the axis's current actual maximum and interval;
			// for example, a maximum of 100 and an interval of 20 gives 5, so labels sit at 0
			// through 100. Each value is shown as minutes in TimeSpan text, so 90 becomes
			// 01:30:00.
			int maxProducedInterval = (int)System.Math.Ceiling((double)yAxis.ActualAxisMaximum / yAxis.ActualInterval);
			//creating the custom axis labels
			for (int i = 0; i <= maxProducedInterval; i++)
			{
				//calculate the interval of each label
				double val = yAxis.ActualInterval * i;
				//Create a new CustomAxisLabel object
				CustomAxisLabel label = new CustomAxisLabel();
				label.From = val;
				label.To = val;
				label.Text = TimeSpan.FromMinutes(val).ToString();
				yLabels.Labels.Add(label);
			}
		}

		public void setTimeAxis(double max)
		{

			yAxisTicks.Enabled = false;
			yAxisLabels.Enabled = false;
			yAxis.Prefix = "";
			yAxis.Suffix = "";
			yAxis.AxisMinimum = 0;

			double interval;

			// The axis always spans four intervals from 0. For example, max 10 gives an interval
			// of 3 and a top of 12, while max 12 divides exactly, so the interval becomes 4 and
			// the top 16.
			if (max < 2.0) {
				interval = 0.5;
				yAxis.AxisMaximum = 2;
			} else if (max<4.0) {
				interval = 1;
				yAxis.AxisMaximum = 4;
			} else if (max < 6.0) {
				interval = 1.5;
				yAxis.AxisMaximum = 6;
			} else {
				interval = (int)System.Math.Ceiling((double)(max /4.0));
				if (interval == max/4.0) {
					interval++;//push it out one interval.
				}
				yAxis.AxisMaximum = interval * 4;
			}

			yAxis.Interval = interval;

			yLabels.Labels.Clear();
			//creating the custom axis labels
			for (int i = 0; i <= 4; i++)
			{
				//calculate the interval of each label
				double val = interval * i;
				//Create a new CustomAxisLabel object
				CustomAxisLabel label = new CustomAxisLabel();
				label.From = val;
				label.To = val;
				// Fractional minutes show as seconds, so 0.5 becomes 00:00:30.
				label.Text = TimeSpan.FromMinutes(val).ToString();
				yLabels.Labels.Add(label);
			}
		}
	}
}
