/*
 * Base for the outline tree nodes. It holds the owning outline, the wrapped model object and an
 * observable list of child nodes, and exposes selection, active and composite flags with change
 * notification for binding. Derived nodes override the display properties, which default to no
 * icon, no menu and the name "NULL", and must implement model-change handling and filtering.
 * GetAll flattens a subtree, and Dispose tears one down from the leaves upward.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.ComponentModel;

using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using System.Activities.Presentation.Services;


namespace Elderix.Routing.Workflow.Presentation.Designer.DocumentOutline
{
    public abstract class ModelObjectWrapper : INotifyPropertyChanged, IDisposable
    {
        #region Public Properties
        /// <summary>
        /// A node counts as composite when its item type is assignable to one of these. The
        /// constructor checks this once, so later edits to the list affect only nodes created
        /// afterward.
        /// </summary>
        public static List<Type> CompositeActivityTypes = new List<Type>()
        {
            typeof(SequenceActivity),
            typeof(ReportableActivity),
            typeof(System.Activities.DynamicActivity)
        };
        #endregion



        #region Protected Members
        protected WorkflowDocumentOutline mOutline;
        protected object mDataSource;
        #endregion



        #region Private Members
        private bool mIsSelected;
        private bool mIsActive;
        private bool mIsComposite;
        #endregion



        #region Constructor
        public ModelObjectWrapper(WorkflowDocumentOutline outline, object dataSource, bool isActive)
        {
            // Assigned through the property, which raises IsActive, though no handler can be
            // attached yet at this point.
            IsActive = isActive;
            mIsSelected = false;
            mIsComposite = false;

            mOutline = outline;
            mDataSource = dataSource;
            Children = new ObservableCollection<ModelObjectWrapper>();

            // Only active nodes that wrap a ModelItem are tested, so property nodes built with the
            // inactive flag never become composite.
            if (DataSource is System.Activities.Presentation.Model.ModelItem && isActive)
            {
                System.Activities.Presentation.Model.ModelItem mi = DataSource as System.Activities.Presentation.Model.ModelItem;
                if (CompositeActivityTypes.Any(t => { return t.IsAssignableFrom(mi.ItemType); }))
                {
                    IsComposite = true;
                }
            }
        }

        public ModelObjectWrapper(WorkflowDocumentOutline outline, object dataSource) : this(outline, dataSource, false)
        {
        }
        #endregion



        #region Properties
        public WorkflowDocumentOutline Outline
        {
            get { return mOutline; }
        }

        public object DataSource
        {
            get { return mDataSource; }
        }

        /// <summary>
        /// Derived classes add, remove and move entries in place, and the ObservableCollection
        /// reports each change to bound views.
        /// </summary>
        public ObservableCollection<ModelObjectWrapper> Children { get; set; }

        public virtual ImageSource ItemIcon
        {
            get { return null; }
        }

        public virtual ImageSource ItemValidationIcon
        {
            get { return null; }
        }

        public virtual string ItemName
        {
            get { return "NULL"; }
        }

        public virtual ContextMenu ItemMenu
        {
            get { return null; }
        }

        public bool IsComposite
        {
            get { return mIsComposite; }
            set
            {
                mIsComposite = value;
                NotifyPropertyChanged("IsComposite");
            }
        }

        public bool IsActive
        {
            get { return mIsActive; }
            set
            {
                mIsActive = value;
                NotifyPropertyChanged("IsActive");
            }
        }

        public bool IsSelected
        {
            get { return mIsSelected; }
            set
            {
                mIsSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        #endregion



        #region Methods
        /// <summary>
        /// Walks depth-first in pre-order. A node with two leaf children returns [node, child1,
        /// child2].
        /// </summary>
        public virtual IEnumerable<ModelObjectWrapper> GetAll()
        {
            List<ModelObjectWrapper> c = new List<ModelObjectWrapper>() { this };
            foreach (ModelObjectWrapper w in Children)
            {
                c.AddRange(w.GetAll());
            }
            return c;
        }
        #endregion



        #region Public Abstract Methods
        public abstract void RespondModelChanged(ModelChangedEventArgs e);
        public abstract List<ModelObjectWrapper> Filter(Func<ModelObjectWrapper, bool> filter);
        #endregion



        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check covers the case of no subscribers.
        /// </summary>
        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
        #endregion



        #region IDisposable
        /// <summary>
        /// Children are disposed before the references are cleared. Afterwards Outline is null, so
        /// derived display properties that read Outline.Context must not be read on a disposed
        /// node.
        /// </summary>
        public virtual void Dispose()
        {
            foreach (ModelObjectWrapper item in Children)
            {
                item.Dispose();
            }

            mDataSource = null;
            mOutline = null;
        }
        #endregion
    }
}
