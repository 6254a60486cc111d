/*
 * Copies every field of a NestedDirectoryRecord one to one into a new DirectoryModel, so search
 * results can be shown as bindable rows. A null record throws NullReferenceException.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;

namespace Mi.GridComponent
{
    static class DirectoryRecordExtension
    {
        public static DirectoryModel ToDirectoryModel(this NestedDirectoryRecord directory)
        {
            return new DirectoryModel()
            {
                Id = directory.Id,
                Name = directory.Name,
                Email = directory.Email,
                Phone = directory.Phone,
                MobilePhone = directory.MobilePhone,
                Type = directory.Type
            };
        }
    }
}
