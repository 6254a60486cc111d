using System;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    public class WorkflowScopeProvider : IDisposable
    {

        private System.Activities.Presentation.EditingContext mHost;

        public WorkflowScopeProvider(System.Activities.Presentation.EditingContext host)
        {
            mHost = host;
        }


        public System.Activities.Presentation.Model.ModelItem this[Activities.Extensions.IBookmarkExtension bookmark]
        {
            get
            {
                return GetBookmarkReference(bookmark);
            }
        }

        /// <summary>
        /// Gets all bookmarks / ids in the tree
        /// </summary>
        public ICollection<System.Activities.Presentation.Model.ModelItem> GetAllBookmarks()
        {
            System.Activities.Presentation.Services.ModelService ms = mHost.Services.GetService<System.Activities.Presentation.Services.ModelService>();
            if (ms != null)
            {
                return ms.Find(ms.Root, typeof(Activities.Extensions.IBookmarkable)).ToList();
            }
            return null;
        }


        /// <summary>
        /// Gets all the scopes, either bookmarkscope or counterscope in the tree
        /// </summary>
        public ICollection<System.Activities.Presentation.Model.ModelItem> GetAllScopes()
        {
            System.Activities.Presentation.Services.ModelService ms  = mHost.Services.GetService<System.Activities.Presentation.Services.ModelService>();
            if (ms != null)
            {
                return ms.Find(ms.Root, typeof(Activities.Extensions.IBookmarkIndex)).ToList();
            }
            return null;
        }

        /// <summary>
        /// Gets a modelitem representing the single bookmark target 
        /// </summary>
        /// <param name="bookmark">the bookmark to retrieve the target from</param>
        /// <returns>a modelitem representing the bookmark target</returns>
        public System.Activities.Presentation.Model.ModelItem GetBookmarkReference(Activities.Extensions.IBookmarkExtension bookmark)
        {
            return GetAllBookmarks().SingleOrDefault(mi => (mi.Properties["Bookmark"].ComputedValue as Activities.Extensions.IBookmarkExtension).Equals(bookmark));
        }

        /// <summary>
        /// Gets a bookmark from a given modelitem
        /// </summary>
        /// <param name="iBookmarkable">the modelitem that contains the bookmark instance</param>
        /// <returns>the bookmarks that is contained in the modelitem, cloned</returns>
        public Activities.Extensions.IBookmarkExtension GetBookmark(System.Activities.Presentation.Model.ModelItem iBookmarkable)
        {
            if (typeof(Activities.Extensions.IBookmarkable).IsAssignableFrom(iBookmarkable.ItemType))
            {
                return (iBookmarkable.Properties["Bookmark"].ComputedValue as Activities.Extensions.IBookmarkExtension).Clone() as Activities.Extensions.IBookmarkExtension;
            }
            throw new InvalidCastException(string.Format("ModelItem.ItemType == {0} Not assignable from IBookmarkable", iBookmarkable.ItemType.Name));
        }

        /// <summary>
        /// Retrieves a bookmarks entire scope hheirarchy from the root -> to the bookmark
        /// </summary>
        /// <param name="bookmark">the bookmark to analyze</param>
        /// <returns>all scopes in the heirarchy above the target</returns>
        public IOrderedEnumerable<System.Activities.Presentation.Model.ModelItem> GetScopeHeirarchy(Activities.Extensions.IBookmarkExtension bookmark)
        {
            string bookmarkPath = this[bookmark].GetModelPath();
            if (bookmarkPath != null)
            {
                return GetAllScopes()
                    .Where(scope => bookmarkPath.StartsWith(scope.GetModelPath()))
                    .OrderBy(mi => mi.GetModelPath().Length);
            }
            return null;
        }

        /// <summary>
        /// gets all the bookmarks within a given scope, includes the scope bookmark
        /// </summary>
        /// <param name="scopeBookmark">the bookmark to search the target scope for</param>
        /// <returns>enumerable collection of all bookmarks within a given scope</returns>
        public IEnumerable<System.Activities.Presentation.Model.ModelItem> GetBookmarksInScope(Activities.Extensions.IBookmarkExtension scopeBookmark)
        {
            IEnumerable<Activities.Extensions.IBookmarkable> scopeBookmarks = (this[scopeBookmark].GetCurrentValue() as Activities.Extensions.IBookmarkIndex).GetBookmarkableChildren();
            return GetAllBookmarks().Where(mi => scopeBookmarks.Any(b => b.Bookmark.Equals(mi.Properties["Bookmark"].ComputedValue as Activities.Extensions.IBookmarkExtension)));
        }

        /// <summary>
        /// gets all the bookmarks within a scope that is underneathe a current scope, 
        /// eg if the bookmark is not within the scope, it will return a list of all the
        /// underlying items
        /// </summary>
        /// <param name="scopeBookmark">the target bookmark to look for underlying scopes for</param>
        /// <returns>collection of all model items in the underlying scopes</returns>
        public IEnumerable<System.Activities.Presentation.Model.ModelItem> GetBookmarksUnderScope(Activities.Extensions.IBookmarkExtension scopeBookmark)
        {
            string scopePath = this[scopeBookmark].GetModelPath();
            return GetAllBookmarks().Where(mi => mi.GetModelPath().StartsWith(scopePath));
            
        }

        /// <summary>
        /// Checks if a bookmark child is in the scope of another bookmark
        /// </summary>
        /// <param name="child">the child to evaluate</param>
        /// <param name="parent">the parent to evaluate</param>
        /// <returns>true if the child is within the parent scope, false otherwise</returns>
        public bool InScope(Activities.Extensions.IBookmarkExtension child, Activities.Extensions.IBookmarkExtension parent)
        {
            return this[child].GetModelPath().StartsWith(this[parent].GetModelPath());
        }

        public void Dispose()
        {
            mHost = null;
        }
    }
}
