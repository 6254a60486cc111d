/*
 * Holds one named value of a call event together with a priority; a new detail starts at
 * DefaultPriority, which lies between LastChancePriority and HighPriority.
 */
namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking
{
    /// <summary>
    /// Part of the tombstone calling party, reason, etc.
    /// </summary>
    public class CallEventDetail
    {
        public const int LastChancePriority = 5;
        public const int DefaultPriority = 25;
        public const int HighPriority = 50;
        protected string detailName;

        public CallEventDetail()
        {
            Priority = DefaultPriority;
        }

        public string DetailName
        {
            get
            {
                // When no name has been set, or it has been set to null, the name is the text of
                // DetailType.
                return detailName ?? DetailType.ToString();
            }
            set
            {
                detailName = value;
            }
        }

        public CallEventDetailType DetailType { get; set; }

        public int Priority { get; set; }

        public string Value { get; set; }
    }
}
