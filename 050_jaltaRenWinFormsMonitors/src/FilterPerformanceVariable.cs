/*
 * Read-only value pairing a variable's display name with its actual name and type, and serialized
 * as part of grid filter state. ToString returns the display name. A default instance has all
 * three members null, and its ToString returns null.
 */
using System;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Summary description for FilterPerformanceVariable.
    /// </summary>
    [Serializable()]
    public struct FilterPerformanceVariable
    {
        private string m_displayName;
        private string m_actualName;
        private Type m_variableType;
        
        public FilterPerformanceVariable( string displayName, string actualName, Type variableType)
        {
            m_displayName = displayName;
            m_actualName = actualName;
            m_variableType = variableType;            
        }

        public string DisplayName
        {
            get
            {
                return m_displayName;
            }
        }

        public string ActualName
        {
            get
            {
                return m_actualName;
            }
        }

        public Type VariableType
        {
            get
            {
                return m_variableType;
            }
        }

        /// <summary>
        /// Returns the display name, so any default string formatting of this value shows the
        /// display name rather than the actual name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
