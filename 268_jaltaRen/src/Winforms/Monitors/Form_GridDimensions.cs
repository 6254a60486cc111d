/*
 * A fixed dialog for editing a grid's column and row counts. The caller sets Columns and Rows
 * before showing it, and the Load handler copies them into the two text boxes. OK parses the boxes
 * back into the fields and closes with DialogResult.OK, while Cancel closes without touching them.
 * Key filtering and the text-changed handler keep typed entries to positive digit strings.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Summary description for Form_GridDimensions.
	/// </summary>
	public class Form_GridDimensions : Form
    {
        #region Private fields

        private Label label1;
		private Label label2;
		private TextBox textBox_Columns;
		private TextBox textBox_Rows;
		private Button button_Cancel;
        private Button button_Ok;
        private Container components;

        private int m_columns;
        private int m_rows;

		#endregion

        #region Public properties

        /// <summary>
        /// Gets/Sets the number of columns.
        /// </summary>
        public int Columns
        {
            get { return m_columns; }
            set { m_columns = value; }
        }

        /// <summary>
        /// Gets/Sets the number of rows.
        /// </summary>
        public int Rows
        {
            get { return m_rows; }
            set { m_rows = value; }
        }

		#endregion

        #region Construction/Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public Form_GridDimensions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_GridDimensions));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Columns = new System.Windows.Forms.TextBox();
            this.textBox_Rows = new System.Windows.Forms.TextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox_Columns
            // 
            this.textBox_Columns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBox_Columns, "textBox_Columns");
            this.textBox_Columns.Name = "textBox_Columns";
            this.textBox_Columns.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_Columns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox_Rows
            // 
            this.textBox_Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBox_Rows, "textBox_Rows");
            this.textBox_Rows.Name = "textBox_Rows";
            this.textBox_Rows.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox_Rows.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            // 
            // button_Ok
            // 
            resources.ApplyResources(this.button_Ok, "button_Ok");
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // Form_GridDimensions
            // 
            this.AcceptButton = this.button_Ok;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.textBox_Rows);
            this.Controls.Add(this.textBox_Columns);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_GridDimensions";
            this.Load += new System.EventHandler(this.Form_GridDimensions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        #region Event Handlers

        /// <summary>
        /// Form loads
        /// </summary>
        private void Form_GridDimensions_Load(object sender, System.EventArgs e)
        {
            // This runs on Load, so Columns and Rows must be set before the form is shown.
            textBox_Columns.Text = m_columns.ToString();
            textBox_Rows.Text = m_rows.ToString();
        }

        /// <summary>
        /// Button - OK
        /// </summary>
        private void button_Ok_Click(object sender, System.EventArgs e)
        {
            // These start from the current values so that a failed parse keeps them. If the
            // columns box parses but the rows box throws (for example, a digit string beyond int
            // range), the new column count is still kept and the row count stays as it was.
            int columns = m_columns;
            int rows = m_rows;

            try
            {
                columns = int.Parse(textBox_Columns.Text);
                rows = int.Parse(textBox_Rows.Text);
            }
            catch (System.Exception)
            {
            }

            m_columns = columns;
            m_rows = rows;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// TextBox - KeyPress
        /// </summary>
        private void textBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // (char)8 is backspace. Any other non-digit key is swallowed, so letters and minus
            // signs never reach the box.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// TextBox - TextChanged
        /// </summary>
        private void textBox_TextChanged(object sender, System.EventArgs e)
        {
            TextBox textBox = sender as TextBox;
            int value;
            // Setting Text to "1" raises TextChanged again, which then sees a nonzero value and
            // stops. For example, clearing "5" or typing "00" turns the box into "1".
            if (textBox.Text == string.Empty || (int.TryParse(textBox.Text, out value) && value == 0))
            {
                textBox.Text = "1";
            }
        }
        #endregion
	}
}
