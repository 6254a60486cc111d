/*
 * Declares the PrintAgentGroup page's controls as backing fields behind virtual properties,
 * together with typed access to the application instance and profile. The setters of
 * chkWithMembers, btnPrint and Group detach their handler from the old control and attach it to
 * the new one. This routes CheckedChanged, Click and ItemDataBound to the handlers in the other
 * part of the class. Code that assigns a control through its property rewires these events, while
 * writing the backing field directly bypasses the wiring.
 */
namespace DalvoRia {
    /// <summary>
    ///PrintAgentGroup class.
    ///</summary>
    public partial class PrintAgentGroup : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState {
            
            /// <summary>
            ///ApplicationInstance property.
            ///</summary>
            /// <remarks>
            ///Auto-generated property.
            ///</remarks>
            protected global::ASP.global_asax ApplicationInstance {
                get {
                    // The cast throws InvalidCastException if the running application instance is
                    // not that type.
                    return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
                }
            }

        /// <summary>
        /// The attribute ties this field to the titlePage property; the property is the access
        /// path, and for event-bearing controls it is where handlers get attached.
        /// </summary>
        [global::System.Runtime.CompilerServices.AccessedThroughProperty("titlePage")]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _titlePage;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("chkWithMembers")]
        private global::System.Web.UI.WebControls.CheckBox _chkWithMembers;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("btnPrint")]
        private global::System.Web.UI.WebControls.Button _btnPrint;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("Group")]
        private global::System.Web.UI.WebControls.Repeater _Group;

        [global::System.Runtime.CompilerServices.AccessedThroughProperty("Form1")]
        private global::System.Web.UI.HtmlControls.HtmlForm _Form1;

        /// <summary>
        ///lblCopyRight control.
        ///</summary>
        protected global::System.Web.UI.HtmlControls.HtmlContainerControl lblCopyRight;

        /// <summary>
        ///titlePage control.
        ///</summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl titlePage {
            get {
                return this._titlePage;
            }
            // Synchronized on an instance member locks on the page object, so concurrent setter
            // calls on one page run one at a time.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._titlePage = value;
            }
        }
        
        /// <summary>
        ///chkWithMembers control.
        ///</summary>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkWithMembers {
            get {
                return this._chkWithMembers;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // A new delegate for the same target and method compares equal to the one added
                // earlier, so the -= below removes it.
                global::System.EventHandler handler = new global::System.EventHandler(this.chkWithMembers_CheckedChanged);
                // On the first assignment there is no old control to detach from.
                if (this._chkWithMembers != null) {
                    this._chkWithMembers.CheckedChanged -= handler;
                }
                this._chkWithMembers = value;
                // Assigning null only detaches and leaves no handler attached.
                if (this._chkWithMembers != null) {
                    this._chkWithMembers.CheckedChanged += handler;
                }
            }
        }
        
        /// <summary>
        ///btnPrint control.
        ///</summary>
        protected virtual global::System.Web.UI.WebControls.Button btnPrint {
            get {
                return this._btnPrint;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Click routes to btnPrint_Click, which sets the print flag that Render reads.
                global::System.EventHandler handler = new global::System.EventHandler(this.btnPrint_Click);
                if (this._btnPrint != null) {
                    this._btnPrint.Click -= handler;
                }
                this._btnPrint = value;
                if (this._btnPrint != null) {
                    this._btnPrint.Click += handler;
                }
            }
        }
        
        /// <summary>
        ///Group control.
        ///</summary>
        protected virtual global::System.Web.UI.WebControls.Repeater Group {
            get {
                return this._Group;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // Each bound group row goes to Group_ItemDataBound, which fills that row's member
                // list.
                global::System.Web.UI.WebControls.RepeaterItemEventHandler handler = new global::System.Web.UI.WebControls.RepeaterItemEventHandler(this.Group_ItemDataBound);
                if (this._Group != null) {
                    this._Group.ItemDataBound -= handler;
                }
                this._Group = value;
                if (this._Group != null) {
                    this._Group.ItemDataBound += handler;
                }
            }
        }
        
        /// <summary>
        ///Form1 control.
        ///</summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlForm Form1 {
            get {
                return this._Form1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                // The form raises no handled events, so the setter only stores the control.
                this._Form1 = value;
            }
        }

        /// <summary>
        ///Profile property.
        ///</summary>
        /// <remarks>
        ///Auto-generated property.
        ///</remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                // Context.Profile is cast to DefaultProfile, which throws InvalidCastException if
                // the configured profile is another type.
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
#pragma warning restore 1591
