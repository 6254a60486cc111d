/*
 * Builds a tree of wrappers that mirrors a bookmark hierarchy, so a tree view can show, select and
 * expand bookmarks. Setting DataSource on a wrapper rebuilds its whole subtree: each
 * IBookmarkIndex child becomes a child wrapper whose DataSource is set in turn. Selection is
 * pushed down through the tree by the Select overloads. Expansion is pushed up through the Parent
 * chain. Icons and names come from BookmarkableConverter, which reads the WorkflowTheme held in
 * the shared EditingContext.
 */
#region Imports
using System.Activities.Presentation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using System.Collections.Generic;
using System;
#endregion
namespace Elderix.Routing.Workflow.Presentation.Controls {
    /// <summary>a class to Wrap the IBookmarkable interface
    /// </summary>
    public class BookmarkableWrapper : INotifyPropertyChanged {
        /// <summary>
        /// Passed unchanged to every child wrapper and to the converter, so the whole tree resolves
        /// icons from one context.
        /// </summary>
        private EditingContext mContext;

        public BookmarkableWrapper Parent { get; private set; }
        public ObservableCollection<BookmarkableWrapper> Children { get; set; }

        private bool mIsSelected;
        private bool mIsExpanded;


        private object mDataSource;

        public object DataSource {
            get {
                return mDataSource;
            }
            set {
                mDataSource = value;
                // Clearing first means that assigning a new DataSource replaces the old subtree
                // instead of appending to it.
                Children.Clear();
                if (mDataSource is IBookmarkIndex) {
                    foreach (IBookmarkable bookmarkable in (mDataSource as IBookmarkIndex).GetBookmarkableChildren()) {
                        // The private constructor sets Parent before the initializer assigns
                        // DataSource, so the child's own children are built with a working Parent
                        // link.
                        Children.Add(new BookmarkableWrapper(mContext, this) { DataSource = bookmarkable });
                    }
                }

                NotifyPropertyChanged("DataSource");
                // ItemIcon and ItemName are computed from DataSource, so bindings to them must be
                // told to refresh as well.
                NotifyPropertyChanged("ItemIcon");
                NotifyPropertyChanged("ItemName");
                NotifyPropertyChanged("Children");
            }
        }

        private BookmarkableConverter converter;

        /// <summary>
        /// Returns the DataSource itself when it is an extension, the Bookmark of a bookmarkable
        /// item, or null for anything else.
        /// </summary>
        public virtual IBookmarkExtension DataSourceBookmark {
            get {
                if (DataSource is IBookmarkExtension) {
                    return DataSource as IBookmarkExtension;
                } else if (DataSource is IBookmarkable) {
                    return (DataSource as IBookmarkable).Bookmark;
                } else {
                    return null;
                }
            }
        }

        public virtual ImageSource ItemIcon {
            get {
                // Gives null when the converter cannot handle the DataSource type or has no
                // Context.
                return converter.Convert(DataSource, typeof(ImageSource), null, System.Globalization.CultureInfo.CurrentUICulture) as ImageSource;
            }
        }

        public virtual string ItemName {
            get {
                return converter.Convert(DataSource, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture) as string;
            }
        }



        public bool IsSelected {
            get {
                return mIsSelected;
            }
            set {
                // The event is raised only on a real change, so setting the same value again stays
                // silent.
                if (mIsSelected != value) {
                    mIsSelected = value;
                    NotifyPropertyChanged("IsSelected");
                }
            }
        }

        public bool IsExpanded {
            get {
                return mIsExpanded;
            }
            set {
                if (mIsExpanded != value) {
                    mIsExpanded = value;
                    NotifyPropertyChanged("IsExpanded");
                }
                // Setting true on a deep node walks up and sets each ancestor true, which makes
                // the node visible. Setting false collapses only this node.
                if (IsExpanded && !IsRoot) {
                    Parent.IsExpanded = true;
                }

            }
        }

        public bool IsRoot {
            get {
                return Parent == null;
            }
        }

        /// <summary>
        /// Walks Parent links recursively until it reaches the wrapper with no Parent.
        /// </summary>
        public BookmarkableWrapper Root {
            get {
                if (IsRoot) {
                    return this;
                } else {
                    return Parent.Root;
                }
            }
        }

        public BookmarkableWrapper(EditingContext context) {
            mContext = context;
            mIsExpanded = false;
            mIsSelected = false;
            Children = new ObservableCollection<BookmarkableWrapper>();


            converter = new BookmarkableConverter() { Context = context };
        }

