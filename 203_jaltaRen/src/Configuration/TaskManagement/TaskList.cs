/*
 * Runs an ordered list of tasks and checkpoints the whole list to disk as XML so a run can resume
 * or be skipped. CreateTaskList loads a saved .complete or .pending file first, then a schema
 * file, a .config file or an application config section, and otherwise returns an empty list; it
 * then restores Name and DirectoryPath, which are not serialized. Process passes every task
 * through processTask, which raises the start, progress, abort-retry-ignore and completion events
 * and saves a .pending checkpoint after each task it runs. A finished run writes .complete and
 * removes .pending, while a run that throws leaves .pending for the next attempt.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using jaltaRen.Framework.Common.Configuration.TaskManagement;

namespace jaltaRen.Configuration.TaskManagement
{
    [XmlType("taskList")]
    public class TaskList : List<Task>
    {
        /// <summary>
        /// Suffixes appended to FullName: .complete marks a finished run, .pending holds a
        /// checkpoint of a partial run, and .config holds a starting task definition read by
        /// CreateTaskList.
        /// </summary>
        private const string mCCompleteext = ".complete";
        private const string mCPendingext = ".pending";
        private const string mCConfigext = ".config";

        
        public event EventHandler<EventArgs> Started;
        public event EventHandler<EventArgs> Finished;
        public event EventHandler<TaskStartedEventArgs> TaskStarted;
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        public event EventHandler<TaskCompleteEventArgs> TaskComplete;
        /// <summary>
        /// Raised with the failing Task as sender, not this list; a handler sets Result to Retry to
        /// run the task again, Ignore to move on, or Abort or OK to stop processing.
        /// </summary>
        public event EventHandler<TaskAbortRetryIgnoreEventArgs> TaskARIRequested;

        /// <summary>
        /// When false, Save writes nothing, so no checkpoint or completion file is kept and
        /// IsComplete only reflects files that already exist.
        /// </summary>
        private bool mPersistOnSave = true;
        private string mDirectoryPath;
        private string mName;
        
        /// <summary>
        /// The name is a random GUID string, so its state files match no earlier run unless Name is
        /// changed.
        /// </summary>
        public TaskList()
            :this(Guid.NewGuid().ToString())
        { }
        public TaskList(string name)
        {
            mName = name;
        }
        #region Properties
        [XmlIgnore]
        public virtual string DirectoryPath
        {
            // Falls back to the entry assembly's folder when unset and adds a trailing backslash
            // if missing, so FullName can simply concatenate Name; a set value of C:\jobs reads
            // back as C:\jobs\.
            get 
            {
                if (String.IsNullOrEmpty(mDirectoryPath))
                {
                    FileInfo fi = new FileInfo(Assembly.GetEntryAssembly().Location);
                    mDirectoryPath = fi.DirectoryName;
                }
                if (!mDirectoryPath.EndsWith("\\"))
                {
                    mDirectoryPath += "\\";
                }
                return mDirectoryPath;
            }
            set { mDirectoryPath = value; }
        }
        [XmlIgnore]
        public virtual string Name
        {
            get { return mName;}
            set{mName = value;}
        }
        [XmlIgnore]
        public virtual string FullName
        {
            // Base path of the state files; Save, Reset and CreateTaskList append the suffix
            // constants to it.
            get{return DirectoryPath + Name;}
        }
        [XmlIgnore]
        public Boolean IsComplete
        {
            // Completion is judged only by the .complete file on disk, not by the tasks' own
            // state; a null Name gives false.
            get { return (mName != null && File.Exists(FullName + mCCompleteext)); }
        }
        [XmlIgnore]
        public Boolean IsPending
        {
            get { return (mName != null && File.Exists(FullName + mCPendingext)); }
        }
        [XmlIgnore]
        public Boolean PersistOnSave
        {
            get { return mPersistOnSave; }
            set { mPersistOnSave = value; }
        }
        [XmlIgnore]
        public Boolean HasErrors
        {
            // True when at least one task has HasErrors set, false for an empty list; ignored
            // failures keep this true even after the list is saved as complete.
            get 
            {
                bool hasErrors = (!TrueForAll(taskHasNoErrors));
                return hasErrors;
            }
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Process passes null here, so handlers of Started and Finished receive no event data.
        /// </summary>
        protected virtual void OnStarted(EventArgs e)
        {
            if (Started != null)
            {
                Started(this, e);
            }
        }
        protected virtual void OnFinished(EventArgs e)
        {
            if (Finished != null)
            {
                Finished(this, e);
            }
        }
        protected void OnTaskStarted(TaskStartedEventArgs e)
        {
            if (TaskStarted != null)
            {
                TaskStarted(this, e);
            }
        }
        protected void OnTaskProgressStatus(TaskStatusEventArgs e)
        {
            if (TaskProgressStatus != null)
            {
                TaskProgressStatus(this, e);
            }
        }
        protected void OnTaskComplete(TaskCompleteEventArgs e)
        {
            if (TaskComplete != null)
            {
                TaskComplete(this, e);
            }
        }
        #endregion
        public virtual void Save()
        {
            Save(false);
        }
        /// <summary>
        /// Serializes the whole list, including each task's run state, to FullName.complete or
        /// FullName.pending, replacing any existing file; Name and DirectoryPath are XmlIgnore and
        /// not written.
        /// </summary>
        public virtual void Save(bool complete)
        {
            String name = FullName;
            if (complete)
            {
                name += mCCompleteext;
            }
            else
            {
                name += mCPendingext;
            }
            if (mPersistOnSave)
            {
                FileStream fs = null;
                try
                {
                    fs = File.Create(name);
                    XmlSerializer xs = new XmlSerializer(this.GetType());
                    xs.Serialize(fs, this);
                    // Delete Pending file if complete is being saved
                    if (complete && File.Exists(FullName + mCPendingext))
                    {
                        try
                        {
                            // A failed delete is ignored; CreateTaskList checks .complete before
                            // .pending, so a leftover .pending is not loaded.
                            File.Delete(FullName + mCPendingext);
                        }
                        catch (Exception)
                        {
                            // don't care
                        }
                    }
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                        fs = null;
                    }
                }
            }
        }
        /// <summary>
        /// Clears the run state of every task and deletes both state files so the next run starts
        /// from the first task; Process(true) calls it.
        /// </summary>
        public void Reset()
        {
            ForEach(resetTask);
            if (File.Exists(FullName + mCPendingext))
            {
                File.Delete(FullName + mCPendingext);
            }
            if (File.Exists(FullName + mCCompleteext))
            {
                File.Delete(FullName + mCCompleteext);
            }
        }
        public virtual void Process()
        {
            Process(false);
        }
        /// <summary>
        /// Started is raised before the forced reset. If a .complete file exists, no task runs, yet
        /// Started and Finished still fire. On any exception the current state is saved as .pending
        /// and the exception rethrown, so a later CreateTaskList resumes from it.
        /// </summary>
        public virtual void Process(Boolean force)
        {
            OnStarted(null);
            if (force)
            {
                Reset();
            }
            try
            {
                if (!IsComplete)
                {
                    // processTask skips tasks already marked complete, which lets a list loaded
                    // from .pending continue where it stopped.
                    ForEach(processTask);
                    // Also reached when failures were ignored, so a list whose HasErrors is true
                    // can still be saved as complete.
                    Save(true);
                }
            }
            catch (Exception)
            {
                Save();
                throw;
            }
            finally
            {
            	OnFinished(null);
            }
        }
        public static TaskList CreateTaskList(String name)
        {
            return (CreateTaskList(name, null));
        }
        /// <summary>
        /// Resolves the list in priority order: saved .complete, saved .pending, schemaLocation,
        /// Name.config, an application configuration section named Name, else a new empty list.
        /// </summary>
        public static TaskList CreateTaskList(String name, String schemaLocation)
        {
            TaskList list = new TaskList();
            TaskList returnList = null;
            // A colon after the first character is taken as a drive-qualified path:
            // C:\jobs\nightly gives Name nightly and DirectoryPath C:\jobs; any other name uses
            // the default DirectoryPath.
            if (name.IndexOf(":") > 0)
            {
                FileInfo fi = new FileInfo(name);
                list.Name = fi.Name;
                list.DirectoryPath = fi.DirectoryName;
            }
            else
            {
                list.Name = name;
            }
            // Saved state wins over schemaLocation, so the schema file is read only when neither
            // state file exists.
            if (list.IsComplete)
            {
                returnList = openTaskList(list.FullName + mCCompleteext);
            }
            else if(list.IsPending)
            {
                returnList = openTaskList(list.FullName + mCPendingext);
            }
            else if (!String.IsNullOrEmpty(schemaLocation))
            {
                String sLocation;
                // A relative schemaLocation is resolved against the entry assembly's folder, not
                // against DirectoryPath.
                if (schemaLocation.IndexOf(":") > 0)
                {
                    sLocation = schemaLocation;
                }
                else
                {
                    FileInfo fi = new FileInfo(Assembly.GetEntryAssembly().Location);
                    sLocation = fi.DirectoryName;
                    if (!sLocation.EndsWith("\\"))
                    {
                        sLocation += "\\";
                    }
                    sLocation += schemaLocation;
                }
                returnList = openTaskList(sLocation);
            }
            else if (File.Exists(list.FullName + mCConfigext))
            {
                returnList = openTaskList(list.FullName + mCConfigext);
            }
            else if (ConfigurationManager.GetSection(list.Name) != null)
            {
                // The section's configured handler must return a TaskList, as
                // TaskListSectionHandler does.
                returnList = ConfigurationManager.GetSection(list.Name) as TaskList;
            }
            else
            {
                returnList = new TaskList(list.Name);
            }
            // Name and DirectoryPath are not serialized, so they are copied from the resolved path
            // onto the loaded list for later saves to use.
            returnList.Name = list.Name;
            returnList.DirectoryPath = list.DirectoryPath;
            return returnList;
        }
        /// <summary>
        /// Errors becomes null here, whereas a successful run sets it to an empty string.
        /// </summary>
        private void resetTask(Task t)
        {
            t.Started = DateTime.MinValue;
            t.Finished = DateTime.MinValue;
            t.IsComplete = false;
            t.HasErrors = false;
            t.Errors = null;
        }
        /// <summary>
        /// Runs one task with retries. The progress handler is attached only while the task runs,
        /// forwarding its status to TaskProgressStatus subscribers. A TaskStarted handler may set
        /// Abort, which throws and stops the run, or Cancel, which skips the task without running
        /// or saving it.
        /// </summary>
        private void processTask(Task t)
        {
            DialogResult dr;
            try
            {
                t.TaskObject.TaskProgressStatus += new EventHandler<TaskStatusEventArgs>(TaskObject_TaskProgressStatus);
                TaskStartedEventArgs e = new TaskStartedEventArgs {Task = t};
                if (!t.IsComplete)
                {
                    OnTaskStarted(e);
                    if (e.Abort)
                    {
                        throw new Exception("Processing Aborted by user");
                    }
                    else if (!e.Cancel)
                    {
                        try
                        {
                            dr = DialogResult.Ignore;
                            // Repeats only while the task fails and the chosen result is Retry;
                            // Ignore and Abort leave the loop with HasErrors still set.
                            do
                            {                            
                                try
                                {
                                    t.Process();
                                    t.IsComplete = true;
                                    t.HasErrors = false;
                                    t.Errors = String.Empty;
                                }
                                catch (Exception ex)
                                {
                                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Exception caught while attempting to execute task: {0}", ex.ToString());
                                    t.IsComplete = false;
                                    t.HasErrors = true;
                                    t.Errors = ex.ToString();
                                    // With ContinueOnErrors the failure is ignored without asking;
                                    // otherwise TaskARIRequested handlers choose the outcome, and
                                    // Abort stands if none changes it.
                                    if (t.ContinueOnErrors)
                                    {
                                        dr = DialogResult.Ignore;
                                    }
                                    else
                                    {
                                        TaskAbortRetryIgnoreEventArgs arie = new TaskAbortRetryIgnoreEventArgs{Result = (t.ContinueOnErrors ? DialogResult.Ignore : DialogResult.Abort)};
                                        if (TaskARIRequested != null)
                                        {
                                            TaskARIRequested(t, arie);
                                        }
                                        dr = arie.Result;
                                    }
                                }
                            }
                            while (t.HasErrors && (dr == DialogResult.Retry));
                            if (!t.HasErrors)
                            {
                                TaskCompleteEventArgs tc = new TaskCompleteEventArgs { Task = t };
                                OnTaskComplete(tc);
                                if (tc.Abort)
                                {
                                    throw new Exception("Processing Aborted by user");
                                }
                            }
                            else
                            {
                                // A failed task stops the run when the result is Abort or OK, or
                                // when a TaskComplete handler sets Abort; the exception carries
                                // the error text and Process then saves .pending. With Ignore the
                                // run moves on to the next task.
                                TaskCompleteEventArgs tc = new TaskCompleteEventArgs { Task = t, Abort = (dr == DialogResult.Abort || dr == DialogResult.OK) };
                                OnTaskComplete(tc);
                                if (tc.Abort || (dr == DialogResult.Abort || dr == DialogResult.OK))
                                {
                                    throw new Exception(t.Errors);
                                }
                            }
                        }
                        finally
                        {
                            // Checkpoints after every task that was run, whether it succeeded,
                            // failed or aborted, so a resumed list restarts at the first task not
                            // marked complete.
                            Save();
                        }
                    }
                }
            }
            finally
            {
                // A new delegate for the same instance method compares equal to the one added
                // above, so this removes it.
                t.TaskObject.TaskProgressStatus -= new EventHandler<TaskStatusEventArgs>(TaskObject_TaskProgressStatus);
            }
        }
        private Boolean taskHasNoErrors(Task t)
        {
            return !t.HasErrors;
        }
        void TaskObject_TaskProgressStatus(object sender, TaskStatusEventArgs e)
        {
            OnTaskProgressStatus(e);
        }
        /// <summary>
        /// Deserializes a TaskList from the file; errors from opening or parsing reach
        /// CreateTaskList's caller unchanged.
        /// </summary>
        private static TaskList openTaskList(String fileName)
        {
            TaskList ret = null;
            FileStream fs = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(TaskList));
                fs = File.OpenRead(fileName);
                ret = xs.Deserialize(fs) as TaskList;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
            }
            return ret;
        }
    }
}
