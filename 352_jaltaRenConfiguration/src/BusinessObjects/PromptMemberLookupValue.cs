/*
 * A lookup value that also carries the Guid of a related prompt, exposed as a settable property.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    [System.Serializable]
    public class PromptMemberLookupValue : LookupValue
    {
        public PromptMemberLookupValue() { }

        #region + Properties +

        public System.Guid PromptRefId { get; set; }

        #endregion

    } // End of PromptMemberLookupValue
} // End of namespace jaltaRen.Configuration.BusinessObjects
