/*
 * Sources return lists of dynamic menu objects for the whole workflow, one activity or one
 * property. Each object sits in a tree through Parent and Children, holds values keyed by
 * DependencyProperty, and Generate turns it into an object for a DynamicContextMenu host.
 */
using System;
using System.Collections.Generic;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;


namespace Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu
{
    #region IDynamicContextMenuSource
    public interface IDynamicContextMenuSource
    {
        List<IDynamicObject> GetWorkflowContextMenu(EditingContext context);
        List<IDynamicObject> GetActivityContextMenu(ModelItem target);
        List<IDynamicObject> GetPropertyContextMenu(ModelProperty target);
    }
    #endregion

    #region IDynamicObject
    public interface IDynamicObject
    {
        Object this[System.Windows.DependencyProperty ObjectProperty] { get; set; }
        IDynamicObject Parent { get; set; }
        List<IDynamicObject> Children { get; set; }
        Object Generate(DynamicContextMenu host);
    }
    #endregion
}
