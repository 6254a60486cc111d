/*
 * Hosts one workflow model item in a designer slot: it shows that item's view, obtained from
 * VirtualizedContainerService, inside a transparent grid. Through ICompositeView, the designer's
 * cut, delete, paste and move operations act on that single slot. On Loaded the control walks up
 * the visual tree to the nearest ICompositeViewEvents ancestor and registers with it, either as
 * its default or as a regular composite view, and it unregisters on Unloaded. Setting Item
 * rebuilds the content, moves the WorkflowDisposing subscription from the old item's editing
 * context to the new one, and queues focus and selection. Paste assigns only ModelItems of an
 * allowed type that are not ancestors of the hosting designer.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Components
{
    public class MiWorkflowItemPresenter : ContentControl, ICompositeView, IThemedObject
    {
        /// <summary>
        /// Becomes Content in OnInitialized and holds at most one child, which PopulateContent
        /// sets. The Transparent brush, unlike a null background, lets the empty slot still receive
        /// mouse hits.
        /// </summary>
        private Grid contentGrid;
        /// <summary>
        /// Created once in the constructor and reused, so the exact delegate instance passed to
        /// Subscribe can later be passed to Unsubscribe.
        /// </summary>
        private SubscribeContextCallback<WorkflowDisposing> sccWorkflowDisposing;

        /// <summary>
        /// Binds two-way by default. Every change runs OnItemChanged, which swaps subscriptions and
        /// rebuilds the content.
        /// </summary>
        public static readonly DependencyProperty ItemProperty =
            DependencyProperty.Register("Item", typeof(ModelItem), typeof(MiWorkflowItemPresenter), new FrameworkPropertyMetadata { BindsTwoWayByDefault = true, PropertyChangedCallback = OnItemChanged });
        public ModelItem Item
        {
            get { return (ModelItem)GetValue(ItemProperty); }
            set { SetValue(ItemProperty, value); }
        }

        /// <summary>
        /// Defaults to typeof(object), which makes every IsAssignableFrom check pass until a
        /// narrower type is set.
        /// </summary>
        public static readonly DependencyProperty AllowedItemTypeProperty =
            DependencyProperty.Register("AllowedItemType", typeof(Type), typeof(MiWorkflowItemPresenter), new UIPropertyMetadata(typeof(object)));

        public Type AllowedItemType
        {
            get { return (Type)GetValue(AllowedItemTypeProperty); }
            set { SetValue(AllowedItemTypeProperty, value); }
        }

        /// <summary>
        /// Read when the control loads, to choose between default and regular registration with the
        /// enclosing ICompositeViewEvents.
        /// </summary>
        public static readonly DependencyProperty IsDefaultContainerProperty =
            DependencyProperty.Register("IsDefaultContainer", typeof(bool), typeof(MiWorkflowItemPresenter), new UIPropertyMetadata(false));

        public bool IsDefaultContainer
        {
            get { return (bool)GetValue(IsDefaultContainerProperty); }
            set { SetValue(IsDefaultContainerProperty, value); }
        }

        public static readonly DependencyProperty DroppingTypeResolvingOptionsProperty =
            DependencyProperty.Register("DroppingTypeResolvingOptions", typeof(TypeResolvingOptions), typeof(MiWorkflowItemPresenter));
        public TypeResolvingOptions DroppingTypeResolvingOptions
        {
            get { return (TypeResolvingOptions)GetValue(DroppingTypeResolvingOptionsProperty); }
            set { SetValue(DroppingTypeResolvingOptionsProperty, value); }
        }

        public static DependencyProperty ThemeContextProperty = DependencyProperty.Register(
            "ThemeContext", typeof(ThemeContext), typeof(MiWorkflowItemPresenter), new PropertyMetadata(ThemeContext.None, OnThemeContextPropertyChanged));

        /// <summary>
        /// Is null while no item is set, so callers that dereference it, such as PopulateContent,
        /// first check Item.
        /// </summary>
        public EditingContext Context
        {
            get { return Item == null ? null : Item.GetEditingContext(); }
        }

        public MiWorkflowItemPresenter()
        {
            this.contentGrid = new Grid();
            this.contentGrid.Background = Brushes.Transparent;
            this.sccWorkflowDisposing = new SubscribeContextCallback<WorkflowDisposing>(Subscribe_WorkflowDisposing);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            Content = contentGrid;

            // These locals are captured by both lambdas. Unloaded therefore unregisters from the
            // same container with the same kind of call that Loaded used, even if
            // IsDefaultContainer changes in between.
            ICompositeViewEvents containerEvents = null;
            bool isDefault = false;

            Loaded += (s, eventArgs) =>
            {
                isDefault = IsDefaultContainer;
                DependencyObject elementParent = VisualTreeHelper.GetParent(this);
                // Climbs visual parents until one implements ICompositeViewEvents. If none does,
                // nothing is registered.
                while (elementParent != null && !typeof(ICompositeViewEvents).IsAssignableFrom(elementParent.GetType()))
                {
                    elementParent = VisualTreeHelper.GetParent(elementParent);
                }
                containerEvents = elementParent as ICompositeViewEvents;
                if (containerEvents != null)
                {
                    if (isDefault)
                    {
                        containerEvents.RegisterDefaultCompositeView(this);
                    }
                    else
                    {
                        containerEvents.RegisterCompositeView(this);
                    }
                }
                // Focus requests from OnItemChanged are queued only while this flag is true, that
                // is, between Loaded and Unloaded.
                shouldSetFocus = true;
            };

            Unloaded += (s, eventArgs) =>
            {
                if (containerEvents != null)
                {
                    if (isDefault)
                    {
                        containerEvents.UnregisterDefaultCompositeView(this);
                    }
                    else
                    {
                        containerEvents.UnregisterCompositeView(this);
                    }
                }
                shouldSetFocus = false;
            };
        }

        /// <summary>
        /// Looks for the enclosing WorkflowViewElement, first through the logical Parent chain and
        /// then through the visual tree. Returns null if neither path reaches one.
        /// </summary>
        private WorkflowViewElement GetParentWorkflowViewElement()
        {
            var parentElement = (FrameworkElement)this.Parent;

            while (parentElement != null && !(parentElement is WorkflowViewElement))
            {
                parentElement = parentElement.Parent as FrameworkElement;
            }

            var workflowViewElement = parentElement as WorkflowViewElement;

            if (workflowViewElement == null)
            {
                parentElement = VisualTreeHelper.GetParent(this) as FrameworkElement;

                while (parentElement != null && !(parentElement is WorkflowViewElement))
                {
                    parentElement = VisualTreeHelper.GetParent(parentElement) as FrameworkElement;
                }

                workflowViewElement = parentElement as WorkflowViewElement;
            }

            return workflowViewElement;
        }

        /// <summary>
        /// Before the instance handler runs, it moves the WorkflowDisposing subscription from the
        /// old item's editing context to the new one. This keeps the presenter listening to exactly
        /// one context at a time.
        /// </summary>
        private static void OnItemChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var owner = (MiWorkflowItemPresenter)dependencyObject;

            if (e.OldValue is ModelItem)
            {
                (e.OldValue as ModelItem).GetEditingContext().Items.Unsubscribe<WorkflowDisposing>(owner.sccWorkflowDisposing);
            }
            if (e.NewValue is ModelItem)
            {
                (e.NewValue as ModelItem).GetEditingContext().Items.Subscribe<WorkflowDisposing>(owner.sccWorkflowDisposing);
            }


            owner.OnItemChanged(e);
        }

        /// <summary>
        /// When the held item is moved elsewhere, the slot is emptied. That raises OnItemChanged
        /// with a null value and clears any selection of the item.
        /// </summary>
        void ICompositeView.OnItemMoved(ModelItem modelItem)
        {
            if (this.Item == modelItem)
            {
                this.Item = null;
            }
        }

        /// <summary>
        /// Accepts only a cut of exactly the one item this presenter holds; any other list throws.
        /// It returns no metadata.
        /// </summary>
        object ICompositeView.OnItemsCut(List<ModelItem> itemsToCut)
        {
            if (itemsToCut.Count != 1 || !itemsToCut[0].Equals(Item))
            {
                throw new InvalidOperationException("Only one item can be cut");
            }

            this.DeleteItem();
            return null;
        }

        object ICompositeView.OnItemsCopied(List<ModelItem> itemsToCopy)
        {
            return null;
        }

        /// <summary>
        /// Only a single pasted object is considered. UpdateItem ignores it without error unless it
        /// is a ModelItem that passes CanUpdateItem.
        /// </summary>
        void ICompositeView.OnItemsPasted(List<object> itemsToPaste, List<object> metaData, Point pastePoint, WorkflowViewElement pastePointReference)
        {
            if (itemsToPaste.Count == 1)
            {
                UpdateItem(itemsToPaste[0]);
            }
        }

        void ICompositeView.OnItemsDelete(List<ModelItem> itemsToDelete)
        {
            if (itemsToDelete != null && itemsToDelete.Contains(this.Item))
            {
                this.DeleteItem();
            }
        }

        /// <summary>
        /// Requires exactly one non-null object and an empty slot. The object is accepted if it is
        /// an updatable ModelItem, a Type assignable to AllowedItemType, or if its own runtime type
        /// is assignable. With the default AllowedItemType of object, the last check accepts any
        /// non-null object.
        /// </summary>
        bool ICompositeView.CanPasteItems(List<object> itemsToPaste)
        {
            if (itemsToPaste != null && 1 == itemsToPaste.Count && itemsToPaste[0] != null && this.Item == null)
            {
                if (!(itemsToPaste[0] is ModelItem) || !CanUpdateItem((ModelItem)itemsToPaste[0]))
                {
                    if (!(itemsToPaste[0] is Type) || !AllowedItemType.IsAssignableFrom((Type)itemsToPaste[0]))
                    {
                        return AllowedItemType.IsAssignableFrom(itemsToPaste[0].GetType());
                    }
                }

                return true;
            }
            else return false;
        }

        /// <summary>
        /// Keyboard focus is queued on the dispatcher instead of set at once, so it is applied
        /// after this mouse-down handling returns.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                                                            new Action(() =>
                                                            {
                                                                Keyboard.Focus(this);
                                                            }));
            base.OnMouseDown(e);
        }
        #region IThemedObject Implementation

        /// <summary>
        /// Takes its minimum size from the theme's branch width and height. A null theme resets
        /// both to 0, which is what the WorkflowDisposing handler relies on.
        /// </summary>
        public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
        {
            if (theme != null)
            {
                this.MinWidth = theme[ThemeSizing.Double_Activity_BranchWidth];
                this.MinHeight = theme[ThemeSizing.Double_Activity_BranchHeight];
            }
            else
            {
                this.MinWidth = 0;
                this.MinHeight = 0;
            }
        }

        public ThemeContext ThemeContext
        {
            get { return (ThemeContext)GetValue(ThemeContextProperty); }
            set { SetValue(ThemeContextProperty, value); }
        }

        /// <summary>
        /// Reapplies the theme from the item's editing context whenever ThemeContext changes.
        /// Nothing happens while no Item is set.
        /// </summary>
        private static void OnThemeContextPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var owner = (source as MiWorkflowItemPresenter);
            if (e.NewValue is ThemeContext &&
                owner.Item != null)
            {
                owner.ApplyTheme(owner.Item.GetEditingContext().Items.GetValue<WorkflowTheme>(), (ThemeContext)e.NewValue);
            }
        }

        #endregion

        /// <summary>
        /// When the workflow is disposing, the presenter stops listening to its context and drops
        /// the theme's minimum size.
        /// </summary>
        private void Subscribe_WorkflowDisposing(WorkflowDisposing e)
        {
            this.Context.Items.Unsubscribe<WorkflowDisposing>(sccWorkflowDisposing);
            ApplyTheme(null, ThemeContext);
        }

        /// <summary>
        /// Rebuilds the grid first. For a new item, it focuses a pasted or dropped item right away
        /// and, if the control is loaded, also queues a focus and select-only for the item. When
        /// the item is cleared, it empties the selection if the old item was selected.
        /// </summary>
        private void OnItemChanged(DependencyPropertyChangedEventArgs e)
        {
            var shouldFocus = e.NewValue;
            this.PopulateContent();
            if (shouldFocus != null)
            {
                if (this.isItemPastedOrDropped)
                {
                    if (this.Item != null)
                    {
                        Keyboard.Focus((UIElement)this.Item.View);
                        this.isItemPastedOrDropped = false;
                    }
                    else
                    {
                        // isItemPastedOrDropped is set only right before assigning an item, so
                        // reaching this means the item was cleared in between.
                        throw new InvalidOperationException("Item cannot be null");
                    }
                }

                if (this.shouldSetFocus)
                {
                    // Queued at ApplicationIdle so it runs after pending higher-priority
                    // dispatcher work. Item and its View are checked again because either may be
                    // null by the time this runs.
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() =>
                    {
                        if (this.Item != null)
                        {
                            var view = (UIElement)Item.View;
                            if (view != null)
                            {
                                Keyboard.Focus(view);
                                Selection.SelectOnly(Context, this.Item);
                            }
                        }
                    }));
                }
            }
            else
            {
                var oldItem = e.OldValue as ModelItem;
                var oldContext = oldItem != null ? oldItem.GetEditingContext() : null;
                // Replaces the selection with an empty one, so a removed item does not remain
                // selected in its old context.
                if (oldContext != null && oldContext.Items.GetValue<Selection>().SelectedObjects.Contains(e.OldValue))
                {
                    oldContext.Items.SetValue(new Selection());
                }
            }

        }

        /// <summary>
        /// Clears the grid before adding, so it never holds more than one container. The container
        /// is requested with this presenter as its host.
        /// </summary>
        private void PopulateContent()
        {
            if (this.Item != null)
            {
                var child = this.Context.Services.GetService<VirtualizedContainerService>().GetContainer(this.Item, this);
                this.contentGrid.Children.Clear();
                this.contentGrid.Children.Add(child);
            }
            else
            {
                this.contentGrid.Children.Clear();
            }
        }

        /// <summary>
        /// Returns false, and changes nothing, for non-ModelItems or items that CanUpdateItem
        /// rejects.
        /// </summary>
        private bool UpdateItem(object newItem)
        {
            if (newItem is ModelItem && CanUpdateItem(newItem as ModelItem))
            {
                // Set before assigning Item, so the OnItemChanged raised by that assignment
                // focuses the new item.
                this.isItemPastedOrDropped = true;
                this.Item = newItem as ModelItem;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// An item is allowed only if it is non-null, its ItemType fits AllowedItemType, and it is
        /// not the hosting designer's item or one of that item's ancestors.
        /// </summary>
        private bool CanUpdateItem(ModelItem newModelItem)
        {
            return newModelItem != null &&
                this.AllowedItemType.IsAssignableFrom(newModelItem.ItemType) &&
                !IsInParentChain(newModelItem);
        }

        /// <summary>
        /// Walks ModelItem.Parent upward from the hosting designer's model item. For example, if
        /// this presenter sits inside Sequence A, dropping A returns true, because A would
        /// otherwise contain itself. Returns false when no hosting WorkflowViewElement is found.
        /// </summary>
        private bool IsInParentChain(ModelItem droppedModelItem)
        {
            var result = false;

            var workflowViewElement = GetParentWorkflowViewElement();

            if (workflowViewElement != null)
            {
                var parentModelItem = workflowViewElement.ModelItem;

                while (parentModelItem != null)
                {
                    if (parentModelItem == droppedModelItem)
                    {
                        result = true;
                        break;
                    }

                    parentModelItem = parentModelItem.Parent;
                }
            }

            return result;
        }

        /// <summary>
        /// Setting Item to null rebuilds the content only if the value actually changes. The
        /// explicit PopulateContent also clears the grid when Item was already null.
        /// </summary>
        private void DeleteItem()
        {
            this.Item = null;
            this.PopulateContent();
        }

        private bool shouldSetFocus;

        /// <summary>
        /// Set by UpdateItem just before it assigns Item, and cleared by OnItemChanged after it
        /// focuses the new item's view.
        /// </summary>
        private bool isItemPastedOrDropped;

        #region AutomationPeer

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MiWorkflowItemPresenterAutomationPeer(this);
        }

        /// <summary>
        /// Reports the Custom control type. The automation id falls back to the class name, and the
        /// name depends on whether the slot is empty.
        /// </summary>
        private class MiWorkflowItemPresenterAutomationPeer : UIElementAutomationPeer
        {
            private MiWorkflowItemPresenter owner;

            public MiWorkflowItemPresenterAutomationPeer(MiWorkflowItemPresenter owner)
                : base(owner)
            {
                this.owner = owner;
            }

            protected override AutomationControlType GetAutomationControlTypeCore()
            {
                return AutomationControlType.Custom;
            }

            protected override string GetAutomationIdCore()
            {
                var automationId = base.GetAutomationIdCore();
                if (!String.IsNullOrEmpty(automationId))
                {
                    return automationId;
                }

                return owner.GetType().Name;
            }

            protected override string GetNameCore()
            {
                // An occupied slot reports an empty name.
                if (owner.Item != null)
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(base.GetNameCore()))
                {

                    // An empty slot without its own name gets a fresh GUID string on every call,
                    // so the value differs between queries.
                    return Guid.NewGuid().ToString();
                }
                else
                {
                    return base.GetNameCore();
                }
            }

            protected override string GetClassNameCore()
            {
                return owner.GetType().Name;
            }
        }
        #endregion
    }
}
