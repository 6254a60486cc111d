/*
 * Declares search-term encoding and two paged IssueSearch overloads that take skip and top, one
 * scoped by an Employee and one by a nullable site Guid.
 */
using Elderix.DralelioConfig.Models;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Services
{
    public interface ISearchService
    {
        string EncodeSearchTerm(string searchTerm);

        /// <summary>
        /// In both overloads, sort defaults to an empty string, not null.
        /// </summary>
        List<ConversationModel> IssueSearch(Employee employee, string searchTerm, string language, TimeSpan timeSpanOffset, int skip, int top, string sort = "");

        List<ConversationModel> IssueSearch(Guid? siteId, string searchTerm, string language, TimeSpan timeSpanOffset, int skip, int top, string sort = "");
    }
}
