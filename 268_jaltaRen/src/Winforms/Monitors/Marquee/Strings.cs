// frmCfgMarquee's strings (the class that it names and no file holds), read from
// Strings.resx beside it, in the form of the other folders' Strings classes.
namespace jaltaRen.WinForms.Monitors.Marquee
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCode()]
    internal class Strings
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Strings()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Marquee.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ConfirmDeleteMsgMessage
        {
            get
            {
                return ResourceManager.GetString("ConfirmDeleteMsgMessage", resourceCulture);
            }
        }

        internal static string ConfirmDeleteTitle
        {
            get
            {
                return ResourceManager.GetString("ConfirmDeleteTitle", resourceCulture);
            }
        }

        internal static string DuplicateNameErrorMessage
        {
            get
            {
                return ResourceManager.GetString("DuplicateNameErrorMessage", resourceCulture);
            }
        }

        internal static string ErrorTitle
        {
            get
            {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }

        internal static string NoNameErrorMessage
        {
            get
            {
                return ResourceManager.GetString("NoNameErrorMessage", resourceCulture);
            }
        }

        internal static string PosBottom
        {
            get
            {
                return ResourceManager.GetString("PosBottom", resourceCulture);
            }
        }

        internal static string PosCenter
        {
            get
            {
                return ResourceManager.GetString("PosCenter", resourceCulture);
            }
        }

        internal static string PosLeft
        {
            get
            {
                return ResourceManager.GetString("PosLeft", resourceCulture);
            }
        }

        internal static string PosNone
        {
            get
            {
                return ResourceManager.GetString("PosNone", resourceCulture);
            }
        }

        internal static string PosRight
        {
            get
            {
                return ResourceManager.GetString("PosRight", resourceCulture);
            }
        }

        internal static string PosTop
        {
            get
            {
                return ResourceManager.GetString("PosTop", resourceCulture);
            }
        }

        internal static string SyntaxErrorMessage
        {
            get
            {
                return ResourceManager.GetString("SyntaxErrorMessage", resourceCulture);
            }
        }
    }
}
