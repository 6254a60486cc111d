/*
 * A numeric up/down input control: a server text box plus an image whose image map drives
 * client-side increment and decrement functions. On the first request, Page_Load fills the box
 * from Value or DefaultValue, wires the image to the map, and registers a shared script block. On
 * postback, it parses the posted text back into Value. Clicks never reach the server. The browser
 * script clamps each step to a maximum or minimum and pads whole and half numbers to two decimals.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Web.UI.WebControls;

namespace DalvoRia
{
    public class UpDownTextBox : System.Web.UI.UserControl
    {
        private System.Web.UI.WebControls.TextBox _txtBox;
        private System.Web.UI.HtmlControls.HtmlImage _upImg;
        private System.Web.UI.HtmlControls.HtmlGenericControl _map;

        /// <summary>
        /// Defaults for the range and step; the script functions take maxvalue, minvalue and step
        /// as arguments, so these are only the server-side values.
        /// </summary>
        private double _MaxValue = 100000d;

        private double _MinValue = 0d;

        private double _StepValue = 1d;

        /// <summary>
        /// Kept as a string so it can go into the text box as-is; the DefaultValue setter only
        /// stores text that double.Parse accepts.
        /// </summary>
        private string _DefaultValue = "0.00";

        /// <summary>
        /// Both client IDs are assigned only on the non-postback load. They are protected so
        /// derived classes can use them.
        /// </summary>
        protected string _txtBoxClientID;

        protected string _mapClientID;

        protected double _TextValue = 0d;

        /// <summary>
        /// Records whether Value was assigned, so a set Value of 0 still wins over DefaultValue on
        /// first render.
        /// </summary>
        private bool _propertyValueSet = false;

        public UpDownTextBox()
        {
            this.Load += new EventHandler(Page_Load);
            this.Init += new EventHandler(Page_Init);
        }

        /// <summary>
        /// The Synchronized attribute makes each setter lock on the control instance while it
        /// assigns.
        /// </summary>
        protected virtual System.Web.UI.WebControls.TextBox txtBox
        {
            get { return _txtBox; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _txtBox = value; }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlImage upImg
        {
            get { return _upImg; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _upImg = value; }
        }

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl map
        {
            get { return _map; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { _map = value; }
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

        #region " Web Form Designer Generated Code "

        //This call is required by the Web Form Designer.
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            //CODEGEN: This method call is required by the Web Form Designer
            //Do not modify it using the code editor.
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Reading Value gives either the value last assigned or, after a postback, the number
        /// parsed from the posted text.
        /// </summary>
        public double Value
        {
            get
            {
                return _TextValue;
            }
            set
            {
                _TextValue = value;
                _propertyValueSet = true;
            }
        }

        public string DefaultValue
        {
            get
            {
                return _DefaultValue;
            }
            set
            {
                // Invalid text, or null, makes double.Parse throw; the catch discards the new
                // value, so for example "abc" leaves "0.00" in place.
                try
                {
                    double.Parse(value);
                    _DefaultValue = value;
                }
                catch (Exception)
                {
                }
            }
        }

        public double StepValue
        {
            get
            {
                return _StepValue;
            }
            set
            {
                _StepValue = value;
            }
        }

        public double MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set
            {
                _MaxValue = value;
            }
        }

        public double MinValue
        {
            get
            {
                return _MinValue;
            }
            set
            {
                _MinValue = value;
            }
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // The text box only needs its initial text on the first request; on postback it
            // already carries what the user posted.
            if (!IsPostBack)
            {
                if (_propertyValueSet)
                {
                    // An assigned Value of 5 is written as "5", not "5.00"; only the script's
                    // PadDigit adds decimals, after a click.
                    txtBox.Text = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(_TextValue);
                }
                else
                {
                    txtBox.Text = _DefaultValue;
                }
                _txtBoxClientID = txtBox.ClientID;
                // The leading "#" is what an HTML usemap attribute expects in order to name the
                // map element by its id.
                _mapClientID = "#" + map.ClientID;
                upImg.Attributes.Add("usemap", _mapClientID);
                RenderScriptBlock();
            }
            else
            {
                // Val reads the leading numeric part of the text and yields 0 if there is none, so
                // "12abc" gives 12 and "" gives 0 rather than throwing.
                _TextValue = Microsoft.VisualBasic.Conversion.Val(txtBox.Text);
                // Registered again on every postback because client script blocks are not kept
                // between requests.
                RenderScriptBlock();
            }
        }

        private void RenderScriptBlock()
        {
            // The fixed key means the block is emitted once per page, however many of these
            // controls it holds. The check and the registration both use the Page type with this
            // key, so they match.
            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("UpDownTextBoxScript"))
            {
                StringBuilder scriptBlock = new StringBuilder();
                scriptBlock.Append("<script language=javascript>");
                scriptBlock.Append("\r\n");
                // Adds step to the current value and caps it at maxvalue. For example, 99999.5
                // plus 1 with a maximum of 100000 sets the box to 100000, which is then padded to
                // "100000.00".
                scriptBlock.Append("function IncrementValue(txt,maxvalue,step)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("{\t\t");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("var currentValue = parseFloat(txt.value);");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("var newvalue = currentValue + step;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("if(newvalue <= maxvalue)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("txt.value = newvalue;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("else");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("txt.value = maxvalue;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("PadDigit(txt);");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("}");
                scriptBlock.Append("\r\n");
                // The mirror of IncrementValue: it subtracts step and floors the result at
                // minvalue, so 0.5 minus 1 with a minimum of 0 becomes 0 and then "0.00".
                scriptBlock.Append("function DecrementValue(txt,minvalue,step)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("{");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("   var currentValue = parseFloat(txt.value);");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("   var newvalue = currentValue - step;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("   if (newvalue >= minvalue)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("       txt.value = newvalue;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("   else");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("       txt.value =  minvalue;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("PadDigit(txt);");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("}");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("function PadDigit(textBox)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("{");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("   var number  = parseFloat(textBox.value);");
                scriptBlock.Append("\r\n");
                // A whole number gets ".00" appended, so 3 becomes "3.00".
                scriptBlock.Append("   if(number % 1 == 0)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("       textBox.value += '.00';");
                scriptBlock.Append("\r\n");
                // Otherwise, a multiple of 0.5 gets one "0", so 2.5 becomes "2.50". Other
                // fractions such as 2.25 are left as they are.
                scriptBlock.Append("   else if(number % 0.5 == 0)");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("       textBox.value += '0';");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("   else");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("       return;");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("}");
                scriptBlock.Append("\r\n");
                scriptBlock.Append("</script>");
                this.Page.ClientScript.RegisterClientScriptBlock(typeof(Page), "UpDownTextBoxScript", scriptBlock.ToString());
            }
        }
    }
}
