// Stand-in for CSLA .NET: the Csla.Core interfaces through which parents, children, lists and the
// data portal see a business object's state.
using System;

namespace Csla.Core
{
    public interface ITrackStatus
    {
        bool IsValid { get; }
        bool IsSelfValid { get; }
        bool IsDirty { get; }
        bool IsSelfDirty { get; }
        bool IsDeleted { get; }
        bool IsNew { get; }
        bool IsSavable { get; }
    }

    public interface IBusinessObject { }

    public interface ISupportUndo
    {
        void BeginEdit();
        void CancelEdit();
        void ApplyEdit();
    }

    public interface IUndoableObject : IBusinessObject
    {
        int EditLevel { get; }
    }

    public interface IParent
    {
        void ApplyEditChild(IEditableBusinessObject child);
        void RemoveChild(IEditableBusinessObject child);
        IParent Parent { get; }
    }

    public interface IEditableBusinessObject : IBusinessObject, ISupportUndo, IUndoableObject, ITrackStatus
    {
        int EditLevelAdded { get; set; }
        void DeleteChild();
        void SetParent(IParent parent);
        bool IsChild { get; }
    }

    public interface IEditableCollection : IBusinessObject, ISupportUndo, ITrackStatus
    {
        void RemoveChild(IEditableBusinessObject child);
        void SetParent(IParent parent);
    }

    public interface IReadOnlyObject : IBusinessObject { }

    public interface ICommandObject : IBusinessObject { }

    public interface ISavable
    {
        object Save();
        void SaveComplete(object newObject);
        event EventHandler<SavedEventArgs> Saved;
    }

    /// <summary>Raised after a save, with the object the data portal returned.</summary>
    public class SavedEventArgs : EventArgs
    {
        public SavedEventArgs(object newObject) : this(newObject, null, null) { }
        public SavedEventArgs(object newObject, Exception error, object userState)
        {
            NewObject = newObject;
            Error = error;
            UserState = userState;
        }
        public object NewObject { get; }
        public Exception Error { get; }
        public object UserState { get; }
    }
}

namespace Csla
{
    /// <summary>Marks a field that BeginEdit/CancelEdit leave alone.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NotUndoableAttribute : Attribute { }
}
