namespace jaltaRen.RDL
{
    /// <summary>
    /// Class containing valid value properties.
    /// </summary>
    public class Validvalue
    {
        /// <summary>
        /// Describes a parameter's list of allowed values, bound to a dataset's value and label
        /// columns. UpgradeFlex copies these whole for the DeviceTypes parameter.
        /// </summary>
        private string m_valueField;
        private string m_labelField;
        private string m_dataSetName;

        /// <summary>
        /// Data column name for values.
        /// </summary>
        public string ValueField
        {
            get { return m_valueField; }
            set { m_valueField = value; }
        }
        
        /// <summary>
        /// Data column name for labels.
        /// </summary>
        public string LabelField
        {
            get { return m_labelField; }
            set { m_labelField = value; }
        }

        /// <summary>
        /// Data source name from which lookup data can be Bound.
        /// </summary>
        public string DataSetName
        {
            get { return m_dataSetName; }
            set { m_dataSetName = value; }
        }
    }
}
