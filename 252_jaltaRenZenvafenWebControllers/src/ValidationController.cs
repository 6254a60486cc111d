namespace jaltaRen.ZenvafenWebControllers
{
    using jaltaRen.Configuration.BusinessObjects.Reporting;

    /// <summary>
    /// Use this class to help determine certain info about the reports
    /// </summary>
    public class ValidationController
    {
        /// <summary>
        /// Returns 24 - start + end. For example, start 22 and end 6 gives 8. An end of 95 counts
        /// as 0, giving 24 - start.
        /// </summary>
        public int HoursInRange(int start, int end)
        {
            if (end == 95)
            {
                end = 0;
            }
            else if (start == end)
            {
                // Equal start and end is bumped by one, so 8 and 8 give 25.
                end++;
            }

            return (24 - start + end);
        }
    }
}
