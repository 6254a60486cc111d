/*
 * Output formats, most tagged with a FileFormatFilter naming a file extension; HTML has no filter.
 */
namespace jaltaRen.RDL.Render
{
    public enum RenderType
    {
        [FileFormatFilter("All files (*.*) | *.*")]
        Unknown,
        [FileFormatFilter("Excel (*.xls)| *.xls")]
        Excel,
        [FileFormatFilter("PDF (*.pdf)| *.pdf")]
        PDF,
        HTML,
        /// <summary>
        /// Excel2003 uses the same .xls filter text as Excel.
        /// </summary>
        [FileFormatFilter("Excel (*.xls)| *.xls")]
        Excel2003,
        [FileFormatFilter("Excel 2007 (*.xlsx)| *.xlsx")]
        Excel2007
    }
}
