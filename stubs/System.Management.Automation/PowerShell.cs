// Stand-in for System.Management.Automation (PowerShell, PSObject, PSDataCollection, ErrorRecord,
// runspaces and pipelines). A plain stand-in: there is no PowerShell engine on this host, so an
// invocation runs nothing; it completes with one ErrorRecord saying so, as PowerShell reports a
// command it cannot run. PSObject wraps an object and reads its properties for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Management.Automation.Runspaces;

namespace System.Management.Automation
{
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Exception inner) : base(message, inner) { }
        public virtual ErrorRecord ErrorRecord { get { return new ErrorRecord(this, "RuntimeException", ErrorCategory.NotSpecified, null); } }
    }

    public class CmdletInvocationException : RuntimeException
    {
        public CmdletInvocationException() { }
        public CmdletInvocationException(string message) : base(message) { }
        public CmdletInvocationException(string message, Exception inner) : base(message, inner) { }
    }

    // raised when the execution policy refuses a script
    public class PSSecurityException : RuntimeException
    {
        public PSSecurityException() { }
        public PSSecurityException(string message) : base(message) { }
        public PSSecurityException(string message, Exception inner) : base(message, inner) { }
    }

    // raised when a path or item named to a command is not there
    public class ItemNotFoundException : RuntimeException
    {
        public ItemNotFoundException() { }
        public ItemNotFoundException(string message) : base(message) { }
        public ItemNotFoundException(string message, Exception inner) : base(message, inner) { }
    }

    public enum ErrorCategory { NotSpecified, NotImplemented, ObjectNotFound, InvalidOperation, ResourceUnavailable }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
        {
            Exception = exception; FullyQualifiedErrorId = errorId; Category = errorCategory; TargetObject = targetObject;
        }

        public Exception Exception { get; private set; }
        public string FullyQualifiedErrorId { get; private set; }
        public ErrorCategory Category { get; private set; }
        public object TargetObject { get; private set; }
        public override string ToString() { return Exception.Message; }
    }

    public class PSPropertyInfo
    {
        readonly object target;
        readonly Reflection.PropertyInfo property;
        object value;

        internal PSPropertyInfo(string name, object target, Reflection.PropertyInfo property, object value)
        {
            Name = name; this.target = target; this.property = property; this.value = value;
        }

        public string Name { get; private set; }

        public object Value
        {
            get { return property != null ? property.GetValue(target, null) : value; }
            set { if (property != null) property.SetValue(target, value, null); else this.value = value; }
        }

        public override string ToString() { return Name + " = " + Value; }
    }

    public class PSMemberInfoCollection<T> : IEnumerable<T> where T : PSPropertyInfo
    {
        readonly List<T> members = new List<T>();

        public T this[string name]
        {
            get { return members.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(T member) { members.Add(member); }

        public IEnumerator<T> GetEnumerator() { return members.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Wraps an object; its public properties (or a dictionary's keys) are the PSObject's properties.</summary>
    public class PSObject
    {
        public PSObject() : this(new object()) { }

        public PSObject(object obj)
        {
            BaseObject = obj is PSObject ? ((PSObject)obj).BaseObject : obj;
            Properties = new PSMemberInfoCollection<PSPropertyInfo>();
            var dictionary = BaseObject as IDictionary;
            if (dictionary != null)
                foreach (DictionaryEntry e in dictionary)
                    Properties.Add(new PSPropertyInfo(Convert.ToString(e.Key), null, null, e.Value));
            else
                foreach (Reflection.PropertyInfo p in BaseObject.GetType().GetProperties())
                    if (p.GetIndexParameters().Length == 0)
                        Properties.Add(new PSPropertyInfo(p.Name, BaseObject, p, null));
        }

        public object BaseObject { get; private set; }
        public object ImmediateBaseObject { get { return BaseObject; } }
        public PSMemberInfoCollection<PSPropertyInfo> Properties { get; private set; }
        public PSMemberInfoCollection<PSPropertyInfo> Members { get { return Properties; } }

        public override string ToString() { return Convert.ToString(BaseObject); }
    }

    public class DataAddedEventArgs : EventArgs
    {
        public DataAddedEventArgs(int index) { Index = index; }
        public int Index { get; private set; }
    }

    public class PSDataCollection<T> : Collection<T>
    {
        public event EventHandler<DataAddedEventArgs> DataAdded;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (DataAdded != null) DataAdded(this, new DataAddedEventArgs(index));
        }

        public Collection<T> ReadAll()
        {
            var all = new Collection<T>(this.ToList());
            Clear();
            return all;
        }
    }

    public class PSDataStreams
    {
        public PSDataStreams()
        {
            Error = new PSDataCollection<ErrorRecord>();
            Warning = new PSDataCollection<string>();
            Verbose = new PSDataCollection<string>();
        }

        public PSDataCollection<ErrorRecord> Error { get; private set; }
        public PSDataCollection<string> Warning { get; private set; }
        public PSDataCollection<string> Verbose { get; private set; }
        public void ClearStreams() { Error.Clear(); Warning.Clear(); Verbose.Clear(); }
    }

    public enum PSInvocationState { NotStarted, Running, Stopping, Stopped, Completed, Failed, Disconnected }

    public class PSInvocationStateInfo
    {
        internal PSInvocationStateInfo(PSInvocationState state, Exception reason) { State = state; Reason = reason; }
        public PSInvocationState State { get; private set; }
        public Exception Reason { get; private set; }
    }

    public class PSInvocationStateChangedEventArgs : EventArgs
    {
        internal PSInvocationStateChangedEventArgs(PSInvocationStateInfo info) { InvocationStateInfo = info; }
        public PSInvocationStateInfo InvocationStateInfo { get; private set; }
    }

    public class PSCommand
    {
        public PSCommand() { Commands = new CommandCollection(); }
        internal CommandCollection Commands { get; private set; }
        public PSCommand AddCommand(string command) { Commands.Add(new Command(command)); return this; }
        public PSCommand AddCommand(Command command) { Commands.Add(command); return this; }
        public PSCommand AddScript(string script) { Commands.Add(new Command(script, true)); return this; }
        public void Clear() { Commands.Clear(); }
    }

    public sealed class PowerShell : IDisposable
    {
        PowerShell()
        {
            InstanceId = Guid.NewGuid();
            Commands = new PSCommand();
            Streams = new PSDataStreams();
            InvocationStateInfo = new PSInvocationStateInfo(PSInvocationState.NotStarted, null);
        }

        public static PowerShell Create() { return new PowerShell(); }

        public Guid InstanceId { get; private set; }
        public PSCommand Commands { get; set; }
        public PSDataStreams Streams { get; private set; }
        public PSInvocationStateInfo InvocationStateInfo { get; private set; }
        public Runspace Runspace { get; set; }

        public event EventHandler<PSInvocationStateChangedEventArgs> InvocationStateChanged;

        public PowerShell AddCommand(string command) { Commands.AddCommand(command); return this; }

        public PowerShell AddScript(string script) { Commands.AddScript(script); return this; }

        public PowerShell AddParameter(string name, object value)
        {
            Commands.Commands.Last().Parameters.Add(name, value);
            return this;
        }

        public PowerShell AddArgument(object value) { return AddParameter(null, value); }

        public Collection<PSObject> Invoke()
        {
            SetState(PSInvocationState.Running, null);
            Streams.Error.Add(Engine.Missing(Commands.Commands));
            SetState(PSInvocationState.Completed, null);
            return new Collection<PSObject>();
        }

        public IAsyncResult BeginInvoke<TInput, TOutput>(PSDataCollection<TInput> input, PSDataCollection<TOutput> output)
        {
            Invoke();
            return new CompletedResult();
        }

        public IAsyncResult BeginInvoke() { return BeginInvoke<PSObject, PSObject>(null, new PSDataCollection<PSObject>()); }

        public PSDataCollection<PSObject> EndInvoke(IAsyncResult asyncResult) { return new PSDataCollection<PSObject>(); }

        public void Stop() { SetState(PSInvocationState.Stopped, null); }

        public void Dispose() { }

        void SetState(PSInvocationState state, Exception reason)
        {
            InvocationStateInfo = new PSInvocationStateInfo(state, reason);
            if (InvocationStateChanged != null) InvocationStateChanged(this, new PSInvocationStateChangedEventArgs(InvocationStateInfo));
        }

        class CompletedResult : IAsyncResult
        {
            public object AsyncState { get { return null; } }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    internal static class Engine
    {
        internal static ErrorRecord Missing(IEnumerable<Command> commands)
        {
            string text = string.Join("; ", commands.Select(c => c.CommandText));
            return new ErrorRecord(new NotSupportedException("No PowerShell engine is available on this host to run: " + text),
                "PowerShellEngineUnavailable", ErrorCategory.ResourceUnavailable, text);
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    public class CommandParameter
    {
        public CommandParameter(string name) : this(name, null) { }
        public CommandParameter(string name, object value) { Name = name; Value = value; }
        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class CommandParameterCollection : Collection<CommandParameter>
    {
        public void Add(string name, object value) { Add(new CommandParameter(name, value)); }
        public void Add(string name) { Add(new CommandParameter(name)); }
    }

    public class Command
    {
        public Command(string command) : this(command, false) { }
        public Command(string command, bool isScript) { CommandText = command; IsScript = isScript; Parameters = new CommandParameterCollection(); }
        public string CommandText { get; private set; }
        public bool IsScript { get; private set; }
        public CommandParameterCollection Parameters { get; private set; }
        public override string ToString() { return CommandText; }
    }

    public class CommandCollection : Collection<Command>
    {
        public void Add(string command) { Add(new Command(command)); }
        public void AddScript(string script) { Add(new Command(script, true)); }
    }

    public class RunspaceConfiguration
    {
        public static RunspaceConfiguration Create() { return new RunspaceConfiguration(); }
    }

    public enum RunspaceState { BeforeOpen, Opening, Opened, Closed, Closing, Broken }

    public class Runspace : IDisposable
    {
        internal Runspace() { }
        public RunspaceState RunspaceStateInfo { get; private set; }
        public void Open() { RunspaceStateInfo = RunspaceState.Opened; }
        public void Close() { RunspaceStateInfo = RunspaceState.Closed; }
        public Pipeline CreatePipeline() { return new Pipeline(); }
        public void Dispose() { Close(); }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() { return new Runspace(); }
        public static Runspace CreateRunspace(RunspaceConfiguration configuration) { return new Runspace(); }
    }

    public class RunspaceInvoke : IDisposable
    {
        public RunspaceInvoke() { }
        public RunspaceInvoke(Runspace runspace) { }
        public Collection<PSObject> Invoke(string script)
        {
            throw new CmdletInvocationException(Engine.Missing(new[] { new Command(script, true) }).Exception.Message);
        }
        public void Dispose() { }
    }

    public enum PipelineState { NotStarted, Running, Stopping, Stopped, Completed, Failed, Disconnected }

    public class PipelineStateInfo
    {
        internal PipelineStateInfo(PipelineState state) { State = state; }
        public PipelineState State { get; private set; }
    }

    public class PipelineReader<T>
    {
        readonly Queue<T> items = new Queue<T>();
        internal void Write(T item) { items.Enqueue(item); }
        public int Count { get { return items.Count; } }
        public Collection<T> ReadToEnd() { var all = new Collection<T>(items.ToList()); items.Clear(); return all; }
    }

    public class Pipeline : IDisposable
    {
        internal Pipeline()
        {
            Commands = new CommandCollection();
            Error = new PipelineReader<object>();
            PipelineStateInfo = new PipelineStateInfo(PipelineState.NotStarted);
        }

        public CommandCollection Commands { get; private set; }
        public PipelineReader<object> Error { get; private set; }
        public PipelineStateInfo PipelineStateInfo { get; private set; }

        public Collection<PSObject> Invoke()
        {
            Error.Write(Engine.Missing(Commands));
            PipelineStateInfo = new PipelineStateInfo(PipelineState.Failed);
            return new Collection<PSObject>();
        }

        public void InvokeAsync() { Invoke(); }

        public void Dispose() { }
    }
}
