/*
 * Two classes route progress output and directory web-service traffic to their receivers, and a
 * third holds the editable state of one directory entry. ProgressLogWriter forwards text and bytes
 * to a wrapped tys and writes separators or entries in text or byte form depending on a mode.
 * DirectoryServiceClient builds one named "directory/" operation per request, sends it, and reads
 * repeated result nodes into its shared roles and users lists, reporting each item to an optional
 * tyC listener. Load methods clear and refill those lists, while the submit, update and add-users
 * methods send whatever the lists hold at that moment. DirectoryEntryState flags itself as pending
 * on most edits and can be deep-copied.
 */
namespace SharePointOperations {
    using System;
    using System.Runtime.CompilerServices;
    using System.IO.Compression;
    using System.Resources;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Timers;
    /// <summary>
    /// Wraps a tys request and relays output to it instead of handling output itself.
    /// </summary>
    internal sealed class ProgressLogWriter : tyy {
        /// <summary>
        /// The request that every write goes to. The separator and entry writers skip their work
        /// when it is null, but WriteText and WriteBytes call it directly.
        /// </summary>
        private tys target;
        /// <summary>
        /// Passes null as the base owner and keeps the request separately. It also sets the
        /// inherited dhr flag to true.
        /// </summary>
        public ProgressLogWriter(tys request, object state) : base(null, state) {
            target = request;
            dhr = true;
        }
        public override void WriteText(string text) {
            target.WriteText(text);
        }
        public override void WriteBytes(byte[] data, string first, string second, string third, bool[] flags) {
            target.WriteBytes(data, first, second, third, flags);
        }
        /// <summary>
        /// Mode 0 writes the separator as text, but only when target.ys() is positive. Mode 1
        /// writes the byte form, but only when target.ym() is positive. Any other mode, or a false
        /// target.yo(), writes nothing.
        /// </summary>
        public override void WriteSeparator(int mode) {
            string separator;
            byte[] separatorBytes;
            if (((target != null) && target.yo())) {
                separator = "\r\n==============================================================\r\n";
                // The byte form is produced from the same separator string by tsW.sQ, and its full
                // length is passed along with it in mode 1.
                separatorBytes = tsW.sQ(separator);
                if (((mode == 0) 
                            && (target.ys() > 0))) {
                    target.ye(separator);
                }
                else if (((mode == 1) 
                            && (target.ym() > 0))) {
                    target.Ie(separatorBytes, separatorBytes.Length);
                }
            }
        }
        /// <summary>
        /// Mode 0 sends the text from yp(). Every other mode, not only mode 1, sends the bytes from
        /// oJ() with their length, and oJ() is called once for the data and once for the length.
        /// </summary>
        public override void WriteEntry(int mode) {
            if (((target != null) 
                        && target.yo())) {
                if ((mode == 0)) {
                    target.ye(yp());
                }
                else {
                    target.Ie(oJ(), oJ().Length);
                }
            }
        }
    }
    /// <summary>
    /// Each public operation resets the request with base.yd(), names the operation under
    /// "directory/", adds parameters with Ip or IC, and sends it with yX(o.Lr()). Methods that read
    /// results walk the response by path and copy fields into the roles or users list.
    /// </summary>
    internal sealed class DirectoryServiceClient : tys {
        /// <summary>
        /// Zero selects the "Site" variants of the user operations. Any other value selects the
        /// "Web" variants.
        /// </summary>
        private int scope;
        private toG extraInfos = new toG();
        /// <summary>
        /// Shared by LoadRoles and LoadRolesForUser, which both clear it, so the last load wins.
        /// SubmitRoleDefinitions and UpdateRoleDefinitions send its current contents.
        /// </summary>
        private toG roles = new toG();
        /// <summary>
        /// Filled by LoadUsers and read by AddUsersToGroup, AddUsersToRole and UpdateUsers.
        /// </summary>
        private toG users = new toG();
        private tes scratch = new tes();
        /// <summary>
        /// Optional receiver of role, user, status and output callbacks. When it is null, all of
        /// those are dropped silently.
        /// </summary>
        internal tyC listener = null;
        /// <summary>
        /// The owner becomes the listener only if it is a tyC. Otherwise the listener stays null.
        /// </summary>
        public DirectoryServiceClient(object owner, object state) : base(owner, state) {
            if ((owner is tyC)) {
                listener = ((tyC)(owner));
            }
            // A tsp thrown by the base yI() call is caught and ignored, so construction always
            // completes.
            try {
                base.yI();
            }
            catch (tsp) {
            }
        }
        public void SetScope(int value) {
            scope = value;
        }
        /// <summary>
        /// Returns the live list, not a copy, so changes a caller makes to it change what later
        /// submit and update calls send.
        /// </summary>
        public toG GetRoles() {
            toG result = roles;
            return result;
        }
        public toG GetUsers() {
            toG result = users;
            return result;
        }
        /// <summary>
        /// Sends one AddRoleDef request per role, in list order. With an empty list, no request is
        /// sent and only the closing yy() call runs.
        /// </summary>
        public void SubmitRoleDefinitions() {
            tes responsePath = new tes();
            int index = 0;
            for (; (index < roles.yy()); index++) {
                tyX role = ((tyX)(roles.yU(index)));
                base.yd();
                th("AddRoleDef", "directory/", responsePath);
                Ip("roleName", role.yQ());
                Ip("description", role.yI());
                tes mask = new tes();
                mask.Ft(role.yL());
                // The role's mask is converted to text through a fresh tes before it is passed as
                // the permissionMask parameter.
                Ip("permissionMask", mask.Lr());
                try {
                    yX(o.Lr());
                }
                catch (tsp ex) {
                    tes message = new tes();
                    message.sa("Index: ");
                    message.Fh(index);
                    message.sa(", Error: ");
                    message.sa(ex.Message);
                    throw new tsp(909, message.Lr());
                }
            }
            ((tyh)(this)).yy();
        }
        /// <summary>
        /// Sends every user in the users list to the group in a single AddUserCollectionToGroup
        /// request. The users are written as one XML string, with an element for each user carrying
        /// the Name, LoginName, Email and Notes attributes.
        /// </summary>
        public void AddUsersToGroup(string groupName) {
            tes responsePath = new tes();
            tes usersXml = new tes();
            usersXml.sa("<Users xmlns=\'\'>");
            int index = 0;
            for (; (index < users.yy()); index++) {
                tyW user = ((tyW)(users.yU(index)));
                usersXml.sa("<User Name=\'");
                // SecurityElement.Escape replaces characters such as the apostrophe and the
                // ampersand, so a value containing them cannot end the single-quoted attribute
                // early.
                usersXml.sa(System.Security.SecurityElement.Escape(user.yy()));
                usersXml.sa("\'  LoginName=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yQ()));
                usersXml.sa("\'  Email=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yI()));
                usersXml.sa("\'  Notes=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yo()));
                usersXml.sa("\'/>");
            }
            // With no users, the payload is just "<Users xmlns=''></Users>".
            usersXml.sa("</Users>");
            base.yd();
            th("AddUserCollectionToGroup", "directory/", responsePath);
            Ip("groupName", groupName);
            // The XML goes through IC rather than Ip, unlike the plain-string parameters.
            IC("usersInfoXml", usersXml.Lr());
            yX(o.Lr());
        }
        /// <summary>
        /// Builds the same users XML as AddUsersToGroup but sends it as an AddUserCollectionToRole
        /// request for the named role.
        /// </summary>
        public void AddUsersToRole(string roleName) {
            tes responsePath = new tes();
            tes usersXml = new tes();
            usersXml.sa("<Users xmlns=\'\'>");
            int index = 0;
            for (; (index < users.yy()); index++) {
                tyW user = ((tyW)(users.yU(index)));
                usersXml.sa("<User Name=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yy()));
                usersXml.sa("\'  LoginName=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yQ()));
                usersXml.sa("\'  Email=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yI()));
                usersXml.sa("\'  Notes=\'");
                usersXml.sa(System.Security.SecurityElement.Escape(user.yo()));
                usersXml.sa("\'/>");
            }
            usersXml.sa("</Users>");
            base.yd();
            th("AddUserCollectionToRole", "directory/", responsePath);
            Ip("roleName", roleName);
            IC("usersInfoXml", usersXml.Lr());
            yX(o.Lr());
        }
        public void RemoveRole(string roleName) {
            tes responsePath = new tes();
            base.yd();
            th("RemoveRole", "directory/", responsePath);
            Ip("roleName", roleName);
            yX(o.Lr());
        }
        /// <summary>
        /// The scope field picks the operation. For example, after SetScope(0) this sends
        /// RemoveUserFromSite, and after SetScope(2) it sends RemoveUserFromWeb.
        /// </summary>
        public void RemoveUserFromScope(string userLoginName) {
            tes responsePath = new tes();
            string operation = ((scope == 0) 
                        ? "RemoveUserFromSite" : "RemoveUserFromWeb");
            base.yd();
            th(operation, "directory/", responsePath);
            Ip("userLoginName", userLoginName);
            yX(o.Lr());
        }
        public void RemoveUserFromGroup(string groupName, string userLoginName) {
            tes responsePath = new tes();
            base.yd();
            th("RemoveUserFromGroup", "directory/", responsePath);
            Ip("groupName", groupName);
            Ip("userLoginName", userLoginName);
            yX(o.Lr());
        }
        public void RemoveUserFromRole(string roleName, string userLoginName) {
            tes responsePath = new tes();
            base.yd();
            th("RemoveUserFromRole", "directory/", responsePath);
            Ip("roleName", roleName);
            Ip("userLoginName", userLoginName);
            yX(o.Lr());
        }
        /// <summary>
        /// Replaces the roles list with the roles returned by GetRolesAndPermissionsForSite and
        /// reports each one to the listener.
        /// </summary>
        public void LoadRoles() {
            tes responsePath = new tes();
            tes path = new tes();
            base.yd();
            roles.Clear();
            th("GetRolesAndPermissionsForSite", "directory/", responsePath);
            yX(o.Lr());
            // The response prefix is read from responsePath after th and yX have run. yG then
            // selects the Roles node, and yF gives the number of entries to read.
            path.Fb(responsePath.Lr());
            path.sa("/Roles/");
            yG(path.Lr());
            int count = yF();
            int index = 0;
            for (; (index < count); index++) {
                // Result entries are addressed 1-based, so loop index 0 selects the prefix
                // followed by "/Roles/[1]".
                path.Fb(responsePath.Lr());
                path.sa("/Roles/[");
                path.Fh((index + 1));
                path.sa("]");
                yG(path.Lr());
                tyX newRole = new tyX();
                roles.Add(newRole);
                tyX role = ((tyX)(roles.yo()));
                role.yL(yU("ID"));
                role.ys(yU("Name"));
                role.yo(yU("Description"));
                // The flag is true only when IX("True", value) returns 0.
                role.yn((((tyh)(this)).IX("True", yU("Hidden")) == 0));
                role.ym(yU("Type"));
                // When the Ie comparison with "FullMask" returns 0, the mask is stored as -1,
                // which has every bit set. Otherwise the value is converted by yJ.
                role.yJ(((((tyh)(this)).Ie("FullMask", yU("BasePermissions")) == 0) 
                            ? -1 : ((tyh)(this)).yJ(yU("BasePermissions"))));
                NotifyRole(role.yI(), role.ys(), role.yd(), role.yQ(), role.yL(), role.yy());
            }
            ((tyh)(this)).yy();
        }
        /// <summary>
        /// Reads the users of the site or web, depending on scope, into the cleared users list. The
        /// operation name is also part of the result path. For example, with a nonzero scope the
        /// first entry is the prefix followed by "/GetUserCollectionFromWeb/Users/[1]".
        /// </summary>
        public void LoadUsers() {
            tes responsePath = new tes();
            tes path = new tes();
            string operation = ((scope == 0) 
                        ? "GetUserCollectionFromSite" : "GetUserCollectionFromWeb");
            base.yd();
            users.Clear();
            th(operation, "directory/", responsePath);
            yX(o.Lr());
            path.Fb(responsePath.Lr());
            path.sa("/");
            path.sa(operation);
            path.sa("/Users");
            yG(path.Lr());
            int count = yF();
            int index = 0;
            for (; (index < count); index++) {
                path.Fb(responsePath.Lr());
                path.sa("/");
                path.sa(operation);
                path.sa("/Users/[");
                path.Fh((index + 1));
                path.sa("]");
                yG(path.Lr());
                tyW newUser = new tyW();
                users.Add(newUser);
                tyW user = ((tyW)(users.yo()));
                user.yL(yU("ID"));
                user.yJ(yU("Sid"));
                user.yF(yU("Name"));
                user.ys(yU("LoginName"));
                user.yo(yU("Email"));
                user.ym(yU("Notes"));
                // Both flags follow the same IX comparison rule as the role's Hidden flag.
                user.yG((((tyh)(this)).IX("True", yU("IsSiteAdmin")) == 0));
                user.yn((((tyh)(this)).IX("True", yU("IsDomainGroup")) == 0));
                NotifyUser(user.yI(), user.yd(), user.ys(), user.yF(), user.yQ(), user.yy(), user.yo(), user.yL());
            }
            ((tyh)(this)).yy();
        }
        /// <summary>
        /// Sends one UpdateRoleDefInfo request per role, and wraps failures the same way
        /// SubmitRoleDefinitions does.
        /// </summary>
        public void UpdateRoleDefinitions() {
            tes responsePath = new tes();
            int index = 0;
            for (; (index < roles.yy()); index++) {
                tyX role = ((tyX)(roles.yU(index)));
                base.yd();
                th("UpdateRoleDefInfo", "directory/", responsePath);
                Ip("oldRoleName", role.yQ());
                // The old name from yQ() is always sent as oldRoleName. When ym(role.yo()) returns
                // 0, that old name is also sent as the new name. Otherwise yo() is sent as the new
                // name.
                Ip("roleName", ((((tyh)(this)).ym(role.yo()) == 0) 
                                ? role.yQ() : role.yo()));
                Ip("description", role.yI());
                tes mask = new tes();
                mask.Ft(role.yL());
                Ip("permissionMask", mask.Lr());
                try {
                    yX(o.Lr());
                }
                catch (tsp ex) {
                    tes message = new tes();
                    message.sa("Index: ");
                    message.Fh(index);
                    message.sa(", Error: ");
                    message.sa(ex.Message);
                    throw new tsp(909, message.Lr());
                }
            }
            ((tyh)(this)).yy();
        }
        /// <summary>
        /// Sends one UpdateUserInfo request per user in the users list. A failure stops the loop
        /// and is reported with code 909 and the user's zero-based index.
        /// </summary>
        public void UpdateUsers() {
            tes responsePath = new tes();
            int index = 0;
            for (; (index < users.yy()); index++) {
                tyW user = ((tyW)(users.yU(index)));
                base.yd();
                th("UpdateUserInfo", "directory/", responsePath);
                Ip("userLoginName", user.yQ());
                Ip("userName", user.yy());
                Ip("userEmail", user.yI());
                Ip("userNotes", user.yo());
                try {
                    yX(o.Lr());
                }
                catch (tsp ex) {
                    tes message = new tes();
                    message.sa("Index: ");
                    message.Fh(index);
                    message.sa(", Error: ");
                    message.sa(ex.Message);
                    throw new tsp(909, message.Lr());
                }
            }
            ((tyh)(this)).yy();
        }
        /// <summary>
        /// Works like LoadRoles but asks for a single user's roles, so it also replaces the shared
        /// roles list. The result path includes "/GetRoleCollectionFromUser/Roles/".
        /// </summary>
        public void LoadRolesForUser(string userLoginName) {
            tes responsePath = new tes();
            tes path = new tes();
            base.yd();
            roles.Clear();
            th("GetRoleCollectionFromUser", "directory/", responsePath);
            Ip("userLoginName", userLoginName);
            yX(o.Lr());
            path.Fb(responsePath.Lr());
            path.sa("/GetRoleCollectionFromUser/Roles/");
            yG(path.Lr());
            int count = yF();
            int index = 0;
            for (; (index < count); index++) {
                path.Fb(responsePath.Lr());
                path.sa("/GetRoleCollectionFromUser/Roles/[");
                path.Fh((index + 1));
                path.sa("]");
                yG(path.Lr());
                tyX newRole = new tyX();
                roles.Add(newRole);
                tyX role = ((tyX)(roles.yo()));
                role.yL(yU("ID"));
                role.ys(yU("Name"));
                role.yo(yU("Description"));
                role.yn((((tyh)(this)).IX("True", yU("Hidden")) == 0));
                role.ym(yU("Type"));
                role.yJ(((((tyh)(this)).Ie("FullMask", yU("BasePermissions")) == 0) 
                            ? -1 : ((tyh)(this)).yJ(yU("BasePermissions"))));
                NotifyRole(role.yI(), role.ys(), role.yd(), role.yQ(), role.yL(), role.yy());
            }
            ((tyh)(this)).yy();
        }
        /// <summary>
        /// Forwards to listener.Q only when a listener is set.
        /// </summary>
        public void NotifyRole(string id, bool hidden, string name, string description, long permissionMask, string type) {
            if ((listener != null)) {
                listener.Q(id, hidden, name, description, permissionMask, type);
            }
        }
        public void NotifyUser(string id, string sid, bool isSiteAdmin, bool isDomainGroup, string name, string loginName, string email, string notes) {
            if ((listener != null)) {
                listener.b(id, sid, isSiteAdmin, isDomainGroup, name, loginName, email, notes);
            }
        }
        /// <summary>
        /// The status, byte and text overrides pass their arguments to the listener's Ie, U and QK
        /// methods, and do nothing when the listener is null.
        /// </summary>
        public override void WriteStatus(int code, string message) {
            if ((listener != null)) {
                listener.Ie(code, message);
            }
        }
        public override void WriteBytes(byte[] data, string first, string second, string third, bool[] flags) {
            if ((listener != null)) {
                listener.U(data, first, second, third, flags);
            }
        }
        public override void WriteText(string text) {
            if ((listener != null)) {
                listener.QK(text);
            }
        }
        protected internal override string ResolveContextName(tsU context) {
            string result = base.ResolveContextName(context);
            return result;
        }
    }
    /// <summary>
    /// Starts pending and active, with the other flags false and the numbers zero. Every setter
    /// except SetUrl sets pending to true.
    /// </summary>
    internal sealed class DirectoryEntryState : ICloneable {
        private bool pending;
        private bool enabled;
        private bool visible;
        private bool siteAdmin;
        private bool active;
        private bool dirty;
        private bool dirtyMarked;
        private int permissionMask;
        private int sortOrder;
        private tes id = new tes();
        private tes name = new tes();
        private tes loginName = new tes();
        private tes notes = new tes();
        private tes reservedText = new tes();
        private tes url = new tes();
        private tes reservedText2 = new tes();
        public DirectoryEntryState() {
            pending = true;
            enabled = false;
            permissionMask = 0;
            visible = false;
            siteAdmin = false;
            active = true;
            dirty = false;
            sortOrder = 0;
            dirtyMarked = false;
        }
        public string GetId() {
            string result = id.Lr();
            return result;
        }
        public string GetName() {
            string result = name.Lr();
            return result;
        }
        public string GetLoginName() {
            string result = loginName.Lr();
            return result;
        }
        public bool IsEnabled() {
            bool result = enabled;
            return result;
        }
        public string GetNotes() {
            string result = notes.Lr();
            return result;
        }
        public bool IsVisible() {
            bool result = visible;
            return result;
        }
        public string GetUrl() {
            string result = url.Lr();
            return result;
        }
        public bool IsSiteAdmin() {
            bool result = siteAdmin;
            return result;
        }
        public bool IsActive() {
            bool result = active;
            return result;
        }
        public bool IsDirty() {
            bool result = dirty;
            return result;
        }
        public void SetId(string value) {
            pending = true;
            id.Fb(value);
        }
        public void SetName(string value) {
            pending = true;
            name.Fb(value);
        }
        public void SetLoginName(string value) {
            pending = true;
            loginName.Fb(value);
        }
        public void SetEnabled(bool value) {
            pending = true;
            enabled = value;
        }
        public void SetPermissionMask(int value) {
            pending = true;
            permissionMask = value;
        }
        public void SetNotes(string value) {
            pending = true;
            notes.Fb(value);
        }
        public void SetVisible(bool value) {
            pending = true;
            visible = value;
        }
        public void SetUrl(string value) {
            // Pending here becomes true only for an empty value: SetUrl("") sets it true and
            // SetUrl("a") sets it false. A null value throws in GetTextLength before url is
            // changed.
            pending = (GetTextLength(value) == 0);
            url.Fb(value);
        }
        public void SetSiteAdmin(bool value) {
            pending = true;
            siteAdmin = value;
        }
        public void SetDirty(bool value) {
            pending = true;
            dirty = value;
        }
        /// <summary>
        /// Also sets dirtyMarked, which SetDirty alone never touches. Pending becomes true through
        /// SetDirty.
        /// </summary>
        public void MarkAsDirty(bool value) {
            dirtyMarked = true;
            SetDirty(value);
        }
        public void SetActive(bool value) {
            pending = true;
            active = value;
        }
        public void SetSortOrder(int value) {
            pending = true;
            sortOrder = value;
        }
        /// <summary>
        /// Has no null check, so a null text throws NullReferenceException.
        /// </summary>
        public int GetTextLength(string text) {
            int result = text.Length;
            return result;
        }
        /// <summary>
        /// MemberwiseClone copies the value fields, and each text field is then copied into its own
        /// text object, so a clone and its source do not share text objects.
        /// </summary>
        public object Clone() {
            DirectoryEntryState result = ((DirectoryEntryState)(MemberwiseClone()));
            result.id = CopyText(id);
            result.name = CopyText(name);
            result.loginName = CopyText(loginName);
            result.notes = CopyText(notes);
            result.reservedText = CopyText(reservedText);
            result.url = CopyText(url);
            result.reservedText2 = CopyText(reservedText2);
            return result;
        }
        /// <summary>
        /// Builds a new tes holding the source's current text.
        /// </summary>
        private static tes CopyText(tes source) {
            tes copy = new tes();
            copy.Fb(source.Lr());
            return copy;
        }
    }
}
