using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;

namespace ProviderInternals
{
	internal sealed class SalesforceLicenseContext : System.ComponentModel.LicenseContext
	{
		/// <summary>
		/// Null means not yet loaded; once set, it maps assembly-qualified type names to keys and
		/// is never reloaded, so the arguments of later calls do not change where keys come from.
		/// </summary>
		internal Hashtable savedLicenseKeys;

		public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly)
		{
			Uri licenseUri;
			Stream stream;
			// A caller-supplied resourceAssembly skips every loading branch below, so in that case
			// the table ends up empty.
			if (savedLicenseKeys == null)
			{
				licenseUri = null;
				if (resourceAssembly == null)
				{
					string licenseFile = AppDomain.CurrentDomain.SetupInformation.LicenseFile;
					// Reading ApplicationBase needs file access, so that permission is asserted
					// for the one read and reverted in finally even if the read throws.
					FileIOPermission permission = new FileIOPermission(PermissionState.Unrestricted);
					permission.Assert();
					string applicationBase;
					try
					{
					  applicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
					}
					finally
					{
					  CodeAccessPermission.RevertAssert();
					}
					if (licenseFile != null && applicationBase != null)
					{
						licenseUri = new Uri(new Uri(applicationBase), licenseFile);
					}
				}
				if (licenseUri == null && resourceAssembly == null)
				{
					resourceAssembly = Assembly.GetEntryAssembly();
					if (resourceAssembly == null)
					{
						Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
						for (int index = 0; index < assemblies.Length; index++)
						{
							Assembly assembly = assemblies[index];
							// Dynamic assemblies are skipped, as they have no code base file to
							// derive a resource name from.
							if (assembly is AssemblyBuilder)
							{
								continue;
							}
							// The resource name is the assembly's file name plus .licenses, e.g.
							// C:\app\MyApp.exe gives MyApp.exe.licenses and the expected key
							// MYAPP.EXE.
							string fileName = new Uri(assembly.EscapedCodeBase).LocalPath;
							fileName = new FileInfo(fileName).Name;
							stream = assembly.GetManifestResourceStream(fileName + ".licenses");
							if (stream == null)
							{
								stream = FindManifestResourceStream(assembly, fileName + ".licenses");
							}
							if (stream != null)
							{
								LoadLicenses(stream, fileName.ToUpper(CultureInfo.InvariantCulture), this);
								// The scan stops at the first assembly that has a licenses
								// resource, even if its key does not match and nothing is loaded.
								break;
							}
						}
					}
					else
					{
						string fileName = new Uri(resourceAssembly.EscapedCodeBase).LocalPath;
						fileName = new FileInfo(fileName).Name;
						string resourceName = fileName + ".licenses";
						stream = resourceAssembly.GetManifestResourceStream(resourceName);
						if (stream == null)
						{
							// When the exact name is absent, falls back to a case-insensitive
							// invariant-culture match against every resource name.
							string matchedName = null;
							CompareInfo compareInfo = CultureInfo.InvariantCulture.CompareInfo;
							string[] resourceNames = resourceAssembly.GetManifestResourceNames();
							for (int index = 0; index < resourceNames.Length; index++)
							{
								string name = resourceNames[index];
								if (compareInfo.Compare(name, resourceName, System.Globalization.CompareOptions.IgnoreCase) == 0)
								{
									matchedName = name;
									break;
								}
							}
							if (matchedName != null)
							{
								stream = resourceAssembly.GetManifestResourceStream(matchedName);
							}
						}
						if (stream != null)
						{
							LoadLicenses(stream, fileName.ToUpper(CultureInfo.InvariantCulture), this);
						}
					}
				}
				// Reached only when a license file URI was built, in which case no assembly was
				// searched.
				if (licenseUri != null && savedLicenseKeys == null)
				{
					stream = OpenLicenseUri(licenseUri);
					if (stream != null)
					{
						string[] segments = licenseUri.Segments;
						string lastSegment = segments[segments.Length - 1];
						// The key is the last path segment up to its final dot, e.g.
						// MyApp.exe.licenses gives MYAPP.EXE, the same form as the
						// assembly-resource key.
						string baseName = lastSegment.Substring(0, lastSegment.LastIndexOf("."));
						LoadLicenses(stream, baseName.ToUpper(CultureInfo.InvariantCulture), this);
					}
				}
				if (savedLicenseKeys == null)
				{
					// An empty table marks the lookup as done, so a missing or mismatched source
					// is not searched again on later calls.
					savedLicenseKeys = new Hashtable();
				}
			}
			// Hashtable returns null for a missing key, so any type without a saved key yields
			// null.
			string key = (string)savedLicenseKeys[type.AssemblyQualifiedName];
			return key;
		}

