/*
 * Disposable popover content with untyped items and selection, a list of actions, separate apply,
 * clear and cancel actions, and a change flag.
 */
using Ignite.Extensibility.UI;
using System;
using System.Collections.Generic;

namespace Ignite.Extensibility.Extensions
{
    public interface ISidebarPopoverContent : IContentLabelModel, IDisposable
    {
        /// <summary>
        /// Passes the content itself, so a listener handling several popovers knows which one asked
        /// to be dismissed.
        /// </summary>
        event Action<ISidebarPopoverContent> DismissPopoverContent;

        object Items { get; }
        object SelectedItem { get; set; }

        List<IContentAction> Actions { get; }

        IContentAction ApplyAction { get; }
        IContentAction ClearAction { get; }
        IContentAction CancelAction { get; }
        string PopoverInformation { get; }
        bool ContentHasChanged { get; }

        void SelectItem(object itemData);
    }
}
