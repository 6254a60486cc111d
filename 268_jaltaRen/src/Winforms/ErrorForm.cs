/*
 * Shows a modal error dialog with a read-only message box and a collapsible details box. The
 * public ShowErrorForm overloads set an optional title. The exception overload also logs the
 * exception and turns its chain of messages into text. All of them end in the private overload,
 * which collapses the details pane, fills both boxes and opens the dialog. GetInstance hands out
 * one shared form, so a title set by one call stays for later calls that pass none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Framework.Common.Logging;
using System.Text;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;
using System.Resources;

namespace jaltaRen.WinForms
{    
    public class ErrorForm : Form
    {
        #region Members

        /// <summary>
        /// Height in pixels with the details box shown. cMinFormHeight is the collapsed height,
        /// used on load and on every new message.
        /// </summary>
        private const int cMaxFormHeight = 500;
        private const int cMinFormHeight = 225;

        /// <summary>
        /// Remembers whether the form is expanded, so the details button can toggle it.
        /// </summary>
        private bool mShowdetails;
        private Exception mException;

        private static ErrorForm mInstance;
        private Panel panel1;
        private PictureBox PictureBox1;

        private Label Label4;
        private Button button_Ok;
        private TextBox textBox_Details;
        private Button button_Details;
        private TextBox textBox_Message;

        #endregion

        #region Methods and function

        #region Public
        public ErrorForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Creates the shared form on the first call and returns that same object on every later
        /// call.
        /// </summary>
        public static ErrorForm GetInstance()
        {
            if (mInstance == null)
            {
                mInstance = new ErrorForm();

            }

            return mInstance;
        }

        public void ShowErrorForm(string aMessage, string aDetails, string aTitle)
        {
            if (aTitle != null)
            {
                this.Text = aTitle;
            }
            ShowErrorForm(aMessage, aDetails, (Form)null);
        }

        
        public void ShowErrorForm(Exception aException)
        {
            ShowErrorForm(aException, null, null);
        }

        public void ShowErrorForm(Exception aException, string aTitle, Form aParent)
        {
            this.mException = aException;

            // The log gets ToString(), which includes the type, the message, the inner exceptions
            // and the stack trace, before the dialog opens.
            Logger.Log(this, Level.Error, aException.ToString());

            if (aTitle != null)
            {
                this.Text = aTitle;
            }

            // The details box gets only this exception's stack trace, not the traces of its inner
            // exceptions.
            ShowErrorForm(GetExceptionMessages(aException), aException.StackTrace, aParent);
        }
        #endregion

        #region Protected
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }
        #endregion

        #region Private

        private void ShowErrorForm(string aMessage, string aDetails, Form aParent)
        {
            ShowDetails(false);

            this.textBox_Message.Text = aMessage;
            this.textBox_Details.Text = aDetails;

            // If the form is already open, only the texts are replaced and no second ShowDialog is
            // started.
            if (!this.Visible)
            {
                if (aParent != null)
                {
                    ShowDialog(aParent);
                }
                else
                    ShowDialog();
            }
        }

        /// <summary>
        /// For an outer message A with an inner message B, the result is A, an empty line, the
        /// caption line, B and a final empty line. Each further inner exception adds another
        /// caption, message and empty line.
        /// </summary>
        private static string GetExceptionMessages(Exception aException)
        {          
            StringBuilder sb = new StringBuilder(aException.Message);
            sb.AppendLine().AppendLine();
            for (Exception inner = aException.InnerException; inner != null; inner = inner.InnerException) {
                sb.AppendLine(Strings.innerException_Message);
                sb.AppendLine(inner.Message).AppendLine();
            }
            return sb.ToString();
        }

        private void button_Ok_Click(object aSender, EventArgs aArgs)
        {
            this.Close();
        }

        private void button_Details_Click_1(object aSender, EventArgs aArgs)
        {
            this.ShowDetails(! mShowdetails);
        }        

        /// <summary>
        /// Height, button caption and flag are set together so they stay in step: false gives 225
        /// pixels and the show caption, true gives 500 pixels and the hide caption.
        /// </summary>
        private void ShowDetails(bool aShowDetails)
        {            
            if (aShowDetails == false)
            {
                Height = cMinFormHeight;
                this.button_Details.Text = Strings.button_Details_Caption;
                mShowdetails = false;
            }
            else
            {
                Height = cMaxFormHeight;
                this.button_Details.Text = Strings.button_Hide_Caption;
                mShowdetails = true;
            }            
        }

        private void ErrorForm_Load(object aSender, EventArgs aArgs)
        {
            // Makes the form open collapsed, whatever size the resources gave it.
            Height = cMinFormHeight;
        }

        #endregion

        #endregion

        #region Windows Forms Designer generated code        

        private IContainer components;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(jaltaRen.WinForms.ErrorForm));
            panel1 = new Panel();
            this.Label4 = new Label();
            PictureBox1 = new PictureBox();
            button_Ok = new Button();
            textBox_Details = new TextBox();
            button_Details = new Button();
            textBox_Message = new TextBox();
            panel1.SuspendLayout();
            ((ISupportInitialize)PictureBox1).BeginInit();
            SuspendLayout();
            {
                panel1.BackColor = System.Drawing.Color.White;
                panel1.Controls.Add(this.Label4);
                panel1.Controls.Add(PictureBox1);
                resources.ApplyResources(panel1, "panel1");
                panel1.Name = "panel1";
            }

            {
                resources.ApplyResources(this.Label4, "Label4");
                this.Label4.Name = "Label4";
            }

            {
                resources.ApplyResources(PictureBox1, "PictureBox1");
                PictureBox1.Name = "PictureBox1";
                PictureBox1.TabStop = false;
            }

            {
                resources.ApplyResources(button_Ok, "button_Ok");
                button_Ok.Name = "button_Ok";
                button_Ok.Click += new EventHandler(button_Ok_Click);
            }

            {
                resources.ApplyResources(textBox_Details, "textBox_Details");
                textBox_Details.Name = "textBox_Details";
            }

            {
                resources.ApplyResources(button_Details, "button_Details");
                button_Details.Name = "button_Details";
                button_Details.Click += new EventHandler(button_Details_Click_1);
            }

            {
                textBox_Message.BorderStyle = System.Windows.Forms.BorderStyle.None;
                resources.ApplyResources(textBox_Message, "textBox_Message");
                textBox_Message.Name = "textBox_Message";
                textBox_Message.ReadOnly = true;
            }

            {
                this.AcceptButton = button_Ok;
                resources.ApplyResources(this, "$this");
                Controls.Add(textBox_Message);
                Controls.Add(textBox_Details);
                Controls.Add(button_Details);
                Controls.Add(button_Ok);
                Controls.Add(panel1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "ErrorForm";
                this.TopMost = true;
                Load += new EventHandler(ErrorForm_Load);
                panel1.ResumeLayout(false);
                ((ISupportInitialize)PictureBox1).EndInit();
                ResumeLayout(false);
                PerformLayout();
            }
        }
        #endregion
    }
}
