using System;
using System.Collections.Generic;
using System.Workflow.ComponentModel;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Workflow.Telephony;
using jaltaRen.Workflow.Telephony.Activities;

namespace jaltaRen.Ivr.Workflow
{
    /// <summary>
    /// Finds activities in the running callflow: its root and the executing activity or the nearest
    /// parent of a given type.
    /// </summary>
    public static class ActivityHelper
    {
        /// <summary>
        /// The key under which a designer verb carries its menu image.
        /// </summary>
        public const string IMAGE_KEY = "Image";

        /// <summary>
        /// The goto target that leaves a subroutine for the call flow that called it (the name
        /// 012's goto and subroutine schemas store for it).
        /// </summary>
        public const string SubroutineGotoParentCallflow = "Parent Call Flow";

        /// <summary>
        /// The message of the error with which a subroutine's goto to its parent call flow ends
        /// the subroutine; the calling ActivitySubroutine then goes to its own ActivityName.
        /// </summary>
        public const string GotoCallflowInSubroutineConstant = "Goto to the parent call flow from a subroutine";

        [ThreadStatic]
        private static string[] s_availableGotoActivities;

        /// <summary>
        /// Works out the steps that a goto (or a subroutine's goto) placed at the activity can go
        /// to: the steps that hold it and the steps at the top of its call flow, itself left
        /// out, and in a subroutine the parent call flow. GetAvailableGotoActivities returns
        /// them until the next call on this thread.
        /// </summary>
        public static void SetAvailableGotoActivities(Activity activity)
        {
            List<string> names = new List<string>();
            Activity root = RootActivity(activity);
            if (root is TelephonySubroutine)
            {
                names.Add(SubroutineGotoParentCallflow);
            }

            for (Activity parent = activity == null ? null : activity.Parent; parent != null && parent != root; parent = parent.Parent)
            {
                if (parent is IActivityBase && !names.Contains(parent.Name))
                {
                    names.Add(parent.Name);
                }
            }

            CompositeActivity top = root as CompositeActivity;
            if (top != null && root != activity)
            {
                foreach (Activity child in top.Activities)
                {
                    if (child != activity && child is IActivityBase && !names.Contains(child.Name))
                    {
                        names.Add(child.Name);
                    }
                }
            }

            s_availableGotoActivities = names.ToArray();
        }

        /// <summary>
        /// The goto targets found by the last SetAvailableGotoActivities call on this thread.
        /// </summary>
        public static string[] GetAvailableGotoActivities()
        {
            return s_availableGotoActivities ?? new string[0];
        }

        /// <summary>
        /// Makes the call flow go on at the named step once the activity has closed: the branch
        /// that holds the activity stops and hands the step to its decision, which runs itself
        /// again when it is the step, or hands it on up to the call flow's top. With
        /// resetRepeatCount the step's attempts start again from zero.
        /// </summary>
        public static void SetGotoActivityWithResetRepeatCountOption(Activity activity, string activityName, bool resetRepeatCount)
        {
            Activity root = RootActivity(activity);
            CompositeActivity top = root as CompositeActivity;
            Activity target = (top == null || string.IsNullOrEmpty(activityName)) ? null : top.GetActivityByName(activityName, true);
            if (target == null)
            {
                throw new InvalidOperationException(string.Format("Goto target [{0}] is not in call flow [{1}].", activityName, GetWorkflowName(activity)));
            }

            if (resetRepeatCount)
            {
                HandlerActivityAsyncBase handler = target is ActivityAsyncTelephony ? ((ActivityAsyncTelephony)target).Handler
                    : target is Activities.Telephony.Decisions.ActivityDecisionAsyncReturnCode ? ((Activities.Telephony.Decisions.ActivityDecisionAsyncReturnCode)target).Handler : null;
                HandlerActivityAsyncStateTelephony stateHandler = handler as HandlerActivityAsyncStateTelephony;
                ActivityStateMachineAttempts attempts = stateHandler == null ? null : stateHandler.StateMachine as ActivityStateMachineAttempts;
                if (attempts != null)
                {
                    attempts.ResetAttempts();
                }
            }

            SetGotoActivity(activity, target);
        }

        /// <summary>
        /// Hands a goto to the step that holds the activity: its nearest branch, else the call
        /// flow itself.
        /// </summary>
        public static void SetGotoActivity(Activity activity, Activity target)
        {
            ActivityBranchBase branch = GetParent<ActivityBranchBase>(activity);
            if (branch != null)
            {
                branch.ReExecuteParent = true;
                branch.ReExecuteActivity = target;
                return;
            }

            TelephonyWorkflowBase workflow = RootActivity(activity) as TelephonyWorkflowBase;
            if (workflow == null)
            {
                throw new InvalidOperationException(string.Format("Goto from [{0}] has no call flow to go on in.", activity == null ? string.Empty : activity.Name));
            }
            workflow.GotoActivity = target;
        }

        public static Activity RootActivity(Activity activity)
        {
            Activity root = activity;
            while (root != null && root.Parent != null)
            {
                root = root.Parent;
            }
            return root;
        }

        /// <summary>
        /// The executing activity, or the nearest of its parents, that is a T; null when none is.
        /// </summary>
        public static T GetActivity<T>(ActivityExecutionContext context) where T : class
        {
            for (Activity activity = context.Activity; activity != null; activity = activity.Parent)
            {
                T found = activity as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The nearest parent of the activity that is a T; null when none is.
        /// </summary>
        public static T GetParent<T>(Activity activity) where T : class
        {
            for (Activity parent = activity == null ? null : activity.Parent; parent != null; parent = parent.Parent)
            {
                T found = parent as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public static Token GetLoggingToken(ActivityExecutionContext context)
        {
            return TelephonyActivityHelper.GetLoggingToken(context);
        }

        private static readonly global::Elderix.Routing.Common.AlarmProvider s_alarmProvider = new global::Elderix.Routing.Common.AlarmProvider();

        /// <summary>
        /// The name of the callflow (or subroutine) that holds the activity: its root activity's.
        /// </summary>
        public static string GetWorkflowName(Activity activity)
        {
            Activity root = RootActivity(activity);
            return root == null ? string.Empty : root.Name;
        }

        /// <summary>
        /// The call flow that holds the activity: its root's name; empty in a subroutine, whose
        /// calling call flow runs as another workflow instance.
        /// </summary>
        public static string GetCallflowName(Activity activity)
        {
            Activity root = RootActivity(activity);
            return root == null || root is TelephonySubroutine ? string.Empty : root.Name;
        }

        /// <summary>
        /// The subroutine that holds the activity: its root's name when the root is a subroutine,
        /// else empty.
        /// </summary>
        public static string GetSubroutineName(Activity activity)
        {
            Activity root = RootActivity(activity);
            return root is TelephonySubroutine ? root.Name : string.Empty;
        }

        /// <summary>
        /// Raises the missing-callflow-device alarm for the device that the workflow names when it
        /// is missing, and clears it when it is found.
        /// </summary>
        public static void SendVwmMissingCallflowDeviceAlarm(string deviceName, string workflowName, bool isMissing)
        {
            string classifier = string.Format("{0} - {1}", workflowName, deviceName);
            if (isMissing)
            {
                s_alarmProvider.RaiseAlarm(jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.VwmMissingCallflowDevice, classifier);
            }
            else
            {
                s_alarmProvider.ClearAlarm(jaltaRen.Monitoring.Client.Alarms.AlarmIdentifiers.VwmMissingCallflowDevice, classifier);
            }
        }
    }
}