        /// <summary>
        /// Used only to build children. It chains to the public constructor first, so Children and
        /// the converter exist before Parent is set.
        /// </summary>
        private BookmarkableWrapper(EditingContext context, BookmarkableWrapper parent)
            : this(context) {
            Parent = parent;
        }

        /// <summary>
        /// Every wrapper in the subtree overwrites IsSelected, which also clears earlier selections
        /// that do not match. DataSource must be set, since Equals is called on it.
        /// </summary>
        public void Select(IBookmarkExtension source) {
            //If this bookmark source is exactly equal to is this datasource, or is this datasource is bookmarkable and it's bookmark source is equal, then select this wrapper

            IsSelected = DataSource.Equals(source)
            || (DataSource is IBookmarkable) && (DataSource as IBookmarkable).Bookmark.Equals(source);

            foreach (var child in Children) {
                child.Select(source);
            }

        }

        /// <summary>
        /// Matches on equal DataSource values, not on the wrapper instance, so a wrapper from
        /// another tree can select the matching node here.
        /// </summary>
        public void Select(BookmarkableWrapper source) {
            IsSelected = DataSource.Equals(source.DataSource);

            foreach (var child in Children) {
                child.Select(source);
            }

        }

        /// <summary>
        /// Expanding the found node also expands its ancestors through the IsExpanded setter.
        /// Nothing happens when no node matches.
        /// </summary>
        public void ExpandTo(IBookmarkExtension source) {
            BookmarkableWrapper found = Find(source);
            if (found != null) {
                found.IsExpanded = true;
            }
        }

        /// <summary>
        /// Collects the selected wrappers depth-first, each node before its children.
        /// </summary>
        public IEnumerable<BookmarkableWrapper> GetSelection() {
            List<BookmarkableWrapper> matches = new List<BookmarkableWrapper>();

            if (IsSelected) {
                matches.Add(this);
            }

            foreach (var wrapper in Children) {
                matches.AddRange(wrapper.GetSelection());
            }

            return matches;
        }

        /// <summary>
        /// Only IBookmarkIndex nodes search their children. The first match in Children order wins,
        /// because later children are skipped once match is set.
        /// </summary>
        public BookmarkableWrapper Find(IBookmarkExtension bookmark) {
            if (DataSource is IBookmarkIndex) {
                if ((DataSource as IBookmarkIndex).Bookmark.Equals(bookmark)) {
                    return this;
                } else {
                    BookmarkableWrapper match = null;
                    foreach (var wrapper in Children) {
                        if (match == null) {
                            match = wrapper.Find(bookmark);
                        }
                    }
                    return match;
                }
            } else if (DataSource is IBookmarkable) {
                if ((DataSource as IBookmarkable).Bookmark.Equals(bookmark)) {
                    return this;
                } else {
                    return null;
                }

            } else if (DataSource is IBookmarkExtension) {
                if ((DataSource as IBookmarkExtension).Equals(bookmark)) {
                    return this;
                } else {
                    return null;
                }
            } else {
                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// PropertyName must match a public property name for bindings to pick up the change.
        /// </summary>
        protected void NotifyPropertyChanged(string PropertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }


    }
    /// <summary>
    /// A one-way converter that gives an icon or a display name. IBookmarkable values and
    /// WorkflowBookmark values are themed by their runtime type. Any other value, or any other
    /// target type, gives null.
    /// </summary>
    public class BookmarkableConverter : System.Windows.Data.IValueConverter {
        public EditingContext Context { get; set; }
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (value is IBookmarkable) {
                if (targetType == typeof(ImageSource)) {
                    if (Context != null) {
                        return Context.Items.GetValue<WorkflowTheme>()[value.GetType()];
                    } else {
                        return null;
                    }
                } else if (targetType == typeof(string)) {
                    return (value as System.Activities.Activity).DisplayName;
                } else {
                    return null;
                }
            } else if (value is WorkflowBookmark) {
                if (targetType == typeof(ImageSource)) {
                    if (Context != null) {
                        return Context.Items.GetValue<WorkflowTheme>()[value.GetType()];
                    } else {
                        return null;
                    }
                } else if (targetType == typeof(string)) {
                    // For example, a WorkflowBookmark with an empty Name shows its runtime type
                    // name instead.
                    if (!string.IsNullOrEmpty((value as WorkflowBookmark).Name)) {
                        return (value as WorkflowBookmark).Name;
                    } else {
                        return value.GetType().Name;
                    }
                } else {
                    return null;
                }
            } else {
                return null;
            }
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Conversion works in one direction only.
            throw new System.NotSupportedException();
        }

    }
}
