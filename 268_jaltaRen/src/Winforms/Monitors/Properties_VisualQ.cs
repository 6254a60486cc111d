using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties;
using MonitorResources = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Properties.Resources;


namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Summary description for Properties_VisualQ.
    /// </summary>
    public partial class Properties_VisualQ : System.Windows.Forms.UserControl, IPersistedControl
    {
        /// <summary>
        /// Properties_VisualQ edits the foreground and background colours used for invalid and
        /// transferred calls in a VisualQState.
        /// </summary>
        bool m_isDirty = false;

        [Localizable(true)]
        public string ControlName { get; set; } = MonitorResources.GridColors;

        #region Constructors and Initialization

        public Properties_VisualQ()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }
        #endregion

        #region State

        //define a field
        VisualQState m_state = null;

        //define a property so that the container can set it.
        public VisualQState State
        {
            get { return m_state; }
            // Setting State copies its four colours into the editors at once, so the state must
            // not be null. This can fire EditValueChanged and mark the panel dirty.
            set
            {
                m_state = value;
                setupControlFromState();
            }
        }

        #endregion

        #region interface

        protected void OnControlIsDirty(object sender, EventArgs e)
        {
            m_isDirty = true;
            if (this.ControlIsDirty != null)
                this.ControlIsDirty((object)this, null);
        }

        #endregion

        #region IPersistedControl Members

        public event EventHandler ControlIsDirty;

        public bool IsDirty
        {
            get
            {
                return m_isDirty;
            }
            set
            {
                m_isDirty = value;
            }
        }

        /// <summary>
        /// The four editor colours are written back before "Colors" is raised, so listeners read
        /// the new values. The dirty flag is cleared only after that.
        /// </summary>
        public void Save()
        {
            //we want to save our values to the m_state (VisualQState) object...
            m_state.InvalidBackColor = colorEditInvalidBackground.Color;
            m_state.InvalidForeColor = colorEditInvalidFore.Color;
            m_state.TransferedCallBackColor = colorEditTransferedBackground.Color;
            m_state.TransferedCallForeColor = colorEditTransferedFore.Color;

            m_state.FireStateChanged("Colors");

            m_isDirty = false;
        }

        public void Cancel()
        {
            //nothing to cancel...
        }

        #endregion

        private void setupControlFromState()
        {
            //we'll take everything from our visualqstate object and show it in the color editor for each color

            colorEditInvalidBackground.Color = m_state.InvalidBackColor;
            colorEditInvalidFore.Color = m_state.InvalidForeColor;
            colorEditTransferedBackground.Color = m_state.TransferedCallBackColor;
            colorEditTransferedFore.Color = m_state.TransferedCallForeColor;
        }

        /// <summary>
        /// All four colour editors share this handler; any change marks the panel dirty.
        /// </summary>
        private void colorEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.OnControlIsDirty(this, null);
        }
    }
}
