/*
 * Declares the reply-template media types and the contract for working with reply templates per
 * employee and media type: listing, reading, saving and deleting personal templates and folders,
 * checking whether files and directories can be read, and fetching global templates
 * asynchronously.
 */
using Elderix.RenvoVik.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Elderix.RenvoVik.Services
{
    /// <summary>
    /// Every per-employee member takes one of these values to choose which set of templates it
    /// works on.
    /// </summary>
    public enum ReplyTemplateMediaType
    {
        Email,
        Chat,
        Sms,
        Unspecified
    }

    public interface IReplyTemplateService
    {
        /// <summary>
        /// Gets all personal reply template folders for an employee.
        /// </summary>
        /// <returns>All the folders and their template files in the specified directory.</returns>
        ReplyTemplateFolderModel GetPersonalReplyTemplateFolders(string employeeId, ReplyTemplateMediaType type);

        Task<ReplyTemplateFolderModel> GetGlobalReplyTemplateFolderAsync(string employeeId, ReplyTemplateMediaType type,
            IEnumerable<AggregationResultModel> aggregatedTags, int level, string parentTags, List<KeyValuePair<string, string>> queueConditions);

        List<ReplyTemplateModel> GetPersonalReplyTemplates(string employeeId, ReplyTemplateMediaType type);

        List<ReplyTemplateFolderModel> GetPersonalReplyTemplateList(string employeeId, ReplyTemplateMediaType type);

        /// <summary>
        /// Returns the template as a string, while GetReplyTemplate below returns a
        /// ReplyTemplateModel for the same employee, file name and type.
        /// </summary>
        string GetPersonalReplyTemplate(string employeeId, string fileName, ReplyTemplateMediaType type);

        void DeletePersonalReplyTemplate(string employeeId, string fileName, ReplyTemplateMediaType type);

        void SavePersonalReplyTemplate(string employeeId, string fileName, string content, ReplyTemplateMediaType type);

        bool CanReadTemplateFile(string filePath);

        bool CanReadTemplateDirectory(string fileDirectory);
        
        ReplyTemplateModel GetReplyTemplate(string employeeId, string fileName, ReplyTemplateMediaType type);

        string GetTemplateDir(string employeeId, ReplyTemplateMediaType type);

        /// <summary>
        /// Gives a bool result and passes the directory back through employeeDir.
        /// </summary>
        bool GetPersonalReplyTemplateFolderDirectory(string employeeId, out string employeeDir, ReplyTemplateMediaType type);

        /// <summary>
        /// Takes skip and top for paging, a sort string, a timeout in milliseconds and key/value OR
        /// conditions.
        /// </summary>
        Task<IEnumerable<GlobalReplyTemplateModel>> GetGlobalReplyTemplatesAsync(string searchClause, Guid siteKey, int skip, int top, string sort, int timeoutInMilliseconds, List<KeyValuePair<string, string>> orConditions);
    }
}
