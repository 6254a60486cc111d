/*
 * Returns the queue and media-server lookup lists as BindingLists, which raise ListChanged for
 * data-bound controls.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface ILookupManagerEx
    {
        BindingList<QueueBaseLookupValue> GetQueueBaseLookupList();
        BindingList<MediaServerBaseLookupValue> GetMediaServerBaseLookupList();
    }
}
