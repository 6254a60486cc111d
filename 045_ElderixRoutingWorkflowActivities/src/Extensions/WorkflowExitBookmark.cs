/*
 * Defines a bookmark whose resumption means leaving for the parent workflow, plus the exception
 * that signals it. Resume never resumes anything. It throws GoToParentWorkflowException, which
 * propagates out of BookmarkExtension.ResumeBookmark to the caller that requested the resume.
 */
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Workflow.Activities.Properties;
using System;
using System.Activities;

namespace Elderix.Routing.Workflow.Activities.Extensions
{
    public class ParentWorkflowBookmark : WorkflowBookmark
    {
        public static Guid ParentWorkflowBookmarkID = new Guid("540617cb-bbaf-4046-a2d7-1e924d64dd0d");
        public static BookmarkOptions ParentWorkflowBookmarkOptions = BookmarkOptions.None;
        public static ParentWorkflowBookmark Instance = new ParentWorkflowBookmark();

        public ParentWorkflowBookmark() : base() { }

        public override BookmarkResumptionResult Resume(System.Activities.NativeActivityContext context, params object[] parameters)
        {
            throw new GoToParentWorkflowException("ParentWorkflowBookmark.Resume(context)");
        }

        /// <summary>
        /// The ID and options are fixed statics and the setters discard assigned values, so every
        /// instance compares equal to every other.
        /// </summary>
        public override Guid BookmarkID
        {
            get
            {
                return ParentWorkflowBookmarkID;
            }
            set
            {
            }
        }

        public override BookmarkOptions BookmarkOptions
        {
            get
            {
                return ParentWorkflowBookmarkOptions;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the shared Instance instead of a new object. Because the setters change nothing,
        /// a copy would hold the same values anyway.
        /// </summary>
        public override object Clone()
        {
            return Instance;
        }

        public override string Name
        {
            get { return Resources.Bookmarks_ParentWorkflowBookmark; }
        }
    }

    public class GoToParentWorkflowException : global::Elderix.Routing.Common.WorkflowExtensions.WorkflowInfoException
    {
        public GoToParentWorkflowException()
            : base()
        {

        }

        public GoToParentWorkflowException(string message)
            : base(message)
        {

        }

        public GoToParentWorkflowException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
        
    }
}
