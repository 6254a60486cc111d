namespace jaltaRen.MCC.Server.Common.Models
{
    public enum ContactPropertyName
    {
        Id,
        DateCreated,
        DateModified,
        SiteKey,
        Name,
        Email,
        Phone,
        /// <summary>
        /// Reversed number kept next to the normal one, so phone searches can match by the end of
        /// the number.
        /// </summary>
        ReversePhone,
        MobilePhone,
        ReverseMobilePhone,
        Custom,
        Extension,
        Type
    }
}
