/*
 * Builds the extra filter clauses for a message search from markers in the raw search string. Each
 * clause starts with a space and is appended to one string for the caller to add to the query. The
 * inactive-drafts marker short-circuits everything else. Otherwise draft, trash, read and deleted
 * folders are excluded, and the #LIKES>, #REUSES>, #CONTAINSWARNING and #DISLIKED tags each add a
 * restriction.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Storage.Common.Models;

using System.Text;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString
{
    /// <summary>
    /// Represents an elastic search string for a message search.
    /// </summary>
    internal class MessageSearchString : SearchStringBase<MessageSearchString>
    {
        /// <summary>
        /// Gets the filter to query with elastic search for message.
        /// </summary>
        /// <returns>The filter to query with elastic search for message.</returns>
        public override string GetWhereRestrictions()
        {
            // Returns only the unsent-draft folder clause, so tags in the same string are ignored.
            if (mString.Contains("***INACTIVE_DRAFTS***"))
            {
                return $" {PropertyName.Folder.ToLowerCaseString()}:{FolderNames.UnsentDraft}";
            }

            var whereRestrictions = new StringBuilder();

            // By default exclude drafts and read email.
            if (!mString.Contains("id:") && !mString.Contains("***INCLUDE_DRAFTS***"))
            {
                // Skipped when the string contains "id:" anywhere (case-sensitive) or the
                // include-drafts marker, so an id search is not limited by folder here.
                whereRestrictions.AppendFormat(" -{0}:({1} OR {2} OR {3} OR {4} OR {5} OR {6})", PropertyName.Folder.ToLowerCaseString(), FolderNames.EmailUnsentDraft, FolderNames.EmailTrash, FolderNames.UnsentDraft, FolderNames.RelevantReadEmail, FolderNames.IrrelevantReadEmail, FolderNames.DeletedEmail);
            }
            SetRestrictionsForTagWithValue("#LIKES>", "likes", whereRestrictions);
            SetRestrictionsForTagWithValue("#REUSES>", "reuses", whereRestrictions);

            if (mString.Contains("#CONTAINSWARNING"))
            {
                whereRestrictions.Append(" _exists_:lastwarningreason");
            }

            if (mString.Contains("#DISLIKED"))
            {
                // The disliked restriction covers only sent messages and handled chat or SMS
                // messages.
                whereRestrictions.Append(" (");
                whereRestrictions.Append("(folder:Sent AND suggestable:0)");
                whereRestrictions.Append(" OR (media:Chat AND folder:Handled AND suggestable:0)");
                whereRestrictions.Append(" OR (media:Sms AND folder:Handled AND suggestable:0)");
                whereRestrictions.Append(")");
            }

            return whereRestrictions.ToString();
        }

        private void SetRestrictionsForTagWithValue(string tag, string field, StringBuilder whereRestrictions)
        {
            if (mString.Contains(tag))
            {
                // The value runs from just after the tag to the next semicolon after it, or to the
                // end. For example, "#LIKES>10;x" gives "10" and adds " ((folder:Sent AND
                // likes:>10) OR (media:Chat AND folder:Handled AND likes:>10) OR (media:Sms AND
                // folder:Handled AND likes:>10))". A blank value adds nothing.
                int beginIndex = mString.IndexOf(tag);
                var endIndex = mString.IndexOf(";", beginIndex);
                if (endIndex == -1)
                {
                    endIndex = mString.Length;
                }

                var valueBeginIndex = beginIndex + tag.Length;
                var value = mString.Substring(valueBeginIndex, endIndex - valueBeginIndex);

                if (!string.IsNullOrWhiteSpace(value))
                {
                    var fieldAndValueRestriction = $" AND {field}:>{value}";
                    whereRestrictions.Append(" (");
                    whereRestrictions.Append("(folder:Sent");
                    whereRestrictions.Append(fieldAndValueRestriction);
                    whereRestrictions.Append(") OR (media:Chat AND folder:Handled");
                    whereRestrictions.Append(fieldAndValueRestriction);
                    whereRestrictions.Append(") OR (media:Sms AND folder:Handled");
                    whereRestrictions.Append(fieldAndValueRestriction);
                    whereRestrictions.Append("))");
                }
            }
        }
    }
}
