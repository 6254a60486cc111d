using System.Windows.Forms;

namespace jaltaRen.Windows.Forms.Controls.GroupByListView
{
  /// <summary>
  /// This is a ListViewItem that works with OLVListView. 
  /// 
  /// This class is a normal ListViewItem, extended
  /// to also have a RowObject property which can hold anything.
  /// </summary>
  public class OLVListItem : ListViewItem
  {
    /// <summary>
    /// Create an OLVListItem
    /// </summary>
    /// <param name="rowObject">The object this item represents</param>
    public OLVListItem(object rowObject)
    {
      // The row object is stored as given; null is accepted and nothing is copied.
      this.rowObject = rowObject;
    }

    /// <summary>
    /// Text and image index go to the base ListViewItem; the row object is kept beside them,
    /// unchecked.
    /// </summary>
    public OLVListItem(object rowObject, string text, int imageIndex)
      : base(text, imageIndex)
    {
      this.rowObject = rowObject;
    }

    /// <summary>
    /// Settable after construction, so the item can be pointed at another object without being
    /// recreated.
    /// </summary>
    public object RowObject
    {
      get
      {
        return this.rowObject;
      }
      set
      {
        this.rowObject = value;
      }
    }

    private object rowObject;
  }
}
