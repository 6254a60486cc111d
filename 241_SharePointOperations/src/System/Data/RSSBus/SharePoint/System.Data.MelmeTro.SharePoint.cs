/*
 * Design-time support for the connection-string builder. An attribute carries comma-separated
 * candidate values, and a converter turns those into a property-grid drop-down. Modal editors pick
 * a file or a folder, and an expandable converter shows the builder's properties in a fixed order.
 * These types present or describe values and do not open connections.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Data.Common;
using System.Data.RSSBus;
using System.Data.RSSBus.SharePoint;

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using System.Globalization;
using System.Runtime.InteropServices;

namespace System.Data.RSSBus.SharePoint {
	/// <summary>
	/// Lists a property's allowed values as one comma-separated string, which
	/// SharePointConnectionStringBuilderConverter.GetStandardValues reads.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public sealed class CandidateValueAttribute : System.Attribute
	{
		readonly string _value;
		
		public string Value
		{
			get 
			{
				return _value;
			}
		}
		public CandidateValueAttribute(string value)
		{
			_value = value;
        }
	}

	/// <summary>
	/// Design-time editor that opens a modal open-file dialog and returns the FileName it holds
	/// when it closes with OK, or the previous value otherwise.
	/// </summary>
	public class FileSelector : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal; 
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
            // The dialog is disposed when the using block ends, whichever value is returned.
            using (FileDialog ofd = new OpenFileDialog())
			{
				if (ofd.ShowDialog() != DialogResult.OK)
					return value;
				return ofd.FileName;
			}
		}
	}

	/// <summary>
	/// Design-time editor that opens a modal folder browser and returns the SelectedPath it holds
	/// when it closes with OK, or the previous value otherwise.
	/// </summary>
	public class FolderSelector : System.Drawing.Design.UITypeEditor
	{
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal; 
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				if (fbd.ShowDialog() != DialogResult.OK)
					return value;
				return fbd.SelectedPath;
			}
		}
	}

	public class SharePointConnectionStringBuilderConverter : TypeConverter
	{        

		/// <summary>
		/// Claims conversion to and from every type. ConvertTo and ConvertFrom just return the
		/// value as a string, or null when it is not one.
		/// </summary>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destType)
		{
			return true;
		}
		
		public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type srcType)
		{
			return true;
		}
		
		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			return value as string;
		}
		
		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value as string;
		}
		
		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Always reports standard values, even when the property has no
			// CandidateValueAttribute.
			return true;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Requires a context whose PropertyDescriptor is set.
			CandidateValueAttribute att = (CandidateValueAttribute)context.PropertyDescriptor.Attributes[typeof(CandidateValueAttribute)];
			
			if ( att != null ) {
				string value = att.Value;
				// Splits on commas with no trimming; for example, "A,B, C" yields "A", "B" and "
				// C".
				return new TypeConverter.StandardValuesCollection( value.Split(',') );

			}
			
			// Without the attribute, the base TypeConverter result is used.
			return base.GetStandardValues(context);
		}        
	}
	
	public class SharePointConnectionStringBuilderPropertySorter : System.ComponentModel.ExpandableObjectConverter
	{

		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, System.Attribute[] attributes)  
		{
			// The listed names come first in this order; properties not in the list follow
			// alphabetically, as PropertyDescriptorCollection.Sort arranges them.
			System.ComponentModel.PropertyDescriptorCollection pdc = System.ComponentModel.TypeDescriptor.GetProperties(value, attributes);
			
			PropertyDescriptorCollection result = pdc.Sort(new string[] { "URL", "User", "Password", "SharePointEdition", "AuthScheme", "AuthCookie", "UseSSO", "AutoCache", "CacheConnection", "CacheLocation", "CacheMetadata", "CacheProvider", "Offline", "QueryCache", "FirewallPassword", "FirewallPort", "FirewallServer", "FirewallType", "FirewallUser", "KerberosSPN", "Logfile", "Verbosity", "CalculatedDataType", "FolderOption", "Other", "PageSize", "PseudoColumns", "Readonly", "RTK", "ShowHiddenColumns", "ShowPredefinedColumns", "SSLCert", "STSURL", "Timeout", "UseDisplayNames", "UseSimpleNames", "ProxyAuthScheme", "ProxyAutoDetect", "ProxyPassword", "ProxyPort", "ProxyServer", "ProxySSLType", "ProxyUser", "Location", "Tables"} );
			return result;
		}
	}

	/// <summary>
	/// Property attribute with a single settable integer, NamedInt, which stays 0 unless assigned.
	/// </summary>
	[AttributeUsageAttribute(AttributeTargets.Property, Inherited=false, AllowMultiple=false)]
	public sealed class MyBrowsableAttribute : System.Attribute
	{
		int namedInt;
		public MyBrowsableAttribute()
		{

		}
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

namespace SharePointOperations {
	
	/// <summary>
	/// Empty COM-visible class with sequential layout and automatic character set; it has no
	/// members beyond its constructor.
	/// </summary>
	[ComVisible(true), StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	class InteropLayoutMarker {
        public InteropLayoutMarker() { }
    }
}
