/*
 * Lists the nested directory field names. Six members with a Directory_ prefix take values 0 to 5,
 * and the unprefixed members carry explicit values 6 to 20.
 */
namespace jaltaRen.MCC.Server.Common.Models
{
    public enum NestedDirectoryPropertyName
    {
        Directory_Id,
        Directory_Name,
        Directory_Email,
        Directory_Phone,
        Directory_MobilePhone,
        Directory_Type,
        /// <summary>
        /// These values do not line up with NestedContactPropertyName; for example, Id is 7 here
        /// but 8 there.
        /// </summary>
        Email = 6,
        Id = 7,
        MobilePhone = 8,
        Name = 9,
        Phone = 10,
        Type = 11,
        Directory = 12,
        DisplayTitle = 13,
        Focus = 14,
        Parent = 15,
        Role = 16,
        SubjectTitle = 17,
        DirectoryAddress = 18,
        DirectoryPriority = 19,
        DirectoryReference = 20,
    }
}
