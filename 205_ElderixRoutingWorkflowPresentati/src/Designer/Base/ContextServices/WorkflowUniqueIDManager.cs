using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    

    /*
     * this class forcefuly reissues a new unique ID for all activities in a structure that derive from ID service
     * it then re-makes the structure such that the copied activities are unique from the originals
     * this is nescessary because workflow has a major bug whereby copy / paste activity deep clones and does not
     * issue new identifiers to the newly constructed structure.
     * 
     * to remedy this dilemna we issue new unique indentifiers to each activity, we then re-construct the workflow in the exact manner as it was originally
     * modelling it. this deals with many different issues (you can't apply a structure twice in Windows Workflow) this bug whereby ID's are re-issued is 
     * caused by the windowsworkflow StreamReader.Deserialize service.
     */
    public class WorkflowUniqueIDManager : IDisposable
    {
        public System.Activities.Presentation.EditingContext Context { get; private set; }
        public WorkflowUniqueIDManager(System.Activities.Presentation.EditingContext context)
        {
            this.Context = context;
        }

        public static String WorkflowClipboardFormat = "WorkflowXamlFormat";
        private const string versionInfo = "1.0";

        public void ProcessClipboard()
        {   //Retrieve the data from the clipboard
            System.Windows.IDataObject dataObj = System.Windows.Clipboard.GetDataObject();
            if (dataObj is System.Windows.DataObject)
            {
                System.Windows.DataObject dataObject = (dataObj as System.Windows.DataObject);
                
                if (dataObject.GetDataPresent(WorkflowClipboardFormat))
                {
                    string xamlData = (string)dataObject.GetData(WorkflowClipboardFormat);
                    System.Windows.DataObject newData = null;
                    using (System.IO.StringReader reader = new System.IO.StringReader(xamlData))
                    {
                        try
                        {   //Duplicates the root activities in the clipboard
                            System.Activities.Presentation.ClipboardData actualData = (System.Activities.Presentation.ClipboardData)System.Xaml.XamlServices.Load(reader);
                            Dictionary<Guid, Guid> mappings = new Dictionary<Guid, Guid>();
                            foreach (System.Activities.Activity activity in actualData.Data)
                            {   // transforms the tree in the clipboard such that all Unique IDs are different from the copied activity
                                GetTree(activity).PerformRecursive(Context, RegenerateUniqueIdentifiers, mappings);
                            }
                            foreach (System.Activities.Activity activity in actualData.Data)
                            {
                                ActivityTreeNode tree = GetTree(activity);
                                tree.PerformRecursive(Context, RegenerateUniqueIdentifierReferences, mappings);


                            }

                            string newXamlData = System.Xaml.XamlServices.Save(new System.Activities.Presentation.ClipboardData() { Data = actualData.Data, Metadata = actualData.Metadata, Version = versionInfo});

                            //Sets the data on the clipboard
                            newData = new System.Windows.DataObject(WorkflowClipboardFormat, newXamlData);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {   //Clears and sets the clipboard data fromthe new version
                            if (newData != null)
                            {
                                System.Windows.Clipboard.SetDataObject(newData, true);
                            }
                        }
                    }
                }
            }
        }

        public void RegenerateUniqueIdentifiers(System.Activities.Presentation.EditingContext context, ActivityTreeNode node, Dictionary<Guid, Guid> mappings)
        {
            if (node.Activity is Activities.Interfaces.IUniquelyIdentifiable)
            {
                mappings.Add((node.Activity as Activities.Interfaces.IUniquelyIdentifiable).ID, Guid.NewGuid());
                (node.Activity as Activities.Interfaces.IUniquelyIdentifiable).ID = mappings[(node.Activity as Activities.Interfaces.IUniquelyIdentifiable).ID];
                (node.Activity as Activities.Interfaces.IUniquelyIdentifiable).SystemName = node.Activity.GetType().Name + Guid.NewGuid().ToString();
            }
            if (node.Activity is Activities.Extensions.IBookmarkable)
            {
                mappings.Add((node.Activity as Activities.Extensions.IBookmarkable).Bookmark.BookmarkID, Guid.NewGuid());
                (node.Activity as Activities.Extensions.IBookmarkable).Bookmark.BookmarkID = mappings[(node.Activity as Activities.Extensions.IBookmarkable).Bookmark.BookmarkID];
            }
        }

        public void RegenerateUniqueIdentifierReferences(System.Activities.Presentation.EditingContext context, ActivityTreeNode node, Dictionary<Guid, Guid> mappings)
        {
            if ((node.Activity is Activities.Inbound.StaticBranch.GoToActivity) && (node.Activity as Activities.Inbound.StaticBranch.GoToActivity).TargetActivity is Activities.Extensions.ActivityBookmark)
            {
                //Treenode.Parent Should not be null and that parent should contain the bookmark specified orelse this will potentially
                //result in a runtime error, however this will only happen if the activity was copied without any other activities (including root activity) also being
                //copied. (e.g. breaking the chain) Thus I won't bother to test in this case, the activity will be rejected by the continual code validation anyway.
                if (mappings.ContainsKey((node.Activity as Activities.Inbound.StaticBranch.GoToActivity).TargetActivity.BookmarkID))
                {
                    (node.Activity as Activities.Inbound.StaticBranch.GoToActivity).TargetActivity.BookmarkID = mappings[(node.Activity as Activities.Inbound.StaticBranch.GoToActivity).TargetActivity.BookmarkID];
                }
                else
                {
                    System.Activities.Presentation.Services.ModelService ms = Context.Services.GetService<System.Activities.Presentation.Services.ModelService>();
                    if (ms == null || ms.Find(ms.Root, typeof(Activities.Extensions.IBookmarkable)).Where(mi => 
                            (mi.Properties["Bookmark"].ComputedValue as Activities.Extensions.IBookmarkExtension).BookmarkID == (node.Activity as Activities.Inbound.StaticBranch.GoToActivity).TargetActivity.BookmarkID
                        ).Count() == 0)
                    {   //if the activity's Target bookmark does not exist (i.e. the GoTo is outside of the heirarchy), deny ownership
                        (node.Activity as Activities.Inbound.StaticBranch.GoToActivity).TargetActivity = null;
                    }

                   
                }
            }
        }


        /// <summary>
        /// Re-issues a new bookmark to the given activity
        /// </summary>
        /// <typeparam name="T">activity type param</typeparam>
        /// <param name="activity">the activity to re-issue a bookmark</param>
        public void GenerateBookmark<T>(T activity)
            where T : System.Activities.Activity, Activities.Extensions.IBookmarkable
        {
            System.Activities.Presentation.Services.ModelService ms = Context.Services.GetService<System.Activities.Presentation.Services.ModelService>();


            if (ms != null)
            {
                if (activity.Bookmark != null)
                {
                    activity.Bookmark = new Activities.Extensions.ActivityBookmark<T>(activity.Bookmark.BookmarkOptions);
                }
                else
                {
                    activity.Bookmark = new Activities.Extensions.ActivityBookmark<T>();
                }
            }
            else
            {
                throw new InvalidOperationException("GenerateBookmark failed - ModelService not available");
            }
        }

        //Generates the base name for the unique activity ID that will be used
        //throughout all operations within this class, must be kept static and consistent
        private static string GenerateBaseName(Activities.Interfaces.IUniquelyIdentifiable activity)
        {
            return activity.GetType().Name;
        }
        #region Dublicator Methods

        public static ActivityTreeNode GetTree(System.Activities.Activity root)
        {
            return new ActivityTreeNode(root);
        }

        public static IEnumerable<System.Activities.Activity> GetChildren(System.Activities.Activity activity)
        {
            List<System.Activities.Activity> children = new List<System.Activities.Activity>();
            children.AddRange(GetActivityChildren(activity));
            children.AddRange(GetActivityCollectionChildren(activity));
            children.AddRange(GetActivityDelegateChildren(activity));
            children.AddRange(GetActivityDelegateCollectionChildren(activity));

            return children;
        }

        private static IEnumerable<System.Activities.Activity> GetActivityChildren(System.Activities.Activity parent)
        {
            List<System.Activities.Activity> children = new List<System.Activities.Activity>();

            foreach (var prop in parent.GetType().GetProperties().Where(p => typeof(System.Activities.Activity).IsAssignableFrom(p.PropertyType)))
            {
                System.Activities.Activity c = prop.GetMethod.Invoke(parent, null) as System.Activities.Activity;
                if (c != null)
                {
                    children.Add(c);
                }
            }

            return children;
        }

        private static IEnumerable<System.Activities.Activity> GetActivityCollectionChildren(System.Activities.Activity parent)
        {
            List<System.Activities.Activity> children = new List<System.Activities.Activity>();

            foreach (var prop in parent.GetType().GetProperties().Where(p => typeof(IEnumerable<System.Activities.Activity>).IsAssignableFrom(p.PropertyType)))
            {
                IEnumerable<System.Activities.Activity> c = prop.GetMethod.Invoke(parent, null) as IEnumerable<System.Activities.Activity>;
                if (c != null)
                {
                    children.AddRange(c);
                }
            }

            return children;
        }

        private static IEnumerable<System.Activities.Activity> GetActivityDelegateChildren(System.Activities.Activity parent)
        {
            List<System.Activities.Activity> children = new List<System.Activities.Activity>();

            foreach (var prop in parent.GetType().GetProperties().Where(p => typeof(System.Activities.ActivityDelegate).IsAssignableFrom(p.PropertyType)))
            {
                System.Activities.ActivityDelegate c = prop.GetMethod.Invoke(parent, null) as System.Activities.ActivityDelegate;
                if (c != null && c.Handler != null)
                {
                    children.Add(c.Handler);
                }
            }

            return children;
        }

        private static IEnumerable<System.Activities.Activity> GetActivityDelegateCollectionChildren(System.Activities.Activity parent)
        {
            List<System.Activities.Activity> children = new List<System.Activities.Activity>();

            foreach (var prop in parent.GetType().GetProperties().Where(p => typeof(IEnumerable<System.Activities.ActivityDelegate>).IsAssignableFrom(p.PropertyType)))
            {
                IEnumerable<System.Activities.ActivityDelegate> c = prop.GetMethod.Invoke(parent, null) as IEnumerable<System.Activities.ActivityDelegate>;
                if (c != null)
                {
                    children.AddRange(c.Where(del => del.Handler != null).Select(d => d.Handler));
                }
            }

            return children;
        }

        #endregion

        public void Dispose()
        {
            this.Context = null;
        }
    }
}
