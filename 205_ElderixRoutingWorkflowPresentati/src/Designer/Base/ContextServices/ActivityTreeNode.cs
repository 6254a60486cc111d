/*
 * Builds a tree of workflow activities, and each node knows its activity, its parent and its child
 * nodes. Children are found by WorkflowUniqueIDManager.GetChildren. Callers can search the tree
 * with a predicate or by SystemName, or run an action on every node. Both the searches and
 * PerformRecursive visit a node before its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    

    public class ActivityTreeNode
    {
        public System.Activities.Activity Activity { get; private set; }
        public ActivityTreeNode Parent { get; private set; }
        /// <summary>
        /// Walks the Parent chain one level per call until it reaches a node with no parent. A node
        /// made with the one-argument constructor is its own root.
        /// </summary>
        public ActivityTreeNode Root
        {
            get
            {
                if (Parent == null)
                {
                    return this;
                }
                else
                {
                    return Parent.Root;
                }
            }
        }
        public IEnumerable<ActivityTreeNode> Children { get; private set; }

        public ActivityTreeNode(System.Activities.Activity activity)
        {
            this.Activity = activity;
            // Select is deferred, so each enumeration of Children calls GetChildren again and
            // builds new node objects. Node identity is therefore not stable across enumerations.
            // Each child gets this node as its parent.
            this.Children = WorkflowUniqueIDManager.GetChildren(activity).Select(a => new ActivityTreeNode(a, this));
        }

        public ActivityTreeNode(System.Activities.Activity activity, ActivityTreeNode parent) : this(activity)
        {
            this.Parent = parent;
        }

        /// <summary>
        /// Gathers every match in pre-order, the node first and then each subtree in turn. A null
        /// root gives an empty list.
        /// </summary>
        public static IEnumerable<ActivityTreeNode> Find(ActivityTreeNode searchRoot, Func<ActivityTreeNode, bool> search)
        {
            List<ActivityTreeNode> found = new List<ActivityTreeNode>();

            if (searchRoot != null)
            {
                if (search(searchRoot))
                {
                    found.Add(searchRoot);
                }
                foreach (var child in searchRoot.Children)
                {
                    found.AddRange(Find(child, search));
                }
            }
            return found;
        }

        /// <summary>
        /// Stops at the first match in depth-first pre-order, so with duplicate SystemNames the
        /// match nearest the top-left of the tree wins. Returns null when nothing matches.
        /// </summary>
        public static System.Activities.Activity Find(ActivityTreeNode treeNode, string systemName)
        {
            if (treeNode == null)
            {
                return null;
            }

            if ((treeNode.Activity as global::Elderix.Routing.Workflow.Activities.Interfaces.IUniquelyIdentifiable).SystemName == systemName)
            {
                return treeNode.Activity;
            }

            foreach (var child in treeNode.Children)
            {
                var c = Find(child, systemName);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public void PerformRecursive(System.Activities.Presentation.EditingContext context, Action<System.Activities.Presentation.EditingContext, ActivityTreeNode, Object[]> action, params Object[] parameters)
        {
            action(context, this, parameters);
            foreach (var child in Children)
            {
                child.PerformRecursive(context, action, parameters);
            }
        }
        /// <summary>
        /// The same parameter instance goes to every node. ProcessClipboard uses this so that one
        /// mappings dictionary fills up across the whole tree.
        /// </summary>
        public void PerformRecursive<T>(System.Activities.Presentation.EditingContext context, Action<System.Activities.Presentation.EditingContext, ActivityTreeNode, T> function, T parameter)
        {
            function(context, this, parameter);
            foreach (var child in Children)
            {
                child.PerformRecursive(context, function, parameter);
            }
        }
    }
}
