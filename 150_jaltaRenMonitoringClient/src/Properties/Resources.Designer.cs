namespace jaltaRen.Monitoring.Client.Properties
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [System.Diagnostics.DebuggerNonUserCodeAttribute]
  internal class Resources
  {
    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if ((resourceMan == null))
        {
          System.Resources.ResourceManager temp = new System.Resources.ResourceManager("jaltaRen.Monitoring.Client.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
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

    internal static string AlarmSeverity_Critical
    {
      get
      {
        return ResourceManager.GetString("AlarmSeverity_Critical", resourceCulture);
      }
    }

    internal static string AlarmSeverity_Major
    {
      get
      {
        return ResourceManager.GetString("AlarmSeverity_Major", resourceCulture);
      }
    }

    internal static string AlarmSeverity_Minor
    {
      get
      {
        return ResourceManager.GetString("AlarmSeverity_Minor", resourceCulture);
      }
    }

    internal static string AlarmSeverity_Normal
    {
      get
      {
        return ResourceManager.GetString("AlarmSeverity_Normal", resourceCulture);
      }
    }

    internal static string AlarmSeverity_Unknown
    {
      get
      {
        return ResourceManager.GetString("AlarmSeverity_Unknown", resourceCulture);
      }
    }

    internal static string ClassifierType_General
    {
      get
      {
        return ResourceManager.GetString("ClassifierType_General", resourceCulture);
      }
    }

    internal static string ClassifierType_Machine
    {
      get
      {
        return ResourceManager.GetString("ClassifierType_Machine", resourceCulture);
      }
    }

    internal static string ClassifierType_MachineRegisteredServices
    {
      get
      {
        return ResourceManager.GetString("ClassifierType_MachineRegisteredServices", resourceCulture);
      }
    }

    internal static string ClassifierType_MediaServer
    {
      get
      {
        return ResourceManager.GetString("ClassifierType_MediaServer", resourceCulture);
      }
    }

    internal static System.Drawing.Bitmap CriticalStatus
    {
      get
      {
        object obj = ResourceManager.GetObject("CriticalStatus", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    internal static System.Drawing.Bitmap MajorStatus
    {
      get
      {
        object obj = ResourceManager.GetObject("MajorStatus", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    internal static System.Drawing.Bitmap MinorStatus
    {
      get
      {
        object obj = ResourceManager.GetObject("MinorStatus", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    internal static System.Drawing.Bitmap NormalStatus
    {
      get
      {
        object obj = ResourceManager.GetObject("NormalStatus", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    internal static System.Drawing.Bitmap UnknownStatus
    {
      get
      {
        object obj = ResourceManager.GetObject("UnknownStatus", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
  }
}
