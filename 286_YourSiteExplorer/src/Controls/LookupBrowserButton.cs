/*
 * Resolves a grid cell's value to the name of a matching lookup entry in a bound list and draws
 * that name through a caller-supplied handler. The value is taken as a Guid or parsed from a
 * string, then matched by ID against the list's lookup entries. The name is drawn left-aligned and
 * vertically centred, in a brush made from the cell's text colour. The two event-argument classes
 * carry a Handled flag, which starts false, with either wrapped grid prepare-view arguments or a
 * row index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms;

namespace YourSiteExplorer.Controls
{

    internal static class LookupBrowseButtonCellUtil
    {

        /// <summary>
        /// The brush and string format passed in are disposed once the handler returns, so it
        /// should not keep them.
        /// </summary>
        public delegate void DrawEntityNameHandler(string aEntityName, Font aFont, Brush aBrush, StringFormat aStringFormat);

        public static String GetEntityName( IBindingList sourceList, GridStyleInfo aStyle, string aPropertyName)
        {
            Guid lEntityID;
            String lEntityName = string.Empty;

            if (aStyle.CellValue is Guid)
            {
                lEntityID = (Guid)aStyle.CellValue;
            }
            else
            {
                // Any value that is neither a Guid nor a parseable string leaves lEntityID as
                // Guid.Empty.
                Guid.TryParse(aStyle.CellValue as string, out lEntityID);
            }

            // An empty or unmatched ID yields an empty name rather than null.
            if (lEntityID != Guid.Empty)
            {
                IEnumerable<jaltaRen.Configuration.BusinessObjects.ILookupValue> lLookup = sourceList.OfType<jaltaRen.Configuration.BusinessObjects.ILookupValue>();
                // Items that are not ILookupValue are skipped, and if IDs repeat, the first match
                // wins.
                jaltaRen.Configuration.BusinessObjects.ILookupValue lLookupEntity = lLookup.FirstOrDefault(e => e.ID == lEntityID);
                if (lLookupEntity != null)
                {
                    lEntityName = lLookupEntity.Name;
                }
            }

            // Angle brackets are stripped, so a name such as "<None>" is returned as "None".
            return lEntityName.Replace("<", "").Replace(">", "");
        }

        public static void DrawEntityName(IBindingList sourceList, GridStyleInfo aStyle, string aPropertyName, DrawEntityNameHandler aHandler)
        {
            // The copy of GenericDefault keeps the alignment changed here off the shared
            // default.
            StringFormat lStringFormat = new StringFormat(StringFormat.GenericDefault);
            lStringFormat.Alignment = StringAlignment.Near;
            lStringFormat.LineAlignment = StringAlignment.Center;

            // A new brush is made on every draw and handed to the handler along with the font and
            // format, then disposed.
            using (lStringFormat)
            using (System.Drawing.SolidBrush lBrush = new System.Drawing.SolidBrush(aStyle.TextColor))
            {
                aHandler(GetEntityName(sourceList, aStyle, aPropertyName), aStyle.Font.GdipFont, lBrush, lStringFormat);
            }
        }



    }

    public class LookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs : EventArgs
    {
        private bool m_handled;
        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }

        private GridPrepareViewStyleInfoEventArgs m_gridPrepareViewStyleInfoEventArgs;
        public GridPrepareViewStyleInfoEventArgs GridPrepareViewStyleInfoEventArgs
        {
            get { return m_gridPrepareViewStyleInfoEventArgs; }
            set { m_gridPrepareViewStyleInfoEventArgs = value; }
        }

        public LookupBrowseButtonCellRendererPrepareViewStyleInfoEventArgs(GridPrepareViewStyleInfoEventArgs args)
        {
            m_gridPrepareViewStyleInfoEventArgs = args;
        }
    }

    public class LookupBrowseButtonCellSelectedValueChangedArgs : EventArgs
    {
        private bool m_handled;

        public bool Handled
        {
            get { return m_handled; }
            set { m_handled = value; }
        }
        
        public int RowIndex { get; set; }


    }
}
