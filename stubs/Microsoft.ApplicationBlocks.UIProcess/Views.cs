// Stand-in for Microsoft.ApplicationBlocks.UIProcess: the WinForms views of a task (forms and user
// controls) and the register of the views each running task has open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.ApplicationBlocks.UIProcess
{
    public interface IView
    {
        ControllerBase Controller { get; }
        string ViewName { get; }
        Guid TaskId { get; }
        void Initialize(TaskArgumentsHolder args, ViewSettings settings);
        void Attach(Navigator navigator, ControllerBase controller, string viewName);
    }

    /// <summary>Lays out the controls of a view; the application implements it.</summary>
    public interface ILayoutManager
    {
        void LayoutControls(Control parentControl);
    }

    public class WindowsFormView : Form, IView
    {
        private Navigator mNavigator;
        private ControllerBase mController;
        private string mViewName;

        public WindowsFormView()
        {
            Load += WinFormViewOnLoad;
        }

        public ControllerBase Controller
        {
            get { return mController; }
        }

        public Navigator Navigator
        {
            get { return mNavigator; }
        }

        public string ViewName
        {
            get { return mViewName; }
        }

        public Guid TaskId
        {
            get { return mController == null || mController.State == null ? Guid.Empty : mController.State.TaskId; }
        }

        public void Attach(Navigator navigator, ControllerBase controller, string viewName)
        {
            mNavigator = navigator;
            mController = controller;
            mViewName = viewName;
        }

        public virtual void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
        }

        public virtual void WinFormViewOnLoad(object source, EventArgs e)
        {
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (mController != null)
            {
                WindowsFormViewManager.Unregister(TaskId, mViewName, this);
            }
        }
    }

    /// <summary>The view type of the main window; it is a WindowsFormView whose ribbon items take
    /// shortcut keys: a registered key clicks its item.</summary>
    public class WindowsFormRibbonView : WindowsFormView
    {
        private readonly Dictionary<Keys, ToolStripItem> mShortcuts = new Dictionary<Keys, ToolStripItem>();

        /// <summary>The image of the caption's help button.</summary>
        public System.Drawing.Image HelpButtonImage { get; set; }

        /// <summary>The tool tip of the caption's help button.</summary>
        public string HelpButtonToolTip { get; set; }

        /// <summary>Gives the item the shortcut key; Keys.None takes its shortcut away.</summary>
        public void SetShortcut(ToolStripItem item, Keys shortcut)
        {
            foreach (Keys key in mShortcuts.Where(entry => entry.Value == item).Select(entry => entry.Key).ToList())
            {
                mShortcuts.Remove(key);
            }
            if (shortcut != Keys.None)
            {
                mShortcuts[shortcut] = item;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            ToolStripItem item;
            if (mShortcuts.TryGetValue(keyData, out item) && item.Enabled)
            {
                item.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    public class WindowsFormControlView : UserControl, IView
    {
        /// <summary>Set by a view whose task goes on while the view is hidden.</summary>
        protected bool mCanRunHidden;
        private Navigator mNavigator;
        private ControllerBase mController;
        private string mViewName;

        public ControllerBase Controller
        {
            get { return mController; }
        }

        /// <summary>Whether the view's task goes on while the view is hidden.</summary>
        public bool CanRunHidden
        {
            get { return mCanRunHidden; }
        }

        public Navigator Navigator
        {
            get { return mNavigator; }
        }

        public string ViewName
        {
            get { return mViewName; }
        }

        public Guid TaskId
        {
            get { return mController == null || mController.State == null ? Guid.Empty : mController.State.TaskId; }
        }

        public void Attach(Navigator navigator, ControllerBase controller, string viewName)
        {
            mNavigator = navigator;
            mController = controller;
            mViewName = viewName;
        }

        public virtual void Initialize(TaskArgumentsHolder args, ViewSettings settings)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && mController != null)
            {
                WindowsFormViewManager.Unregister(TaskId, mViewName, this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The open views of each running task, by task id and view name.</summary>
    public static class WindowsFormViewManager
    {
        private static readonly Dictionary<Guid, Hashtable> sViews = new Dictionary<Guid, Hashtable>();
        private static readonly Dictionary<Guid, Hashtable> sControls = new Dictionary<Guid, Hashtable>();

        /// <summary>The open forms of the task by view name, or null when it has none.</summary>
        public static Hashtable GetCurrentViews(Guid taskId)
        {
            return Get(sViews, taskId);
        }

        /// <summary>The ids of the tasks that have open forms.</summary>
        public static List<Guid> GetActiveTasks()
        {
            lock (sViews)
            {
                return sViews.Where(entry => entry.Value.Count > 0).Select(entry => entry.Key).ToList();
            }
        }

        /// <summary>The user-control views of the task by view name, or null when it has none.</summary>
        public static Hashtable GetCurrentControls(Guid taskId)
        {
            return Get(sControls, taskId);
        }

        private static Hashtable Get(Dictionary<Guid, Hashtable> table, Guid taskId)
        {
            lock (table)
            {
                Hashtable views;
                return table.TryGetValue(taskId, out views) && views.Count > 0 ? views : null;
            }
        }

        internal static IView GetView(Guid taskId, string viewName)
        {
            Hashtable views = GetCurrentViews(taskId) ?? GetCurrentControls(taskId);
            return views == null ? null : views[viewName] as IView;
        }

        internal static void Register(Guid taskId, string viewName, IView view)
        {
            Dictionary<Guid, Hashtable> table = view is Control && !(view is Form) ? sControls : sViews;
            lock (table)
            {
                Hashtable views;
                if (!table.TryGetValue(taskId, out views))
                {
                    views = new Hashtable();
                    table[taskId] = views;
                }
                views[viewName] = view;
            }
        }

        internal static void Unregister(Guid taskId, string viewName, IView view)
        {
            foreach (Dictionary<Guid, Hashtable> table in new[] { sViews, sControls })
            {
                lock (table)
                {
                    Hashtable views;
                    if (table.TryGetValue(taskId, out views) && views[viewName] == view)
                    {
                        views.Remove(viewName);
                    }
                }
            }
        }

        /// <summary>Drops the task and returns the views it had.</summary>
        internal static List<IView> Unregister(Guid taskId)
        {
            List<IView> removed = new List<IView>();
            foreach (Dictionary<Guid, Hashtable> table in new[] { sViews, sControls })
            {
                lock (table)
                {
                    Hashtable views;
                    if (table.TryGetValue(taskId, out views))
                    {
                        foreach (IView view in views.Values)
                        {
                            removed.Add(view);
                        }
                        table.Remove(taskId);
                    }
                }
            }
            return removed;
        }
    }
}