		/// <summary>
		/// Returns the stream for the first resource whose name matches case-insensitively, or for
		/// the given name when none matches, which yields null if that resource is absent.
		/// </summary>
		private Stream FindManifestResourceStream(Assembly assembly, string resourceName)
		{
			CompareInfo compareInfo = CultureInfo.InvariantCulture.CompareInfo;
			string[] resourceNames = assembly.GetManifestResourceNames();
			for (int i = 0; i < resourceNames.Length; i++)
			{
				string name = resourceNames[i];
				if (compareInfo.Compare(name, resourceName, System.Globalization.CompareOptions.IgnoreCase) == 0)
				{
					resourceName = name;
					break;
				}
			}
			Stream stream = assembly.GetManifestResourceStream(resourceName);
			return stream;
		}
		
		/// <summary>
		/// The stream must hold an object[] whose first element is the expected key string and
		/// whose second is a Hashtable; only then is the table stored in context, otherwise context
		/// is left unchanged.
		/// </summary>
		internal void LoadLicenses(Stream stream, string cryptoKey, SalesforceLicenseContext context)
		{
			IFormatter formatter = new BinaryFormatter();
			formatter.Binder = new LicenseFileBinder();
			// PermitOnly limits the deserializer to serialization permission, and the Assert lets
			// it run for callers that lack that permission; both are reverted in finally.
			new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).PermitOnly();
			object contents;
			new SecurityPermission(SecurityPermissionFlag.SerializationFormatter).Assert();
			try
			{
			  contents = formatter.Deserialize(stream);
			}
			finally
			{
			  CodeAccessPermission.RevertAssert();
			  CodeAccessPermission.RevertPermitOnly();
			}
			if (contents is object[])
			{
				object[] entries = (object[])contents;
				if (entries[0] is string && ((string)entries[0]) == cryptoKey)
				{
					context.savedLicenseKeys = (Hashtable)entries[1];
				}
			}
		}

		/// <summary>
		/// Opens the URI with unrestricted permissions asserted, which covers both file and web
		/// URIs; any exception leaves the result null, which the caller treats as no license file.
		/// </summary>
		private static Stream OpenLicenseUri(Uri licenseUri)
		{
			Stream stream = null;
			PermissionSet permissions = new PermissionSet(PermissionState.Unrestricted);
	  		permissions.Assert();
	  		try
	  		{
	    		stream = new WebClient().OpenRead(licenseUri.ToString());
	  		}
	  		catch (Exception)
	  		{
	  		}
	  		finally
	  		{
	    		CodeAccessPermission.RevertAssert();
	  		}
			return stream;
		}

		/// <summary>
		/// Limits deserialization to object[], string and Hashtable by full type name; any other
		/// type in the stream ends deserialization with a SerializationException.
		/// </summary>
		private sealed class LicenseFileBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(object[]).FullName || typeName == typeof(string).FullName || typeName == typeof(Hashtable).FullName)
				{
					return Type.GetType(typeName);
				}
				throw new SerializationException("Unexpected type in license file: " + typeName);
			}
		}
	}
}
