// Stand-in for /n software's SharePoint components (nsoftware.InSP). SharePoint is an outside
// server and is not rebuilt: this is a plain stand-in. The components keep what the caller sets
// (configuration settings, site and credentials, the user, role and field entries of a request),
// and every call that would go to the site fails with InSPException, as when no server answers at
// the site URL; so no result and no event ever arrives.
using System;
using System.Collections.Generic;

namespace nsoftware.InSP
{
    public class InSPException : Exception
    {
        public InSPException(int code, string message) : base(message) { Code = code; }
        public int Code { get; }
    }

    // Event interfaces the callers implement to receive a response's items; with no server
    // answering, nothing is raised through them.
    public interface IFieldHost { }
    public interface IOperationHost { }
    public interface IItemsHandler { }
    public interface IViewHost { }
    public interface IRolesHandler { }
    public interface IListsHandler { }
    public interface IDocumentHost { }
    public interface IDocumentHandler { }

    /// <summary>What every SharePoint component shares: settings, connection and request entries.</summary>
    public abstract class SharePointComponent
    {
        private readonly Dictionary<string, string> mConfig = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        protected class Entry
        {
            public string Name, LoginName, Email, Notes, Description, NewName;
            public long Permissions;
        }

        protected readonly List<Entry> mUsers = new List<Entry>();
        protected readonly List<Entry> mRoles = new List<Entry>();

        protected SharePointComponent(object events) { Events = events; }

        protected object Events { get; }
        public string SiteUrl { get; private set; }
        public string User { get; private set; }
        public string Password { get; private set; }

        /// <summary>"Name=Value" sets a setting and returns ""; "Name" returns its value.</summary>
        public string Config(string configurationString)
        {
            int eq = configurationString.IndexOf('=');
            if (eq < 0) return mConfig.TryGetValue(configurationString.Trim(), out var value) ? value : "";
            mConfig[configurationString.Substring(0, eq).Trim()] = configurationString.Substring(eq + 1).Trim().Trim('"');
            return "";
        }

        public void SetSiteUrl(string url) => SiteUrl = url;
        public void SetUrl(string url) => SiteUrl = url;
        public void SetUser(string user) => User = user;
        public void SetPassword(string password) => Password = password;

        public void AddUserEntry() => mUsers.Add(new Entry());
        public void SetUserName(int index, string value) => mUsers[index].Name = value;
        public void SetUserLoginName(int index, string value) => mUsers[index].LoginName = value;
        public void SetUserEmail(int index, string value) => mUsers[index].Email = value;
        public void SetUserNotes(int index, string value) => mUsers[index].Notes = value;
        public string GetUserName(int index) => mUsers[index].Name;
        public string GetUserLoginName(int index) => mUsers[index].LoginName;
        public string GetUserEmail(int index) => mUsers[index].Email;
        public string GetUserNotes(int index) => mUsers[index].Notes;

        public void AddRoleEntry() => mRoles.Add(new Entry());
        public void SetRoleName(int index, string value) => Role(index).Name = value;
        public void SetRoleNewName(int index, string value) => Role(index).NewName = value;
        public void SetRoleDescription(int index, string value) => Role(index).Description = value;
        public void SetRolePermissions(int index, long value) => Role(index).Permissions = value;
        public string GetRoleName(int index) => mRoles[index].Name;
        public string GetRoleDescription(int index) => mRoles[index].Description;
        public long GetRolePermissions(int index) => mRoles[index].Permissions;

        /// <summary>Clears the entries of a previous request before a user or role update.</summary>
        public void PrepareUserUpdate() { mUsers.Clear(); mUsers.Add(new Entry()); }
        public void PrepareRoleUpdate() { mRoles.Clear(); mRoles.Add(new Entry()); }

        /// <summary>The last response is queried; none has arrived.</summary>
        public string EvaluateXPath(string xpath) => throw new InSPException(1001, "No response to evaluate " + xpath + " against.");
        public string GetAttribute(string xpath) => EvaluateXPath(xpath);

        /// <summary>Every operation on the site: no server answers.</summary>
        protected void Send(string operation)
        {
            if (string.IsNullOrEmpty(SiteUrl)) throw new InSPException(101, "No site URL is set: cannot " + operation + ".");
            throw new InSPException(301, "Cannot " + operation + ": no SharePoint server answered at " + SiteUrl + ".");
        }

        private Entry Role(int index)
        {
            while (mRoles.Count <= index) mRoles.Add(new Entry());
            return mRoles[index];
        }
    }

