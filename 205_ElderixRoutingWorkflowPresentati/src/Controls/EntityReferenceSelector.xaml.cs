/*
 * A picker for an entity reference that forwards Context and EntityReference to its Display child.
 * The Select button obtains a new reference from the caller-supplied GetReference delegate, and
 * Clear removes it. Assigning EntityReference here, from either button, flows through the change
 * callback to Display, which updates the shown name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Activities.Presentation;

using Elderix.Routing.Workflow.Activities.Interfaces;

namespace Elderix.Routing.Workflow.Presentation.Controls
{
    public partial class EntityReferenceSelector : UserControl
    {
        #region Fields

        public static DependencyProperty ContextProperty =
            DependencyProperty.Register(
                "Context", 
                typeof(EditingContext), 
                typeof(EntityReferenceSelector), 
                new PropertyMetadata(OnContextPropertyChanged));

        public static DependencyProperty EntityReferenceProperty =
            DependencyProperty.Register(
                "EntityReference",
                typeof(IEntityReference),
                typeof(EntityReferenceSelector),
                new PropertyMetadata(OnEntityReferencePropertyChanged));

        /// <summary>
        /// Supplied by the host to produce a reference for the current context; when it is null,
        /// Select takes no action. Its change callback takes no action.
        /// </summary>
        public static DependencyProperty GetReferenceProperty =
            DependencyProperty.Register(
                "GetReference",
                typeof(Func<EditingContext, IEntityReference>),
                typeof(EntityReferenceSelector),
                new PropertyMetadata(OnGetReferencePropertyChanged));

        #endregion

        #region Properties

        public EditingContext Context
        {
            get { return GetValue(ContextProperty) as EditingContext; }
            set { SetValue(ContextProperty, value); }
        }

        public IEntityReference EntityReference
        {
            get { return GetValue(EntityReferenceProperty) as IEntityReference; }
            set { SetValue(EntityReferenceProperty, value); }
        }

        public Func<EditingContext, IEntityReference> GetReference
        {
            get { return GetValue(GetReferenceProperty) as Func<EditingContext, IEntityReference>; }
            set { SetValue(GetReferenceProperty, value); }
        }

        #endregion

        #region Constructors

        public EntityReferenceSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private static void OnEntityReferencePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as EntityReferenceSelector).Display.EntityReference = (args.NewValue as IEntityReference);            
        }

        private static void OnGetReferencePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
        }

        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as EntityReferenceSelector).Display.Context = args.NewValue as EditingContext;
        }

        #endregion

        private void Select_Click_1(object sender, RoutedEventArgs e)
        {
            // With a context, the delegate's result is taken and any exception propagates. Without
            // one, the delegate is called with null, and an exception leaves EntityReference as it
            // was.
            if (GetReference != null && Context != null)
            {
                EntityReference = GetReference(Context);
            }
            else if (GetReference != null && Context == null)
            {
                try
                {
                    EntityReference = GetReference(null);
                }
                catch(Exception)
                {}
            }
        }

        private void Clear_Click_1(object sender, RoutedEventArgs e)
        {
            EntityReference = null;
        }
    }
}
