/*
 * Configures each chart in the loaded rule set inside the already opened workbook. For each chart
 * it finds the worksheet, adjusts the chart by its Excel chart type, and loads titles, axis labels
 * and series data. Each chart's sheet is stored back onto its rule entry before the helper methods
 * that read it are called. The primary table row count decides whether a stacked area chart is
 * replaced by a message, and it also sets the axis spacing of 3D line and area charts.
 */
using System;
using System.Data;
using System.Text;

using Interop.ExcelStrong;
using Excel = Interop.ExcelStrong;

namespace jaltaRen.Forecasting.ReportBuilder
{
    public partial class ExcelReportBuilder : IDisposable
    {
        #region Setup-Methods

        /// <summary>
        /// Orchestrates the setup of the Chart objects.
        /// </summary>
        private void SetupCharts()
        {
            try
            {
                if (m_XMLRule.Charts.Count == 0) return;
                foreach (ExcelChart chart in m_XMLRule.Charts)
                {
                    // The sheet is looked up by the rule's ordinal position and stored on the
                    // chart entry, so the title and series helpers called below reach it through
                    // chart.ChartSheet.
                    chart.ChartSheet = m_WorkBook.Worksheets[chart.OrdinalSheetLocation];
                    // Only the first embedded chart object on that sheet is configured; any
                    // further chart objects there are left unchanged.
                    var chartObj = chart.ChartSheet.ChartObjects(1);

                    // A stacked area chart with only one row is replaced by a message
                    if (chartObj.Chart.ChartType == XlChartType.xl3DAreaStacked &&
                         GetPrimaryTableRowCount() == 1)
                    {
                        chartObj.Delete();
                        // The message goes into cell B2 of the same sheet, taken from the resource
                        // manager under key "48".
                        chart.ChartSheet.Range["B2",Type.Missing].Value = m_ResMan.GetString("48");
                        // Moving on to the next chart here, so charts listed after this one
                        // still get their title, axis and series setup.
                        continue;
                    }
                    else
                    {
                        // Titles are amended only for charts that pass the single-row check.
                        AmendChartTitle(chart);
                    }

                    XlChartType chartType = chartObj.Chart.ChartType;
                    if (chartType == XlChartType.xl3DLine || chartType == XlChartType.xl3DAreaStacked)
                    {
                        // With, for example, 12 rows, each of the three helpers below receives the
                        // range 1 to 12.
                        var rowCount = GetPrimaryTableRowCount();

                        // Setting OmitAxisFormatting on a chart entry leaves the chart's existing
                        // tick, gap and depth settings as they are.
                        if (!chart.OmitAxisFormatting)
                        {
                            // These chart types need to be nicely formatted so that the plots are 
                            // more rectangular than 'binary'

                            SetChartTickDist(chart.ChartSheet, 1, rowCount, XlAxisType.xlCategory);
                            SetChartGapDepth(chart.ChartSheet, 1, rowCount);
                            SetChartDepth(chart.ChartSheet, 1, rowCount);
                        }
                    }

                    chartType = chartObj.Chart.ChartType;
                    // Axis titles in the rule are resource keys resolved through m_ResMan; pie
                    // charts get no axis titles.
                    if (chartType == XlChartType.xl3DLine ||
                        chartType == XlChartType.xl3DColumnStacked ||
                        chartType == XlChartType.xl3DColumnClustered ||
                        chartType == XlChartType.xl3DAreaStacked)
                    {
                        // Set category axis title
                        chartObj.Chart.Axes(XlAxisType.xlCategory).AxisTitle.Characters.Text = m_ResMan.GetString(chart.XLCategoryAxisTitle);
                        // Set value axis title
                        chartObj.Chart.Axes(XlAxisType.xlValue).AxisTitle.Characters.Text = m_ResMan.GetString(chart.XLValueAxisTitle);
                    }

                    chartType = chartObj.Chart.ChartType;
                    switch (chartType)
                    {
                        case XlChartType.xl3DPie:
                        case Excel.XlChartType.xl3DPieExploded:

                            // Pie charts take per-point names instead of series names, and each
                            // loader runs only when its list has entries.
                            if (chart.SeriesPointNames.Count > 0)
                            {
                                LoadSeriesPointsNamesToChart(chart);
                            }

                            if (chart.SeriesCollectionXValues.Count > 0)
                            {
                                LoadSeriesCollectionXValuesToChart(chart);
                            }

                            break;

                        // Clustered columns get both series names and x values, while stacked
                        // columns below get only names.
                        case Excel.XlChartType.xl3DColumnClustered:

                            if (chart.SeriesNames.Count > 0)
                            {
                                LoadSeriesNamesToChart(chart);
                            }

                            if (chart.SeriesCollectionXValues.Count > 0)
                            {
                                LoadSeriesCollectionXValuesToChart(chart);
                            }

                            break;

                        case Excel.XlChartType.xl3DColumnStacked:

                            if (chart.SeriesNames.Count > 0)
                            {
                                LoadSeriesNamesToChart(chart);
                            }

                            break;

                        case Excel.XlChartType.xl3DAreaStacked:

                            // Unlike the column cases, series names are loaded without checking
                            // the count, so an empty list still reaches the loader.
                            LoadSeriesNamesToChart(chart);
                            break;
                    }
                }

            }
            catch (Exception Ex)
            {
                // Any exception raised during chart setup is rethrown to the caller.
                throw Ex;
            }
        }

        #endregion Setup-Methods
    }
}
