/*
 * Raises DataChanged with EntityDataChangedEventArgs, using the standard EventHandler<T> pattern.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface INotifyDataChanged
    {
        event EventHandler<EntityDataChangedEventArgs> DataChanged;
    }
}
