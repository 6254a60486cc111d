using System;

namespace jaltaRen.WinForms.Monitors
{
   /// <summary>
   /// One grid column as Properties_ColumnOrder lists it: its names, whether it shows and is
   /// pinned, and its stored position. Items sort by that position.
   /// </summary>
   public class ColumnItem : IComparable
   {
      public ColumnItem(string displayName, string fieldName, string fullDisplayName, bool visible, bool isFixed, int columnIndex)
      {
         DisplayName = displayName;
         FieldName = fieldName;
         FullDisplayName = fullDisplayName;
         Visible = visible;
         Fixed = isFixed;
         ColumnIndex = columnIndex;
      }

      public string DisplayName { get; private set; }
      public string FieldName { get; private set; }
      public string FullDisplayName { get; private set; }
      public bool Visible { get; private set; }
      public bool Fixed { get; private set; }
      public int ColumnIndex { get; private set; }

      public int CompareTo(object obj)
      {
         var other = obj as ColumnItem;
         return other == null ? 1 : ColumnIndex.CompareTo(other.ColumnIndex);
      }
   }
}
