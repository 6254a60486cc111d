/*
 * Orders gallery items by their Text using String.CompareTo, which is culture-sensitive. Both
 * arguments must be ToolStripGalleryItem, otherwise ArgumentException is thrown.
 */
using System;
using System.Collections;
using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer
{
    /// <summary>
    /// Comparer for ToolStripGalleryItem - sorts items alphabetically
    /// </summary>
    public class GalleryDeviceComparer : IComparer
    {
        /// <summary>
        /// Comparer to sort items alphabetically in the gallery.
        /// </summary>
        public int Compare(object x, object y)
        {
            ToolStripGalleryItem o1;
            if (x is ToolStripGalleryItem)
            {
                o1 = (x as ToolStripGalleryItem);
            }
            else
            {
                throw new ArgumentException("Object is not of type ToolStripGalleryItem.");
            }

            ToolStripGalleryItem o2;
            if (y is ToolStripGalleryItem)
            {
                o2 = (y as ToolStripGalleryItem);
            }
            else
            {
                throw new ArgumentException("Object is not of type ToolStripGalleryItem.");
            }

            // Null texts sort first: a non-null text compared with null gives a positive result,
            // null against text gives -1, and two nulls are equal.
            if (o1.Text != null)
            {
                return (o1.Text.CompareTo(o2.Text));
            }
            else if (o2.Text != null) return -1;
            else return 0;
        }
    }
}
