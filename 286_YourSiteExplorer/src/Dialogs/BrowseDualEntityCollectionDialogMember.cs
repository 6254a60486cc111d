/*
 * Describes one entity collection for the dialog: a Name string array, a Type, an entity object,
 * whether adding is shown, and an optional Filter. The constructors chain, so ShowAdd defaults to
 * true and Filter stays null unless the five-argument constructor is used.
 */
namespace YourSiteExplorer.Dialogs
{
    public class BrowseDualEntityCollectionDialogMember
    {
        public string[] Name { get; set; }
        public System.Type Type { get; set; }
        public object Entity
        {
            get;
            set;
        }

        public bool ShowAdd { get; set; }
        public YourSiteExplorer.Controls.Filter Filter { get; set; }

        public BrowseDualEntityCollectionDialogMember(string[] name, System.Type type, object entity)
            : this(name, type, entity, true)
        {
        }


        public BrowseDualEntityCollectionDialogMember(string[] name, System.Type type, object entity, bool showAdd)
        {
            Name = name;
            Type = type;
            Entity = entity;
            ShowAdd = showAdd;
        }

        public BrowseDualEntityCollectionDialogMember(string[] name, System.Type type, object entity, bool showAdd, YourSiteExplorer.Controls.Filter filter)
            : this(name, type, entity, showAdd)
        {
            Filter = filter;
        }


    }
}
