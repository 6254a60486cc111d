/*
 * Holds one header label's control name, display text and X/Y pair; the constructor sets all four,
 * and each stays publicly readable and writable through plain pass-through properties.
 */
namespace jaltaRen.Reporting
{
    #region ReportHeader

    /// <summary>
    /// Display Header Label
    /// </summary>
    public class ReportHeader
    {
        #region Variables

        private int m_X;

        private int m_Y;

        private string m_controlName;

        private string m_displayValue;

        #endregion

        #region Properties

        public string DisplayValue
        {
            get => m_displayValue;
            set => m_displayValue = value;
        }

        public string ControlName
        {
            get => m_controlName;
            set => m_controlName = value;
        }

        public int Y
        {
            get => m_Y;
            set => m_Y = value;
        }

        public int X
        {
            get => m_X;
            set => m_X = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Assigns through the properties rather than the fields, and checks no argument, so null
        /// strings and any integer, negatives included, are stored as given.
        /// </summary>
        public ReportHeader(string controlName, string displayValue, int x, int y)
        {
            DisplayValue = displayValue;
            ControlName = controlName;
            Y = y;
            X = x;
        }

        #endregion
    }

    #endregion
}
