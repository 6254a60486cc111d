/*
 * A wizard page where the user picks a demo, online or offline license and types a product key
 * into six boxes of five, five, five, five, five and one characters. Each box's TextChanged
 * handler moves focus forward when its group is full, and then calls validationCheck. That check
 * sets AllowContinue, stores the joined key when it passes, and raises ValidationChanged so the
 * host can react. Each radio handler rewrites the description, enables or disables the boxes,
 * resets their text and validates again. On Load the control selects demo mode, so the page opens
 * with continuing allowed.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Wizards.Common
{
    /// <summary>
    /// Summary description for Licensing.
    /// </summary>
    public class Licensing : System.Windows.Forms.UserControl
    {
        #region Private constant fields

        /// <summary>
        /// Length of a whole pasted key: five groups of 5, one group of 1 and five separators, 25 +
        /// 1 + 5 = 31. It is also the MaxLength of the first box, so a full key can be pasted
        /// there.
        /// </summary>
        private const int c_MAXSERIALNUMBERVALUE = 31;
        /// <summary>
        /// Required length of each of the first five groups, and the MaxLength of boxes 2 to 5.
        /// </summary>
        private const int c_MAXSERIALCHARACTERS = 5;
        /// <summary>
        /// Required length of the sixth group, and the MaxLength of box 6.
        /// </summary>
        private const int c_MAXSERIALCHARACTERSLAST = 1;
        /// <summary>
        /// When the first box holds exactly this text, validationCheck passes whatever the other
        /// boxes hold.
        /// </summary>
        private const string c_DEMOTEXT = "DEMO";
        /// <summary>
        /// Placed between groups by setSerialNumber. When a pasted key is split, the characters at
        /// the separator positions are skipped, not checked.
        /// </summary>
        private const string c_DASH = "-";

        #endregion

        #region Private member variables

        // true if the user is allowed to click on next, otherwise false
        private bool m_allowContinue;
        // contains the full registration value
        private bool m_fullRegistration;
        // the entered serial number
        private string m_serialNumber;

        #endregion

        #region UI objects

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private RadioButton rdoOnline;
        private RadioButton rdoOffline;
        private RadioButton rdoDemo;
        private GroupBox grpLicensingMethod;
        private TextBox txtSerialNumber3;
        private TextBox txtSerialNumber6;
        private TextBox txtSerialNumber2;
        private TextBox txtSerialNumber5;
        private TextBox txtSerialNumber4;
        private TextBox txtSerialNumber1;
        private Label lblDescription;
        private Label lblProductKey;
        /// <summary>
        /// Public, and hidden by the designer. This class only ever clears and hides it.
        /// </summary>
        public Label lblError;

        #endregion

        #region Public properties

        /// <summary>
        /// Determines if continue is allowed
        /// </summary>
        public bool AllowContinue
        {
            // Holds the result of the most recent validationCheck, which runs on every key edit
            // and every mode switch.
            get { return m_allowContinue; }
        }

        /// <summary>
        /// Stores the serial number provided by the user
        /// </summary>
        public string SerialNumber
        {
            // Written only when validation passes. A failing check leaves the previous value in
            // place.
            get { return m_serialNumber; }
        }

        /// <summary>
        /// Determines if the license is to be in full or demo mode
        /// </summary>
        public bool FullRegistration
        {
            get
            {
                // Recomputed from the demo radio on every read, so it always equals
                // GetFullRegistration.
                m_fullRegistration = !rdoDemo.Checked;
                return m_fullRegistration;
            }
        }

        #endregion

        #region Public events and delegates

        /// <summary>
        /// Raised when the validation state of the product key changes
        /// </summary>
        public event EventHandler ValidationChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for Licensing class
        /// </summary>
        public Licensing()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true if demo is NOT selected
        /// </summary>
        public bool GetFullRegistration()
        {
            // Also true before Load runs, because no radio button is checked yet.
            return !rdoDemo.Checked;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Clears the error text from the label
        /// </summary>
        private void clearErrorText()
        {
            // Clearing the text alone would leave an empty bordered box showing, so the label is
            // hidden as well.
            lblError.Text = string.Empty;
            lblError.Visible = false;
        }

        /// <summary>
        /// When a change to the product key is detected, the software should
        /// check that the key is valid, and set the "AllowContinue" flag accordingly
        /// </summary>
        private void validationCheck()
        {
            // Only group lengths are tested, never the characters. For example, AAAAA, BBBBB,
            // CCCCC, DDDDD, EEEEE and F pass. So does DEMO in the first box with the others empty.
            if ((txtSerialNumber1.Text.Length == c_MAXSERIALCHARACTERS &&
                txtSerialNumber2.Text.Length == c_MAXSERIALCHARACTERS &&
                txtSerialNumber3.Text.Length == c_MAXSERIALCHARACTERS &&
                txtSerialNumber4.Text.Length == c_MAXSERIALCHARACTERS &&
                txtSerialNumber5.Text.Length == c_MAXSERIALCHARACTERS &&
                txtSerialNumber6.Text.Length == c_MAXSERIALCHARACTERSLAST) ||
                txtSerialNumber1.Text == c_DEMOTEXT)
            {
                m_allowContinue = true;
                // Joins the six boxes into the key only on success, so SerialNumber always comes
                // from a key that passed the checks.
                setSerialNumber();
            }
            else
            {
                // The key is not cleared here. After either branch, ValidationChanged is raised
                // with null event arguments.
                m_allowContinue = false;
            }

            // notify the subscribers of this event that a change in the key status has been detected
            OnValidationChanged(this, null);
        }

        /// <summary>
        /// Sets serial number text to the corresponding text boxes
        /// </summary>
        /// <param name="serial1">Product key 1</param>
        /// <param name="serial2">Product key 2</param>
        /// <param name="serial3">Product key 3</param>
        /// <param name="serial4">Product key 4</param>
        /// <param name="serial5">Product key 5</param>
        /// <param name="serial6">Product key 6</param>
        private void setSerialNumberText(string serial1, string serial2, string serial3, string serial4, string serial5, string serial6)
        {
            // Each assignment raises that box's TextChanged handler, so a validation check can run
            // after each box is written.
            txtSerialNumber1.Text = serial1;
            txtSerialNumber2.Text = serial2;
            txtSerialNumber3.Text = serial3;
            txtSerialNumber4.Text = serial4;
            txtSerialNumber5.Text = serial5;
            txtSerialNumber6.Text = serial6;
        }

        /// <summary>
        /// Sets the serial number for the class to use
        /// </summary>
        private void setSerialNumber()
        {
            // Empty boxes still get separators. In demo mode this gives DEMO followed by five
            // dashes.
            m_serialNumber = txtSerialNumber1.Text + c_DASH +
                txtSerialNumber2.Text + c_DASH +
                txtSerialNumber3.Text + c_DASH +
                txtSerialNumber4.Text + c_DASH +
                txtSerialNumber5.Text + c_DASH +
                txtSerialNumber6.Text;
        }

        /// <summary>
        /// Sets the serial number fields to disable/enable state depending on the selected mode
        /// </summary>
        private void toggleSerialNumberFields()
        {
            //Online -- enable
            //Offline -- enable
            //Demo -- disable

            bool toggle;

            // Boxes are enabled for online and offline modes and disabled in demo mode.
            if (rdoOnline.Checked == true || rdoOffline.Checked == true)
            {
                toggle = true;
            }
            else
            {
                toggle = false;
            }

            txtSerialNumber1.Enabled = toggle;
            txtSerialNumber2.Enabled = toggle;
            txtSerialNumber3.Enabled = toggle;
            txtSerialNumber4.Enabled = toggle;
            txtSerialNumber5.Enabled = toggle;
            txtSerialNumber6.Enabled = toggle;
        }

        /// <summary>
        /// Checks the length of the value entered in the first textbox.
        /// If the whole key was entered there, the value is split into the other text boxes accordingly.
        /// If the first part is complete, focus moves to the next text box; longer input is truncated.
        /// </summary>
        private void txtSerialNumber1_TextChanged(object sender, System.EventArgs e)
        {
            // An empty box skips the length handling and goes straight to validation.
            if (txtSerialNumber1.Text != string.Empty)
            {
                // A whole key pasted into box 1 is split across the six boxes. For
                // AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-F, box 1 gets AAAAA and box 6 gets F.
                if (txtSerialNumber1.Text.Length == c_MAXSERIALNUMBERVALUE)
                {
                    string SerialNumber = txtSerialNumber1.Text;

                    //Splits the whole key into the corresponding text boxes
                    txtSerialNumber1.Text = SerialNumber.Substring(0, c_MAXSERIALCHARACTERS);
                    // The offsets 6, 12, 18, 24 and 30 step over the separator positions 5, 11,
                    // 17, 23 and 29. Writing box 1 above re-enters this handler with five
                    // characters, which moves focus to box 2.
                    txtSerialNumber2.Text = SerialNumber.Substring(6, c_MAXSERIALCHARACTERS);
                    txtSerialNumber3.Text = SerialNumber.Substring(12, c_MAXSERIALCHARACTERS);
                    txtSerialNumber4.Text = SerialNumber.Substring(18, c_MAXSERIALCHARACTERS);
                    txtSerialNumber5.Text = SerialNumber.Substring(24, c_MAXSERIALCHARACTERS);
                    txtSerialNumber6.Text = SerialNumber.Substring(30, c_MAXSERIALCHARACTERSLAST);
                }
                else if (txtSerialNumber1.Text.Length == c_MAXSERIALCHARACTERS)
                {
                    // A complete first group moves the caret to the next group automatically.
                    txtSerialNumber2.Focus();
                }
                else
                {
                    string SerialNumber = txtSerialNumber1.Text;

                    // Input of 6 to 30 characters is cut to its first five. The reassignment
                    // re-enters this handler, which then moves focus to box 2.
                    if (SerialNumber.Length > c_MAXSERIALCHARACTERS)
                    {
                        // For example, a 12-character paste keeps only its first five characters.
                        txtSerialNumber1.Text = SerialNumber.Substring(0, c_MAXSERIALCHARACTERS);
                    }
                }
            }

            //Checks the validation to see if all values correspond.
            validationCheck();
        }

        /// <summary>
        /// When the group reaches five characters, focus moves to box 3. Validation runs on every
        /// change.
        /// </summary>
        private void txtSerialNumber2_TextChanged(object sender, System.EventArgs e)
        {
            if (txtSerialNumber2.Text != string.Empty)
            {
                if (txtSerialNumber2.Text.Length == c_MAXSERIALCHARACTERS)
                {
                    txtSerialNumber3.Focus();
                }
            }

            validationCheck();
        }

        /// <summary>
        /// A full third group moves focus to box 4, then validation runs.
        /// </summary>
        private void txtSerialNumber3_TextChanged(object sender, System.EventArgs e)
        {
            if (txtSerialNumber2.Text != string.Empty)
            {
                if (txtSerialNumber3.Text.Length == c_MAXSERIALCHARACTERS)
                {
                    txtSerialNumber4.Focus();
                }
            }

            validationCheck();
        }

        /// <summary>
        /// A full fourth group moves focus to box 5, then validation runs.
        /// </summary>
        private void txtSerialNumber4_TextChanged(object sender, System.EventArgs e)
        {
            if (txtSerialNumber4.Text != string.Empty)
            {
                if (txtSerialNumber4.Text.Length == c_MAXSERIALCHARACTERS)
                {
                    txtSerialNumber5.Focus();
                }
            }

            validationCheck();
        }

        /// <summary>
        /// A full fifth group moves focus to the one-character last box.
        /// </summary>
        private void txtSerialNumber5_TextChanged(object sender, System.EventArgs e)
        {
            if (txtSerialNumber5.Text.Length == c_MAXSERIALCHARACTERS)
            {
                txtSerialNumber6.Focus();
            }

            validationCheck();
        }
         
        /// <summary>
        /// In offline mode, every change that leaves text in box 6 shows the signing instructions.
        /// This includes box 6 being filled when a full key is split.
        /// </summary>
        private void txtSerialNumber6_TextChanged(object sender, System.EventArgs e)
        {
            if (rdoOffline.Checked && txtSerialNumber6.Text.Length > 0)
            {
                StringBuilder strbldr = new StringBuilder();
                strbldr.Append("The .dlsc file can be found at ");
                // Puts the install directory value from BAL.Settings.Common into the message, so
                // the user knows where the file is.
                strbldr.AppendLine(BAL.Settings.Common.InstallDir);
                strbldr.AppendLine();
                strbldr.Append("1. Locate your ZENVAFEN.dlsc file in your installation directory.  ");
                strbldr.Append("This file must be emailed to jaltaRen Software at ");
                strbldr.Append("support@vendor.example");
                strbldr.AppendLine(" for signing.  ");
                strbldr.Append("2. Replace your ZENVAFEN.dlsc file with the one obtained from jaltaRen Software.  ");
                strbldr.AppendLine("Your software should now be licensed!");
                // The dialog is modal, so validation runs only after the user dismisses it.
                MessageBox.Show(strbldr.ToString(), "Offline registration", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            validationCheck();
        }

        /// <summary>
        /// CheckedChanged fires for both the button being cleared and the one being checked. The
        /// guard lets only the newly checked mode update the page.
        /// </summary>
        private void rdoOnline_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoOnline.Checked)
            {
                grpLicensingMethod.Text = "Online registration";
                StringBuilder sbBuilder = new StringBuilder();
                sbBuilder.AppendLine("Type the product key provided by jaltaRen Software Inc. to license your application online.");
                sbBuilder.AppendLine();
                sbBuilder.AppendLine("You require an internet connection to register online.");
                sbBuilder.AppendLine();
                sbBuilder.AppendLine("Important: Before clicking next, please ensure that the license files that you have received from jaltaRen Software are present in ");
                // Names the install directory where the license files must be present before the
                // user moves on.
                sbBuilder.Append(BAL.Settings.Common.InstallDir);
                sbBuilder.Append("  If you have not received license files from jaltaRen, please contact support@vendor.example or (555) 555-0100 to obtain these files.");

                // displays this information
                lblDescription.Text = sbBuilder.ToString();

                // toggles the serial number on
                toggleSerialNumberFields();

                // clears the error text
                clearErrorText();

                // clears all text in the field
                setSerialNumberText(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

                
                // Forces a final check and event once all six boxes are empty, so AllowContinue
                // ends false until a key is entered.
                validationCheck();

                // Puts the caret in the first group, ready for typing or pasting a full key.
                txtSerialNumber1.Focus();
            }
        }

        /// <summary>
        /// Follows the same sequence as online mode; only the title and instructions differ.
        /// </summary>
        private void rdoOffline_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoOffline.Checked)
            {
                grpLicensingMethod.Text = "Offline registration";
                StringBuilder sbBuilder = new StringBuilder();
                sbBuilder.Append("1. Contact jaltaRen Software to retrieve your product key.  ");
                sbBuilder.AppendLine("Enter your product key and click Next.");
                sbBuilder.AppendLine();
                sbBuilder.Append("2. Locate your ZENVAFEN.dlsc file in your installation directory.  ");
                sbBuilder.AppendLine("This file must be emailed to jaltaRen Software - support@vendor.example for signing.  ");
                sbBuilder.AppendLine();
                sbBuilder.Append("3. Replace your ZENVAFEN.dlsc file with the one obtained from jaltaRen Software.  ");
                sbBuilder.AppendLine("Your software should now be licensed!");

                // displays this information
                lblDescription.Text = sbBuilder.ToString();

                // toggles the serial number on
                toggleSerialNumberFields();

                // clears the error text
                clearErrorText();

                // clears all text in the field
                setSerialNumberText(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

                
                // Ends with continuing blocked, because every box was just cleared.
                validationCheck();

                txtSerialNumber1.Focus();
            }
        }

        /// <summary>
        /// Demo mode disables the key boxes and writes the demo marker, so continuing is allowed
        /// without a key.
        /// </summary>
        private void rdoDemo_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rdoDemo.Checked)
            {
                grpLicensingMethod.Text = "Demonstration license";
                StringBuilder sbBuilder = new StringBuilder();
                sbBuilder.Append("Selecting this option will install a 7 day demonstration license on the Enterprise Server.");
                sbBuilder.AppendLine("The demonstration license enables you to evaluate the software.");
                 

                // displays this information
                lblDescription.Text = sbBuilder.ToString();

                // toggles the serial number fields off
                toggleSerialNumberFields();

                // clears the error text
                clearErrorText();

                // sets the demo text in the first field and clears the others
                setSerialNumberText(c_DEMOTEXT, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
 
                // Box 1 now holds DEMO, so the check passes: AllowContinue becomes true and
                // SerialNumber becomes DEMO followed by five dashes.
                validationCheck();
            }
        }
        #endregion

        #region Default UI methods

        private void Licensing_Load(object sender, System.EventArgs e)
        {
            // No radio button is checked by the designer, so this assignment raises CheckedChanged
            // and runs the demo handler. The page therefore starts in demo mode.
            rdoDemo.Checked = true;
        }

        /// <summary>
        /// Protected and virtual so a subclass can intercept the notification. The null check skips
        /// raising when nothing is subscribed.
        /// </summary>
        protected virtual void OnValidationChanged(object sender, System.EventArgs e)
        {
            if (ValidationChanged != null)
            {
                ValidationChanged(sender, e);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only for an explicit dispose, not when called from a
            // finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoOnline = new System.Windows.Forms.RadioButton();
            this.rdoOffline = new System.Windows.Forms.RadioButton();
            this.rdoDemo = new System.Windows.Forms.RadioButton();
            this.grpLicensingMethod = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtSerialNumber3 = new System.Windows.Forms.TextBox();
            this.txtSerialNumber6 = new System.Windows.Forms.TextBox();
            this.txtSerialNumber2 = new System.Windows.Forms.TextBox();
            this.txtSerialNumber5 = new System.Windows.Forms.TextBox();
            this.txtSerialNumber4 = new System.Windows.Forms.TextBox();
            this.txtSerialNumber1 = new System.Windows.Forms.TextBox();
            this.lblProductKey = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.grpLicensingMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoOnline
            // 
            this.rdoOnline.AutoSize = true;
            this.rdoOnline.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rdoOnline.Location = new System.Drawing.Point(150, 13);
            this.rdoOnline.Name = "rdoOnline";
            this.rdoOnline.Size = new System.Drawing.Size(96, 17);
            this.rdoOnline.TabIndex = 1;
            this.rdoOnline.Text = "Register online";
            this.rdoOnline.UseVisualStyleBackColor = true;
            this.rdoOnline.CheckedChanged += new System.EventHandler(this.rdoOnline_CheckedChanged);
            // 
            // rdoOffline
            // 
            this.rdoOffline.AutoSize = true;
            this.rdoOffline.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rdoOffline.Location = new System.Drawing.Point(270, 13);
            this.rdoOffline.Name = "rdoOffline";
            this.rdoOffline.Size = new System.Drawing.Size(98, 17);
            this.rdoOffline.TabIndex = 2;
            this.rdoOffline.Text = "Register offline";
            this.rdoOffline.UseVisualStyleBackColor = true;
            this.rdoOffline.CheckedChanged += new System.EventHandler(this.rdoOffline_CheckedChanged);
            // 
            // rdoDemo
            // 
            this.rdoDemo.AutoSize = true;
            this.rdoDemo.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rdoDemo.Location = new System.Drawing.Point(12, 13);
            this.rdoDemo.Name = "rdoDemo";
            this.rdoDemo.Size = new System.Drawing.Size(118, 17);
            this.rdoDemo.TabIndex = 0;
            this.rdoDemo.Text = "Install demo license";
            this.rdoDemo.UseVisualStyleBackColor = true;
            this.rdoDemo.CheckedChanged += new System.EventHandler(this.rdoDemo_CheckedChanged);
            // 
            // grpLicensingMethod
            // 
            this.grpLicensingMethod.Controls.Add(this.lblDescription);
            this.grpLicensingMethod.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.grpLicensingMethod.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.grpLicensingMethod.Location = new System.Drawing.Point(12, 36);
            this.grpLicensingMethod.Name = "grpLicensingMethod";
            this.grpLicensingMethod.Size = new System.Drawing.Size(355, 180);
            this.grpLicensingMethod.TabIndex = 3;
            this.grpLicensingMethod.TabStop = false;
            this.grpLicensingMethod.Text = "Installation Type Selected";
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblDescription.Location = new System.Drawing.Point(6, 16);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(343, 161);
            this.lblDescription.TabIndex = 0;
            // 
            // txtSerialNumber3
            // 
            this.txtSerialNumber3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNumber3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSerialNumber3.Location = new System.Drawing.Point(188, 222);
            this.txtSerialNumber3.MaxLength = 5;
            this.txtSerialNumber3.Name = "txtSerialNumber3";
            this.txtSerialNumber3.Size = new System.Drawing.Size(48, 21);
            this.txtSerialNumber3.TabIndex = 5;
            this.txtSerialNumber3.TextChanged += new System.EventHandler(this.txtSerialNumber3_TextChanged);
            // 
            // txtSerialNumber6
            // 
            this.txtSerialNumber6.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNumber6.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSerialNumber6.Location = new System.Drawing.Point(349, 222);
            this.txtSerialNumber6.MaxLength = 1;
            this.txtSerialNumber6.Name = "txtSerialNumber6";
            this.txtSerialNumber6.Size = new System.Drawing.Size(22, 21);
            this.txtSerialNumber6.TabIndex = 8;
            this.txtSerialNumber6.TextChanged += new System.EventHandler(this.txtSerialNumber6_TextChanged);
            // 
            // txtSerialNumber2
            // 
            this.txtSerialNumber2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNumber2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSerialNumber2.Location = new System.Drawing.Point(134, 222);
            this.txtSerialNumber2.MaxLength = 5;
            this.txtSerialNumber2.Name = "txtSerialNumber2";
            this.txtSerialNumber2.Size = new System.Drawing.Size(48, 21);
            this.txtSerialNumber2.TabIndex = 4;
            this.txtSerialNumber2.TextChanged += new System.EventHandler(this.txtSerialNumber2_TextChanged);
            // 
            // txtSerialNumber5
            // 
            this.txtSerialNumber5.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNumber5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSerialNumber5.Location = new System.Drawing.Point(296, 222);
            this.txtSerialNumber5.MaxLength = 5;
            this.txtSerialNumber5.Name = "txtSerialNumber5";
            this.txtSerialNumber5.Size = new System.Drawing.Size(47, 21);
            this.txtSerialNumber5.TabIndex = 7;
            this.txtSerialNumber5.TextChanged += new System.EventHandler(this.txtSerialNumber5_TextChanged);
            // 
            // txtSerialNumber4
            // 
            this.txtSerialNumber4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNumber4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSerialNumber4.Location = new System.Drawing.Point(242, 222);
            this.txtSerialNumber4.MaxLength = 5;
            this.txtSerialNumber4.Name = "txtSerialNumber4";
            this.txtSerialNumber4.Size = new System.Drawing.Size(48, 21);
            this.txtSerialNumber4.TabIndex = 6;
            this.txtSerialNumber4.TextChanged += new System.EventHandler(this.txtSerialNumber4_TextChanged);
            // 
            // txtSerialNumber1
            // 
            this.txtSerialNumber1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSerialNumber1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.txtSerialNumber1.Location = new System.Drawing.Point(80, 222);
            this.txtSerialNumber1.MaxLength = 31;
            this.txtSerialNumber1.Name = "txtSerialNumber1";
            this.txtSerialNumber1.Size = new System.Drawing.Size(47, 21);
            this.txtSerialNumber1.TabIndex = 3;
            this.txtSerialNumber1.TextChanged += new System.EventHandler(this.txtSerialNumber1_TextChanged);
            // 
            // lblProductKey
            // 
            this.lblProductKey.AutoSize = true;
            this.lblProductKey.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblProductKey.Location = new System.Drawing.Point(9, 225);
            this.lblProductKey.Name = "lblProductKey";
            this.lblProductKey.Size = new System.Drawing.Size(64, 13);
            this.lblProductKey.TabIndex = 9;
            this.lblProductKey.Text = "Product key";
            // 
            // lblError
            // 
            this.lblError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblError.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(9, 247);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(362, 20);
            this.lblError.TabIndex = 10;
            this.lblError.Visible = false;
            // 
            // Licensing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblProductKey);
            this.Controls.Add(this.rdoOnline);
            this.Controls.Add(this.rdoOffline);
            this.Controls.Add(this.txtSerialNumber1);
            this.Controls.Add(this.txtSerialNumber2);
            this.Controls.Add(this.txtSerialNumber4);
            this.Controls.Add(this.txtSerialNumber5);
            this.Controls.Add(this.txtSerialNumber6);
            this.Controls.Add(this.txtSerialNumber3);
            this.Controls.Add(this.grpLicensingMethod);
            this.Controls.Add(this.rdoDemo);
            this.Name = "Licensing";
            this.Size = new System.Drawing.Size(377, 272);
            this.Load += new System.EventHandler(this.Licensing_Load);
            this.grpLicensingMethod.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

    }
}
