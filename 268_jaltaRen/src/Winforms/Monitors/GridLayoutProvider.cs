/*
 * Holds a grid's column and row counts as an IGridLayoutProvider, raising ColumnCountChanged or
 * RowCountChanged with the new value and then the old one whenever a setter assigns a different
 * count. Column headers are reported as hidden and absent. Only the two counts are serialized,
 * under keys that the deserialization constructor reads back, so event subscribers are not part of
 * the stored data.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using jaltaRen.Framework.Common;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
   [Serializable]
   public class GridLayoutProvider : IGridLayoutProvider, ISerializable
   {
      private int m_iColCount;
      private int m_iRowCount;

      #region Implementation
      public GridLayoutProvider( int colCount, int rowCount )
      {
         m_iColCount = colCount;
         m_iRowCount = rowCount;
      }

      public int ColumnCount
      {
         get
         {
            return m_iColCount; 
         }
         set
         {
            // Assigning the current value raises no event.
            if( value != m_iColCount )
            {
               int iOldValue = m_iColCount;
               m_iColCount = value;
               if(ColumnCountChanged != null)
               {
                  // Arguments are the new count first and the old count second; the same order is
                  // used for RowCountChanged.
                  ColumnCountChanged( m_iColCount, iOldValue );
               }
            }
         }
      }

      public int RowCount
      {
         get
         {
            return m_iRowCount; 
         }
         set
         {
            if( value != m_iRowCount )
            {
               int iOldValue = m_iRowCount;
               m_iRowCount = value;
               if(RowCountChanged != null)
               {
                  RowCountChanged( m_iRowCount, iOldValue );
               }
            }
         }
      }


   /// <summary>
   /// True to show column headers
   /// </summary>
   public bool ShowColumnHeaders
   {
      get
      {
         // Always false, so no header labels are supplied either.
         return false;
      }
   }

   /// <summary>
   /// An array of header labels
   /// </summary>
   public string[] ColumnsHeaders
   {
      get
      {
         return null;
      }
   }
   

      public event CountChangedHandler RowCountChanged;
      public event CountChangedHandler ColumnCountChanged;
      # endregion ColumnCountChanged Implementation

      # region Serialization

      /// <summary>
      /// ISerializable implementation
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      public void GetObjectData( SerializationInfo info , StreamingContext context )
      {
         // These key names must match the ones read in the protected constructor below.
         info.AddValue( "m_iColCount", m_iColCount );
         info.AddValue( "m_iRowCount", m_iRowCount );
      }

      /// <summary>
      /// Deserialization constructor
      /// </summary>
      /// <param name="info"></param>
      /// <param name="context"></param>
      [SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
      [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
      protected GridLayoutProvider ( SerializationInfo info, StreamingContext context )
      {
         // A deserialized instance starts with no event subscribers; only the counts are restored.
         m_iColCount = info.GetInt32("m_iColCount");
         m_iRowCount = info.GetInt32("m_iRowCount");
      }
      # endregion Serialization

   }
}
