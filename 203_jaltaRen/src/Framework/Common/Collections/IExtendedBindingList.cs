/*
 * An IBindingList that also raises RemovingItem with RemovingItemEventArgs.
 */
using System;
using System.ComponentModel;
namespace jaltaRen.Framework.Common.Collections
{
    public interface IExtendedBindingList : IBindingList
    {
        event EventHandler<RemovingItemEventArgs> RemovingItem;
    }
}
