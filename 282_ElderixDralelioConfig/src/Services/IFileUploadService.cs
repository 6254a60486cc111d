/*
 * Declares user file operations keyed by an id and a file name, plus a method that takes base64
 * text and a FileConfigModel and returns a string.
 */
using Elderix.DralelioConfig.Models;
using jaltaRen.MCC.Server.Common;
using System.Web;

namespace Elderix.DralelioConfig.Services {
    public interface IFileUploadService {
        void RemoveOldFile(string id, string fileName);
        string DecodedAndSaveFile(string empolyeeId, string base64String, FileConfigModel config);
        string GetUserFileById(string id, string fileName);
    }
}
