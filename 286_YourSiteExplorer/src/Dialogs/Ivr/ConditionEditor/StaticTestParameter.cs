namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    /// <summary>
    /// A basic implimentation of the ITestParameterInterface.
    /// Provides static values.
    /// </summary>
    /// <typeparam name="I">An identifier used to differentiate this test value from others.</typeparam>
    /// <typeparam name="T">The type of the value to be returned.</typeparam>
    public class StaticTestParameter<I, T> : ITestParameter
    {
        /// <summary>
        /// The ID is fixed at construction; only the value changes.
        /// </summary>
        private I mID;
        private T mValue;

        public StaticTestParameter(I id)
        {
            mID = id;
            mValue = default(T);
        }

        public object ID
        {
            get { return mID; }
        }

        public object Value
        {
            get
            {
                return mValue;
            }
            set
            {
                // The cast throws InvalidCastException if value is not a T, and null into a
                // value-type T also throws, so callers must pass the exact type, such as int
                // rather than long.
                mValue = (T)value;
            }
        }
    }
}
