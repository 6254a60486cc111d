using System;
using System.Collections.Generic;

namespace jaltaRen.RDL
{
	/// <summary>
	/// Column-oriented view of a report table's data, header, total and subtotal cells.
	/// </summary>
	public interface IData
	{
        /// <summary>
        /// Gets or sets the name of the dataset.
        /// </summary>
        /// <value>The name of the dataset.</value>
        string DataSetName { get; set; }
      
        /// <summary>
        /// Gets the total data cells.
        /// </summary>
        /// <returns></returns>
        List<ReportItem> GetTotalDataCells();

        /// <summary>
        /// Gets the total data cell.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        ReportItem GetTotalDataCell(int colIndex);

        /// <summary>
        /// Gets the data cells.
        /// </summary>
        /// <returns></returns>
        List<ReportItem> GetDataCells();

        /// <summary>
        /// Gets the data cell.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        ReportItem GetDataCell(int colIndex);

        /// <summary>
        /// Gets the header cells.
        /// </summary>
        /// <returns></returns>
        List<ReportItem> GetHeaderCells();

        /// <summary>
        /// Gets the header cell.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        ReportItem GetHeaderCell(int colIndex);

        /// <summary>
        /// Gets the width of the column.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        string GetColumnWidth(int colIndex);

        /// <summary>
        /// Gets the fixed header.
        /// </summary>
        /// <param name="colIndex">Index of the col.</param>
        /// <returns></returns>
        bool GetFixedHeader(int colIndex);

        /// <summary>
        /// Gets the height of the header.
        /// </summary>
        /// <returns></returns>
        string GetHeaderHeight();

        /// <summary>
        /// Gets the height of the data.
        /// </summary>
        /// <returns></returns>
        string GetDataHeight();

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <returns></returns>
        Style GetStyle();

        /// <summary>
        /// Gets the sub total cells.
        /// </summary>
        /// <returns></returns>
        List<ReportItem> GetSubTotalCells();

        /// <summary>
        /// Removes the column.
        /// </summary>
        /// <param name="name">The name.</param>
        void RemoveColumn(string name);
    }
}
