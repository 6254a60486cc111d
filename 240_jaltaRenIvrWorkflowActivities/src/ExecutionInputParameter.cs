/*
 * Holds one named input for a process, whose Value is either a literal or the Guid key of a call
 * variable that is looked up when the call runs. GetRunTimeValue returns the literal as it is, or
 * reads the keyed variable from the CallRecord. TestValue mirrors Value while Value is a literal
 * and keeps its own text while Value is a Guid, so a sample can be held for a lookup. Each setter
 * raises PropertyChanged for both names.
 */
using System;
using jaltaRen.Ivr.Common;
using System.ComponentModel;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Ivr.Workflow.Activities
{
    [Serializable]
    public class ExecutionInputParameter : INotifyPropertyChanged, ICloneable
    {
        private string m_Parameter;
        /// <summary>
        /// XML = http://server/directory/xml/locator.xml?param1=(Source.ZIPCODE)&param2=(Destination.ZIPCODE)?aK=%aK
        /// </summary>
        public string Parameter
        {
            get { return m_Parameter; }
            set
            {
                m_Parameter = value;
                NotifyPropertyChanged("Parameter");
            }
        }

        private string m_Value;


        public string Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                //m_Value_Test will not be Guids.
                if (!IsGuid(value)) m_Value_Test = value;
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("TestValue");
            }
        }


        private string m_Value_Test;

        public string TestValue
        {
            get { return m_Value_Test; }
            set
            {
                m_Value_Test = value;
                // Checks the current m_Value, not the new text: while Value holds a Guid key,
                // editing TestValue leaves the key unchanged.
                if (!IsGuid(m_Value)) m_Value = value;
                NotifyPropertyChanged("TestValue");
                NotifyPropertyChanged("Value");
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged
        /// </summary>
        /// <param name="info"></param>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        public ExecutionInputParameter()
        {
            m_Parameter = string.Empty;
            m_Value = string.Empty;
            m_Value_Test = string.Empty;
        }

        public ExecutionInputParameter(string param)
        {
            m_Parameter = param;
            m_Value = string.Empty;
            m_Value_Test = string.Empty;
        }

        public ExecutionInputParameter(string param, string value)
        {
            // Only the parameterless and one-argument constructors set every field; here TestValue
            // starts empty even when value is a literal.
            m_Parameter = param;
            m_Value = value;
            m_Value_Test = string.Empty;
        }

        #region Methods

        public bool isLookup()
        {
            // Reads through the Value property, so it agrees with GetRunTimeValue's test on
            // m_Value.
            return IsGuid(Value);
        }


        public string GetRunTimeValue(CallRecord callRecord, Token token)
        {
            // For example, a Value of "12345" is returned unchanged, while a Value in Guid form is
            // resolved through the call record.
            if (IsGuid(m_Value))
            {
                Guid key = Guid.Parse(m_Value);
                var cv = callRecord.GetVariable(key);
                if (cv != null && cv.Data != null)
                {
                    return cv.Data.ToString();
                }
                // A missing variable and a variable with null Data are handled the same way: a
                // warning is logged, with the token when one is given, and the result is an empty
                // string.
                if (token != null)
                {
                    Logger.Log(Level.Warning, token, "ExecutionInputParameter-GetRunTimeValue Could not find variable or variable {0} was NULL", key);
                }
                else
                {
                    Logger.Log(Level.Warning, "ExecutionInputParameter-GetRunTimeValue Could not find variable or variable {0} was NULL", key);
                }
                return String.Empty;
            }
            else
            {
                return m_Value;
            }
        }

        private bool IsGuid(string value)
        {
            Guid kid;
            // TryParse returns false for null or empty text, so those values count as literals.
            return Guid.TryParse(value, out kid);
        }

        public object Clone()
        {
            // Copies Parameter and Value only; the copy's TestValue starts empty.
            return new ExecutionInputParameter(m_Parameter, m_Value);
        }

        #endregion
    }
}
