/*
 * Walks a document depth-first with a stack. A subclass builds a context for the document and, for
 * each popped node, returns the nodes to visit next; the walk ends when the stack is empty.
 */
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
namespace jaltaRen.Xml.Utilities.Workflow.Base
{
    public abstract class XmlDocumentProcessor<C>
        where C : XmlProcessContext
    {
        /// <summary>
        /// Despite its name this is a stack, so the last child returned is visited first. It is
        /// cleared on each call, so one instance cannot run two walks at once.
        /// </summary>
        public readonly Stack<XmlNode> ProcessQueue;
        protected abstract C GetContext(XmlDocument toProcess, object[] args);
        protected abstract IEnumerable<XmlNode> Process(C context);
        public XmlDocumentProcessor()
        {
            ProcessQueue = new Stack<XmlNode>();
        }
        public XmlDocument Process(XmlDocument toProcess, object[] args, CancellationTokenSource tokenSource = null)
        {
            ProcessQueue.Clear();
            C context = GetContext(toProcess, args);
            ProcessQueue.Push(context.CurrentNode);
            while (ProcessQueue.Count > 0)
            {
                if (tokenSource != null)
                    if (tokenSource.Token.IsCancellationRequested)
                        tokenSource.Token.ThrowIfCancellationRequested();
                context.ProceedToNode(ProcessQueue.Pop());
                
                foreach (XmlNode child in Process(context))
                    ProcessQueue.Push(child);
            }                
            // The result is the context's working copy, and returned nodes must belong to it
            // because ProceedToNode rejects others.
            return context.CurrentDocument;
        }
    }
}
