/*
 * Turns a lookup cell's stored entity ID into the entity's display name and passes that name, with
 * drawing objects for the cell, to a caller's callback. GetEntityName accepts a Guid or a
 * non-empty Guid string as the cell value. It searches the lookup lists of the dictionary's
 * collection keys in turn and returns the first match's name with any '<' and '>' removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects;
using System.Drawing;

namespace YourSiteExplorer.Controls
{
    static class DualLookupBrowseButtonCellUtil
    {
        public delegate void DrawEntityNameHandler(string aEntityName, Font aFont, Brush aBrush, StringFormat aStringFormat);

        public static String GetEntityName(Dictionary<IEntityCollection, Dialogs.BrowseDualEntityCollectionDialogMember> keys, GridStyleInfo aStyle, String aPropertyName)
        {
            string entityName = string.Empty;
            Guid lEntityID = Guid.Empty;

            // An empty string leaves the ID as Guid.Empty; a non-empty string that is not in Guid
            // format makes the Guid constructor throw.
            if (aStyle.CellValue is string && (string)aStyle.CellValue != string.Empty)
            {
                lEntityID = new System.Guid(aStyle.CellValue.ToString());
            }

            if (aStyle.CellValue is Guid)
            {
                lEntityID = (System.Guid)aStyle.CellValue;
            }
            
            if (lEntityID != System.Guid.Empty)
            {
                // LoadLookupValuesList is called on each collection in turn until one holds the
                // ID, so earlier keys win when an ID appears in more than one collection.
                foreach(var coll in keys.Keys)
                {
                    var lEntity = coll.LoadLookupValuesList().FirstOrDefault(n => n.ID == lEntityID);
                    if(lEntity != null)
                    {
                        entityName = lEntity.Name;
                        break;
                    }
                }
            }
            else
            {
                var lEntities = keys.OfType<IEntity>();
                if (lEntities != null)
                {
                    var lEntity = lEntities.FirstOrDefault(e => e.ID == lEntityID);
                    if (lEntity != null)
                    {
                        if (!string.IsNullOrEmpty(aPropertyName))
                        {
                            var lProperty = lEntity.GetType().GetProperty(aPropertyName, BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                            if (lProperty != null)
                                entityName = lProperty.GetValue(lEntity, null).ToString();
                        }
                        else
                        {
                            entityName = lEntity.Name;
                        }
                    }
                }
            }

            // Example: a name of <None> is returned as None; an ID found nowhere returns an empty
            // string.
            return entityName.Replace("<", "").Replace(">", "");
        }

        /// <summary>
        /// The handler is called once, synchronously, and must not keep the brush or the format,
        /// since both are disposed as soon as it returns. The cell model uses it to measure the
        /// name.
        /// </summary>
        public static void DrawEntityName(Dictionary<IEntityCollection, Dialogs.BrowseDualEntityCollectionDialogMember> sourceList, GridStyleInfo aStyle, String aPropertyName, DrawEntityNameHandler aHandler)
        {
            // The copy of GenericDefault keeps the alignment changed here off the shared default,
            // so other users are not affected.
            StringFormat lFormat = new StringFormat(StringFormat.GenericDefault);
            lFormat.Alignment = StringAlignment.Near;
            lFormat.LineAlignment = StringAlignment.Center;

            // The brush is created for each call, handed to the handler and then disposed.
            using (lFormat)
            using (SolidBrush lBrush = new SolidBrush(aStyle.TextColor))
            {
                aHandler(DualLookupBrowseButtonCellUtil.GetEntityName(sourceList, aStyle, aPropertyName), aStyle.Font.GdipFont, lBrush, lFormat);
            }
        }
    }
}
