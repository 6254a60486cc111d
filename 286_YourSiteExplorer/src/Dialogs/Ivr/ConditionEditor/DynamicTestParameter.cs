/*
 * Holds one test value of type T under a fixed identifier of type I, exposing both as object;
 * assigning Value casts the object to T, so a value of another type throws.
 */
namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public class DynamicTestParameter<I,T> : ITestParameter
    {
        private I mID;
        private T mValue;

        public DynamicTestParameter(I id)
        {
            mID = id;
        }

        public object ID
        {
            get
            {
                return mID;
            }
        }

        public object Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = (T)value;
            }
        }
    }
}
