/*
 * Describes one table column by its width text and whether its header is fixed; Table reads both
 * by column index.
 */
namespace jaltaRen.RDL
{
    public class TableColumn
    {
        private string m_width;
        private bool m_fixedHeader;

        public string Width
        {
            get { return m_width; }
            set { m_width = value; }
        }

        public bool FixedHeader
        {
            get { return m_fixedHeader; }
            set { m_fixedHeader = value; }
        }
    }
}
