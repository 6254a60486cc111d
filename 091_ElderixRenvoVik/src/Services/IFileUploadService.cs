/*
 * Declares per-id file operations: removing a file, saving decoded base64 content, and fetching a
 * file by name.
 */
using Elderix.RenvoVik.Models;

namespace Elderix.RenvoVik.Services
{
    public interface IFileUploadService
    {
        void RemoveOldFile(string id, string fileName);
        string DecodedAndSaveFile(string empolyeeId, string base64String, FileConfigModel config);
        string GetUserFileById(string id, string fileName);
    }
}
