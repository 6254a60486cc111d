namespace DalvoRia {
    
    
    public partial class webforms_filenotfound {
        
        /// <summary>
        /// Profile property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Profile.ProfileSingleFileGenerator", "18.0.0.0")]
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.Profile.ProfileSingleFileGenerator", "18.0.0.0")]
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// MainImage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [global::System.Runtime.CompilerServices.CompilerGenerated()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.CodeGeneration.VB.DesignerFileWriter", "18.0.0.0")]
        protected global::System.Web.UI.HtmlControls.HtmlImage MainImage;
        
        /// <summary>
        /// lblMessageTitle control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [global::System.Runtime.CompilerServices.CompilerGenerated()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.CodeGeneration.VB.DesignerFileWriter", "18.0.0.0")]
        protected global::System.Web.UI.WebControls.Label lblMessageTitle;
        
        /// <summary>
        /// lblMessageExplanation control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [global::System.Runtime.CompilerServices.CompilerGenerated()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.CodeGeneration.VB.DesignerFileWriter", "18.0.0.0")]
        protected global::System.Web.UI.WebControls.Label lblMessageExplanation;
        
        /// <summary>
        /// lblPageAddress control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [global::System.Runtime.CompilerServices.CompilerGenerated()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.CodeGeneration.VB.DesignerFileWriter", "18.0.0.0")]
        protected global::System.Web.UI.WebControls.Label lblPageAddress;
        
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        [global::System.Runtime.CompilerServices.CompilerGenerated()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Web.CodeGeneration.VB.DesignerFileWriter", "18.0.0.0")]
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
