namespace jaltaRen.WinForms.Monitors.AuditorControl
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
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.AuditorControl.Strings", typeof(Strings).Assembly);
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


        internal static string AuditorTitle
        {
            get
            {
                return ResourceManager.GetString("AuditorTitle", resourceCulture);
            }
        }


        internal static string ConnectingToServer
        {
            get
            {
                return ResourceManager.GetString("ConnectingToServer", resourceCulture);
            }
        }


        internal static string LoadingDayMsg
        {
            get
            {
                return ResourceManager.GetString("LoadingDayMsg", resourceCulture);
            }
        }

        internal static string NoDataForDayMessage
        {
            get
            {
                return ResourceManager.GetString("NoDataForDayMessage", resourceCulture);
            }
        }


        internal static string SpeedIndicatorLabel
        {
            get
            {
                return ResourceManager.GetString("SpeedIndicatorLabel", resourceCulture);
            }
        }


        internal static string SyncTimeOfDayMessage
        {
            get
            {
                return ResourceManager.GetString("SyncTimeOfDayMessage", resourceCulture);
            }
        }

        internal static string ValueBetweenErrorMessage
        {
            get
            {
                return ResourceManager.GetString("ValueBetweenErrorMessage", resourceCulture);
            }
        }

        internal static string ValueLessThan24HoursMessage
        {
            get
            {
                return ResourceManager.GetString("ValueLessThan24HoursMessage", resourceCulture);
            }
        }
    }
}
