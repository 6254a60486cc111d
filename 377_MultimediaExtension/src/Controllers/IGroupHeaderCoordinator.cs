/*
 * Write-only all-expanded flag plus events asking group headers to toggle, expand or collapse
 * together.
 */
using System;

namespace MultimediaExtension.Controllers
{
    internal interface IGroupHeaderCoordinator
    {
        bool IsAllGroupHeadersExpanded { set; }
        event EventHandler ToggleAll;
        event EventHandler ExpandAll;
        event EventHandler CollapseAll;
    }
}
