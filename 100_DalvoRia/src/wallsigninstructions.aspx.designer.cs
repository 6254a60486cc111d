namespace DalvoRia {
    
    
    public partial class WallSignInstructions : SecurityFreeBaseManageWallBoards {
        
        /// <summary>Controls the pfWallSignTree control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected WallSignTree pfWallSignTree;
        
        /// <summary>Controls the aEnterprise control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlAnchor aEnterprise;
        
        /// <summary>Controls the mainInstruction control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mainInstruction;
        
        /// <summary>Controls the step1 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl step1;
        
        /// <summary>Controls the step2 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl step2;
        
        /// <summary>Controls the step3 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl step3;
        
        /// <summary>Controls the step4 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl step4;
        
        /// <summary>Controls the step5 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl step5;
        
        /// <summary>Controls the step6 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl step6;
        
        /// <summary>Controls the step7 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlContainerControl step7;
        
        /// <summary>Controls the ucServerValidator control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected PFServerSideValidator ucServerValidator;
        
        /// <summary>Controls the Form1 control.</summary>
        /// <remarks>Auto-generated field.</remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        
        /// <summary>Gets a strongly-typed Profile instance.</summary>
        /// <returns>System.Web.Profile.DefaultProfile</returns>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get { return (global::System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        
        /// <summary>Gets a strongly-typed ApplicationInstance instance.</summary>
        /// <returns>ASP.global_asax</returns>
        protected new ASP.global_asax ApplicationInstance {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
    }
}
