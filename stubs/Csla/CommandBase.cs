// Stand-in for CSLA .NET: Csla.CommandBase, an object that the data portal runs by calling its
// DataPortal_Execute (DataPortal.Execute returns the object afterwards).
using System;
using Csla.Core;

namespace Csla
{
    [Serializable]
    public abstract class CommandBase : ICommandObject
    {
        protected virtual void DataPortal_Execute() => throw new NotSupportedException("Execute not implemented");
        protected virtual void DataPortal_OnDataPortalInvoke(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalInvokeComplete(DataPortalEventArgs e) { }
        protected virtual void DataPortal_OnDataPortalException(DataPortalEventArgs e, Exception ex) { }
    }
}
