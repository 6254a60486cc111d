using System.CodeDom.Compiler;
using System.Globalization;
using System.Reflection;
using System.Resources;
using jaltaRen.MisslTunnel.Properties;

namespace jaltaRen.MisslTunnel.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("jaltaRen.MisslTunnel.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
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

		internal static string MisslTunnelResult_BadConfig
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_BadConfig", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_BadResponse
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_BadResponse", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_BadState
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_BadState", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_CertificateNoMatach
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_CertificateNoMatach", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_KeyGenError
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_KeyGenError", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_NoCa
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_NoCa", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_NoCertificate
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_NoCertificate", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_NoConnect
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_NoConnect", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_ResultError
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_ResultError", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_SocketError
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_SocketError", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_SslInitError
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_SslInitError", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_StatusPending
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_StatusPending", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_StatusQueued
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_StatusQueued", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_StatusRejected
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_StatusRejected", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_StatusUnknown
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_StatusUnknown", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_TunnelFail
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_TunnelFail", resourceCulture);
			}
		}

		internal static string MisslTunnelResult_X509Error
		{
			get
			{
				return ResourceManager.GetString("MisslTunnelResult_X509Error", resourceCulture);
			}
		}
	}
}
