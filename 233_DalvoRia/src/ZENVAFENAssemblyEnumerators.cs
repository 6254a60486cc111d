namespace DalvoRia
{
    /// <summary>
    /// The site's enumerations that myemailcontacts names: the contact list filter, whose values
    /// the filter drop-down carries and compares as text.
    /// </summary>
    public class ZENVAFENAssemblyEnumerators
    {
        public enum enumFilterType
        {
            UserContact,
            SharedContact,
            All
        }
    }
}
