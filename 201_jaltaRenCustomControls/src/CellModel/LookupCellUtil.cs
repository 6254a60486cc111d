using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
namespace jaltaRen.CustomControls.CellModel
{
    public static class LookupCellUtil
    {
        /// <summary>
        /// Draws lookup names only in place of ids
        /// Typical usage is in cellrenderers when you only want to draw the lookup name and not the id, sucn as in alist view
        /// It was intended to clean up the boilerplate code in lookup cell renderers
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aEntityCollection"></param>
        /// <param name="aStyle"></param>
        public static void DrawEntityName<T>(T aEntityCollection, GridStyleInfo aStyle,DrawEntityNameHandler aHandler) where T  : class ,IEntityCollection, new()
        {
            // Only non-empty Guid values are looked up. Anything else, or an id that is not found,
            // draws nothing.
            if (aStyle.CellValue is Guid )
            {
                var lID=(Guid)aStyle.CellValue;                
                if (lID != Guid.Empty)
                {
                    var lLookupValue = LookupManagerEx.GetLookupValueList(aEntityCollection).FindByID(lID);
                    if (lLookupValue != null)
                    {
                        using (var sf = new StringFormat(StringFormat.GenericDefault))
                        using (var lBrush = new SolidBrush(aStyle.TextColor))
                        {
                            sf.Alignment = StringAlignment.Near;
                            sf.LineAlignment = StringAlignment.Center;
                            // The caller does the drawing, using the cell's font and text colour.
                            aHandler(lLookupValue.Name, aStyle.Font.GdipFont, lBrush, sf);
                        }
                    }
                }
            }
        }
        public delegate void DrawEntityNameHandler(string aEntityName, Font aFont, Brush aBrush, StringFormat aStringFormat);
    }
}
