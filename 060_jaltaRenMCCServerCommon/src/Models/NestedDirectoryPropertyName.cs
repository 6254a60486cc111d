namespace jaltaRen.MCC.Server.Common.Models
{
    /// <summary>
    /// Directory entries nested in media records, named by path as with contacts.
    /// </summary>
    public enum NestedDirectoryPropertyName
    {
        Directory_Id,
        Directory_Name,
        Directory_Email,
        Directory_Phone,
        Directory_MobilePhone,
        Directory_Type
    }
}
