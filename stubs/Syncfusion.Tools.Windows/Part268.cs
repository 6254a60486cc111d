// Stand-in members of Syncfusion Tools (WinForms) that 268's client shell calls: see Wizard.cs.
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class WizardControlPage
    {
        public WizardControlPage() { }

        /// <summary>A designer page: added to the form's components so it is disposed with them.</summary>
        public WizardControlPage(IContainer container) : this()
        {
            container?.Add(this);
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class DateTimePickerAdv
    {
        private bool m_isNullDate;

        /// <summary>True while the picker shows no date (only when EnableNullDate); picking a date clears it.</summary>
        public bool IsNullDate
        {
            get { return EnableNullDate && m_isNullDate; }
            set { m_isNullDate = value; }
        }

        protected override void OnValueChanged(System.EventArgs eventargs)
        {
            m_isNullDate = false;
            base.OnValueChanged(eventargs);
        }
    }
}
