using System;
using System.Activities;
using System.Activities.Validation;
using System.ComponentModel;
using System.Reflection;
using Elderix.Routing.Workflow.Activities.Extensions;

namespace Elderix.Routing.Workflow.Activities.Base
{
    public abstract partial class RoutingActivity
    {
        /// <summary>
        /// Gets the bookmark.
        /// </summary>
        [AttributeProvider("IBookmarkable", "Bookmark")]
        public IBookmarkExtension Bookmark
        {
            // Created in the constructor with MultipleResume and NonBlocking options; replacing it
            // drops those options unless the new value sets them.
            get { return mBookmark; }
            set { mBookmark = value; }
        }

        /// <summary>
        /// Gets the ID.
        /// </summary>
        [AttributeProvider("IUniquelyIdentifiable", "ID")]
        public Guid ID { get; set; }

        #region Caching & Validation

        /// <summary>
        /// Caches the error.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public ValidationError CacheError(NativeActivityMetadata metaData, string message)
        {
            // An error (isWarning false) blocks the workflow from running, unlike CacheWarning.
            var issue = new ValidationError(GenerateMessage(message), false);
            metaData.AddValidationError(issue);
            return issue;
        }

        /// <summary>
        /// Caches the error.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <param name="sourceProperty">The source property.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public ValidationError CacheError(NativeActivityMetadata metaData, PropertyInfo sourceProperty, string message)
        {
            // Naming the property lets the designer point the error at that property;
            // sourceProperty must not be null.
            var issue = new ValidationError(GenerateMessage(message), false, sourceProperty.Name);
            metaData.AddValidationError(issue);
            return issue;
        }

        /// <summary>
        /// Caches the warning.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public ValidationError CacheWarning(NativeActivityMetadata metaData, string message)
        {
            // A warning (isWarning true) is reported but does not stop the workflow from running.
            var issue = new ValidationError(GenerateMessage(message), true);
            metaData.AddValidationError(issue);
            return issue;
        }

        /// <summary>
        /// Caches the warning.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <param name="sourceProperty">The source property.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public ValidationError CacheWarning(NativeActivityMetadata metaData, PropertyInfo sourceProperty, string message)
        {
            var issue = new ValidationError(GenerateMessage(message), true, sourceProperty.Name);
            metaData.AddValidationError(issue);
            return issue;
        }

        /// <summary>
        /// Generates the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private string GenerateMessage(string message)
        {
            // Appends a tab and this instance's ID so each message can be traced to one activity,
            // e.g. "Missing value\t" followed by the GUID.
            var sb = new System.Text.StringBuilder();
            sb.Append(message);
            sb.Append('\t');
            sb.Append(ID.ToString());
            return sb.ToString();
        }

        #endregion
    }
}
