/*
 * Defines an empty class with only a parameterless constructor.
 */
namespace DalvoRia
{
    public class SystemChecker
    {
        #region Constructors

        public SystemChecker()
        {
        }

        #endregion
    }


}
