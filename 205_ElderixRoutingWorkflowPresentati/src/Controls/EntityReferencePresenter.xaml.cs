/*
 * Shows the name of the entity that an IEntityReference points to, with a "not assigned" text when
 * it cannot be resolved. Changes to EntityReference or Context both rerun UpdateDisplay, so the
 * two can be set in any order. UpdateDisplay writes EntityName, and EntityName's change callback
 * copies the value into the Name text element. EntityIcon's change callback likewise pushes the
 * image into the Icon element.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Activities.Presentation;

namespace Elderix.Routing.Workflow.Presentation.Controls
{
    public partial class EntityReferencePresenter : UserControl
    {
        #region Fields

        public static DependencyProperty ContextProperty =
            DependencyProperty.Register(
                "Context",
                typeof(EditingContext),
                typeof(EntityReferencePresenter),
                new PropertyMetadata(OnContextPropertyChanged));

        public static DependencyProperty EntityReferenceProperty =
            DependencyProperty.Register(
                "EntityReference",
                typeof(IEntityReference),
                typeof(EntityReferencePresenter),
                new PropertyMetadata(OnEntityReferencePropertyChanged));
        
        public static DependencyProperty EntityIconProperty =
            DependencyProperty.Register(
                "EntityIcon",
                typeof(ImageSource), 
                typeof(EntityReferencePresenter), 
                new PropertyMetadata(OnEntityIconPropertyChanged));

        public static DependencyProperty EntityNameProperty =
            DependencyProperty.Register(
                "EntityName",
                typeof(string),
                typeof(EntityReferencePresenter),
                new PropertyMetadata(OnEntityNamePropertyChanged));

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

        public ImageSource EntityIcon
        {
            get { return GetValue(EntityIconProperty) as ImageSource; }
            set { SetValue(EntityIconProperty, value); }
        }

        public string EntityName
        {
            get { return GetValue(EntityNameProperty) as string; }
            set { SetValue(EntityNameProperty, value); }
        }

        #endregion

        #region Constructors

        public EntityReferencePresenter()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void UpdateDisplay()
        {
            // With a context, resolution is delegated to ResolveToEntity. Without one, the
            // reference is matched against the cached LookUpManager lists. With no reference, the
            // name is empty rather than "not assigned".
            if (EntityReference != null && Context != null)
            {
                IEntity entity = EntityReference.ResolveToEntity(Context);
                EntityName = (entity != null) ? entity.Name : global::Elderix.Routing.Workflow.Presentation.Properties.Resources.NotAssigned;
            }
            else if (EntityReference != null && Context == null)
            {
                IEntity tempEntity = null;

                // The type checks run in order and the first one that matches decides the list; a
                // reference of any other type leaves tempEntity null and shows the not-assigned
                // text.
                if (EntityReference is IEntityReference<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>)
                {
                    // The entry whose ID equals the stored Reference is taken; Find returns the
                    // first such entry, or null when there is none.
                    tempEntity = LookUpManager.CallVariableAll.Find((v) => v.ID == EntityReference.Reference);
                }
                else if (EntityReference is IEntityReference<QueueGroup>)
                {
                    tempEntity = LookUpManager.QueueGroup.Find((qg) => qg.ID == EntityReference.Reference);
                }
                else if (EntityReference is IEntityReference<QueueBase>)
                {
                    tempEntity = LookUpManager.Queue.Find((q) => q.ID == EntityReference.Reference);
                }
                else if (EntityReference is IEntityReference<Employee>)
                {
                    tempEntity = LookUpManager.EmployeeAll.Find((e) => e.ID == EntityReference.Reference);
                }
                else if (EntityReference is IEntityReference<MakeBusyReason>)
                {
                    tempEntity = LookUpManager.MakeBusyCodeAll.Find((m) => m.ID == EntityReference.Reference);
                }
                else if (EntityReference is IEntityReference<DNDReasonCode>)
                {
                    tempEntity = LookUpManager.DNDReasonCodeAll.Find((d) => d.ID == EntityReference.Reference);
                }

                EntityName = (tempEntity != null) ? tempEntity.Name : global::Elderix.Routing.Workflow.Presentation.Properties.Resources.NotAssigned;
            }
            else
            {
                EntityName = string.Empty;
            }

            // The icon is collapsed after every update, whichever branch ran, so a set EntityIcon
            // is not shown once UpdateDisplay has run.
            Icon.Visibility = Visibility.Collapsed;
        }

        #region Property Updated Handlers

        private static void OnEntityReferencePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as EntityReferencePresenter).UpdateDisplay();
        }

        private static void OnEntityIconPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as EntityReferencePresenter).Icon.Source = args.NewValue as ImageSource;    
        }

        private static void OnEntityNamePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as EntityReferencePresenter).Name.Text = args.NewValue as string;
        }

        private static void OnContextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as EntityReferencePresenter).UpdateDisplay();
        }

        #endregion

        #endregion
    }
}
