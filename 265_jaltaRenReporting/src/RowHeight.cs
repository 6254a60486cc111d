using System;
using System.Windows.Forms;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// Form to change the height of row for Report Builder using Flex Form.
    /// </summary>
    public partial class RowHeight : Syncfusion.Windows.Forms.Office2007Form
    {
        private int m_orgHeightValue;
        private int m_newHeightValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="RowHeight"/> class.
        /// </summary>
        /// <param name="height">The height.</param>
        public RowHeight(int height)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // A height at or above the spinner Maximum of 1000 is ignored, and the spinner keeps
            // the value it already has.
            if (height < numericUpDownExt.Maximum)
            {
                numericUpDownExt.Value = height;
            }

            // Stores the value the spinner actually shows, not the argument, so with an ignored
            // height the original differs from what the caller passed.
            this.OrgHeightValue = (int)this.numericUpDownExt.Value;
        }

        /// <summary>
        /// Gets or sets the org height value.
        /// </summary>
        /// <value>The org height value.</value>
        public int OrgHeightValue
        {
            get { return m_orgHeightValue; }
            set { m_orgHeightValue = value; }
        }

        /// <summary>
        /// Gets or sets the new height value.
        /// </summary>
        /// <value>The new height value.</value>
        public int NewHeightValue
        {
            get { return m_newHeightValue; }
            set { m_newHeightValue = value; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

         private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            // NewHeightValue is set only on OK; after Cancel it keeps its default of 0, so callers
            // must check DialogResult before reading it.
            this.NewHeightValue = (int)numericUpDownExt.Value;
            this.Close();
        }
    }
}