    /// <summary>Site users, groups and roles.</summary>
    public class SharePointClient : SharePointComponent
    {
        public SharePointClient() : base(null) { }
        public SharePointClient(object events) : base(events) { }

        public void AddUsersToGroup(string group) => Send("add users to " + group);
        public void DeleteRole(string role) => Send("delete role " + role);
        public void DeleteUser(string loginName) => Send("delete user " + loginName);
        public void RemoveUserFromGroup(string group, string loginName) => Send("remove " + loginName + " from " + group);
        public void RemoveUserFromRole(string role, string loginName) => Send("remove " + loginName + " from " + role);
        public void GetUserRoles(string loginName) => Send("list the roles of " + loginName);
        public void ListRoles() => Send("list roles");
        public void ListUsers() => Send("list users");
        public void UpdateRole() => Send("update role");
        public void UpdateUser() => Send("update user");
    }

    /// <summary>The site's lists, their fields and views.</summary>
    public class ListsClient : SharePointComponent
    {
        private readonly List<bool[]> mFields = new List<bool[]>();

        public ListsClient() : base(null) { }
        public ListsClient(object events) : base(events) { }

        public void SetList(string list) => List = list;
        public string List { get; private set; }
        public void SetViewId(string viewId) => ViewId = viewId;
        public string ViewId { get; private set; }

        public void ListLists() => Send("list the site's lists");
        public void GetFields(string list) { mFields.Clear(); Send("get the fields of " + list); }
        public void DeleteView() => Send("delete view " + ViewId);

        /// <summary>Fields of the last GetFields response: hidden, key, read-only, from base type.</summary>
        public int GetFieldCount() => mFields.Count;
        public bool IsFieldHidden(int index) => mFields[index][0];
        public bool IsFieldKey(int index) => mFields[index][1];
        public bool IsFieldReadOnly(int index) => mFields[index][2];
        public bool IsFieldFromBaseType(int index) => mFields[index][3];
    }

    /// <summary>Items of one list: criteria for deletes, field values for updates.</summary>
    public class ListItemsClient : SharePointComponent
    {
        private class Criteria { public int Mode, Position; public string Field, Value; }
        private class Item { public Dictionary<int, string[]> Fields = new Dictionary<int, string[]>(); public int FieldIndex; }

        private readonly List<Criteria> mCriteria = new List<Criteria>();
        private readonly List<Item> mItems = new List<Item>();

        public ListItemsClient() : base(null) { }
        public ListItemsClient(object events) : base(events) { }

        public string List { get; private set; }
        public void SetList(string list) => List = list;
        public void SetListTitle(string title) => List = title;

        public void AddCriteria() => mCriteria.Add(new Criteria());
        public int GetCriteriaCount() => mCriteria.Count;
        public void SetCriteriaMode(int index, int mode) => mCriteria[index].Mode = mode;
        public void SetCriteriaPosition(int index, int position) => mCriteria[index].Position = position;
        public void SetCriteriaField(int index, string field) => mCriteria[index].Field = field;
        public void SetCriteriaValue(int index, string value) => mCriteria[index].Value = value;

        public void AddUpdateItem() => mItems.Add(new Item());
        public int GetItemCount() => mItems.Count;
        public void SetFieldCount(int item, int count)
        {
            mItems[item].Fields.Clear();
            for (int i = 0; i < count; i++) mItems[item].Fields[i] = new string[2];
        }
        public void SetFieldIndex(int item, int fieldIndex) => mItems[item].FieldIndex = fieldIndex;
        public void SetFieldName(int item, string name) => mItems[item].Fields[mItems[item].FieldIndex][0] = name;
        public void SetFieldValue(int item, string value) => mItems[item].Fields[mItems[item].FieldIndex][1] = value;

        public void DeleteItems() => Send("delete items of " + List);
        public void UpdateItems() => Send("update items of " + List);
    }

    /// <summary>Documents of a library.</summary>
    public class DocumentClient : SharePointComponent
    {
        public DocumentClient() : base(null) { }
        public DocumentClient(object events) : base(events) { }

        public string Library { get; private set; }
        public string LocalFile { get; private set; }
        public void SetLibrary(string library) => Library = library;
        public void SetLocalFile(string localFile) => LocalFile = localFile;

        public void UploadDocument(string name) => Send("upload " + LocalFile + " to " + Library + " as " + name);
        public void DownloadFile(string remoteFile) => Send("download " + remoteFile);
    }
}
