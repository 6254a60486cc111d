/*
 * Keeps one list of selected objects: Cut and Copy store the caller's list object itself,
 * getContents returns it, and Paste empties it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace YourSiteExplorer.ObjectModel
{
    public class ClipboardHelper
    {
        private List<object> m_contents;
        public ClipboardHelper() {
            m_contents = new List<object>();
        }
        public List<object> getContents() {
            return m_contents;
        }
        public void Cut(List<object> selection) {
            m_contents = selection;
        }
        public void Copy(List<object> selection) {
            m_contents = selection;
        }
        /// <summary>
        /// Clearing also empties the list last passed to Cut or Copy, since the field refers to
        /// that same object.
        /// </summary>
        public void Paste(List<object> selection) {
            m_contents.Clear();
        }
    }
}
