/*
 * Exception type with no members of its own; its three constructors pass any message and inner
 * exception straight to Exception.
 */
using System;

namespace Elderix.Routing.Common.WorkflowExtensions
{
    public class WorkflowInfoException : Exception
    {
        public WorkflowInfoException()
        {
        }

        public WorkflowInfoException(string message) : base(message)
        {
        }

        public WorkflowInfoException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
