/*
 * Design-time helpers for editing a connection-string builder in a property grid. The property
 * sorter expands the builder and orders its child properties by a fixed list of names. The two
 * editors each open a modal file or folder dialog and hand the chosen path back to the grid. The
 * two property-only attributes carry extra data: a candidate-value string, which the builder
 * converter reads, and a named integer.
 */
namespace System.Data.RSSBus.Salesforce
{
  using System;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.Windows.Forms;

  public class SalesforceConnectionStringBuilderPropertySorter : ExpandableObjectConverter
  {
    /// <summary>
    /// Returning true makes the grid show the value as an expandable node whose children come from
    /// GetProperties below.
    /// </summary>
    public override bool GetPropertiesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
    {
      // Starts from the value's own property descriptors, filtered by the attributes the grid
      // passes in.
      PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
      // Sort places the properties named in this array first, in array order, and places every
      // property not listed after them.
      return pdc.Sort(new string[] {                
                "User",
                "Password",
                "SecurityToken",                
                "UseSandbox",
                "AutoCache",
                "CacheConnection",
                "CacheLocation",
                "CacheMetadata",
                "CacheProvider",
                "Offline",
                "QueryCache",
                "FirewallPassword",
                "FirewallPort",
                "FirewallServer",
                "FirewallType",
                "FirewallUser",
                "Logfile",
                "Verbosity",                
                "AllOrNone", 
                "CallbackURL", 
                "InitiateOAuth", 
                "LoginURL", 
                "OAuthSettingsLocation",
                "Other", 
                "PseudoColumns", 
                "Readonly", 
                "RTK", 
                "SessionTimeout", 
                "SSLCert", 
                "Timeout", 
                "OAuthAccessToken", 
                "OAuthClientId", 
                "OAuthClientSecret", 
                "OAuthServerUrl", 
                "OAuthSessionExpiresIn", 
                "ProxyAuthScheme", 
                "ProxyAutoDetect", 
                "ProxyPassword", 
                "ProxyPort", 
                "ProxyServer", 
                "ProxySSLType", 
                "ProxyUser", 
                "Location", 
                "Tables"});
    }
  }


  public class FileSelector : UITypeEditor
  {
    /// <summary>
    /// Modal makes the grid show an ellipsis button that calls EditValue.
    /// </summary>
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    /// <summary>
    /// Returns the chosen FileName when the dialog closes with OK, or the previous value otherwise.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context,IServiceProvider provider, object value)
    {
      // A new dialog is created for each edit and is disposed by the using block after its result
      // has been read.
      using (FileDialog dialog = new OpenFileDialog())
      {
        // Cancelling or closing the dialog returns the incoming value, so the property is left
        // unchanged.
        if (dialog.ShowDialog() != DialogResult.OK)
          return value;
        return dialog.FileName;
      }
    }
  }

  public class FolderSelector : UITypeEditor
  {
    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    /// <summary>
    /// Returns the chosen SelectedPath when the dialog closes with OK, or the previous value
    /// otherwise.
    /// </summary>
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      using (var dialog = new FolderBrowserDialog())
      {
        // As with the file editor, anything but OK keeps the previous folder.
        if (dialog.ShowDialog() != DialogResult.OK)
          return value;
        return dialog.SelectedPath;
      }
    }
  }
  
  /// <summary>
  /// Allowed once per property and not inherited. The converter's GetStandardValues splits Value on
  /// commas to build the drop-down list, so "a,b,c" yields three entries.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
  public sealed class CandidateValueAttribute : Attribute
  {
    /// <summary>
    /// Set only by the constructor and exposed without a setter, so it is fixed for each
    /// declaration.
    /// </summary>
    private string _value;

    public string Value
    {
      get { return _value; }
    }

    public CandidateValueAttribute(string value)
    {
      _value = value;
    }
  }

  /// <summary>
  /// Property-only marker whose constructor takes no arguments. Its one piece of data, NamedInt, is
  /// given as a named argument in the declaration, e.g. [MyBrowsable(NamedInt = 1)].
  /// </summary>
  [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
  public sealed class MyBrowsableAttribute : Attribute
  {
    private int namedInt;

    public MyBrowsableAttribute() { }
    public int NamedInt
    {
      get
      {
        return namedInt;
      }
      set
      {
        namedInt = value;
      }
    }
  }
}
