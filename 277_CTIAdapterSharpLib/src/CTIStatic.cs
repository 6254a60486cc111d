/*
 * A static-text item tagged CTIStaticText whose error flag and message delay are stored locally
 * and copied into attributes when set.
 */
namespace CTIAdapterSharpLib
{
    public class CTIStatic : CTIIdLabelObject
    {
        private const string mTagName = "CTIStaticText";
        private int mMessageDelay;
        /// <summary>
        /// Hides the base field of the same name with new; the Error property here reads and writes
        /// only this one.
        /// </summary>
        protected new bool m_bError;

        public override string Tag
        {
            get { return mTagName; }
        }

        public virtual bool Error
        {
            get { return m_bError; }
            set
            {
                m_bError = value;
                SetAttribute(Key.ERROR, value);
            }
        }

        public static string TagName
        {
            get { return mTagName; }
        }
        
        public int MessageDelay
    {
            get { return mMessageDelay; }
            set
            {
                mMessageDelay = value;
                SetAttribute( CTIAdapterSharpLib.Key.MESSAGE_DELAY, value);
            }
        }

        /// <summary>
        /// Error is assigned through the property, so every new instance has an ERROR attribute set
        /// to false.
        /// </summary>
        public CTIStatic(string Id = "", string Label = "")
            : base(Id, Label)
        {
            Error = false;
        }

        ~CTIStatic()
        {
        }

    }
}
