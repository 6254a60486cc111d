/*
 * Holds the static builders for the validation constraints that workflow activities attach to
 * themselves, plus helpers that read the root `DynamicActivity` of a workflow being validated and
 * convert between `decimal` and `Guid`. Each constraint builder wraps one assertion activity in a
 * `Constraint<T>` whose body receives the activity under test (`ctx`) and the `ValidationContext`
 * (`context`). The builders differ in where they gather candidates from: the whole workflow tree
 * (`GetWorkflowTree`), the parent chain (`GetParentChain`) or the siblings (`GetSiblings`). They
 * also differ in whether every candidate (`AssertRule.All`) or at least one (`AssertRule.Any`)
 * must satisfy the predicate.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Activities.Validation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Activities.Interfaces;


namespace Elderix.Routing.Workflow.Activities
{
    public static class MetadataHelper
    {
        #region Private Fields

        private static DecimalGuidConverter _converter;

        #endregion Private Fields
        #region Public Methods

        /// <summary>
        /// Helper function to Locate the Containing Dynamic Activity
        /// </summary>
        /// <param name="metaData"></param>
        /// <returns></returns>
        public static DynamicActivity GetRoot(NativeActivityMetadata metaData)
        {
            // Only a `DynamicActivity` root counts; any other root type, such as a plain compiled
            // activity, gives null.
            if (metaData.Environment.Root is DynamicActivity)
            {
                return metaData.Environment.Root as DynamicActivity;
            }
            return null;
        }

        public static jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType? GetWorkflowType(NativeActivityMetadata metaData)
        {
            var root = GetRoot(metaData);

            // The `WorkflowType` value is read through `TypeDescriptor` rather than a typed
            // member, because a `DynamicActivity` exposes its declared properties as property
            // descriptors, not as CLR properties. Any non-dynamic root yields null.
            if (metaData.Environment.Root is DynamicActivity)
            {
                // Load DynamicActivity via reflection
                return (jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType)TypeDescriptor.GetProperties(metaData.Environment.Root)["WorkflowType"].GetValue(metaData.Environment.Root);
            }
            return null;
        }

        /// <summary>
        /// Validator that enforces the uniqueness of workflow elements (such as branches)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="activity"></param>
        /// <returns></returns>
        public static Constraint GetConstraintSystemName<T>(T activity) where T: Activity, IUniquelyIdentifiable
        {
            var ctx = new DelegateInArgument<T>();
            var context = new DelegateInArgument<ValidationContext>();
            



            // The predicate is checked against every `IUniquelyIdentifiable` in the workflow tree,
            // including the activity itself. A pair passes when this activity has no `SystemName`,
            // when the candidate is the same instance, or when the names differ. For example, two
            // branches both named "branchA" fail on each other and report "SystemName
            // Duplication", while two branches with null names never conflict.
            return new Constraint<T>
            {
                DisplayName = "SystemName Uniqueness",
                Body = new ActivityAction<T, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context,
                    DisplayName = "IBookmarkable InScope",
                    Handler = new AssertRelationValidation<T, IUniquelyIdentifiable>((act, iui) => (act.SystemName == null || (ReferenceEquals(act, iui) || act.SystemName != iui.SystemName)))
                    {
                        DisplayName = "AssertValidation",
                       
                        IsWarning = false,
                        PropertyName = "SystemName",
                        Message = "SystemName Duplication",
                        Target = ctx,
                        AssertionRule = AssertRule.All,
                        Relations = new GetActivities<IUniquelyIdentifiable>
                        {
                            Candidates = new GetWorkflowTree { ValidationContext = context }
                        }

                    }
                }
            };
        }


       
        /// <summary>
        /// Validator that checks to make sure the going-to activity exists
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="activity"></param>
        /// <returns></returns>
        public static Constraint GetConstraintTargetActivityExists<T>(T activity) where T : GoToActivity
        {
            var ctx = new DelegateInArgument<T>();
            var context = new DelegateInArgument<ValidationContext>();
            // The check needs at least one `IBookmarkable` in the workflow tree for which
            // `TargetActivity` is the shared `ParentWorkflowBookmark.Instance` or equals that
            // candidate's `Bookmark`. A null `TargetActivity` fails against every candidate.
            return new Constraint<T>
            {
                DisplayName = "TargetActivity Exists",
                Body = new ActivityAction<T, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context,
                    DisplayName = "TargetActivity Exists",
                    Handler = new AssertRelationValidation<T, IBookmarkable>((act, target) => act.TargetActivity!=null && (act.TargetActivity.Equals(ParentWorkflowBookmark.Instance) || act.TargetActivity.Equals(target.Bookmark)))
                    {
                        DisplayName = "AssertValidation",
                        IsWarning = false,
                        PropertyName = "TargetActivity",
                        Message = "TargetActivity is a NULL Reference",
                        Target = ctx,
                        AssertionRule = AssertRule.Any,
                        Relations = new GetActivities<IBookmarkable>
                        {
                            Candidates = new GetWorkflowTree { ValidationContext = context }
                        }

                    }
                }
            };
        }

        /// <summary>
        /// Validator that checks to make sure the going-to activity is in scope
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="activity"></param>
        /// <returns></returns>
        public static Constraint GetConstraintTargetActivityInScope<T>(T activity) where T : GoToActivity
        {
            var ctx = new DelegateInArgument<T>();
            var context = new DelegateInArgument<ValidationContext>();

            return new Constraint<T>
            {
                DisplayName = "TargetActivity In Scope",
                Body = new ActivityAction<T, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context,
                    DisplayName = "TargetActivity In Scope",
                    Handler = new AssertEnumerableRelation<T, IBookmarkIndex>((act, indexTree) => {
                        // A GoTo with no target is accepted here; whether a null target is allowed
                        // is decided by the existence constraint, not this one.
                        if (act.TargetActivity == null) return true;
                        var retVal = false;
                        var indexTreeEnum = indexTree.GetEnumerator();
                        // With no `IBookmarkIndex` ancestors, only a jump to the parent workflow
                        // bookmark is in scope.
                        if (!indexTreeEnum.MoveNext()) return act.TargetActivity.Equals(ParentWorkflowBookmark.Instance);
                        do
                        {
                            // A `HoldStateActivity` ancestor ends the search, so bookmarks indexed
                            // only beyond it are out of scope. If it is the first index in the
                            // list, the result is false even for the parent workflow bookmark. For
                            // example, with a list of [branch B, hold H, root R] and a target
                            // indexed only by R, the loop stops at H and returns false.
                            if (indexTreeEnum.Current is HoldStateActivity) break;
                            // An ancestor accepts the target if the target is the parent workflow
                            // bookmark, is the ancestor's own bookmark, or is found by the
                            // ancestor's indexer.
                            if (act.TargetActivity.Equals(ParentWorkflowBookmark.Instance) || act.TargetActivity.Equals(indexTreeEnum.Current.Bookmark) ||
                                indexTreeEnum.Current[act.TargetActivity] != null)
                            {
                                retVal = true;
                                break;
                            }

                        } while (indexTreeEnum.MoveNext());
                        return retVal;
                    }
                    )
                    {
                        DisplayName = "AssertValidation",
                        IsWarning = false,
                        PropertyName = "TargetActivity",
                        Message = "TargetActivity is not in Scope of this GoTo",
                        Target = ctx,
                        List = new GetActivities<IBookmarkIndex>
                        {
                            Candidates = new GetParentChain { ValidationContext = context }
                        }

                    }
                }
            };
        }

        public static Constraint GetConstraintInScope<T>(T activity) where T:Activity, IBookmarkable,IUniquelyIdentifiable
        {
       
            var ctx = new DelegateInArgument<T>();
            var context = new DelegateInArgument<ValidationContext>();
            // The activity is in scope when at least one `IBookmarkIndex` anywhere in the workflow
            // tree returns a non-null entry for its `Bookmark`.
            return new Constraint<T>
            {
                DisplayName = "IBookmarkable InScope",
                Body = new ActivityAction<T, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context, 
                    DisplayName = "IBookmarkable InScope",
                    Handler = new AssertRelationValidation<T, IBookmarkIndex>((act, scope) =>  scope[act.Bookmark]!=null)
                    {
                        DisplayName = "AssertValidation",
                        IsWarning = false,
                        PropertyName = "IBookmarkable",
                        Message = "Not in Scope",
                        Target = ctx,
                        AssertionRule = AssertRule.Any,
                        Relations = new GetActivities<IBookmarkIndex>
                        {
                            Candidates = new GetWorkflowTree { ValidationContext = context }
                        }

                    }
                }
            };
        }

  
        public static Constraint GetNestingConstraint<T,N>(T activity, string message, bool isWarning = false) where T:Activity, IUniquelyIdentifiable where N:Activity
        {
            var ctx = new DelegateInArgument<T>();
            var context = new DelegateInArgument<ValidationContext>();
            // The predicate always returns false and is applied with `AssertRule.All` to each
            // ancestor of type `N`. The assertion can therefore hold only when the parent chain
            // yields no `N`, so this forbids nesting `T` inside `N`, with the caller's message and
            // severity.
            return new Constraint<T>
            {
                DisplayName = "HoldStateActivity Nesting",
                Body = new ActivityAction<T, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context,
                    DisplayName = "IBookmarkable InScope",
                    Handler = new AssertRelationValidation<T, N>((t, n) => false)
                    {
                        DisplayName = "AssertValidation",
                        IsWarning = isWarning, 
                       PropertyName = "ParentChain",
                        Message = message,
                        Target = ctx,
                        AssertionRule = AssertRule.All,
                        Relations = new GetActivities<N>
                        {
                            Candidates = new GetParentChain { ValidationContext = context }
                        }
                    }
                }
            };
        }

        public static Constraint GetSiblingConstraint<T,S>(T activity, Func<T, S, bool> assertSibling,string message, bool isWarning = false)
            where T : Activity, IUniquelyIdentifiable where S : Activity
        {
            var ctx = new DelegateInArgument<T>();
            var context = new DelegateInArgument<ValidationContext>();

            // The caller's `assertSibling` predicate must hold for each sibling of type `S`, found
            // through the parent chain. Whether a failure is an error or a warning follows
            // `isWarning`.
            return new Constraint<T>
            {
                DisplayName = "HoldStateActivity Nesting",
                Body = new ActivityAction<T, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context,
                    DisplayName = "IBookmarkable InScope",
                    Handler = new AssertRelationValidation<T, S>(assertSibling)
                    {
                        DisplayName = "AssertValidation",
                        IsWarning = isWarning,
                        PropertyName = "Siblings",
                        Message = message,
                        Target = ctx,
                        AssertionRule = AssertRule.All,
                        Relations = new GetSiblings<S>
                        {
                            GetParentChain = new GetParentChain { ValidationContext = context }
                        }
                    }
                }
            };
        }


        public static Constraint GetConstraintsInqueueWorkflowCanvas(InqueueWorkflowCanvas canvas)
        {
            var ctx = new DelegateInArgument<InqueueWorkflowCanvas>();
            var context = new DelegateInArgument<ValidationContext>();
            // All canvas-level rules live in `InqueueWorkflowCanvasConstraints`. This builder only
            // passes it the canvas and the full workflow tree.
            return new Constraint<InqueueWorkflowCanvas>
            {
                DisplayName = "InqueueWorkflowCanvas Constraints",
                Body = new ActivityAction<InqueueWorkflowCanvas, ValidationContext>()
                {
                    Argument1 = ctx,
                    Argument2 = context,
                    DisplayName = "InqueueWorkflowCanvas Constraints",
                  Handler = new InqueueWorkflowCanvasConstraints()
                  {
                      DisplayName = "InqueueWorkflowCanvasConstraints",
                      Activity = ctx,
                      ActivityTree = new GetWorkflowTree { ValidationContext = context }

                  }
            }};
        }

        /// <summary>
        /// The `decimal` and `Guid` fields both start at offset 0 and are both 16 bytes, so writing
        /// one and reading the other reinterprets the same bytes with no numeric conversion.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct DecimalGuidConverter
        {
            #region Fields

            [FieldOffset(0)]
            public decimal Decimal;

            [FieldOffset(0)]
            public Guid Guid;

            #endregion Fields
        }

        public static Guid DecimalToGuid(decimal dec)
        {
            // The struct is a local, so concurrent calls share no state.
            var converter = new DecimalGuidConverter();
            converter.Decimal = dec;
            return converter.Guid;
        }

        public static decimal GuidToDecimal(Guid guid)
        {
            var converter = new DecimalGuidConverter();
            converter.Guid = guid;
            return converter.Decimal;
        }

        #endregion Public Methods
    }
}
