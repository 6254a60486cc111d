using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Components
{
    /// <summary>
    /// Hosts a collection of nested activities one under another, with a drop spacer before,
    /// between and after them; the hint text stands in the place of an empty collection. The
    /// collection counterpart of MiWorkflowItemPresenter.
    /// </summary>
    public class MiWorkflowItemsPresenter : ContentControl
    {
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(ModelItemCollection), typeof(MiWorkflowItemsPresenter), new FrameworkPropertyMetadata { BindsTwoWayByDefault = true, PropertyChangedCallback = OnItemsChanged });
        public ModelItemCollection Items
        {
            get { return (ModelItemCollection)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public static readonly DependencyProperty AllowedItemTypeProperty =
            DependencyProperty.Register("AllowedItemType", typeof(Type), typeof(MiWorkflowItemsPresenter), new UIPropertyMetadata(typeof(object)));
        public Type AllowedItemType
        {
            get { return (Type)GetValue(AllowedItemTypeProperty); }
            set { SetValue(AllowedItemTypeProperty, value); }
        }

        public static readonly DependencyProperty HintTextProperty =
            DependencyProperty.Register("HintText", typeof(string), typeof(MiWorkflowItemsPresenter), new UIPropertyMetadata(string.Empty, OnItemsChanged));
        public string HintText
        {
            get { return (string)GetValue(HintTextProperty); }
            set { SetValue(HintTextProperty, value); }
        }

        public EditingContext Context
        {
            get { return Items == null ? null : Items.GetEditingContext(); }
        }

        private readonly StackPanel panel = new StackPanel();
        private readonly List<MiWorkflowItemSpacer> spacers = new List<MiWorkflowItemSpacer>();

        public MiWorkflowItemsPresenter()
        {
            Content = panel;
        }

        /// <summary>
        /// The index in Items at which an item dropped on this spacer is inserted.
        /// </summary>
        public int GetSpacerCollectionIndex(MiWorkflowItemSpacer spacer)
        {
            return spacers.IndexOf(spacer);
        }

        public void InsertItem(int index, object item)
        {
            Items.Insert(index, item);
        }

        /// <summary>
        /// A model item, a type or an instance is allowed when its type is assignable to
        /// AllowedItemType.
        /// </summary>
        public bool IsDropAllowed(object item)
        {
            if (item == null)
                return false;
            Type type = item is ModelItem ? ((ModelItem)item).ItemType : item as Type ?? item.GetType();
            return AllowedItemType.IsAssignableFrom(type);
        }

        private static void OnItemsChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            var owner = (MiWorkflowItemsPresenter)dependencyObject;
            if (e.Property == ItemsProperty)
            {
                if (e.OldValue is ModelItemCollection)
                    ((ModelItemCollection)e.OldValue).CollectionChanged -= owner.Items_CollectionChanged;
                if (e.NewValue is ModelItemCollection)
                    ((ModelItemCollection)e.NewValue).CollectionChanged += owner.Items_CollectionChanged;
            }
            owner.Populate();
        }

        private void Items_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Populate();
        }

        /// <summary>
        /// Rebuilds the column: a spacer, then each item's view followed by a spacer.
        /// </summary>
        private void Populate()
        {
            panel.Children.Clear();
            spacers.Clear();
            AddSpacer();
            if (Items == null || Items.Count == 0)
            {
                panel.Children.Add(new TextBlock { Text = HintText, HorizontalAlignment = HorizontalAlignment.Center });
                return;
            }
            ViewService viewService = Context.Services.GetService<ViewService>();
            foreach (ModelItem item in Items)
            {
                panel.Children.Add(viewService.GetView(item) as UIElement ?? new ContentPresenter { Content = item });
                AddSpacer();
            }
        }

        private void AddSpacer()
        {
            var spacer = new MiWorkflowItemSpacer { HorizontalAlignment = HorizontalAlignment.Center };
            spacers.Add(spacer);
            panel.Children.Add(spacer);
        }
    }
}
