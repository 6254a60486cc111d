/*
 * Builds a two-level contact navigation menu inside a user control. The constructor wires Init and
 * Load, and Load calls BuildMenu only when the request is not a postback, so the items are added
 * on the first request only. BuildMenu adds one top item, then hangs a bordered sub-group with two
 * entries off that item.
 */
namespace DalvoRia {
    
    
    public class ContactMenuControl : System.Web.UI.UserControl {

        [System.Runtime.CompilerServices.AccessedThroughProperty("ContactMenu")]
        private CYBERAKT.WebControls.Navigation.ASPnetMenu _ContactMenu;

        public ContactMenuControl() {
            this.Init += new System.EventHandler(this.Page_Init);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        
        protected virtual CYBERAKT.WebControls.Navigation.ASPnetMenu ContactMenu {
            get {
                return this._ContactMenu;
            }
            // The setter is marked synchronized, so concurrent assignments to the field are
            // serialized on this instance.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ContactMenu = value;
            }
        }
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
        }
        
        private void Page_Init(object sender, System.EventArgs e) {
            this.InitializeComponent();
        }
        
        private void Page_Load(object sender, System.EventArgs e) {
            if ((this.IsPostBack == false)) {
                this.BuildMenu();
            }
        }
        
        private void BuildMenu() {
            this.ContactMenu.TopGroup.CssClass = "MenuGroupBordered";
            CYBERAKT.WebControls.Navigation.MenuGroup topLevelGroup;
            CYBERAKT.WebControls.Navigation.ASPnetMenu menu = this.ContactMenu;
            // The menu goes by ref, so the helper may hand back a different instance, which the
            // next line stores back into the property.
            MenuHelper.AddTopGroupMenuItem(ref menu, Resources.ZENVAFENWebstrings._911, "SideMenuGroupSideText", "SideMenuGroupSideText", "/ZENVAFENWeb/webforms/myoptions/contactsmain.aspx", "", "");
            this.ContactMenu = menu;

            // Index 0 is taken to be the item just added, which holds only if the top group was
            // empty before BuildMenu ran.
            CYBERAKT.WebControls.Navigation.MenuItem oMenuItem = this.ContactMenu.TopGroup.Items[0];
            topLevelGroup = MenuHelper.AddMenuGroup(ref oMenuItem, "MenuGroupBordered", 2);
            // Both child items link under the myoptions pages, one for email contacts and the next
            // for contact groups.
            MenuHelper.AddMenuItem(ref topLevelGroup, "SideMenuItem", "SelectableItem", Resources.ZENVAFENWebstrings._274, "", 0, "", "/ZENVAFENWeb/webforms/myoptions/MyEmailContacts.aspx", "", 0, "", true, "", null);
            MenuHelper.AddMenuItem(ref topLevelGroup, "SideMenuItem", "SelectableItem", Resources.ZENVAFENWebstrings._275, "", 0, "", "/ZENVAFENWeb/webforms/myoptions/MyEmailContactGroups.aspx", "", 0, "", true, "", null);
        }
    }
}
